/*
 * Describes one ship hull class with numbers read from a spreadsheet: size limits, movement,
 * combat figures, slot counts per slot type and engine size. LoadHullClasses builds one
 * HullClassInfo per HullClasses value from the "HullClasses" section, each reading the column
 * named after that value, and Clone copies every field through the private empty constructor. A
 * separate static path, LoadWeaponSlotsInfo, fills two shared hit-chance tables from the
 * "SlotToHit" section; ChanceToHit reads the small-hull table, and SlotToHit is public.
 * IHullPlaceTypeIndexer maps a HullPlaceType to its integer value.
 */
using System;
using System.Media;
using System.CodeDom.Compiler;
using ExcelLoader;
using System.Globalization;

namespace LostEmpire.GameLogic
{
	class HullClassInfo
	{
        private int minHullSize;
		private int maxHullSize;
		private float speed;
        private float combatSpeed;
        private float rotation;
        private float maxPitch;
        private float range;
		private float damage;
		private float armor;
		private float shields;
		private float weaponRange;
		private float electronics;

		/// <summary>
		/// Slot counts per slot type, returned through GetSlotsFromSlotType.
		/// </summary>
		private int pointDefenseSlots;
		private int smallSlots;
		private int mediumSlots;
		private int largeSlots;
		private int electronicSlots;
		private int equipmentSlots;

        private EngineSize engineType;
        private HullClasses hullClass;

		/// <summary>
		/// Weapon, electronics and equipment slots come from the sheet counts; engine, hull size
		/// and hull armor always count as one slot, and any other type yields 0.
		/// </summary>
		public int GetSlotsFromSlotType(HullPlaceType type)
		{
			switch (type)
			{
				case HullPlaceType.Electronics:
					return ElectronicSlots;
				case HullPlaceType.Equipment:
					return EquipmentSlots;
				case HullPlaceType.LargeWeapon:
					return LargeSlots;
				case HullPlaceType.MediumWeapon:
					return MediumSlots;
				case HullPlaceType.SmallWeapon:
					return SmallSlots;
				case HullPlaceType.PointDefense:
					return PointDefenseSlots;
                case HullPlaceType.Engine:
                    return 1;
                case HullPlaceType.HullSize:
                    return 1;
                case HullPlaceType.HullArmor:
                    return 1;
			}
			return 0;
		}

        /// <summary>
        /// Field-by-field copy; a field added to the class must also be copied here and read in the
        /// sheet constructor, or clones and loaded hulls keep its default.
        /// </summary>
        public HullClassInfo Clone()
        {
            HullClassInfo newHull = new HullClassInfo();
            newHull.minHullSize = minHullSize;
            newHull.maxHullSize = maxHullSize;
            newHull.speed = speed;
            newHull.combatSpeed = combatSpeed;
            newHull.rotation = rotation;
            newHull.maxPitch = maxPitch;
            newHull.range = range;
            newHull.damage = damage;
            newHull.armor = armor;
            newHull.shields = shields;
            newHull.weaponRange = weaponRange;
            newHull.electronics = electronics;
            newHull.pointDefenseSlots = pointDefenseSlots;
            newHull.smallSlots = smallSlots;
            newHull.mediumSlots = mediumSlots;
            newHull.largeSlots = largeSlots;
            newHull.electronicSlots = electronicSlots;
            newHull.equipmentSlots = equipmentSlots;
            newHull.hullClass = hullClass;
            newHull.engineType = engineType;
            return newHull;
        }

        /// <summary>
        /// Used only by Clone; being private, code outside the class must build hulls through the
        /// sheet constructor or LoadHullClasses.
        /// </summary>
        private HullClassInfo() 
        { 
        }

