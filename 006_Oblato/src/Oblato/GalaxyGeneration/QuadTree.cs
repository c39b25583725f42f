/*
 * Spatial index over systems that supports neighbourhood queries. The tree owns a root
 * QuadTreeNode covering topLeft to bottomRight, where topLeft holds the smaller X and Y. Adding,
 * finding and removing all go to the leaf that contains a position.
 */
namespace Oblato.GalaxyGeneration
{
    using System.Collections.Generic;
    using Microsoft.DirectX;

    class QuadTree
    {
        Vector2 bottomRight;
        /// <summary>
        /// Counts nodes across all trees: it starts at 1 and each split adds 4, and it is never
        /// reset.
        /// </summary>
        public static uint numberOfNodes = 1;
        QuadTreeNode root;
        Vector2 topLeft;

        public QuadTree(Vector2 topLeft, Vector2 bottomRight, uint capacity, float minWidth)
        {
            this.topLeft = topLeft;
            this.bottomRight = bottomRight;
            this.root = new QuadTreeNode(null, capacity, topLeft, bottomRight, minWidth);
        }

        public void AddToTree(GalaxySystem system)
        {
            this.root.FindNode(system.Position).AddToNode(system);
        }

        public QuadTreeNode FindNode(Vector2 pos)
        {
            return this.root.FindNode(pos);
        }

        public List<QuadTreeNode> FindNodes(Vector2 pos, float radius)
        {
            List<QuadTreeNode> list = new List<QuadTreeNode>();
            this.root.FindNodes(pos, radius, list);
            return list;
        }

        /// <summary>
        /// Returns every system in the leaves near pos, including ones farther away than radius;
        /// callers still have to measure actual distances.
        /// </summary>
        public List<GalaxySystem> FindSystemToDistanceCheck(Vector2 pos, float radius)
        {
            List<GalaxySystem> list = new List<GalaxySystem>();
            foreach (QuadTreeNode t in this.FindNodes(pos, radius))
            {
                foreach (GalaxySystem t1 in t.systems)
                {
                    list.Add(t1);
                }
            }
            return list;
        }

        /// <summary>
        /// Finds the leaf from the system's current position; nodes that have become empty are not
        /// merged back.
        /// </summary>
        public void RemoveFromTree(GalaxySystem system)
        {
            this.root.FindNode(system.Position).RemoveFromNode(system);
        }
    }
}
