/*
 * Engine equipment that scales its science's speed and range effects by the hull class's own speed
 * and range values.
 */
namespace LostEmpire.GameLogic
{
    using LostEmpire.GameLogic.Science;

    class EquipmentEngine : Equipment
    {
        private Scienc<SciEngine, EffectivenessEngine> sci =
             null;

        public EquipmentEngine()
            : base()
        {
        }

        protected override void Initialize()
        {

            // The as cast leaves sci null when the science is not an engine science, and Speed and
            // RangeMod then fail on read.
            sci = this.science as Scienc<SciEngine, EffectivenessEngine>;
        }
        
        #region public Properties
        public int Speed
        {
            get
            {
                // The product is truncated toward zero, so an effect of 1.5 on a hull speed of 3
                // gives 4.5 and returns 4.
                return (int)(sci.Effect.Speed * hullDesign.HullClassInfo.Speed);
            }
        }

        public float RangeMod
        {
            get { return sci.Effect.RangeMod * hullDesign.HullClassInfo.Range; }
        }

        public override Equipment Clone()
        {
            EquipmentEngine eqEngine = new EquipmentEngine();
            eqEngine.Initialize(this.science,
                this.hullDesign);
            return eqEngine;
        }

        #endregion
    }
}
