using System;
using System.Globalization;

namespace LostEmpire.GameLogic.Science
{
    /// <summary>
    /// Common fields for every science row in a sheet. The science argument selects the row and
    /// each string key selects a column. Any missing or non-numeric cell makes int.Parse throw,
    /// which aborts loading.
    /// </summary>
    internal abstract class ScienceDescription
    {
        private string name;
        private int areaLevel;
        private int cost;
        private int id;
        private bool locked;
        private string description;
        private string iconName;
        private Sci_Areas scienceArea;

        /// <summary>
        /// Initializes all properties of the science
        /// </summary>
        public virtual void Initialize(ExcelLoader.SheetSection sheet, string science, Sci_Areas scienceArea)
        {
            this.name = sheet["name", science];
            this.areaLevel = int.Parse(sheet["area level", science]);
            this.cost = int.Parse(sheet["cost", science]);
            this.id = int.Parse(sheet["id", science]);
            this.description = sheet["description", science];
            this.iconName = sheet["icon", science];
            // Any non-zero value counts as locked. For example, 0 gives false, while 1 or 2 gives
            // true.
            this.locked = int.Parse(sheet["locked", science]) == 0 ? false : true;
            this.scienceArea = scienceArea;
        }

        /// <summary>
        /// Name of the science
        /// </summary>
        public string Name { get { return this.name; } }
        /// <summary>
        /// Level which the player has to reach to be able to use/see this science
        /// </summary>
        public int AreaLevel { get { return this.areaLevel; } }
        /// <summary>
        /// The Cost to get this science researched
        /// </summary>
        public int Cost { get { return this.cost; } }
        /// <summary>
        /// Ingame description of the science, whats it for
        /// </summary>
        public string Description { get { return this.description; } }
        /// <summary>
        /// Science area this science is researched in
        /// </summary>
        public Sci_Areas ScienceArea { get { return this.scienceArea; } }
        /// <summary>
        /// Icon to show in UI
        /// </summary>
        public string Icon { get { return this.iconName; } }
        /// <summary>
        /// ID of the science (needed for network games)
        /// </summary>
        public int ID { get { return this.id; } }
        /// <summary>
        /// Returns if this science is locked so it cant be used without researching/unlocking it
        /// </summary>
        public bool Locked { get { return locked; } }
    }

    internal class SciEquipment : ScienceDescription
    {
        private int mineralCost;
        private HullPlaceType slotType;
        private string effect;

        /// <summary>
        /// Initializes all properties of the science
        /// </summary>
        public override void Initialize(ExcelLoader.SheetSection sheet, string science, Sci_Areas scienceArea)
        {
            base.Initialize(sheet, science, scienceArea);
            this.mineralCost = int.Parse(sheet["mineral cost", science]);
            // Case-sensitive parse. The slot type text must match a HullPlaceType name exactly.
            this.slotType = (HullPlaceType) Enum.Parse(typeof(HullPlaceType), sheet["slot type", science]);
            this.effect = sheet["effect", science];
        }

        /// <summary>
        /// Minerals needed for production
        /// </summary>
        public int MineralCost { get { return this.mineralCost; } }
        /// <summary>
        /// Slottype of this science/item (Slottype in a fleet)
        /// </summary>
        public HullPlaceType SlotType { get { return this.slotType; } }
        /// <summary>
        /// Effect text to show in UI
        /// </summary>
        public string Effect { get { return this.effect; } }
    }

    internal class SciWeapon : SciEquipment
    {
        private float damage;
        private float damageInc;
        private float reload;
        private float range;

