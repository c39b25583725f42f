using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Pollux.MDXEngine;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.GameLogic
{
    class TradeRoute
    {
        PlanetarySystem tradeHub;
        PlanetarySystem connectedSystem;
        Vector2 tangent;
        float distance=0;
        float bonus = 1;

        /// <summary>
        /// Creates a new Tradeoute object
        /// </summary>
        /// <param name="tradeHub">the source of the trade income</param>
        /// <param name="connectedSystem">the endpoint of the trade income</param>
        public TradeRoute(PlanetarySystem tradeHub, PlanetarySystem connectedSystem)
        {
            this.tradeHub = tradeHub;
            this.connectedSystem = connectedSystem;
            // Routes between systems with different owners get a 1.5 bonus; owners are compared
            // only once at creation, so later ownership changes do not update it.
            if (tradeHub.OwnerID != connectedSystem.OwnerID)
            {
                bonus = 1.5f;//If trade route isn't internal trade, it gets a 50% income bonus
            }
            
            CalculateTangent();
            
        }
        private void CalculateTangent()
        {
            Vector2 position1 = new Vector2(tradeHub.Position.X, tradeHub.Position.Z);
            Vector2 position2 = new Vector2(connectedSystem.Position.X, connectedSystem.Position.Z);
            tangent = position2 - position1;
            // Rotating the direction a quarter turn gives a perpendicular, scaled to length 6,
            // used to offset how the route is drawn.
            tangent = new Vector2(-tangent.Y, tangent.X);
            // Two systems at the same X and Z give a zero vector here, which cannot be normalized.
            tangent.Normalize();
            tangent *= 6;
            distance = Vector2.Length(position2 - position1);
        }
        /// <summary>
        /// Calculates the total income the trade route gives for both players combined
        /// </summary>
        public int TotalIncome
        {
            // Example: 10000 trade capability, 20 ports, bonus 1.5 gives 10000 × 0.0005 × 20 × 1.5
            // = 150.
            get { return (int)(connectedSystem.TradeCapabilities * 0.0005f * tradeHub.TradePorts * bonus); }
        }
        /// <summary>
        /// Calculates the income for the player owning the tradehub
        /// </summary>
        public int TradeHubIncome
        {
            // The hub share takes 75 percent and applies the bonus again, on top of the bonus
            // already in TotalIncome; the two shares do not have to add up to TotalIncome.
            get { return (int)(TotalIncome * 0.75f * bonus * TradeHub.Owner.SciSystems[Sci_Systems.TradePorts].Effect.Effectiveness * TradeHub.Owner.Administration.LeaderBonus(LeaderPositions.Trader) ); }
        }
        /// <summary>
        /// Calculates the income for the player owning the connected system
        /// </summary>
        public int SystemIncome
        {
            get { return (int)(TotalIncome * 0.25f * ConnectedSystem.Owner.SciSystems[Sci_Systems.TradePorts].Effect.Effectiveness * ConnectedSystem.Owner.Administration.LeaderBonus(LeaderPositions.Trader)); }
        }

        public PlanetarySystem TradeHub { get { return tradeHub; } }
        public PlanetarySystem ConnectedSystem { get { return connectedSystem; } }
        public Vector2 Tangent { get { return tangent; } }
        public float Distance { get { return distance; } }




        /// <summary>
        /// Calculates how many trade routes a star can have from a given system
        /// The current calculation means that a system can have 3 trade routes plus 1 for every 66 tradeports
        /// </summary>
        /// <param name="system"></param>
        /// <returns></returns>
        public static int MaxTradeRoutes(PlanetarySystem system)
        {
            // Example: 132 trade ports gives 3 + 2 = 5 routes; 65 ports still gives 3.
            return (int)(3 + system.TradePorts / 66f);
        }
        public static int TradeSystemPotential(PlanetarySystem tradeHub, PlanetarySystem system)
        {
            //Trade with another owner gets 1.5 times the contributing system's trade ports
            if (tradeHub.OwnerID != system.OwnerID)
                return (int)(system.TradePorts * 1.5f); 
            return system.TradePorts; 
        }
        public TradeRoute(Trade_Data data)
        {
            // System IDs index modInitiate.Stars, so the stars must be loaded before any route.
            tradeHub = modInitiate.Stars[data.TradeHubID];
            connectedSystem = modInitiate.Stars[data.ConnectedSystemID];
            if (tradeHub.OwnerID != connectedSystem.OwnerID)
            {
                bonus = 1.5f;
            }
            // Unlike the other constructor, this one registers the route with both systems.
            tradeHub.TradeRoutes.AddLast(this);
            connectedSystem.TradeRoutes.AddLast(this);
            CalculateTangent();
        }
        public Trade_Data Store()
        {
            Trade_Data data = new Trade_Data();
            data.ConnectedSystemID = ConnectedSystem.Index;
            data.TradeHubID = TradeHub.Index;
            return data;
        }
    }
}
