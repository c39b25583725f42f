/*
 * Diplomatic message kinds: proposals and threats first, then the replies from ReplyYes on. Empty
 * is first, so default(MessageTypes) is Empty.
 */
namespace LostEmpire.GameLogic.Diplomacy
{
    enum MessageTypes
    {
        Empty,
        FirstContact,
        Greeting,
        DeclareWar,
        ThreathenWar,
        AskPact,
        EndPact,
        ThreathenEndPact,
        GiveResources,
        AskGotoWar,
        AskDeclarePeace,
        AskCampaign,
        ReplyYes,
        ReplyNewPropersition,
        ReplyNo,
        ReplyOk,
        ReplyLackMinerals,
        ReplyThanks
    }
}
