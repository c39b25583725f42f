/*
 * Which quest giver offers a quest: Enais 0 or Bythos 1.
 */
namespace LostEmpire.GameLogic.Missions
{
    public enum QuestGiver
    {
        Enais,
        Bythos       
    }
}
