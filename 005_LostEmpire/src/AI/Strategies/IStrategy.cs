namespace LostEmpire.AI.Strategies
{
    /// <summary>
    /// A computer player's long-term strategy.
    /// </summary>
    interface IStrategy
    {
    }
}
