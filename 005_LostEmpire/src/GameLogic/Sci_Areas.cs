namespace LostEmpire.GameLogic
{

    /// <summary>
    /// This enum is also used as an array index.
    /// When adding new items only add to the end.
    /// </summary>
    enum Sci_Areas
    {
        Systems,
        Leaders,
        PlanetaryDefense,
        HullEquipment,
        Engines,
        Electronics,
        Shields,
        EnergyWeapons,
        PlasmaWeapons,
        AntimatterWeapons,
        MissileWeapons,
        PlanetaryWeapons
    }
}
