using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.DirectX;
using Pollux.MDXEngine;
using LostEmpire.AI;
using LostEmpire.AI.Commands;
using LostEmpire.AI.Goals;
using LostEmpire.AI.Pathfinder;
using LostEmpire.GameLogic.Missions;
using LostEmpire.LoadSave.DataElements;
using LostEmpire.NewStarmapStuff;
using LostEmpire.NewStarmapStuff.CollisionDetection;
using LostEmpire.NewStarmapStuff.Ships;

namespace LostEmpire.GameLogic
{
    /// <summary>
    /// A group of ships on the star map. It moves along its waypoints at the speed of its slowest
    /// ship, scans with its best scanners, carries an army, takes AI commands and can be a
    /// mission target.
    /// </summary>
    class Fleet : IEnumerable<Ship>, IBaseUnit, IMissionTarget, IPickable, IShip
    {
        /// <summary>
        /// A point the fleet heads for, and whether it lies within the fleet's reach.
        /// </summary>
        public class Waypoint
        {
            public Vector3 Position;
            public bool CanReachDestination;

            public Waypoint(Vector3 position, bool canReachDestination)
            {
                Position = position;
                CanReachDestination = canReachDestination;
            }
        }

        /// <summary>
        /// Radius of the fleet's picking sphere on the star map.
        /// </summary>
        public const float PickRadius = 20f;
        /// <summary>
        /// Star-map units per second the drawn fleet moves toward its position.
        /// </summary>
        public const float DrawSpeed = 200f;
        /// <summary>
        /// Radians per second the drawn fleet turns toward its heading.
        /// </summary>
        public const float TurnSpeed = 3f;
        /// <summary>
        /// Turns FindInterceptPosition looks ahead.
        /// </summary>
        public const int InterceptTurns = 50;

        #region fields
        private int index;
        private int ownerId;
        private string name;
        private int born;
        private List<Ship> ships = new List<Ship>();
        private LinkedList<Waypoint> wayPoints = new LinkedList<Waypoint>();
        private Vector3 position;
        private Vector3 drawPosition;
        private Vector3 oldPos;
        private FleetOrders order = FleetOrders.MoveTo;
        private FleetType fleetType;
        private bool intercept;
        private bool inOrbit;
        private bool isMissionTarget;
        private bool[] scanned;
        private int dsRange, csRange;
        private Command aiCommand;
        private Fleet target;
        private PathCalculator path = new PathCalculator();
        public Army army;

        private Cell cell;
        private float drawRotation, rotation, oldRotation, deltaRotation, rotationProgress, rotationSpeed = TurnSpeed;
        #endregion

        #region construction
        /// <summary>
        /// A new fleet of the owner with the next fleet index; it joins the owner's fleets.
        /// </summary>
        public Fleet(int ownerID)
        {
            this.ownerId = ownerID;
            Player owner = Owner;
            this.index = NextIndex(owner);
            this.name = "Fleet " + index;
            this.born = modInitiate.TurnNo;
            this.scanned = new bool[modInitiate.players.Length];
            this.scanned[ownerID] = true;
            this.army = new Army(owner, 0, index, Army.PositionTypes.fleet);
            owner.OwnedFleets[index] = this;
        }

        /// <summary>
        /// A fleet loaded from its save data; it joins its owner's fleets (the caller adds it to
        /// modInitiate.Fleets).
        /// </summary>
        public Fleet(FleetData data)
        {
            this.ownerId = data.OwnerID;
            this.scanned = new bool[modInitiate.players.Length];
            Restore(data, true);
        }

        private static int NextIndex(Player owner)
        {
            // Fleet indices are unique over all players: the owner's counter times the number of
            // player slots, plus the owner's index.
            int next = owner.FleetIdCounter * modInitiate.players.Length + owner.Index;
            owner.FleetIdCounter++;
            while (modInitiate.Fleets.ContainsKey(next) || owner.OwnedFleets.ContainsKey(next))
            {
                next = owner.FleetIdCounter * modInitiate.players.Length + owner.Index;
                owner.FleetIdCounter++;
            }
            return next;
        }

