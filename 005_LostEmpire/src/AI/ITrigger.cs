namespace LostEmpire.AI
{
    /// <summary>
    /// An event that can be set on a computer player's AI.
    /// </summary>
    interface ITrigger
    {
    }
}
