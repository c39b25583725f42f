/*
 * Builds the game's static state from sheets made in code rather than read from workbooks.
 * MakeSheet lays out sections in the shape the game's sheet readers take, and Sciences<T> and
 * Columns supply each section's row names and per-row column values. New hands those sheets to the
 * game's own loaders, resets the global collections, and makes one human player with a colonized
 * capital. Design adds a destroyer to that player, so it needs New to have run first.
 */
using System;
using System.Collections.Generic;
using ExcelLoader;
using LostEmpire;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Science;
using Microsoft.DirectX;
using QiHe.CodeLib;
using QiHe.Office.Excel;
using Xunit;

namespace Tests.LostEmpire
{
    // The game keeps its state in statics: these tests run by themselves, after the others.
    [CollectionDefinition("Game", DisableParallelization = true)]
    public class GameCollection { }

    // A small game made in code as modInitiate.ModInitiateLoad and a new game leave it: the science,
    // hull class, government and leader rows the rules read, one human empire and one colony.
    internal static class Game
    {
        /// <summary>
        /// Source of science ids. New resets it to 0, and every Sciences&lt;T&gt; section draws
        /// from it, so ids are distinct across all sheets of one game and follow the order in which
        /// the sections are built.
        /// </summary>
        static int nextId;

        // One sheet; each section is its name, its row names, and its columns with a value per row.
        internal static Sheet MakeSheet(string name, params (string Section, IEnumerable<string> Rows, Dictionary<string, Func<string, string>> Columns)[] sections)
        {
            var ws = new Worksheet { Name = name };
            int row = 0;
            // Writes one cell and widens the sheet's recorded bounds to include it.
            void Put(int r, int c, string v)
            {
                ws.Cells[new Pair<int, int>(r, c)] = new Cell(v);
                ws.MaxRowIndex = Math.Max(ws.MaxRowIndex, r);
                ws.MaxColIndex = Math.Max(ws.MaxColIndex, c);
            }
            // Each section is a header row, then one row per row name, then a blank row. The
            // header holds the section name in column 0, "key" in column 1 and the column names
            // from column 2; each data row holds its name in column 1 and the values from column
            // 2. For example, section "S" with row "x" and column cost=5 fills rows 0 and 1, and
            // the next section starts at row 3.
            foreach (var section in sections)
            {
                Put(row, 0, section.Section);
                Put(row, 1, "key");
                int c = 2;
                // A Dictionary's Keys and Values enumerate in the same order, so each header lines
                // up with the values written under it.
                foreach (string column in section.Columns.Keys) Put(row, c++, column);
                row++;
                foreach (string r in section.Rows)
                {
                    Put(row, 1, r);
                    c = 2;
                    // Each column's function receives the row name, which lets a value depend on
                    // the row.
                    foreach (var column in section.Columns.Values) Put(row, c++, column(r));
                    row++;
                }
                row++;
            }
            return new Sheet(ws);
        }

        static (string, IEnumerable<string>, Dictionary<string, Func<string, string>>) Sciences<T>(string section, string slot)
        {
            var columns = new Dictionary<string, Func<string, string>>();
            foreach (var pair in new[] {
                ("area level", "0"), ("cost", "100"), ("description", "-"), ("icon", "-"), ("locked", "0"),
                ("mineral cost", "10"), ("slot type", slot), ("effect", "-"), ("damage", "1"), ("damage inc.", "0"),
                ("reload", "1"), ("range", "1"), ("speed", "10"), ("speed inc.", "0"), ("size", "Small"),
                ("effectiveness", "1"), ("effectiveness inc.", "0"), ("statName", "-"), ("shield strength", "1"),
                ("shield inc.", "0"), ("damage reduction", "0"), ("damage reduction inc.", "0"), ("targets", "1"),
                ("targetType", "Enemy"), ("effectType", "IncreaseChanceToHit"), ("civilian dmg", "0") })
            {
                // The foreach variable is fresh on each pass, so each column's lambda returns its
                // own default rather than the last one.
                columns[pair.Item1] = r => pair.Item2;
            }
            columns["name"] = r => r;
            // Called once per row as MakeSheet writes it, so every science row gets a new id.
            columns["id"] = r => (nextId++).ToString();
            // One row per name of the enum T.
            return (section, Enum.GetNames(typeof(T)), columns);
        }

