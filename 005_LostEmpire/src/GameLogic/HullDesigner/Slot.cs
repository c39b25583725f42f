/*
 * Binds one equipment slot to a hull design: the slot stores only an equipment ID, and every count
 * it reports or sets is the NumberOfItemsInstalled of that ID's entry in the design's
 * AllEquipment. SetEquipmentAmount is the public way to change it: it clears the previous
 * equipment when the ID changes, applies hull-size limits from the design and its owner, and
 * returns an AddEquipAnswers code.
 */
namespace LostEmpire.GameLogic.HullDesigner
{
    class Slot : ISlot
    {
        /// <summary>
        /// All reads and writes go through this design, so the slot keeps no count of its own.
        /// </summary>
        private HullDesign design;

        public Slot(HullDesign design)
        {
            this.design = design;

        }

        public Slot(HullDesign design, int equipmentID)
            : this(design)
        {
            EquipmentID = equipmentID;
        }
        /// <summary>
        /// Keeps the current equipment ID, so later reads look that ID up in the new design.
        /// </summary>
        public void setHullDesign(HullDesign design)
        {
            this.design = design;
        }

        public bool Empty
        {
            get
            {
                if (!design.AllEquipment.ContainsKey(equipmentID))
                {
                    return true;
                }
                return design.AllEquipment[equipmentID].NumberOfItemsInstalled <= 0;
            }
        }

        /// <summary>
        /// -1 until an ID is assigned by the constructor, the property or SetEquipmentAmount.
        /// </summary>
        private int equipmentID = -1;

        public int EquipmentID
        {
            get
            {
                return equipmentID;
            }
            set
            {
                equipmentID = value;
            }
        }

        public int Value
        {
            get
            {
                if (!design.AllEquipment.ContainsKey(equipmentID))
                {
                    return 0;
                }
                return design.AllEquipment[equipmentID].NumberOfItemsInstalled;
            }
            // Unknown IDs are ignored, and any value of 0 or less is stored as 0.
            private set
            {
                if (!design.AllEquipment.ContainsKey(equipmentID))
                {
                    return;
                }
                if (value <= 0)
                {
                    if (equipmentID != -1) 
                    {
                    design.AllEquipment[equipmentID].NumberOfItemsInstalled = 0;
                }
            }
                else
                {
                    design.AllEquipment[equipmentID].NumberOfItemsInstalled = value;
                }
            }
        }

        public const int maxValue = 200;

        public AddEquipAnswers SetEquipmentAmount(int equipmentID, int amount)
        {
            if (EquipmentID != equipmentID)
            {
                // Value still uses the old ID here, so switching equipment first zeroes the count
                // of the previously held item.
                Value = 0;
            }
            EquipmentID = equipmentID;
            if (amount >= 0 && amount <= maxValue)
            {
                // Hull-size equipment is limited by the owner's research level and the hull
                // class's size range.
                if (equipmentID == design.HullEquipment[Sci_HullEquipment.HullSize].SciData.ID)
                {
                    int ownerLevel = design.Owner.SciHullEquip[Sci_HullEquipment.HullSize].Level;
                    int min = design.HullClassInfo.MinHullSize;
                    int max = design.HullClassInfo.MaxHullSize;
                    int oldVal = Value;
                    bool increasingVal = (oldVal < amount);
                    // Returns without writing, but if the ID changed, the old item was already
                    // zeroed and EquipmentID now points at the new one.
                    if (ownerLevel < min)
                    {
                        return AddEquipAnswers.hullSizeLevelLowerThanMinimumHull;
                    }
                    // Example: with ownerLevel 8, min 3, max 10 and old 0, an amount of 12 caps to
                    // 8. With ownerLevel 5, an amount of 2 rises to the minimum of 3.
                    if (increasingVal)
                    {
                        if (amount > ownerLevel)
                        {
                            amount = ownerLevel;
                        }
                        if (amount < min)
                        {
                            amount = min;
                            if (amount > ownerLevel)
                            {
                                amount = 0;
                            }
                        }
                        else if (amount > max)
                        {
                            amount = max;
                            if (amount > ownerLevel)
                            {
                                amount = ownerLevel;
                            }
                            if (amount < min)
                            {
                                amount = 0;
                            }
                        }
                    }
                    else if (amount < min)
                    {
                        // Shrinking below the minimum hull size removes it entirely rather than
                        // stopping at the minimum.
                        amount = 0;
                    }
                }
                // The private setter ignores IDs missing from AllEquipment, so this returns there,
                // and the next line skips that missing ID too.
                Value = amount;
                if (design.AllEquipment.ContainsKey(equipmentID))
                {
                    design.AllEquipment[equipmentID].NumberOfItemsInstalled = Value;
                }
                return AddEquipAnswers.ok;
            }
            // Out-of-range amounts are clamped to 0 or maxValue; the maximum still goes through the hull-size rules.
            if (amount < 0)
            {
                // Clears the count under the new ID, since EquipmentID was already set above.
                Value = 0;
                return AddEquipAnswers.okCappedToMinimum;
            }
            if (amount >= maxValue)
            {
                // Retrying with maxValue runs the in-range path, so the hull-size limits and
                // answer codes still apply.
                AddEquipAnswers answer = SetEquipmentAmount(equipmentID, maxValue);
                return answer == AddEquipAnswers.ok ? AddEquipAnswers.okCappedToMax : answer;
            }
            return AddEquipAnswers.error;
        }
    }
}
