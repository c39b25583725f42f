/*
 * Builds a 6 by 6 tree with capacity 1 and minimum width 1, adds two systems each at (0,0), (0,4)
 * and (0,1), and prints what the leaves near the origin hold. The pair at (0,0) splits cells of
 * width 6, 3 and 1.5, then stops at width 0.75, which is not above 1.
 */
namespace Oblato.GalaxyGeneration
{
    using System;
    using Microsoft.DirectX;

    class QuadTreeTest
    {
        public void test()
        {
            QuadTree tree = new QuadTree(new Vector2(0f, 0f), new Vector2(6f, 6f), 1, 1f);
            tree.AddToTree(new GalaxySystem(new Vector2(0f, 0f)));
            tree.AddToTree(new GalaxySystem(new Vector2(0f, 0f)));
            tree.AddToTree(new GalaxySystem(new Vector2(0f, 4f)));
            tree.AddToTree(new GalaxySystem(new Vector2(0f, 4f)));
            tree.AddToTree(new GalaxySystem(new Vector2(0f, 1f)));
            tree.AddToTree(new GalaxySystem(new Vector2(0f, 1f)));
            foreach (QuadTreeNode node in tree.FindNodes(new Vector2(0f, 0f), 1f))
            {
                foreach (GalaxySystem system in node.systems)
                {
                    Console.Out.WriteLine(system.Position.X + "," + system.Position.Y);
                }
            }
        }
    }
}
