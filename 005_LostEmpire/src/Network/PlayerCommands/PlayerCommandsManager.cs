/*
 * Listens to game events in network games and records the changes the local player makes, so they
 * can be handed out as one PlayerCommands package. Each change event is mapped to the object that
 * owns the changed data (a fleet, a planetary system, the player or a leader). If that object
 * belongs to the current player, a fresh snapshot of it goes into the current package. Load and
 * turn-calculation events toggle two flags that suppress recording while the game state is being
 * rebuilt rather than edited by the player. clearAndGetPlayerCommands hands out the collected
 * package and starts a new empty one, which later events then fill.
 */
using System;
using LostEmpire.GameLogic;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.Network.PlayerCommands
{
    class PlayerCommandsManager
    {
        /// <summary>
        /// The package currently being filled. clearAndGetPlayerCommands replaces it with a new
        /// empty one each time it runs.
        /// </summary>
        PlayerCommands commands;

        /// <summary>
        /// True between load_gamedataNetworkStart and load_gamedataNetworkFinish; while it is set,
        /// change events are not recorded.
        /// </summary>
        bool ignoreGameEventsBecauseOfLoad;
        /// <summary>
        /// True between turnCalc_Begin and turnCalc_End, so changes made by the turn calculation
        /// itself are not recorded as player commands.
        /// </summary>
        bool ignoreGameEventsBecauseOfTurnCalc;
        /// <summary>
        /// Creates the first empty package; that call returns null here because no earlier package
        /// exists. Handlers are registered only in network mode, so in any other mode the package
        /// stays empty.
        /// </summary>
        public PlayerCommandsManager()
        {
            clearAndGetPlayerCommands();
            if (GameData.GameMode == GameModes.network)
            {
                // Every change event goes to the same handler, which sorts them by type. An event
                // added to that handler's switch also needs a registration here, or it never
                // arrives.
                GameData.gameEventsManager.Register(GameEvents.fleet_wayPointRemove, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.fleet_wayPointSet, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.fleet_givenOrder, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.ship_newRole, new GameEvent(gameEventsManager_newGameEvent));

                GameData.gameEventsManager.Register(GameEvents.army_SizeChanged, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.army_protectionBonusChanged, new GameEvent(gameEventsManager_newGameEvent));

                GameData.gameEventsManager.Register(GameEvents.planetarySystem_ChangePriority, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.planetarySystem_TypeSelected, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.planetarySystem_TerraformingSet, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.planetaryDefence_planetaryShieldGeneratorBuild, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.planetaryDefence_targetAntiShipWeaponsChanged, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.planetaryDefence_targetArmySizeChanged, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.planetaryDefence_MaximizeArmyChanged, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.planetaryDefence_MaximizeAntiShipWeaponsChanged, new GameEvent(gameEventsManager_newGameEvent));
                
                GameData.gameEventsManager.Register(GameEvents.player_creditDistributionChanged, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.player_foodDistributionChanged, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.player_mineralDistibutionChanged, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.player_fleetIDCounterChanged, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.government_Changed, new GameEvent(gameEventsManager_newGameEvent));

                GameData.gameEventsManager.Register(GameEvents.leader_PositionChanged, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.leader_targetChanged, new GameEvent(gameEventsManager_newGameEvent));
                
                GameData.gameEventsManager.Register(GameEvents.science_IScienceActiveChanged, new GameEvent(gameEventsManager_newGameEvent));
                
                GameData.gameEventsManager.Register(GameEvents.buildQueue_CancelOrder, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.buildQueue_CancelOrdersForFleet, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.buildQueue_CancelOrdersForHullClass, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.buildQueue_NewOrder, new GameEvent(gameEventsManager_newGameEvent));

                GameData.gameEventsManager.Register(GameEvents.fleet_Constructor, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.fleet_KillFleet, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.fleet_shipAdded, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.fleet_shipRemoved, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.fleet_nameChanged, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.hullDesign_designAdded, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.hullDesign_designRemoved, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.hullDesign_designChanged, new GameEvent(gameEventsManager_newGameEvent));
                GameData.gameEventsManager.Register(GameEvents.fleet_positionChanged, new GameEvent(gameEventsManager_newGameEvent));

                GameData.gameEventsManager.Register(GameEvents.diplomacy_PlayerBoughtNegotiation, new GameEvent(gameEventsManager_newGameEvent));
                

                GameData.gameEventsManager.Register(GameEvents.planetarySystem_NameChanged, new GameEvent(gameEventsManager_newGameEvent));
                

                // Load and turn-calculation boundaries go to a separate handler that only flips
                // the ignore flags. These are registered through GameEventsManager.Instance rather
                // than GameData.gameEventsManager.
                GameEventsManager.Instance.Register(GameEvents.load_gamedataNetworkStart, new GameEvent(gameEventsManager_newGameEvent_loadsave));
                GameEventsManager.Instance.Register(GameEvents.load_gamedataNetworkFinish, new GameEvent(gameEventsManager_newGameEvent_loadsave));

                GameEventsManager.Instance.Register(GameEvents.turnCalc_Begin, new GameEvent(gameEventsManager_newGameEvent_loadsave));
                GameEventsManager.Instance.Register(GameEvents.turnCalc_End, new GameEvent(gameEventsManager_newGameEvent_loadsave));
            }
        }

        /// <summary>
        /// Returns the package collected so far and swaps in a new empty one. makeReady runs first,
        /// so the outgoing package carries a copy of the global contact messages. On the first
        /// call, from the constructor, commands is null: nothing is prepared and null is returned.
        /// </summary>
        public PlayerCommands clearAndGetPlayerCommands()
        {
            PlayerCommands commandsToReturn = commands;
            if (commands != null)
            {
                commands.makeReady();
            }
            commands = new PlayerCommands();
            return commandsToReturn;
        }

        /// <summary>
        /// Only sets or clears the flags. Nesting is not counted, so two Start events followed by a
        /// single Finish already clear the load flag.
        /// </summary>
        void gameEventsManager_newGameEvent_loadsave(GameEvents gameEvent, object optionalData)
        {
            switch (gameEvent)
            {
                case GameEvents.load_gamedataNetworkStart:
                    ignoreGameEventsBecauseOfLoad = true;
                    break;
                case GameEvents.load_gamedataNetworkFinish:
                    ignoreGameEventsBecauseOfLoad = false;
                    break;
                case GameEvents.turnCalc_Begin:
                    ignoreGameEventsBecauseOfTurnCalc = true;
                    break;
                case GameEvents.turnCalc_End:
                    ignoreGameEventsBecauseOfTurnCalc = false;
                    break;
            }
        }

        

        /// <summary>
        /// Turns one change event into a snapshot of the object that owns the changed data.
        /// optionalData carries the event's subject, and its expected type depends on the event.
        /// For example, a ship_newRole event carries a Ship; its OwnerFleetID indexes
        /// modInitiate.Fleets, and that fleet is stored again. A subject of the wrong type becomes
        /// null through the as-cast, and the following member access throws.
        /// </summary>
        void gameEventsManager_newGameEvent(GameEvents gameEvent, object optionalData)
        {
            // Changes made while loading or during a turn calculation are not player input, so
            // they are dropped.
            if (ignoreGameEventsBecauseOfLoad || ignoreGameEventsBecauseOfTurnCalc)
            {
                return;
            }

            Fleet fleet;
            PlanetarySystem system;
            Player player;
            Leader leader;
            Ship ship;
            int fleetID;
            Army army;
            HullDesign design;
            PlanetaryDefense planetaryDefense;
            BuildQueue buildQueue;
            Government gov;
            switch (gameEvent)
            {
                // Both leader events carry the Leader itself as optionalData.
                case GameEvents.leader_PositionChanged:
                case GameEvents.leader_targetChanged:
                    leader = optionalData as Leader;
                    callLeaderChanged(leader);
                    break;

                // These events change only the fleet, so the whole fleet is stored again.
                case GameEvents.fleet_wayPointSet:
                case GameEvents.fleet_wayPointRemove:
                case GameEvents.fleet_givenOrder:
                case GameEvents.fleet_shipAdded:
                case GameEvents.fleet_shipRemoved:
                case GameEvents.fleet_positionChanged:
                case GameEvents.fleet_nameChanged:
                    callFleetChanged(optionalData as Fleet);
                    break;
                // Creation and destruction are recorded through their own calls, FleetCreated and
                // FleetDestroyed, separately from ordinary changes.
                case GameEvents.fleet_Constructor:
                    callFleetCreated(optionalData as Fleet);
                    break;
                case GameEvents.fleet_KillFleet:
                    callFleetKilled(optionalData as Fleet);
                    break;
                case GameEvents.ship_newRole:
                    ship = optionalData as Ship;
                    fleetID = ship.OwnerFleetID;
                    fleet = modInitiate.Fleets[fleetID];
                    callFleetChanged(fleet);
                    break;
                // An army is stationed either on a planet or in a fleet. PositionType chooses
                // which, and PositionID indexes modInitiate.Stars or modInitiate.Fleets
                // accordingly. Any other position type records nothing.
                case GameEvents.army_SizeChanged:
                case GameEvents.army_protectionBonusChanged:
                    army = optionalData as Army;
                    switch (army.PositionType)
                    {
                        case Army.PositionTypes.planet:
                            system = modInitiate.Stars[army.PositionID];
                            callPlanetChanged(system);
                            break;
                        case Army.PositionTypes.fleet:
                            fleet = modInitiate.Fleets[army.PositionID];
                            callFleetChanged(fleet);
                            break;
                        default:
                            break;
                    }
                    break;
                // Hull designs belong to a player, so adding, removing or changing a design stores
                // the owning player again.
                case GameEvents.hullDesign_designAdded:
                case GameEvents.hullDesign_designRemoved:
                case GameEvents.hullDesign_designChanged:
                    design = optionalData as HullDesign;
                    player = design.Owner;
                    callPlayerChanged(player);
                    break;
                // For these events, optionalData is the planetary system itself.
                case GameEvents.planetarySystem_TypeSelected:
                case GameEvents.planetarySystem_ChangePriority:
                case GameEvents.planetarySystem_TerraformingSet:
                case GameEvents.planetarySystem_NameChanged:
                    system = optionalData as PlanetarySystem;
                    callPlanetChanged(system);
                    break;
                // Defence settings are stored as part of their system, which is reached through
                // OwningSystem.
                case GameEvents.planetaryDefence_targetArmySizeChanged:
                case GameEvents.planetaryDefence_targetAntiShipWeaponsChanged:
                case GameEvents.planetaryDefence_planetaryShieldGeneratorBuild:
                case GameEvents.planetaryDefence_MaximizeArmyChanged:
                case GameEvents.planetaryDefence_MaximizeAntiShipWeaponsChanged:
                    planetaryDefense = optionalData as PlanetaryDefense;
                    system = planetaryDefense.OwningSystem;
                    callPlanetChanged(system);
                    break;
                // These events carry the Player whose distributions, fleet ID counter or
                // negotiation state changed.
                case GameEvents.player_creditDistributionChanged:
                case GameEvents.player_mineralDistibutionChanged:
                case GameEvents.player_foodDistributionChanged:
                case GameEvents.player_fleetIDCounterChanged:
                case GameEvents.diplomacy_PlayerBoughtNegotiation:
                    player = optionalData as Player;
                    callPlayerChanged(player);
                    break;
                // Government events carry the Government object; its Owner is the player that gets
                // stored.
                case GameEvents.government_Changed:
                    gov = optionalData as Government;
                    player = gov.Owner;
                    callPlayerChanged(player);
                    break;
                // optionalData is not read here; the current player is stored directly.
                case GameEvents.science_IScienceActiveChanged:
                    callPlayerChanged(modInitiate.CurrentPlayer);
                    break;
                // Build queue changes are stored with the system that hosts the queue, reached
                // through AtSystem.
                case GameEvents.buildQueue_NewOrder:
                case GameEvents.buildQueue_CancelOrder:
                case GameEvents.buildQueue_CancelOrdersForFleet:
                case GameEvents.buildQueue_CancelOrdersForHullClass:
                    buildQueue = optionalData as BuildQueue;
                    callPlanetChanged(buildQueue.AtSystem);
                    break;                
                default:
                    break;
            }
        }

        /// <summary>
        /// Like the other call helpers, this records only objects owned by
        /// modInitiate.CurrentPlayerID; changes to other players' fleets stay out of the package.
        /// </summary>
        void callFleetKilled(Fleet fleet)
        {
            if (fleet.ownerID == modInitiate.CurrentPlayerID)
            {
                commands.fleetDataObject.FleetDestroyed(fleet);
            }
        }

        /// <summary>
        /// A new fleet owned by the local player is registered as created rather than as changed.
        /// </summary>
        void callFleetCreated(Fleet fleet)
        {
            if (fleet.ownerID == modInitiate.CurrentPlayerID)
            {
                commands.fleetDataObject.FleetCreated(fleet);
            }
        }

        /// <summary>
        /// Fleets of other players are ignored; for the local player's fleet, the fleet object
        /// records the change.
        /// </summary>
        void callFleetChanged(Fleet fleet)
        {
            if (fleet.ownerID == modInitiate.CurrentPlayerID)
            {
                commands.fleetDataObject.FleetChanged(fleet);
            }
        }

        /// <summary>
        /// Compares the player's Index with CurrentPlayerID. A design or government event for a
        /// rival player is therefore dropped here.
        /// </summary>
        void callPlayerChanged(Player player)
        {
            if (player.Index == modInitiate.CurrentPlayerID)
            {
                commands.playerDataObject.PlayerChanged(player);
            }
        }

        /// <summary>
        /// Leaders are matched by OwnerID against the local player.
        /// </summary>
        void callLeaderChanged(Leader leader)
        {
            if (leader.OwnerID == modInitiate.CurrentPlayerID)
            {
                commands.leaderDataObject.LeaderChanged(leader);
            }
        }

        /// <summary>
        /// Systems owned by other players are skipped, even if a build queue or defence event on
        /// them was raised.
        /// </summary>
        void callPlanetChanged(PlanetarySystem system)
        {
            if (system.OwnerID == modInitiate.CurrentPlayerID)
            {
                commands.planetaryDataObject.PlanetChanged(system);
            }
        }


    }
}
