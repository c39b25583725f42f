/*
 * Serializable waypoint record holding a 3D position and whether its destination can be reached.
 */
using System;
using System.Xml.Serialization;
using Microsoft.DirectX;

namespace LostEmpire.LoadSave.DataElements
{
    [Serializable]
    public struct WayPointData
    {
        public Vector3 position;
        public bool canReachDestination;
    }
}
