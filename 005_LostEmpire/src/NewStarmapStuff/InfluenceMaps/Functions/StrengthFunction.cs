/*
 * Returns current's strength divided by sqrt(1 + horizontal distance between the two cities, Y
 * ignored); at distance 8 it is a third.
 */
using System;

namespace LostEmpire.NewStarmapStuff.InfluenceMaps.Functions
{
    class StrengthFunction : IFunction
    {
        public StrengthFunction()
        {
        }

        #region IFunction Members
        public float calc(InfluenceMap.LocationRecord current, InfluenceMap.LocationRecord l)
        {
            Microsoft.DirectX.Vector3 pos = current.City.Position - l.City.Position;
            pos.Y = 0;
            float length = pos.Length();
            return current.Strength / (float)Math.Sqrt(1.0f + length);
        }
        #endregion
    }
}
