/*
 * Looks up localized UI strings for the game. Each lookup loads every section of one language
 * sheet for one language through SheetSectionLanguage.LoadAllSectionsLanguage, then reads a named
 * section's LanguageList by key. Sheets come from GameData.GameSheets, or from GameData.FormSheets
 * for the build-window tooltips. Methods without a language parameter use GameData.Language, and
 * the others use the language passed in. The nested enums supply the keys, either through explicit
 * switch statements or through their member names via ToString, while the leader lookups read
 * ConfigLeaders instead of a sheet. No method keeps loaded data between calls, and a missing
 * section or key makes the dictionary indexer throw KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using ExcelLoader;
using LostEmpire.GameLogic;
using static LostEmpire.GameLogic.Leader;
using LostEmpire.GameLogic.Science;

namespace LostEmpire
{
    internal static class LanguageData
    {
        // ReSharper disable InconsistentNaming
        public enum Resources { Food, Mineral, Credits, SciPoints, Influence }
        /// <summary>
        /// These are read only through the switch in getSystemProperty, which maps each member to a
        /// key with the same spelling in the SystemProperties section.
        /// </summary>
        public enum SystemProperties { farms, mines, shipYards, tradePorts, biospheres, population }
        /// <summary>
        /// GetPlanetaryDefenseMouseOvers uses these member names directly as keys in the
        /// PlanetaryDefense section.
        /// </summary>
        public enum PlanetaryDefenseMouseOver { BattalionCost, PlanetaryMissileCost, PlanetShieldCost, PlanetaryDefenseStrength, MaximizeBattalions, MaximizeMissiles }
        /// <summary>
        /// GetDiploPupupText uses these member names directly as keys in the DiplomacyPopupText
        /// section, so Requires reads the key 'Requires'.
        /// </summary>
        public enum DiplomacyPopupText { Requires, StoppedBy, Peace, Cost, Buy, Cancel}
        /// <summary>
        /// getShipDataNames maps these lowercase members to capitalized keys, so cost reads 'Cost'
        /// and hitPoints reads 'HitPoints'. The member names themselves are never used as keys.
        /// </summary>
        public enum ShipDataType { cost, upkeep, hullSize, offensiveStrength, defensiveStrength, electronicStrength, hitPoints, interstellarSpeed, range, combatSpeed}
        /// <summary>
        /// GetSciencePropertyName uses every member name, NextLevel and CivilianDamage included, as
        /// a key in the ScienceProperties section.
        /// </summary>
        public enum ScienceProperty { Level, ReloadTime, SlotType, EngineSize, MaxTargets, ShieldStrength, DamageReduction, RequiredAreaLevel, AttackPower,
                                        NextLevel, Speed, Range, Effectiveness, Damage, CivilianDamage }
        /// <summary>
        /// GetCommonButtonName looks up Close and Help under keys with the same names in
        /// CommonButtons.
        /// </summary>
        public enum CommonButton { Close, Help }
        /// <summary>
        /// FleetName is the only member, so it is the only key GetDefaults can read from the
        /// Defaults section.
        /// </summary>
        public enum Defaults { FleetName }
        /// <summary>
        /// GetDifficultyName uses these names as keys in Difficulties, so VeryEasy reads the key
        /// 'VeryEasy'.
        /// </summary>
        public enum DifficultyText { VeryEasy, Easy, Normal, Hard, VeryHard}
        // ReSharper restore InconsistentNaming

        public static lang_equipPopUp getLangEquipPopUp()
        {
            // Fills all ten popup labels from the EquipPopUp section of LANG_General in the
            // current language. The keys mix cases, such as 'DamagePerSecond' and 'reloadTime',
            // and must match the sheet exactly, or the initializer throws before any struct is
            // returned.
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], GameData.Language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["EquipPopUp"].LanguageList;
            var popupText = new lang_equipPopUp
                {
                    lang_DamagePerSecond = langEntriesDict["DamagePerSecond"],
                    lang_reloadTime = langEntriesDict["reloadTime"],
                    lang_range = langEntriesDict["range"],
                    lang_Speed = langEntriesDict["Speed"],
                    lang_rangeModifier = langEntriesDict["rangeModifier"],
                    lang_effectiveness = langEntriesDict["effectiveness"],
                    lang_maxTargets = langEntriesDict["maxTargets"],
                    lang_shieldStrength = langEntriesDict["shieldStrength"],
                    lang_DamageReduction = langEntriesDict["DamageReduction"],
                    lang_civilianDamage = langEntriesDict["civilianDamage"]
                };
            return popupText;
        }

        /// <summary>
        /// Takes the language from the caller instead of GameData.Language, so the name can be
        /// produced for a language other than the current one. GetColonyFleetName reads the
        /// ColonyFleet key from the same InitialFleets section.
        /// </summary>
        public static string GetScoutFleetName(string language)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["InitialFleets"].LanguageList;
            return langEntriesDict["ScoutFleet"];
        }
        public static string GetColonyFleetName(string language)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["InitialFleets"].LanguageList;
            return langEntriesDict["ColonyFleet"];
        }

        /// <summary>
        /// Joins the fleet-destination tooltip from the LANG_BUILDWINDOW form sheet and the cancel
        /// hint from LANG_General with a newline, so the text spans two lines. Both parts use the
        /// current language.
        /// </summary>
        public static string getFindFleetStarMapModeText()
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.FormSheets["LANG_BUILDWINDOW"], GameData.Language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["Tooltips"].LanguageList;
            return langEntriesDict["FindDestionationFleet"] + "\n" + getPressESCToCancel();
        }

        /// <summary>
        /// Both star-map mode texts share this hint, which is always read in the current language
        /// from the Dialog section.
        /// </summary>
        public static string getPressESCToCancel()
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], GameData.Language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["Dialog"].LanguageList;
            return langEntriesDict["pressESCtoCancel"];
        }

        /// <summary>
        /// Uses the same two-line layout as getFindFleetStarMapModeText, with the FindBuildSite
        /// tooltip on the first line and the cancel hint on the second.
        /// </summary>
        public static string getFindSystemStarMapModeText()
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.FormSheets["LANG_BUILDWINDOW"], GameData.Language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["Tooltips"].LanguageList;
            return langEntriesDict["FindBuildSite"] + "\n" + getPressESCToCancel();
        }

        /// <summary>
        /// Reads the Scout key from InitialDesigns. GetSmallCononyShipDesignName and
        /// GetLargeCononyShipDesignName read SmallColony and LargeColony from the same section,
        /// each in the language the caller passes.
        /// </summary>
        public static string GetScoutDesignName(string language)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["InitialDesigns"].LanguageList;
            return langEntriesDict["Scout"];
        }

        public static string GetSmallCononyShipDesignName(string language)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["InitialDesigns"].LanguageList;
            return langEntriesDict["SmallColony"];
        }

        public static string GetLargeCononyShipDesignName(string language)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["InitialDesigns"].LanguageList;
            return langEntriesDict["LargeColony"];
        }

        /// <summary>
        /// GetYesText, GetNoText and GetOkText read the lowercase keys yes, no and ok from the
        /// Dialog section in the language passed in.
        /// </summary>
        public static string GetYesText(string language)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["Dialog"].LanguageList;
            return langEntriesDict["yes"];
        }

        public static string GetNoText(string language)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["Dialog"].LanguageList;
            return langEntriesDict["no"];
        }

        public static string GetOkText(string language)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["Dialog"].LanguageList;
            return langEntriesDict["ok"];
        }


        /// <summary>
        /// Both exit texts come from the Exit section, under the keys ExitGame and ExitToMenu.
        /// </summary>
        public static string getExitGameText(string language)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["Exit"].LanguageList;
            return langEntriesDict["ExitGame"];
        }
        
        public static string getExittoMenuText(string language)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["Exit"].LanguageList;
            return langEntriesDict["ExitToMenu"];
        }
        
        /// <summary>
        /// Each hull class maps to a key with the same name in the HullClass_name section of
        /// LANG_SHIPS. getShortHullClassName uses identical keys in HullClass_shortName, so a new
        /// hull class needs a case and an entry in both.
        /// </summary>
        public static string getHullClassName(HullClasses hullClass, string language)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_SHIPS"], language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["HullClass_name"].LanguageList;
            switch (hullClass)
            {
                case HullClasses.Scout:
                    return langEntriesDict["Scout"];
                case HullClasses.Patrol:
                    return langEntriesDict["Patrol"];
                case HullClasses.Frigate:
                    return langEntriesDict["Frigate"];
                case HullClasses.Destroyer:
                    return langEntriesDict["Destroyer"];
                case HullClasses.Cruiser:
                    return langEntriesDict["Cruiser"];
                case HullClasses.Battleship:
                    return langEntriesDict["Battleship"];
                case HullClasses.Colonyship:
                    return langEntriesDict["Colonyship"];
                case HullClasses.Starbase:
                    return langEntriesDict["Starbase"];
                // A hull class without a case yields an empty string rather than an exception.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Reads both texts from one load of the Dialog section in the current language and hands
        /// them back through the out parameters.
        /// </summary>
        public static void getDialogConnectionLostSwitchSinglePlayer(out string headLine, out string description)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], GameData.Language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["Dialog"].LanguageList;

            //get texts
            headLine = langEntriesDict["ConnectionLostSwithSingle_Head"];
            description = langEntriesDict["ConnectionLostSwithSingle_Describ"];
        }

        /// <summary>
        /// Uses the same mapping as getHullClassName but reads from the HullClass_shortName
        /// section, and a class without a case also gives an empty string.
        /// </summary>
        public static string getShortHullClassName(HullClasses hullClass, string language)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_SHIPS"], language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["HullClass_shortName"].LanguageList;
            switch (hullClass)
            {
                case HullClasses.Scout:
                    return langEntriesDict["Scout"];
                case HullClasses.Patrol:
                    return langEntriesDict["Patrol"];
                case HullClasses.Frigate:
                    return langEntriesDict["Frigate"];
                case HullClasses.Destroyer:
                    return langEntriesDict["Destroyer"];
                case HullClasses.Cruiser:
                    return langEntriesDict["Cruiser"];
                case HullClasses.Battleship:
                    return langEntriesDict["Battleship"];
                case HullClasses.Colonyship:
                    return langEntriesDict["Colonyship"];
                case HullClasses.Starbase:
                    return langEntriesDict["Starbase"];
                default:
                    return "";
            }
        }
        
        /// <summary>
        /// EngineSize.None returns an empty string without any lookup. Every other value uses its
        /// member name as the key in EngineSizeNames, so each such member needs an entry there.
        /// </summary>
        public static string getEngineSizeName(EngineSize engineSize)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], GameData.Language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["EngineSizeNames"].LanguageList;
            return engineSize == EngineSize.None ? "" : langEntriesDict[engineSize.ToString()];
        }

        /// <summary>
        /// Uses the HullPlaceType member name as the key in EquipmentSlots with no special case, so
        /// every member that reaches here needs an entry.
        /// </summary>
        public static string getSlotTypeName(HullPlaceType placeType)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], GameData.Language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["EquipmentSlots"].LanguageList;
            return langEntriesDict[placeType.ToString()];
        }

        /// <summary>
        /// Unlike the other switch lookups, a fleet order without a case throws an Exception
        /// instead of returning an empty string. Adding a FleetOrders member therefore needs a case
        /// here before its name can be shown.
        /// </summary>
        public static string getFleetOrderName(FleetOrders fleetOrder, string language)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["FleetOrders"].LanguageList;
            switch (fleetOrder)
            {
                case FleetOrders.MoveTo:
                    return langEntriesDict["MoveTo"];
                case FleetOrders.Explore:
                    return langEntriesDict["Explore"];
                case FleetOrders.Eliminate:
                    return langEntriesDict["Eliminate"];
                case FleetOrders.Patrol:
                    return langEntriesDict["Patrol"];
                case FleetOrders.Invade:
                    return langEntriesDict["Invade"];
                case FleetOrders.Intercept:
                    return langEntriesDict["Intercept"];
                case FleetOrders.Colonize:
                    return langEntriesDict["Colonize"];
                case FleetOrders.Repair:
                    return langEntriesDict["Repair"];
                case FleetOrders.OrbitalBombardment:
                    return langEntriesDict["OrbitalBombardment"];
                default:
                    throw new Exception("Unknown fleet order name");
            }
        }

        /// <summary>
        /// Each SystemProperties member maps to a key with the same name, and a value without a
        /// case returns an empty string.
        /// </summary>
        public static string getSystemProperty(SystemProperties systemProperty, string language)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["SystemProperties"].LanguageList;
            switch (systemProperty)
            {
                case SystemProperties.farms:
                    return langEntriesDict["farms"];
                case SystemProperties.mines:
                    return langEntriesDict["mines"];
                case SystemProperties.shipYards:
                    return langEntriesDict["shipYards"];
                case SystemProperties.tradePorts:
                    return langEntriesDict["tradePorts"];
                case SystemProperties.biospheres:
                    return langEntriesDict["biospheres"];
                case SystemProperties.population:
                    return langEntriesDict["population"];
                default:
                    return "";
            }
        }


        /// <summary>
        /// Returns the planetary defense mouse-over texts, keyed by member name in the
        /// PlanetaryDefense section and always in the current language.
        /// </summary>
        public static string GetPlanetaryDefenseMouseOvers(PlanetaryDefenseMouseOver mouseOver)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], GameData.Language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["PlanetaryDefense"].LanguageList;
            return langEntriesDict[mouseOver.ToString()];
        }
        
        public static string GetDiploPupupText(DiplomacyPopupText mouseOver)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], GameData.Language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["DiplomacyPopupText"].LanguageList;
            return langEntriesDict[mouseOver.ToString()];
        }
        /// <summary>
        /// Resources member names are the keys, so SciPoints reads the key 'SciPoints' from
        /// ResourceNames.
        /// </summary>
        public static string GetResourceName(Resources resource)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], GameData.Language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["ResourceNames"].LanguageList;
            return langEntriesDict[resource.ToString()];
        }
        public static string GetCommonButtonName(CommonButton button)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], GameData.Language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["CommonButtons"].LanguageList;
            return langEntriesDict[button.ToString()];
        }

        public static string GetDefaults(Defaults defaults)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], GameData.Language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["Defaults"].LanguageList;
            return langEntriesDict[defaults.ToString()];
        }

        /// <summary>
        /// The keys copy the SystemTypes member names exactly, Aggriculture included. A type
        /// without a case returns an empty string.
        /// </summary>
        public static string getSystemType(SystemTypes systemType, string language)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["SystemTypes"].LanguageList;
            switch (systemType)
            {
                case SystemTypes.Outpost:
                    return langEntriesDict["Outpost"];
                case SystemTypes.Aggriculture:
                    return langEntriesDict["Aggriculture"];
                case SystemTypes.Mining:
                    return langEntriesDict["Mining"];
                case SystemTypes.Construction:
                    return langEntriesDict["Construction"];
                case SystemTypes.Fortress:
                    return langEntriesDict["Fortress"];
                case SystemTypes.Trade:
                    return langEntriesDict["Trade"];
                case SystemTypes.Metropolis:
                    return langEntriesDict["Metropolis"];
                case SystemTypes.Capital:
                    return langEntriesDict["Capital"];
                case SystemTypes.SecondCapital:
                    return langEntriesDict["SecondCapital"];
                default:
                    return "";
            }
        }

        /// <summary>
        /// Role names come from ShipRoles, and getShipRoleDescription uses the same ten keys in
        /// ShipRoleDescriptions. A role missing from either switch returns an empty string there.
        /// </summary>
        public static string getShipRole(Role role, string language)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["ShipRoles"].LanguageList;

            switch (role)
            {
                case Role.Hunter:
                    return langEntriesDict["Hunter"];
                case Role.Wolf:
                    return langEntriesDict["Wolf"];
                case Role.Surgeon:
                    return langEntriesDict["Surgeon"];
                case Role.Sniper:
                    return langEntriesDict["Sniper"];
                case Role.Guardian:
                    return langEntriesDict["Guardian"];
                case Role.EWForward:
                    return langEntriesDict["EWForward"];
                case Role.EWDefensive:
                    return langEntriesDict["EWDefensive"];
                case Role.Starbase:
                    return langEntriesDict["Starbase"];
                case Role.Unarmed:
                    return langEntriesDict["Unarmed"];
                case Role.Custom:
                    return langEntriesDict["Custom"];
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns the longer role texts from ShipRoleDescriptions, keyed exactly like getShipRole.
        /// </summary>
        public static string getShipRoleDescription(Role role, string language)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["ShipRoleDescriptions"].LanguageList;

            switch (role)
            {
                case Role.Hunter:
                    return langEntriesDict["Hunter"];
                case Role.Wolf:
                    return langEntriesDict["Wolf"];
                case Role.Surgeon:
                    return langEntriesDict["Surgeon"];
                case Role.Sniper:
                    return langEntriesDict["Sniper"];
                case Role.Guardian:
                    return langEntriesDict["Guardian"];
                case Role.EWForward:
                    return langEntriesDict["EWForward"];
                case Role.EWDefensive:
                    return langEntriesDict["EWDefensive"];
                case Role.Starbase:
                    return langEntriesDict["Starbase"];
                case Role.Unarmed:
                    return langEntriesDict["Unarmed"];
                case Role.Custom:
                    return langEntriesDict["Custom"];
                default:
                    return "";
            }
        }

        /// <summary>
        /// Every ScienceProperty member name is a key in ScienceProperties, and these labels are
        /// read only in the current language.
        /// </summary>
        public static string GetSciencePropertyName(ScienceProperty property)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], GameData.Language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["ScienceProperties"].LanguageList;
            return langEntriesDict[property.ToString()];
        }

        /// <summary>
        /// Reads the LANG_SciAreas sheet rather than LANG_General, and each area maps to a key with
        /// the same name in the area_name section.
        /// </summary>
        public static string getScienceAreaName(Sci_Areas sciArea, string language)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_SciAreas"], language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["area_name"].LanguageList;
            switch (sciArea)
            {
                case Sci_Areas.Systems :
                    return langEntriesDict["Systems"];
                case Sci_Areas.Leaders :
                    return langEntriesDict["Leaders"];
                case Sci_Areas.PlanetaryDefense :
                    return langEntriesDict["PlanetaryDefense"];
                case Sci_Areas.HullEquipment :
                    return langEntriesDict["HullEquipment"];
                case Sci_Areas.Engines :
                    return langEntriesDict["Engines"];
                case Sci_Areas.Electronics :
                    return langEntriesDict["Electronics"];
                case Sci_Areas.Shields :
                    return langEntriesDict["Shields"];
                case Sci_Areas.EnergyWeapons :
                    return langEntriesDict["EnergyWeapons"];
                case Sci_Areas.PlasmaWeapons :
                    return langEntriesDict["PlasmaWeapons"];
                case Sci_Areas.AntimatterWeapons :
                    return langEntriesDict["AntimatterWeapons"];
                case Sci_Areas.MissileWeapons :
                    return langEntriesDict["MissileWeapons"];
                case Sci_Areas.PlanetaryWeapons :
                    return langEntriesDict["PlanetaryWeapons"];
            }
            // Reached only for a Sci_Areas value without a case, which gets an empty string.
            return "";
        }


        /// <summary>
        /// The member names start lowercase but the keys start uppercase, so the switch is needed;
        /// ToString would give 'cost' instead of 'Cost'.
        /// </summary>
        public static string getShipDataNames(ShipDataType shipDataType, string language )
        {
            // ReSharper disable once InconsistentNaming
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], language);
            // ReSharper disable once InconsistentNaming
            Dictionary<string, string> langEntriesDict = langSectionsDict["ShipData"].LanguageList;

            switch (shipDataType)
            {
                case ShipDataType.cost :
                    return langEntriesDict["Cost"];
                case ShipDataType.upkeep :
                    return langEntriesDict["Upkeep"];
                case ShipDataType.hullSize :
                    return langEntriesDict["HullSize"];
                case ShipDataType.offensiveStrength :
                    return langEntriesDict["OffensiveStrength"];
                case ShipDataType.defensiveStrength :
                    return langEntriesDict["DefensiveStrength"];
                case ShipDataType.electronicStrength :
                    return langEntriesDict["ElectronicStrength"];
                case ShipDataType.hitPoints :
                    return langEntriesDict["HitPoints"];
                case ShipDataType.interstellarSpeed :
                    return langEntriesDict["InterstellarSpeed"];
                case ShipDataType.range :
                    return langEntriesDict["Range"];
                case ShipDataType.combatSpeed :
                    return langEntriesDict["CombatSpeed"];
                default:
                    return langEntriesDict[""];
            }
        }

        /// <summary>
        /// Position names come from ConfigLeaders rather than a language sheet, so no language is
        /// passed or loaded.
        /// </summary>
        public static string getLeaderPositionNames(LeaderPositions leaderPosition)
        {
            return ConfigLeaders.Positions[leaderPosition].Name;
        }

        /// <summary>
        /// Indexes StatNames with the numeric value of the Sci_Leaders member, so the enum order
        /// must line up with the order of StatNames, and a value past its end throws.
        /// </summary>
        public static string getLeaderStatNames(Sci_Leaders leaderStat)
        {
            return ConfigLeaders.StatNames[(int)leaderStat];
        }


        /// <summary>
        /// Maps each attitude to a key in the Attitudes section. The keys for War and Hostile are
        /// lowercase while the others are capitalized, and each must match the sheet exactly.
        /// </summary>
        public static string getAttitudeNames(Attitude attitude, string language)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["Attitudes"].LanguageList;

            switch (attitude)
            {
                case Attitude.War:
                    return langEntriesDict["war"];
                case Attitude.Hostile:
                    return langEntriesDict["hostile"];
                case Attitude.Neutral:
                    return langEntriesDict["Neutral"];
                case Attitude.Friendly:
                    return langEntriesDict["Friendly"];
                case Attitude.Alliance:
                    return langEntriesDict["Alliance"];
                default:
                    return langEntriesDict[""];
            }
        }



        /// <summary>
        /// Minor races get different labels for the same attitudes, all read from
        /// MinorRaceAttitudes: War reads 'hostile', Hostile reads 'hatefull', Friendly reads
        /// 'Catious' and Alliance reads 'Friendly'.
        /// </summary>
        public static string getMinorRaceAttitudeNames(Attitude attitude, string language)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["MinorRaceAttitudes"].LanguageList;

            switch (attitude)
            {
                case Attitude.War:
                    return langEntriesDict["hostile"];
                case Attitude.Hostile:
                    return langEntriesDict["hatefull"];
                case Attitude.Neutral:
                    return langEntriesDict["Neutral"];
                case Attitude.Friendly:
                    return langEntriesDict["Catious"];
                case Attitude.Alliance:
                    return langEntriesDict["Friendly"];
                default:
                    return langEntriesDict[""];
            }
        }



        /// <summary>
        /// Difficulty names are keyed by DifficultyText member name and always use the current
        /// language.
        /// </summary>
        public static string GetDifficultyName(DifficultyText diff)
        {
            Dictionary<string, SheetSectionLanguage> langSectionsDict = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], GameData.Language);
            Dictionary<string, string> langEntriesDict = langSectionsDict["Difficulties"].LanguageList;
            return langEntriesDict[diff.ToString()];
        }

        /// <summary>
        /// Holds the ten equipment popup labels as one value, so getLangEquipPopUp can fill them
        /// all from a single load of the EquipPopUp section.
        /// </summary>
        public struct lang_equipPopUp
        {
            // ReSharper disable InconsistentNaming
            public string lang_DamagePerSecond;
            public string lang_reloadTime;
            public string lang_range;
            public string lang_Speed;
            public string lang_rangeModifier;
            public string lang_effectiveness;
            public string lang_maxTargets;
            public string lang_shieldStrength;
            public string lang_DamageReduction;
            public string lang_civilianDamage;
            // ReSharper restore InconsistentNaming
        }
    }
}
