/*
 * Builds fixed ship loadouts for minor races, one recipe per supported hull class. Each recipe
 * first sets the hull size to the largest the owner's science allows and installs one engine. It
 * then reads the free space left and gives fixed, truncated fractions of it to armour, weapons or
 * electronics. The final item takes whatever FreeSpace reports after that, which absorbs the
 * rounding remainders.
 */
using System;

namespace LostEmpire.GameLogic.MinorRaces
{
    internal static class MinorRaceShipDesign
    {
        public static HullDesign CreateHullDesign(HullClasses hullClass, MinorRaceShipRoles role, MinorRace owner)
        {
            // Only Patrol, Frigate, Destroyer and Cruiser are supported; any other class throws.
            switch (hullClass)
            {
                case (HullClasses.Patrol):
                    return CreatePatrol(owner);
                case (HullClasses.Frigate):
                    return CreateFrigate(owner);
                case (HullClasses.Destroyer):
                    return CreateDestroyer(owner);
                case (HullClasses.Cruiser):
                    return CreateCruiser(owner);
                default:
                    throw new Exception("Invalid Minor Race hullclass");
            }
        }

        private static HullDesign CreatePatrol(MinorRace owner)
        {
            HullDesign design = new HullDesign(HullClasses.Patrol, owner.Index);
            // The owner is passed where a Player is expected.
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = LargestAvailableHullSize(HullClasses.Patrol, owner);
            design.Engines[Sci_Engines.FissionEngine].NumberOfItemsInstalled = 1;

            // Read after the hull size and engine are set, so the fractions below apply to the
            // space those leave.
            int total = design.FreeSpace;

            // The (int) cast truncates, e.g. 17 free slots give 5 (from 5.1) for armour and 3
            // (from 3.4) each for lasers and rockets.
            design.HullEquipment[Sci_HullEquipment.ReactiveArmor].NumberOfItemsInstalled = (int)(total * 0.3f);
            design.EnergyWeapons[Sci_EnergyWeapons.LaserBlaster].NumberOfItemsInstalled = (int)(total * 0.2f);
            design.MissileWeapons[Sci_MissileWeapons.HunterRocket].NumberOfItemsInstalled = (int)(total * 0.2f);


            // Patrol fractions total 0.7 before this final fill.
            design.Shields[Sci_Shields.EnergyShield].NumberOfItemsInstalled = design.FreeSpace;

            return design;
        }

        private static HullDesign CreateFrigate(MinorRace owner)
        {
            HullDesign design = new HullDesign(HullClasses.Frigate, owner.Index);
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = LargestAvailableHullSize(HullClasses.Frigate, owner);
            design.Engines[Sci_Engines.DilithiumEngine].NumberOfItemsInstalled = 1;

            int total = design.FreeSpace;

            // Frigate fractions total 0.8 (0.2 + 0.3 + 0.3) before the photon beams take the rest.
            design.HullEquipment[Sci_HullEquipment.ReactiveArmor].NumberOfItemsInstalled = (int)(total * 0.2f);
            design.Electronics[Sci_Electronics.TargetingScrambler].NumberOfItemsInstalled = (int)(total * 0.3f);
            design.Electronics[Sci_Electronics.ECM].NumberOfItemsInstalled = (int)(total * 0.3f);


            design.EnergyWeapons[Sci_EnergyWeapons.PhotonBeam].NumberOfItemsInstalled = design.FreeSpace;

            return design;
        }

        private static HullDesign CreateDestroyer(MinorRace owner)
        {
            HullDesign design = new HullDesign(HullClasses.Destroyer, owner.Index);
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = LargestAvailableHullSize(HullClasses.Destroyer, owner);
            design.Engines[Sci_Engines.FusionEngine].NumberOfItemsInstalled = 1;

            int total = design.FreeSpace;

            // Destroyer fractions total 0.8 (four shares of 0.2) before the fusion cannons take
            // the rest.
            design.HullEquipment[Sci_HullEquipment.ReactiveArmor].NumberOfItemsInstalled = (int)(total * 0.2f);

            design.HullEquipment[Sci_HullEquipment.FighterBays].NumberOfItemsInstalled = (int)(total * 0.2f);
            design.HullEquipment[Sci_HullEquipment.BomberBays].NumberOfItemsInstalled = (int)(total * 0.2f);

            design.EnergyWeapons[Sci_EnergyWeapons.ParticleAutocannon].NumberOfItemsInstalled = (int)(total * 0.2f);

            design.PlasmaWeapons[Sci_PlasmaWeapons.FusionCannon].NumberOfItemsInstalled = design.FreeSpace;

            return design;
        }

        private static HullDesign CreateCruiser(MinorRace owner)
        {
            HullDesign design = new HullDesign(HullClasses.Cruiser, owner.Index);
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = LargestAvailableHullSize(HullClasses.Cruiser, owner);
            design.Engines[Sci_Engines.FusionEngine].NumberOfItemsInstalled = 1;

            int total = design.FreeSpace;

            // Cruiser fractions total 0.8 (0.3 + 0.2 + 0.2 + 0.1) before the heat shields take the
            // rest.
            design.HullEquipment[Sci_HullEquipment.ReactiveArmor].NumberOfItemsInstalled = (int)(total * 0.3f);

            design.PlanetaryWeapons[Sci_PlanetaryWeapons.MassDrivers].NumberOfItemsInstalled = (int)(total * 0.2f);
            design.EnergyWeapons[Sci_EnergyWeapons.IonCannon].NumberOfItemsInstalled = (int)(total * 0.2f);

            design.Shields[Sci_Shields.EnergyShield].NumberOfItemsInstalled = (int)(total * 0.1f);
            design.Shields[Sci_Shields.HeatShield].NumberOfItemsInstalled = design.FreeSpace;

            return design;
        }

        private static bool CanBuilHullClass(HullClasses hullClass, Player player)
        {
            // True once the player's hull-size science level reaches the class minimum.
            return (modInitiate.Hullclasses[hullClass].MinHullSize <= player.SciHullEquip[Sci_HullEquipment.HullSize].Level);
        }

        private static int LargestAvailableHullSize(HullClasses hullClass, Player player)
        {
            // Caps the player's hull-size level at the class maximum, e.g. a class maximum of 6
            // and a level of 4 give 4.
            return Math.Min(modInitiate.Hullclasses[hullClass].MaxHullSize, player.SciHullEquip[Sci_HullEquipment.HullSize].Level);
        }

    }
}
