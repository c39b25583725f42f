/*
 * Models one fuzzy variable: named fuzzy sets spread over a numeric range, with a way to fuzzify a
 * crisp input into each set's degree of membership (DOM) and two ways to defuzzify the current
 * DOMs back into one crisp value. Sets are added through the Add*Set methods, which also widen the
 * covered range, and each returns an FzSet wrapper holding the same FuzzySet object, so DOM
 * changes made through the wrapper land on the set this variable defuzzifies. Fuzzify overwrites
 * every DOM for an input; both defuzzify methods read whatever DOMs are current.
 */
using System;
using System.Collections.Generic;

using LostEmpire.AI.FuzzyLogic.FuzzySets;

namespace LostEmpire.AI.FuzzyLogic
{
    /*============================================================
    * wrapper class for FuzzyTermBase
    * Initialization of fsets
    * ==========================================================
    */ 
    public class FzSet : IFuzzyTerm
    {
        /// <summary>
        /// The wrapped set; DOM, ClearDOM and ORwithDOM all forward to it.
        /// </summary>
        private FuzzySet set;

        public FzSet(FuzzySet set)
        {
            this.set = set;
        }

        public IFuzzyTerm Clone()
        {
            return null;
        }

        public float DOM
        {
            get { return set.DOM; }
        }

        public void ClearDOM()
        {
            set.ClearDOM();
        }

        public void ORwithDOM(float value)
        {
            set.ORWithDOM(value);
        }
    }

    class FuzzyVariable
    {
        private Dictionary<string, FuzzySet> memberSets;

        /// <summary>
        /// Both start at the float default of 0 and AdjustRangeToFit only widens them, so the range
        /// always includes 0: sets spanning 10 to 50 give a range of 0 to 50.
        /// </summary>
        private float minRange, maxRange;

        public FuzzyVariable()
        {
            memberSets = new Dictionary<string, FuzzySet>();
        }

        /*  ============================================================================
         * Fuzzify performs fuzzification on each method, the more objective
         * the function the better fuzzification.
         * 
         * DeFuzzyMaxAv returns objective function with the largest domination
         * simple an average of the MaxAV function before
         * 
         * DeFuzzyCentroid attempts to calculate the center of mass for the available sets.
         * ============================================================================
         */
        public void Fuzzify(float val)
        {
            // Each set computes its own membership for val, replacing any DOM left from earlier
            // calls or raised through a wrapper.
            foreach (FuzzySet fs in memberSets.Values)
                fs.DOM = fs.CalculateDOM(val); // domination

        }

        /// <summary>
        /// Weighted average of each set's RepresentativeValue by its DOM: DOM 0.2 at 25 and DOM 0.8
        /// at 75 give (5 + 60) / 1.0 = 65.
        /// </summary>
        public float DeFuzzifyMaxAv()
        {
            float bottom = 0.0f;
            float top = 0.0f;
            // Deterministic Average approach
            foreach (FuzzySet fs in memberSets.Values)
            {
                bottom += fs.DOM;

                top += fs.RepresentativeValue * fs.DOM;
            }

            // With every DOM at zero there is nothing to weight, so 0 is returned instead of
            // dividing by zero.
            if (0 == bottom) { return 0.0f; }

            return (top / bottom);

        }

        public float DeFuzzifyCentroid(int NumSamples)
        {
            // Range 0 to 100 with 10 samples gives a step of 10.
            float StepSize = (maxRange - minRange) / (float)NumSamples;

            float bottom = 0.0f;
            float top = 0.0f;

            // Counting from 1 samples minRange + step up to maxRange itself (10, 20, ..., 100
            // above) and skips minRange; with NumSamples 0 the loop never runs and 0 is returned.
            for (int Samp = 1; Samp <= NumSamples; ++Samp)
            {
                float m;
                foreach (FuzzySet fs in memberSets.Values) 
                {
                    // Each set's shape is clipped at its current DOM, so a set at DOM 0.4 adds at
                    // most 0.4 per sample.
                    m = System.Math.Min(fs.CalculateDOM(minRange + Samp * StepSize),
                                        fs.DOM);
                    bottom += m;
                    top += (minRange + Samp * StepSize) * m;
                }
            }

            if (0 == bottom) return 0.0f;

            return (top / bottom);
        }

        public FzSet AddTriangularSet(string name, float minBound, float peak, float maxBound)
        {
            // Bounds become offsets from the peak: minBound 0, peak 25, maxBound 50 give (25, 25,
            // 25).
            FuzzySet fs = new TriangleSet(  peak, peak - minBound, maxBound - peak);
            // Dictionary.Add throws on a duplicate name, before the range is touched.
            memberSets.Add(name, fs);
           
            AdjustRangeToFit(minBound, maxBound);

            return new FzSet(fs);
        }

        public FzSet AddLeftShoulderSet(string name, float minBound, float peak, float maxBound)
        {
            FuzzySet fs = new LeftShoulderSet(peak, peak - minBound, maxBound - peak);
            memberSets.Add(name, fs);

            AdjustRangeToFit(minBound, maxBound);

            return new FzSet(fs);
        }

        public FzSet AddRightShoulderSet(string name, float minBound, float peak, float maxBound)
        {
            FuzzySet fs = new RightShoulderSet(peak, peak - minBound, maxBound - peak);
            memberSets.Add(name, fs);

            AdjustRangeToFit(minBound, maxBound);

            return new FzSet(fs);
        }

        private void AdjustRangeToFit(float minBound, float maxBound)
        {
            if (minBound < minRange) { minRange = minBound; }

            if (maxBound > maxRange) { maxRange = maxBound; }
        }
    }
}
