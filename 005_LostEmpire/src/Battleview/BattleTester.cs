/*
 * Runs repeated randomized battles between two players and writes a text summary of them. Each
 * test gives both fleets' owners a random race, fills the defender and attacker fleets with 1 to
 * 19 random ships each, and passes them to the battle calculator. It then stores a Report built
 * from the recorder's defender and attacker info, saves every fifth recording, and empties the
 * fleets for the next round. CreateTextFile writes every stored report through SaveReport and
 * WritePlayerInfo. If DoTests has not run, the file is created empty. Reports pile up across
 * DoTests calls.
 */
using System;
using System.Collections.Generic;
using LostEmpire.GameLogic;
using LostEmpire.NewStarmapStuff;
using System.IO;
using LostEmpire.NewForms;

namespace LostEmpire.Battleview
{
    class BattleTester
    {
        private static int fleetIndexer = 10;
        Random random;

        /// <summary>
        /// Holds one battle's outcome together with the recorder's summaries of both sides, for the
        /// text file written later.
        /// </summary>
        public class Report
        {
            BattleResult result;
            BattleRecorder.PlayerInfo defender;
            BattleRecorder.PlayerInfo attacker;

            public BattleResult Result
            {
                get { return result; }
                set { result = value; }
            }

            public BattleRecorder.PlayerInfo Defender
            {
                get { return defender; }
                set { defender = value; }
            }

            public BattleRecorder.PlayerInfo Attacker
            {
                get { return attacker; }
                set { attacker = value; }
            }

            public Report(BattleResult result, BattleRecorder.PlayerInfo defender, BattleRecorder.PlayerInfo attacker)
            {
                this.result = result;
                this.defender = defender;
                this.attacker = attacker;
            }
        }

        Player defender;
        Player attacker;
        BattleCalculator battleCalulator;
        List<Report> battleReports;

        public BattleTester(Player defender, Player attacker, BattleCalculator battleCalulator) 
        {
            // Seeded from the clock's tick count cast to int, so each tester instance produces a
            // different series of battles.
            this.random = new Random((int) DateTime.Now.Ticks);
            this.defender = defender;
            this.attacker = attacker;
            this.battleCalulator = battleCalulator;
            battleReports = new List<Report>();
        }

        /// <summary>
        /// The two Fleet objects are made once and reused for every test. When numberOfTests is 0
        /// or less, the loop runs no battle and adds no report.
        /// </summary>
        public void DoTests(int numberOfTests, string path)
        {
            Fleet f1 = new Fleet(defender.Index);
            Fleet f2 = new Fleet(attacker.Index);

            fleetIndexer += 2;
            
            Ship ship;
            for (int i = 0; i < numberOfTests; i++)
            {                
                // Random.Next(0, 6) returns 0 to 5, and that number is cast to Race.
                f1.Owner.Race = (Race)random.Next(0, 6);               
                f2.Owner.Race = (Race)random.Next(0, 6);

                // The upper bound of Random.Next is exclusive, so each side gets between 1 and 19
                // ships.
                int n = random.Next(1, 20);
                for (int j = 0; j < n; j++)
                {
                    ship = CreateRandomShip(defender);                  
                    f1.AddShip(ship);
                }
                n = random.Next(1, 20);
                for (int j = 0; j < n; j++)
                {
                    ship = CreateRandomShip(attacker);                   
                    f2.AddShip(ship);
                }

                BattleRecorder bs;
                GroundBattle gb;
                // The recorder returned through bs supplies the defender and attacker summaries
                // stored in the report.
                BattleResult result = battleCalulator.CalculateBattle(null, f1, f2, false, out bs, out gb);
                Report report = new Report(result, bs.Defender, bs.Attacker);
                battleReports.Add(report);

                // n is reused here as the one-based battle number for both the save name and the
                // console line.
                n = i + 1;
                // When i is 0, 5, 10 and so on, battles 1, 6 and 11 are saved. The path is joined
                // directly to "Battle" + n, so it needs its own trailing separator; for example
                // "out\" gives "out\Battle6".
                if (i % 5 == 0)
                {
                    bs.Save(path + "Battle" + n);                  
                }                             
                
                // Clearing both fleets keeps each test's ships from being added to the next
                // battle.
                f1.RemoveAllShips();
                f2.RemoveAllShips();
                Console.WriteLine("Battle #" + n + " finished");
            }
        }

