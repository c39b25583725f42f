/*
 * Influence actions in diplomacy, implicitly numbered from Embassy 0 to AssinateLeader 9.
 */
namespace LostEmpire.GameLogic.Diplomacy
{
    enum InfluenceAction
    {
        Embassy,
        Lobbying,
        AquireStarmap,
        ScienceInformation,        
        AquireScience,
        AquireSystem,           
        Sabotage,                    
        SpyOnFleet,
        SabotageFleet,
        AssinateLeader
    }
}
