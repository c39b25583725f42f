/*
 * Writes the battle editor's player setup to an XML file and reads it back into an existing list
 * of players. For each player, Save writes the race, science levels and hull designs with their
 * installed equipment counts. It also writes the ships of the player's RandomOwnedFleet, which
 * refer to hull designs by a flattened index. Load matches players by their position in the list,
 * wipes their designs and that fleet's ships, and rebuilds them element by element.
 * GetHullDesignIndex and GetHullDesign share one numbering: HullClasses in enum order, then each
 * class's designs in list order.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Science;

namespace LostEmpire.Battleview.BattleEditor
{
    static class BattleEditorInfo
    {
        public static void Save(string fileName, List<Player> players)
        {
            //lots of fun xml writing
            XmlTextWriter writer = new XmlTextWriter(fileName, System.Text.Encoding.Default);

            // The indented output, three spaces per level, changes nothing for Load, which acts
            // only on Element nodes.
            writer.Formatting = System.Xml.Formatting.Indented;
            writer.Indentation = 3;

            writer.WriteStartDocument();
            writer.WriteStartElement("LostEmpireBattleEditorFile");

            foreach (Player curPlayer in players)
            {
                // The name attribute is written but Load never reads it. Players are matched back
                // by their order in the list instead.
                writer.WriteStartElement("Player");
                writer.WriteStartAttribute("name");
                writer.WriteString(curPlayer.Name);
                writer.WriteEndAttribute();

                writer.WriteStartAttribute("race");
                writer.WriteString(curPlayer.Race.ToString());
                writer.WriteEndAttribute();
                

                //write science levels
                writer.WriteStartElement("ScienceLevels");

                // Each science is written by name and level. Load looks names up without regard to
                // case, so a name the loading player has no science for is skipped.
                foreach (ISciGroup grp in curPlayer.AllSciGroups)
                {
                    foreach (IScience sci in grp)
                    {
                        writer.WriteStartElement("Science");
                        writer.WriteStartAttribute("science");
                        writer.WriteString(sci.Data.Name);
                        writer.WriteEndAttribute();
                        writer.WriteStartAttribute("level");
                        writer.WriteString(sci.Level.ToString());
                        writer.WriteEndAttribute();      
                        
                        writer.WriteEndElement();                        
                    }
                }
                writer.WriteEndElement();


                //write hulldesigns
                writer.WriteStartElement("HullDesigns");

                // Designs are written class by class in enum order, the same order
                // GetHullDesignIndex counts in. The ship indexes written below therefore match
                // once Load re-adds the designs in file order. For the same reason HullDesigns
                // must come before Fleet in the file.
                foreach (HullClasses curClass in Enum.GetValues(typeof(HullClasses)))
                {
                    foreach (HullDesign curDesign in curPlayer.HullDesigns[curClass])
                    {
                        writer.WriteStartElement("HullDesign");
                        writer.WriteStartAttribute("class");
                        writer.WriteString(curDesign.HullClass.ToString());
                        writer.WriteEndAttribute();


                        foreach (Equipment curEquipment in curDesign.AllEquipment.Values)
                        {
                            // Only equipment with at least one installed item is written. On load,
                            // equipment that is not listed keeps whatever count a new HullDesign
                            // starts with.
                            if (curEquipment.NumberOfItemsInstalled > 0)
                            {
                                writer.WriteStartElement("Equipment");
                                writer.WriteStartAttribute("science");
                                writer.WriteString(curEquipment.SciData.Name);
                                writer.WriteEndAttribute();
                                writer.WriteStartAttribute("itemsInstalled");
                                writer.WriteString(curEquipment.NumberOfItemsInstalled.ToString());
                                writer.WriteEndAttribute();                      
                        
                                writer.WriteEndElement();
                            }
                        }

                        writer.WriteEndElement();
                    }
                }

                writer.WriteEndElement();


                //and fleets
                writer.WriteStartElement("Fleet");

                // Each ship is stored as a hull design index plus a role; the design itself is not
                // repeated per ship.
                foreach (Ship curShip in curPlayer.RandomOwnedFleet())
                {
                    writer.WriteStartElement("Ship");
                    writer.WriteStartAttribute("hullDesignIndex");
                    writer.WriteString(GetHullDesignIndex(curPlayer, curShip.HullDesign).ToString());
                    writer.WriteEndAttribute();
                    writer.WriteStartAttribute("role");
                    writer.WriteString(curShip.Role.ToString());
                    writer.WriteEndAttribute();                    
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();                


                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            writer.WriteEndDocument();
            
            writer.Close();
        }

        /// <summary>
        /// Returns the design's position in the class-then-list numbering. Example: if the first
        /// class has 2 designs and the second has 3, the second design of the second class gets
        /// index 3. A design that is not found returns the total count, which GetHullDesign maps to
        /// null.
        /// </summary>
        private static int GetHullDesignIndex(Player player, HullDesign hullDesign)
        {
            int count = 0;
            foreach (HullClasses curClass in Enum.GetValues(typeof(HullClasses)))
            {
                foreach (HullDesign curDesign in player.HullDesigns[curClass])
                {
                    if (curDesign == hullDesign)
                        return count;
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Inverse of GetHullDesignIndex: it walks the same order and returns the design at index.
        /// It returns null when index is negative or past the last design.
        /// </summary>
        private static HullDesign GetHullDesign(Player player, int index)
        {
            int count = 0;
            foreach (HullClasses curClass in Enum.GetValues(typeof(HullClasses)))
            {
                foreach (HullDesign curDesign in player.HullDesigns[curClass])
                {
                    if (count == index)
                        return curDesign;
                    count++;
                }
            }
            return null; //uh oh
        }

        public static bool Load(string fileName, List<Player> players)
        {            
            // A missing file returns false without touching the players; every other path returns
            // true.
            if (!File.Exists(fileName))
            {
                return false;
            }
            
            XmlTextReader reader = new XmlTextReader(fileName);
            // A null resolver keeps the reader from resolving external resources that the file
            // references.
            reader.XmlResolver = null;

            Player curPlayer = null;
            IScience curScience = null;

            HullDesign curHullDesign = null;

            int playerCount = 0;

            while (reader.Read())
            {                                
                // Every node's type and name is echoed to the console.
                Console.WriteLine(reader.NodeType.ToString() + " : " + reader.Name);
                
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        // Element names are compared in lower case, while the attribute names
                        // below must match exactly.
                        switch (reader.Name.ToLower())
                        {
                            case "player":
                                //go to next hull player
                                if (playerCount >= players.Count)
                                {
                                    reader.Close();
                                    return true;
                                }
                                curPlayer = players[playerCount];
                                // The player's designs and that fleet's ships are wiped before
                                // their elements are read, so the file replaces them instead of
                                // adding to them.
                                curPlayer.HullDesigns.RemoveAll();
                                curPlayer.RandomOwnedFleet().RemoveAllShips();
                                if (reader.MoveToAttribute("race"))
                                    curPlayer.Race = (Race)Enum.Parse(typeof(Race), reader.ReadContentAsString());
                                playerCount++;
                                break;                            
                            case "hulldesign":
                                if (reader.MoveToAttribute("class"))
                                {
                                    // The design is built from its class name, named after that
                                    // class, and becomes the target for the Equipment elements
                                    // that follow. Enum.Parse throws on an unknown class.
                                    curHullDesign = new HullDesign((HullClasses)Enum.Parse(typeof(HullClasses), reader.ReadContentAsString()), curPlayer.Index);
                                    curHullDesign.Name = curHullDesign.HullClass.ToString();
                                    curPlayer.HullDesigns.AddHullDesign(curHullDesign);
                                }
                                break;
                            case "equipment":
                                if (reader.MoveToAttribute("science"))
                                {
                                    string science = reader.ReadContentAsString();
                                    // The science is matched by name without regard to case across
                                    // all groups. The break leaves only the inner group loop.
                                    foreach (ISciGroup grp in curPlayer.AllSciGroups)
                                    {
                                        foreach (IScience sci in grp)
                                        {
                                            if ((sci.Data.Name != null) && (sci.Data.Name.ToLower() == science.ToLower()))
                                            {
                                                curScience = sci;
                                                break;
                                            }
                                        }
                                    }
                                    if (reader.MoveToAttribute("itemsInstalled"))
                                    {
                                        // The slot is chosen by exact name equality with the
                                        // matched science. Its count is set from itemsInstalled,
                                        // which must parse as an integer.
                                        foreach (Equipment curEquip in curHullDesign.AllEquipment.Values)
                                        {
                                            if (curEquip.SciData.Name == curScience.Data.Name)
                                            {
                                                curEquip.NumberOfItemsInstalled = reader.ReadContentAsInt();
                                                break;
                                            }
                                        }
                                    }
                                }                                
                                break;
                            case "science" :
                                if (reader.MoveToAttribute("science"))
                                {
                                    string science = reader.ReadContentAsString();
                                    // Reset so that an unknown science name leaves no match behind
                                    // and its level is skipped.
                                    curScience = null;
                                    foreach (ISciGroup grp in curPlayer.AllSciGroups)
                                    {
                                        foreach (IScience sci in grp)
                                        {
                                            if ((sci.Data.Name != null) && (sci.Data.Name.ToLower() == science.ToLower()))
                                            {
                                                curScience = sci;
                                                break;
                                            }
                                        }
                                    }
                                    if (curScience != null && reader.MoveToAttribute("level"))
                                    {
                                        curScience.InitializeLevel(reader.ReadContentAsInt());
                                    }
                                }
                                break;
                            case "ship":
                                if (reader.MoveToAttribute("hullDesignIndex"))
                                {
                                    // The index refers to designs already loaded for this player.
                                    // An out-of-range index gives a null design, which is passed
                                    // on to the Ship constructor.
                                    HullDesign hullDesign = GetHullDesign(curPlayer, reader.ReadContentAsInt());
                                    Ship ship = new Ship(hullDesign, curPlayer.Index);
                                    curPlayer.RandomOwnedFleet().AddShip(ship);
                                    if (reader.MoveToAttribute("role"))
                                    {
                                        // The role name must match a Role value exactly, or
                                        // Enum.Parse throws.
                                        ship.Role = (Role)Enum.Parse(typeof(Role), reader.ReadContentAsString());
                                    }
                                }
                                break;
                        }
                        break;
                }
            }

            reader.Close();
            return true;
        }
    }
}
