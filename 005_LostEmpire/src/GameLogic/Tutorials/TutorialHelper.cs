/*
 * Defines the words tutorial steps are built from. PointAtTypes names the interface element a step
 * points at, grouped by screen, and Requirements gives a step's precondition.
 * TutorialNextConditions says what the player must do to move on. TutorialData bundles one step's
 * two texts with these three choices and a completion delay, and TutorialWindows lists the windows
 * a tutorial step can concern.
 */
using Microsoft.DirectX.Direct3D;


namespace LostEmpire.GameLogic.Tutorials
{
    /// <summary>
    /// Values follow declaration order from 0, so inserting a member renumbers every later one,
    /// including the later screen groups.
    /// </summary>
    enum PointAtTypes
    {
        nothing,
        turnButton,
        minimap,
        resourceBarFood,
        resourceBarMineral,
        resourceBarCredits,
        resourceBarScience,
        fleetAndSystemPanel,
        systemResourceBars,
        planetaryDefences,
        mineralPriority,
        news,

        systemButton,
        empireButton,
        leadersButton,
        fleetButton,
        buildButton,
        scienceButton,
        diplomacyButton,
		battleButton,
        
        contact,


        systemOverviewInfoPanel,
        systemOverviewFarming,
        systemOverviewItem,
        systemOverviewGoto,

        empireEconomySection,
        empireSliders,
        empireFoodSlider,
        empireMineralSlider,
        empireCreditsSlider,
        empireGovernment,

        leadersList,
        leadersInfo,
        leadersAssignment,
        leadersSkills,

        buildHullClasses,
        buildDesignList,
        buildDesignButton,
        buildFleetDestination,
        buildBuildingSite,
        buildOrderButton,
        buildBuildQueue,
        buildDeleteButton,

        designClasses,
        designclassSpecials,
        designDesignList,
        designButtons,
        designEqArea,
        designVisualRepresentation,
        designData,
        designActivate,
        designRestore,
        designClear,
        designBuild,

        scienceAreas,
        scienceAreaData,
        scienceList,
        scienceEmpire,
        scienceDetails,
        scienceResearchButton,
        scienceOverviewButton,

        fleetOverviewInfo,
        fleetOverviewElement,
        fleetOverviewFilter,
        fleetOverviewShortcuts,

        fleetTransferBattalions,
        fleetTransferMerge,

        tacticsFleetData,
        tacticsShipClasses,
        tacticsShipRoles,
        tacticsOverviewButton,

        diplomacyRaceSelection,
        diplomacyInfluence,
        diplomacyAttitude,
        diplomacyActions,
        diplomacyDiplomatsAssign,
        diplomacySpiesAssign,
    }

    enum Requirements
    {
        nothing,
        noSystemsColonized,
        noColonizerWaypoints,
    }

    enum TutorialNextConditions
    {
        buttonselected,
        fleetselected,
        fleetWayPointSet,
        fleetselectedTwice,
        fleetExploreOrderGiven,
        fleetColonizeOrderGiven,
        stardoubleclicked,
        nextbutton,
        systemColonized,
        systemTypeSelected,
        planetselected,
        uncolonizedSystemSelected,
        colonizedSystemSelected,
        zoom,
        endTurn,
        button,
        scrolled,
        rotateStarMap,
        minimapClick,
        miniMapZoom,
        homePress,
        none,
        skip,
    }

    /// <summary>
    /// A value type, so assigning a step copies all six fields. A default step has pointAtType
    /// nothing, requirement nothing and nextCondition buttonselected, the members with value 0.
    /// </summary>
    struct TutorialData
    {
        public string mainText;
        public string secodaryText;
        public TutorialNextConditions nextCondition;
        public PointAtTypes pointAtType;
        public Requirements requirement;
        public float completionDelay;
    }

    /// <summary>
    /// The only public enum in this file, so it alone can appear in public signatures.
    /// </summary>
    public enum TutorialWindows
    {
        systemOverview,
        empire,
        leaders,
        fleetOverview,
        fleetTactics,
        fleetTransfer,
        build,
        design,
        science,
        diplomacy,
        battleview,
        none,
    }
}
