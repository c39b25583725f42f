/*
 * Implements one selectable reply to a MissionMessage, identified by its reply type number.
 * GetReplyText picks the localized button label from the contact_replies section based on the
 * parent's message type. Reply carries out the choice through modInitiate.MissionManager, and only
 * Present and Alliance messages trigger that. The giver's Enais or Bythos identity is derived from
 * the parent's quest-giver player.
 */
using LostEmpire.GameLogic.Contact;
using LostEmpire.GameLogic.Immortals;

namespace LostEmpire.GameLogic.Missions.Messages
{
    class MissionResponse : IContactResponse
    {
        /// <summary>
        /// Position of this reply in the parent's list, set from the loop index in CreateRsponses
        /// or from save data; Reply and the parent's Store read it.
        /// </summary>
        public readonly int replyType;
        MissionMessage parent;

        public MissionResponse(int replyType, MissionMessage parent)
        {
            this.replyType = replyType;
            this.parent = parent;
        }

        /// <summary>
        /// The check is strictly greater: with 100 minerals a reply involving 100 is hidden, and
        /// with 0 minerals even a reply involving 0 is hidden.
        /// </summary>
        public bool ShowReply(int resourcesInvolved)
        {
            return modInitiate.CurrentPlayer.MineralStock > resourcesInvolved;
        }

        string GetDeclineText(Immortal immortal, Player player)
        {
            ExcelLoader.SheetSection texts = GameData.ImmortalsSheets["LANG_General"].Sections["immortal_decline_replies"];
            string giver = GetQuestGiver(immortal).ToString().ToLowerInvariant();
            int standing = immortal.GetStanding(player);
            if (standing < -30)
                return texts[GameData.Language, giver + "_3"];
            else if (standing >= -30 && standing < -10)
                return texts[GameData.Language, giver + "_2"];
            else if (standing >= -10 && standing <= 50)
                return texts[GameData.Language, giver + "_1"];

            return "";
        }

        /// <summary>
        /// Labels use the replyIndex argument, not this object's replyType. For Present and
        /// Alliance, 0 is accept, 1 is decline, and any other index is refuse or wait; all other
        /// types show a close label.
        /// </summary>
        public string GetReplyText(int replyIndex, int mineralsInvolved)
        {
            ExcelLoader.SheetSection texts = GameData.ImmortalsSheets["LANG_General"].Sections["contact_replies"];
            switch (parent.messageType)
            {
                case MissionMessageTypes.Present:
                    if (replyIndex == 0)
                        return texts[GameData.Language, "accept_mission"];
                    else if (replyIndex == 1)
                        return texts[GameData.Language, "decline_mission"];
                    else
                        return texts[GameData.Language, "refuse_collaboration"];
                case MissionMessageTypes.Fail:
                    return texts[GameData.Language, "close_window"];
                case MissionMessageTypes.Decline:
                    return texts[GameData.Language, "close_window"];
                case MissionMessageTypes.Reward:
                    return texts[GameData.Language, "close_window"];
                case MissionMessageTypes.EndSuccess:
                    return texts[GameData.Language, "close_window"];
                case MissionMessageTypes.EndFail:
                    return texts[GameData.Language, "close_window"];
                case MissionMessageTypes.Alliance:
                    if (replyIndex == 0)
                        return texts[GameData.Language, "accept_alliance"];
                    else if (replyIndex == 1)
                        return texts[GameData.Language, "decline_alliance"];
                    else
                        return texts[GameData.Language, "wait_alliance"];
                case MissionMessageTypes.War:
                    return texts[GameData.Language, "close_window"];
                case MissionMessageTypes.Message:
                    return texts[GameData.Language, "close_window"];
                default:
                    return "";
            }
        }


        public void Reply()
        {
            // Defaults to Bythos and switches to Enais only when the giver's Active value is
            // PlayerType.Enais, the same mapping as GetQuestGiver.
            QuestGiver questGiver = QuestGiver.Bythos;
            if(parent.QuestGiverPlayer.Active == PlayerType.Enais)
                questGiver = QuestGiver.Enais;

            // Only Present and Alliance reach the mission manager; for every other type, the
            // single reply does nothing here.
            switch (parent.messageType)
            {
                case MissionMessageTypes.Present:
                    if (replyType == 0)
                        modInitiate.MissionManager.AcceptCurrentlyPresentedMission(parent.QuestReceiverPlayer);
                    else if (replyType == 1)
                        modInitiate.MissionManager.DeclineCurrentlyPresentedMission(parent.QuestReceiverPlayer);
                    else
                        modInitiate.MissionManager.RefusePresentedMission(parent.QuestReceiverPlayer);

                    break;
                case MissionMessageTypes.Alliance:
                    // Unlike the mission calls, the alliance calls also pass the giver identity
                    // computed above.
                    if (replyType == 0)
                        modInitiate.MissionManager.AcceptCurrentlyPresentedAlliance(parent.QuestReceiverPlayer, questGiver);
                    else if (replyType == 1)
                        modInitiate.MissionManager.DeclineCurrentlyPresentedAlliance(parent.QuestReceiverPlayer, questGiver);
                    else
                        modInitiate.MissionManager.WaitCurrentlyPresentedAlliance(parent.QuestReceiverPlayer, questGiver);

                    break;
                default:
                    break;
            }
        }



        public QuestGiver GetQuestGiver(Immortal immortal)
        {
            if (immortal.Active == PlayerType.Enais)
                return QuestGiver.Enais;
            return QuestGiver.Bythos;
        }
    }
}
