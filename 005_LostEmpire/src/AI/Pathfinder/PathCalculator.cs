/*
 * Finds a route for a fleet across the planet graph with a best-first search in the style of A*,
 * then stores it as a stack of nodes that callers walk from start to target. CalcPath expands the
 * current node's children and keeps only hops that are within the fleet's fuel range and land on
 * uncolonized or own planets. It then takes the next node from a priority queue. Links and costs
 * are written onto the shared graph nodes, and TracePath follows the FromNode links back from the
 * target. When the target can't be reached, the route ends at the closest visited neighbour of the
 * target and isPathComplete stays false.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using LostEmpire.GameLogic;
using LostEmpire.NewStarmapStuff;

namespace LostEmpire.AI.Pathfinder
{
    class PathCalculator
    {
        // The Graph with links to all planets
        protected PlanetGraph graph;
        // The Path to be returned
        protected Stack<Node> path = new Stack<Node>();
        protected Stack<Node> orgPath = new Stack<Node>();
        /// <summary>
        /// The costs of the calculated optimal path
        /// </summary>
        protected float optimalPathCost;
        public float OptimalPathCost { get { return optimalPathCost; } }
        /// <summary>
        /// The costs of the optimal path calculated by the astar algorithm
        /// </summary>
        protected float calcPathCost;
        public float CalculatedPathCost { get { return calcPathCost; } }
        public Stack<Node> Path { get { return path; } }

        protected bool completePath;
        public bool isPathComplete { get { return completePath; } }

        protected PlanetarySystem startSystem;
        public PlanetarySystem Start
        {
            get { return startSystem; }
        }

        protected PlanetarySystem targetSystem;
        public PlanetarySystem Target
        {
            get { return targetSystem; }
            set { targetSystem = value; }
        }

        /// <summary>
        /// Number of nodes still on the route, counting the one CurNode shows.
        /// </summary>
        public float CountLeft
        {
            get { return path.Count; }
        }

        public Node CurNode
        {
            get
            {
                if (path.Count == 0) { return null; }
                return path.Peek();
            }
        }

        /// <summary>
        /// Unlike CurNode, reading this removes the returned node from the route, so each read
        /// moves one step on.
        /// </summary>
        public Node NextNode
        {
            get
            {
                if (path.Count == 0) { return null; }
                return path.Pop();
            }
        }

        public Boolean HasRoute
        {
            get
            {
                if (path.Count == 0) { return false; }
                return true;
            }
        }

        public PathCalculator()
        { }
        
        /// <summary>
        /// Returns true when a full route to end was traced. False covers a null start node, a null
        /// fleet, a failed trace or an unreachable target; in the unreachable case Path holds the
        /// route to closestToEnd, if one was found.
        /// </summary>
        public bool CalcPath(PlanetarySystem start, PlanetarySystem end, Player player, Fleet fleet)
        {
            graph = PlanetGraph.GetInstance();
            Node cur = graph.Planets[start];
            if (cur == null) { return false; }
            if (fleet == null) { return false; }
            // TracePath stops at the node whose MoveCost is 0, so the start must carry that mark
            // before any node is linked to it.
            cur.MoveCost = 0;
            completePath = false;
            startSystem = start;
            targetSystem = end;
            PlanetarySystem curS = start;
            // Straight-line distance whatever the route, e.g. systems at (0,0,0) and (300,400,0)
            // give 500.
            optimalPathCost = (start.Position - end.Position).Length();

            int i;
            PQueue<Node, float> queue = new PQueue<Node, float>();
            Dictionary<Node, Node> closed = new Dictionary<Node, Node>();
            Dictionary<Node, Node> open = new Dictionary<Node, Node>();
            List<PlanetarySystem> path = new List<PlanetarySystem>();
            closed.Clear();
            open.Clear();
            // The start is closed up front so no child can link back to it.
            closed.Add(cur, cur);
            Node closestToEnd = null;
            Node nextCur;
            const float safetyFactor = 0.95F;
            int maxJump;
            for (i = 0; curS != end; i++)
            {
                for (int j = 0; j < cur.Children.Count; j++)
                {
                    Node child = cur.Children[j];
                    nextCur = graph.Planets[child.Planet];
                    // Fuel range for this hop is the current planet's modifier times fleet range,
                    // plus the same for the child when the player owns it, cut by 5% and
                    // truncated. E.g. modifiers 1.0 and 0.5 with range 100 and an owned child:
                    // (100 + 50) * 0.95 = 142.5, giving 142. An unowned child gives 95.
                    maxJump = (int)((cur.Planet.FuelRangeModifier * fleet.Range + (nextCur.Planet.OwnerID == player.Index ? nextCur.Planet.FuelRangeModifier * fleet.Range : 0)) * safetyFactor);
                    if (nextCur.Planet == end)
                    {
                        // Strictly less than maxJump here, while the enqueue test below allows
                        // equality.
                        if ((cur.Planet.Position - nextCur.Planet.Position).Length() < maxJump)
                        {
                            this.calcPathCost = cur.MoveCost;
                          
                            nextCur.FromNode = cur;
                            if (TracePath(graph.Planets[start], nextCur))
                            {
                                completePath = true;
                                return true;
                            }
                            return false;
                        }
                        // The target is a neighbour but out of reach, so cur is kept if it lies
                        // nearer the target than the last such node; it becomes the fallback
                        // endpoint.
                        if (closestToEnd != null)
                        {
                            if ((end.Position - cur.Planet.Position).Length() < (end.Position - closestToEnd.Planet.Position).Length())
                            { closestToEnd = cur; }
                        }
                        else { closestToEnd = cur; }
                    }
                    // Hops land only on uncolonized planets or the player's own.
                    if (!nextCur.Planet.IsColonized || nextCur.Planet.Owner == player)
                    {
                        if (!closed.ContainsKey(nextCur))
                        {
                            if ((nextCur.Planet.Position - cur.Planet.Position).Length() <= maxJump)
                            {
                                // curS tracks cur's planet, so this adds the hop length to the
                                // cost so far.
                                nextCur.MoveCost = cur.MoveCost + (nextCur.Planet.Position - curS.Position).Length();
                                // The estimate is the straight-line distance to the target.
                                nextCur.EstCost = (nextCur.Planet.Position - end.Position).Length();
                                //enqueue if the node is not yet open

                                if (!open.ContainsKey(nextCur))
                                {
                                    // Subtracting from a large constant turns a lower TotalCost
                                    // into a higher priority value.
                                    queue.Enqueue(nextCur, 10000000f - nextCur.TotalCost);
                                    open.Add(nextCur, nextCur);
                                    // The back link is set only on first enqueue, and TracePath
                                    // follows it.
                                    nextCur.FromNode = cur;
                                }
                            }
                        }
                    }
                }

                // next node from queueue (not yet visited)
                bool found = false;
                while (queue.Count > 0)
                {
                    nextCur = graph.Planets[queue.Dequeue().Value.Planet];
                    if (!closed.ContainsKey(nextCur))
                    {
                        cur = nextCur;
                        // Closing the node as it is taken means it is expanded once and never
                        // linked again as a child.
                        closed.Add(cur, cur);
                        found = true;
                        break;
                    }
                }
                // This point is reached only when no unvisited node was left to choose.
                if (!found)
                {
                    // With the queue empty, the route falls back to closestToEnd when one was
                    // found; either way the call reports false.
                    if (closestToEnd != null)
                    {
                        cur = closestToEnd;
                        TracePath(graph.Planets[start], cur);
                        completePath = false;
                    }
                    return false;
                }
                curS = cur.Planet;
            }
            // Reached when the node just taken from the queue is the target, which needs a hop of
            // exactly maxJump, or at once when start equals end.
            TracePath(graph.Planets[start], cur);
            return true;
        }

        /// <summary>
        /// Creates a stack containing the final path
        /// </summary>
        public bool TracePath(Node start, Node curNode)
        {
            // A node with no back link has no route to trace, so the old Path is kept and false is
            // returned.
            if (curNode.FromNode == null)
            {
                return false;
            }
            path = new Stack<Node>();
            int steps = 0;
            // Walks FromNode links from the target back, pushing each node, so the start ends on
            // top and Path reads in travel order.
            while (curNode != null || start==curNode)
            {
                // A chain longer than 100000 steps empties Path and reports failure.
                if (steps > 100000)
                {
                    path.Clear();
                    return false;
                }
                path.Push(curNode);
                // Stops after pushing the node with MoveCost 0, which is the start as set by
                // CalcPath.
                if (curNode.MoveCost == 0) { break; }
                curNode = curNode.FromNode;
                steps++;
            }
            return true;
        }
    }
}
