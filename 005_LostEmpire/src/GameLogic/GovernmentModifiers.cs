/*
 * Values a government can modify: seventeen members with implicit values 0 to 16. Appending a
 * member keeps the existing values, while inserting one shifts all later ones.
 */
namespace LostEmpire.GameLogic
{
    enum GovernmentModifiers
    {
        FoodProduction,
        MineralProduciton,
        CreditProduction,
        BirthRate,
        ShipUpkeep, 
        SystemBaseUpkeep,
        CombatMorale,
        ArcheologyModifier,
        FleetScannerRange,
        DevelopedWorldModifier,
        ShipBuilCost,
        FuelRanges,
        MaxImprovements,
        ImprovementCost,
        ConstructionCapacity,
        CorruptionSystemCount,
        CorruptionDistance        
    }
}
