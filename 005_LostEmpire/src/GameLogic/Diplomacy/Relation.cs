/*
 * Relation categories in diplomacy, implicitly numbered from Government 0 to Science 8.
 */
namespace LostEmpire.GameLogic.Diplomacy
{
    enum Relation
    {
        Government,
        Racial,
        Friends,
        EnaisBythos,
        PastEvent,
        Military,
        Expansion,
        Economy,
        Science
    }
}
