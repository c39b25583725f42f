/*
 * One selectable answer to a MinorRaceMessage, holding its type and the message it answers.
 * Callers can ask whether to show it, get its numbered text, and choose it, which hands it to
 * MinorRaceMessageHandler.ReplyToMessage.
 */
using System;
using System.Text;
using LostEmpire.GameLogic.Contact;

namespace LostEmpire.GameLogic.MinorRaces
{
	internal class MinorResponse : IContactResponse
	{
		public readonly MinorMessage responseType;
		private MinorRaceMessage parent;

		public MinorResponse(MinorMessage type, MinorRaceMessage parent)
		{
			this.responseType = type;
			this.parent = parent;
		}

		public bool ShowReply(int resourcesInvolved)
		{
			// Paying answers are GiveParts, or a yes to a demand, a trade or a negotiated price.
			// They are shown only when the current player has strictly more minerals than the
			// amount, so with 100 minerals and a price of 100 the answer is hidden.
			if (responseType == MinorMessage.GiveParts || 
					(parent.IsType(MinorMessage.DemandSupplies, MinorMessage.DemandTribute, MinorMessage.NegotiateTrade, MinorMessage.ReplyNegotiate) &&
					(responseType == MinorMessage.ReplyYesAngry || responseType == MinorMessage.ReplyYesFriendly)))
			{
				return modInitiate.CurrentPlayer.MineralStock > resourcesInvolved;
			}

			return true;
		}

		public string GetReplyText(int replyIndex, int mineralsInvolved)
		{
			StringBuilder sb = new StringBuilder();
			// Numbering starts at 1, so index 0 reads '1: '.
			sb.Append((replyIndex + 1) + ": ");
			// Uses the same placeholder handling as the dialogue text, but has no *Science case.
			foreach (string s in MinorRaceMessage.RepliesText[responseType])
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

						default:
							sb.Append(s);
							break;
					}
				}
				else
					sb.Append(s);
			}
			return sb.ToString();
		}

		public void Reply()
		{
			MinorRaceMessageHandler.ReplyToMessage(parent, this);
		}
	}
}
