namespace LostEmpire.AI.FuzzyLogic.FuzzySets
{
    /// <summary>
    /// Membership rises from 0 at peak minus leftOffset to 1 at the peak, stays 1 up to peak plus
    /// rightOffset, and is 0 beyond that.
    /// </summary>
    public class RightShoulderSet : FuzzySet
    {
        float peakPoint;
        float rightOffset;
        float leftOffset;

        public RightShoulderSet(float peak, float leftOffset, float rightOffset)
            :base((peak + rightOffset  + peak)/2)
        {
            peakPoint = peak;
            this.leftOffset = leftOffset;
            this.rightOffset = rightOffset;
        }


        public override float CalculateDOM(float value)
        {
            //offsets sind 0, spitze des dreiecks
            if (this.rightOffset == 0 && this.peakPoint == value || this.leftOffset == 0 && this.peakPoint == value)
            {
                // A zero offset would give a slope of infinity, so the exact peak is answered
                // directly.
                return 1.0f;
            }else
            //jenseits der linken abhangsbeschraenkung
            if (value <= this.peakPoint  && value > this.peakPoint - leftOffset)
            {
                //steigung: 1/ weite des DOM
                float gradient = 1.0f / this.leftOffset;


                //berechnen des DOM fuer unsere x wert
                return gradient * (value - (peakPoint - leftOffset));
            }
            else
            //jenseits der rechten abhangsbeschraenkung
            if (value > peakPoint  && value <= peakPoint  + rightOffset)
            {
                return 1.0f;
            }

            //andernfalls ist der Wert ausserhalb der Menge 
            else
            {
                // Values at or below peak minus leftOffset, or above peak plus rightOffset, have
                // no membership.
                return 0.0f;
            }
        }
    }
}
