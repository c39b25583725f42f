/*
 * Anything with a bounding sphere that can be told which cell contains it.
 */
using Microsoft.DirectX.Direct3D;

namespace LostEmpire.NewStarmapStuff.CollisionDetection
{
    interface IVolume
    {
        BoundingSphere BoundingSphere { get; }
        void SetContainingCell(Cell cell);
    }
}
