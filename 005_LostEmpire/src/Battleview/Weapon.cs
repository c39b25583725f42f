using LostEmpire.GameLogic;

namespace LostEmpire.Battleview
{
    /// <summary>
    /// One weapon of a ship in a calculated battle: all installed items of one weapon type fire
    /// together as one shot, so Damage is the damage of the whole group. Remote ships and the
    /// planet carry weapons that have no science behind them (SciWeapon is null).
    /// </summary>
    class Weapon
    {
        private float damage;
        private float range;
        private int amount;
        private Sci_Areas scienceArea;
        private HullPlaceType slotType;
        private string effect;
        private string name;
        private ShipWeapon sciWeapon;
        private BattleShip target;
        private int reloadFrames;
        private int reload;

        public Weapon(float damage, float range, int amount, Sci_Areas scienceArea, HullPlaceType slotType, string effect, string name)
        {
            this.damage = damage;
            this.range = range;
            this.amount = amount;
            this.scienceArea = scienceArea;
            this.slotType = slotType;
            this.effect = effect;
            this.name = name;
            // Weapons without science data fire every 10 frames.
            this.reloadFrames = 10;
        }

        /// <summary>
        /// A ship weapon: area, slot, effect and name come from the weapon science. Its reload
        /// time is read as seconds at 10 recorded frames a second.
        /// </summary>
        public Weapon(ShipWeapon sciWeapon, float damage, float range)
            : this(damage, range, sciWeapon.amount, sciWeapon.weapon.Data.ScienceArea, sciWeapon.weapon.Data.SlotType,
                   sciWeapon.weapon.Data.Effect, sciWeapon.weapon.Data.Name)
        {
            this.sciWeapon = sciWeapon;
            this.reloadFrames = System.Math.Max(1, (int)(sciWeapon.weapon.Data.ReloadTime * 10));
        }

        public float Damage
        {
            get { return damage; }
            set { damage = value; }
        }

        public float Range
        {
            get { return range; }
        }

        public int Amount
        {
            get { return amount; }
        }

        public Sci_Areas ScienceArea
        {
            get { return scienceArea; }
        }

        public HullPlaceType SlotType
        {
            get { return slotType; }
        }

        /// <summary>
        /// Name of the weapon effect in WeaponProperties that draws the shot.
        /// </summary>
        public string Effect
        {
            get { return effect; }
        }

        public string Name
        {
            get { return name; }
        }

        public ShipWeapon SciWeapon
        {
            get { return sciWeapon; }
        }

        public BattleShip Target
        {
            get { return target; }
            set { target = value; }
        }

        /// <summary>
        /// Counts a frame down; true when the weapon is loaded. Firing starts the reload again.
        /// </summary>
        public bool Reloaded()
        {
            if (reload > 0)
            {
                reload--;
            }
            return reload <= 0;
        }

        public void Fired()
        {
            reload = reloadFrames;
        }
    }
}
