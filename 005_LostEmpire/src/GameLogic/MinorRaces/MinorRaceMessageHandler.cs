/*
 * Runs the minor-race side of diplomacy. CreatePlayerAskMessage opens a conversation, and a
 * player's pick goes through ReplyToMessage, which pays any cost and queues the reply in
 * modInitiate.ContactMessages. CalculateMessages later delivers each queued message. A message
 * aimed at a minor race is committed first and then answered by AIHandleDiplomaticMessage; that
 * answer is committed too and queued for the sender, while other messages go to the receiving
 * player's queue. Committing walks back past any ReplyNegotiate steps to the request being
 * negotiated, then applies that request's success or failure effects.
 */
using System;
using System.Collections.Generic;

using LostEmpire.GameLogic.Contact;

namespace LostEmpire.GameLogic.MinorRaces
{
	/// <summary>
	/// Class that handles all diplomatic messages between Players and MinorRaces
	/// </summary>
	class MinorRaceMessageHandler
	{
		/// <summary>
		/// Opens a Contact message from the race to the player carrying 100 resources. The order
		/// options are added here is the order of ResponsesSpecific. GiveSystem appears only if the
		/// player owns a system inhabited by this race, and NegotiateTrade only when no trade
		/// treaty exists.
		/// </summary>
		public static MinorRaceMessage CreatePlayerAskMessage(Player player, Player minorRace)
		{
			MinorRace race = minorRace as MinorRace;
			Attitude att = race.GetAttitude(player);

			List<MinorMessage> responses = new List<MinorMessage>();
			responses.Add(MinorMessage.GiveParts);

			if (DoesPlayerHaveMinorRaceSystem(player, minorRace))
				responses.Add(MinorMessage.GiveSystem);

			responses.Add(MinorMessage.AskHistory);
			if (!race.HasTradeTreaty(player))
				responses.Add(MinorMessage.NegotiateTrade);
			responses.Add(MinorMessage.AskResources);
			responses.Add(MinorMessage.AskAlliance);
			return new MinorRaceMessage(minorRace.Index, player.Index, MinorMessage.Contact, 100, responses.ToArray());
		}

		public static void ReplyToMessage(MinorRaceMessage original, MinorResponse response)
		{
			// The request being answered, found past any ReplyNegotiate steps, so that paying for
			// a demand charges the request's receiver.
			MinorRaceMessage orgMsg = FindOriginalGoal(original);

			if (response.responseType == MinorMessage.GiveParts)
			{
				// Choosing GiveParts takes the amount at once from the message's receiver.
				original.Reciever.MineralStock -= original.ResourcesInvolved;
			}
			else if (response.responseType == MinorMessage.ReplyYesFriendly || response.responseType == MinorMessage.ReplyYesAngry)
			{
				if (orgMsg.Type == MinorMessage.DemandSupplies || orgMsg.Type == MinorMessage.DemandTribute)
				{
					orgMsg.Reciever.MineralStock -= original.ResourcesInvolved;
				}
			}

			// Empty and ReplyOk end the exchange. Any other pick becomes a new message back to the
			// original sender, with the amount copied.
			if (response.responseType != MinorMessage.Empty && response.responseType != MinorMessage.ReplyOk)
				modInitiate.ContactMessages.Add(new MinorRaceMessage(original, response.responseType));
		}

