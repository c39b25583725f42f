using LostEmpire.GameLogic.Missions.Templates;

namespace LostEmpire.GameLogic.Missions
{
    /// <summary>
    /// This class can use to create missions that sending some donations
    /// (item and/or money) to quest giver. This class is abstact and to 
    /// use this type of mission must  add some new functionality: info component
    /// to describe what quest giver needs from player and donation method to send
    /// donation to quest giver when player is on right place.
    /// </summary>
    abstract class DonationMission : Mission
    {
        #region Constructors

        public DonationMission(Player owner, QuestGiver questGiver, MissionTemplate template)
            : base(owner, questGiver, template)
        {
        }

        #endregion // Constructors

        #region Methods :Public:

        /// <summary>
        /// Each concrete mission decides whether the player currently holds what the quest giver
        /// asks for; this base class gives no default.
        /// </summary>
        public abstract bool CanPerformDonation();
        /// <summary>
        /// Each concrete mission hands its own goods and/or money to the quest giver.
        /// </summary>
        public abstract void PerformDonation();

        #endregion // Methods
    }
}
