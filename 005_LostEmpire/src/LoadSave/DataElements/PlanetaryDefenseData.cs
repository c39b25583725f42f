/*
 * Serializable save record of a planet's defences: its army, anti-ship weapons and shields, with
 * target and maximize settings, plus its owning system.
 */
using System;

namespace LostEmpire.LoadSave.DataElements
{
    [Serializable]
    public class PlanetaryDefenseData
    {
        public ArmyData DefendingArmy;
        public int targetArmySize;
        public bool maximizeArmy;

        public int AntiShipWeapons;
        public int TargetAntiShipWeapons;
        public bool maximizeAntiShipWeapons;

        public int PlanetaryShieldGenerators;
        public int currentShieldStrength;

        public int owningSystemID;
    }
}
