#region Using Directives
#endregion

namespace LostEmpire.AI.FuzzyLogic
{
    /// <summary>
    /// Base class for fuzzy sets.
    /// </summary>
    public abstract class FuzzySet
    {
        #region Fields

        protected float dom;
        protected float representativeValue;

        #endregion

        #region Methods

        /// <summary>
        /// Calculates the DOM for a given value.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <returns>DOM</returns>
        public abstract float CalculateDOM (float value);

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor sets the <c>dom</c> and 
        /// <c>representativeValue</c> to the passed values.
        /// </summary>
        /// <param name="repValue">The representative value.</param>
        public FuzzySet (float repValue)
        {
            // The degree of membership starts at zero until it is set or raised with ORWithDOM.
            dom = 0.0f;
            representativeValue = repValue;
        }

        #endregion

        /// <summary>
        /// Sets the DOM with the passed value 
        /// only if the passed values is greater 
        /// than this one.
        /// </summary>
        /// <param name="value">The value for DOM.</param>
        public void ORWithDOM (float value)
        {
            // ORWithDOM keeps the larger value, the fuzzy OR of all rules that fire for this set.
            if (value > dom)
            {
                dom = value;
            }
        }

        /// <summary>
        /// Returns the representative value of this set.
        /// </summary>
        /// <value>The representative value.</value>
        /// <returns>float</returns>
        public float RepresentativeValue
        {
            get { return representativeValue; }
        }

        /// <summary>
        /// Clears the DOM (essetially sets it to zero).
        /// </summary>
        public void ClearDOM ()
        {
            dom = 0.0f;
        }

        /// <summary>
        /// Gets the DOM.
        /// </summary>
        /// <value>The DOM.</value>
        public float DOM
        {
            get { return dom; }
            // The setter overwrites the value without the max rule or any range check.
            set { dom = value; }
        }
    }
}
