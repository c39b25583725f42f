/*
 * Interface giving gadget addresses keyed by string, and an address prefix.
 */
using System.Collections.Generic;

using GameUI;

namespace LostEmpire.NewForms.WindowManagment
{
    interface IGadgetAdressor
    {
        Dictionary<string, GadgetAdress> getGadgetAdresses();
        string GadgetAdressPrefix { get;}
    }
}
