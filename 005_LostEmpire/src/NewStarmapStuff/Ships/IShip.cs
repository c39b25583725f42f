/*
 * A pickable ship volume that can be ordered against other ships and gives its mesh ID, position,
 * world matrix and render options.
 */
using System;
using LostEmpire.NewStarmapStuff.CollisionDetection;
using Microsoft.DirectX;

namespace LostEmpire.NewStarmapStuff.Ships
{
    interface IShip : IPickable, IVolume, IComparable<IShip>
    {
        int ShipMeshID { get; }
        Vector3 Position { get; }
        Matrix World { get;}
        RenderOptions RenderOption { get;}
    }
}
