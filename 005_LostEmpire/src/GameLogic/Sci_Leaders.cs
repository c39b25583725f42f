/*
 * Leader sciences, from Connections 0 to Bureaucracy 6.
 */
namespace LostEmpire.GameLogic
{
    enum Sci_Leaders
    {
        Connections,
        Ingenuity,
        Organization,
        Personality,
        Cunning,
        Cybernetics,
        Bureaucracy,
    }

}
