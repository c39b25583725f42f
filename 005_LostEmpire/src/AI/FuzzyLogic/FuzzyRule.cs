/*
 * Links one fuzzy antecedent term to one consequent term; evaluating the rule ORs the antecedent's
 * degree of membership into the consequent, and resetting clears it.
 */
namespace LostEmpire.AI.FuzzyLogic
{
    class FuzzyRule
    {

        private IFuzzyTerm antecedant;
        private IFuzzyTerm consequent;

        public FuzzyRule(IFuzzyTerm antecedant, IFuzzyTerm consequent)
        {
            this.antecedant = antecedant;
            this.consequent = consequent;
        }

        public void SetConfidenceOfConsequentToZero()
        {
            consequent.ClearDOM();
        }

        public void Calculate()
        {
            consequent.ORwithDOM(antecedant.DOM);
        }
    }
}
