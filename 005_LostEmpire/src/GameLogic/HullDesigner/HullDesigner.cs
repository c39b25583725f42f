/*
 * Holds the slot layout of one hull design as a list of slots for each placement type, sized from
 * the hull class when built. Equipment is placed through AddEquipment and setEquipment, which go
 * through FindSlot to pick the slot already holding that equipment or else the first empty one.
 * updateFromHullDesign copies installed equipment from the design back into slots, and
 * DesignApproved runs it before checking size, engine and free space. storeHullDesigner saves
 * equipment IDs per type in slot order, and Restore or the two-argument constructor write them
 * back by the same index, so they rely on slot positions matching.
 */
using System;
using System.Collections.Generic;
using LostEmpire.LoadSave.DataElements;
using LostEmpire.GameLogic.HullDesigner;

namespace LostEmpire.GameLogic.HullDesigner
{
    class HullDesigner
    {
        /// <summary>
        /// Returns a new list, so callers can't add or remove slots in hullSlots, but the slot
        /// objects are shared, so changes made through them reach this designer. Undefined has no
        /// entry, so asking for it throws KeyNotFoundException.
        /// </summary>
        public List<ISlot> getSlots(HullPlaceType type)
        {
            List<ISlot> retrunValue = new List<ISlot>();
            foreach (ISlot slot in hullSlots[type])
            {
                retrunValue.Add(slot);
            }
            return retrunValue;
        }

        /// <summary>
        /// One list per HullPlaceType except Undefined, filled by the constructor. A starbase
        /// without singularity drives keeps an Engine key with an empty list, which is why the
        /// engine checks test Count first.
        /// </summary>
        private Dictionary<HullPlaceType, List<Slot>> hullSlots;

        /// <summary>
        /// Outcomes of DesignApproved, which reports only the first failing check, in the order
        /// hull size, engine, free space.
        /// </summary>
        public enum ApproveAnswer
        {
            ok,
            notEnoughHullSize,
            toMuchHullSize,
            noEngine,
            negativeSpace
        };



        /// <summary>
        /// The design whose hull class, owner and equipment counts the slots and checks read;
        /// replaced by setHullDesign.
        /// </summary>
        private HullDesign design = null;
        public ApproveAnswer DesignApproved()
        {
            // Syncs slots from the design's installed equipment first, so the checks below see
            // current slot contents.
            updateFromHullDesign();
            // Reads the first HullSize slot's value, so the hull class must provide at least one
            // HullSize slot. Example: with a minimum of 4 and a value of 3 the result is
            // notEnoughHullSize before any other check runs.
            if (hullSlots[HullPlaceType.HullSize][0].Value < design.HullClassInfo.MinHullSize)
            {
                return ApproveAnswer.notEnoughHullSize;
            }
            if (hullSlots[HullPlaceType.HullSize][0].Value > design.HullClassInfo.MaxHullSize)
            {
                return ApproveAnswer.toMuchHullSize;
            }

            // A missing engine is flagged only when the hull has engine slots and the first one is
            // empty; starbases pass this check either way.
            if (hullSlots[HullPlaceType.Engine].Count > 0 && hullSlots[HullPlaceType.Engine][0].Empty && design.HullClass != HullClasses.Starbase)
            {
                return ApproveAnswer.noEngine;
            }

            if( design.FreeSpace < 0)
            {
                return ApproveAnswer.negativeSpace;
            }
            return ApproveAnswer.ok;
        }

        /// <summary>
        /// Saves one ID per slot, empty slots included, in slot order per type. The constructor and
        /// Restore write them back by the same index, so the order of each list is what ties an ID
        /// to its slot.
        /// </summary>
        public HullDesignerData storeHullDesigner()
        {
            HullDesignerData retVal = new HullDesignerData();

            retVal.init();

            foreach (Slot slot in hullSlots[HullPlaceType.Equipment]) 
            {
                    retVal.hullEquipmentIDs.Add(slot.EquipmentID);
            }
            foreach (Slot slot in hullSlots[HullPlaceType.Engine])
            {
                retVal.engineIDs.Add(slot.EquipmentID);
            }
            foreach (Slot slot in hullSlots[HullPlaceType.Electronics])
            {
                retVal.electronicsIDs.Add(slot.EquipmentID);
            }
            foreach (Slot slot in hullSlots[HullPlaceType.HullArmor])
            {
                retVal.hullArmorIDs.Add(slot.EquipmentID);
            }
            foreach (Slot slot in hullSlots[HullPlaceType.HullSize])
            {
                retVal.hullSizeIDs.Add(slot.EquipmentID);
            }

            foreach (Slot slot in hullSlots[HullPlaceType.LargeWeapon])
            {
                retVal.largeWeaponsIDs.Add(slot.EquipmentID);
            }
            foreach (Slot slot in hullSlots[HullPlaceType.MediumWeapon])
            {
                retVal.mediumWeaponsIDs.Add(slot.EquipmentID);
            }
            foreach (Slot slot in hullSlots[HullPlaceType.PointDefense])
            {
                retVal.pointWeaponsIDs.Add(slot.EquipmentID);
            }
            foreach (Slot slot in hullSlots[HullPlaceType.SmallWeapon])
            {
                retVal.smallWeaponsIDs.Add(slot.EquipmentID);
            }



            return retVal;
        }

