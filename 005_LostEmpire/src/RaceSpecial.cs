/*
 * A race's special ability with two numeric parameters, a name and a description template, built
 * either directly or from a spreadsheet section keyed by the special's enum name. Description
 * fills the template's placeholders from Data1 and Data2. The indexer structs at the end map
 * specials, colours, races and players to array slots.
 */
namespace LostEmpire
{
    using System;
    using System.Globalization;

    internal class RaceSpecial
    {
        public readonly float Data1;
        public readonly float Data2;
        public readonly RaceSpecials Special;
        public string Name;
        private string description;
        public RaceSpecial(RaceSpecials special, float data1, float data2, string name, string description)
        {
            this.Special = special;
            this.Data1 = data1;
            this.Data2 = data2;
            this.Name = name;
            this.description = description;
        }

        /// <summary>
        /// Chains to the sciArea constructor with 0, then replaces Data2 with the data2 column when
        /// present, so this form reads both numbers from the sheet.
        /// </summary>
        public RaceSpecial(RaceSpecials special, ExcelLoader.SheetSection bonusSection)
            : this(special, bonusSection, 0)
        {
            string s = bonusSection["data2", special.ToString()];
            if (s != null)
                this.Data2 = float.Parse(s, CultureInfo.InvariantCulture);
        }

        public RaceSpecial(RaceSpecials special, ExcelLoader.SheetSection bonusSection, int sciArea)
        {
            this.Special = special;
            this.Name = bonusSection["name", special.ToString()];
            this.description = bonusSection["description", special.ToString()];
            // A missing data1 leaves Data1 at 0; parsing uses the invariant culture so "1.5" reads
            // the same on any system, and text that is not a number throws.
            string s = bonusSection["data1", special.ToString()];
            if (s != null)
                this.Data1 = float.Parse(s, CultureInfo.InvariantCulture);
            this.Data2 = sciArea;
        }

        /// <summary>
        /// ScienceAreaBonus treats Data2 as a science area and inserts its localized name; six
        /// specials show the text unchanged; all others insert both numbers, formatted with the
        /// current culture. With Data1 = 10 the text "+|*Data1|%" becomes "+10%".
        /// </summary>
        public string Description
        {
            get
            {
                string value;
                switch (this.Special)
                {
                    
                    case RaceSpecials.ScienceAreaBonus:
                        value = this.description.Replace("|*Data2|", LanguageData.getScienceAreaName((LostEmpire.GameLogic.Sci_Areas)(int)this.Data2, GameData.Language));
                        value = value.Replace("|*Data1|", this.Data1.ToString());
                        return value;

                    case RaceSpecials.DroneMasters:
                    case RaceSpecials.Cloaking:
                    case RaceSpecials.SingularityDrives:
                    case RaceSpecials.OneWithComputers:
                    case RaceSpecials.PlaugeBearers:
                    case RaceSpecials.LivingShips:
                        return this.description;

                    default:
                        value = this.description.Replace("|*Data1|", this.Data1.ToString());
                        value = value.Replace("|*Data2|", this.Data2.ToString());
                        return value;

                }
            }
        }
    }

    internal struct IRaceSpecialIndexer : IIndexer<RaceSpecials>
    {
        public int Index(RaceSpecials a) { return (int)a; }
    }

    internal struct PlayerColorIndexer : IIndexer<PlayerColors>
    {
        public int Index(PlayerColors a) { return (int)a; }
    }

    internal struct RaceIndexer : IIndexer<Race>
    {
        public int Index(Race a) { return (int)a; }
    }
    /// <summary>
    /// Unlike the enum indexers, this uses the player's Index property rather than a cast.
    /// </summary>
    internal struct PlayerIndexer : IIndexer<GameLogic.Player>
    {
        public int Index(GameLogic.Player a) { return a.Index; }
    }
}
