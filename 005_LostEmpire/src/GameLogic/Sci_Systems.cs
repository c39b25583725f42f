/*
 * System sciences: nine members from SoilEnrichment 0 to Cloning 8.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_Systems
    {
        SoilEnrichment,
        Prospecting,
        SpaceShipConstruction,
        TradePorts,
        Urbanization,
        FreighterEffeciency,
        Terraforming,
        Medicin,
        Cloning
    }

}