        /// <summary>
        /// Builds empty slots for every placement type from the hull class's slot counts, giving
        /// each Slot the design.
        /// </summary>
        public HullDesigner(HullDesign design)
        {
            this.design = design;
            hullSlots = new Dictionary<HullPlaceType, List<Slot>>();
            int totalSlots;
            foreach (HullPlaceType type in Enum.GetValues(typeof(HullPlaceType)))
            {
                if (type != HullPlaceType.Undefined)
                {
                    // The list is added before the starbase check below, so the Engine key exists
                    // even when no engine slots are built.
                    hullSlots.Add(type, new List<Slot>());
                    totalSlots = design.HullClassInfo.GetSlotsFromSlotType(type);
                    //Starbases only get engine slots when the owner has singularity drives
                    if (type == HullPlaceType.Engine && design.HullClass == HullClasses.Starbase && (design.Owner.RaceDescription.RaceBonuses[RaceSpecials.SingularityDrives] == null))
                        continue;
                    for (int i = 0; i < totalSlots; i++)
                    {
                        hullSlots[type].Add(new Slot(design));
                    }
                }
            }
        }

        /// <summary>
        /// Builds the empty layout through the one-argument constructor, then writes saved IDs by
        /// index. Each saved list must have no more entries than there are slots of that type, or
        /// the list indexer throws.
        /// </summary>
        public HullDesigner(HullDesign design, HullDesignerData data)
            : this(design)
        {
            for (int i = 0; i < data.electronicsIDs.Count; i++)
            {
                hullSlots[HullPlaceType.Electronics][i].EquipmentID = data.electronicsIDs[i];
            }
            for (int i = 0; i < data.engineIDs.Count; i++)
            {
                hullSlots[HullPlaceType.Engine][i].EquipmentID = data.engineIDs[i];
            }
            for (int i = 0; i < data.hullEquipmentIDs.Count; i++)
            {
                hullSlots[HullPlaceType.Equipment][i].EquipmentID = data.hullEquipmentIDs[i];
            }
            for (int i = 0; i < data.hullArmorIDs.Count; i++)
            {
                hullSlots[HullPlaceType.HullArmor][i].EquipmentID = data.hullArmorIDs[i];
            }
            for (int i = 0; i < data.hullSizeIDs.Count; i++)
            {
                hullSlots[HullPlaceType.HullSize][i].EquipmentID = data.hullSizeIDs[i];
            }
            for (int i = 0; i < data.largeWeaponsIDs.Count; i++)
            {
                hullSlots[HullPlaceType.LargeWeapon][i].EquipmentID = data.largeWeaponsIDs[i];
            }
            for (int i = 0; i < data.mediumWeaponsIDs.Count; i++)
            {
                hullSlots[HullPlaceType.MediumWeapon][i].EquipmentID = data.mediumWeaponsIDs[i];
            }
            for (int i = 0; i < data.pointWeaponsIDs.Count; i++)
            {
                hullSlots[HullPlaceType.PointDefense][i].EquipmentID = data.pointWeaponsIDs[i];
            }
            for (int i = 0; i < data.smallWeaponsIDs.Count; i++)
            {
                hullSlots[HullPlaceType.SmallWeapon][i].EquipmentID = data.smallWeaponsIDs[i];
            }
            
        }

        /// <summary>
        /// Same index-wise write, but onto the current slots. Slots beyond a saved list's length
        /// keep their present IDs, so restoring a shorter save does not clear them.
        /// </summary>
        public void Restore(HullDesignerData data)
        {
            for (int i = 0; i < data.electronicsIDs.Count; i++)
            {
                hullSlots[HullPlaceType.Electronics][i].EquipmentID = data.electronicsIDs[i];
            }
            for (int i = 0; i < data.engineIDs.Count; i++)
            {
                hullSlots[HullPlaceType.Engine][i].EquipmentID = data.engineIDs[i];
            }
            for (int i = 0; i < data.hullEquipmentIDs.Count; i++)
            {
                hullSlots[HullPlaceType.Equipment][i].EquipmentID = data.hullEquipmentIDs[i];
            } 
            for (int i = 0; i < data.hullArmorIDs.Count; i++)
            {
                hullSlots[HullPlaceType.HullArmor][i].EquipmentID = data.hullArmorIDs[i];
            }            
            for (int i = 0; i < data.hullSizeIDs.Count; i++)
            {
                hullSlots[HullPlaceType.HullSize][i].EquipmentID = data.hullSizeIDs[i];
            }
            for (int i = 0; i < data.largeWeaponsIDs.Count; i++)
            {
                hullSlots[HullPlaceType.LargeWeapon][i].EquipmentID = data.largeWeaponsIDs[i];
            }
            for (int i = 0; i < data.mediumWeaponsIDs.Count; i++)
            {
                hullSlots[HullPlaceType.MediumWeapon][i].EquipmentID = data.mediumWeaponsIDs[i];
            }            
            for (int i = 0; i < data.pointWeaponsIDs.Count; i++)
            {
                hullSlots[HullPlaceType.PointDefense][i].EquipmentID = data.pointWeaponsIDs[i];
            }            
            for (int i = 0; i < data.smallWeaponsIDs.Count; i++)
            {
                hullSlots[HullPlaceType.SmallWeapon][i].EquipmentID = data.smallWeaponsIDs[i];
            }           
        }

