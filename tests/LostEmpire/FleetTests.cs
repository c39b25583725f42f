/*
 * Exercises fleets on the small game Game.New builds. It covers movement toward waypoints at the
 * design's speed, patrols that loop, merging and splitting ships between fleets, storing and
 * reloading a fleet, and construction points left over in a build queue. Each test begins with
 * Game.New, because fleets register in static dictionaries that an earlier test would otherwise
 * leave filled.
 */
using System.Collections.Generic;
using System.Linq;
using LostEmpire;
using LostEmpire.GameLogic;
using LostEmpire.LoadSave.DataElements;
using Microsoft.DirectX;
using Xunit;

namespace Tests.LostEmpire
{
    [Collection("Game")]
    public class FleetTests
    {
        /// <summary>
        /// Owner index 0 for both the fleet and its ships is the human player Game.New creates.
        /// </summary>
        static Fleet NewFleet(HullDesign design, int ships)
        {
            Fleet fleet = Fleet.CreateFleet(0);
            for (int i = 0; i < ships; i++)
                fleet.AddShip(new Ship(design, 0));
            return fleet;
        }

        [Fact]
        public void AFleetReachesItsWaypointInTheTurnsItsSpeedGives()
        {
            Game.New();
            Fleet fleet = NewFleet(Game.Design(), 2);
            fleet.Position = new Vector3(100, 0, 0);
            fleet.SetWayPoint(new Vector3(100, 0, 35), false, true);

            Assert.Equal(10f, fleet.Speed);
            // 35 units at 10 a turn is 3.5 turns, counted as 4.
            Assert.Equal(4, fleet.ETA);
            for (int turn = 1; turn <= 3; turn++)
            {
                fleet.Move();
                Assert.Equal(turn * 10f, fleet.Position.Z, 3);
            }
            // The fourth move covers the last 5 units and stops on the waypoint instead of passing
            // it; the waypoint then leaves the list.
            fleet.Move();

            Assert.Equal(new Vector3(100, 0, 35), fleet.Position);
            Assert.Empty(fleet.WayPoints);
            Assert.Equal(0, fleet.ETA);
        }

        [Fact]
        public void APatrolKeepsGoingRoundItsWaypoints()
        {
            Game.New();
            Fleet fleet = NewFleet(Game.Design(), 1);
            fleet.Order = FleetOrders.Patrol;
            fleet.SetWayPoint(new Vector3(10, 0, 0), false, true);
            // This call passes true and the fleet ends up with two waypoints, so the second is
            // added after the first.
            fleet.SetWayPoint(new Vector3(0, 0, 0), true, true);

            fleet.Move();
            fleet.Move();
            // Each leg is 10 units, one turn at speed 10: out to the first waypoint, back to the
            // second, then out again.
            fleet.Move();

            Assert.Equal(new Vector3(10, 0, 0), fleet.Position);
            // Reaching a waypoint does not drop it from a patrol.
            Assert.Equal(2, fleet.WayPoints.Count);
        }

        [Fact]
        public void MergingAndSplittingFleetsKeepsEveryShipOnce()
        {
            Game.New();
            HullDesign design = Game.Design();
            Fleet a = NewFleet(design, 2);
            Fleet b = NewFleet(design, 3);
            // The five ships of both fleets, kept to check that none is lost or doubled.
            List<Ship> all = a.Concat(b).ToList();
            a.army.Size = 1;
            b.army.Size = 2;

            // Merge B into A as the transfer window does.
            foreach (Ship ship in b)
                a.AddShip(ship);
            b.RemoveAllShips();
            a.army.Size += b.army.Size;
            Fleet.KillFleet(b);

            Assert.False(modInitiate.Fleets.ContainsKey(b.Index));
            Assert.False(Game.Human.OwnedFleets.ContainsKey(b.Index));
            // Ordering both sides by hash code compares them as the same set of ship objects,
            // whatever their order.
            Assert.Equal(all.OrderBy(s => s.GetHashCode()), a.OrderBy(s => s.GetHashCode()));
            Assert.Equal(3, a.army.Size);

            // Split two ships off into a new fleet.
            Fleet c = Fleet.CreateFleet(0);
            // ToList copies the two ships first, because RemoveShip changes the fleet being
            // enumerated.
            foreach (Ship ship in a.Take(2).ToList())
            {
                a.RemoveShip(ship);
                c.AddShip(ship);
            }

            Assert.Equal(3, a.ShipCount);
            Assert.Equal(2, c.ShipCount);
            // Five distinct ships across both fleets means no ship ended up in both.
            Assert.Equal(all.Count, a.Concat(c).Distinct().Count());
            Assert.True(c.All(s => s.OwnerFleetID == c.Index));
            Assert.True(a.All(s => s.OwnerFleetID == a.Index));
        }

