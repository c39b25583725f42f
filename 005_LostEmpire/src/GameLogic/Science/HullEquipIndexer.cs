/*
 * Turns each science enum into an integer index through small stateless structs, one per enum
 * type, that implement IIndexer. Each Index casts the enum value to its underlying int, so the
 * index is the member's declared numeric value.
 */
using System;

namespace LostEmpire.GameLogic.Science
{
    /// <summary>
    /// The cast returns the declared value, so a member whose value is 3 gives index 3.
    /// Renumbering, reordering or inserting members with implicit values shifts the indices of
    /// every member after the change. The struct has no fields, so a default instance behaves the
    /// same as any other.
    /// </summary>
    struct HullEquipIndexer : IIndexer<Sci_HullEquipment>
    {
        public int Index(Sci_HullEquipment value) { return (int)value; }
    }

    struct HullTechsIndexer : IIndexer<Sci_HullTechs>
    {
        public int Index(Sci_HullTechs value) { return (int)value; }
    }

    struct EngineIndexer : IIndexer<Sci_Engines>
    {
        public int Index(Sci_Engines value) { return (int)value; }
    }

    struct EngineTechsIndexer : IIndexer<Sci_EngineTechs>
    {
        public int Index(Sci_EngineTechs value) { return (int)value; }
    }

	struct ElectronicsIndexer : IIndexer<Sci_Electronics>
	{
		public int Index(Sci_Electronics value) { return (int)value; }
	}

    struct ShieldsIndexer : IIndexer<Sci_Shields>
    {
        public int Index(Sci_Shields value) { return (int)value; }
    }

    struct ShieldTechsIndexer : IIndexer<Sci_ShieldTechs>
    {
        public int Index(Sci_ShieldTechs value) { return (int)value; }
    }

    struct EnergyWeaponsIndexer : IIndexer<Sci_EnergyWeapons>
    {
        public int Index(Sci_EnergyWeapons value) { return (int)value; }
    }

    struct EnergyTechsIndexer : IIndexer<Sci_EnergyTechs>
    {
        public int Index(Sci_EnergyTechs value) { return (int)value; }
    }

    struct PlasmaWeaponsIndexer : IIndexer<Sci_PlasmaWeapons>
    {
        public int Index(Sci_PlasmaWeapons value) { return (int)value; }
    }

    struct PlasmaTechsIndexer : IIndexer<Sci_PlasmaTechs>
    {
        public int Index(Sci_PlasmaTechs value) { return (int)value; }
    }

    struct AntimatterWeaponsIndexer : IIndexer<Sci_AntimatterWeapons>
    {
        public int Index(Sci_AntimatterWeapons value) { return (int)value; }
    }

    struct AntimatterTechsIndexer : IIndexer<Sci_AntimatterTechs>
    {
        public int Index(Sci_AntimatterTechs value) { return (int)value; }
    }

    struct MissileWeaponsIndexer : IIndexer<Sci_MissileWeapons>
    {
        public int Index(Sci_MissileWeapons value) { return (int)value; }
    }

    struct MissileTechsIndexer : IIndexer<Sci_MissileTechs>
    {
        public int Index(Sci_MissileTechs value) { return (int)value; }
    }

	struct PlanetaryWeaponsIndexer : IIndexer<Sci_PlanetaryWeapons>
	{
		public int Index(Sci_PlanetaryWeapons value) { return (int)value; }
	}

	struct PlanetaryTechsIndexer : IIndexer<Sci_PlanetaryTechs>
	{
		public int Index(Sci_PlanetaryTechs value) { return (int)value; }
	}


    /// <summary>
    /// Like the others, the result is the raw enum value; a value outside the declared members
    /// passes through unchanged.
    /// </summary>
    struct LeadersIndexer : IIndexer<Sci_Leaders>
    {
        public int Index(Sci_Leaders value) { return (int)value; }
    }

    struct SystemsIndexer : IIndexer<Sci_Systems>
    {
        public int Index(Sci_Systems value) { return (int)value; }
    }

    struct PlanetaryDefenseIndexer : IIndexer<Sci_PlanetaryDefense>
    {
        public int Index(Sci_PlanetaryDefense value) { return (int)value; }
    }
}
