/*
 * One reply option of a diplomatic message. It pairs a reply type with the message it answers,
 * decides whether the option is shown for the current player's mineral stock, builds its numbered
 * reply text from the shared reply token lists, and hands the choice to DiploMessageHandler.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LostEmpire.GameLogic.Contact;

namespace LostEmpire.GameLogic.Diplomacy
{
    class DiplomaticResponse : IContactResponse
    {
        /// <summary>
        /// Fixed once built; the parent message's Store saves only this value for each option.
        /// </summary>
        public readonly MessageType responseType;
        private DiplomaticMessage parent;

        public DiplomaticResponse(MessageType type, DiplomaticMessage parent)
        {
            responseType = type;
            this.parent = parent;
        }

        /// <summary>
        /// For threats and new propositions, "yes" is offered only when the current player has
        /// enough minerals and "lack minerals" only when they do not. A new proposition needs at
        /// least 100 minerals. In every other case, only Empty is hidden.
        /// </summary>
        public bool ShowReply(int resourcesInvolved)
        {
            if (parent.IsType(MessageTypes.ThreathenEndPact, MessageTypes.ThreathenWar, MessageTypes.ReplyNewPropersition))
            {
                // Example: with 300 minerals involved and a stock of 250, Yes is hidden and Lack
                // minerals is shown.
                if (responseType.IsType(MessageTypes.ReplyYes))
                    return modInitiate.CurrentPlayer.MineralStock >= resourcesInvolved;

                if (responseType.IsType(MessageTypes.ReplyLackMinerals))
                    return modInitiate.CurrentPlayer.MineralStock < resourcesInvolved;

                return responseType.Type != MessageTypes.ReplyNewPropersition || modInitiate.CurrentPlayer.MineralStock >= 100;
            }

            return responseType.Type != MessageTypes.Empty;
        }

        /// <summary>
        /// replyIndex is zero-based and shown one-based, so index 0 starts the text with "1: ".
        /// Placeholders follow the message text rules, except that *PlayerName is not accepted here
        /// and throws.
        /// </summary>
        public string GetReplyText(int replyIndex, int mineralsInvolved)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append((replyIndex + 1).ToString() + ": ");

            List<string> texts = DiplomaticMessage.RepliesText[responseType.Type];
            foreach (string item in texts)
            {
                if (item.StartsWith("*"))
                {
                    switch (item)
                    {
                        case "*PactName":
                            builder.Append(InfluenceActions.Pacts[(int)responseType.Pact].Name);
                            break;
                        case "*SPactName":
                            builder.Append(InfluenceActions.Pacts[(int)responseType.Pact].SName);
                            break;
                        case "*Minerals":
                            builder.Append(mineralsInvolved.ToString());
                            break;
                        default:
                            throw new Exception("Error in Contact");
                    }
                }
                else
                {
                    builder.Append(item);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Same call as ReplyAI, for callers that do not need the resulting message.
        /// </summary>
        public void Reply()
        {
            DiploMessageHandler.ReplyToMessage(parent, this);
        }

        public DiplomaticMessage ReplyAI(){
            return DiploMessageHandler.ReplyToMessage(parent, this);
        }
    }
}
