/*
 * Static helpers for planar distance between points and for finding a player's fleet nearest its
 * capital. Also sets up the current-player selection state at the start of a turn.
 * InitNextTurnsVariables runs the same setup used when loading a saved game and then clears the
 * news list. Both read and write shared state on modInitiate and SelectManager.
 */
using LostEmpire.GameLogic;

using LostEmpire.NewForms.NewStarMap;

namespace LostEmpire
{
    internal static class modGam
    {
        #region distance functions
        public static float CalcDist(float X, float Y, float x2, float y2)
        {
            //uses trigonometry to find the distance, D between 2 points
            float xdif = 0;
            float ydif = 0;
            xdif = x2 - X;
            ydif = y2 - Y;
            // For (0,0) and (3,4) this returns 5.
            return (float)System.Math.Sqrt(xdif * xdif + ydif * ydif);
        }
        public static float CalcDistSquared(float X, float Y, float x2, float y2)
        {
            //finds the squared distance between 2 points
            float xdif = x2 - X;
            float ydif = y2 - Y;
            // Skips the square root but keeps distance order, so it is enough for comparisons. For
            // (0,0) and (3,4) it returns 25.
            return (xdif * xdif + ydif * ydif);
        }
        #endregion
        public static Fleet FindFleetClosestToHome(int playerno)
        {
            Fleet closestFleet = null;
            // Stays null if the player owns no fleet. With <=, a tie goes to the fleet enumerated
            // last.
            float minDistance = float.MaxValue;
            // The home system is found through the player's capitalIndex into the star list.
            PlanetarySystem home = modInitiate.Stars[modInitiate.players[playerno].capitalIndex];
            Fleet tempFleet = null;
            float tempdist;
            foreach (Fleet fleet in modInitiate.Fleets.Values)
            {
                if (fleet.ownerID == playerno)
                {
                    tempFleet = fleet;
                    tempdist = modGam.CalcDistSquared(tempFleet.X, tempFleet.Y, home.X, home.Y);
                    if (tempdist <= minDistance)
                    {
                        minDistance = tempdist;
                        closestFleet = tempFleet;
                    }
                }
            }
            return closestFleet;
        }
        /// <summary>
        /// Inits the next turns variables.
        /// </summary>
        /// <param name="playerno">The playerno.</param>
        public static void InitNextTurnsVariables(int playerno)
        {
            // The setup runs before the news is cleared. The saved-game path does not clear news,
            // so news that was loaded is kept.
            InitNextTurnsVariablesFromSavedGame(playerno);
            modInitiate.News.Clear();
        }
        /// <summary>
        /// Inits the next turns variables from saved game.
        /// </summary>
        /// <param name="playerno">The playerno.</param>
        public static void InitNextTurnsVariablesFromSavedGame(int playerno)
        {
            modInitiate.CurrentPlayerID = playerno;
            modInitiate.CurrentPlanetarySystem = modInitiate.players[modInitiate.CurrentPlayerID].Capital;
            modInitiate.ZoomFactor = 50;
            SelectManager.MapSelectionType = SelectionType.PlanetarySystem;
            
            modInitiate.CurrentFleet = null;


            // The nearest fleet to the capital becomes the selected fleet. It is null when the
            // player has no fleets.
            modInitiate.CurrentFleet = FindFleetClosestToHome(playerno);

            if (modInitiate.CurrentPlanetarySystem.OwnerID != modInitiate.CurrentPlayerID)
            {
                modInitiate.CurrentPlanetarySystem = modInitiate.CurrentPlayer.Capital;
            }
            if (modInitiate.CurrentFleet == null)
            {

                SelectManager.MapSelectionType = SelectionType.PlanetarySystem;
            }
        }
    }
}
