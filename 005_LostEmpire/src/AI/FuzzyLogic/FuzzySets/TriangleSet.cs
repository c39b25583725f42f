/*
 * Computes a triangular membership degree, which is zero outside the span from peak minus the left
 * offset to peak plus the right offset, rises linearly to one at the peak and falls linearly after
 * it.
 */
using LostEmpire.AI.FuzzyLogic.FuzzySets;

namespace LostEmpire.AI.FuzzyLogic.FuzzySets
{
    public class TriangleSet : FuzzySet
    {
        private float peakPoint;
        private float leftOffset;
        private float rightOffset;

        public TriangleSet(float mid, float left, float right)
            : base(mid)
        {
            peakPoint = mid;
            leftOffset = left;
            rightOffset = right;
        }

        public override float CalculateDOM(float value)
        {
            // A zero offset would make the slope below divide by zero, so a value exactly at a
            // peak with a one-sided triangle returns one here instead.
            if (rightOffset == 0 && peakPoint == value
                || leftOffset == 0 && peakPoint == value)
            {
                return 1;
            }

            // Find DOM if left of center
            if ((value <= peakPoint) && (value >= (peakPoint - leftOffset)))
            {
                float grad = 1 / leftOffset;
                return grad * (value - (peakPoint - leftOffset));
            }
            // Find DOM if right of center
            else if ((value > peakPoint) && (value < (peakPoint + rightOffset)))
            {
                float grad = 1 / -rightOffset;
                return grad * (value - peakPoint) + 1.0f;
            }
            // Find DOM if at center
            else if (value == peakPoint)
            {
                float grad = 1;
                return grad * (value - peakPoint) + 1.0f;
            }
            // Out of range of this FuzzSet, so return zero
            else
                return 0;
        }
    }
}