        static Dictionary<string, Func<string, string>> Columns(params (string Name, Func<string, string> Value)[] columns)
        {
            var d = new Dictionary<string, Func<string, string>>();
            foreach (var c in columns) d[c.Name] = c.Value;
            return d;
        }

        // Governments: HiveMind changes nothing; GalacticEmpire grows food by up to 20% (a benefit,
        // it grows in) and makes ships 10% dearer (a drawback, at once).
        static Sheet Admin()
        {
            var govColumns = Columns(("name", r => r), ("description", r => r));
            // Every government column holds "0".
            foreach (string g in Enum.GetNames(typeof(Governments))) govColumns[g] = r => "0";
            // Only GalacticEmpire has modifier values; the other governments' columns are empty
            // strings.
            var modColumns = Columns(("name", r => r), ("description", r => r), ("green", r => r == "FoodProduction" ? "1" : "0"),
                ("HiveMind", r => ""), ("CybernecticRepuplic", r => ""), ("InterstellarFederation", r => ""),
                ("GalacticEmpire", r => r == "FoodProduction" ? "0.2" : "0.1"));
            // The leader sciences live in this sheet, and New builds it first, so they take the
            // lowest ids.
            return MakeSheet("DATA_ADMIN", Sciences<Sci_Leaders>("LeaderSciences", "Undefined"),
                ("Governments", Enum.GetNames(typeof(Governments)), govColumns),
                ("GovernmentModifiers", new[] { "FoodProduction", "ShipBuilCost" }, modColumns),
                // No leaders: none to start with, none to keep.
                ("Leaders", new[] { "all" }, Columns(("start leaders", r => "0"), ("max leaders", r => "0"))),
                ("LeaderAssignments", Enum.GetNames(typeof(LeaderPositions)), Columns(("primary stat", r => "Connections"), ("secondary stat", r => "Connections"),
                    ("name", r => r), ("description", r => r), ("bonus1", r => "-"), ("bonus2", r => "-"), ("bonus1 type", r => "Positive"), ("bonus2 type", r => "Positive"))),
                ("LeaderStats", Enum.GetNames(typeof(Sci_Leaders)), Columns(("name", r => r))));
        }

