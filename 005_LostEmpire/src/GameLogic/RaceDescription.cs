using System;
using ExcelLoader;

using LostEmpire.GameLogic.MinorRaces;

namespace LostEmpire.GameLogic
{
    /// <summary>
    /// Holds info about a race in the game
    /// </summary>
    class RaceDescription
    {
        /// <summary>
        /// what race this is
        /// </summary>
        public Race race;
        /// <summary>
        /// Race name
        /// </summary>
        public string Name;
        /// <summary>
        /// Race temperature tolerance
        /// </summary>
        public int TemperatureTolerance;
        /// <summary>
        /// Race start population
        /// </summary>
        public int StartPopulation;
        /// <summary>
        /// Race preferred temperature
        /// </summary>
        public int PreferredTemperature;
        /// <summary>
        /// Race population growth
        /// </summary>
        public int PopGrowth;
        /// <summary>
        /// The type of government, Democracy/Totalittarian/Monarchy
        /// </summary>
        public Governments Government;
        /// <summary>
        /// Race description, shown in the races tab of the decision makers gui dialog
        /// </summary>
        public string Description;

        /// <summary>
        /// Approximate military strenght.
        /// </summary>
        public int Strength;
        /// <summary>
        /// How big precentage the race tend to use its population for. 
        /// Used when the race taking of new successfull colonies
        /// </summary>
        public int Primary;
        /// <summary>
        /// How much of the population which the race tend to taking of new colonies
        /// </summary>
        public int Secondary;
        /// <summary>
        /// How young the race is able to take of new planets without penalties
        /// </summary>
        public int MinAge;
        /// <summary>
        /// How old this race can be to use all there abilities
        /// </summary>
        public int MaxAge;
        /// <summary>
        /// Which picture to show in the diplomatic contact screen
        /// </summary>
        public string ImageDesingName;
        /// <summary>
        /// An array of race greetings (Attitude names).
        /// </summary>
        public ConfigArray<string, IAttitudeIndexer, Attitude> Greetings;
        /// <summary>
        /// First contact greeting
        /// </summary>
        public string FirstContact;
        /// <summary>
        /// First contact greeting with the same race (usually used for race offshoots).
        /// </summary>
        public string FirstContactSameRace;
        /// <summary>
        /// An array of RaceBonus holding all the RaceSpecialsm the race have
        /// </summary>
        public ConfigArray<RaceSpecial, IRaceSpecialIndexer, RaceSpecials> RaceBonuses;
        /// <summary>
        /// Six entries, one for each Race value cast from 0 to 5 in the loop below.
        /// </summary>
        public int[] Relations = new int[6];

        public RaceDescription(Race race, Sheet raceSheet, Sheet raceBonusSheet, Sheet greetingsSheet)
        {
            this.race = race;
            SheetSection section = raceSheet.Sections["Data"];
            this.Name = section["name", race.ToString()];
            this.Description = section["description", race.ToString()];
            this.ImageDesingName = section["designName", race.ToString()];

            SheetSection sSPhysiology = raceSheet.Sections["Physiology"];
            this.MinAge = int.Parse(sSPhysiology[race.ToString(), "min age"]);
            this.MaxAge = int.Parse(sSPhysiology[race.ToString(), "max age"]);
            this.TemperatureTolerance = int.Parse(sSPhysiology[race.ToString(), "temp toll"]);
            this.PreferredTemperature = int.Parse(sSPhysiology[race.ToString(), "pref temp"]);
            this.Government = (Governments)(int.Parse(sSPhysiology[race.ToString(), "government"]));

            SheetSection sSRelations = raceSheet.Sections["Relations"];
            for (int i = 0; i < Relations.Length; i++)
            {
                // The Relations columns are named after the Race enum names, so the first six enum
                // members must match the sheet headers.
                Relations[i] = int.Parse(sSRelations[race.ToString(), ((Race)i).ToString()]);
            }

            SheetSection sSGreetings = greetingsSheet.Sections["Greetings"];
            Greetings = new ConfigArray<string, IAttitudeIndexer, Attitude>(Enum.GetValues(typeof(Attitude)).Length);
            for (int i = 0; i < Greetings.Length; i++)
            {
                // The greeting rows are keyed by the lower-case Attitude names, so the Attitude
                // enum order fixes the index order in the Greetings array.
                Greetings[i] = sSGreetings[((Attitude)i).ToString().ToLower(), race.ToString()];
            }
            this.FirstContact = sSGreetings["firstcontact", race.ToString()];
            this.FirstContactSameRace = sSGreetings["firstcontactsamerace", race.ToString()];

            RaceBonuses = new ConfigArray<RaceSpecial, IRaceSpecialIndexer, RaceSpecials>(Enum.GetValues(typeof(RaceSpecials)).Length);
            // Minor races have no bonus section
            if (race < Race.Enais)
            {
                SheetSection Bonuses = raceSheet.Sections["Bonus" + race.ToString()];
                for (int i = 0; i < Bonuses.ColumnNames.Count; i++)
                {
                    if (Bonuses.ColumnNames[i] != null)
                    {
                        // Every non-null column header must be the name of a RaceSpecials value,
                        // because Enum.Parse throws on an unknown name.
                        RaceSpecials temp = (RaceSpecials)Enum.Parse(typeof(RaceSpecials), Bonuses.ColumnNames[i]);
                        // An empty cell uses the RaceSpecial constructor without a value; a filled
                        // cell must parse as an integer.
                        if (Bonuses[Bonuses.ColumnNames[i]] == null)
                        {
                            RaceBonuses[temp] = new RaceSpecial(temp, raceBonusSheet.Sections["RaceBonuses"]);
                        }
                        else
                        {
                            RaceBonuses[temp] = new RaceSpecial(temp, raceBonusSheet.Sections["RaceBonuses"], int.Parse(Bonuses[Bonuses.ColumnNames[i]]));
                        }
                    }
                }
            }
        }

        // Used for the minor races
        public RaceDescription()
        {
            // Leaves every field except RaceBonuses at its default, so names and greetings are
            // null.
            RaceBonuses = new ConfigArray<RaceSpecial, IRaceSpecialIndexer, RaceSpecials>(Enum.GetValues(typeof(RaceSpecials)).Length);
        }

        /// <summary>
        /// The minimum temp that the playerforms can show in its temp bars
        /// </summary>
        public static int MinTemp = -200;
        /// <summary>
        /// The maximum temp that the playerforms can show in its tempbars
        /// </summary>
        public static int MaxTemp = 200;

        public static RaceDescription MinorRaceDestription(MinorRaceInfo info, string video)
        {
            RaceDescription retval = new RaceDescription();
            retval.ImageDesingName = video;
            retval.race = info.Race;
            retval.Name = modInitiate.RaceDesc[info.Race].Name;
            return retval;
        }

        public static RaceDescription EmptyDescription
        {
            get
            {
                RaceDescription descr = new RaceDescription();
                return descr;
            }
        }

        public static RaceDescription EnaisRaceDescription
        {
            get
            {
                RaceDescription descr = new RaceDescription();
                descr.ImageDesingName = "Enais";
                return descr;
            }
        }

        public static RaceDescription BythosRaceDescription
        {
            get
            {
                RaceDescription descr = new RaceDescription();
                descr.ImageDesingName = "Bythos";
                return descr;
            }
        }

    }
}