        /// <summary>
        /// Only fills slots: equipment with NumberOfItemsInstalled above zero is matched to its
        /// science entry and placed via FindSlot, which reuses the slot already holding that ID.
        /// Slots whose equipment is no longer installed keep their IDs here.
        /// </summary>
        public void updateFromHullDesign()
        {
            int equipID;
            GameLogic.Science.SciEquipment sciEquip;
            Slot slot;
            foreach (Equipment equipment in design.AllEquipment.Values)
            {
                equipID = equipment.SciData.ID;
                if (design.AllEquipment[equipID].NumberOfItemsInstalled > 0)
                {
                    sciEquip = findSciEquipment(equipID);
                    // Equipment with no matching science entry, or with no slot FindSlot can
                    // offer, is skipped without any result.
                    if (sciEquip != null)
                    {
                        slot = FindSlot(sciEquip);
                        if (slot != null)
                        {
                            slot.EquipmentID = sciEquip.ID;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Linear search over the owner's sciences; returns the first whose data is SciEquipment
        /// with that ID, or null when none matches.
        /// </summary>
        private GameLogic.Science.SciEquipment findSciEquipment(int equipID)
        {
            GameLogic.Science.SciEquipment retVal;
            GameLogic.Science.SciEquipment currSciEquip;
            foreach (GameLogic.Science.IScience science in design.Owner.AllSciences.Values)
            {
                currSciEquip = science.Data as GameLogic.Science.SciEquipment;
                if (currSciEquip != null && currSciEquip.ID == equipID)
                {
                    retVal = currSciEquip;
                    return retVal;
                }

            }
            return null;
        }

        /// <summary>
        /// Points this designer and every slot at the new design, then resyncs slots from its
        /// installed equipment. The slot layout built by the constructor is kept, not rebuilt for
        /// the new hull class.
        /// </summary>
        public void setHullDesign(HullDesign design)
        {
            this.design = design;
            foreach (List<Slot> slots in hullSlots.Values)
            {
                foreach (Slot slot in slots)
                {
                    slot.setHullDesign(design);
                }
            }
            updateFromHullDesign();
        }



        /// <summary>
        /// Reads the first engine slot when the hull has one. The amount passed on is
        /// absolute: with 2 installed and amountToAdd 3, setEquipment receives 5.
        /// </summary>
        public AddEquipAnswers AddEquipment(GameLogic.Science.SciEquipment equipment, int amountToAdd)
        {
            // Any engine already in the first engine slot blocks adding an engine, even the same
            // one. Hulls with no engine slots skip this and fall through to setEquipment, where
            // FindSlot finds no slot and NoFreeSlots is returned.
            if (equipment.ScienceArea == Sci_Areas.Engines && hullSlots[HullPlaceType.Engine].Count > 0 && !hullSlots[HullPlaceType.Engine][0].Empty)
            {
                return AddEquipAnswers.allreadyHasEngine;
            }
            return setEquipment(equipment, design.AllEquipment[equipment.ID].NumberOfItemsInstalled + amountToAdd);
        }

        /// <summary>
        /// Sets an absolute count in the slot FindSlot picks; the slot's SetEquipmentAmount decides
        /// the answer returned.
        /// </summary>
        public AddEquipAnswers setEquipment(GameLogic.Science.SciEquipment equipment, int amount)
        {
            Slot slot = FindSlot(equipment);
            if (slot == null)
            {
                return AddEquipAnswers.NoFreeSlots;
            }
            return slot.SetEquipmentAmount(equipment.ID, amount);
        }

            
        /// <summary>
        /// Prefers a slot that already holds this equipment over an empty one. Example: with slots
        /// [A, empty, B], equipment B returns the third slot and new equipment C returns the
        /// second; with no match and no empty slot the result is null.
        /// </summary>
        private Slot FindSlot(GameLogic.Science.SciEquipment equip)
        {
            List<Slot> slots = hullSlots[equip.SlotType];
            Slot retVal = null;
            foreach (Slot slot in slots)
            {
                if (slot.EquipmentID == equip.ID)
                {
                    return slot;
                }
                else if (slot.Empty && retVal == null)
                {
                    retVal = slot;
                }
            }
            return retVal;
        }
    }
}
