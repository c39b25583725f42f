namespace LostEmpire.GameLogic.News
{
    /// <summary>
    /// Kinds of news item, loosely grouped: science, discoveries, attacks and war, battles, fleets,
    /// starvation, leaders, systems, archaeology, deaths, near victories, alliances, capital loss,
    /// artifacts and upkeep. Values are implicit, 0 to 41 with None last, so default(NewsType) is
    /// NewInvention and inserting a member renumbers every later one.
    /// </summary>
    enum NewsType
    {
        NewInvention,
        NewScienceAvailable,
        NewColony,
        MainRaceFound,
        SubraceFound,
        EnaisAttacksUs,
        EnaisAttacksThem,
        BythosAttacksUs,
        BythosAttacksThem,
        OtherWarDeclared,
        WarDeclaredOnUs,
        PlanetBattle,
        OrbitalBattle,
        SpaceBattle,
        FleetRepaired,
        FleetSabotage,
        Starvation,
        LeaderNew,
        LeaderNewGreat,
        LeaderNaturalDeath,
        LeaderAssasignated,
        SystemTakeOver,
        SystemSabotage,
        SystemBombed,
        SystemLost,
        SystemTaken,
        ConstructionComplete,
        ArchelogicalSite,
        BigArchelogicalSite,
        RaceStory,
        MajorRaceDie,
        EnaisDie,
        BythosDie,
        CloseVicDomination,
        CloseVicEconomic,
        CloseVicScience,
        ChangeAlliance,
        NewAlliance,
        LostCapital,
        ImmortalArtifact,
        UpkeepLow,
        None
    }
}
