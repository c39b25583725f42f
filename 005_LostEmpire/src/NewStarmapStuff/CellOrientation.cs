/*
 * Four orientation values for a star map cell: NE, NW, SE and SW.
 */
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

using LostEmpire.NewStarmapStuff.CollisionDetection;

namespace LostEmpire.NewStarmapStuff
{
    enum CellOrientation
    {
        NE,
        NW,
        SE,
        SW,
    }
}
