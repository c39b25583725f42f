/*
 * Models one contact message from a quest-giving immortal to a player about a mission, an alliance
 * or war, together with the replies offered for it. Each building constructor routes through Init,
 * which records player indices and the mission ID and creates one MissionResponse per allowed
 * reply, numbered from 0. Those responses then read the message's type and players when they act.
 * GetDialogText resolves the shown text at call time, either from the mission manager or from the
 * localized LANG_General sheet. Store and the MissionMessageData constructor convert the message,
 * its parent chain and its responses' reply numbers to and from save data.
 */
using System.Collections.Generic;

using LostEmpire.GameLogic.Contact;
using LostEmpire.GameLogic.Immortals;
using LostEmpire.GameLogic.Missions;
using LostEmpire.GameLogic.Missions.Rewards;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.GameLogic.Missions.Messages
{
    class MissionMessage : ContactMessage
    {
        /// <summary>
        /// These are player indices, not players; QuestGiverPlayer and QuestReceiverPlayer look
        /// them up in modInitiate.players on each access.
        /// </summary>
        public int questGiver;
        public int questReceiver;
        public MissionMessageTypes messageType;

        /// <summary>
        /// Mission ID, or -1 when the message concerns no mission; the Alliance case of
        /// GetDialogText branches on this.
        /// </summary>
        int mission;
        /// <summary>
        /// Reward descriptions captured as text when the message is built. Constructors that take
        /// no rewards set this to null, and the EndSuccess and EndFail text checks for that before
        /// appending.
        /// </summary>
        List<string> rewards = new List<string>();
        string message;

        /// <summary>
        /// Both lists hold the same MissionResponse objects in the same order. responsesSpecific
        /// keeps the concrete type for Ignore, DefaultResponse and Store, while responses exposes
        /// them as IContactResponse.
        /// </summary>
        List<MissionResponse> responsesSpecific = new List<MissionResponse>();
        List<IContactResponse> responses = new List<IContactResponse>();

        public MissionMessage(Player questGiver, Player questReceiver, Mission mission, List<MissionReward> rewards, MissionMessageTypes messageType, MissionMessage parent) :
            base(questGiver.Index, questReceiver.Index, 0, parent)
        {
            Init(questGiver, questReceiver, mission, messageType, parent);
            // Only the description strings are kept, so later changes to the reward objects do not
            // alter the message text.
            foreach (MissionReward reward in rewards)
            {
                this.rewards.Add(reward.Description());
            }
        }

        public MissionMessage(Player questGiver, Player questReceiver, Mission mission, MissionMessageTypes messageType, MissionMessage parent) :
            base(questGiver.Index, questReceiver.Index, 0, parent)
        {
            Init(questGiver, questReceiver, mission, messageType, parent);
            rewards = null;
        }

        public MissionMessage(Player questGiver, Player questReceiver, string message) :
            base(questGiver.Index, questReceiver.Index, 0, null)
        {
            Init(questGiver, questReceiver, null, MissionMessageTypes.Message, null);
            this.message = message;
            rewards = null;
        }

        /// <summary>
        /// Creates count responses with reply types 0 to count-1, then appends them to the
        /// interface list in the same order.
        /// </summary>
        void CreateRsponses(int count)
        {
            for (int i = 0; i < count; ++i)
            {
                responsesSpecific.Add(new MissionResponse(i, this));
            }

            foreach (MissionResponse msgRep in responsesSpecific)
            {
                responses.Add(msgRep);
            }
        }

        public Player QuestGiverPlayer
        {
            get { return modInitiate.players[questGiver]; }
        }

        public Player QuestReceiverPlayer
        {
            get { return modInitiate.players[questReceiver]; }
        }

        public MissionMessage(Player questGiver, Player questReceiver, MissionMessageTypes messageType, MissionMessage parent) :
            base(questGiver.Index, questReceiver.Index, 0, parent)
        {
            Init(questGiver, questReceiver, null, messageType, parent);
            rewards = null;
        }


        public MissionMessage(Player questGiver, Player questReceiver, MissionMessageTypes messageType, List<MissionReward> rewards, MissionMessage parent) :
            base(questGiver.Index, questReceiver.Index, 0, parent)
        {
            Init(questGiver, questReceiver, null, messageType, parent);
            foreach (MissionReward reward in rewards)
            {
                this.rewards.Add(reward.Description());
            }
        }

        private void Init(Player questGiver, Player questReceiver, Mission mission, MissionMessageTypes messageType, MissionMessage parent)
        {
            this.questGiver = questGiver.Index;
            this.questReceiver = questReceiver.Index;
            this.messageType = messageType;

            if (mission == null)
                this.mission = -1;
            else
                this.mission = mission.ID;

            this.parentMessage = parent;

            // Present and Alliance offer three replies: accept, decline, and refuse or wait, as
            // MissionResponse maps them. Every other listed type offers a single reply, and an
            // unlisted type gets none.
            switch (messageType)
            {
                case MissionMessageTypes.Present:
                    CreateRsponses(3);
                    break;
                case MissionMessageTypes.Fail:
                    CreateRsponses(1);
                    break;
                case MissionMessageTypes.Decline:
                    CreateRsponses(1);
                    break;
                case MissionMessageTypes.Reward:
                    CreateRsponses(1);
                    break;
                case MissionMessageTypes.EndSuccess:
                    CreateRsponses(1);
                    break;
                case MissionMessageTypes.EndFail:
                    CreateRsponses(1);
                    break;
                case MissionMessageTypes.Alliance:
                    CreateRsponses(3);
                    break;
                case MissionMessageTypes.War:
                    CreateRsponses(1);
                    break;
                case MissionMessageTypes.Message:
                    CreateRsponses(1);
                    break;
                default:
                    break;
            }
        }



        /// <summary>
        /// Mission messages never carry resources, and RestrictResources below accepts any chosen
        /// response.
        /// </summary>
        public override bool ResourcesInvoled()
        {
            return false;
        }

        /// <summary>
        /// Replies on the player's behalf. Present and Alliance use index 1, the decline reply;
        /// every other type uses its only reply at index 0. MissionResponse.Reply acts only for
        /// Present and Alliance, so for the other types this leads to no manager call.
        /// </summary>
        public override void Ignore()
        {
            switch (messageType)
            {
                case MissionMessageTypes.Present:
                    responsesSpecific[1].Reply();
                    break;
                case MissionMessageTypes.Fail:
                    responsesSpecific[0].Reply();
                    break;
                case MissionMessageTypes.Decline:
                    responsesSpecific[0].Reply();
                    break;
                case MissionMessageTypes.Reward:
                    responsesSpecific[0].Reply();
                    break;
                case MissionMessageTypes.EndSuccess:
                    responsesSpecific[0].Reply();
                    break;
                case MissionMessageTypes.EndFail:
                    responsesSpecific[0].Reply();
                    break;
                case MissionMessageTypes.Alliance:
                    responsesSpecific[1].Reply();
                    break;
                case MissionMessageTypes.War:
                    responsesSpecific[0].Reply();
                    break;
                case MissionMessageTypes.Message:
                    responsesSpecific[0].Reply();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Mission-based types look up the mission by ID for the receiving player. The other types
        /// read the LANG_General sheet in GameData.Language, with keys built from the lowercased
        /// quest-giver name; for example, an Enais giver ending a questline reads "enais_end".
        /// </summary>
        public override string GetDialogText(int mineralsInvolved)
        {
            switch (messageType)
            {
                case MissionMessageTypes.Present:
                    return modInitiate.MissionManager.GetMission(mission, QuestReceiverPlayer).ContactMessage;
                case MissionMessageTypes.Fail:
                    return modInitiate.MissionManager.GetMission(mission, QuestReceiverPlayer).FailureMessage;
                case MissionMessageTypes.Decline:
                    return GetDeclineText((Immortal)QuestGiverPlayer, QuestReceiverPlayer);
                case MissionMessageTypes.Reward:
                    {
                        // The mission's reward text comes first, then each stored reward
                        // description, each separated by a blank line.
                        string ret = modInitiate.MissionManager.GetMission(mission, QuestReceiverPlayer).RewardMessage;
                        foreach (string reward in rewards)
                        {
                            ret += "\n\n";
                            ret += reward;
                        }
                        return ret;
                    }
                case MissionMessageTypes.EndSuccess:
                case MissionMessageTypes.EndFail:
                    {
                        string ret = "";

                        ExcelLoader.SheetSection massages = GameData.ImmortalsSheets["LANG_General"].Sections["immortal_end_questline"];
                        ret = massages[GameData.Language, GetQuestGiver((Immortal)QuestGiverPlayer).ToString().ToLowerInvariant() + "_end"];
                        // Rewards may be null here when the message was built by a constructor
                        // that takes no rewards.
                        if (rewards != null)
                        {
                            foreach (string reward in rewards)
                            {
                                ret += "\n\n";
                                ret += reward;
                            }
                        }
                        return ret;
                    }
                case MissionMessageTypes.Alliance:
                    {
                        string ret = "";

                        // A mission ID of 0 or more means the alliance comes from a mission and
                        // uses its reward text; -1 uses the giver's generic alliance greeting
                        // instead.
                        if (mission >= 0)
                            ret = modInitiate.MissionManager.GetMission(mission, QuestReceiverPlayer).RewardMessage;
                        else
                        {
                            ExcelLoader.SheetSection contactDialog = GameData.ImmortalsSheets["LANG_General"].Sections["immortal_alliance_contact"];

                            string giver = GetQuestGiver((Immortal)QuestGiverPlayer).ToString().ToLowerInvariant();
                            ret = contactDialog[GameData.Language, GetQuestGiver((Immortal)QuestGiverPlayer).ToString().ToLowerInvariant() + "_alliance_contact"];
                        }
                        return ret;
                    }
                case MissionMessageTypes.War:
                    {
                        ExcelLoader.SheetSection massages = GameData.ImmortalsSheets["LANG_General"].Sections["immortal_war_contact"];
                        return massages[GameData.Language, GetQuestGiver((Immortal)QuestGiverPlayer).ToString().ToLowerInvariant()];
                    }
                case MissionMessageTypes.Message:
                    return message;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Chooses a reply by how the immortal regards the player. Below -30 uses suffix _3, -30 to
        /// -11 uses _2, -10 to 50 uses _1, and above 50 yields an empty string. For example, an
        /// Enais giver at standing -20 reads key "enais_2".
        /// </summary>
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
        /// Returns Enais when the immortal's Active value is PlayerType.Enais, and Bythos for any
        /// other value.
        /// </summary>
        public QuestGiver GetQuestGiver(Immortal immortal)
        {
            if (immortal.Active == PlayerType.Enais)
                return QuestGiver.Enais;
            return QuestGiver.Bythos;
        }

        public override string GetAttitude()
        {
            // Measures the giver's standing towards the receiver and lets the giver's diplomacy
            // turn that number into text.
            int standing = QuestGiverPlayer.GetStanding(QuestReceiverPlayer);

            string attitude = QuestGiverPlayer.Diplomacy.GetAttitudeText(QuestReceiverPlayer, standing);
            return attitude;
        }

        public override List<IContactResponse> Responses
        {
            get { return responses; }
        }

        /// <summary>
        /// Returns reply type 0, which is accept for Present and Alliance. This needs at least one
        /// response, which Init creates for every listed message type.
        /// </summary>
        public override IContactResponse DefaultResponse()
        {
            return responsesSpecific[0];
        }

        /// <summary>
        /// Rebuilds a saved message without calling Init. Fields come straight from the data, the
        /// parent chain is rebuilt recursively, and responses are recreated from their stored reply
        /// types, so their count matches what was saved rather than the type's default.
        /// </summary>
        public MissionMessage(MissionMessageData data) :
            base(data.ContactData)
        {
            messageType = (MissionMessageTypes)data.MessageType;
            if (data.ParentMessage != null)
                parentMessage = new MissionMessage(data.ParentMessage);
            responsesSpecific = new List<MissionResponse>();
            responses = new List<IContactResponse>();

            questGiver = data.QuestGiver;
            questReceiver = data.QuestReceiver;
            mission = data.Mission;

            // When no rewards were saved, rewards keeps its empty initial list instead of becoming
            // null.
            if (data.Rewards != null)
            {
                rewards = new List<string>();
                foreach (string str in data.Rewards)
                {
                    rewards.Add(str);
                }
            }

            for (int j = 0; j < data.ResponsesSpecific.Length; j++)
            {
                responsesSpecific.Add(new MissionResponse(data.ResponsesSpecific[j], this));
                responses.Add(responsesSpecific[j]);
            }

            message = data.Message;
        }

        /// <summary>
        /// Mirrors the data constructor: the parent is stored recursively as MissionMessageData,
        /// and each response is saved as just its reply type.
        /// </summary>
        public MissionMessageData Store()
        {
            MissionMessageData ret = new MissionMessageData();
            ret.ContactData = base.Store();
            ret.ResponsesSpecific = new int[responses.Count];
            if (parentMessage != null)
                ret.ParentMessage = (parentMessage as MissionMessage).Store();

            // Indexing responsesSpecific up to responses.Count relies on both lists having equal
            // length, which every constructor keeps.
            for (int j = 0; j < responses.Count; j++)
            {
                ret.ResponsesSpecific[j] = responsesSpecific[j].replyType;
            }

            ret.MessageType = (int)messageType;
            ret.QuestGiver = questGiver;
            ret.QuestReceiver = questReceiver;
            ret.Mission = mission;
            ret.Message = message;
            if (rewards != null)
            {
                ret.Rewards = new string[rewards.Count];
                for (int i = 0; i < rewards.Count; i++)
                {
                    ret.Rewards[i] = rewards[i];
                }
            }

            return ret;
        }

        public override bool RestrictResources(IContactResponse chosenResponse)
        {
            return true;
        }
    }
}
