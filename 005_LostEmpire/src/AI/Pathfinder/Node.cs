/*
 * Holds one node of a pathfinding search over planetary systems: the system it stands for, the
 * node it was reached from, its child nodes, and a movement cost and an estimated cost whose sum
 * is the total cost. Both costs start at -1 and the child cap at 1000. AddChild wraps a system in
 * a new Node and refuses it when this node has no system or the cap is reached.
 */
namespace LostEmpire.AI.Pathfinder
{
    using System.Collections.Generic;

    using LostEmpire.GameLogic;

    class Node
    {
        protected Node fromNode;
        protected List<Node> children = new List<Node>();
        PlanetarySystem nodePlanet;
        protected float mxChildren = 1000;
        protected float moveCost = -1;
        protected float estCost = -1;

        #region Properties
        public Node FromNode
        {
            get { return fromNode; }
            set { fromNode = value; }
        }
        public float MoveCost
        {
            get { return moveCost; }
            set { moveCost = value; }
        }
        public float EstCost
        {
            get { return estCost; }
            set { estCost = value; }
        }
        public float TotalCost
        {
            // While both costs are still at their -1 defaults this returns -2.
            get { return moveCost + estCost; }
        }
        public PlanetarySystem Planet
        {
            get { return nodePlanet; }
            set { nodePlanet = value; }
        }
        public List<Node> Children
        {
            get { return children; }
        }
        public float MaxChildren
        {
            get { return mxChildren; }
            set { mxChildren = value; }
        }
        #endregion

        #region constructors
        public Node(PlanetarySystem planet)
        {
            nodePlanet = planet;
        }

        public Node(int planet)
        {
            // Looks the system up by index in modInitiate.Stars.
            nodePlanet = modInitiate.Stars[planet];
        }
        #endregion

        public bool AddChild(PlanetarySystem planet)
        {
            // The int count is compared with the float cap, so a cap of 2.5 still admits three
            // children (counts 0, 1 and 2 pass).
            if (nodePlanet == null || children.Count >= mxChildren)
            {
                return false;
            }

            // The new child's FromNode and costs keep their defaults; nothing here links it back
            // to this node.
            children.Add(new Node(planet));

            return true;
        }
    }
}
