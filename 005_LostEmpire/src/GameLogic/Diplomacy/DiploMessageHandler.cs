/*
 * Builds, answers and settles diplomatic messages between players. CreatePlayerAskMessage and the
 * two CreateAIAskMessage overloads open an exchange with a set of allowed reply options.
 * ReplyToMessage charges minerals for the chosen response and builds the next message in the
 * chain; that message is either queued on modInitiate.ContactMessages or returned to the caller.
 * CalculateDiplomacy walks the queued contact messages, hands them to human queues or to
 * DiplomacyAI, and runs CommitNegotiations. CommitNegotiations uses FindOriginalGoal to trace a
 * reply back to the demand it answers, then applies the pacts, wars, mineral transfers and history
 * events for acceptance or failure.
 */
using LostEmpire.AI;
using LostEmpire.GameLogic.Contact;
using LostEmpire.GameLogic.News;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LostEmpire.GameLogic.Diplomacy
{
    /// <summary>
    /// Basic routines for handling diplomatic responses. If an AI is part of a diplomatic message, the
    /// response from the should always be placed on the gameLogic list of messages, to be handled in the next turn,
    /// and the same procedure between ai to ai can be used, but this comes twisted.
    /// If the recivier is human, always handle it as the human should have been finished before the update
    /// cycle have commenced, and placed on the same list directly, so no doubles of methods.
    /// </summary>
    static class DiploMessageHandler
    {
        /// <summary>
        /// The options offered depend on the receiver's attitude toward player and on the pacts
        /// already held. The constructor call at the end takes the sender first, as in
        /// CreateAIAskMessage, so the Greeting goes from reciever to player and carries the list as
        /// player's choices.
        /// </summary>
        public static DiplomaticMessage CreatePlayerAskMessage(Player player, Player reciever)
        {
            List<MessageType> list = new List<MessageType>();
            // The thresholds below rely on the ordering of the Attitude enum. Neutral or above
            // unlocks non-aggression, Friendly or above unlocks trade and combined forces, and the
            // Alliance level is needed for an alliance.
            Attitude attitude = reciever.GetAttitude(player);

            // This offer sits outside the war check, so it can be made while the two are at war,
            // as long as the receiver holds no such pact.
            if (attitude >= Attitude.Neutral && !reciever.Diplomacy.HasPactWith(player.Index, PactTypes.NonAggression))
            {//Non Aggression part
                list.Add(new MessageType(MessageTypes.AskPact, PactTypes.NonAggression));
            }
            if (!player.IsAtWar(reciever))
            {//Non war-time
                if (attitude >= Attitude.Friendly && !reciever.Diplomacy.HasPactWith(player.Index, PactTypes.Trade))
                    list.Add(new MessageType(MessageTypes.AskPact, PactTypes.Trade));
                if (attitude >= Attitude.Friendly && !reciever.Diplomacy.HasPactWith(player.Index, PactTypes.CombinedForces))
                    list.Add(new MessageType(MessageTypes.AskPact, PactTypes.CombinedForces));
                if (attitude >= Attitude.Alliance && !reciever.Diplomacy.HasPactWith(player.Index, PactTypes.Alliance))
                {
                    list.Add(new MessageType(MessageTypes.AskPact, PactTypes.Alliance));
                }

                // Threathen to cancel pacts.
                if (player.Diplomacy.HasPactWith(reciever, PactTypes.Trade) && player.Diplomacy.GetDiplomaticRelation(reciever.Index).Pacts[(int)PactTypes.Trade].TurnsLeft <= 0)
                {
                    // Threatening or ending a pact is offered only when player's own relation
                    // shows TurnsLeft at zero or below for that pact. Both the threat and the
                    // outright end are added together.
                    list.Add(new MessageType(MessageTypes.ThreathenEndPact, PactTypes.Trade));
                    list.Add(new MessageType(MessageTypes.EndPact, PactTypes.Trade));
                }
                if (player.Diplomacy.HasPactWith(reciever, PactTypes.CombinedForces) && player.Diplomacy.GetDiplomaticRelation(reciever.Index).Pacts[(int)PactTypes.CombinedForces].TurnsLeft <= 0)
                {
                    list.Add(new MessageType(MessageTypes.ThreathenEndPact, PactTypes.CombinedForces));
                    list.Add(new MessageType(MessageTypes.EndPact, PactTypes.CombinedForces));
                }
                if (player.Diplomacy.HasPactWith(reciever, PactTypes.Alliance) && player.Diplomacy.GetDiplomaticRelation(reciever.Index).Pacts[(int)PactTypes.Alliance].TurnsLeft <= 0)
                {
                    list.Add(new MessageType(MessageTypes.ThreathenEndPact, PactTypes.Alliance));
                    list.Add(new MessageType(MessageTypes.EndPact, PactTypes.Alliance));
                }
            }
            // Threathen war
            if (!player.Diplomacy.IsAtWar(reciever) && !player.Diplomacy.HasPactWith(reciever.Index, PactTypes.NonAggression))
            {
                // War options need the two not to be at war and player to hold no non-aggression
                // pact. This pact check reads player's side, while the offer at the top reads the
                // receiver's side.
                list.Add(new MessageType(MessageTypes.DeclareWar));
                list.Add(new MessageType(MessageTypes.ThreathenWar));
            }
            // Offering resources is added whatever the attitude or war state.
            list.Add(new MessageType(MessageTypes.GiveResources));

            return new DiplomaticMessage(reciever.Index, player.Index, new MessageType(MessageTypes.Greeting), 0, list.ToArray());
        }

        /// <summary>
        /// First settles minerals for the response, then builds the next message with options
        /// chosen from the response type. It returns that message when an AI must act on it, or
        /// null when the message was queued or the response was Empty.
        /// </summary>
        public static DiplomaticMessage ReplyToMessage(DiplomaticMessage original, DiplomaticResponse response)
        {
            // The mineral branches below charge the parties of the originating demand, which can
            // differ from those of original once counter-proposals have passed back and forth.
            DiplomaticMessage orgMsg = FindOriginalGoal(original);
            if (response.responseType.Type == MessageTypes.GiveResources)
            {
                // The amount is taken from original, not from the demand. For example, a response
                // giving 40 lowers the demand receiver's stock by 40.
                orgMsg.Reciever.MineralStock -= original.ResourcesInvolved;
            }
            else if (response.responseType.Type == MessageTypes.ReplyYes && orgMsg.IsType(MessageTypes.AskPact, MessageTypes.AskDeclarePeace))
            {
                // An accepted pact or peace request is paid for by the party that made the
                // request.
                orgMsg.Sender.MineralStock -= original.ResourcesInvolved;
            }
            else if (original.Type == MessageTypes.ReplyYes && orgMsg.Type == MessageTypes.ThreathenEndPact)
            {
                //Sender attempts to threathen and the reciever promise to pay.
                if (original.Sender == orgMsg.Reciever)
                    orgMsg.Reciever.MineralStock -= original.ResourcesInvolved;
                else
                    orgMsg.Sender.MineralStock -= original.ResourcesInvolved;
            }


            // Empty ends the exchange and skips the switch below. Every other type that can arrive,
            // ReplyOk included, needs a case there or the default throws.
            if (response.responseType.Type != MessageTypes.Empty)
            {
                DiplomaticMessage reply;
                switch (response.responseType.Type)
                {
                    case (MessageTypes.GiveResources):
                        // A gift is answered with thanks as the only option.
                        reply = new DiplomaticMessage(original, response.responseType, new MessageType(MessageTypes.ReplyThanks));
                        break;
                    case (MessageTypes.ReplyThanks):
                    case (MessageTypes.ReplyNo):
                    case (MessageTypes.ReplyYes):
                    case (MessageTypes.EndPact):
                    case (MessageTypes.DeclareWar):
                    case (MessageTypes.ReplyLackMinerals):
                        // Closing answers get a single ReplyOk. ReplyOk in turn gets Empty below,
                        // so the exchange winds down in two further steps.
                        reply = new DiplomaticMessage(original, response.responseType, new MessageType(MessageTypes.ReplyOk));
                        break;
                    case (MessageTypes.ReplyOk):
                        reply = new DiplomaticMessage(original, response.responseType, new MessageType(MessageTypes.Empty));
                        break;
                    case (MessageTypes.AskPact):
                    case (MessageTypes.ThreathenWar):
                    case (MessageTypes.ThreathenEndPact):
                    case (MessageTypes.ReplyNewPropersition):
                        // A counter-offer keeps ReplyLackMinerals out of the options when the same
                        // player sent both the demand and this message, unless the demand is a
                        // Greeting.
                        if (orgMsg.Sender == original.Sender && orgMsg.Type != MessageTypes.Greeting)
                        {
                            reply = new DiplomaticMessage(original, response.responseType, new MessageType(MessageTypes.ReplyYes),
                                new MessageType(MessageTypes.ReplyNo), new MessageType(MessageTypes.ReplyNewPropersition));
                        }
                        else
                        {
                            reply = new DiplomaticMessage(original, response.responseType, new MessageType(MessageTypes.ReplyYes),
                                new MessageType(MessageTypes.ReplyNo), new MessageType(MessageTypes.ReplyNewPropersition),
                                new MessageType(MessageTypes.ReplyLackMinerals));
                        }
                        break;
                    default:
                        throw new Exception("Error");
                }

                // When the receiver of original is human, and its sender is AI or human, the reply
                // is queued for the next CalculateDiplomacy pass. Any other pairing, including an
                // AI receiver, gets the reply back as the return value.
                if ((original.Sender.Active == PlayerType.AI && original.Reciever.Active == PlayerType.Human) ||
                    original.Sender.Active == PlayerType.Human && original.Reciever.Active == PlayerType.Human)
                {
                    modInitiate.ContactMessages.Add(reply);
                }
                else
                    return reply;
            }

            return null;
        }

        /// <summary>
        /// Handles a message left unanswered. Returns at once when there are no responses, and
        /// skips Greetings and messages whose first specific response is Empty or ReplyOk.
        /// </summary>
        public static void IgnoreMessage(DiplomaticMessage original)
        {
            if (original.Responses.Count == 0)
            {
                return;
            }

            if (original.ResponsesSpecific[0].responseType.Type != MessageTypes.Empty && original.ResponsesSpecific[0].responseType.Type != MessageTypes.ReplyOk &&
                original.Type != MessageTypes.Greeting)
            {
                // The responses are scanned in order and the first match decides the outcome.
                // ReplyNo queues a refusal from the receiver back to the sender, with Empty as its
                // only option. FirstContact, ReplyOk or ReplyThanks end the scan without queuing
                // anything. If none of these is found, the method throws.
                foreach (DiplomaticResponse r in original.ResponsesSpecific)
                {
                    if (r.responseType.Type == MessageTypes.ReplyNo)
                    {//If no is among the replies, it always equals to ignoring
                        modInitiate.ContactMessages.Add(new DiplomaticMessage(
                            original.RecieverID, original.SenderID, r.responseType, original, new MessageType(MessageTypes.Empty)));
                        return;
                    }
                    else if (r.responseType.Type == MessageTypes.FirstContact ||
                        r.responseType.Type == MessageTypes.ReplyOk || r.responseType.Type == MessageTypes.ReplyThanks)
                        return; // Nothing to do anymore.

                }

                throw new Exception("Should not pass here, must always be a NO reply");
            }
        }

        /// <summary>
        /// Passes every diplomatic message of the input list on to its reciever and commits the negotiations.
        /// AI recievers answer directly, and their answer is queued for the sender.
        /// </summary>
        /// <param name="messagesToHandle"></param>
        public static void CalculateDiplomacy(List<ContactMessage> messagesToHandle)
        {
            // Entries that are not DiplomaticMessage are skipped. Every other entry is committed
            // and sent on to a queue.
            foreach (ContactMessage contactMessage in messagesToHandle)
            {
                DiplomaticMessage diploMessage = contactMessage as DiplomaticMessage;
                if (diploMessage != null)
                {
                    Player sender = modInitiate.players[diploMessage.SenderID];
                    Player reciever = modInitiate.players[diploMessage.RecieverID];

                    if (reciever.Active == PlayerType.AI)
                    {
                        // The incoming message is committed before DiplomacyAI answers, so the AI
                        // sees any pact, war or mineral change it caused. The AI's answer is then
                        // committed as well and queued for the original sender.
                        CommitNegotiations(diploMessage);

                        DiplomaticMessage AIResponse = AIHandleDiplomaticMessage(diploMessage);
                        if (AIResponse != null)
                        {
                            CommitNegotiations(AIResponse);
                            sender.Messages.Enqueue(AIResponse);
                        }
                    }
                    else
                    {
                        //Human will handle messages itself.
                        reciever.Messages.Enqueue(diploMessage);
                        // For a human receiver, the message is queued first and committed
                        // afterwards. The human's answer comes back later through ReplyToMessage.
                        CommitNegotiations(diploMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Decides what a message does to the game state. An acceptance carries out the original
        /// demand, a refusal triggers its failure effects, and a FirstContact is answered
        /// automatically.
        /// </summary>
        private static void CommitNegotiations(DiplomaticMessage message)
        {
            if (message.Type == MessageTypes.ReplyYes || message.Type == MessageTypes.ReplyThanks || message.IsOnlyReplyOk())
            {
                // The outer check also passes a message whose only option is ReplyOk, whatever its
                // type. For example, a ReplyNo with a single ReplyOk option is stopped here, as is
                // any message whose parent was a ReplyNo. Such a message falls through to the
                // refusal branch.
                if (!(message.Type == MessageTypes.ReplyNo || message.Type == MessageTypes.ReplyLackMinerals ||
                    (message.Parent != null && message.Parent.Type == MessageTypes.ReplyNo)))
                {//Actually yes
                    CommitNegotiationGoal(message);
                    return;
                }
            }

            if (message.IsType(MessageTypes.ReplyNo, MessageTypes.ReplyLackMinerals))
            {
                NegotiationGoalFailed(message);
            }
            else if (message.Type == MessageTypes.FirstContact)
            {
                // OK reply to Contact setups.
                List<MessageType> ok = new List<MessageType>();
                // The FirstContact answer goes straight onto the sender's queue with ReplyOk as
                // its only option, bypassing modInitiate.ContactMessages.
                ok.Add(new MessageType(MessageTypes.ReplyOk));
                DiplomaticMessage reply = new DiplomaticMessage(message.RecieverID, message.SenderID,
                    new MessageType(MessageTypes.FirstContact), 0, ok.ToArray());
                modInitiate.players[message.SenderID].Messages.Enqueue(reply);
            }
        }

        /// <summary>
        /// Applies the effects of an accepted demand, keyed on the demand found through
        /// FindOriginalGoal. Types not listed here have no effect.
        /// </summary>
        private static void CommitNegotiationGoal(DiplomaticMessage message)
        {
            DiplomaticMessage orgMsg = FindOriginalGoal(message);
            switch (orgMsg.Type)
            {
                case (MessageTypes.ThreathenWar):
                    // Giving in to a war threat creates a non-aggression pact and moves the
                    // demanded minerals from the receiver to the sender. For example, with 50
                    // involved the sender gains 50 and the receiver loses 50. The receiver also
                    // records the threat as a bad event.
                    orgMsg.Sender.Diplomacy.ActivatePact(PactTypes.NonAggression, orgMsg.Reciever);

                    orgMsg.Reciever.Diplomacy.DiplomaticHistory[orgMsg.Sender].AddBadEvent(HistoryEvent.Threathened);
                    orgMsg.Sender.MineralStock += orgMsg.ResourcesInvolved;
                    orgMsg.Reciever.MineralStock -= orgMsg.ResourcesInvolved;
                    break;

                case (MessageTypes.AskPact):
                    orgMsg.Sender.Diplomacy.ActivatePact(orgMsg.Pact, orgMsg.Reciever);
                    orgMsg.Reciever.Diplomacy.DiplomaticHistory[orgMsg.Sender].AddGoodEvent(HistoryEvent.SuccesfullyNegotiaion);
                    if (orgMsg.Pact == PactTypes.NonAggression)
                    {
                        // Both players store the current turn number in TurnsSinceLastWar, not a
                        // count of turns.
                        orgMsg.Sender.KnowledgeBase.TurnsSinceLastWar = modInitiate.TurnNo;
                        orgMsg.Reciever.KnowledgeBase.TurnsSinceLastWar = modInitiate.TurnNo;
                    }
                    break;
                case (MessageTypes.ThreathenEndPact):
                    // Yielding to a threat to end a pact activates that pact again through the
                    // sender, so the pact stays in force, while the threat is still held against
                    // the sender.
                    orgMsg.Sender.Diplomacy.ActivatePact(orgMsg.Pact, orgMsg.Reciever);
                    orgMsg.Reciever.Diplomacy.DiplomaticHistory[orgMsg.Sender].AddBadEvent(HistoryEvent.Threathened);
                    break;
                case (MessageTypes.EndPact):
                    // Ending a pact is recorded both as a bad EndedPact event and as a good
                    // negotiation event in the receiver's history of the sender.
                    orgMsg.Reciever.Diplomacy.CancelPact(orgMsg.Pact, orgMsg.Sender);
                    orgMsg.Reciever.Diplomacy.DiplomaticHistory[orgMsg.Sender].AddBadEvent(HistoryEvent.EndedPact);
                    orgMsg.Reciever.Diplomacy.DiplomaticHistory[orgMsg.Sender].AddGoodEvent(HistoryEvent.SuccesfullyNegotiaion);
                    break;
                case (MessageTypes.DeclareWar):
                    {
                        // Declares the war, tells third parties who know both sides, and collects
                        // the receiver's alliance partners. Those partners then join in through
                        // DiplomacyAI.
                        orgMsg.Sender.Diplomacy.DeclareWar(orgMsg.Reciever);

                        // Send warning to all that knows both parties.
                        List<Player> Allies = new List<Player>();
                        foreach (Player player in modInitiate.ActivePlayers.Values)
                        {
                            // News goes only to players other than the two parties who know both
                            // of them.
                            if (player != orgMsg.Sender && player != orgMsg.Reciever && player.KnowsPlayer(orgMsg.Sender) && player.KnowsPlayer(orgMsg.Reciever))
                                modNews.AddNews(player.Index, NewsType.OtherWarDeclared, new NewsVariable(NewsData.PlayerName, orgMsg.Sender.Name), new NewsVariable(NewsData.OtherPlayer, orgMsg.Reciever.Name));

                            // Allies are taken from the receiver's alliance pacts across all
                            // active players.
                            if (player != orgMsg.Reciever && orgMsg.Reciever.Diplomacy.HasPactWith(player.Index, PactTypes.Alliance))
                            {
                                Allies.Add(player);
                            }
                        }

                        // The war declaration is recorded with a weight of 25, the same weight
                        // used when a refused war threat turns into war.
                        orgMsg.Reciever.Diplomacy.DiplomaticHistory[orgMsg.Sender].AddBadEvent(HistoryEvent.DeclaredWar, 25);
                        modNews.AddNews(orgMsg.RecieverID, NewsType.WarDeclaredOnUs, new NewsVariable(NewsData.PlayerName, orgMsg.Sender.Name));

                        foreach (Player player in Allies)
                        {
                            // An ally joins only if it is not already at war with the aggressor
                            // and knows that player.
                            if (!player.IsAtWar(orgMsg.Sender) && player.KnowsPlayer(orgMsg.Sender))
                            {
                                DiplomacyAI.DeclareWar(player, orgMsg.Sender);

                                Console.WriteLine("Ally of player " + orgMsg.Reciever.Name + " , the " +
                                    player.Name + " joins war against " + orgMsg.Sender.Name);
                            }
                        }
                    }
                    break;
                case (MessageTypes.GiveResources):
                    orgMsg.Reciever.MineralStock += orgMsg.ResourcesInvolved;
                    // The weight is twice the gifted amount from message, divided by the
                    // receiver's mineral income. For example, 30 minerals with an income of 20
                    // gives 60 / 20 = 3.
                    orgMsg.Reciever.Diplomacy.DiplomaticHistory[orgMsg.SenderID].AddGoodEvent(HistoryEvent.GaveResources,
                        (float)((message.ResourcesInvolved * 2) / orgMsg.Reciever.MineralIncome));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Applies the effects of a refused demand. A refused war threat becomes war, and a refused
        /// threat to end a pact cancels the pact. Plain requests simply lapse. Any other type
        /// throws, so a new demand type needs a case here.
        /// </summary>
        private static void NegotiationGoalFailed(DiplomaticMessage orgMsg)
        {
            DiplomaticMessage original = FindOriginalGoal(orgMsg);
            switch (original.Type)
            {
                case (MessageTypes.ThreathenWar):
                    original.Sender.Diplomacy.DeclareWar(original.Reciever);
                    original.Reciever.Diplomacy.DiplomaticHistory[original.Sender].AddBadEvent(HistoryEvent.DeclaredWar, 25);
                    break;
                case (MessageTypes.ThreathenEndPact):
                    original.Sender.Diplomacy.CancelPact(original.Pact, original.Reciever);
                    original.Reciever.Diplomacy.DiplomaticHistory[original.Sender].AddBadEvent(HistoryEvent.EndedPact);
                    break;
                case (MessageTypes.AskPact):
                case (MessageTypes.EndPact):
                case (MessageTypes.AskGotoWar):
                case (MessageTypes.AskDeclarePeace):
                case (MessageTypes.AskCampaign):
                    break;
                default:
                    throw new Exception("Not supposed to not handle message");
            }
        }

        /// <summary>
        /// Reports the parent's ResourcesInvolved as the amount to pay. It then steps up at least
        /// once and keeps climbing past counter-proposals, so message must have a parent.
        /// </summary>
        public static DiplomaticMessage FindOriginalGoal(DiplomaticMessage message, out int mineralsToPay)
        {
            mineralsToPay = message.ParentMessage.ResourcesInvolved;
            DiplomaticMessage original = message;
            do
            {
                original = original.Parent;
            } while (original.Type == MessageTypes.ReplyNewPropersition);

            return original;
        }

        /// <summary>
        /// Returns message itself when it has no parent, is not a reply type, or answers a
        /// Greeting. Otherwise it climbs past ReplyNewPropersition, ReplyYes, ReplyNo and
        /// ReplyThanks links. For example, from a ReplyYes whose parent is a ReplyNewPropersition
        /// that answered an AskPact, it climbs two steps and returns the AskPact. ReplyLackMinerals
        /// is not in the loop's list, so a parent of that type stops the climb.
        /// </summary>
        public static DiplomaticMessage FindOriginalGoal(DiplomaticMessage message)
        {
            if (message.Parent == null || !message.IsType(MessageTypes.ReplyYes, MessageTypes.ReplyNo,
                MessageTypes.ReplyNewPropersition, MessageTypes.ReplyLackMinerals,
                MessageTypes.ReplyThanks) || message.Parent.Type == MessageTypes.Greeting)
                return message;

            DiplomaticMessage original = message;
            do
            {
                original = original.Parent;
            } while (original.IsType(MessageTypes.ReplyNewPropersition, MessageTypes.ReplyYes, MessageTypes.ReplyNo, MessageTypes.ReplyThanks));

            return original;
        }

        static DiplomaticMessage AIHandleDiplomaticMessage(DiplomaticMessage message)
        {
            // The AI that answers is the message's receiver. Its answer may be null, and
            // CalculateDiplomacy then queues nothing.
            return DiplomacyAI.ImContacted(message.Reciever, message);
        }

        public static DiplomaticMessage CreateAIAskMessage(Player reciever, Player sender, MessageType demand, int resourceDemand)
        {
            // The parameters list the receiver first, but the constructor takes the sender first.
            // A gift offers only thanks. Pact requests and threats offer yes, no, a
            // counter-proposal or lack of minerals, with resourceDemand as the amount involved.
            switch (demand.Type)
            {
                case (MessageTypes.GiveResources):
                    return new DiplomaticMessage(sender.Index, reciever.Index, demand, resourceDemand, 
                        new MessageType(MessageTypes.ReplyThanks));
                case (MessageTypes.AskPact):
                case (MessageTypes.ThreathenWar):
                case (MessageTypes.ThreathenEndPact):
                    return new DiplomaticMessage(sender.Index, reciever.Index, demand, resourceDemand,
                        new MessageType(MessageTypes.ReplyYes), new MessageType(MessageTypes.ReplyNo),
                        new MessageType(MessageTypes.ReplyNewPropersition), new MessageType(MessageTypes.ReplyLackMinerals));
                default:
                    throw new Exception("Error");
            }
        }

        //For request asking with only one options.
        public static DiplomaticMessage CreateAIAskMessage(Player reciever, Player sender, MessageType demand)
        {
            // This overload carries no resource amount. War declarations and pact endings offer
            // only ReplyOk, pact requests offer yes or no, and any other type throws.
            switch (demand.Type)
            {
                case (MessageTypes.DeclareWar):
                case (MessageTypes.EndPact):
                    return new DiplomaticMessage(sender.Index, reciever.Index, demand, new MessageType(MessageTypes.ReplyOk));
                case (MessageTypes.AskPact):
                    return new DiplomaticMessage(sender.Index, reciever.Index, demand,
                        new MessageType(MessageTypes.ReplyYes), new MessageType(MessageTypes.ReplyNo));
                default:
                    throw new Exception("Error");
            }
        }
    }
}
