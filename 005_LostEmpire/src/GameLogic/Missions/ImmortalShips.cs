/*
 * Builds fixed ship hull designs for two sets of ships, Enais and Bythos, by hull class. Each
 * public method switches on the requested class and hands off to one private builder, and returns
 * null for any class other than Scout, Destroyer, Frigate and Battleship. Every builder makes a
 * fresh HullDesign for the player's index, names it, turns off upkeep and installs one fission
 * engine, a hull size and a laser count. For the same class, the Enais and Bythos designs differ
 * only in name. Hull size and laser counts run 3/2 for Scout, 4/5 for Frigate, 8/10 for Destroyer
 * and 16/20 for Battleship.
 */
using System;

namespace LostEmpire.GameLogic.Missions
{
    class ImmortalShips
    {
        /// <summary>
        /// Callers must check for null, because only the four listed hull classes reach a builder.
        /// </summary>
        public static HullDesign GetEnaisDesign(Player playerToGetDesign, HullClasses hullClass)
        {
            switch (hullClass)
            {
                case HullClasses.Scout:
                    return GetEnaisScoutDesign(playerToGetDesign);
                case HullClasses.Destroyer:
                    return GetEnaisDestroyerDesign(playerToGetDesign);
                case HullClasses.Frigate:
                    return GetEnaisFrigateDesign(playerToGetDesign);
                case HullClasses.Battleship:
                    return GetEnaisBattleshipDesign(playerToGetDesign);
            }

            // This is reached for any HullClasses value without a case above, so no design is
            // built for it.
            return null;
        }

        /// <summary>
        /// This mirrors GetEnaisDesign case for case, so a class that gets null here also gets null
        /// there.
        /// </summary>
        public static HullDesign GetBythosDesign(Player playerToGetDesign, HullClasses hullClass)
        {
            switch (hullClass)
            {
                case HullClasses.Scout:
                    return GetBythosScoutDesign(playerToGetDesign);
                case HullClasses.Destroyer:
                    // The Destroyer case calls GetBythosDestroyDesign under that exact name, so
                    // renaming the builder means changing this call too.
                    return GetBythosDestroyDesign(playerToGetDesign);
                case HullClasses.Frigate:
                    return GetBythosFrigateDesign(playerToGetDesign);
                case HullClasses.Battleship:
                    return GetBythosBattleshipDesign(playerToGetDesign);
            }

            return null;
        }

        /// <summary>
        /// Each call creates a new HullDesign, so changes a caller makes to one result don't reach
        /// designs returned by other calls.
        /// </summary>
        private static HullDesign GetEnaisScoutDesign(Player playerToGetDesign)
        {
            HullDesign design;

            // The player is dereferenced here, so a null player throws a NullReferenceException
            // before any field is set.
            design = new HullDesign(HullClasses.Scout, playerToGetDesign.Index);
            design.Name = "EnaisScout";
            design.HasUpkeep = false;
            // A scout has hull size 3 with 2 lasers, the only class whose laser count is below its
            // hull size.
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 3;
            design.Engines[Sci_Engines.FissionEngine].NumberOfItemsInstalled = 1;
            design.EnergyWeapons[Sci_EnergyWeapons.LaserBlaster].NumberOfItemsInstalled = 2;
            return design;
        }

        private static HullDesign GetBythosScoutDesign(Player playerToGetDesign)
        {
            HullDesign design;

            design = new HullDesign(HullClasses.Scout, playerToGetDesign.Index);
            design.Name = "BythosScout";
            design.HasUpkeep = false;
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 3;
            design.Engines[Sci_Engines.FissionEngine].NumberOfItemsInstalled = 1;
            design.EnergyWeapons[Sci_EnergyWeapons.LaserBlaster].NumberOfItemsInstalled = 2;
            return design;
        }

        private static HullDesign GetEnaisFrigateDesign(Player playerToGetDesign)
        {
            HullDesign design;

            design = new HullDesign(HullClasses.Frigate, playerToGetDesign.Index);
            design.Name = "EnaisFrigate";
            design.HasUpkeep = false;
            // From Frigate upward the laser count is 5 per 4 hull size: 4/5, then 8/10 and 16/20.
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 4;
            design.Engines[Sci_Engines.FissionEngine].NumberOfItemsInstalled = 1;
            design.EnergyWeapons[Sci_EnergyWeapons.LaserBlaster].NumberOfItemsInstalled = 5;

            return design;
        }

        private static HullDesign GetBythosFrigateDesign(Player playerToGetDesign)
        {
            HullDesign design;

            design = new HullDesign(HullClasses.Frigate, playerToGetDesign.Index);
            design.Name = "BythosFrigate";
            design.HasUpkeep = false;
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 4;
            design.Engines[Sci_Engines.FissionEngine].NumberOfItemsInstalled = 1;
            design.EnergyWeapons[Sci_EnergyWeapons.LaserBlaster].NumberOfItemsInstalled = 5;

            return design;
        }

        private static HullDesign GetEnaisDestroyerDesign(Player playerToGetDesign)
        {
            HullDesign design;

            design = new HullDesign(HullClasses.Destroyer, playerToGetDesign.Index);
            design.Name = "EnaisDestroyer";
            design.HasUpkeep = false;
            // Each step up from Frigate doubles both values: hull size 4 to 8, and lasers 5 to 10.
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 8;
            design.Engines[Sci_Engines.FissionEngine].NumberOfItemsInstalled = 1;
            design.EnergyWeapons[Sci_EnergyWeapons.LaserBlaster].NumberOfItemsInstalled = 10;

            return design;
        }

        private static HullDesign GetBythosDestroyDesign(Player playerToGetDesign)
        {
            HullDesign design;

            design = new HullDesign(HullClasses.Destroyer, playerToGetDesign.Index);
            design.Name = "BythosDestroyer";
            design.HasUpkeep = false;
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 8;
            design.Engines[Sci_Engines.FissionEngine].NumberOfItemsInstalled = 1;
            design.EnergyWeapons[Sci_EnergyWeapons.LaserBlaster].NumberOfItemsInstalled = 10;

            return design;
        }

        private static HullDesign GetEnaisBattleshipDesign(Player playerToGetDesign)
        {
            HullDesign design;

            design = new HullDesign(HullClasses.Battleship, playerToGetDesign.Index);
            design.Name = "EnaisBattleship";
            design.HasUpkeep = false;
            // Hull size 16 and 20 lasers are double the destroyer's 8 and 10, while the engine
            // count stays at 1.
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 16;
            design.Engines[Sci_Engines.FissionEngine].NumberOfItemsInstalled = 1;
            design.EnergyWeapons[Sci_EnergyWeapons.LaserBlaster].NumberOfItemsInstalled = 20;

            return design;
        }

        private static HullDesign GetBythosBattleshipDesign(Player playerToGetDesign)
        {
            HullDesign design;

            design = new HullDesign(HullClasses.Battleship, playerToGetDesign.Index);
            design.Name = "BythosBattleship";
            design.HasUpkeep = false;
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 16;
            design.Engines[Sci_Engines.FissionEngine].NumberOfItemsInstalled = 1;
            design.EnergyWeapons[Sci_EnergyWeapons.LaserBlaster].NumberOfItemsInstalled = 20;

            return design;
        }
    }
}
