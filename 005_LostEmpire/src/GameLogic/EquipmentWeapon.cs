/*
 * Weapon equipment that derives damage and range from its science and the hull class; damage is
 * also scaled by the owning empire's government combat-morale modifier.
 */
namespace LostEmpire.GameLogic
{
    using LostEmpire.GameLogic.Science;

    class EquipmentWeapon : Equipment
    {
        private Scienc<SciWeapon, EffectivenessWeapon> sci =
            null;

        public EquipmentWeapon()
            : base()
        {
        }

        #region public Properties

        public override Equipment Clone()
        {
            EquipmentWeapon eqWeapon = new EquipmentWeapon();
            eqWeapon.Initialize(this.science,
                this.hullDesign);
            return eqWeapon;
        }

        public int Damage
        {
            get
            {
                // This reads through hullDesign.Owner.Government, so the hull design needs an
                // owner with a government before Damage is read. The four-way product is truncated
                // to int.
                return (int)
                   (sci.Effect.Damage *
                   this.NumberOfItemsInstalled *
                   hullDesign.HullClassInfo.Damage *
                   hullDesign.Owner.Government.GovernmentModifier(GovernmentModifiers.CombatMorale));
            }
        }
        public float Range
        {
            get
            {
                // Range comes from the science's Data rather than its Effect, unlike the damage
                // value.
                return sci.Data.Range * hullDesign.HullClassInfo.WeaponRange;
            }
        }

        protected override void Initialize()
        {
         sci =  this.science as Scienc<SciWeapon, EffectivenessWeapon>;
        }

        #endregion
    }
}
