using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace LostEmpire.NewStarmapStuff.CollisionDetection
{
    /// <summary>
    /// A volume that the mouse can pick on the star map by its bounding sphere.
    /// </summary>
    interface IPickable : IVolume
    {
    }
}