        /// <summary>
        /// Loads the hull class values from its column in the sheet section.
        /// </summary>
        /// <param name="sheetSection"></param>
        /// <param name="hullClass"></param>
        public HullClassInfo(SheetSection sheetSection, HullClasses hullClass)
		{
            // Every value is looked up by row label and a column named hullClass.ToString();
            // invariant culture keeps '.' as the decimal separator whatever the machine's locale,
            // and int.Parse or float.Parse throws on an empty or malformed cell, stopping the
            // load.
            this.hullClass = hullClass;
            minHullSize = int.Parse(sheetSection["min hull", hullClass.ToString()], CultureInfo.InvariantCulture);
            maxHullSize = int.Parse(sheetSection["max hull", hullClass.ToString()], CultureInfo.InvariantCulture);
            speed = float.Parse(sheetSection["speed", hullClass.ToString()], CultureInfo.InvariantCulture);
            combatSpeed = float.Parse(sheetSection["combat speed", hullClass.ToString()], CultureInfo.InvariantCulture);
            rotation = float.Parse(sheetSection["rotation", hullClass.ToString()], CultureInfo.InvariantCulture);
            maxPitch = float.Parse(sheetSection["max pitch", hullClass.ToString()], CultureInfo.InvariantCulture);
            range = float.Parse(sheetSection["range", hullClass.ToString()], CultureInfo.InvariantCulture); 
            damage = float.Parse(sheetSection["damage", hullClass.ToString()], CultureInfo.InvariantCulture); 
            armor = float.Parse(sheetSection["armor", hullClass.ToString()], CultureInfo.InvariantCulture); 
            shields = float.Parse(sheetSection["shields", hullClass.ToString()], CultureInfo.InvariantCulture); 
            weaponRange = float.Parse(sheetSection["weapon range", hullClass.ToString()], CultureInfo.InvariantCulture); 
            electronics = float.Parse(sheetSection["electronics", hullClass.ToString()], CultureInfo.InvariantCulture); 
        
            // Slot counts must be whole numbers in the sheet; a cell such as 2.0 makes int.Parse
            // throw a FormatException.
            pointDefenseSlots = int.Parse(sheetSection["PointDefenseSlot", hullClass.ToString()], CultureInfo.InvariantCulture); 
            smallSlots = int.Parse(sheetSection["SmallSlot", hullClass.ToString()], CultureInfo.InvariantCulture); 
            mediumSlots = int.Parse(sheetSection["MediumSlot", hullClass.ToString()], CultureInfo.InvariantCulture); 
            largeSlots = int.Parse(sheetSection["LargeSlot", hullClass.ToString()], CultureInfo.InvariantCulture); 
            electronicSlots = int.Parse(sheetSection["ew slots", hullClass.ToString()], CultureInfo.InvariantCulture); 
            equipmentSlots = int.Parse(sheetSection["equip slots", hullClass.ToString()], CultureInfo.InvariantCulture);

            // The engine name is matched to EngineSize ignoring case, so a cell that differs from
            // a member name only in case still parses; an unknown name throws ArgumentException.
            engineType= (EngineSize)Enum.Parse(typeof(EngineSize), sheetSection["engine", hullClass.ToString()], true);
		}

        public int MinHullSize
        {
            get { return minHullSize; }
        }

        public int MaxHullSize
        {
            get { return maxHullSize; }
        }

        public float Speed
        {
            get { return speed; }
        }

        public float Range
        {
            get { return range; }
        }

        public float Damage
        {
            get { return damage; }
        }

        public float Armor
        {
            get { return armor; }
        }

        public float Shields
        {
            get { return shields; }
        }

        public float WeaponRange
        {
            get { return weaponRange; }
        }

        public float Electronics
        {
            get { return electronics; }
        }

        public int PointDefenseSlots
        {
            get { return pointDefenseSlots; }
        }

        public int SmallSlots
        {
            get { return smallSlots; }
        }

        public int MediumSlots
        {
            get { return mediumSlots; }
        }

        public int LargeSlots
        {
            get { return largeSlots; }
        }

        public int ElectronicSlots
        {
            get { return electronicSlots; }
        }

