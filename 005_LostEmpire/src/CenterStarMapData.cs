/*
 * Immutable X/Y point for centering the star map, taken from raw coordinates, a planetary system,
 * or a fleet.
 */
using LostEmpire.GameLogic;

namespace LostEmpire {
	//星图中心所需参数
	internal struct CenterStarMapData {
		public readonly float X;//中心X坐标
		public readonly float Y;//中心Y坐标

    public CenterStarMapData(float x, float y) {
      X = x;
      Y = y;
    }

		/// <summary>
		/// Copies the position once; later movement of the system or fleet leaves this center
		/// unchanged.
		/// </summary>
		public CenterStarMapData(PlanetarySystem system) {
			X=system.X;
			Y=system.Y;
		}

		public CenterStarMapData(Fleet fleet) {
			X=fleet.X;
			Y=fleet.Y;
		}


	}
}