        [Fact]
        public void StoreAndLoadKeepPositionOrdersShipsAndArmy()
        {
            Game.New();
            HullDesign design = Game.Design();
            Fleet fleet = NewFleet(design, 2);
            fleet.Name = "Home Guard";
            fleet.Position = new Vector3(40, 0, -70);
            fleet.Order = FleetOrders.Patrol;
            fleet.FleetType = FleetType.Defend;
            fleet.SetWayPoint(new Vector3(90, 0, 10), false, true);
            fleet.SetWayPoint(new Vector3(0, 0, 0), true, false);
            fleet.army.Size = 5;
            // Damaging only the first ship shows that per-ship hit points and ship order survive
            // the round trip.
            fleet.First().HitPoints = 1;

            FleetData data = fleet.StoreFleet();
            // Loading registers the fleet under its old index again, replacing the owner's entry.
            Fleet loaded = new Fleet(data);

            Assert.Equal(fleet.Index, loaded.Index);
            Assert.Same(loaded, Game.Human.OwnedFleets[fleet.Index]);
            Assert.Equal("Home Guard", loaded.Name);
            Assert.Equal(new Vector3(40, 0, -70), loaded.Position);
            Assert.Equal(FleetOrders.Patrol, loaded.Order);
            Assert.Equal(FleetType.Defend, loaded.FleetType);
            Assert.Equal(new[] { new Vector3(90, 0, 10), new Vector3(0, 0, 0) }, loaded.WayPoints.Select(w => w.Position));
            Assert.Equal(new[] { true, false }, loaded.WayPoints.Select(w => w.CanReachDestination));
            Assert.Equal(2, loaded.ShipCount);
            Assert.All(loaded, s => Assert.Same(design, s.HullDesign));
            // The first ship keeps its 1 hit point; the second still has the design's full
            // strength.
            Assert.Equal(new[] { 1, design.HullStrength }, loaded.Select(s => s.HitPoints));
            Assert.Equal(5, loaded.army.Size);
        }

        [Fact]
        public void PointsLeftWhenAShipIsDoneGoToTheNextOrderOnce()
        {
            Game.New();
            // No engine: the ship is made where it is built, not sent on its way.
            HullDesign design = new HullDesign(HullClasses.Destroyer, 0);
            design.HullEquipment[Sci_HullEquipment.MarineAssaultModule].NumberOfItemsInstalled = 3;
            Game.Human.HullDesigns.AddHullDesign(design);
            BuildQueue queue = Game.Human.Capital.BuildQueue;
            Fleet fleet = Fleet.CreateFleet(0);
            queue.OrderShip(design, fleet);
            queue.OrderShip(design, fleet);
            // Points a single ship needs; both orders use the same design.
            int need = queue.First.ConstructionPointsNeeded;

            // One point more than the first ship needs, so exactly 1 point should carry over to
            // the second order.
            queue.TurnUpdate(100000, need + 1);

            // Because need is above 1, the single leftover point cannot finish the second ship,
            // which stays queued with 1 point done.
            Assert.True(need > 1);
            Assert.Equal(1, queue.Count());
            Assert.Equal(1, queue.First.ConstructionDone);
        }
    }
}
