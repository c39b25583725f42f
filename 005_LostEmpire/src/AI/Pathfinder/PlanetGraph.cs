using System.Collections.Generic;
using LostEmpire.GameLogic;

namespace LostEmpire.AI.Pathfinder
{
    /// <summary>
    /// One search node for every system of the galaxy, each with every other system as a child;
    /// the path calculator limits the hops by fuel range. Rebuilt when the galaxy changes.
    /// </summary>
    class PlanetGraph
    {
        private static PlanetGraph instance;
        private PlanetarySystem[] stars;
        private Dictionary<PlanetarySystem, Node> planets = new Dictionary<PlanetarySystem, Node>();

        private PlanetGraph(PlanetarySystem[] stars)
        {
            this.stars = stars;
            foreach (PlanetarySystem system in stars)
            {
                Node node = new Node(system);
                foreach (PlanetarySystem other in stars)
                    if (other != system)
                        node.AddChild(other);
                planets.Add(system, node);
            }
        }

        public static PlanetGraph GetInstance()
        {
            if (instance == null || instance.stars != modInitiate.Stars)
                instance = new PlanetGraph(modInitiate.Stars);
            return instance;
        }

        public Dictionary<PlanetarySystem, Node> Planets
        {
            get { return planets; }
        }
    }
}
