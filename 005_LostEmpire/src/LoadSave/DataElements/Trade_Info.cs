/*
 * Saves and restores trade routes. readDataFromGame collects the stored form of every route on
 * trade-type systems. writeDataToGame and restoreDataToGame both rebuild routes by constructing a
 * TradeRoute from each stored record.
 */
using System;
using System.Collections.Generic;

namespace LostEmpire.LoadSave.DataElements
{
    /// <summary>
    /// One stored route, linking a connected system and a trade hub by ID.
    /// </summary>
    [Serializable]
    public class Trade_Data
    {
        /// <summary>
        /// ID of connected System
        /// </summary>
        public int ConnectedSystemID;
        /// <summary>
        /// ID of Tradehub
        /// </summary>
        public int TradeHubID;
    }

    [Serializable]
    public class Trade_Info : GameDataIO
    {
        /// <summary>
        /// Trade Routes between systems
        /// </summary>
        public List<Trade_Data> tradeRoutes = new List<Trade_Data>();

        /// <summary>
        /// Appends to tradeRoutes without clearing it, so calling it twice on one instance stores
        /// every route twice.
        /// </summary>
        public void readDataFromGame()
        {
            foreach (GameLogic.PlanetarySystem planetarySystem in modInitiate.Stars)
            {
                if (planetarySystem.SystemType == GameLogic.SystemTypes.Trade)
                {
                    foreach (GameLogic.TradeRoute t in planetarySystem.TradeRoutes)
                    {
                        tradeRoutes.Add(t.Store());
                    }
                }
            }
        }

        public void writeDataToGame()
        {
            foreach (Trade_Data t in tradeRoutes)
            {
                // The constructed route is not assigned to anything here.
                new GameLogic.TradeRoute(t);
            }
        }

        public void restoreDataToGame()
        {
            foreach (Trade_Data t in tradeRoutes)
            {
                new GameLogic.TradeRoute(t);
            }
        }
    }
}
