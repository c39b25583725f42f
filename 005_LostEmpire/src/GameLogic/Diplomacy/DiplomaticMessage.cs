/*
 * Represents one diplomatic message between two players: its type with an optional pact, its reply
 * options, an optional parent message it answers, and the resources involved. Dialogue text is
 * built from static token lists that InitializeMessageTexts loads once; DiplomaticResponse shares
 * them for reply texts. Replies pass through DiplomaticResponse to DiploMessageHandler. Store and
 * the data constructor convert a message, including its parent chain and reply types, to and from
 * save data.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LostEmpire.GameLogic.Contact;
using ExcelLoader;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.GameLogic.Diplomacy
{
    class DiplomaticMessage : ContactMessage
    {
        /// <summary>
        /// One token list per MessageTypes value, indexed by the value's int through
        /// IMessageTypesIndexer, so the enum values must run from 0 to N-1 to fit the array size.
        /// </summary>
        public static ConfigArray<List<string>, IMessageTypesIndexer, MessageTypes> DialougeTexts = new ConfigArray<List<string>, IMessageTypesIndexer, MessageTypes>(Enum.GetValues(typeof(MessageTypes)).Length);
        public static ConfigArray<List<string>, IMessageTypesIndexer, MessageTypes> RepliesText = new ConfigArray<List<string>, IMessageTypesIndexer, MessageTypes>(Enum.GetValues(typeof(MessageTypes)).Length);

        /// <summary>
        /// Carries the message kind and, for pact messages, the pact that placeholders name.
        /// </summary>
        private MessageType type;
        
        /// <summary>
        /// Builds a reply to original. Sender and receiver are swapped so the reply goes back to
        /// the original sender, original becomes the parent, and its resource amount is carried
        /// over.
        /// </summary>
        public DiplomaticMessage(DiplomaticMessage original, MessageType request, params MessageType[] responseOptions)
            :this(original.recieverID, original.senderID, request, original.ResourcesInvolved, original, responseOptions)
        {}

        public DiplomaticMessage(DiplomaticMessage original, MessageType request, int resourcesInvolved, params MessageType[] responseOptions)
            :this(original.recieverID, original.senderID, request, resourcesInvolved, original, responseOptions)
        {}

        public DiplomaticMessage(int sender, int reciever, MessageType request, int resourceDemand,  params MessageType[] responseOptions)
            :this(sender, reciever, request, resourceDemand, null, responseOptions)
        {}

        public DiplomaticMessage(int sender, int reciever, MessageType request, params MessageType[] responseOptions)
            : this(sender, reciever, request, 0, null, responseOptions)
        {}

        /// <summary>
        /// Both lists hold the same DiplomaticResponse objects in the same order. responses is the
        /// IContactResponse view given to callers, so any change must keep the two in step.
        /// </summary>
        private List<DiplomaticResponse> responsesSpecific = new List<DiplomaticResponse>();
        private List<IContactResponse> responses = new List<IContactResponse>();

        public DiplomaticMessage(int sender, int reciever, MessageType request, int resourceDemand, DiplomaticMessage parent, params MessageType[] responseOptions)
            : base(sender, reciever, resourceDemand, parent)
        {
            type = request;

            foreach (MessageType messageType in responseOptions)
            {
                responsesSpecific.Add(new DiplomaticResponse(messageType, this));
            }

            foreach (DiplomaticResponse messageType in this.responsesSpecific)
            {
                responses.Add(messageType);
            }
        }

        public DiplomaticMessage(int sender, int reciever, MessageType request, DiplomaticMessage parent, params MessageType[] responseOptions)
            : this(sender, reciever, request, 0, parent, responseOptions)
        { }

        /// <summary>
        /// Greeting and FirstContact texts come from the sender's race description; every other
        /// type joins the tokens of its DialougeTexts entry. Tokens starting with "*" are
        /// placeholders: with 250 minerals, the tokens "Give us ", "*Minerals", " minerals" give
        /// "Give us 250 minerals". *PlayerName adds nothing, and an unknown placeholder throws.
        /// </summary>
        public override string GetDialogText(int mineralsInvolved)
        {
            if(type.Type == MessageTypes.Greeting){
                // The greeting is picked by the sender's attitude toward the receiver.
                return Sender.RaceDescription.Greetings[Sender.GetAttitude(Reciever)];
            }

            if(type.Type == MessageTypes.FirstContact){
                if(Sender.Race != Reciever.Race){
                    return Sender.RaceDescription.FirstContact;
                }else{
                    return Sender.RaceDescription.FirstContactSameRace;
                }
            }

            StringBuilder builder = new StringBuilder();
            List<string> texts = DiplomaticMessage.DialougeTexts[type.Type];
            foreach (string item in texts)
            {
                if (item.StartsWith("*"))
                {
                    switch (item)
                    {
                        case "*PactName":
                            // The pact placeholders index the pact table by this message's pact,
                            // so they only fit types built with a pact.
                            builder.Append(InfluenceActions.Pacts[(int)type.Pact].Name);
                            break;
                        case "*SPactName":
                            builder.Append(InfluenceActions.Pacts[(int)type.Pact].SName);
                            break;
                        case "*Minerals":
                            builder.Append(mineralsInvolved.ToString());
                            break;
                        case "*PlayerName":
                            Console.WriteLine("Talk to Alex about this");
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

        public override void Ignore()
        {
            DiploMessageHandler.IgnoreMessage(this);
        }

        public override string GetAttitude()
        {
            return LanguageData.getAttitudeNames(Sender.GetAttitude(Reciever), GameData.Language);
        }

        /// <summary>
        /// Prefers the first Ok or Yes reply, otherwise takes the last option. With no options the
        /// index becomes -1 and the list access throws.
        /// </summary>
        public override IContactResponse DefaultResponse()
        {
            for (int i = 0; i < responsesSpecific.Count; i++)
            {
                if (responsesSpecific[i].responseType.Type == MessageTypes.ReplyOk || responsesSpecific[i].responseType.Type == MessageTypes.ReplyYes)
                {
                    return responsesSpecific[i];
                }
            }
            return responsesSpecific[responsesSpecific.Count - 1];
        }

        /// <summary>
        /// Requires the receiver to hold at least 100 minerals; it is then true if any reply option
        /// is a threat, a gift of resources or a new proposition. With 99 minerals it is false
        /// whatever the options.
        /// </summary>
        public override bool ResourcesInvoled()
        {
            if (Reciever.MineralStock < 100)
                return false;
            
            for (int i = 0; i < Responses.Count; i++)
            {
                if( ResponsesSpecific[i].responseType.IsType(MessageTypes.ThreathenEndPact, MessageTypes.ThreathenWar, MessageTypes.GiveResources, MessageTypes.ReplyNewPropersition) )
                    return true;
            }
            return false;
        }

        public override List<IContactResponse> Responses
        {
            get { return responses; }
        }
        public List<DiplomaticResponse> ResponsesSpecific
        {
            get { return responsesSpecific; }
        }

        public string GetResponse(int index)
        {
            return responsesSpecific[index].ToString();
        }

        public bool IsType(params MessageTypes[] messageTypes)
        {
            return type.IsType(messageTypes);
        }

        public MessageTypes Type
        {
            get
            {
                return type.Type;
            }
        }

        public bool IsOnlyReplyOk()
        {
            if (responsesSpecific.Count == 1 && responsesSpecific[0].responseType.Type == MessageTypes.ReplyOk)
            {
                return true;
            }
            return false;
        }

        public PactTypes Pact
        {
            get { return type.Pact; }
        }

        public DiplomaticMessage Parent
        {
            get { return parentMessage as DiplomaticMessage; }
        }

        /// <summary>
        /// Must run after the diplomacy sheet is loaded and before any dialogue or reply text is
        /// built. Each row is looked up by the enum name of index i, and both arrays have one
        /// length, so the same bound serves both loops.
        /// </summary>
        public static void InitializeMessageTexts()
        {
            SheetSection section = GameData.DiplomacySheets["DATA_Diplomacy"].Sections["Dialouge"];
            for (int i = 0; i < DiplomaticMessage.DialougeTexts.Length; i++)
            {
                DiplomaticMessage.DialougeTexts[i] = ExtractBody(section["Text", Enum.GetName(typeof(MessageTypes), i)]);
            }

            section = GameData.DiplomacySheets["DATA_Diplomacy"].Sections["Replies"];
            for (int i = 0; i < DiplomaticMessage.DialougeTexts.Length; i++)
            {
                DiplomaticMessage.RepliesText[i] = ExtractBody(section["Text", Enum.GetName(typeof(MessageTypes), i)]);
            }
        }

        /// <summary>
        /// Splits on '|' and drops empty pieces, so "Give us |*Minerals| minerals" gives three
        /// tokens and "a||b" gives two.
        /// </summary>
        private static List<string> ExtractBody(string body)
        {
            return new List<string>(body.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Restores a saved message. The parent chain is rebuilt recursively, and each saved reply
        /// type becomes a new DiplomaticResponse owned by this message.
        /// </summary>
        public DiplomaticMessage(DipmlomaticMessageData data)
            : base(data.ContactData)
        {
            type = new MessageType(data.Type);

            if(data.ParentMessage != null)
                parentMessage = new DiplomaticMessage(data.ParentMessage);

            responsesSpecific = new List<DiplomaticResponse>();
            responses = new List<IContactResponse>();
            for (int i = 0; i < data.ResponsesSpecific.Length; i++)
            {
                responsesSpecific.Add(new DiplomaticResponse(new MessageType(data.ResponsesSpecific[i]), this));
                responses.Add(responsesSpecific[i]);
            }
        }

        /// <summary>
        /// Saves the base contact data, the parent chain (recursively), the message type and only
        /// the type of each reply option; the link to this message is restored by the data
        /// constructor.
        /// </summary>
        public DipmlomaticMessageData Store()
        {
            DipmlomaticMessageData data = new DipmlomaticMessageData();
            data.ContactData = base.Store();
            data.ResponsesSpecific = new MessageTypeData[responsesSpecific.Count];

            if (parentMessage != null)
                data.ParentMessage = (parentMessage as DiplomaticMessage).Store();

            for (int i = 0; i < responsesSpecific.Count; i++)
            {
                data.ResponsesSpecific[i] = responsesSpecific[i].responseType.Store();
            }

            data.Type = type.Store();

            return data;
        }

        /// <summary>
        /// Answers with the first option of the given type through DiploMessageHandler and returns
        /// the message it produces; throws if no option has that type.
        /// </summary>
        public DiplomaticMessage Reply(MessageTypes reply)
        {
            foreach (DiplomaticResponse response in responses)
            {
                if(response.responseType.Type == reply)
                    return response.ReplyAI();
            }
            throw new Exception("Must find response");
        }

        /// <summary>
        /// Sets the new amount on this message and its parent before replying, so the reply sees
        /// it. If no option matches, the first option is used instead.
        /// </summary>
        public DiplomaticMessage Reply(MessageTypes reply, int newAmount)
        {
            if (parentMessage != null)
                parentMessage.ResourcesInvolved = newAmount;
            ResourcesInvolved = newAmount;
            foreach (DiplomaticResponse response in responses)
            {
                if (response.responseType.Type == reply)
                    return response.ReplyAI();
            }
           return responsesSpecific[0].ReplyAI();
        }

        /// <summary>
        /// Tells whether choosing this response limits the resources that can be offered. A gift
        /// always does. A new proposition does unless the original goal's sender is not the
        /// parent's receiver, or there is no parent and the original goal asks for a pact. Other
        /// responses never do.
        /// </summary>
        public override bool RestrictResources(IContactResponse chosenResponse)
        {
            switch ((chosenResponse as DiplomaticResponse).responseType.Type)
            {
                case MessageTypes.GiveResources:
                    return true;
                case MessageTypes.ReplyNewPropersition:
                    DiplomaticMessage original = DiploMessageHandler.FindOriginalGoal(this);
                    if (parentMessage != null && original.Sender != parentMessage.Reciever) return false;
                    if (parentMessage == null && original.IsType(MessageTypes.AskPact)) return false;
                    return true;
                default:
                    return false;

            }
            
        }
    }
}
