/*
 * Sets the spreading function and threshold, builds the records in Setup, then spreads influence
 * or danger through the heap. Setup makes one record for each star owned by a live player and for
 * each non-null fleet. Each record lists neighbour records for units the quadtree finds within 500
 * of a star or 1000 of a fleet. While building, it tracks the largest planet and fleet strengths
 * and dangers. UpdateInfluence or UpdateDanger then empties the heap, divides each value by the
 * largest of its kind, and scores neighbours with the function. Finished records go into
 * closedList or dangerList, and the DangerList and ClosedList properties return clones of them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Pollux.MDXEngine;
using LostEmpire.GameLogic;
using LostEmpire.NewStarmapStuff.InfluenceMaps.Functions;
using LostEmpire.AI;
using LostEmpire.NewStarmapStuff.CollisionDetection;

namespace LostEmpire.NewStarmapStuff
{
    /// <summary>
    /// Spreads each owned star's and fleet's influence or danger to units within range, working
    /// from a heap keyed on strength or danger, and keeps the processed records for callers.
    /// </summary>
    class InfluenceMap
    {
        private IFunction function;
        private double strengthThreshold;
        /// <summary>
        /// A scratch record that both update loops share, holding the stored copy of the neighbour
        /// being handled.
        /// </summary>
        private LocationRecord neighborrec = new LocationRecord();
        private BinaryHeap map;
        /// <summary>
        /// The largest values met during Setup. The update loops divide by them to scale planet and
        /// fleet values, so the strongest unit of each kind scales to 1.
        /// </summary>
        private float strongestPlanet = 0;
        private float strongestFleet = 0;
        private float mostDangerousFleet = 0;
        private float mostDangerousPlanet = 0;

        /// <summary>
        /// Both heaps start out empty, so DangerList and ClosedList have something to clone before
        /// any analysis has run.
        /// </summary>
        public InfluenceMap()
        {
            dangerList = new BinaryHeap();
            closedList = new BinaryHeap();
        }

        public float MostDangerousFleet
        {
            get { return mostDangerousFleet; }
        }

        public float StrongestFleet
        {
            get { return strongestFleet; }
        }

        /// <summary>
        /// The two analyses differ in the pass that follows Setup: UpdateDanger orders by Danger,
        /// while UpdateInfluence orders by Strength.
        /// </summary>
        public void RunDangerAnalysis(IFunction function, float strengthThreshold)
        {
            this.function = function;
            this.strengthThreshold = strengthThreshold;
            Setup();
            UpdateDanger();
        }

        public void RunInfluenceAnalysis(IFunction function, float strengthThreshold)
        {
            this.function = function;
            this.strengthThreshold = strengthThreshold;
            Setup();
            UpdateInfluence();
        }

        private void Setup()
        {
            map = new BinaryHeap();
            // Only stars with an owner who is not Dead get a record; stars with no owner spread
            // nothing.
            foreach (PlanetarySystem star in modInitiate.Stars)
            {
                if (star.Owner != null && star.Owner.Active != PlayerType.Dead)
                {
                    LocationRecord rec = new LocationRecord();
                    rec.City = star;
                    rec.CList = LocationRecord.Category.UNVISITED;
                    // A player's capital gets 10 extra strength, so a capital with influence 5 is
                    // queued at 15.
                    if (star.Index == star.Owner.Capital.Index)
                    {
                        rec.Strength = star.Influence + 10; 
                    }
                    else
                    {
                        rec.Strength = star.Influence;
                    }

                    if (rec.Strength > strongestPlanet)
                        strongestPlanet = rec.Strength;

                    rec.Location = star.Position;
                    rec.Danger = star.Danger;

                    if (rec.Danger > mostDangerousPlanet)
                        mostDangerousPlanet = rec.Danger;

                    // Neighbours are found in a sphere centred on the star's X and Z at height 0,
                    // with radius 500; fleets below use radius 1000.
                    List<IBaseUnit> entries = modInitiate.QuadTree.GetItemsInRange<IBaseUnit>(new BoundingSphere(new Vector3(rec.City.Position.X, 0f, rec.City.Position.Z), 500f));
                    List<LocationRecord> plist = new List<LocationRecord>();

                    foreach (IBaseUnit p in entries)
                    {
                        LocationRecord neighborrec = new LocationRecord();
                        neighborrec.City = p;
                        neighborrec.CList = LocationRecord.Category.UNVISITED;
                        neighborrec.Strength = p.Influence;
                        neighborrec.Danger = p.Danger;

                        if (rec.Danger > mostDangerousPlanet)
                            mostDangerousPlanet = rec.Danger;

                        if (rec.Strength > strongestPlanet)
                            strongestPlanet = rec.Strength;

                        neighborrec.Location = p.Position;
                        plist.Add(neighborrec);
                    }
                    rec.Neighbours = plist;
                    // Keyed by Strength; UpdateDanger re-keys the records by Danger before it
                    // processes them.
                    map.Insert(rec.Strength, rec);
                }
            }

            // Fleets are queued whatever their owner; only null entries in the fleet table are
            // skipped.
            foreach (Fleet fleet in modInitiate.Fleets.Values)
            {
                if (fleet != null)
                {
                    LocationRecord rec = new LocationRecord();
                    rec.City = fleet;
                    rec.CList = LocationRecord.Category.UNVISITED;
                    rec.Strength = fleet.Influence;
                    rec.Danger = fleet.Danger;

                    if (rec.Danger > mostDangerousFleet)
                        mostDangerousFleet = rec.Danger;

                    if (rec.Strength > strongestFleet)
                        strongestFleet = rec.Strength;

                    rec.Location = fleet.Position;
                    List<IBaseUnit> entries = modInitiate.QuadTree.GetItemsInRange<IBaseUnit>(new BoundingSphere(new Vector3(rec.City.Position.X, 0f, rec.City.Position.Z), 1000f));
                    List<LocationRecord> plist = new List<LocationRecord>();

                    foreach (IBaseUnit p in entries)
                    {
                        LocationRecord neighborrec = new LocationRecord();
                        neighborrec.City = p;
                        neighborrec.CList = LocationRecord.Category.UNVISITED;

                        if (rec.Danger > mostDangerousFleet)
                            mostDangerousFleet = rec.Danger;

                        neighborrec.Danger = p.Danger;
                        neighborrec.Strength = p.Influence;

                        if (rec.Strength > strongestFleet)
                            strongestFleet = rec.Strength;

                        neighborrec.Location = p.Position;
                        plist.Add(neighborrec);
                    }
                    rec.Neighbours = plist;
                    map.Insert(rec.Strength, rec);
                }
            }
        }

        public BinaryHeap DangerList
        {
            // Each read calls Clone on the stored heap instead of handing out the heap itself.
            get { return dangerList.Clone(); }
        }

        public BinaryHeap ClosedList
        {
            get { return closedList.Clone(); }
        }

        /// <summary>
        /// Works through the heap in its key order. Each record is scaled by the strongest unit of
        /// its kind; a planet at 15 with a strongest of 20 becomes 0.75. Each neighbour gets a
        /// value from the function, scaled by its own kind's maximum. The record is then closed
        /// into closedList under its scaled strength.
        /// </summary>
        private void UpdateInfluence()
        {
            if (map == null)
                return;
            // This uses map itself, so map is drained; running again needs a fresh Setup, which
            // both Run methods do.
            BinaryHeap openList = map;
            closedList = new BinaryHeap();
            while (openList.Count > 0)
            {
                LocationRecord record = (LocationRecord)openList.Remove();
                record.CList = LocationRecord.Category.OPEN;

                if (record.City is PlanetarySystem)
                    record.Strength = record.Strength / strongestPlanet;
                else if (record.City is Fleet)
                    record.Strength = record.Strength / strongestFleet;


                // A record with no neighbour list is given an empty one, so the loop below simply
                // does nothing for it.
                if (record.Neighbours == null)
                    record.Neighbours = new List<LocationRecord>();
                foreach (LocationRecord neighbor in record.Neighbours)
                {
                    float newStrength = function.calc(record, neighbor);

                    if (neighbor.City is PlanetarySystem)
                        newStrength /= strongestPlanet;
                    else if (neighbor.City is Fleet)
                        newStrength /= strongestFleet;

                    // Written as not-less-than, so a value equal to the threshold still spreads.
                    if (!(newStrength < strengthThreshold))
                    {
                        if (openList.Contains(neighbor))
                        {
                            LocationRecord[] openArr = new LocationRecord[openList.Count];
                            openList.CopyTo(openArr, 0);
                            // The stored record is found by equality in the copied array.
                            int index = Array.IndexOf<LocationRecord>(openArr, neighbor);
                            neighborrec = openArr[index];
                            // A closed record from another source is skipped when its stored
                            // strength is below the new value; an open one is skipped when its
                            // stored strength is already at least the new value.
                            if (neighborrec.CList == LocationRecord.Category.CLOSED)
                            {
                                if (neighborrec.City != record.City && neighborrec.Strength < newStrength)
                                    continue;
                            }
                            else if (neighborrec.CList == LocationRecord.Category.OPEN)
                            {
                                if (neighborrec.Strength >= newStrength)
                                    continue;
                            }
                            else
                            {
                                // An unvisited record is replaced by a fresh one that keeps only
                                // the neighbour's location.
                                neighborrec = new LocationRecord();
                                neighborrec.Location = neighbor.Location;
                            }
                        }
                        // The record now points at the source unit whose influence reached it,
                        // along with the new strength.
                        neighborrec.City = record.City;
                        neighborrec.Strength = newStrength;
                        // A record already open keeps its heap entry, which the changed copy
                        // replaces under its new strength, so it is not queued twice.
                        if (neighborrec.CList != LocationRecord.Category.OPEN)
                        {
                            neighborrec.CList = LocationRecord.Category.OPEN;
                            openList.Insert(neighborrec.Strength, neighborrec);
                        }
                        else
                        {
                            openList.Raise(neighbor, neighborrec.Strength, neighborrec);
                        }
                    }
                }
                record.CList = LocationRecord.Category.CLOSED;
                // Closed records are keyed by their scaled strength, so closedList orders the
                // results by final influence.
                closedList.Insert(record.Strength, record);
            }
        }

        private BinaryHeap dangerList;
        private BinaryHeap closedList;

        /// <summary>
        /// Works like UpdateInfluence, but uses Danger for the keys, the scaling and the threshold
        /// test, and collects results in dangerList.
        /// </summary>
        private void UpdateDanger()
        {
            if (map == null)
                return;
            BinaryHeap openList = new BinaryHeap();
            // Moves every Setup record into a new heap keyed by Danger instead of Strength; this
            // empties map.
            while (map.Count > 0)
            {
                LocationRecord setupRec = (LocationRecord)map.Remove();
                openList.Insert(setupRec.Danger, setupRec);
            }
            dangerList = new BinaryHeap();
            while (openList.Count > 0)
            {
                LocationRecord record = (LocationRecord)openList.Remove();
                record.CList = LocationRecord.Category.OPEN;

                // Scaled by the most dangerous unit of its kind; a fleet danger of 3 with a
                // maximum of 12 becomes 0.25.
                if (record.City is PlanetarySystem)
                    record.Danger = record.Danger / mostDangerousPlanet;
                else if (record.City is Fleet)
                    record.Danger = record.Danger / mostDangerousFleet;

                if (record.Neighbours == null)
                    record.Neighbours = new List<LocationRecord>();
                foreach (LocationRecord neighbor in record.Neighbours)
                {
                    float newDanger = function.calc(record, neighbor);

                    if (neighbor.City is PlanetarySystem)
                        newDanger /= mostDangerousPlanet;
                    else if (neighbor.City is Fleet)
                        newDanger /= mostDangerousFleet;

                    // As with strength, a danger equal to the threshold still spreads.
                    if (!(newDanger < strengthThreshold))
                    {
                        if (openList.Contains(neighbor))
                        {
                            LocationRecord[] openArr = new LocationRecord[openList.Count];
                            openList.CopyTo(openArr, 0);
                            int index = Array.IndexOf<LocationRecord>(openArr, neighbor);
                            neighborrec = openArr[index];
                            // Same skip rules as for influence, but applied to Danger.
                            if (neighborrec.CList == LocationRecord.Category.CLOSED)
                            {
                                if (neighborrec.City != record.City && neighborrec.Danger < newDanger)
                                    continue;
                            }
                            else if (neighborrec.CList == LocationRecord.Category.OPEN)
                            {
                                if (neighborrec.Danger >= newDanger)
                                    continue;
                            }
                            else
                            {
                                neighborrec = new LocationRecord();
                                neighborrec.Location = neighbor.Location;
                            }
                        }
                        neighborrec.City = record.City;
                        neighborrec.Danger = newDanger;
                        if (neighborrec.CList != LocationRecord.Category.OPEN)
                        {
                            neighborrec.CList = LocationRecord.Category.OPEN;
                            openList.Insert(neighborrec.Danger, neighborrec);
                        }
                        else
                        {
                            openList.Raise(neighbor, neighborrec.Danger, neighborrec);
                        }
                    }
                }
                record.CList = LocationRecord.Category.CLOSED;
                // Stored under the scaled danger, so dangerList orders the results from that
                // value.
                dangerList.Insert(record.Danger, record);
            }
        }

        /// <summary>
        /// A struct, so the copy from Remove or from the copied open array is separate from the
        /// one in the heap. Changing it does not change the queued record.
        /// </summary>
        public struct LocationRecord
        {
            public enum Category
            {
                /// <summary>
                /// NONE is the default, so a record built with new LocationRecord() starts as NONE
                /// until a category is set.
                /// </summary>
                NONE, UNVISITED, OPEN, CLOSED
            }

            private List<LocationRecord> neighbours;
            private Vector3 location;
            private float strength;
            private float danger;
            private IBaseUnit closest;
            private Category clist;
            private int index;

            public List<LocationRecord> Neighbours
            {
                get { return neighbours; }
                set { neighbours = value; }
            }

            public Vector3 Location
            {
                get { return location; }
                set { location = value; }
            }

            public float Strength
            {
                get { return strength; }
                set { strength = value; }
            }

            public float Danger
            {
                get { return danger; }
                set { danger = value; }
            }

            /// <summary>
            /// The unit the record stands for in Setup; the update loops set it to the source unit
            /// whose value reached this location.
            /// </summary>
            public IBaseUnit City
            {
                get { return closest; }
                set { closest = value; }
            }

            public Category CList
            {
                get { return clist; }
                set { clist = value; }
            }

            public int Index
            {
                get { return index; }
                set { index = value; }
            }
        }
    }
}
