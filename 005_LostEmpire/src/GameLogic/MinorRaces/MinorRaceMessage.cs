/*
 * A minor-race diplomatic message holds a message type, the reply options it offers, and an
 * optional parent that it answers. InitializeMessageTexts loads the dialogue and reply texts once
 * per MinorMessage value into two shared tables. When a text is shown, its placeholders are filled
 * with the minerals amount or a science name. Replies are built with the constructors that take a
 * parent; these swap sender and receiver and copy the parent's resource amount, so a price set on
 * the parent carries into the reply. Store and the data constructor save and rebuild the whole
 * parent chain recursively.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LostEmpire.GameLogic.Contact;

namespace LostEmpire.GameLogic.MinorRaces
{
	class MinorRaceMessage : ContactMessage
	{
		/// <summary>
		/// Dialogue pieces for each MinorMessage, indexed through IMinorMessageIndexer; each entry
		/// is the sheet text split on '|'.
		/// </summary>
		public static ConfigArray<List<string>, IMinorMessageIndexer, MinorMessage> DialougeTexts =
			new ConfigArray<List<string>, IMinorMessageIndexer, MinorMessage>(Enum.GetValues(typeof(MinorMessage)).Length);
		
		public static ConfigArray<List<string>, IMinorMessageIndexer, MinorMessage> RepliesText = 
			new ConfigArray<List<string>, IMinorMessageIndexer, MinorMessage>(Enum.GetValues(typeof(MinorMessage)).Length);
		 
		MinorMessage messageType;
		/// <summary>
		/// responses and responseSpecific hold the same MinorResponse objects in the same order;
		/// the second list is typed as IContactResponse for the base class.
		/// </summary>
		List<MinorResponse> responses = new List<MinorResponse>();
		List<IContactResponse> responseSpecific = new List<IContactResponse>();

		//Used by the GivScience MinorMessage, to store which science was given
		private int scienceToGive = -1;

		/// <summary>
		/// Builds a reply with ReplyOk as its one option; the reply's sender is the parent's
		/// receiver and the other way round.
		/// </summary>
		public MinorRaceMessage(MinorRaceMessage parent, MinorMessage messageType)
			: this(parent.recieverID, parent.senderID, messageType, parent, parent.ResourcesInvolved, MinorMessage.ReplyOk)
		{ 
		}

		public MinorRaceMessage(MinorMessage messageType, MinorRaceMessage parent, params MinorMessage[] responses)
			: this(parent.recieverID, parent.senderID, messageType, parent, parent.ResourcesInvolved, responses)
		{ 
		}

		public MinorRaceMessage(int senderID, int recieverID, MinorMessage messageType, params MinorMessage[] responses)
			: this(senderID, recieverID, messageType, null, 0, responses)
		{
		}

		public MinorRaceMessage(int senderID, int recieverID, MinorMessage messageType, int resources, params MinorMessage[] responses)
			: this(senderID, recieverID, messageType, null, resources, responses)
		{
		}

		/// <summary>
		/// The race gives the receiver a level of the science with this ID.
		/// </summary>
		public MinorRaceMessage(int senderID, int recieverID, int scienceToGive)
			: this(senderID, recieverID, MinorMessage.GiftScience, null, 0, MinorMessage.ReplyThanks)
		{
			this.scienceToGive = scienceToGive;
		}

		/// <summary>
		/// Every public constructor ends here. Each response wraps its type with this message as
		/// its parent, so choosing it replies to this message.
		/// </summary>
		private MinorRaceMessage(int senderID, int recieverID, MinorMessage messageType, MinorRaceMessage parent, int resources, params MinorMessage[] responses)
			: base(senderID, recieverID, resources, parent)
		{
			this.messageType = messageType;

			foreach (MinorMessage response in responses)
				this.responses.Add(new MinorResponse(response, this));

			foreach (MinorResponse response in this.responses)
				this.responseSpecific.Add(response);
		}

		public MinorMessage Type
		{
			get { return messageType; }
		}

		public override List<GameLogic.Contact.IContactResponse> Responses
		{
			get { return responseSpecific; }
		}

		public List<MinorResponse> ResponsesSpecific
		{
			get { return responses; }
		}

		public override string GetDialogText(int mineralsInvolved)
		{
            if (messageType == MinorMessage.Contact)
            {
                return MinorRace.MinorRaceInfo[senderID].Greeting;
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                // Joins the '|' pieces, where a piece starting with '*' is a placeholder. For the
                // text 'Give |*Minerals| units' and 250, the pieces 'Give ', '*Minerals' and '
                // units' give 'Give 250 units'. A '*' piece with no case here is kept as written.
                foreach (string s in DialougeTexts[messageType])
                {
                    if (s.StartsWith("*"))
                    {
                        switch (s)
                        {
                            case "*Parts":
                                sb.Append(mineralsInvolved.ToString());
                                break;

                            case "*Resources":
                                sb.Append(mineralsInvolved.ToString());
                                break;

                            case "*Minerals":
                                sb.Append(mineralsInvolved);
                                break;

                            // Reads the receiver's science at scienceToGive, the index set by the
                            // GiftScience constructor or loaded from a save.
                            case "*Science":
                                sb.Append(Reciever.AllSciences[scienceToGive].Data.Name);
                                break;

                            default:
                                sb.Append(s);
                                break;
                        }
                    }
                    else
                        sb.Append(s);
                }

                // History replies add the sending race's description on a new line.
                if (messageType == MinorMessage.ReplyHistory)
                    return sb.ToString() + "\n" + MinorRace.MinorRaceInfo[senderID].Description;
                else
                    return sb.ToString();
            }
		}

		public override string GetAttitude()
		{
			return LanguageData.getMinorRaceAttitudeNames((Sender as MinorRace).GetAttitude(Reciever), GameData.Language);
		}

		public MinorRaceMessage Parent
		{
			get { return parentMessage as MinorRaceMessage; }
		}

		/// <summary>
		/// Picks the first ReplyOk or ReplyNoFriendly option, or else the first option; with no
		/// options at all, Responses[0] throws.
		/// </summary>
		public override GameLogic.Contact.IContactResponse DefaultResponse()
		{
			foreach (MinorResponse response in responses)
			{
				if (response.responseType == MinorMessage.ReplyOk || response.responseType == MinorMessage.ReplyNoFriendly)
					return response;
			}
			return Responses[0];
		}



		public override bool ResourcesInvoled()
		{
			// Returns false when the receiver holds fewer minerals than ResourcesInvolved.
			// Otherwise it returns true only if some option is one of the seven resource-related
			// types listed below.
			if (Reciever.MineralStock < ResourcesInvolved)
				return false;

			for (int i = 0; i < Responses.Count; i++)
			{
				if (responses[i].responseType == MinorMessage.AskAlliance || 
					responses[i].responseType == MinorMessage.AskMilitaryHelp || 
					responses[i].responseType == MinorMessage.AskResources || 
					responses[i].responseType == MinorMessage.AskScience || 
					responses[i].responseType == MinorMessage.DemandSupplies || 
					responses[i].responseType == MinorMessage.GiftResources || 
					responses[i].responseType == MinorMessage.GiveParts)
				return true;
			}
			return false;
		}

		public override void Ignore()
		{
			MinorRaceMessageHandler.IgnoreMessage(this);
		}

		/// <summary>
		/// Returns true if message is any of the supplied types
		/// </summary>
		public bool IsType(params MinorMessage[] types)
		{
			foreach (MinorMessage type in types)
			{
				if (type == messageType)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Must run before any text is shown. Fills both tables from the Dialouge and Replies
		/// sections of the DATA_MinorRaces sheet, using each MinorMessage name as the row tag.
		/// </summary>
		public static void InitializeMessageTexts()
		{
			ExcelLoader.SheetSection section = GameData.DiplomacySheets["DATA_MinorRaces"].Sections["Dialouge"];

			//Get the Dialouge Texts
			for (int i = 0; i < MinorRaceMessage.DialougeTexts.Length; i++)
			{
				// Relies on the MinorMessage values running from 0 up to the table length, so that
				// every index has a name.
				string tag = Enum.GetName(typeof(MinorMessage), i);

				DialougeTexts[i] = ExtractBody(section["Text", tag]);
			}

			//Get the Reply Texts
			section = GameData.DiplomacySheets["DATA_MinorRaces"].Sections["Replies"];
			for (int i = 0; i < MinorRaceMessage.DialougeTexts.Length; i++)
			{
				string tag = Enum.GetName(typeof(MinorMessage), i);

				RepliesText[i] = ExtractBody(section["Text", tag]);
			}	
		}

		static List<string> ExtractBody(string body)
		{
			// RemoveEmptyEntries drops empty pieces, so a doubled or trailing '|' adds nothing.
			return new List<string>(body.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
		}

		/// <summary>
		/// Rebuilds the parent chain by recursing into the nested data, and recreates each response
		/// from its stored int with this message as its parent.
		/// </summary>
		public MinorRaceMessage(LoadSave.DataElements.MinorRaceMessageData data)
			: base(data.ContactData)
		{
			this.messageType = (MinorMessage)data.MessageType;
			this.scienceToGive = data.ScienceToGive;

			if (data.ParentMessage != null)
			{
				this.parentMessage = new MinorRaceMessage(data.ParentMessage);
			}

			this.responseSpecific = new List<IContactResponse>();
			this.responses = new List<MinorResponse>();
			for (int i = 0; i < data.Responeses.Length; i++)
			{
				this.responses.Add(new MinorResponse((MinorMessage)data.Responeses[i],this));
				this.responseSpecific.Add(this.responses[i]);
			}
		}

		/// <summary>
		/// Nests the parent's own record inside this one, so a chain of replies saves as one tree;
		/// responses are saved as their MinorMessage int values.
		/// </summary>
		public LoadSave.DataElements.MinorRaceMessageData Store()
		{
			LoadSave.DataElements.MinorRaceMessageData data = new LoadSave.DataElements.MinorRaceMessageData();
			data.ContactData = base.Store();
			data.Responeses = new int[responses.Count];
			data.ScienceToGive = scienceToGive;
            if (parentMessage != null)
            {
                data.ParentMessage = (parentMessage as MinorRaceMessage).Store();
            }

			for (int i = 0; i < responses.Count; i++)
			{
				data.Responeses[i] = (int)responses[i].responseType;
			}

			data.MessageType = (int)messageType;
			return data;

		}



		/// <summary>
		/// Returns true for every chosen response.
		/// </summary>
		public override bool RestrictResources(GameLogic.Contact.IContactResponse chosenResponse)
		{
			return true;
		}
	}


	/// <summary>
	/// Maps a MinorMessage to its underlying int so that ConfigArray can index by enum value.
	/// </summary>
	class IMinorMessageIndexer : IIndexer<MinorMessage>
	{
		public int Index(MinorMessage a)
		{
			return (int)a;
		}
	}
}
