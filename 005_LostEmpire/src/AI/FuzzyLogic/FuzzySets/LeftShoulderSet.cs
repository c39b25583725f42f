namespace LostEmpire.AI.FuzzyLogic.FuzzySets
{
    /// <summary>
    /// Fuzzy set shaped as a left shoulder.
    /// </summary>
    public class LeftShoulderSet : FuzzySet
    {
        #region Fields

        private float peakPoint;
        private float rightOffset;
        private float leftOffset;

        #endregion

        #region Constructors

        public LeftShoulderSet (float peak, float leftOffset,
                                float rightOffset)
            : base((peak - leftOffset + peak) / 2)
        {
            peakPoint = peak;
            this.leftOffset = leftOffset;
            this.rightOffset = rightOffset;
        }

        #endregion

        /// <summary>
        /// Calculates the DOM for a given value.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <returns>DOM</returns>
        public override float CalculateDOM (float value)
        {
            // A zero offset makes the peak a single point, so an exact hit returns full membership
            // before the slope would divide by zero.
            if (((rightOffset == 0.0) && (peakPoint == value)) ||
                ((leftOffset == 0.0) && (peakPoint == value)))
            {
                return 1.0f;
            }
            //find DOM if the value is between the peak point
            //and peak point + offset
            if ((value >= peakPoint) && (value < (peakPoint + rightOffset)))
            {
                float g = (1.0f/-rightOffset);

                // Membership falls in a straight line from 1 at the peak to 0 at peak +
                // rightOffset; with peak 10 and offset 5, a value of 12 gives 0.6.
                return g*(value - peakPoint) + 1.0f;
            }

            // Find DOM if the value is between the peak point
            //and peak point - offset
            if ((value < peakPoint) && (value >= (peakPoint - leftOffset)))
            {
                // The whole shoulder left of the peak, down to peak - leftOffset, has full
                // membership.
                return 1.0f;
            }

            // Out of range of this FLV, return zero
            else
            {
                return 0.0f;
            }
        }
    }
}
