/*
 * Constant string keys for science properties. The value, not the member name, is the key:
 * StateName is "statName", IconName is "icon", and several keys contain spaces. Because these are
 * const, their values are compiled into every caller, so changing one means rebuilding the code
 * that uses it.
 */
using System;

namespace LostEmpire.GameLogic.Science.ScienceStrings
{
    static class ScienceProperties
    {
        public const string Description = "description";
        public const string Name = "name";
        public const string AreaLevel = "area level";
        public const string Cost = "cost";
        public const string ID = "id";
        public const string StateName = "statName";
        public const string Locked = "locked";
        public const string Damage = "damage";
        /// <summary>
        /// Each "inc." key pairs with a base key (Damage, Effectiveness, Speed, ShieldStrength,
        /// DamageReduction) and ends in a period that a lookup must match exactly.
        /// </summary>
        public const string DamageInc = "damage inc.";
        public const string Reload = "reload";
        public const string Effectiveness = "effectiveness";
        public const string EffectivenessInc = "effectiveness inc.";
        public const string Speed = "speed";
        public const string SpeedInc = "speed inc.";
        public const string Size = "size";
        public const string Range = "range";
        public const string MineralCost = "mineral cost";
        public const string CivilianDmg = "civilian dmg";
        public const string SlotType = "slot type";
        public const string IconName = "icon";
        public const string Effect = "effect";
        public const string MaxTargets = "targets";
        public const string TargetType = "targetType";
        public const string EffectType = "effectType";
        public const string Duration = "duration";
        public const string ShieldStrength = "shield strength";
        public const string ShieldStrengthInc = "shield inc.";
        public const string DamageReduction = "damage reduction";
        public const string DamageReductionInc = "damage reduction inc.";


    }
}
