using System;

namespace LostEmpire
{
    /// <summary>
    /// holds status information about whether any particular cheat is active or not 
    /// </summary>
    static class Cheats
    {
        /// <summary>
        /// Actives the specified cheat.
        /// </summary>
        /// <param name="cheat">The cheat.</param>
        /// <returns></returns>
        public static bool Active(Cheat cheat)
        {
            return cheats[(int)cheat];
        }

        /// <summary>
        /// Configurable array for cheats
        /// </summary>
        public static ConfigArray<bool, CheatIndexer, Cheat> cheats = new ConfigArray<bool, CheatIndexer, Cheat>(Enum.GetValues(typeof(Cheat)).Length);
        
    }
    struct CheatIndexer : IIndexer<Cheat>
    {
        public int Index(Cheat a)
        {
            // Uses the enum value as the array index, so the Cheat values must stay contiguous
            // from 0.
            return (int)a;
        }
    }
}
