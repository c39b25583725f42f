/*
 * Shield equipment that turns its science's shield effects into a strength total and a
 * damage-reduction factor, both scaled by the hull class's shield value.
 */
namespace LostEmpire.GameLogic
{
    using LostEmpire.GameLogic.Science;

    class EquipmentShield : Equipment
    {
        private Scienc<SciShield, EffectivenessShield> sci =
            null;

        public EquipmentShield()
            : base() { }

        protected override void Initialize()
        {
            // The as cast gives null when the science is not a shield science, and both properties
            // then fail on read.
            sci = this.science as Scienc<SciShield, EffectivenessShield>;
        }

        #region public Properties

        public int ShieldStrength
        {
            get
            {
                // Strength grows with the installed count and is truncated to int, while
                // DamageReduction below ignores the count.
                return (int)
                (sci.Effect.ShieldStrength *
                    this.NumberOfItemsInstalled *
                   hullDesign.HullClassInfo.Shields);
            }
        }

        public float DamageReduction
        {
            get
            {
                return sci.Effect.DamageReduction * hullDesign.HullClassInfo.Shields;
            }
        }

        public override Equipment Clone()
        {
            EquipmentShield eqShield = new EquipmentShield();
            eqShield.Initialize(this.science,
                this.hullDesign);
            return eqShield;
        }

        #endregion
    }
}
