using System;

namespace LostEmpire.GameLogic.Missions.Templates
{
    /// <summary>
    /// DonationTemplate is a template of a resource-donation
    /// </summary>
    public class DonationTemplate
    {
        /// <summary>
        /// type of donation
        /// </summary>
        public ResourceDonationTypes Type;

        /// <summary>
        /// amount of resources that are donated
        /// </summary>
        public uint Amount;

        /// <summary>
        /// random part of amount:
        /// Amount + Rand(RandomAmount)
        /// </summary>
        public uint RandomAmount;

        /// <summary>
        /// Constructs a donation template
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="Amount"></param>
        /// <param name="RandomAmount"></param>
        public DonationTemplate(ResourceDonationTypes Type, uint Amount, uint RandomAmount)
        {
            // The values are stored as given; nothing here checks them.
            this.Type = Type;
            this.Amount = Amount;
            this.RandomAmount = RandomAmount;
        }
    }
}