		/// <summary>
		/// Runs when a message is left unanswered. Nothing happens if there are no options or if
		/// the first option is Empty, ReplyOk or ReplyThanks. Otherwise the first No option is sent
		/// as the reply. For a Contact message only the first option is checked, and if it is not a
		/// No the message is dropped. Any other message without a No option reaches the throw.
		/// </summary>
		public static void IgnoreMessage(MinorRaceMessage original)
		{
			if (original.Responses.Count > 0 &&
			   original.ResponsesSpecific[0].responseType != MinorMessage.Empty &&
			   original.ResponsesSpecific[0].responseType != MinorMessage.ReplyOk &&
			   original.ResponsesSpecific[0].responseType != MinorMessage.ReplyThanks)
			{
				foreach (MinorResponse r in original.Responses)
				{
					if (r.responseType == MinorMessage.ReplyNoFriendly || r.responseType == MinorMessage.ReplyNoAngry)
					{
						modInitiate.ContactMessages.Add(new MinorRaceMessage(original, r.responseType));
						return;
					}
					else if (original.Type == MinorMessage.Contact)
						return;
				}
				throw new Exception("Should not pass here, must always be a NO reply");
			}
		}

		public static void CalculateMessages(List<ContactMessage> messagesToHandle)
		{
			foreach (ContactMessage msg in messagesToHandle)
			{
				MinorRaceMessage message = msg as MinorRaceMessage;
				if (message != null)
				{
					Player sender = modInitiate.players[message.SenderID];
					Player reciever = modInitiate.players[message.RecieverID];

					// Messages to a minor race are handled in this same pass; the commit comes
					// first so that an accepted offer takes effect before the race answers.
					if (reciever.Active == PlayerType.MinorRace)
					{
						CommitNegotiations(message);

						MinorRaceMessage result = AIHandleDiplomaticMessage(message);
						if (result != null)
						{
							CommitNegotiations(result);
							sender.Messages.Enqueue(result);
						}
					}
					else
					{
						// A message to a player waits in that player's queue, but its commit
						// happens now rather than when it is read.
						reciever.Messages.Enqueue(message);
						CommitNegotiations(message);
					}
				}
			}
		}

		private static void CommitNegotiations(MinorRaceMessage message)
		{
			// Yes and thanks answers carry out the request, while No and lack-of-resources answers
			// apply the failure penalty. In both cases the request is found from the answer's
			// parent.
			if ((message.Type == MinorMessage.ReplyYesFriendly ||
				message.Type == MinorMessage.ReplyYesAngry ||
				message.Type == MinorMessage.ReplyThanks))
			{
				CommitNegotiationGoal(FindOriginalGoal(message.Parent), message.ResourcesInvolved);
			}
			else if (message.Type == MinorMessage.ReplyNoAngry || message.Type == MinorMessage.ReplyNoFriendly || message.Type == MinorMessage.ReplyLackResources)
			{
				NegotiationGoalFailed(FindOriginalGoal(message.Parent));
			}
		}

		/// <summary>
		/// Walks up the parents while the type is ReplyNegotiate. For a chain AskAlliance,
		/// ReplyNegotiate, ReplyYesFriendly, committing the yes passes its parent, the
		/// ReplyNegotiate, and the walk stops at AskAlliance. A message that is not ReplyNegotiate,
		/// or that has no parent, is returned unchanged.
		/// </summary>
		private static MinorRaceMessage FindOriginalGoal(MinorRaceMessage message)
		{
			if (message.Parent == null || message.Type != MinorMessage.ReplyNegotiate)
				return message;
			else
			{
				MinorRaceMessage current = message;
				do
				{
					current = current.Parent;
				} while (current.Type == MinorMessage.ReplyNegotiate);
				return current;
			}
		}

