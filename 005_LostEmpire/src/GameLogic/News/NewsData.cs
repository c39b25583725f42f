/*
 * Named data fields for news, from SciName 0 to ShipsDestroyed 20. None is last at 21, so
 * default(NewsData) is SciName, not None.
 */
namespace LostEmpire.GameLogic.News
{
    enum NewsData
    {
        SciName,
        SciLevel,
        SciArea,
        SciAreaLevel,
        SystemName,
        Minerals,
        PlayerName,
        FleetName,
        PeopleKilled,
        OtherPlayer,
        LeaderName,
        LeaderAge,
        LeaderJob,
        StoryPoints,
        SciencePoints,
        HullDesign,
        WinPercent,
        FinalPercentage,
        AllianceFrom,
        AllianceTo,
        ShipsDestroyed,
        None
        
    }
}
