/*
 * The four government kinds, from HiveMind 0 to GalacticEmpire 3.
 */
namespace LostEmpire.GameLogic
{
    enum Governments
    {
        HiveMind,
        CybernecticRepuplic,
        InterstellarFederation,
        GalacticEmpire
    }
}