        public override void Initialize(ExcelLoader.SheetSection sheet, string science, Sci_Areas scienceArea)
        {
            base.Initialize(sheet, science, scienceArea);
            // Commas are turned into dots so that cells written with a decimal comma, such as
            // "1,5", parse as 1.5 under the invariant culture.
            this.damage = float.Parse(sheet["damage", science].Replace(',', '.'), CultureInfo.InvariantCulture);
            this.damageInc = float.Parse(sheet["damage inc.", science].Replace(',', '.'), CultureInfo.InvariantCulture);
            // The same comma replacement applies here, so a reload value written as "1,5" parses
            // as 1.5.
            this.reload = float.Parse(sheet["reload", science].Replace(',', '.'), CultureInfo.InvariantCulture);
            this.range = float.Parse(sheet["range", science].Replace(',', '.'), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Damage in points
        /// </summary>
        public float Damage { get { return this.damage; } }
        /// <summary>
        /// Damage increase in points per level (damage = damage + (Level * damageInc))
        /// </summary>
        public float DamageInc { get { return this.damageInc; } }
        /// <summary>
        /// Range of the weapon in ly
        /// </summary>
        public float Range { get { return this.range; } }
        /// <summary>
        /// Time between two shots
        /// </summary>
        public float ReloadTime { get { return this.reload; } }
    }

    internal class SciEngine : SciEquipment
    {
        private int speed;
        private int speedInc;
        private EngineSize size;
        private float rangeMod;

        public override void Initialize(ExcelLoader.SheetSection sheet, string science, Sci_Areas scienceArea)
        {
            base.Initialize(sheet, science, scienceArea);
            this.speed = int.Parse(sheet["speed", science]);
            this.speedInc = int.Parse(sheet["speed inc.", science]);
            // The range cell is parsed with comma replacement, like the weapon's range.
            this.rangeMod = float.Parse(sheet["range", science].Replace(',', '.'), CultureInfo.InvariantCulture);
            // Case-insensitive parse, so "small" and "Small" both work if they are EngineSize
            // names.
            this.size = (EngineSize)  Enum.Parse(typeof(EngineSize), sheet["size", science], true);
        }

        /// <summary>
        /// Speed of the engine in Light years
        /// </summary>
        public int Speed { get { return this.speed; } }
        /// <summary>
        /// Increse in speed per level (speed = speed + (Level * speedInc))
        /// </summary>
        public int SpeedInc { get { return this.speedInc; } }
        /// <summary>
        /// Gets the range modifier for this engine. This modifier wil be used on the fleetrange if an fleet with this engine gets generaded
        /// </summary>
        public float RangeMod { get { return this.rangeMod; } }
        /// <summary>
        /// Get the size of this engine
        /// </summary>
        public EngineSize EngineSize { get { return this.size; } }
    }

    internal class SciGeneric : ScienceDescription
    {
        private float effectiveness;
        private float effectivenessInc;
        private bool percentage;
        private string statName;

        public override void Initialize(ExcelLoader.SheetSection sheet, string science, Sci_Areas scienceArea)
        {
            base.Initialize(sheet, science, scienceArea);
            this.effectiveness = float.Parse(sheet["effectiveness", science].Replace(',', '.'), CultureInfo.InvariantCulture);
            this.effectivenessInc = float.Parse(sheet["effectiveness inc.", science].Replace(',', '.'), CultureInfo.InvariantCulture);
            // The percentage flag comes from the cell's formatting, not its value. The third index
            // argument asks for the format of the "effectiveness inc." column.
            this.percentage = (sheet["effectiveness inc.", science, true] == ExcelLoader.formatting.percent);
            this.statName = sheet["statName", science];
        }

        /// <summary>
        /// Effectivness of the generic science
        /// </summary>
        public float Effectiveness { get { return this.effectiveness; } }
        /// <summary>
        /// Effectiveness increase per level (effectiveness = effectiveness + (Level * effectiveneesInc))
        /// </summary>
        public float EffectivenessInc { get { return this.effectivenessInc; } }
        /// <summary>
        /// Returns true if the effectiveness is a percentage value
        /// </summary>
        public bool IsPercentage { get { return this.percentage; } }
        /// <summary>
        /// Name of the state this science has an affect on
        /// </summary>
        public string StateName { get { return this.statName; } }
    }

    internal class SciShield : SciEquipment
    {
        private int shieldStrength;
        private int shieldStrengthInc;
        private float damageReduction;
        private float damageRedictionInc;

        public override void Initialize(ExcelLoader.SheetSection sheet, string science, Sci_Areas scienceArea)
        {
            base.Initialize(sheet, science, scienceArea);
            this.shieldStrength = int.Parse(sheet["shield strength", science]);
            this.shieldStrengthInc = int.Parse(sheet["shield inc.", science]);
            // Both damage reduction cells are parsed with comma replacement and may use a comma or
            // a dot decimal.
            this.damageReduction = float.Parse(sheet["damage reduction", science].Replace(',', '.'), CultureInfo.InvariantCulture);
            this.damageRedictionInc = float.Parse(sheet["damage reduction inc.", science].Replace(',', '.'), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Shield strength in points
        /// </summary>
        public int ShieldStrength { get { return this.shieldStrength; } }
        /// <summary>
        /// Shield strength inc per level (shieldStrength = shieldStrength + (Level * shieldStrengthInc))
        /// </summary>
        public int ShieldStrengthInc { get { return this.shieldStrengthInc; } }
        /// <summary>
        /// Damage reduction in percent (0.25F == 25%)
        /// </summary>
        public float DamageReduction { get { return this.damageReduction; } }
        /// <summary>
        /// Damage reduction increase per level (damageReduction = damageReduction + (Level * damageReductionInc))
        /// </summary>
        public float DamageReductionInc { get { return this.damageRedictionInc; } }
    }

    internal class SciGenericEquip : SciEquipment
    {
        private float effectiveness;
        private float effectivenessInc;
        private bool percentage;
        private string statName;

        public override void Initialize(ExcelLoader.SheetSection sheet, string science, Sci_Areas scienceArea)
        {
            base.Initialize(sheet, science, scienceArea);
            this.effectiveness = float.Parse(sheet["effectiveness", science].Replace(',', '.'), CultureInfo.InvariantCulture);
            this.effectivenessInc = float.Parse(sheet["effectiveness inc.", science].Replace(',', '.'), CultureInfo.InvariantCulture);
            this.percentage = sheet["effectiveness inc.", science, true] == ExcelLoader.formatting.percent;
            this.statName = sheet["statName", science];
        }

        /// <summary>
        /// Effectiveness of this equipment (see isPercentage)
        /// </summary>
        public float Effectiveness { get { return this.effectiveness; } }
        /// <summary>
        /// Increasement per level (effectiveness = effectiveness + (Level * effectivenessInc))
        /// </summary>
        public float EffectivenessInc { get { return this.effectivenessInc; } }
        /// <summary>
        /// Returns true if effectiveness is a percentage value
        /// </summary>
        public bool IsPercentage { get { return this.percentage; } }
        /// <summary>
        /// Name of state to modify by this equipment
        /// </summary>
        public string StateName { get { return this.statName; } }
    }

    internal class SciElectronicWarface : SciEquipment
    {
        private int maxTargets;
        private float range;
        private Sci_ElectronicsTargetType targetType;
        private Sci_ElectronicsEffectType effectType;
        private float effectiveness;
        private float effectivenessInc;
        private bool percentage;

        public override void Initialize(ExcelLoader.SheetSection sheet, string science, Sci_Areas scienceArea)
        {
            base.Initialize(sheet, science, scienceArea);
            this.maxTargets = int.Parse(sheet["targets", science]);
            this.range = float.Parse(sheet["range", science].Replace(',', '.'), CultureInfo.InvariantCulture);
            // Target and effect types are parsed case-insensitively from their columns.
            this.targetType = (Sci_ElectronicsTargetType) Enum.Parse(typeof(Sci_ElectronicsTargetType), sheet["targetType", science], true);
            this.effectType = (Sci_ElectronicsEffectType) Enum.Parse(typeof(Sci_ElectronicsEffectType), sheet["effectType", science], true);
            this.effectiveness = float.Parse(sheet["effectiveness", science].Replace(',', '.'), CultureInfo.InvariantCulture);
            this.effectivenessInc = float.Parse(sheet["effectiveness inc.", science].Replace(',', '.'), CultureInfo.InvariantCulture);
            this.percentage = sheet["effectiveness inc.", science, true] == ExcelLoader.formatting.percent;
        }

        /// <summary>
        /// Maximum targets for this electronic warfare equipment
        /// </summary>
        public int MaxTargets { get { return this.maxTargets; } }
        /// <summary>
        /// Range in ly
        /// </summary>
        public float Range { get { return this.range; } }
        /// <summary>
        /// Targettype to target with your weapon
        /// </summary>
        public Sci_ElectronicsTargetType TargetType { get { return this.targetType; } }
        /// <summary>
        /// Defines the type of effect on your target
        /// </summary>
        public Sci_ElectronicsEffectType EffectType { get { return this.effectType; } }
        /// <summary>
        /// Effectiveness of the ike scramber, see IsPercentage also
        /// </summary>
        public float Effectiveness { get { return this.effectiveness; } }
        /// <summary>
        /// Increasement of effectiveness per level (effectiveness = effectiveness + (Level * effectivenessInc))
        /// </summary>
        public float EffectivenessInc { get { return this.effectivenessInc; } }
        /// <summary>
        /// Returns true if effectiveness is a percentage effectiveness
        /// </summary>
        public bool IsPercentage { get { return this.percentage; } }
    }

    internal class SciPlanetaryWeapons : SciEquipment
    {
        private int damage;
        private int damageInc;
        private float reload;
        private float civilianDamage;

        public override void Initialize(ExcelLoader.SheetSection sheet, string science, Sci_Areas scienceArea)
        {
            base.Initialize(sheet, science, scienceArea);
            // Damage and damage increase are whole numbers here, unlike SciWeapon, so a decimal
            // cell throws.
            this.damage = int.Parse(sheet["damage", science]);
            this.damageInc = int.Parse(sheet["damage inc.", science]);
            this.reload = float.Parse(sheet["reload", science].Replace(',', '.'), CultureInfo.InvariantCulture);
            this.civilianDamage = float.Parse(sheet["civilian dmg", science].Replace(',', '.'), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Military damage of the planetary weapon
        /// </summary>
        public int Damage { get { return this.damage; } }
        /// <summary>
        /// Military damage increse per level (damage = damage + (Level * damageInc))
        /// </summary>
        public int DamageInc { get { return this.damageInc; } }
        /// <summary>
        /// Damage to the civilians residing on planets (Population*civilianDamage)
        /// </summary>
        public float CivilianDamage { get { return this.civilianDamage; } }
        /// <summary>
        /// Reload in seconds
        /// </summary>
        public float ReloadTime { get { return this.reload; } }
    }
}
