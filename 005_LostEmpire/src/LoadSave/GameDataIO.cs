namespace LostEmpire.LoadSave
{
    /// <summary>
    /// Moves one piece of state between the running game and its saved form, in either direction.
    /// </summary>
    public interface GameDataIO
    {
        /// <summary>
        /// get necessary data from game
        /// </summary>
        void readDataFromGame();

        /// <summary>
        /// write this class back to game
        /// </summary>
        void writeDataToGame();

        /// <summary>
        /// Put all data to a state, as if nothing has been done in the current turn.
        /// Used when loading a game (game turn is still not done).
        /// </summary>
        void restoreDataToGame();
    }
}
