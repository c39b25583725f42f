/*
 * Holds a set of weapon effects keyed by lowercase name, and writes and reads them as an XML file.
 * The constructor always seeds one default effect through AddEffect, so Load clears the set before
 * filling it from WeaponEffect elements. Save hands each entry's body to WeaponEffect.Save inside
 * one root element. Lookups by name lowercase the key first, while lookups by index follow the
 * dictionary's value enumeration order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LostEmpire.Battleview
{
    class WeaponProperties
    {
        /// <summary>
        /// Keys are the effect names lowercased, so names that differ only in case collide; the
        /// WeaponEffect itself keeps its original casing.
        /// </summary>
        private Dictionary<string, WeaponEffect> effects;


        public Dictionary<string,WeaponEffect> Effects
        {
            get { return effects; }
        }

        public WeaponProperties()
        {
            SetUpEffects();
        }

        void SetUpEffects()
        {
            effects = new Dictionary<string, WeaponEffect>();
            AddEffect();
        }

        /// <summary>
        /// Picks the first free "Effect #n" name. Suppose "effect #1" is taken and "effect #2" is
        /// free: the first pass reassigns "Effect #1" and moves i to 2, the second pass yields
        /// "Effect #2", and the loop stops.
        /// </summary>
        public void AddEffect()
        {
            int i = 1;
            string name = "Effect #" + i;
            while (effects.ContainsKey(name.ToLower()))
            {
                name = "Effect #" + i;
                i++;
            }
            
            effects.Add(name.ToLower(), new WeaponEffect(name, ""));
        }

        public void RemoveEffect(WeaponEffect effect)
        {
            effects.Remove(effect.Name.ToLower());
        }

        /// <summary>
        /// If the lowercased name is absent, the lookup falls back to the entry stored under the
        /// empty key, and returns null when that is absent too.
        /// </summary>
        public WeaponEffect GetWeaponEffect(string effect)
        {
            effect = effect.ToLower();
            
            if (!effects.ContainsKey(effect))
                effect = "";
            {
                if (effects.ContainsKey(effect))
                {
                    return effects[effect];
                }
            }

            return null;
        }

        /// <summary>
        /// Copies the values into a list so they can be indexed; any index outside 0 to Count-1
        /// gives null.
        /// </summary>
        public WeaponEffect GetWeaponEffect(int index)
        {
            List<WeaponEffect> weapons = new List<WeaponEffect>(); 

            foreach (WeaponEffect weapon in effects.Values)
            {
                weapons.Add(weapon);
            }

            if (index < weapons.Count && index >= 0)
            {
                return weapons[index];           
            }

            return null;
        }

        public bool Save(string fileName)
        {
            System.Xml.XmlTextWriter xmlWriter = new System.Xml.XmlTextWriter(fileName, System.Text.Encoding.Default);
            xmlWriter.Formatting = System.Xml.Formatting.Indented;
            xmlWriter.Indentation = 3;

            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement("LostEmpireWeaponProperties");

            foreach (WeaponEffect effect in effects.Values)
            {
                effect.Save(xmlWriter);
            }

            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
            xmlWriter.Close();
            return (xmlWriter != null);
        }

        public static WeaponProperties Load(string fileName)
        {
            System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(fileName);
            // With no resolver, the reader does not fetch external resources such as DTDs
            // referenced by the file.
            reader.XmlResolver = null;
            WeaponProperties Weaponproperties = new WeaponProperties();
            // Removes the default effect that the constructor added, so the result holds only
            // effects read from the file.
            Weaponproperties.effects.Clear();

            bool done = true;

            while (reader.Read() && done == true)
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == "WeaponEffect")
                {
                    WeaponEffect effect = WeaponEffect.Load(reader);

                    // A second effect whose name matches an earlier one, ignoring case, makes Add
                    // throw.
                    Weaponproperties.effects.Add(effect.Name.ToLower(), effect);
                }
            }

            reader.Close();
            return Weaponproperties;
        }

    }
}
