using System;
using LostEmpire.GameLogic.Science;

namespace LostEmpire.GameLogic
{
    /// <summary>
    /// Raised when the number of installed items changes.
    /// </summary>
    delegate void EquipCountChanged();


    /// <summary>
    /// A helper class for storing information about combat equpment installed in the assigned combat area.
    /// </summary>
    abstract class Equipment
    {
        /// <summary>
        /// Item count.
        /// </summary>
        protected int numberOfItemsInstalled;
        /// <summary>
        /// The abtract type of the science.
        /// </summary>
        protected IScience science;
        /// <summary>
        /// The hull type which this equipment is installed on.
        /// </summary>
        protected HullDesign hullDesign;

        /// <summary>
        /// Initializes the equipment. Needs to be called before use. Setting the attributes.
        /// </summary>
        public void Initialize(IScience science, HullDesign hullDesign)
        {
            this.science = science;
            this.hullDesign = hullDesign;
           
            Initialize();
        }

        protected abstract void Initialize();

        public Equipment()
        {
        }

        private Equipment(IScience science, int itemsInstalled)
        {
            this.science = science;
            this.numberOfItemsInstalled = itemsInstalled;
        }

        /// <summary>
        /// Clones the object.
        /// </summary>
        public abstract Equipment Clone();

        public event EquipCountChanged EquipCountChanged;

        /// <summary>
        /// Number of items installed.
        /// </summary>
        public int NumberOfItemsInstalled
        {
            get
            {
                return numberOfItemsInstalled;
            }
            // Raises EquipCountChanged only when someone is subscribed;
            // SetItemsIntalledIgnoreEvent skips the event altogether.
            set
            {
                numberOfItemsInstalled = value;
                if(EquipCountChanged!=null)
                    EquipCountChanged();
            }
        }

        public void SetItemsIntalledIgnoreEvent(int items)
        {
            numberOfItemsInstalled = items;
        }

        /// <summary>
        /// Returns the abtract type.
        /// </summary>
        public IScience Science
        {
            get
            {
                return science;
            }
        }

        public SciEquipment SciData
        {
            get
            {
                return science.Data as SciEquipment;    
            }
        }
    }

    /// <summary>
    /// Equipment helper class. Adds information for the generic equipment types.
    /// </summary>
    class EquipmentGeneric : Equipment
    {
        Scienc<SciGenericEquip, EffectivenessEquipment> sci;
        float bonus;

        /// <summary>
        /// Creates a <see cref="EquipmentGeneric"/> object.
        /// </summary>
        public EquipmentGeneric()
        {
        }

        /// <summary>
        /// Reactive armour is scaled by the hull's armour value; every other generic item uses a
        /// factor of 1.
        /// </summary>
        protected override void Initialize()
        {
            sci = science as Scienc<SciGenericEquip, EffectivenessEquipment>;
            if (sci == hullDesign.Owner.SciHullEquip[Sci_HullEquipment.ReactiveArmor])
            {
                bonus = hullDesign.HullClassInfo.Armor;
            }
            else
            {
                bonus = 1;
            }
        }

        /// <summary>
        /// Effectivness of the item. Is modified by the possible hull areas.
        /// </summary>
        public float Effectiveness
        {
            // Effectiveness is per-item effect times bonus times count, for example 0.5 × 2 × 3 =
            // 3.0.
            get
            {
                return sci.Effect.Effectiveness * bonus * numberOfItemsInstalled;
            }
        }

        /// <summary>
        /// The clone is re-initialized from the same science and hull, but its installed count
        /// starts at 0 and no event handlers are copied over.
        /// </summary>
        public override Equipment Clone()
        {
            EquipmentGeneric equip = new EquipmentGeneric();
            equip.Initialize(science,hullDesign);
 	        return equip;
        }
    }

    /// <summary>
    /// Equipment helper class. Adds information for the electronic warface equipment type.
    /// </summary>
    class EquipmentEW : Equipment
    {
        /// <summary>
        /// Creates an <see cref="EquipmentEW"/> object.
        /// </summary>
        public EquipmentEW()
        {
        }

        Scienc<SciElectronicWarface, EffectivenessElectronicWarfare> sci;

        protected override void Initialize()
        {
            sci = science as Scienc<SciElectronicWarface, EffectivenessElectronicWarfare>;
        }

        /// <summary>
        /// Effectivness of the item. Is modified by the possible hull areas.
        /// </summary>
        public float Effectiveness
        {
            // Scaled by the hull's Electronics value as well as the item count.
            get
            {
                return sci.Effect.Effectiveness * hullDesign.HullClassInfo.Electronics * numberOfItemsInstalled;
            }
        }

        /// <summary>
        /// Range of the espionage affect.
        /// </summary>
        public float Range
        {
            get
            {
                return sci.Data.Range;
            }
        }

        /// <summary>
        /// How many ships can be effected by the electronic warface.
        /// </summary>
        public int MaxTargets
        {
            get
            {
                return sci.Data.MaxTargets;
            }
        }

        /// <summary>
        /// As with EquipmentGeneric, the clone starts with no items installed and no event
        /// handlers.
        /// </summary>
        public override Equipment Clone()
        {
            EquipmentEW equip = new EquipmentEW();
            equip.Initialize(science,hullDesign);
            return equip;
        }
    }
}
