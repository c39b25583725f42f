/*
 * Loads slot rectangles for each hull class and slot kind from a spreadsheet sheet into a nested
 * lookup. GetSlotKoordsFromSheet walks every HullClasses value and uses getShipClassSlotString to
 * choose that class's sheet section. For every HullPlaceType it then reads numbered x, y, width
 * and height entries until one is absent or does not parse.
 */
namespace LostEmpire.NewForms.Design
{
    using System;
    using System.Collections.Generic;
    using ExcelLoader;
    using LostEmpire.GameLogic;

    /// <summary>
    /// One slot rectangle. The members are plain fields because float.TryParse writes into them
    /// through out arguments, which properties cannot be passed as.
    /// </summary>
    class SlotCoord
    {
        public float x;
        public float y;
        public float width;
        public float height;

        /// <summary>
        /// The result has an entry for every hull class and, inside it, a list for every place
        /// type, even when the sheet holds no rows for that pair, so callers can index it without
        /// checking for missing keys.
        /// </summary>
        public static Dictionary<HullClasses, Dictionary<HullPlaceType, List<SlotCoord>>> GetSlotKoordsFromSheet(Sheet dataSheet)
        {
            Dictionary<HullClasses, Dictionary<HullPlaceType, List<SlotCoord>>> retValue = new Dictionary<HullClasses, Dictionary<HullPlaceType, List<SlotCoord>>>();

            foreach (HullClasses shipClass in Enum.GetValues(typeof(HullClasses)))
            {
                Dictionary<HullPlaceType, List<SlotCoord>> shipClassDict = new Dictionary<HullPlaceType, List<SlotCoord>>();
                retValue.Add(shipClass, shipClassDict);

                string shipClassSlotsString = getShipClassSlotString(shipClass);
                ExcelLoader.SheetSection shipClassSection = dataSheet.Sections[shipClassSlotsString];

                foreach (HullPlaceType placeType in Enum.GetValues(typeof(HullPlaceType)))
                {
                    List<SlotCoord> coords = new List<SlotCoord>();
                    shipClassDict.Add(placeType, coords);
                    bool moreData = true;
                    int index = 0;
                    while (moreData)
                    {
                        SlotCoord coord = new SlotCoord();
                        try
                        {
                            // Each cell is looked up by the numbered field name (for example "x0")
                            // and the place type's name.
                            bool success = float.TryParse(shipClassSection["x" + index, placeType.ToString()], out coord.x);
                            // The non-short-circuit &= makes all four lookups run even after an
                            // earlier parse has failed, so a missing later key can still throw and
                            // end the loop through the catch.
                            success &= float.TryParse(shipClassSection["y" + index, placeType.ToString()], out coord.y);
                            success &= float.TryParse(shipClassSection["width" + index, placeType.ToString()], out coord.width);
                            success &= float.TryParse(shipClassSection["height" + index, placeType.ToString()], out coord.height);
                            // Reading stops at the first gap. If x0 to x1 and their siblings parse
                            // but width2 is missing, the list gets two entries, and x3 is never
                            // read. A partly filled coord is dropped.
                            if (success) coords.Add(coord);
                            else moreData = false;
                        }
                        catch (ArgumentException)
                        {
                            // A failed lookup ends this place type's list in the same way as a
                            // value that does not parse.
                            moreData = false;
                        }
                        index++;
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Colonyship maps to "Colony_Slots" rather than following the class name, and any hull
        /// class not listed here falls back to "Other_Slots".
        /// </summary>
        private static string getShipClassSlotString(HullClasses shipClass)
        {
            switch (shipClass)
            {
                case HullClasses.Scout:
                    return "Scout_Slots";
                case HullClasses.Patrol:
                    return "Patrol_Slots";
                case HullClasses.Frigate:
                    return "Frigate_Slots";
                case HullClasses.Destroyer:
                    return "Destroyer_Slots";
                case HullClasses.Cruiser:
                    return "Cruiser_Slots";
                case HullClasses.Battleship:
                    return "Battleship_Slots";
                case HullClasses.Colonyship:
                    return "Colony_Slots";
                case HullClasses.Starbase:
                    return "Starbase_Slots";
                default:
                    return "Other_Slots";
            }
        }
    }
}
