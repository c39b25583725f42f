/*
 * Choice of defuzzification method for the fuzzy logic code, either Max_av or Centroid.
 */
namespace LostEmpire.AI.FuzzyLogic
{
    enum DefuzzifyType
    {
        Max_av,
        Centroid
    }
}
