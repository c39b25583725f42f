/*
 * Holds a reward's resource type and its minimum and maximum amounts; the constructor stores the
 * three values as given.
 */
namespace LostEmpire.GameLogic.Missions
{
    class RewardTemplate
    {
        public LostEmpire.GameLogic.Missions.MissionRewardResourceTypes type;
        public uint AmountMin;
        public uint AmountMax;

        public RewardTemplate(MissionRewardResourceTypes type, uint AmountMin, uint AmountMax)
        {
            this.type = type;
            this.AmountMin = AmountMin;
            this.AmountMax = AmountMax;
        }
    }
}
