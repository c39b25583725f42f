using GameUI;

namespace LostEmpire.NewForms.WindowManagment
{
}