        public int EquipmentSlots
        {
            get { return equipmentSlots; }
        }

        public float CombatSpeed
        {
            // Casts to int before returning, dropping any fraction: a sheet value of 2.7 reads as
            // 2, and -1.5 as -1.
            get { return (int)combatSpeed; }
        }

        public float Rotation
        {
            get { return rotation; }
        }

        public float MaxPitch
        {
            get { return maxPitch; }
        }

        public EngineSize EngineSize
        {
            get { return engineType; }
        }

        public HullClasses HullClass
        {
            get { return hullClass; }
        }

        /// <summary>
        /// Static factory method.
        /// </summary>
        /// <param name="sheet"></param>
        public static HullClassInfo[] LoadHullClasses(Sheet sheet)
        {
            // One entry per HullClasses value, filled in Enum.GetValues order, so an array index
            // follows the sorted order of the enum values, not the values themselves.
            HullClassInfo[] classes = new HullClassInfo[Enum.GetValues(typeof(HullClasses)).Length];
            int i = 0;
            foreach (HullClasses key in Enum.GetValues(typeof(HullClasses)))
            {

                classes[i++] = new HullClassInfo(sheet.Sections["HullClasses"], key);
            }
            return classes;
        }

        public static void LoadWeaponSlotsInfo(Sheet sheet)
        {
            int n = 0;
            int m;
            // Only the HullPlaceType values cast from 0 to 3 are loaded, matching the four rows of
            // SlotToHit and smallChanceToHit; n rises with i, so both tables always fill the same
            // row.
            for (int i = 0; i < 4; i++){ // HullPlaceType
                m = 0;
                // SlotToHit columns follow Enum.GetNames order, with m restarting at 0 for each
                // row.
                foreach (string item in Enum.GetNames(typeof(HullClasses)))
                {
                    SlotToHit[n, m] = float.Parse(sheet.Sections["SlotToHit"][((HullPlaceType)i).ToString(), item.ToString()], CultureInfo.InvariantCulture);
                    ++m;
                }
                ++n;
                
                // The small-hull table takes the columns named after SmallHullClass.Fighter and
                // Bomber, storing them at index 0 and 1.
                smallChanceToHit[i, 0] = float.Parse(sheet.Sections["SlotToHit"][((HullPlaceType)i).ToString(), SmallHullClass.Fighter.ToString()], CultureInfo.InvariantCulture);                
                smallChanceToHit[i, 1] = float.Parse(sheet.Sections["SlotToHit"][((HullPlaceType)i).ToString(), SmallHullClass.Bomber.ToString()], CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Reads only what LoadWeaponSlotsInfo stored, so it returns 0 before that call; the result
        /// matches the loaded column only while Fighter casts to 0 and Bomber to 1, and a slot type
        /// above 3 or a class above 1 throws IndexOutOfRangeException.
        /// </summary>
        public static float ChanceToHit(HullPlaceType slotType, SmallHullClass smallHullClass)
        {
            return smallChanceToHit[(int)slotType, (int)smallHullClass];
        }

        /// <summary>
        /// Shared by all hulls: four slot-type rows by one column per HullClasses value, filled by
        /// LoadWeaponSlotsInfo.
        /// </summary>
        public static ConfigDoubleArray<float, IHullPlaceTypeIndexer, HullClassesIndexer, HullPlaceType, HullClasses>
            SlotToHit =
            new ConfigDoubleArray<float, IHullPlaceTypeIndexer, HullClassesIndexer, HullPlaceType, HullClasses>(4, Enum.GetValues(typeof(HullClasses)).Length);

        private static float[,] smallChanceToHit = new float[4, 2];
	}

    /// <summary>
    /// Maps a HullPlaceType to its underlying integer, so indexes follow the enum's numeric values.
    /// </summary>
    class IHullPlaceTypeIndexer : IIndexer<HullPlaceType>
    {
        public int Index(HullPlaceType a)
        {
            return (int)a;
        }
    }
}
