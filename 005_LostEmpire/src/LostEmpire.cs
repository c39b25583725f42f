/*
 * Shared enumerations for the whole game: graphics quality settings, game and start modes, races
 * and their specials, player colors, resource groups and the GameEvents identifiers. Every value
 * is implicit and follows declaration order, except in Race, whose explicit values interleave.
 * Inserting or reordering members therefore changes every later number.
 */
namespace LostEmpire
{
    #region Enumerations

    public enum LightQuality
    {
        Normal,
        High,
    }

    /// <summary>
    /// Five levels from VeryLow 0 to VeryHigh 4, so a larger value means a higher setting.
    /// </summary>
    public enum Quality
    {
        VeryLow,
        Low,
        Medium,
        High,
        VeryHigh,
    }

    /// <summary>
    /// Billinear is 0 and Trilliner 1, then anisotropic levels 2 to 5, where the factor doubles at
    /// each step from 2 to 16.
    /// </summary>
    public enum TextureFilterQuality
    {
        Billinear,
        Trilliner,
        AnisotropicX2,
        AnisotropicX4,
        AnisotropicX8,
        AnisotropicX16,
    }

    public enum GameModes
    {
        network,
        singlePlayer,
    }

    /// <summary>
    /// Single-line enum: single 0, client 1, host 2, whereas GameModes only separates network from
    /// singlePlayer.
    /// </summary>
    public enum startMode { single, client, host };
    #endregion

    /// <summary>
    /// Implicit and explicit values are mixed: Human to Alkith are 0 to 5, Enais is 8, Bythos 9,
    /// MinorStart 10 and MinorEnd 37, and MinorRaces continues at 38. PlayableRaces is set to 6,
    /// and none follows it at 7, which fills the gap before Enais. A check such as value &lt; Enais
    /// therefore also accepts PlayableRaces and none.
    /// </summary>
    public enum Race
    {
        Human,
        Triton,
        Horde,
        Megalanian,
        CrystalSpirit,
        Alkith,

        Enais = 8,
        Bythos,
        MinorStart,
        /// <summary>
        /// Minor race values run from MinorStart 10 to MinorEnd 37 inclusive, which gives 28
        /// values.
        /// </summary>
        MinorEnd = 37,

        MinorRaces,
        /// <summary>
        /// Equals 6, the number of playable races declared before Enais, and is also the value that
        /// comes right after Alkith.
        /// </summary>
        PlayableRaces = 6,
        none,
    }

    /// <summary>
    /// Resource groups, from SystemView 0 to MinorRaces 7.
    /// </summary>
    enum ResourceGroup
    {
        SystemView,
        BattleView,
        Starmap,
        Interface,
        Ships,
        Effects,
        Icons,
        MinorRaces
    }

    /// <summary>
    /// Nineteen specials numbered 0 to 18; the blank lines between groups are layout only and do
    /// not change any value.
    /// </summary>
    enum RaceSpecials
    {
        ScienceAreaBonus,
        DroneMasters,
        Gifted,

        Defensive,
        Cloaking,
        MasterEngineMakers,
        Scavengers,
        SingularityDrives,
        TraderChampion,
        ThinksInThreeDimensions,
        OneWithComputers,
        Insightfull,
        Buerocratic,
        PlaugeBearers,
        GarbageConsumers,
        FightsToTheLastMan,

        LivingShips,

        ThoughSkin,
        TwoStars

    }

    /// <summary>
    /// Uses the same six names and values 0 to 5 as the first six Race members, so a cast between
    /// the two by number keeps the same race.
    /// </summary>
    enum PlayerAbleRaces
    {
        Human,
        Triton,
        Horde,
        Megalanian,
        CrystalSpirit,
        Alkith
    }

    /// <summary>
    /// Eleven colors, from Grey 0 to Brown 10; Grey is the default value.
    /// </summary>
    enum PlayerColors
    {
        Grey,
        Red,
        Pink,
        Purple,
        LightGreen,
        DarkGreen,
        LightBlue,
        DarkBlue,
        Yellow,
        Orange,
        Brown
    }



    /// <summary>
    /// Event identifiers with implicit values, so inserting a member renumbers every later one.
    /// </summary>
    public enum GameEvents
    {
        gameVictory,
        gameLose,


        System_ChangedData,
        System_ViewOtherTypeStats,


