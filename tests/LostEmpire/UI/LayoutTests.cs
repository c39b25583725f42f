/*
 * Loads each of the game's layout files onto a fresh Direct3D device and gui, then compares the
 * gadgets it yields, by name and exact class, with a list per file. Each list names the gadgets
 * the matching window looks up. Each gadget must then be visible together with every ancestor, lie
 * on the screen and inside its top-level window, and be the gadget under the mouse near its top
 * left corner. A compact notation with numeric ranges keeps the lists short, and Names expands it
 * before any comparison.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameUI;
using GameUI.GuiDesigner;
using GameUI.Rendering;
using Microsoft.DirectX.Direct3D;
using Xunit;

namespace Tests.LostEmpire.UI
{
    /// <summary>
    /// The game's window layouts (005_LostEmpire/Configuration/Interface) as its windows open them: the skin from
    /// Pictures/Interface, a Gui on the game's screen, each layout in a layer (NewForms.Window; the battle view's
    /// menu straight into the gui, as BattleMenu does).
    /// </summary>
    public class LayoutTests
    {
        /// <summary>The game's data is copied beside the tests as beside LostEmpire.exe (the tests reference the game).</summary>
        public static string GameFolder
        {
            // Both Configuration/Interface and Pictures/Interface are resolved under the test
            // domain's base folder, so the tests depend on the game data being copied into the
            // output folder.
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>
        /// Maps the code before each colon in the lists below to the class the gadget must have.
        /// The check compares GetType for equality, so a subclass loaded under the same code fails.
        /// Code "Y" is the only one that is exempt from the mouse check.
        /// </summary>
        static readonly Dictionary<string, Type> Types = new Dictionary<string, Type>
        {
            { "L", typeof(Label) }, { "B", typeof(Button) }, { "I", typeof(Image) }, { "F", typeof(Frame) }, { "LB", typeof(ListBox) },
            { "C", typeof(CheckBox) }, { "P", typeof(Panel) }, { "H", typeof(HSlider) }, { "T", typeof(TextBox) }, { "D", typeof(DropDown) },
            { "LV", typeof(LevelBar) }, { "PB", typeof(ProgressBar) }, { "Y", typeof(Layer) },
        };

        /// <summary>
        /// Every gadget the window classes look up (controls["name"], with the type they cast it to), by layout file:
        /// "type:name,name,..." where name{0-7} stands for name0 ... name7.
        /// </summary>
        static readonly Dictionary<string, string> Windows = new Dictionary<string, string>
        {
            { "FrontMenu.xml", "I:Image P:Panel B:btnNewGame,btnMultiplayer,btnLoadGame,btnCustomGame,btnGameOptions,btnIntro,btnExitGame,btnBattleView,btnShipEditor,btnTutorial,btnCredits" },
            { "StartNewGame.xml", "P:pnlStartNewGame F:frmRaceSelect,RaceSelectionFrame,frmStory,frmName,frmUniverse,frmVictoryConditions,frmVictoryCondition3,frmVictoryCondition_1,frmVictoryCondition_2,frmRaceBonuses,frameRaceDescription L:lblSelectRace,lblStoryText,lblStory,lblName,lblDifficulty,lblUniverse,lblNumberOfSystemsVal,lblMinorRacesVal,lblDistanceVal,lblVictoryCondition{0-5},lblVictoryConditions,lblHeadline,lblRace,lblRaceDesc,lblRaceBonusDescription,lblDistance,lblNumberOfSystems,lblGalaxyType,lblMinorRaces,lblGalaxyName I:imgRace{0-5} T:txtName D:ddDifficulty B:btnChooseGalaxy,btnStart,btnClose C:chkVictoryCondition{0-5} LB:lstRaceBonuses,lstBoxDescription" },
            { "CustomGame.xml", "P:Panel B:btnStartNewGame,btnClose,btnChooseGalaxy L:lblHeadline,lblVictoryConditions,lblVictoryCondition{1-5},lblUniverse,lblGalaxyType,lblGalaxyName,lblNumberOfSystems,lblNumberOfSystemsVal,lblMinorRaces,lblMinorRacesVal,lblDistanceVal,lblDistance,lblSelectRace,lblRace,lblRaceDesc,lblRaceBonusDescription,lblName,lblColor,lblPlayers,lblName1,lblPlayerType,lblRace1 F:frmVictoryConditions,frmVictoryCondition_1,frmVictoryCondition_2,frmUniverse,frmRaceSelect,RaceSelectionFrame,frmRaceBonuses,frameRaceDescription,Frame,frmPlayers C:chkVictoryCondition{1-5} I:imgRace{0-5},imgPlayerListElement,ColorImage LB:lstRaceBonuses,ListBox,lstPlayers T:txtName,txtPlayerListElement_Name1 D:ddColor,ddPlayerListElement_Difficulty,ddPlayerListElement_Race,ddPlayerColor" },
            { "GalaxySelection.xml", "P:pnlStartNewGame F:frmStory,frameDetails,galaxyImageFrame LB:ListBox,ListBoxDescription B:ButtonName,ButtonSize,ButtonDistance,ButtonInhabitans,ButtonPlayers,btnAccept,ButtonGenerate,btnGenerate L:LabelGalaxyDetails,LabelDescriptionValue,LabelHeadline,LabelCurrentGalaxy,LabelGenerate,LabelName,LabelInhabitans,LabelPlayers,LabelDistance,LabelSize I:ImageGalaxy,element" },
            { "GameBrowser.xml", "P:Panel F:frmConnectDirectly,frmInternetGameBrowser,frmCreateServer L:lblConnectDirectlyServerAdress,lblConnectDirectly,lblConnectDirectlyServerPort,lblInternetGameBrowser,lblWinningConditions,lblListElementGameName,lblListElementConnectedPlayers,lblListElementGalaxyType,lblListElementWinningScore,lblListElementWinningScience,lblListElementWinningEconomic,lblListElementWinningElimination,lblListElementWinningHomeworldKing,lblCreateServer,lblHeadline T:txtConnectDirectlyServerAdress,txtConnectDirectlyServerPort B:btnConnectDirectly,btnInternetGameBrowserConnect,btnSort_GameName,btnSort_ConnectedPlayers,btnSortElimination,btnSort_Economic,btnSort_Science,btnSort_HomeworldKing,btnSort_Score,btnSort_GalaxyType,btnInternetGameBrowserUpdate,btnStartInternetBrowser,btnClose LB:lstInternetGameBrowser I:imgInternetBrowserListElement" },
            { "MultiplayerGame.xml", "P:Panel F:frmPlayers,Frame,frmVictoryConditions,frmVictoryCondition_1,frmVictoryCondition_2,frmUniverse,frmStartServer,frmChat L:lblPlayers,lblName,lblPlayerType,lblRace,lblStatus,lblColor,lblHeadline,lblVictoryConditions,lblVictoryCondition{1-5},lblUniverse,lblGalaxyType,lblGalaxyName,lblNumberOfSystems,lblNumberOfSystemsVal,lblMinorRaces,lblMinorRacesVal,lblDistanceVal,lblDistance,lblStartServer,lblGameName,lblServerPort,lblInternetServer,lblLocalAdress,lblLocalAdressIP,lblDedicatedServer,lblLocalHostName,lblLocalHostNameName,lblStartServer1,lblType,lblChat LB:lstPlayers,lstChat I:imgPlayerListElement,colorImage T:txtPlayerListElement_Name,txtGameName,txtServerPort,txtChat D:ddPlayerListElement_Difficulty,ddPlayerListElement_Race,ddColor C:chkPlayerListElement_Ready,chkVictoryCondition{1-5},chkInternetServer,chkDedicatedServer B:btnStartNewGame,btnClose,btnChooseGalaxy,btnOpenServer" },
            { "LoadMenu.xml", "P:Panel F:Frame LB:lbSaveGames I:Image L:lblElemPlayer,lblElemTurn,lblElemRace,lblElemData,lblElemGalaxy,lblPlayerName,lblTurn,lblRace,lblDate,lblGalaxyType,windowTitle B:btnNewSaveGame,btnLoadGame,btnSaveGame,btnDeleteGame,closeButton" },
            { "LoadingScreen.xml", "P:Panel L:lblstatus,lblLostEmpireImmortals PB:prgLoadingBar" },
            { "dialogWindow.xml", "F:frmDialogWindow B:btnNo,btnYes,btnOK L:lblHeadline,lblText" },
            { "SystemPanel.xml", "I:systemPanel,imgPlanetaryDefense,picMiningIcon,picFarmingIcon,picShipyardIcon,picTradeportsIcon,picBiosphereIcon,imgFood,Image1,imgMinerals,imgCredits,systemImage,imgTemperature,picTemperature,picPopulation,imgTempKnop T:systemName B:systemGoto,btnBatalions,btnAntishipWeapons,btnShields,btnPriority,btnChangeSystemType F:Frame,Frame1,SystemInfoFrame C:armiesMaximize,missilesMaximize L:armiesCount,missilesCount,shieldsCount,lblPlanetaryDefenseStrengthValue,priority,lblFoodInc,lblMineralsInc,lblCreditsInc,lblSystemType LV:bar{0-4},systemSize" },
            { "FleetPanel.xml", "I:fleetPanel,fleetImage,shipClassItem{0-7} F:Frame1,Frame2,Frame PB:fleetHitpoints L:fleetHitpointsNumber,shipClassCount{0-7},armiesCount,attackPowerText,attackPower,etaText,speedText,speed,orderText,eta T:fleetName B:fleetGoto,Button D:fleetOrder" },
            { "ScorePanel.xml", "I:fleetPanel,RaceImage,Image F:Frame1,Frame L:Label,VictoryConditionsLabel,condition{1-3}Label,condition{1-3}Percent,PlayerName,EmpireSizeLabel,EmpireSizeScore,FleetStrengthLabel,FleetStrengthScore,ScienceLabel,ScienceScore,EconomyLabel,EconomyScore,TotalLabel,TotalScore T:fleetName" },
            { "endturnpanel.xml", "I:endTurnPanel PB:pbTurnProgress L:LabelHeading,lblProgress" },
            { "news.xml", "P:news B:btnNews L:lblNews" },
            { "contact.xml", "I:Background,RaceImage,Shield,Resources B:Contact,Ignore,SendMessage,increaseResource,reduceResource LB:Responses,dialogueListbox F:FrameIntel L:Intel,intelHName,intelName,intelHRace,intelRace,intelHAttitude,intelAttitude T:amountResources" },
            { "ownerwindow.xml", "I:Frame,imgRace L:lblOwnerHeading,lblOwner,lblAttitudeHeading,lblAttitude B:Button" },
            { "ChangeSystemType.xml", "F:Frame B:Button{0-8},btnExit I:imgContainer,Image{0-8} L:lblDescription,lblHeading,lblSystemType" },
            { "ArrangeTroops.xml", "F:Frame I:Image L:lblTroopsFleet,lblTroopsSystem,lblFleet,lblSystem,lblHeading B:btnAssignFleet,btnAssignSystem,btnClose T:tbAssignCount" },
            { "ResearchWindow.xml", "P:SciencePanel,DataPanel B:closeButton,scienceButton{0-11},overview,pause,research,closeHelp L:windowTitle,scienceListName,scienceListLevel,scienceListProgress,itemName,itemLevel,itemProgressText,lblOpponentLevelHeading,lblOpponent,lblOpponentLevel,showAllSciencesText,scienceDetailsText,researchPerTurnText,researchPerTurn,neededNextTurnText,neededNextTurn,bonusText,researchBonus,scienceAreaName,scienceAreaLevelText,scienceAreaLevel,scienceAreaText,scienceProgressText,scienceDescription,scienceDataName,scienceDataText F:Frame,Frame1,frameOpponentResearch,scienceDetailsGroup,scienceAreaGroup,scienceDataGroup LB:scienceListBox I:item PB:itemProgress,scienceProgress C:showAllSciences" },
            { "DesignWindow.xml", "P:DesignPanel B:btnBuild,btnClose,btnShipClass{0-7},btnClear,btnActivate,btnRestore,btnEquipGroup{0-8},btnNewDesign,btnDelete,btnEdit,btnHelp,picEquipPicture L:lblDesign,lblFreeSpace,lblFreeSpaceValue,lblEquipment,lblName,lblOffensiveStrength,lblHitpoints,lblInterstellarSpeed,lblRange,lblCombatSpeed,lblCost,lblUpkeep,lblCostValue,lblUpkeepValue,lblOffensiveStrengthValue,lblHitPointsValue,lblInterstellarSpeedValue,lblRangeValue,lblCombatSpeedValue,lblShipData,lblDefensiveStrength,lblElectronicStrength,lblDefensiveStrengthValue,lblElectronicStrengthValue,lblClassSpecials,lblClassSpecialValue{0-6},lblClassSpecial{0-6},lblHullClassName{0-7},lblClassSizes{0-7},lblImgEquipElement,lblEquipmentName F:DesignerFrame,picDesignShipArea,DesignsFrame,Frame I:imgDesigningShipFrame,imgDesigningShip,imgShipClass{0-7},imgEquipElement,imgEquipElement_Image,pnlListEquipGroupElement LB:lstEquipment,ListBoxDesigns T:txtName" },
            { "BuildWindow.xml", "P:BuildPanel B:btnDesign,btnClose,btnOrder,btnFindDestinationFleet,btnFindBuildingSite,btnDelete,btnShipClass{0-7},btnHelp L:lblBuild,lblShipDesignsHeading,lblDestinationFleet,lblTimeToBuild,lblTurnsToBuild,lblTimeToBuildSystem,lblTimeToArriveAtFleet,lblTimeToArriveFleet,lblTimeToArrive,lblShipData,lblHullSize,lblOffensiveStrength,lblHitpoints,lblInterstellarSpeed,lblRange,lblCombatSpeed,lblCost,lblUpkeep,lblCostValue,lblUpkeepValue,lblHullSizeValue,lblOffensiveStrengthValue,lblHitPointsValue,lblInterstellarSpeedValue,lblRangeValue,lblCombatSpeedValue,lblDefensiveStrength,lblElectronicStrength,lblDefensiveStrengthValue,lblElectronicStrengthValue,lblBuildingSite,lblBuildQueue_FleetName,lblBuildQueue_HullClassName,lblBuildQueue_HullDesign,lblBuildQueue_Status,lblBuildQueueDestinationFleet,lblBuildQueueClass,lblBuildQueueDesign,lblBuildQueueCost,lblHullClasses,lblHullName{0-7},lblClassSizes{0-7},lblDesignListElement,lblImgEquipElement F:Frame,pnlHullDesign,pnlDesignInfo,pnlBuildingSite,pnlBuildQueue LB:lBoxDesigns,lstBuildQueue D:ddDestinationFleet,ddBuildingSite I:imgShip,imgConstructionCapacity,ImageSystem,imgBuildQueueElement,imgShipClass{0-7},imgDesignListElement,imgEquipElement,imgEquipElement_Image LV:lBarConstructionCapacity" },
            { "FleetOrganization.xml", "I:TacticsPanel,imgSystem,imgShipElement,imgContainer,Image{0-8} L:lblFleetOrganization,lblFleetData,lblSystem,lblOffensiveStrength,lblOffensiveStrengthValue,lblDefensiveStrength,lblDefensiveStrengthValue,lblElectronicStrength,lblElectronicStrengthValue,lblSpeed,lblSpeedValue,lblRange,lblRangeValue,lblTroops,lblTroopsValue,lblHullDesignElem,lblHullClassElem,lblRoleElem,lblHitpointsElem,lblRoles,lblRole{0-8} F:frameFleet,pnlBuildQueue,frameAllShips,fameRoles B:btnEntireFleet,btnShipClass{0-7},btnSortHullDesign,btnSortHullClass,btnSortRole,btnSortHealth,btnSplitFleet,btnFleetOrganization,btnHelp,btnClose LB:lstShips" },
            { "FleetOverview.xml", "P:FleetPanel F:frmFleetList,frmFilter LB:lstFleetList I:frmFleetElement,imgFleet{0-7},imgArmy L:lblName,lblOrder,lblSystem,lblFleet{0-7},lblOffence,lblHitpointsPercent,lblArmy,pointerDestination,lblFilterOption{0-2},lblFilter,lblFleetOverview B:btnSortName,btnSortOrder,btnSortOrbits,btnSortShip{0-7},btnSortArmy,btnSortStrength,btnSortHitpoints,btnClose,btnGotoFleet,btnBuildToFleet,btnFleetOrganization,btnSplitFleet,btnHelp C:chkFilterOption{0-2}" },
            { "LeadersWindow.xml", "P:LeadersPanel B:closeButton,btnHelp L:windowTitle,leadersInEmpire,leaderInfoName,leaderInfoAge,leaderInfoAssignment,lblChanceOfNewLeader,lblChanceOfGreatLeader,lblChanceOfNewLeaderValue,lblChanceOfGreatLeaderValue,leaderName,lblleaderBonus1,lblleaderBonus2,leaderAge,lblleaderBonus1Value,lblleaderBonus2Value,leaderSkill,leaderCurrentLevel,leaderAffinity,leaderMax,leaderDescription,lblJobDescription,lblPrimaryStat,lblSecondaryStat,lblPrimaryStatName,lblSecondaryStatName,currentAssignment,spyDiplomatText,itemName,itemAge F:leaderInfoBox,frmLeaderAssignmentInfoBox,frmLeaderBasicInfo,frmLeaderSkillBox,Frame,frmAssembyImage LB:leaderListBox I:picLeaderAssignment,leaderSkillInfo,spyDiplomatBox,picAssemblyImage,item D:spyDiplomatFocus,itemAssignment" },
            { "SystemOverview.xml", "P:SystemPanel B:closeButton,btnSortName,btnSortFarms,btnSortType,btnSortMines,btnSortConstruction,btnSortBiospheres,btnSortShipYard,btnSortDefense,btnSortTemp,btnSortPriority,btnSortTerraform,btnBuildTroop,btnBuildMissiles,btnBuildItem,btnAddShield,btnPriority,btnSortPopulation,btnSortTrade,btnSortTroops,btnSortMissiles,btnSortShield,btnGotoSystem,btnHelp L:headLine,filterOptions,planetName,planetTypeName,btnBuildItem_Text,armiesCount,missilesCount,shieldCount,lblDefenseStrength F:Frame LB:planetList I:lblHeadline_Food,lblHeadline_Mines,lblHeadline_Construction,lblHeadline_Biospheres,item,planetIcon,planetTypeIcon,btnBuildItem_Icon,planetTemperature,planetTemperatureIndicator,imgSystemType,lblHeadline_Population,lblHeadline_Trade,imgDefenseStrength,lblHeadline_PlanetTemperature,lblHeadline_Terraforming,imgTroop,imgMissiles,imgShield C:armiesCheckBox,missilesCheckBox,terraform LV:bar0_Food,bar1_Minerals,bar2_Construction,bar3_Trade,bar4_BioSphere,bar5_Population" },
            { "NewsWindow.xml", "P:Panel B:ExitButton,GotoNewsButton,btnStory F:NewsTextFrame,Frame,frmNewslistBackground,frmNewslist L:NewsText,NewsListHeading1,NewsListHeading2,Label1,Label2,lblNewsHeadline I:EventImage,ListItem LB:NewsList" },
            { "DiplomacyWindow.xml", "I:DiplomacyPanel,CurrentImage,Shield,imgBarAttitude,imgInfl{0-8},imgBarLeaders F:FrameRaceInfo,Frame,FrameDiplomaticActions,FrameAttitude,FrameSpyActions,framePlayers,playerSelectionFrame,frameLeaders B:btnContact,DipActionNeg{1-6},SpyActionNeg{1-4},Close,Race{0-8},btnHelp L:RaceName,lblYourInfluence,lbInflTotal,ActivePacts,NonAggessionPact,CombinedForcesPact,TradePact,AlliancePact,PactsTurnsLeft,AllianceDuration,TradeDuration,CombinedForcesDuration,nonAgressionDuration,FrameDiplomaticActionsHeading,WindowHeading,FrameAttitudeHeading,DPGovernment,DPGovernmentLine,DPRacialLine,DPRacial,DPFriends,DPFriendsLine,DPHistory,DPHistoryLine,DPAlignment,DPAlignmentLine,DPMilitary,DPMilitaryLine,DPExpansion,DPExpansionLine,DPEconomy,DPEconomyLine,DPTechnology,DPTechnologyLine,AttitudeHeading,CurrentAttitude,FrameSpyActionsHeading,lblInfTotal{0-8},lblInfTurn{0-8},lblAssignDiplomat,lblDiplomatsAssigned,lblInfFromDiplo,lblInfDipvalue,lblAssignSpy,lblSpiesAssigned,lblInfFromSpies,lblInfSpiesvalue H:DPGovernmentSlider,DPRacialSlider,DPFriendsSlider,DPHistorySlider,DPAlignmentSlider,DPMilitarySlider,DPExpansionSlider,DPEconomySlider,DPTechnologySlider,DPAttitudeSlider D:ddAssignDiplomat,ddAssignSpy LB:lbDiplomats,lbSpies" },
            { "DiplomacyPopups.xml", "F:FrameSimpleNegotiate,FrameDescription,FrameAdvNegotiate,AdvFrameDescription,FrameAdv2Negotiate,Adv2FrameDescription L:Heading,CostHeading,InflCostHeading,MineralsCostHeading,InflCostValue,MineralCostValue,lblRequires,lblRequiresValue,AdvHeading,AdvCostHeading,AdvInflCostHeading,AdvMineralsCostHeading,AdvInflCostValue,AdvMineralCostValue,lblRequiresAdv,lblRequiresValueAdv,Adv2Heading,Adv2CostHeading,Adv2InflCostHeading,Adv2MineralsCostHeading,Adv2InflCostValue,Adv2MineralCostValue,lblRequiresAdv2,lblRequiresValueAdv2 T:TextBoxDescription,AdvTextBoxDescription,Adv2TextBoxDescription B:ButtonBuy,ButtonCancel,AdvButtonBuy,AdvButtonCancel,Adv2ButtonBuy,Adv2ButtonCancel D:AdvDropDown,Adv2DropDownTop,Adv2DropDownBottom" },
            { "empireWindow.xml", "P:pnlEmpire B:btnCancel,btnGovernmentHiveMind,btnGovernmentCyberneticRepublic,btnGovernmentInterstellarFederation,btnGovernmentGalacticEmpire,btnHelp F:frmEconomy,FrameTotal,FrameExpenses,FrameIncome,frmGovernment,FrameGovernment,frameGovDescription,FrameExpenseSliders,FrameMorale L:HdrEconomy,LblStockSum,lblTotalSumFood,lblTotalSumMinerals,lblTotalSumMoney,lblStockSumFood,lblStockSumMinerals,lblStockSumMoney,LblTotalSum,LblTotal,LblExpenditures,LblUpkeepExpenditures,LblConstructionExpenditures,LblSystemsExpenditures,LblOtherExpenditures,LblTotalExpenditures,lblUpkeepExpendituresMoney,lblUpkeepExpendituresMinerals,lblUpkeepExpendituresFood,lblConstructionExpendituresMoney,lblConstructionExpendituresMinerals,lblConstructionExpendituresFood,lblSystemsExpendituresFood,lblSystemsExpendituresMinerals,lblSystemsExpendituresMoney,lblOtherExpendituresFood,lblOtherExpendituresMinerals,lblOtherExpendituresMoney,lblTotalExpendituresFood,lblTotalExpendituresMinerals,lblTotalExpendituresMoney,lblScienceExpenses,lblScienceExpensesFood,lblScienceExpensesMinerals,lblScienceExpensesCredits,lblCorruption,lblCorruptionFood,lblCorruptionMinerals,lblCorruptionCredits,LblIncome,LblFarmingMiningIncome,LblTaxesIncome,LblTradeIncome,LblOtherIncome,LblTotalIncome,lblFarmingMiningIncomeFood,lblFarmingMiningIncomeMinerals,lblTaxesIncomeMoney,lblTradeIncomeMoney,lblTradeIncomeMinerals,lblTradeIncomeFood,lblOtherIncomeFood,lblOtherIncomeMinerals,lblOtherIncomeMoney,lblTotalIncomeMoney,lblTotalIncomeMinerals,lblTotalIncomeFood,lblFarmingMiningIncomeMoney,lblTaxesIncomeMinerals,lblTaxesIncomeFood,HdrGovernment,lblGovDescription,lblGovSpecialHeading,lblGovCurrentModHeadiing,lblGovMaxModHeading,lblEmpire,lblImprovementsHeading,lblScienceDistHeading,lblMineralDistPerc,lblScienceDistPerc,lblFoodRationsHeading,lblFoodDistPerc,HdrExpence,lblMoraleHeading,lblMoraleDesc,lblMoralPercentage,Label{4-9},lblGovBonusName,lblGovBonusValue,lblGovBonusMax I:Image1,Image2,Image4,Image5,Image6,Image7,Image8,Image11,Image33,Image34,Image35,Image36,Image37,Image38,Image41,distMinImage,imgCreditslogoDist,distImgFarms,imgGovernmentSpecial LB:lblGovSpecials H:sliderImprovements,sliderCreditsDist,sliderFoodDist,HSlider{3-7}" },
            { "StoryLineWindow.xml", "P:Panel L:lblHeadline,lblStoryTitle,lblStoryListTitle F:frmStoryInfo,frmStories I:imgStorie,imgStoryListTitle LB:ListBox,lstStories B:btnStories_Immortals,btnStories_Race,btnStories_MajorArtifacts,btnStories_MinorArtifacts,btnClose,btnNews" },
            { "ScoreWindow.xml", "I:Frame,player{1-10}War,player{1-10}Shield L:Player{1-10},Player{1-10}Score" },
            { "VictoryWindow.xml", "P:pnlEmpire B:endGameButton,continueButton L:HeadlineLabel,ScorePlayerNameLabel,ScoreTypeLabel,ScoreLabel,scorePlaceLabel,StatisticsLabel,EndGameTextLabel F:StatisticsFrame,TextFrame,VideoFrame I:Image,EndGameImage" },
            { "CheatWindow.xml", "F:Frame L:Heading,Label LB:Cheats B:Close I:CheatItem C:CheatChecked" },
            { "TutorialWindow.xml", "P:Panel F:tutorial_frame,frmTutorialTitle B:btnQuit,btnNext L:lblTutorialTitle,lblHeadline,lblMainText,lblSecondaryText LB:ListBox" },
            { "BattleWindow.xml", "P:battleWindow B:closeButton,viewBattle,btnHelp L:windowTitle,battlesTitle,battleTitle,lblAttacker,lblAttackerName,lblFleet3_0,lblFleet3_1,lblFleet2_0,lblFleet2_1,lblFleet1_0,lblFleet1_1,lblFleet0_0,lblFleet0_1,lblFleet7_0,lblFleet7_1,lblFleet6_0,lblFleet6_1,lblFleet5_0,lblFleet5_1,lblFleet4_0,lblFleet4_1,lblAttackingFleet,lblAttackerOffensiveStrength,lblAttackerDefensiveStrength,lblAttackerElectronicWarfare,lblAttackerOffensiveStrengthValue,lblAttackerDefensiveStrengthValue,lblAttackerElectronicWarfareValue,lblDefender,lblDefenderName,lblDefendingFleet,lblDefenderOffensiveStrength,lblDefenderDefensiveStrength,lblDefenderElectronicWarfare,lblDefenderOffensiveStrengthValue,lblDefenderDefensiveStrengthValue,lblDefenderElectronicWarfareValue,versus,lblAttackerWinnerBattle,lblDefenderWinnerBattle,groundBattlesTitle,groundBattleTitle,lblAttackerGround,lblAttackerNameGround,lblAttackingArmy,lblAttackerArmySize,lblAttackerArmyStrength,lblAttackerArmySizeValue,lblAttackerArmyStrengthValue,lblAttackerLost,lblAttackerArmyLost,lblAttackerWinner,lblDefenderGround,lblDefenderNameGround,lblDefendingArmy,lblDefenderArmyStrength,lblDefenderArmyStrengthValue,lblDefenderArmySizeValue,lblDefenderArmySize,lblDefenderLost,lblDefenderArmyLost,lblDefenderWinner,versusGround,lblBestWeapons,lblHullClassName,lblBestEquipment,lblBestElectronics,lblAverageHitpoints,lblAverageHitpointsValue,lblAverageAttackPower,lblAverageAttackPowerValue,lblAverageDefensivePower,lblAverageDefensivePowerValue,lblAverageCombatSpeed,lblAverageCombatSpeedValue F:battlesFrame,battleContent,attackerFrame,frameFleet1,frameFleet2,defenderFrame,groundBattleContent,attackerFrameGround,frameArmyAttacker,defenderFrameGround,frameArmyDefender,hullClassInfo LB:battlesList,groundBattlesList,lstBestWeapons,lstBestEquipment,lstBestElectronics I:imgAttacker,imgAttackerShield,imgFleet3_0,imgFleet3_1,imgFleet2_0,imgFleet2_1,imgFleet1_0,imgFleet1_1,imgFleet0_0,imgFleet0_1,imgFleet7_0,imgFleet7_1,imgFleet6_0,imgFleet6_1,imgFleet5_0,imgFleet5_1,imgFleet4_0,imgFleet4_1,imgDefender,imgDefenderShield,imgAttackerGround,imgAttackerShieldGround,imgDefenderGround,imgDefenderShieldGround" },
            { "MissionsWindow.xml", "I:Frame,ItemImage,BulletImage L:MissionTextLabel,BulletText,Label B:Mission,DonateButton,AbortButton LB:ListBox" },
            { "Merge&Split.xml", "I:FleetTransferPanel,Image1,imgElem F:Frame,Frame1,Frame2,Frame3,Frame5,Frame6,Frame8 L:lbFleetANameValue,lblOffensiveStrengthA,lblDefensiveStrengthA,lblElectronicStregthA,lblSpeedA,lblRangeA,lblOffensiveStrengthAValue,lblDefensiveStrengthAValue,lblElectronicStregthAValue,lblSpeedAValue,lblRangeAValue,lblFleetBNameValue,lblRangeB,lblSpeedB,lblElectronicStregthB,lblDefensiveStrengthB,lblOffensiveStrengthB,lblOffensiveStrengthBValue,lblDefensiveStrengthBValue,lblElectronicStregthBValue,lblSpeedBValue,lblRangeBValue,lblHeading,lblFleetATroopNameValue,lblTroopsFleetA,lblTroopsFleetB,lblFleetBTroopNameValue,Label,lblHullDesignElem,lblHullClassElem,lblRoleElem,lblHitpointsElem LB:lbShipsB,lbShipsA B:btnSortHealthB,btnSortRoleB,btnSortHullClassB,btnSortHullDesignB,btnAssignFleet,btnAssignSystem,Button,btnSortHullDesignA,btnSortHullClassA,btnSortRoleA,btnSortHealthA,btnSortShipB{0-7},btnEntireFleetB,btnClose,btnSortShipA{0-7},btnEntireFleetA,btnHelp T:tbAssignCount" },
            { "InGameMenu.xml", "I:frame B:btnResumeGame,btnLoadSave,btnExitGame,btnOptions" },
            { "BattleMenu.xml", "I:window,item,ImageRole,ImageHealthBar,ImageDamage,transBackground B:rewind,pause,play,forward,freeMode,followMode,closeButton,toggleShipData,toggleRoles,toggleHealthBar,toggleDamage H:progress L:itemName,itemAmount,itemLevel,lblOffensiveStrength,lblHitpoints,lblRange,lblCombatSpeed,lblCost,lblUpkeep,lblCostValue,lblUpkeepValue,lblOffensiveStrengthValue,lblHitPointsValue,lblRangeValue,lblCombatSpeedValue,lblDefensiveStrength,lblElectronicStrength,lblDefensiveStrengthValue,lblElectronicStrengthValue,lblClass,lblClassValue,lblDesign,lblDesignValue,lblRole,lblRoleValue,lblEquipment,lblName,lblAmount,lblLevel Y:shipDataLayer,shipDataGroup,toggleButtons F:shipData,equipmentFrame LB:ListBox" },
            { "Interface.xml", "I:picHolobeam_normalscreen,pnlMinimap,minimap,minimapForeground,playershield,Image,tpImgFood,tpImgMinerals,tpImgCredits,tpImgSciPoints,Infopanel B:btnPlus,btnMinus,btnExit,btnStarmapOption{1-4},btnPlanetToggle,btnFleetToggle,btnUpToggle,btnDownToggle,btnTurn,btnDiplomacy,btnScience,btnBuild,btnFleet,btnEmpire,btnSystem,btnBattle,btnLeaders L:tpLblFoodStock,tpLblFoodIncome,tpLblMineralsStock,tpLblMineralsIncome,tpLblCreditsStock,tpLblCreditsIncome,lblYearHeading,lblYear,tpLblSciIncome,lblStarMapMode" },
            { "InterfaceWidescreen.xml", "I:picHolobeam_widescreen,pnlMinimap,minimap,minimapForeground,playershield,Image,tpImgFood,tpImgMinerals,tpImgCredits,tpImgSciPoints,Infopanel B:btnPlus,btnMinus,btnExit,btnStarmapOption{1-4},btnPlanetToggle,btnFleetToggle,btnUpToggle,btnDownToggle,btnTurn,btnDiplomacy,btnScience,btnBuild,btnFleet,btnEmpire,btnSystem,btnBattle,btnLeaders L:tpLblFoodStock,tpLblFoodIncome,tpLblMineralsStock,tpLblMineralsIncome,tpLblCreditsStock,tpLblCreditsIncome,lblYearHeading,lblYear,tpLblSciIncome,lblStarMapMode" },
        };

        /// <summary>
        /// Expands one name list. For example, "Label,condition{1-3}Percent" yields Label,
        /// condition1Percent, condition2Percent and condition3Percent. Expansion is lazy, so a
        /// malformed range only throws once the caller reaches it.
        /// </summary>
        static IEnumerable<string> Names(string list)
        {
            // Names hold no commas, so splitting on commas separates them.
            foreach (string name in list.Split(','))
            {
                int open = name.IndexOf('{');
                // A name without a brace is passed through unchanged.
                if (open < 0) { yield return name; continue; }
                // Only the first brace pair is read, so a name can carry one range at most. Any
                // text after the closing brace is kept as a suffix on every generated name.
                int close = name.IndexOf('}');
                // The text between the braces, such as "0-7", splits into the low and high bound.
                string[] range = name.Substring(open + 1, close - open - 1).Split('-');
                // Both bounds are inclusive, so "{0-7}" gives eight names and "player{1-10}War"
                // gives ten, from player1War to player10War. A low bound above the high bound
                // yields nothing for that name.
                for (int i = int.Parse(range[0]); i <= int.Parse(range[1]); i++)
                    yield return name.Substring(0, open) + i + name.Substring(close + 1);
            }
        }

        /// <summary>
        /// Source of the theory's cases, each a one-element argument array holding a file name.
        /// </summary>
        public static IEnumerable<object[]> Layouts()
        {
            // A key may name several files, separated by spaces, that share one list. Each key
            // here holds one file name, so each entry becomes one test case.
            return Windows.Keys.SelectMany(k => k.Split(' ')).Select(f => new object[] { f });
        }

        /// <summary>
        /// xUnit runs this once per file that Layouts yields and reports each file as a separate
        /// case.
        /// </summary>
        [Theory]
        [MemberData(nameof(Layouts))]
        public void LayoutHoldsEveryGadgetItsWindowLooksUpVisibleAndClickable(string file)
        {
            // The widescreen interface is the one the game loads on a screen of aspect 1.5 or more.
            bool wide = file == "InterfaceWidescreen.xml";
            // A windowed hardware device on adapter 0, so the test needs a real graphics adapter.
            // A widescreen layout gets 1280x720, an aspect of about 1.78 and so above 1.5. Every
            // other layout gets 1024x768, an aspect of about 1.33.
            Device device = new Device(0, DeviceType.Hardware, null, CreateFlags.HardwareVertexProcessing,
                new PresentParameters { BackBufferWidth = wide ? 1280 : 1024, BackBufferHeight = wide ? 720 : 768, Windowed = true });
            MDXRenderer renderer = new MDXRenderer();
            // The renderer loads its graphics content onto the device before the skin is restored
            // onto that same device.
            renderer.LoadGraphicsContent(device, true);
            // The skin folder is passed as a path prefix that ends in the directory separator.
            GuiDesign design = GuiDesignStored.RestoreGuiDesign(Path.Combine(GameFolder, "Pictures", "Interface") + Path.DirectorySeparatorChar, device);
            Gui gui = new Gui(renderer);
            // The gui's screen size matches the back buffer, so the on-screen bounds checked below
            // are those of the device.
            gui.LoadGui(design, wide ? 1280 : 1024, wide ? 720 : 768);
            string path = Path.Combine(GameFolder, "Configuration", "Interface", file);
            // BattleMenu.xml loads straight into the gui, so its layer is null. For that file the
            // ancestor walk below runs up to the gui's root instead of stopping at a layer.
            Layer layer = file == "BattleMenu.xml" ? null : new Layer(gui);
            // Load returns the gadgets of the file keyed by name, and these are what the lists are
            // compared against.
            Dictionary<string, Gadget> controls = layer == null ? gui.Load(path) : gui.Load(path, layer);

            // Finds the list whose key names this file. Layouts only yields names taken from these
            // same keys, so an entry is always found.
            string expected = Windows.First(w => w.Key.Split(' ').Contains(file)).Value;
            int count = 0;
            // Each space-separated group has the form "code:names". For example,
            // "B:btnNo,btnYes,btnOK" asks for three Button gadgets.
            foreach (string group in expected.Split(' '))
            {
                string[] parts = group.Split(':');
                foreach (string name in Names(parts[1]))
                {
                    // The failure message names the file and the missing gadget, so a layout that
                    // renamed a gadget is easy to find.
                    Assert.True(controls.ContainsKey(name), file + " lacks " + name);
                    Assert.Equal(Types[parts[0]], controls[name].GetType());
                    // Counts every expanded name, ranges included.
                    count++;
                }
            }
            // The counts must match, so a layout with a named gadget beyond its list fails,
            // provided the list names no gadget twice. For example, ScoreWindow.xml lists Frame,
            // 10 player War images, 10 player Shield images, 10 Player labels and 10 Player Score
            // labels, so it must load exactly 41 gadgets.
            Assert.Equal(count, controls.Count);

            // One frame runs with the mouse at the origin and no button pressed, the same first
            // frame Windows.Click runs, so the layout is in place before GlobalX and GlobalY are
            // read.
            gui.Update(new MouseState(false, false, false, 0, 0, 0), 0.02f);
            gui.Render();
            // Every loaded gadget is checked, Layers and hollow gadgets included, for visibility
            // and placement.
            foreach (Gadget g in controls.Values)
            {
                // The window is the gadget's top-level ancestor in the layout.
                Gadget window = g;
                Assert.True(g.Visible, g.Name + " is hidden");
                // Climbs parent by parent until the next parent is the layer or none at all, and
                // every parent on the way must be visible. A hidden frame several levels up
                // therefore fails the test under the name of the gadget being checked.
                for (; window.Parent != null && window.Parent != layer; window = window.Parent)
                    Assert.True(window.Parent.Visible, g.Name + " is hidden");
                // The 0.01 margin absorbs float rounding in the sums. A gadget 1024 wide at x 0
                // passes on the 1024 screen, but the same gadget at x 0.5 reaches 1024.5 and
                // fails.
                Assert.True(g.GlobalX >= 0 && g.GlobalY >= 0 && g.GlobalX + g.Width <= gui.ScreenWidth + 0.01f && g.GlobalY + g.Height <= gui.ScreenHeight + 0.01f, g.Name + " is off the screen");
                // The gadget's rectangle must lie within its top-level window's rectangle. For a
                // gadget that is its own window this always holds.
                Assert.True(g.GlobalX >= window.GlobalX && g.GlobalY >= window.GlobalY && g.GlobalX + g.Width <= window.GlobalX + window.Width
                    && g.GlobalY + g.Height <= window.GlobalY + window.Height, g.Name + " is outside " + window.Name);
                // Layers go through the visibility and placement checks but skip the mouse check
                // that follows.
                if (g is Layer)
                    continue;
                // The probe point lies 3 units right of and below the gadget's top left corner.
                float x = g.GlobalX + 3, y = g.GlobalY + 3;
                // Dividing by InputScales turns screen coordinates into mouse coordinates, and the
                // int cast truncates them. With a scale of 1, a gadget at (100, 50) is probed at
                // (103, 53). The frame that follows sets the hover gadget for that point.
                gui.Update(new MouseState(false, false, false, (int)(x / gui.InputScales[0]), (int)(y / gui.InputScales[1]), 0), 0.02f);
                gui.Render();
                // Near its top left corner, under the mouse is the gadget (or a part of it); labels and images load hollow (the windows make
                // the ones they click solid), so for them nothing but their own window may be there.
                Gadget hover = gui.HoverGadget;
                // The probe passes when the gadget under the mouse is the checked gadget or lies
                // inside it.
                bool ok = false;
                // Walks up from the hover gadget through its parents. If the checked gadget is
                // among them, the gadget or one of its parts was hit.
                for (Gadget h = hover; h != null; h = h.Parent)
                    ok |= h == g;
                // Runs only for hollow gadgets that have not passed yet. It walks the checked
                // gadget's ancestors, from its parent upward, looking for the hover gadget.
                for (Gadget a = g.Parent; g.Hollow && !ok; a = a.Parent)
                {
                    // A hollow gadget passes when the mouse reaches one of its ancestors through
                    // it.
                    ok = a == hover;
                    // When the walk runs past the top, a is null, so the line above has set ok to
                    // whether nothing at all is under the mouse. The loop then ends before a null
                    // parent is read.
                    if (a == null) break;
                }
                // The message names what the mouse found instead, or "none" when nothing was under
                // it.
                Assert.True(ok, g.Name + " is under " + (hover == null ? "none" : hover.Name));
            }
        }
    }
}