		/// <summary>
		/// Commites the results of a message result when the goal is to be successfully performed
		/// </summary>
		private static void CommitNegotiationGoal(MinorRaceMessage orgMsg, int mineralsToPay)
		{
			MinorRace race;
			Player player;
			// The race may be at either end of the request, so this works out which side is the
			// race.
			if (orgMsg.Sender is MinorRace)
			{
				race = orgMsg.Sender as MinorRace;
				player = orgMsg.Reciever;
			}
			else
			{
				race = orgMsg.Reciever as MinorRace;
				player = orgMsg.Sender;
			}

			switch (orgMsg.Type)
			{
				case MinorMessage.GiveParts:
					{ 
						race.GiveParts(orgMsg.ResourcesInvolved, player);
                        break;
					}

				case MinorMessage.NegotiateTrade:
					{
						race.ActivateTradeTreaty(player);
						break;
					}

				case MinorMessage.AskResources:
					{
						// The race loses 5 standing with the player, and the player gains the
						// amount carried by the answer.
						race.AddToStanding(player, -5);
						player.MineralStock += mineralsToPay;
						break;
					}

				case MinorMessage.AskAlliance:
					{ 
						// Loops over a copy, so any change to ColonizedSystems caused by setting
						// Owner does not affect the loop.
						List<PlanetarySystem> populatedSystems = new List<PlanetarySystem>();
						foreach (PlanetarySystem system in race.ColonizedSystems.Values)
							populatedSystems.Add(system);

						foreach (PlanetarySystem system in populatedSystems)
							system.Owner = player;

						// Once every system has passed to the player, the race is removed from
						// play.
						race.capitalIndex = -1;
						race.KillPlayer();
						break;
					}

				case MinorMessage.GiveSystem:
					{
						// Hands back only the first owned system inhabited by this race.
						foreach (PlanetarySystem system in player.OwnedSystems.Values)
						{
							if (system.Inhabitants == (int)race.Race)
							{
								system.Owner = race;
								break;
							}
						}
						break;
					}

				// These have no effect here; payments for demands are taken in ReplyToMessage.
				case MinorMessage.DemandSupplies:
				case MinorMessage.DemandTribute:
				case MinorMessage.GiftScience:
					{ 
						break;
					}

				// Any other request type that reaches a successful commit throws.
				default:
					throw new Exception("Not supposed to not handle message");
			}
		}

		/// <summary>
		/// Processes the commit to a negotiation goal failing if the messages rejected the goal
		/// </summary>
		private static void NegotiationGoalFailed(MinorRaceMessage orgMsg)
		{
			MinorRace race;
			Player player;
			if (orgMsg.Sender is MinorRace)
			{
				race = orgMsg.Sender as MinorRace;
				player = orgMsg.Reciever;
			}
			else
			{
				race = orgMsg.Reciever as MinorRace;
				player = orgMsg.Sender;
			}

			switch (orgMsg.Type)
			{
				case MinorMessage.DemandSupplies:
					{ 
						// Next's upper bound is exclusive, so a refused demand costs 10 to 20
						// standing.
						race.AddToStanding(player, -modInitiate.Random.Next(10, 21));
						break;
					}

				case MinorMessage.DemandTribute:
					{ 
						race.AddToStanding(player, -modInitiate.Random.Next(10, 21));
						break;
					}

				case MinorMessage.AskResources:
					{ 
						race.AddToStanding(player, -modInitiate.Random.Next(10, 21));
						break;
					}

				default:
					{ 
						break;
					}
			}
		}

