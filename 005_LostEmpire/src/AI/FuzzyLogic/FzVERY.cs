/*
 * Wraps a fuzzy set so that its DOM reads squared, so 0.5 becomes 0.25. A value OR-ed in is also
 * squared before the set takes it.
 */
namespace  LostEmpire.AI.FuzzyLogic
{
    class FzVERY : IFuzzyTerm
    {
        private FzSet fs;

        public FzVERY(FzSet fs)
        {
            this.fs = fs;
        }

        public float DOM
        {

            get { return fs.DOM * fs.DOM; }
        }



        #region IFuzzyTerm Members

        public IFuzzyTerm Clone()
        {
            return new FzVERY(fs);
        }

        #endregion

        #region IFuzzyTerm Members


        public void ORwithDOM(float value)
        {
            fs.ORwithDOM(value * value);
        }

        public void ClearDOM()
        {
            fs.ClearDOM();
        }

        #endregion
    }
}
