/*
 * Runs one AI pass for every computer player. First it updates the shared influence and danger
 * maps once for all players. Then each active AI player that has at least one colonized system
 * goes through cheat bonuses, galaxy resources, diplomacy, strategy, goal-based command
 * allocation, tactical commands and research, in that order. The initialized flag is false only
 * during the first call, which also hands out the one-time first-turn setup.
 */
using System.Collections.Generic;

namespace LostEmpire
{
    class clsAIMain
    {
        /// <summary>
        /// Set to true after the first CalcComputerAI call and never reset by the shown code.
        /// </summary>
        private bool initialized = false;

        void Class_Initialize()
        {

        }

        public void ResetAI()
        {

        }

        public void CalcComputerAI()
        {

            // Both analyses run before the player loop, so every AI player in this pass reads the
            // same maps.
            modInitiate.InfluenceMap.RunInfluenceAnalysis(new NewStarmapStuff.InfluenceMaps.Functions.StrengthFunction(), 0.2f);
            modInitiate.InfluenceMap.RunDangerAnalysis(new NewStarmapStuff.InfluenceMaps.Functions.DangerFunction(), 0.2f);     
            
            foreach (GameLogic.Player computerPlayer in modInitiate.ActivePlayers.Values)
            {
                if (computerPlayer.Active == GameLogic.PlayerType.AI)
                {

                    if (computerPlayer.ColonizedSystems.Count == 0)
                        continue;

                    // Receives false only on the first pass, and for VeryHard that triggers the
                    // one-time science levels.
                    ApplyCheats(computerPlayer, initialized);

                    //at first round, give all colonyships assigned to fleets the colonize task
                    if (!initialized)                     
                    {
                        // Only fleets with at least one Colonyship get the Colonize type, and this
                        // happens only on the first pass.
                        foreach (GameLogic.Fleet fleet in computerPlayer.OwnedFleets.Values)
                        {
                            if (fleet.ClassCount(GameLogic.HullClasses.Colonyship) > 0)
                                fleet.FleetType = GameLogic.FleetType.Colonize;
                        }
                    }

                    AI.AITools.CalcGalaxyResources();

                    AI.DiplomacyAI.CalcDiplomacy(computerPlayer);

                    AI.HighLevelAI.CalculateStrategy(computerPlayer, false);               

                    // The goals are ranked by AnalysisAI and become a list of commands, and
                    // TacticalAI then carries out these commands.
                    List<AI.Commands.ICommand> commands = AI.ResourceAllocation.AllocateResourcesForGoals(computerPlayer, 
                                                                                                           AI.AnalysisAI.GetPrioritizedGoals(computerPlayer));             

                    AI.TacticalAI.DoCommands(computerPlayer, commands);         

                    AI.ResearchAI.ResearchSciences(computerPlayer);
                }
            }

            if (!initialized)
                initialized = true;
        }

        /// <summary>
        /// Each bonus grows with the turn number. On turn 7, for example, Normal adds 70 to each
        /// stock, Hard adds 350 and VeryHard adds 700. Any other difficulty gets no bonus.
        /// </summary>
        public void ApplyCheats(GameLogic.Player player, bool init)
        {
            switch (player.Difficulty)
            {
                case Difficulties.Normal:
                    player.MineralStock += modInitiate.TurnNo * 10;
                    player.CreditsStock += modInitiate.TurnNo * 10;
                    player.FoodStock += modInitiate.TurnNo * 10;
                    player.ScienceTurnBonus += modInitiate.TurnNo * 10;
                    break;
                case Difficulties.Hard:
                    player.MineralStock += modInitiate.TurnNo * 50;
                    player.CreditsStock += modInitiate.TurnNo * 50;
                    player.FoodStock += modInitiate.TurnNo * 50;
                    player.ScienceTurnBonus += modInitiate.TurnNo * 50;
                    break;
                case Difficulties.VeryHard:
                    // Runs only when init is false, which means the first pass. It adds 11 levels
                    // to each of two sciences and 5 levels to each of eight others.
                    if (!init)
                    {
                        for (int i = 0; i < 11; i++)
                        {
                            player.SciHullEquip[GameLogic.Sci_HullEquipment.HullSize].IncreaseLevel(); //Hullsize
                            player.SciEngineTechs[GameLogic.Sci_EngineTechs.HighPressureStorage].IncreaseLevel(); //Fuel
                        }
                        for (int i = 0; i < 5; i++)
                        {
                            player.SciEngines[GameLogic.Sci_Engines.FusionEngine].IncreaseLevel(); //Engine
                            player.SciEngines[GameLogic.Sci_Engines.DuridiumEngine].IncreaseLevel(); //Engine
                            player.SciEnergyWeapons[GameLogic.Sci_EnergyWeapons.LaserBlaster].IncreaseLevel(); //Lasers
                            player.SciAntimatterWeapons[GameLogic.Sci_AntimatterWeapons.AnitmatterBlaster].IncreaseLevel(); //Antimatter
                            player.SciMissileWeapons[GameLogic.Sci_MissileWeapons.SharkRocket].IncreaseLevel(); //Missiles
                            player.SciPlanetaryWeapons[GameLogic.Sci_PlanetaryWeapons.ElectroMagneticRay].IncreaseLevel(); //Planeteweapons
                            player.SciPlasmaWeapons[GameLogic.Sci_PlasmaWeapons.PlasmaBlaster].IncreaseLevel(); //Plasma
                            player.SciPlanetaryDefense[GameLogic.Sci_PlanetaryDefense.PlanetaryMissiles].IncreaseLevel(); //Planetarydefence
                        }
                    }
                    player.MineralStock += modInitiate.TurnNo * 100;
                    player.CreditsStock += modInitiate.TurnNo * 100;
                    player.FoodStock += modInitiate.TurnNo * 100;
                    player.ScienceTurnBonus += modInitiate.TurnNo * 100;
                    break;
                default:
                    break;
            }
        }
    }
}
