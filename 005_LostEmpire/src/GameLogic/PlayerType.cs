/*
 * Player kinds whose values are powers of two after Inactive at 0, so combinations made with
 * bitwise OR stay distinguishable.
 */
namespace LostEmpire.GameLogic
{
    enum PlayerType
    {
        Inactive = 0,
        Human = 1,
        AI = 2,
        Dead = 4,
        MinorRace = 8,
        Enais = 16,
        Bythos = 32
    }
}
