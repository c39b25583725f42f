/*
 * Declares what a star map selection can hold (a fleet, a system or none), and an interface for
 * getting windows by type, reading and setting their visibility, and reaching gadgets by address.
 */
using GameUI;

using LostEmpire.NewForms.WindowManagment;
using LostEmpire.GameLogic.Tutorials;

namespace LostEmpire.NewForms.NewStarMap
{
    enum SelectionType
    {
        Fleet,
        PlanetarySystem,
        None
    }

        

    interface IWindowManager
    {

         Window getWindow(WindowTypes type);
         bool getWindowVisible(WindowTypes type);
         void setWindowVisible(WindowTypes type);
         IGadgetAdressingAccesor getGadgetAdressingAccesor();

    }
}
