/*
 * Message kinds for minor races, from Contact 0 to ReplyLackResources 28. Empty is at 24 rather
 * than 0, so default(MinorMessage) is Contact, not Empty, and an unset value does not read as
 * empty.
 */
namespace LostEmpire.GameLogic.MinorRaces
{
    enum MinorMessage
    {
        Contact,
        GiveParts,
        GiveSystem,
        AskHistory,
        ReplyHistory,
        NegotiateTrade,
        AskResources,
        AskImmortals,
        AskScience,
        AskMilitaryHelp,
        AskAlliance,
        ReqSupplies,
        DemandSupplies,
        DemandTribute,
        GiftResources,
        GiftScience,
        ReplyNegotiate,
        ReplyNoAngry,
        ReplyNoFriendly,
        ReplyYesAngry,
        ReplyYesFriendly,
        ReplyOk,
        ReplyThanks,
        ReplyScienceList,
        Empty,
        ReplyBadRelations,
        ReplyNeedTreaty,
        ReplyTooFar,
        ReplyLackResources

    }
    
}
