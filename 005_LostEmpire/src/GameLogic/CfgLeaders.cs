/*
 * Loads leader settings from the admin sheet: start and maximum leader counts, one LeaderPosition
 * per LeaderPositions value, and display names for the five leader stats. Leader reads positions
 * through its static ConfigLeaders field of this type.
 */
using System;
using ExcelLoader;

namespace LostEmpire.GameLogic
    {
    class CfgLeaders
        {
        public int StartLeaders;
        public int MaxLeaders;
        public ConfigArray<LeaderPosition, ILeaderPositionIndexer, LeaderPositions> Positions;
        public string[] StatNames = new string[5];

        public CfgLeaders(Sheet adminSheet, Sheet raceSheet)
            {
            SheetSection leadersSection = adminSheet.Sections["Leaders"];
            this.StartLeaders = int.Parse(leadersSection["start leaders"]);
            this.MaxLeaders = int.Parse(leadersSection["max leaders"]);

            SheetSection assignmentSect = adminSheet.Sections["LeaderAssignments"];
            this.Positions = new ConfigArray<LeaderPosition,ILeaderPositionIndexer,LeaderPositions>(Enum.GetValues(typeof(LeaderPositions)).Length);
            // Casting the index back assumes LeaderPositions values run from 0 without gaps,
            // matching the length taken from Enum.GetValues.
            for (int i = 0; i < this.Positions.Length; ++i)
                this.Positions[i] = new LeaderPosition(assignmentSect, (LeaderPositions)i);

            SheetSection statsSect = adminSheet.Sections["LeaderStats"];
            for (int i = 0; i < this.StatNames.Length; ++i)            
                this.StatNames[i] = statsSect["name", ((Sci_Leaders)i).ToString()];
            }
        }

    /// <summary>
    /// Lets ConfigArray be indexed directly by a LeaderPositions value through its integer value.
    /// </summary>
    class ILeaderPositionIndexer:IIndexer<LeaderPositions>
        {
        public int Index(LeaderPositions a)
            {
            return (int)a;
            }
        }
    }
