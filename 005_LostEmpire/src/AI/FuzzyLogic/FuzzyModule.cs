/*
 * Wraps a fuzzy set in a hedge term and runs a rule-based fuzzy module. FzFAIRLY reads and writes
 * its wrapped set through a square root. FuzzyModule keeps its variables by name and its rules in
 * a list. Callers first create variables and add rules, then call Fuzzify for the inputs, then
 * DeFuzzify for an output. DeFuzzify zeroes every consequent, runs each rule once, then reduces
 * the named variable to one number.
 */
using System;
using System.Collections.Generic;

namespace LostEmpire.AI.FuzzyLogic
{
    class FzFAIRLY : IFuzzyTerm
    {
        FzSet fs;

        public float DOM
        {
            // The square root lifts a fractional degree, e.g. an underlying DOM of 0.25 reads as
            // 0.5.
            get { return (float)Math.Sqrt(fs.DOM); }
        }

        public FzFAIRLY(FzSet fs)
        {
            this.fs = fs;
        }

        public IFuzzyTerm Clone()
        {
            return new FzFAIRLY(fs);
        }

        public void ORwithDOM(float value)
        {
            // The wrapped set receives the root of the value, not the value itself, e.g. 0.36 is
            // ORed in as 0.6.
            fs.ORwithDOM((float)Math.Sqrt(value));
        }

        public void ClearDOM()
        {
            fs.ClearDOM();
        }
    }

    class FuzzyModule
    {
        public const int SAMPLESTOUSEFORCENTROID = 15;

        Dictionary<string, FuzzyVariable> variables;
        List<FuzzyRule> rules;

        public FuzzyModule()
        {
            variables = new Dictionary<string, FuzzyVariable>();
            rules = new List<FuzzyRule>();
        }

        public FuzzyVariable CreateFLV(string variableName)
        {
            FuzzyVariable temp = new FuzzyVariable();
            // Dictionary.Add throws ArgumentException if a variable with this name already exists.
            variables.Add(variableName, temp);
            return temp;
        }

        public void AddRule(IFuzzyTerm antecedant, IFuzzyTerm consequence)
        {
            rules.Add(new FuzzyRule(antecedant, consequence));
        }

        public void Fuzzify(string flvName, float value)
        {
            // An unknown name throws KeyNotFoundException from the dictionary indexer.
            variables[flvName].Fuzzify(value);
        }

        public float DeFuzzify(string key, DefuzzifyType method)
        {
            // Consequents are cleared before the rules run, so results from an earlier call do not
            // carry into this one.
            SetConfidencesOfConsequentsToZero();

            foreach (FuzzyRule curRule in rules)
            {
                curRule.Calculate();
            }

            switch (method)
            {
                case DefuzzifyType.Centroid:
                    // The centroid is sampled at SAMPLESTOUSEFORCENTROID (15) points.
                    return variables[key].DeFuzzifyCentroid(SAMPLESTOUSEFORCENTROID);
                case DefuzzifyType.Max_av:
                    return variables[key].DeFuzzifyMaxAv();
                default:
                    // Any other DefuzzifyType yields 0.
                    return 0;
            }
        }

        private void SetConfidencesOfConsequentsToZero()
        {
            foreach (FuzzyRule curRule in rules)
            {
                curRule.SetConfidenceOfConsequentToZero();
            }
        }
    }
}
