/*
 * Spreads a location's danger by horizontal distance d, with Y ignored, as Danger / sqrt(1 + d),
 * so distance 3 halves it and distance 0 keeps it whole.
 */
using System;
using Microsoft.DirectX;

namespace LostEmpire.NewStarmapStuff.InfluenceMaps.Functions
{
  class DangerFunction:IFunction
  {
    #region constructor
    public DangerFunction()
    {
    }
    #endregion constructor

    #region IFunction Members

    public float calc(InfluenceMap.LocationRecord current, InfluenceMap.LocationRecord l)
    {
      Vector3 diff = current.City.Position - l.City.Position;
      diff.Y = 0;
      float distance = diff.Length();
      return current.Danger / (float)Math.Sqrt(1 + distance);
    }

    #endregion
  }
}