        public void CreateTextFile(string fileName)
        {
            StreamWriter file = File.CreateText(fileName);
            // Battles are numbered from 1 in the order they were run.
            for (int i = 0; i < battleReports.Count; i++)
            {
                SaveReport(file, battleReports[i], i + 1);
            }
            file.Close();
        }

        private Ship CreateRandomShip(Player owner)
        {
            // The hull class is 0 to 7, each equipment count is 0 to 5, and the role is 0 to 8.
            // The role is then forced to Starbase when the hull is a starbase.
            HullClasses hullClass = (HullClasses)random.Next(0, 8);  
            HullDesign design = new HullDesign(hullClass, owner.Index);
            design.Name = hullClass.ToString();
            
            foreach (Equipment equipment in design.AllEquipment.Values)
            {
                equipment.NumberOfItemsInstalled = random.Next(0, 6);               
            }

            Ship ship = new Ship(design, owner.Index);

            ship.Role = (Role)random.Next(0, 9);
            if (hullClass == HullClasses.Starbase)
                ship.Role = Role.Starbase;

            return ship;
        }

        internal void SaveReport(StreamWriter file, Report report, int battleNo)
        {
            file.WriteLine("--------------------------------------------------------------------------------------");
            file.WriteLine("-------------------------------Battle # " + battleNo + "-------------------------------");
            file.WriteLine("--------------------------------------------------------------------------------------");
            file.WriteLine(report.Defender.Race + " vs " + report.Attacker.Race + "   -  Result : " + report.Result);
            file.WriteLine("--------------------------------------------------------------------------------------");

            file.WriteLine("Defending fleet:");
            WritePlayerInfo(file, report.Defender);
            
            file.WriteLine("Attacking fleet:");
                        
            WritePlayerInfo(file, report.Attacker);

            file.WriteLine("--------------------------------------------------------------------------------------");
            file.WriteLine("");
        }

        /// <summary>
        /// Walks the hull-class slots by index and casts each index to HullClasses for its label. A
        /// class that began with 5 ships and kept 3 prints its name followed by ": 3/5". Classes
        /// with no ships before the battle are skipped.
        /// </summary>
        private void WritePlayerInfo(StreamWriter file, BattleRecorder.PlayerInfo player)
        {       

            for (int i = 0; i < player.ShipClassInfo.Length; i++)
            {
                BattleRecorder.PlayerInfo.HullClassInfo info = player.ShipClassInfo[i];               
                if (info.CountBeforeBattle > 0)
                {
                    string bestWeaponsName = "";                    
                    // Only entries with a SortNumber above 0 are appended, each as " name:number".
                    // If none qualify, the line shows just its label.
                    foreach (BattleRecorder.PlayerInfo.HullClassInfo.ScienceInfo science in info.BestWeapons)
                    {
                        if (science.SortNumber > 0)
                        {
                            bestWeaponsName += " " + science.Name + ":" + science.SortNumber;
                        }
                    }

                    string bestEquipmentName = "";                    
                    foreach (BattleRecorder.PlayerInfo.HullClassInfo.ScienceInfo science in info.BestEquipment)
                    {
                        if (science.SortNumber > 0)
                        {
                            bestEquipmentName += " " + science.Name + ":" + science.SortNumber;
                        }
                    }

                    string bestElectronicsName = "";
                    foreach (BattleRecorder.PlayerInfo.HullClassInfo.ScienceInfo science in info.BestElectronics)
                    {
                        if (science.SortNumber > 0)
                        {
                            bestElectronicsName += " " + science.Name + ":" + science.SortNumber;
                        }
                    }

                    file.WriteLine((HullClasses)i + ": " + info.CountAfterBattle + "/" + info.CountBeforeBattle);
                    file.WriteLine("Best weapons:" + bestWeaponsName);
                    file.WriteLine("Best equipment:" +  bestEquipmentName);
                    file.WriteLine("Best electronics:" + bestElectronicsName);
                    file.WriteLine("");                   
                }              
            }             
        }
    }
}