        /// <summary>
        /// Makes a fleet and puts it on the map: in modInitiate.Fleets and the quad tree.
        /// </summary>
        public static Fleet CreateFleet(int ownerID)
        {
            Fleet fleet = new Fleet(ownerID);
            modInitiate.Fleets.Add(fleet.Index, fleet);
            fleet.UpdateCell();
            GameEventsManager.Instance.RaiseEvent(GameEvents.fleet_Constructor, fleet);
            return fleet;
        }

        /// <summary>
        /// Takes a fleet off the map: from modInitiate.Fleets, its owner, the quad tree, the
        /// selection and its AI command.
        /// </summary>
        public static void KillFleet(Fleet fleet)
        {
            if (fleet == null)
                return;
            GameEventsManager.Instance.RaiseEvent(GameEvents.fleet_KillFleet, fleet);
            if (fleet.aiCommand != null && fleet.Owner != null)
                fleet.Owner.Commands.Remove(fleet.aiCommand);
            fleet.aiCommand = null;
            if (fleet.Owner != null)
                fleet.Owner.OwnedFleets.Remove(fleet.index);
            if (modInitiate.Fleets.ContainsKey(fleet.index) && modInitiate.Fleets[fleet.index] == fleet)
            {
                modInitiate.Fleets.Remove(fleet.index);
                modInitiate.DeletedFleetsIDThisRound.Add(fleet.index);
            }
            if (fleet.cell != null)
            {
                fleet.cell.RemoveVolumeDirectly(fleet);
                fleet.cell = null;
            }
            if (modInitiate.CurrentFleetIndex == fleet.index)
                modInitiate.CurrentFleetIndex = -1;
        }
        #endregion

