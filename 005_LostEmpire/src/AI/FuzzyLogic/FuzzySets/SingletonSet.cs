/*
 * Fuzzy set with crisp membership: 1 inside an inclusive band around the midpoint, 0 outside it.
 */
namespace LostEmpire.AI.FuzzyLogic.FuzzySets
{
	public class SingletonSet : FuzzySet
	{
		private float midPoint;
		private float leftOffset;
		private float rightOffset;

		public SingletonSet(float mid, float lft, float rgt) : base(mid)
		{
			this.midPoint = mid;
			this.leftOffset = lft;
			this.rightOffset = rgt;
		}

		public override float CalculateDOM(float value)
		{
			// Mid 5 with offsets 1 and 2 gives 1 for every value from 4 through 7.
			if (value >= midPoint - leftOffset && value <= midPoint + rightOffset)
			{
				return 1.0f;
			}

			return 0.0f;
		}
	}
}
