/*
 * A resource donation of one type; when built from a template, the amount is drawn between the
 * template's Amount and Amount plus RandomAmount.
 */
using System;

namespace LostEmpire.GameLogic.Missions
{
	public class Donation
	{
		public ResourceDonationTypes Type;
		public uint Amount;

		public Donation()
		{
		}

		public Donation(Missions.Templates.DonationTemplate template)
		{
			this.Type = template.Type;
			// The +1 on the upper bound makes the range inclusive: Amount 50 with RandomAmount 10
			// gives 50 to 60.
			this.Amount = (uint)(modInitiate.Random.Next((int)template.Amount, (int)template.Amount + (int)template.RandomAmount + 1));
		}
	}
}
