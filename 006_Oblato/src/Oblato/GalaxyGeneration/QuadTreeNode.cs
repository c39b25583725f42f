/*
 * Implements one cell of the QuadTree. A leaf collects systems until it holds more than capacity;
 * then, if its X extent is still above minWidth, it splits into four equal children and re-inserts
 * its systems into them. FindNode descends to the leaf that contains a point, FindNodes collects
 * every leaf that may lie within a radius, and Siblings uses the parent link.
 */
namespace Oblato.GalaxyGeneration
{
    using System;
    using System.Collections.Generic;
    using Microsoft.DirectX;

    class QuadTreeNode
    {
        public Vector2 bottomLeft;
        public Vector2 bottomRight;
        uint capacity;
        QuadTreeNode[] children;
        float minWidth;
        QuadTreeNode parent;
        public List<GalaxySystem> systems;
        public Vector2 topLeft;
        public Vector2 topRight;

        public QuadTreeNode(QuadTreeNode parent, uint capacity, Vector2 topLeft, Vector2 bottomRight, float minWidth)
        {
            this.topLeft = topLeft;
            this.bottomRight = bottomRight;
            this.topRight = new Vector2(bottomRight.X, topLeft.Y);
            this.bottomLeft = new Vector2(topLeft.X, bottomRight.Y);
            this.parent = parent;
            this.capacity = capacity;
            this.minWidth = minWidth;
            this.children = null;
            this.systems = new List<GalaxySystem>();
        }

        /// <summary>
        /// Only splits while the width exceeds minWidth; below that a leaf keeps growing past
        /// capacity, so duplicate positions cannot cause endless splitting.
        /// </summary>
        public void AddToNode(GalaxySystem system)
        {
            this.systems.Add(system);
            if (this.systems.Count > this.capacity)
            {
                float w = this.topRight.X - this.topLeft.X;
                if (w > this.minWidth)
                {
                    this.Split();
                }
            }
        }

        /// <summary>
        /// Bounds are inclusive, so a point on a shared edge goes to the first matching child in
        /// order 0 to 3. Returns null when pos lies outside every child.
        /// </summary>
        public QuadTreeNode FindNode(Vector2 pos)
        {
            if (this.Type == NodeType.leaf)
            {
                return this;
            }
            foreach (QuadTreeNode node in this.children)
            {
                if (((pos.X <= node.bottomRight.X) && (pos.X >= node.topLeft.X)) && ((pos.Y <= node.bottomRight.Y) && (pos.Y >= node.topRight.Y)))
                {
                    return node.FindNode(pos);
                }
            }
            return null;
        }

        public void FindNodes(Vector2 pos, float radius, List<QuadTreeNode> list)
        {
            if (this.Type == NodeType.leaf)
            {
                list.Add(this);
            }
            else
            {
                foreach (QuadTreeNode node in this.children)
                {
                    // A child is visited if pos lies inside it, or if on each axis pos is within
                    // radius of one of the child's edges or inside the child's span.
                    if ((((pos.X <= node.bottomRight.X) && (pos.X >= node.topLeft.X)) && ((pos.Y <= node.bottomRight.Y) && (pos.Y >= node.topRight.Y))) || ((((Math.Abs(pos.X - node.topLeft.X) < radius) || (Math.Abs(pos.X - node.bottomRight.X) < radius)) || ((pos.X <= node.bottomRight.X) && (pos.X >= node.topLeft.X))) && (((Math.Abs(pos.Y - node.topLeft.Y) < radius) || (Math.Abs(pos.Y - node.bottomRight.Y) < radius)) || ((pos.Y <= node.bottomRight.Y) && (pos.Y >= node.topLeft.Y)))))
                    {
                        node.FindNodes(pos, radius, list);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the system only from this node's own list.
        /// </summary>
        public void RemoveFromNode(GalaxySystem system)
        {
            this.systems.Remove(system);
        }

        /// <summary>
        /// Must not be called on the root, whose parent is null; returns the parent's other three
        /// children in child order.
        /// </summary>
        public QuadTreeNode[] Siblings()
        {
            QuadTreeNode[] nodeArray = new QuadTreeNode[] { null, null, null };
            int num = 0;
            foreach (QuadTreeNode node in this.parent.children)
            {
                if (node != this)
                {
                    nodeArray[num] = node;
                    num++;
                }
            }
            return nodeArray;
        }

        /// <summary>
        /// Example: (0,0) to (6,6) splits at (3,3) into child 0 (0,0)-(3,3), child 1 (3,0)-(6,3),
        /// child 2 (3,3)-(6,6) and child 3 (0,3)-(3,6).
        /// </summary>
        void Split()
        {
            QuadTree.numberOfNodes += 4;
            this.children = new QuadTreeNode[4];

            float middleY = this.topLeft.Y + (((this.bottomRight.Y - this.topLeft.Y) / 2f));
            float middleX = this.topLeft.X + (((this.bottomRight.X - this.topLeft.X) / 2f));
            this.children[0] = new QuadTreeNode(this, this.capacity, this.topLeft, new Vector2(middleX, middleY), this.minWidth);
            this.children[1] = new QuadTreeNode(this, this.capacity, new Vector2(middleX, this.topLeft.Y), new Vector2(this.bottomRight.X, middleY), this.minWidth);
            this.children[2] = new QuadTreeNode(this, this.capacity, new Vector2(middleX, middleY), this.bottomRight, this.minWidth);
            this.children[3] = new QuadTreeNode(this, this.capacity, new Vector2(this.topLeft.X, middleY), new Vector2(middleX, this.bottomRight.Y), this.minWidth);
            // The systems are copied into the children while this node's own list stays filled;
            // FindNodes returns only leaves, so queries use the copies in the children.
            foreach (GalaxySystem system in this.systems)
            {
                this.FindNode(system.Position).AddToNode(system);
            }
        }

        /// <summary>
        /// A node is a leaf exactly while children is null; only Split sets children.
        /// </summary>
        public NodeType Type
        {
            get
            {
                if (this.children == null)
                {
                    return NodeType.leaf;
                }
                return NodeType.node;
            }
        }
    }
}
