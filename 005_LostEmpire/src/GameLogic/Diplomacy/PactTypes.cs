/*
 * Pact kinds, implicitly numbered from NonAggression 0 to Alliance 3.
 */
namespace LostEmpire.GameLogic.Diplomacy
{
    enum PactTypes
    {
        NonAggression,
        Trade,
        CombinedForces,
        Alliance
    }
}
