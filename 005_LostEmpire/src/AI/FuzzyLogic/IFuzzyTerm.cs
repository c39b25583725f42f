/*
 * Fuzzy term with a DOM value that callers reset with ClearDOM, combine through ORwithDOM and copy
 * via Clone.
 */
namespace LostEmpire.AI.FuzzyLogic
{
    public interface IFuzzyTerm
    {
        float DOM { get;}        
        void ClearDOM();
		void ORwithDOM(float value);
        IFuzzyTerm Clone();
    }
}
