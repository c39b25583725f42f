/*
 * Reads one system type's improvement limits from a sheet section and maps each system type to an
 * array slot by its integer value.
 */
using System;
using ExcelLoader;
using System.Globalization;

namespace LostEmpire.GameLogic
{
    struct SystemTypeIndexer : IIndexer<SystemTypes>
    {
        #region IIndexer<SystemTypes> Members

        public int Index(SystemTypes a)
        {
            return (int)a;
        }

        #endregion
    }
    class SystemTypeModifiers
    {
        /// <summary>
        /// Matches the five Max fields that are summed into TotalModifiers.
        /// </summary>
        public const int ImprovementCount = 5;
        public readonly float MaxFarms;
        public readonly float MaxMines;
        public readonly float MaxSpaceYards;
        public readonly float MaxTradePorts;
        public readonly float MaxHousing;
        public readonly float TotalModifiers;
            public readonly string Description;

        public SystemTypeModifiers(SheetSection section, SystemTypes systemType)
        {
            // Each cell is keyed by a name and the enum member's name. Commas become dots before
            // invariant parsing, so "1,5" and "1.5" both give 1.5.
            MaxFarms = float.Parse(section["farms", systemType.ToString()].Replace(',', '.'),CultureInfo.InvariantCulture);
            MaxMines = float.Parse(section["mines", systemType.ToString()].Replace(',', '.'), CultureInfo.InvariantCulture);
            MaxSpaceYards = float.Parse(section["space yards", systemType.ToString()].Replace(',', '.'), CultureInfo.InvariantCulture);
            MaxTradePorts = float.Parse(section["trade ports", systemType.ToString()].Replace(',', '.'), CultureInfo.InvariantCulture);
            MaxHousing = float.Parse(section["biosphere", systemType.ToString()].Replace(',', '.'), CultureInfo.InvariantCulture);
            Description = section["description", systemType.ToString()];
            // Sum of the five limits, e.g. 2 + 1 + 0.5 + 1 + 3 = 7.5.
            TotalModifiers = MaxFarms + MaxMines + MaxSpaceYards + MaxTradePorts + MaxHousing;
        }
    }
}
