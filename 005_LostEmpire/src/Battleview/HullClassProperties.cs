/*
 * Holds the per-hull-class visual settings of a ship (a scale, two sound names and four lists of
 * emitter slots) and writes and reads them as one HullClassProperty XML element. Save writes the
 * scale and sounds as attributes and each list under its own child element. Load reads those
 * attributes from the element the reader is on. It then walks the following nodes, using the
 * section element names to decide which list each EmitterSlot element goes into, until the closing
 * HullClassProperty tag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace LostEmpire.Battleview
{
    class HullClassProperties
    {

        /// <summary>
        /// Empty by default, which is also what Load keeps when the attribute is absent.
        /// </summary>
        private string engineSound = "";

        public string EngineSound
        {
            get { return engineSound; }
            set { engineSound = value; }
        }
        private string explodeSound = "";

        public string ExplodeSound
        {
            get { return explodeSound; }
            set { explodeSound = value; }
        }
        private float scale;
        private List<EmitterSlot> boosts;
        private List<EmitterSlot> explosions;
        private List<EmitterSlot> statics;
        private List<EmitterSlot> weaponFirePoints;



        /// <summary>
        /// All four lists start empty, and the list setters can replace them wholesale.
        /// </summary>
        public HullClassProperties(float scale)
        {
            this.scale = scale;

            boosts = new List<EmitterSlot>();
            explosions = new List<EmitterSlot>();
            statics = new List<EmitterSlot>();
            weaponFirePoints = new List<EmitterSlot>();
        }

        public float Scale
        {
            get { return scale; }
            set { scale = value; }
        }


        public List<EmitterSlot> Boosts
        {
            get { return boosts; }
            set { boosts = value; }
        }

        public List<EmitterSlot> Explosions
        {
            get { return explosions; }
            set { explosions = value; }
        }

        public List<EmitterSlot> Statics
        {
            get { return statics; }
            set { statics = value; }
        }

        public List<EmitterSlot> WeaponFirePoints
        {
            get { return weaponFirePoints; }
            set { weaponFirePoints = value; }
        }
        


        /// <summary>
        /// Must be called with the writer at a place where a new element may start. The final
        /// WriteEndElement closes HullClassProperty, so nesting stays balanced only if each
        /// EmitterSlot.Save leaves the writer at the depth it found it.
        /// </summary>
        internal void Save(XmlTextWriter file)
        {
            file.WriteStartElement("HullClassProperty");
            
            file.WriteStartAttribute("scale");
            // Written with the invariant culture. Load parses it the same way, and falls back to
            // the current culture for values that do not parse that way.
            file.WriteString(scale.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("engineSound");
            file.WriteString(engineSound);
            file.WriteEndAttribute();

            file.WriteStartAttribute("explodeSound");
            file.WriteString(explodeSound);
            file.WriteEndAttribute();

            // Each list is written under its section element even when empty. Load switches lists
            // by section name, not by position.
            file.WriteStartElement("Boosts");
            foreach (EmitterSlot boost in boosts)
            {
                boost.Save(file);
            }
            file.WriteEndElement();

            file.WriteStartElement("Explosions");
            foreach (EmitterSlot explosion in explosions)
            {
                explosion.Save(file);
            }
            file.WriteEndElement();

            file.WriteStartElement("Statics");
            foreach (EmitterSlot stat in statics)
            {
                stat.Save(file);
            }
            file.WriteEndElement();

            file.WriteStartElement("WeaponFirePoints");
            foreach (EmitterSlot weaponFirePoint in weaponFirePoints)
            {
                weaponFirePoint.Save(file);
            }
            file.WriteEndElement();

            file.WriteEndElement();
        }

        /// <summary>
        /// Which list the next EmitterSlot element is added to while Load walks the nodes.
        /// </summary>
        private enum ReadType
        {
            Boost,
            Explosion,
            Statics,
            WeaponFirePoint
        }

        /// <summary>
        /// A number written with the invariant culture, or with the current culture for values
        /// that do not parse that way (files saved before numbers were written invariant).
        /// </summary>
        internal static float ParseNumber(string text)
        {
            // Example: "1.5" parses with the invariant culture. "1,5" fails there and is read by
            // the current culture, giving 1.5 where the comma is the decimal separator. Text that
            // neither culture accepts makes Convert.ToSingle throw.
            float number;
            if (!float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                number = Convert.ToSingle(text);
            }
            return number;
        }

        /// <summary>
        /// The reader must be positioned on the HullClassProperty element so MoveToAttribute finds
        /// its attributes. A missing scale defaults to 1, and missing sounds stay empty.
        /// </summary>
        public static HullClassProperties Load(XmlTextReader file)
        {
            float scale = 1;

            if (file.MoveToAttribute("scale"))
            {
                scale = ParseNumber(file.ReadContentAsString());
            }

            HullClassProperties hullClassProperty = new HullClassProperties(scale);

            if (file.MoveToAttribute("engineSound"))
            {
                hullClassProperty.engineSound = file.ReadContentAsString();
            }

            if (file.MoveToAttribute("explodeSound"))
            {
                hullClassProperty.explodeSound = file.ReadContentAsString();
            }

            // Starts at Boost, so EmitterSlot elements seen before any section element go to
            // Boosts.
            ReadType currentReadType = ReadType.Boost;

            bool doRead = true;

            while (file.Read() && doRead)
            {
                switch (file.NodeType)
                {
                    case XmlNodeType.Element:
                        // Names are lower-cased before matching, so element names match regardless
                        // of case.
                        switch (file.Name.ToLower())
                        {
                            case "emitterslot":
                                switch (currentReadType)
                                {
                                    case ReadType.Boost:
                                        hullClassProperty.Boosts.Add(EmitterSlot.Load(file));
                                        break;
                                    case ReadType.Explosion:
                                        hullClassProperty.Explosions.Add(EmitterSlot.Load(file));
                                        break;
                                    case ReadType.Statics:
                                        hullClassProperty.Statics.Add(EmitterSlot.Load(file));
                                        break;
                                    case ReadType.WeaponFirePoint:
                                        hullClassProperty.WeaponFirePoints.Add(EmitterSlot.Load(file));
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            case "boosts":
                                currentReadType = ReadType.Boost;
                                break;
                            case "explosions":
                                currentReadType = ReadType.Explosion;
                                break;
                            case "statics":
                                currentReadType = ReadType.Statics;
                                break;
                            case "weaponfirepoints":
                                currentReadType = ReadType.WeaponFirePoint;
                                break;
                            default:
                                break;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        // Only the closing tag of the whole element ends the loop. Closing tags of
                        // the sections are passed over, and the read type stays as last set.
                        if (file.Name.ToLower() == "hullclassproperty")
                        {
                            doRead = false;
                        }
                        break;
                    default:
                        break;
                }
            }

            return hullClassProperty;
        }
    }
}