        #region identity
        public int Index { get { return index; } }
        public int ownerID { get { return ownerId; } }
        public Player Owner { get { return modInitiate.players[ownerId]; } }

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                GameEventsManager.Instance.RaiseEvent(GameEvents.fleet_nameChanged, this);
            }
        }

        public FleetOrders Order
        {
            get { return order; }
            set
            {
                order = value;
                intercept = value == FleetOrders.Intercept;
                GameEventsManager.Instance.RaiseEvent(GameEvents.fleet_givenOrder, this);
            }
        }

        public FleetType FleetType
        {
            get { return fleetType; }
            set { fleetType = value; }
        }

        public bool IsMissionTarget
        {
            get { return isMissionTarget; }
            set { isMissionTarget = value; }
        }

        /// <summary>
        /// Which players have scanned the fleet this turn, by player index.
        /// </summary>
        public bool[] Scanned { get { return scanned; } }

        public Fleet Target
        {
            get { return target; }
            set { target = value; }
        }
        #endregion

        #region ships
        public IEnumerator<Ship> GetEnumerator() { return ships.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return ships.GetEnumerator(); }

        public int ShipCount { get { return ships.Count; } }
        public bool IsEmpty { get { return ships.Count == 0; } }

        /// <summary>
        /// Adds a ship; the ship is not taken out of the fleet it was in.
        /// </summary>
        public void AddShip(Ship ship)
        {
            if (ships.Contains(ship))
                return;
            ships.Add(ship);
            ship.OwnerFleetID = index;
            UpdateRanges();
            GameEventsManager.Instance.RaiseEvent(GameEvents.fleet_shipAdded, this);
        }

        public void RemoveShip(Ship ship)
        {
            if (ships.Remove(ship))
            {
                UpdateRanges();
                GameEventsManager.Instance.RaiseEvent(GameEvents.fleet_shipRemoved, this);
            }
        }

        public void RemoveAllShips()
        {
            ships.Clear();
            UpdateRanges();
            GameEventsManager.Instance.RaiseEvent(GameEvents.fleet_shipRemoved, this);
        }

        public int ClassCount(HullClasses hullClass)
        {
            int count = 0;
            foreach (Ship ship in ships)
            {
                if (ship.HullDesign.HullClass == hullClass)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// The ship of the biggest hull class (the bigger hull on a tie); null for an empty fleet.
        /// </summary>
        public Ship LargestShip
        {
            get
            {
                Ship largest = null;
                foreach (Ship ship in ships)
                {
                    if (largest == null || ship.HullDesign.HullClass > largest.HullDesign.HullClass ||
                        (ship.HullDesign.HullClass == largest.HullDesign.HullClass && ship.HullDesign.HullSize > largest.HullDesign.HullSize))
                        largest = ship;
                }
                return largest;
            }
        }

        public int FleetStrength { get { return SumShips(s => s.HullDesign.DesignStrenght); } }
        public int AttackPower { get { return SumShips(s => s.HullDesign.Attackpower); } }
        public int DefensivePower { get { return SumShips(s => s.HullDesign.DefensivePower); } }
        public int ElectroniWarfarePower { get { return SumShips(s => s.HullDesign.ElectronicWarfarePower); } }

        /// <summary>
        /// Hit points the ships have now.
        /// </summary>
        public int FleetHealth() { return SumShips(s => s.HitPoints); }

        /// <summary>
        /// Hit points the ships have when whole.
        /// </summary>
        public int FleetHullStrength() { return SumShips(s => s.HullDesign.HullStrength); }

        public bool HasPlanetaryWeapons { get { return ships.Exists(s => s.HullDesign.HasPlanetaryWeapons); } }
        public bool HasShipToShipWeapons { get { return ships.Exists(s => s.HullDesign.HasShipToShipWeapons); } }

        private int SumShips(Func<Ship, int> figure)
        {
            int sum = 0;
            foreach (Ship ship in ships)
                sum += figure(ship);
            return sum;
        }

        /// <summary>
        /// Troops the fleet's marine modules can carry.
        /// </summary>
        public int getMaxArmy() { return SumShips(s => s.HullDesign.GetMaxArmies()); }

        public bool HasTroops { get { return army != null && army.Size > 0; } }
        #endregion

        #region movement
        public Vector3 Position
        {
            get { return position; }
            set
            {
                position = value;
                UpdateCell();
                GameEventsManager.Instance.RaiseEvent(GameEvents.fleet_positionChanged, this);
            }
        }

        public float X
        {
            get { return position.X; }
            set { Position = new Vector3(value, position.Y, position.Z); }
        }

        /// <summary>
        /// The map's second coordinate, the Z of the position.
        /// </summary>
        public float Y
        {
            get { return position.Z; }
            set { Position = new Vector3(position.X, position.Y, value); }
        }

        public Vector3 OldPos
        {
            get { return oldPos; }
            set { oldPos = value; }
        }

        public LinkedList<Waypoint> WayPoints { get { return wayPoints; } }

        /// <summary>
        /// Star-map units a turn: the speed of the slowest ship, 0 for an empty fleet.
        /// </summary>
        public float Speed
        {
            get
            {
                if (ships.Count == 0)
                    return 0;
                float speed = float.MaxValue;
                foreach (Ship ship in ships)
                    speed = Math.Min(speed, ship.HullDesign.Speed);
                return speed;
            }
        }

        /// <summary>
        /// Fuel range outside the owner's systems: that of the ship with the least fuel.
        /// </summary>
        public float Range
        {
            get
            {
                if (ships.Count == 0)
                    return 0;
                float range = float.MaxValue;
                foreach (Ship ship in ships)
                    range = Math.Min(range, ship.HullDesign.Range);
                return range;
            }
        }

        /// <summary>
        /// How far the fleet strikes in one turn.
        /// </summary>
        public float AttackRange { get { return Speed; } }

        /// <summary>
        /// Adds a waypoint, or replaces the route with it unless append is set.
        /// </summary>
        public void SetWayPoint(Vector3 destination, bool append, bool canReachDestination)
        {
            if (!append)
                wayPoints.Clear();
            wayPoints.AddLast(new Waypoint(destination, canReachDestination));
            inOrbit = false;
            GameEventsManager.Instance.RaiseEvent(GameEvents.fleet_wayPointSet, this);
        }

        public void RemoveWaypoints()
        {
            wayPoints.Clear();
            GameEventsManager.Instance.RaiseEvent(GameEvents.fleet_wayPointRemove, this);
        }

        /// <summary>
        /// Turns to the last waypoint at the current speed; 0 without a route, -1 when the fleet
        /// cannot move.
        /// </summary>
        public int ETA
        {
            get
            {
                if (wayPoints.Count == 0)
                    return 0;
                float speed = Speed;
                if (speed <= 0)
                    return -1;
                float length = 0;
                Vector3 from = position;
                foreach (Waypoint waypoint in wayPoints)
                {
                    length += (waypoint.Position - from).Length();
                    from = waypoint.Position;
                }
                return (int)Math.Ceiling(length / speed);
            }
        }

        /// <summary>
        /// The fleet's turn move: Speed units along the waypoints, dropping each one reached (a
        /// patrol puts it back at the end). An intercepting fleet first heads for where its target
        /// will be. A fleet that stops at a system goes into orbit.
        /// </summary>
        public void Move()
        {
            oldRotation = drawRotation;
            if (order == FleetOrders.Intercept && target != null && modInitiate.Fleets.ContainsKey(target.Index))
                SetWayPoint(FindInterceptPosition(target), false, true);

            float left = Speed;
            int reached = 0;
            while (left > 0 && wayPoints.Count > 0 && reached <= wayPoints.Count)
            {
                Waypoint next = wayPoints.First.Value;
                Vector3 way = next.Position - position;
                float distance = way.Length();
                if (distance <= left)
                {
                    position = next.Position;
                    left -= distance;
                    wayPoints.RemoveFirst();
                    if (order == FleetOrders.Patrol)
                    {
                        wayPoints.AddLast(next);
                        reached++;
                    }
                }
                else
                {
                    way.Normalize();
                    position = position + way * left;
                    left = 0;
                }
                rotation = (float)Math.Atan2(way.X, way.Z);
            }
            Position = position;
            inOrbit = wayPoints.Count == 0 && AtPlanetarySystem != null;
        }

        /// <summary>
        /// Where the fleet meets the target: the first point of the target's route it can reach
        /// no later than the target, or the target's position.
        /// </summary>
        public Vector3 FindInterceptPosition(Fleet targetFleet)
        {
            float speed = Speed;
            Vector3 targetPosition = targetFleet.Position;
            if (speed <= 0)
                return targetPosition;
            float targetSpeed = targetFleet.Speed;
            List<Waypoint> route = new List<Waypoint>(targetFleet.WayPoints);
            int leg = 0;
            for (int turn = 1; turn <= InterceptTurns && leg < route.Count; turn++)
            {
                float left = targetSpeed;
                while (left > 0 && leg < route.Count)
                {
                    Vector3 way = route[leg].Position - targetPosition;
                    float distance = way.Length();
                    if (distance <= left)
                    {
                        targetPosition = route[leg].Position;
                        left -= distance;
                        leg++;
                    }
                    else
                    {
                        way.Normalize();
                        targetPosition = targetPosition + way * left;
                        left = 0;
                    }
                }
                if ((targetPosition - position).Length() <= speed * turn)
                    return targetPosition;
            }
            return targetPosition;
        }

        /// <summary>
        /// The system the fleet is at (within the orbit range), or null.
        /// </summary>
        public PlanetarySystem AtPlanetarySystem
        {
            get
            {
                if (modInitiate.Stars == null)
                    return null;
                PlanetarySystem nearest = null;
                float best = modInitiate.FleetOrbitRange;
                foreach (PlanetarySystem system in modInitiate.Stars)
                {
                    if (system == null)
                        continue;
                    Vector3 delta = system.Position - position;
                    delta.Y = 0;
                    float distance = delta.Length();
                    if (distance <= best)
                    {
                        best = distance;
                        nearest = system;
                    }
                }
                return nearest;
            }
        }

        public bool InOrbit { get { return inOrbit; } }

        public PathCalculator Path { get { return path; } }
        public bool HasRoute { get { return path.HasRoute; } }

        /// <summary>
        /// Works out a route over the systems from the owner's system nearest the fleet to the
        /// target.
        /// </summary>
        public void CalcRoute(PlanetarySystem targetSystem)
        {
            path = new PathCalculator();
            if (targetSystem == null)
                return;
            path.Target = targetSystem;
            PlanetarySystem start = NearestOwnedSystem(position);
            if (start != null)
                path.CalcPath(start, targetSystem, Owner, this);
        }

        private PlanetarySystem NearestOwnedSystem(Vector3 point)
        {
            PlanetarySystem nearest = null;
            float best = float.MaxValue;
            foreach (PlanetarySystem system in Owner.OwnedSystems.Values)
            {
                float distance = (system.Position - point).Length();
                if (distance < best)
                {
                    best = distance;
                    nearest = system;
                }
            }
            return nearest;
        }

        /// <summary>
        /// Whether a point lies in the owner's territory: within the fleet's range, scaled by the
        /// system's fuel range modifier, of a system the owner holds.
        /// </summary>
        public bool IsPointInTerritory(Vector3 point)
        {
            return IsPointInTerritoryOf(point, Owner);
        }

        private bool IsPointInTerritoryOf(Vector3 point, Player player)
        {
            float range = Range;
            foreach (PlanetarySystem system in player.OwnedSystems.Values)
            {
                Vector3 delta = system.Position - point;
                delta.Y = 0;
                if (delta.Length() <= range * system.FuelRangeModifier)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Whether a point of the given player's territory lies within the fleet's reach.
        /// </summary>
        public bool IsPointInEnemyTerritory(Vector3 point, Player enemy)
        {
            Vector3 delta = point - position;
            delta.Y = 0;
            return delta.Length() <= Range && IsPointInTerritoryOf(point, enemy);
        }

        /// <summary>
        /// Whether the whole line lies in the owner's territory, checked at steps of a quarter of
        /// the fleet's range.
        /// </summary>
        public bool IsLineInTerritory(Vector3 from, Vector3 to)
        {
            Vector3 line = to - from;
            line.Y = 0;
            float length = line.Length();
            float step = Math.Max(1f, Range / 4f);
            int steps = Math.Max(1, (int)Math.Ceiling(length / step));
            for (int i = 0; i <= steps; i++)
            {
                Vector3 point = from + line * ((float)i / steps);
                if (!IsPointInTerritory(point))
                    return false;
            }
            return true;
        }
        #endregion

        #region scanning
        /// <summary>
        /// Deep space scanner range: the best ship's, scaled by the government.
        /// </summary>
        public int DSRange { get { return dsRange; } }

        /// <summary>
        /// Communications scanner range: the best ship's, scaled by the government.
        /// </summary>
        public int CSRange { get { return csRange; } }

        private void UpdateRanges()
        {
            int ds = 0, cs = 0;
            foreach (Ship ship in ships)
            {
                ds = Math.Max(ds, ship.HullDesign.DeepSpaceScannerRange);
                cs = Math.Max(cs, ship.HullDesign.CommunicationsScannerRange);
            }
            Player owner = Owner;
            float modifier = owner != null ? owner.Government.GovernmentModifier(GovernmentModifiers.FleetScannerRange) : 1f;
            dsRange = (int)(ds * modifier);
            csRange = (int)(cs * modifier);
        }

        /// <summary>
        /// At the start of a turn and after a load: the scanner ranges follow the owner's
        /// sciences and government, the owner sees its fleet, and the orbit state follows the
        /// position.
        /// </summary>
        public void TurnUpdate()
        {
            UpdateRanges();
            scanned[ownerId] = true;
            inOrbit = wayPoints.Count == 0 && AtPlanetarySystem != null;
            if (army != null && army.Size > getMaxArmy())
                army.Size = getMaxArmy();
        }
        #endregion

        #region AI
        public Command AICommand
        {
            get { return aiCommand; }
            set
            {
                Player owner = Owner;
                if (aiCommand != null && owner != null)
                    owner.Commands.Remove(aiCommand);
                aiCommand = value;
                if (value != null && owner != null && !owner.Commands.Contains(value))
                    owner.Commands.Add(value);
            }
        }

        /// <summary>
        /// Takes a command unless the fleet already has one.
        /// </summary>
        public void Assign(Command possibleCommand)
        {
            if (aiCommand == null)
                AICommand = possibleCommand;
        }

        public float Influence { get { return FleetStrength; } }
        public float Danger { get { return AttackPower; } }

        /// <summary>
        /// Gives the fleet back the AI command it had when it was saved.
        /// </summary>
        public void SetAICommand(FleetData data)
        {
            if (data.AICommand == null)
            {
                AICommand = null;
                return;
            }
            GoalData goal = data.AICommand.target;
            Goal target = goal != null ? new Goal(goal.targettype, goal.target, goal.priority, (TacticalAI.Commands)goal.type, goal.upgradeBudget) : null;
            AICommand = new Command((TacticalAI.Commands)data.AICommand.type, data.AICommand.asset, target);
        }
        #endregion

        #region star map
        public BoundingSphere BoundingSphere
        {
            get
            {
                BoundingSphere sphere = new BoundingSphere();
                sphere.Center = position;
                sphere.Radius = PickRadius;
                return sphere;
            }
        }

        public void SetContainingCell(Cell cell)
        {
            this.cell = cell;
        }

        /// <summary>
        /// Puts the fleet in the quad tree cell that holds its position.
        /// </summary>
        internal void UpdateCell()
        {
            if (modInitiate.QuadTree == null || !modInitiate.Fleets.ContainsKey(index))
                return;
            if (cell != null)
            {
                cell.RemoveVolumeDirectly(this);
                cell = null;
            }
            modInitiate.QuadTree.InsertVolume(this);
        }

        /// <summary>
        /// Where the fleet is drawn: it follows Position smoothly.
        /// </summary>
        public Vector3 DrawPosition { get { return drawPosition; } }

        /// <summary>
        /// Where the fleet's selection marks are drawn.
        /// </summary>
        public Vector3 ShowPosition { get { return drawPosition; } }

        public Matrix World
        {
            get { return Matrix.RotationY(drawRotation) * Matrix.Translation(drawPosition); }
        }

        public int ShipMeshID
        {
            get
            {
                Ship largest = LargestShip;
                return largest == null ? -1 : ShipRenderManager.CalculateRenderID(largest.HullDesign.HullClass, Owner);
            }
        }

        public RenderOptions RenderOption
        {
            get
            {
                Ship largest = LargestShip;
                return largest == null ? RenderOptions.DiffuseGlowEffect : largest.HullDesign.RenderOptions;
            }
        }

        public int CompareTo(IShip other)
        {
            return ShipMeshID.CompareTo(other.ShipMeshID);
        }

        /// <summary>
        /// The star-map frame: the drawn fleet glides toward its position and turns toward its
        /// heading.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            float elapsed = gameTime.ElapsedTime;
            Vector3 way = position - drawPosition;
            float distance = way.Length();
            float step = DrawSpeed * elapsed;
            if (distance <= step)
            {
                drawPosition = position;
            }
            else
            {
                way.Normalize();
                drawPosition = drawPosition + way * step;
            }
            deltaRotation = rotation - drawRotation;
            if (Math.Abs(deltaRotation) <= rotationSpeed * elapsed)
            {
                drawRotation = rotation;
                rotationProgress = 1;
            }
            else
            {
                drawRotation += Math.Sign(deltaRotation) * rotationSpeed * elapsed;
                float whole = rotation - oldRotation;
                rotationProgress = whole == 0 ? 1 : (drawRotation - oldRotation) / whole;
            }
        }

        /// <summary>
        /// After the turn's moves: the drawn fleet jumps to its position, ready for the next.
        /// </summary>
        public void TurnRenderOptimaization()
        {
            drawPosition = position;
            drawRotation = rotation;
            rotationProgress = 1;
        }
        #endregion

        #region save and load
        public FleetData StoreFleet()
        {
            FleetData data = new FleetData();
            data.waypoints = new List<WayPointData>();
            foreach (Waypoint waypoint in wayPoints)
            {
                WayPointData wp = new WayPointData();
                wp.position = waypoint.Position;
                wp.canReachDestination = waypoint.CanReachDestination;
                data.waypoints.Add(wp);
            }
            data.Index = index;
            data.Born = born;
            data.OwnerID = ownerId;
            data.Name = name;
            data.X = (int)position.X;
            data.Y = (int)position.Z;
            data.Order = (int)order;
            data.Intercept = intercept ? 1 : 0;
            data.DSRange = dsRange;
            data.CSRange = csRange;
            data.InOrbit = inOrbit;
            data.ScannedBy = (bool[])scanned.Clone();
            if (aiCommand != null)
                aiCommand.StoreCommand(data);
            data.ships = new ShipData[ships.Count];
            for (int i = 0; i < ships.Count; i++)
                data.ships[i] = ships[i].StoreShip();
            data.armyData = army != null ? army.Store() : null;
            data.drawRotation = drawRotation;
            data.rotation = rotation;
            data.oldRotation = oldRotation;
            data.deltaRotation = deltaRotation;
            data.rotationProgress = rotationProgress;
            data.rotationSpeed = rotationSpeed;
            data.isMissionTarget = isMissionTarget;
            data.FleetType = (int)fleetType;
            data.Path = new PathData();
            data.Path.target = path.Target != null ? path.Target.Index : -1;
            return data;
        }

        public void Restore(FleetData data)
        {
            Restore(data, false);
        }

        /// <summary>
        /// Takes the saved state back. With changeIndex the fleet also takes the saved index (a
        /// fleet made here for one made on another machine) and is filed under it again.
        /// </summary>
        public void Restore(FleetData data, bool changeIndex)
        {
            if (changeIndex && data.Index != index)
            {
                Player oldOwner = modInitiate.players[ownerId];
                if (oldOwner != null && oldOwner.OwnedFleets.ContainsKey(index) && oldOwner.OwnedFleets[index] == this)
                    oldOwner.OwnedFleets.Remove(index);
                bool registered = modInitiate.Fleets.ContainsKey(index) && modInitiate.Fleets[index] == this;
                if (registered)
                    modInitiate.Fleets.Remove(index);
                index = data.Index;
                if (registered)
                    modInitiate.Fleets[index] = this;
            }
            if (data.OwnerID != ownerId && modInitiate.players[ownerId] != null && modInitiate.players[ownerId].OwnedFleets.ContainsKey(index)
                && modInitiate.players[ownerId].OwnedFleets[index] == this)
                modInitiate.players[ownerId].OwnedFleets.Remove(index);
            ownerId = data.OwnerID;
            Owner.OwnedFleets[index] = this;

            born = data.Born;
            name = data.Name;
            order = (FleetOrders)data.Order;
            intercept = data.Intercept != 0;
            fleetType = (FleetType)data.FleetType;
            isMissionTarget = data.isMissionTarget;
            inOrbit = data.InOrbit;
            dsRange = data.DSRange;
            csRange = data.CSRange;
            if (data.ScannedBy != null)
                scanned = (bool[])data.ScannedBy.Clone();

            wayPoints.Clear();
            if (data.waypoints != null)
            {
                foreach (WayPointData wp in data.waypoints)
                    wayPoints.AddLast(new Waypoint(wp.position, wp.canReachDestination));
            }

            ships.Clear();
            if (data.ships != null)
            {
                foreach (ShipData shipData in data.ships)
                {
                    Ship ship = new Ship(shipData);
                    ship.OwnerFleetID = index;
                    ships.Add(ship);
                }
            }
            army = data.armyData != null ? new Army(data.armyData) : new Army(Owner, 0, index, Army.PositionTypes.fleet);

            drawRotation = data.drawRotation;
            rotation = data.rotation;
            oldRotation = data.oldRotation;
            deltaRotation = data.deltaRotation;
            rotationProgress = data.rotationProgress;
            rotationSpeed = data.rotationSpeed;

            position = new Vector3(data.X, position.Y, data.Y);
            drawPosition = position;
            UpdateCell();

            path = new PathCalculator();
            if (data.Path != null && data.Path.target >= 0 && modInitiate.Stars != null && data.Path.target < modInitiate.Stars.Length)
                CalcRoute(modInitiate.Stars[data.Path.target]);
        }
        #endregion
    }
}
