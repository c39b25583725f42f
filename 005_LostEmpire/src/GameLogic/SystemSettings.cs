/*
 * Holds star-system settings read from a spreadsheet. InitializeSystemtypes fills TypeModifiers
 * with one entry per system type from the "SystemTypes" section, then reads each improvement's
 * cost and per-turn build limit from "SystemStats". Until it runs, the cost and limit fields stay
 * at zero.
 */
using LostEmpire.GameLogic;

using ExcelLoader;


namespace LostEmpire.GameLogic
{
    static class SystemSettings
    {
        public static int  
#region improvement costs and max count
 FarmCost, MineCost, SpaceyardsCost, TradeportCost, HousingCost,
 MaxFarmsPerTurn, MaxMinesPerTurn, MaxSpaceyardsPerTurn, MaxTradeportsPerTurn, MaxHousingPerTurn;
#endregion
        public static void  InitializeSystemtypes(Sheet sheet)
        {
            SheetSection curSection = sheet.Sections["SystemTypes"];
            // Iterates the enum's underlying values, so every SystemTypes member needs a slot in
            // TypeModifiers.
            foreach (int i in System.Enum.GetValues(typeof(SystemTypes)))
            {
                TypeModifiers[i] = new SystemTypeModifiers(curSection, (SystemTypes)i);
            }
            #region get generel system info
            curSection = sheet.Sections["SystemStats"];
            string buildSpeedKey = "build speed";
            // Each Cost field reads the "cost" column and each PerTurn field reads the "build speed"
            // column, matched exactly as the sheet gives them.
            FarmCost = int.Parse(curSection["cost", "Farms"]);
            // int.Parse throws on a blank or non-integer cell, and the fields after it are then
            // left unread.
            MaxFarmsPerTurn = int.Parse(curSection[buildSpeedKey, "Farms"]);
            MineCost = int.Parse(curSection["cost", "Mines"]);
            MaxMinesPerTurn = int.Parse(curSection[buildSpeedKey, "Mines"]);
            SpaceyardsCost = int.Parse(curSection["cost", "SpaceYards"]);
            MaxSpaceyardsPerTurn = int.Parse(curSection[buildSpeedKey, "SpaceYards"]);
            TradeportCost = int.Parse(curSection["cost", "TradePorts"]);
            MaxTradeportsPerTurn = int.Parse(curSection[buildSpeedKey, "TradePorts"]);
            HousingCost = int.Parse(curSection["cost", "Biospheres"]);

            MaxHousingPerTurn = int.Parse(curSection[buildSpeedKey, "Biospheres"]);
            #endregion

        }

        /// <summary>
        /// As a static field initializer it is built before InitializeSystemtypes can run, though
        /// it is declared after it. Entries are placed by SystemTypeIndexer at the enum's integer
        /// value.
        /// </summary>
        public static ConfigArray<SystemTypeModifiers, SystemTypeIndexer, SystemTypes> TypeModifiers
            = new ConfigArray<SystemTypeModifiers, SystemTypeIndexer, SystemTypes>(9);

        public static float FortressProtectioRange=330;
       
    }
}
