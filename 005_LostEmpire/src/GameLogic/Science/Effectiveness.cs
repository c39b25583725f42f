/*
 * Turns one science item of a given description type into the values combat and ship code read:
 * each is the description's base value plus the item's Level times a per-level increment.
 * Initialize stores the science item and then calls the subclass's Init hook, so it must run
 * before any property is read. Every property reads Data and Level each time it is called, so a
 * later level change shows up without calling Initialize again. EffectivenessGeneric is the one
 * subclass that adds a fixed offset to its main value.
 */
using System;

namespace LostEmpire.GameLogic.Science
{
    abstract class Effectiveness<SD> where SD : ScienceDescription, new()
    {
        /// <summary>
        /// Stays null until Initialize is called, and every property in the subclasses dereferences
        /// it.
        /// </summary>
        protected IScienceSpecific<SD> science;

        protected abstract void Init();

        public Effectiveness()
        {

        }

        /// <summary>
        /// Assigns the field before calling Init, because the overrides read science.Data inside
        /// Init.
        /// </summary>
        public void Initialize(IScienceSpecific<SD> science)
        {
            this.science = science;
            this.Init();
        }
    }

    class EffectivenessGeneric : Effectiveness<SciGeneric>
    {
        private int baseMultiplier;

        public EffectivenessGeneric()
        {

        }

        /// <summary>
        /// Runs once per Initialize call and caches a 1-or-0 offset taken from the description's
        /// IsPercentage flag.
        /// </summary>
        protected override void Init()
        {
            if (science.Data.IsPercentage)
                this.baseMultiplier = 1;
            else
                this.baseMultiplier = 0;
        }

        /// <summary>
        /// With IsPercentage set, the offset of 1 turns the bonus into a multiplier. For example,
        /// base 0.1, increment 0.05 and Level 2 give 1.2 here; without the flag the same inputs
        /// give 0.2.
        /// </summary>
        public float Effectiveness { get { return (this.baseMultiplier + science.Data.Effectiveness + science.Level * science.Data.EffectivenessInc); } }

        /// <summary>
        /// Leaves out the offset, so for the same inputs the displayed value is always the bonus
        /// alone (0.2 in the example above).
        /// </summary>
        public float EffectivenessDisplayed { get { return (science.Data.Effectiveness + science.Level * science.Data.EffectivenessInc); } }
    }

    class EffectivenessEquipment : Effectiveness<SciGenericEquip>
    {
        protected int percentage;

        public EffectivenessEquipment()
        {
        }

        protected override void Init()
        {
            if (science.Data.IsPercentage)
                this.percentage = 1;
            else
                this.percentage = 0;
        }

        public float Effectiveness { get { return (science.Data.Effectiveness + science.Level * science.Data.EffectivenessInc); } }
    }

    class EffectivenessElectronicWarfare : Effectiveness<SciElectronicWarface>
    {
        public EffectivenessElectronicWarfare()
        {

        }

        protected override void Init()
        {
        }

        /// <summary>
        /// Only this value scales with Level; the targeting and effect properties below pass
        /// description data through unchanged.
        /// </summary>
        public float Effectiveness { get { return (science.Data.Effectiveness + science.Level * science.Data.EffectivenessInc); } }
        public int MaxTargets { get { return science.Data.MaxTargets; } }
        public float Range { get { return science.Data.Range; } }
        public Sci_ElectronicsTargetType TargetType { get { return science.Data.TargetType; } }
        public Sci_ElectronicsEffectType EffectType { get { return science.Data.EffectType; } }
    }

    class EffectivenessWeapon : Effectiveness<SciWeapon>
    {
        public EffectivenessWeapon()
        {
        }

        protected override void Init()
        {
        }

        /// <summary>
        /// Same linear rule as the other subclasses: for example, base damage 10, DamageInc 2 and
        /// Level 3 give 16.
        /// </summary>
        public float Damage { get { return (science.Data.Damage + science.Level * science.Data.DamageInc); } }
    }

    class EffectivenessShield : Effectiveness<SciShield>
    {
        public EffectivenessShield()
        {
        }

        protected override void Init()
        {
        }

        public float ShieldStrength { get { return (science.Data.ShieldStrength + science.Level * science.Data.ShieldStrengthInc); } }
        public float DamageReduction { get { return (science.Data.DamageReduction + science.Level * science.Data.DamageReductionInc); } }
    }

    class EffectivenessEngine : Effectiveness<SciEngine>
    {
        public EffectivenessEngine()
        {
        }

        protected override void Init()
        {
        }

        public float Speed { get { return (science.Data.Speed + science.Level * science.Data.SpeedInc); } }
        /// <summary>
        /// Unlike Speed, this value does not grow with Level.
        /// </summary>
        public float RangeMod { get { return science.Data.RangeMod; } }
    }

    class EffectivenessPlanetaryWeapon : Effectiveness<SciPlanetaryWeapons>
    {
        public EffectivenessPlanetaryWeapon()
        {
        }

        protected override void Init()
        {
        }

        public float Damage { get { return (science.Data.Damage + science.Level * science.Data.DamageInc); } }
    }
}
