/*
 * Diplomatic history events; the sixteen members take implicit values 0 to 15, so inserting one
 * renumbers every later member.
 */
namespace LostEmpire.GameLogic.Diplomacy
{
    enum HistoryEvent
    {
        AttackedFriend,
        AttackeMe,
        DeclaredWar,
        EndedPact,
        Threathened,
        SignedPact,
        InvadedFriend,
        InvadedMe,
        RefusedOffer,
        MadeDemand,
        SpyCaught,
        GaveResources,
        SuccesfullyNegotiaion,
        Lobbyied,
        AttackedMyEnemy,
        InvadedMyEnemy
    }
}
