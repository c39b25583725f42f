/*
 * Holds what every diplomatic message shares: sender and receiver player IDs, an amount of
 * resources, and a link to the message it answers. Subclasses supply the dialogue, the attitude
 * and the reply choices. Store and the data constructor copy the IDs and the amount to and from a
 * save record, and subclasses save and restore the parent link themselves.
 */
using System.Collections.Generic;

namespace LostEmpire.GameLogic.Contact
{
	abstract class ContactMessage
	{
		protected int senderID;
		protected int recieverID;
		public int ResourcesInvolved;
		/// <summary>
		/// The message this one replies to, or null for a message that opens a conversation.
		/// </summary>
		protected ContactMessage parentMessage;

		/// <summary>
		/// Gets the text to show as dialogue
		/// </summary>
		public abstract string GetDialogText(int mineralsInvolved);

		public abstract string GetAttitude();

		public abstract IContactResponse DefaultResponse();

		public abstract bool ResourcesInvoled();

		public abstract bool RestrictResources(IContactResponse chosenResponse);

		public abstract List<IContactResponse> Responses
		{
			get;
		}

		public abstract void Ignore();

		public ContactMessage(int sender, int reciever, int resourceDemand, ContactMessage parent)
		{
			senderID = sender;
			recieverID = reciever;
			ResourcesInvolved = resourceDemand;
			parentMessage = parent;
		}

		public ContactMessage ParentMessage
		{
			get { return parentMessage; }
		}

		public int SenderID
		{
			get { return senderID; }
		}

		public int RecieverID
		{
			get { return recieverID; }
		}

		/// <summary>
		/// Looks the ID up in modInitiate.players on every read, so the result follows the current
		/// player list.
		/// </summary>
		public Player Sender
		{
			get { return modInitiate.players[senderID]; }
		}

		public Player Reciever
		{
			get { return modInitiate.players[recieverID]; }
		}

		/// <summary>
		/// Restores only the IDs and the amount; parentMessage stays null here and is rebuilt by
		/// the subclass.
		/// </summary>
		public ContactMessage(LoadSave.DataElements.ContactMessageData data)
		{
			this.senderID = data.SenderID;
			this.recieverID = data.RecieverID;
			this.ResourcesInvolved = data.ResourcesInvolved;
		}

		public LoadSave.DataElements.ContactMessageData Store()
		{
			LoadSave.DataElements.ContactMessageData data = new LoadSave.DataElements.ContactMessageData();
			data.SenderID = senderID;
			data.RecieverID = recieverID;
			data.ResourcesInvolved = ResourcesInvolved;
			return data;
		}
	}
}
