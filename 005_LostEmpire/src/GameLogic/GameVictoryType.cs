/*
 * Ways to win; Transcendence is split here into Enais, Bythos and Both variants.
 */
namespace LostEmpire.GameLogic
{
    enum GameVictoryType
    {
        TranscendenceEnais,
        TranscendenceBythos,
        TranscendenceBoth,
        Domination,
        Elimination,
        Economy,
        Research,
        TimeLimit
    }
}
