/*
 * Kind of race an attack mission targets: Minor, Major or Immortal.
 */
namespace LostEmpire.GameLogic.Missions.Templates
{
    public enum AttackRaceTypes
    {
        Minor,
        Major,
        Immortal
    }
}
