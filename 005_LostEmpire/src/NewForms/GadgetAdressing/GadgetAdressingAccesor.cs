/*
 * Resolves a dotted gadget address such as "prefix.name" to a gadget. The first segment picks a
 * registered adressor and the second is looked up in that adressor's gadget table. Adressors are
 * keyed by their GadgetAdressPrefix, so each prefix can be registered once.
 */
using System;
using System.Collections.Generic;
using LostEmpire.NewForms.WindowManagment;
using GameUI;

namespace LostEmpire.NewForms.GadgetAdressing
{
    /// <summary>
    /// Grants access to all gadgetAdressors
    /// </summary>
    class GadgetAdressingAccesor:IGadgetAdressingAccesor
    {
        Dictionary<string, IGadgetAdressor> gadgetAdressors;

        public GadgetAdressingAccesor(List<IGadgetAdressor> gadgetAdressor)
            : this()
        {
            foreach (IGadgetAdressor ga in gadgetAdressor)
            {
                // Dictionary.Add throws ArgumentException if two adressors share a prefix.
                gadgetAdressors.Add(ga.GadgetAdressPrefix, ga);
            }
        }

        public GadgetAdressingAccesor()
        {
            gadgetAdressors = new Dictionary<string, IGadgetAdressor>();
        }

        public void AddGadgetAdressor(IGadgetAdressor gadgetAdressor)
        {
            gadgetAdressors.Add(gadgetAdressor.GadgetAdressPrefix, gadgetAdressor);
        }

        public GameUI.Gadget getGadget(string fullAdress)
        {
            // For "map.fleet" the prefix is "map" and the adress is "fleet". Any segments after
            // the second are ignored.
            string[] gadgetAdressParts = fullAdress.Split(new char[] { '.' });
            if (gadgetAdressParts.Length >= 2)
            {
                string prefix = gadgetAdressParts[0];
                string adress = gadgetAdressParts[1];
                // The dictionary indexer throws KeyNotFoundException for an unregistered prefix.
                // Only addresses with fewer than two segments give null.
                IGadgetAdressor ga = gadgetAdressors[prefix];
                return ga.getGadgetAdresses()[adress].Gadget;
            }
            return null;
        }
    }
}
