/*
 * Quest states, from NeverPresented, the default at 0, to CompletedAndRewardsGiven at 6.
 */
namespace LostEmpire.GameLogic.Missions
{
    public enum QuestStatus
    {
        NeverPresented,
        BeingPresented,
        Declined,
        Active,
        Failed,
        Completed,
        CompletedAndRewardsGiven
        
    }
}
