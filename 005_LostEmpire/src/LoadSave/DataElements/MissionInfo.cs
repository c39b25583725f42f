/*
 * Serializable holder for saved mission data, with one public field for each kind of mission. Its
 * read and write methods do nothing, so other code fills and uses these fields, and restoring
 * throws.
 */
using System;

namespace LostEmpire.LoadSave.DataElements
{
    [Serializable()]
    class MissionInfo : GameDataIO
    {
        public ResourceDonationMissionData resourceDonationMissionData;
        public CollectMissionData collectMissionData;
        public CombinedForcesMissionData combinedForcesMissionData;
        public ResearchMissionData researchMissionData;
        public ShipDonationMissionData shipDonationMissionData;
        public TradeTreatyMissionData tradeTreatyMissionData;
        public DefendMissionData defendMissionData;

        #region IGameData Members

        public void readDataFromGame()
        {
        }

        public void writeDataToGame()
        {
        }

        public void restoreDataToGame()
        {
            throw new Exception("The method or operation is not implemented.");
        }
       
        #endregion
    }
}