        Fleet_ChangedData,
        systemColonized,


        starMap_ScrolledLeft,
        starMap_ScrolledRight,
        starMap_ScrolledUp,
        starMap_ScrolledDown,
        starMap_MouseScrolled,

        fleet_Selected,
        fleet_wayPointSet,
        fleet_wayPointRemove,
        fleet_givenOrder,
        fleet_Switched,
        fleet_DoubleClicked,
        fleet_Constructor,
        fleet_KillFleet,
        fleet_shipAdded,
        fleet_shipRemoved,
        fleet_positionChanged,
        fleet_nameChanged,


        ship_newRole,

        AddTarget_Fleet,
        RemoveTarget_Fleet,
        AddTarget_System,
        RemoveTarget_System,

        planetarySystem_Selected,
        planetarySystem_TypeSelected,
        planetarySystem_DoubleClicked,
        planetarySystem_ChangePriority,
        planetarySystem_TerraformingSet,
        planetarySystem_NameChanged,



        starMap_ZoomedIn,
        starMap_ZoomedOut,
        starMap_RotateLeft,
        starMap_RotateRight,

        miniMap_Clicked,
        miniMap_ZoomedIn,
        miniMap_ZoomedOut,

        turnCalc_Progress,  // event[]{ Progress type, percentage,  Can be null   }


        request_gameUIDisable,
        request_gameUIEnable,

        request_exitGame,
        request_mergeFleets,  // inputdata Fleet array
        request_backToMainMenu,

        request_endTurn,
        request_openNewWindow,
        request_ChangeSystemTypeToggle,
        request_TransferTroopsOpen,
        request_ChangeSystemTypeClose,

        request_centerStarMap,
        request_SelectSystem,
        request_passDataToWindow,
        request_writeMainLog,
        request_exitGameFromMainMenu,
        request_pushGameState,

        guiPointerActivate,  // inputdata: change to new pointer
        guiPointerDeactivate,

        guiPointerActivated,
        guiPointerDeactivated,


        windowShown,
        windowHidden,

        load_gamedataStart,
        load_gamedataFinish,
        save_gamedataStart,
        save_gamedataFinish,
        load_gamedataNetworkStart,
        load_gamedataNetworkFinish,
        save_gamedataNetworkStart,
        save_gamedataNetworkFinish,

        army_SizeChanged,  // outputdata: changed sys

        army_protectionBonusChanged,  // outputdata: changed system


        turnCalc_Begin,

        turnCalc_End,

        planetaryDefence_targetArmySizeChanged,
        planetaryDefence_targetAntiShipWeaponsChanged,
        planetaryDefence_planetaryShieldGeneratorBuild,
        planetaryDefence_MaximizeArmyChanged,
        planetaryDefence_MaximizeAntiShipWeaponsChanged,


        government_Changed,

        player_creditDistributionChanged,
        player_mineralDistibutionChanged,
        player_foodDistributionChanged,

        player_fleetIDCounterChanged,

        majorRacePlayer_dead,

        leader_PositionChanged,
        leader_targetChanged,



        science_IScienceActiveChanged,

        buildQueue_NewOrder,

        buildQueue_CancelOrder,

        buildQueue_CancelOrdersForFleet,

        buildQueue_CancelOrdersForHullClass,


        hullDesign_designAdded,
        hullDesign_designRemoved,
        hullDesign_designChanged,



        toggle_MapOptionsWaypoints,
        toggle_MapOptionsRange,
        toggle_MapOptionsDS,
        toggle_MapOptionsCS,




        diplomacy_PlayerBoughtNegotiation,  // inputdata: playerSrc, playerDst, resource type, resource amount


        game_exit,
        game_toMainMenu,


        networkClient_ConnectionLost,
        networkClient_ConnectionFailed,
        networkClient_ConnectionSucceded,
        networkClient_CommandReceived,
        client_WaitForHostLoad,

        networkServer_CreateSucces,
        networkServer_CreateFailed,

        lobbyBrowser_ConnectFailed,
        lobbyBrowser_ConnectionLost,
        lobbyBrowser_serverListUpdate,

        loading_NewLoadingEvent,

        window_InModalMode,

        battleCalculator_BattleFinished,    //event[player, system]

        starMap_changeStarMapModeText
    }





}
