/*
 * Resources that can be donated; they use the same first three names and order as
 * MissionRewardResourceTypes.
 */
namespace LostEmpire.GameLogic.Missions
{
    public enum ResourceDonationTypes
    {
        Food,
        Mineral,
        Credits
    }
}