		/// <summary>
		/// Chooses the race's answer, or returns null when the exchange is over. A reply built from
		/// message copies its ResourcesInvolved, so the price is set on message before the reply is
		/// created.
		/// </summary>
		private static MinorRaceMessage AIHandleDiplomaticMessage(MinorRaceMessage message)
		{
			Player player = message.Sender;
			MinorRace race = message.Reciever as MinorRace;

			if (message.Type == MinorMessage.ReplyOk || message.Type == MinorMessage.ReplyThanks)
				return null;
			else if (message.Type == MinorMessage.GiveParts)
				return new MinorRaceMessage(message, MinorMessage.ReplyThanks);
			else if (message.Type == MinorMessage.ReplyLackResources)
				return new MinorRaceMessage(message, MinorMessage.ReplyOk);
			else if (message.Type == MinorMessage.AskHistory)
			{
				// History is shared at a standing of 40 or more.
				if (race.GetStanding(player) >= 40)
					return new MinorRaceMessage(MinorMessage.ReplyHistory, message, new MinorMessage[] { MinorMessage.ReplyOk });
				else
					return new MinorRaceMessage(MinorMessage.ReplyBadRelations, message);
			}
			else if (message.Type == MinorMessage.ReplyNoAngry || message.Type == MinorMessage.ReplyNoFriendly ||
				message.Type == MinorMessage.ReplyYesFriendly || message.Type == MinorMessage.ReplyYesAngry)
			{
				return null;
			}

			// Request types not handled above need the player to be in range; otherwise the answer
			// is ReplyTooFar.
			if (race.IsPlayerInRange(player))
			{
				switch (message.Type)
				{
					case MinorMessage.NegotiateTrade:
						if (race.GetStanding(player) >= 50)
						{
							// Trade price is a random value in [100+200·PL, 200+350·PL) times 1 +
							// turn/10. With PL 1 and turn 20 that is 300..549 times 3, so
							// 900..1647 after truncation.
							message.ResourcesInvolved = (int)(modInitiate.Random.Next(100 + 200 * race.MRInfo.PL, 200 + 350 * race.MRInfo.PL) * (1 + modInitiate.TurnNo / 10f));
							return new MinorRaceMessage(MinorMessage.ReplyNegotiate, message, MinorMessage.ReplyYesFriendly, MinorMessage.ReplyNoFriendly, MinorMessage.ReplyLackResources);
						}
						else
							return new MinorRaceMessage(MinorMessage.ReplyBadRelations, message);

					case MinorMessage.AskAlliance:
						if (race.GetStanding(player) >= 80)
						{
							// Alliance price is a random value in [1000+2000·PL, 2000+3000·PL)
							// plus systems·4000·(PL+1)·(1 + turn/30). With PL 1, 2 systems and
							// turn 30 that is 3000..4999 plus 32000, so 35000..36999.
							message.ResourcesInvolved = (int)(modInitiate.Random.Next(1000 + 2000 * race.MRInfo.PL, 2000 + 3000 * race.MRInfo.PL) +
								race.ColonizedSystems.Count * 4000 * (race.MRInfo.PL + 1) * (1 + modInitiate.TurnNo / 30f));
							return new MinorRaceMessage(MinorMessage.ReplyNegotiate, message, MinorMessage.ReplyYesFriendly, MinorMessage.ReplyNoFriendly, MinorMessage.ReplyLackResources);
						}
						else
							return new MinorRaceMessage(MinorMessage.ReplyBadRelations, message);

					case MinorMessage.GiveSystem:
						return new MinorRaceMessage(message, MinorMessage.ReplyThanks);

					case MinorMessage.AskResources:
						if (race.GetStanding(player) >= 50)
						{
							// The chance of a gift is standing out of 200, for example 30% at a
							// standing of 60.
							if (modInitiate.Random.Next(200) < race.GetStanding(player))
							{
								message.ResourcesInvolved = (int)(modInitiate.Random.Next(100 + 100 * race.MRInfo.PL, 200 + 250 * race.MRInfo.PL) * (1 + modInitiate.TurnNo / 10f));
								return new MinorRaceMessage(MinorMessage.GiftResources, message, MinorMessage.ReplyThanks);
							}
							else
								return new MinorRaceMessage(message, MinorMessage.ReplyNoFriendly);
						}
						else
							return new MinorRaceMessage(message, MinorMessage.ReplyNoAngry);
				}
			}
			else
				return new MinorRaceMessage(MinorMessage.ReplyTooFar, message);

			// Reached when an in-range request type has no case in the switch.
			throw new Exception("Error in Minor Race Message Handler");
		}
				
		/// <summary>
		/// True if the player owns any system whose inhabitants are this race.
		/// </summary>
		private static bool DoesPlayerHaveMinorRaceSystem(Player player, Player minorRace)
		{
			foreach (PlanetarySystem system in player.OwnedSystems.Values)
			{
				if (system.Inhabitants == (int)minorRace.Race)
					return true;
			}
			return false;
		}
	}
}
