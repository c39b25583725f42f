/*
 * Names three popup kinds for the diplomacy forms: Simple, Advanced and Advanced2.
 */
namespace LostEmpire.NewForms.Diplomacy
{
    enum PopupType
    {
        Simple,
        Advanced,
        Advanced2,
    }
}
