/*
 * Planetary weapon equipment whose damage multiplies the science's damage effect by the installed
 * count and the hull class's damage factor.
 */
namespace LostEmpire.GameLogic
{
    using LostEmpire.GameLogic.Science;

    class EquipmentPlanetaryWeapon : Equipment
    {
        private Scienc<SciPlanetaryWeapons, EffectivenessPlanetaryWeapon> sci =
                    null;

        public EquipmentPlanetaryWeapon()
            : base()
        {
        }

        #region public Properties

        public override Equipment Clone()
        {
            EquipmentPlanetaryWeapon eqPWeapon = new EquipmentPlanetaryWeapon();
            eqPWeapon.Initialize(this.science,
                this.hullDesign);
            return eqPWeapon;
        }

        public int Damage
        {
            get
            {
                // Truncated to int after multiplying, so an effect of 2.5 with 3 items and a hull
                // factor of 1 gives 7.5 and returns 7; with no items installed it returns 0.
                return (int)
                           (sci.Effect.Damage *
                           this.numberOfItemsInstalled *
                           hullDesign.HullClassInfo.Damage);
            }
        }

        public  Scienc<SciPlanetaryWeapons, EffectivenessPlanetaryWeapon> SciDataSpecific
        {
            get
            {
                return sci;
            }
        }

        protected override void Initialize()
        {
            // A science of another type leaves sci null, which makes Damage fail and
            // SciDataSpecific return null.
            sci = this.science as Scienc<SciPlanetaryWeapons, EffectivenessPlanetaryWeapon>;
        }
        #endregion
    }
}
