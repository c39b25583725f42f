/*
 * Mission message kinds, from Present 0 to the general Message at 8.
 */
namespace LostEmpire.GameLogic.Missions.Messages
{
    enum MissionMessageTypes
    {
        Present,
        Fail,
        Decline,
        Reward,
        EndSuccess,
        EndFail,
        Alliance,
        War,
        Message
    }
}
