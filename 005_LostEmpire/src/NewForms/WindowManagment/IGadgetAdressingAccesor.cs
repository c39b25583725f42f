/*
 * Interface that looks up one gadget by its full address string.
 */
using GameUI;

namespace LostEmpire.NewForms.WindowManagment
{
    interface IGadgetAdressingAccesor
    {
        Gadget getGadget(string fullAdress);
    }
}
