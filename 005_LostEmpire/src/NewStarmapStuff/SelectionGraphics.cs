/*
 * Names four selection graphics: two orbit selections, fleet selection and attack selection.
 */
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;

namespace LostEmpire.NewStarmapStuff
{
    enum SelectionGraphics
    {
        OrbitSelection1,
        OrbitSelection2,
        SelectFleet,
        AttackSelection,
    }
}