        public static void New()
        {
            // Reset first, so that ids start at 0 in every test.
            nextId = 0;
            GameData.gameEventsManager = GameEventsManager.Instance;
            // The entries are built in the order written, admin, systems, defense, then ship
            // equipment, and that order fixes which ids each science gets.
            GameData.GameSheets = new Dictionary<string, Sheet>
            {
                ["DATA_ADMIN"] = Admin(),
                ["DATA_SYSTEMS"] = MakeSheet("DATA_SYSTEMS", Sciences<Sci_Systems>("SystemSciences", "Undefined")),
                ["DATA_DEFENSE"] = MakeSheet("DATA_DEFENSE", Sciences<Sci_PlanetaryDefense>("PlanetaryDefenseSci", "Undefined")),
                ["DATA_SHIPEQUIP"] = MakeSheet("DATA_SHIPEQUIP",
                    Sciences<Sci_HullEquipment>("HullEquipment", "Equipment"), Sciences<Sci_HullTechs>("HullTechs", "Undefined"),
                    Sciences<Sci_Engines>("Engines", "Engine"), Sciences<Sci_EngineTechs>("EngineTechs", "Undefined"),
                    Sciences<Sci_Electronics>("Electronics", "Electronics"), Sciences<Sci_Shields>("Shields", "Equipment"),
                    Sciences<Sci_ShieldTechs>("ShieldTechs", "Undefined"), Sciences<Sci_EnergyWeapons>("EnergyWeapons", "SmallWeapon"),
                    Sciences<Sci_EnergyTechs>("EnergyTechs", "Undefined"), Sciences<Sci_PlasmaWeapons>("PlasmaWeapons", "SmallWeapon"),
                    Sciences<Sci_PlasmaTechs>("PlasmaTechs", "Undefined"), Sciences<Sci_AntimatterWeapons>("AntimatterWeapons", "SmallWeapon"),
                    Sciences<Sci_AntimatterTechs>("AntimatterTechs", "Undefined"), Sciences<Sci_MissileWeapons>("MissileWeapons", "SmallWeapon"),
                    Sciences<Sci_MissileTechs>("MissileTechs", "Undefined"), Sciences<Sci_PlanetaryWeapons>("PlanetaryWeapons", "MediumWeapon"),
                    Sciences<Sci_PlanetaryTechs>("PlanetaryTechs", "Undefined")),
            };
            var hullColumns = new Dictionary<string, Func<string, string>>();
            // Every hull column starts at "1".
            foreach (string c in new[] { "min hull", "max hull", "speed", "combat speed", "rotation", "max pitch", "range", "damage", "armor",
                "shields", "weapon range", "electronics", "PointDefenseSlot", "SmallSlot", "MediumSlot", "LargeSlot", "ew slots", "equip slots" })
                hullColumns[c] = r => "1";
            // A max hull of 100 against a min hull of 1 keeps each class's size range valid.
            hullColumns["max hull"] = r => "100";
            hullColumns["engine"] = r => "Small";
            Sheet ships = MakeSheet("DATA_SHIPS", ("HullClasses", Enum.GetNames(typeof(HullClasses)), hullColumns));

            global::LostEmpire.GameLogic.News.modNews.InitializeNews(MakeSheet("DATA_NEWS", ("News", Enum.GetNames(typeof(global::LostEmpire.GameLogic.News.NewsType)),
                Columns(("caption", r => r), ("caption variable", r => "[%None]"), ("description", r => r), ("image", r => "news.png")))));
            // Clears any news an earlier test left behind.
            modInitiate.News.Clear();
            modInitiate.Sciences = new Sciences(GameData.Language);
            HullClassInfo[] hulls = HullClassInfo.LoadHullClasses(ships);
            modInitiate.Hullclasses = new ConfigArray<HullClassInfo, HullClassesIndexer, HullClasses>(hulls.Length);
            // Copies the loaded classes into the config array indexed by hull class.
            for (int i = 0; i < hulls.Length; i++) modInitiate.Hullclasses[i] = hulls[i];
            Government.InitializeGovernments(GameData.GameSheets["DATA_ADMIN"]);
            Leader.ConfigLeaders = new CfgLeaders(GameData.GameSheets["DATA_ADMIN"], null);
            modInitiate.RaceDesc = new ConfigArray<RaceDescription, RaceIndexer, Race>(modInitiate.MaxTotalPlayers);
            // Only race slot 0 gets a description: the empty one the human player uses.
            modInitiate.RaceDesc[0] = RaceDescription.EmptyDescription;

            // Fresh collections, so players, fleets and leaders from an earlier test do not carry
            // over.
            modInitiate.players = new Player[modInitiate.MaxTotalPlayers];
            modInitiate.ActivePlayers = new Dictionary<int, Player>();
            modInitiate.Fleets = new Dictionary<int, Fleet>();
            modInitiate.QuadTree = null;
            modInitiate.AllLeaders = new Leader[1];
            // The turn counter starts at 1.
            modInitiate.TurnNo = 1;

            Player human = new Player(0, modInitiate.Sciences, RaceDescription.EmptyDescription);
            human.Name = "Human";
            human.Active = PlayerType.Human;
            modInitiate.players[0] = human;
            modInitiate.ActivePlayers[0] = human;

            // The capital: 100 farms, 50 mines, 20 people.
            PlanetarySystem capital = new PlanetarySystem(0);
            capital.Position = new Vector3(0, 0, 0);
            // The capital is the only star, so capitalIndex 0 below points at it.
            modInitiate.Stars = new[] { capital };
            capital.Colonize(human);
            capital.Farms = 100;
            capital.Mines = 50;
            capital.Population = 20;
            human.capitalIndex = 0;
        }

        /// <summary>
        /// Valid only after New has filled players[0].
        /// </summary>
        public static Player Human => modInitiate.players[0];

        // A destroyer design of the human with one engine (speed 10 a turn) and marines for 3.
        public static HullDesign Design()
        {
            HullDesign design = new HullDesign(HullClasses.Destroyer, 0);
            design.Engines[Sci_Engines.IonDrives].NumberOfItemsInstalled = 1;
            design.HullEquipment[Sci_HullEquipment.MarineAssaultModule].NumberOfItemsInstalled = 3;
            // Each call adds one more design to the human's list.
            Human.HullDesigns.AddHullDesign(design);
            return design;
        }
    }
}
