/*
 * Holds the fixed description of one leader position read from the LeaderAssignments section:
 * which two stats drive the job, its display texts and two bonuses with their types. Leader reads
 * PrimaryStat and SecondaryStat to compute skill and training.
 */
using System;

namespace LostEmpire.GameLogic
    {
    internal struct LeaderPosition
        {
        public readonly Sci_Leaders PrimaryStat;
        public readonly Sci_Leaders SecondaryStat;
        public readonly string Name;
        public readonly string Description;
        public readonly string Bonus1;
        public readonly string Bonus2;
        public readonly BonusType BonusType1;
        public readonly BonusType BonusType2;

        public LeaderPosition(ExcelLoader.SheetSection section, LeaderPositions position)
            {
            // Each cell is looked up by field label and the position's enum name; Enum.Parse
            // throws when a stat or bonus type cell doesn't name an enum value.
            this.PrimaryStat = (Sci_Leaders)Enum.Parse(typeof(Sci_Leaders), section["primary stat", position.ToString()]);
            this.SecondaryStat = (Sci_Leaders)Enum.Parse(typeof(Sci_Leaders), section["secondary stat", position.ToString()]);
            this.Name = section["name", position.ToString()];
            this.Description = section["description", position.ToString()];
            this.Bonus1 = section["bonus1", position.ToString()];
            this.Bonus2 = section["bonus2", position.ToString()];
            this.BonusType1 = (BonusType)Enum.Parse(typeof(BonusType), section["bonus1 type", position.ToString()]);
            this.BonusType2 = (BonusType)Enum.Parse(typeof(BonusType), section["bonus2 type", position.ToString()]);
            }
        }
    }
