using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using LostEmpire.GameLogic;
using LostEmpire.Battleview.Behaviors;

namespace LostEmpire.Battleview
{
    /// <summary>
    /// A ship in a calculated battle: a fleet's ship (Type Ship, with its Ship) or a remote ship
    /// (fighter, bomber, guardian drone) flown by a controller ship. Each frame its behaviour picks
    /// targets and whether to move, then the ship turns, moves and fires. Hits, electronics and
    /// deaths go out as events, which BattleCalculator turns into shots and recordings.
    /// </summary>
    class BattleShip
    {
        public enum ShipType
        {
            Normal,
            Fighter,
            Drone,
            Bomber,
            Ship
        }

        public delegate void FireEvent(Weapon weapon, BattleShip source, BattleShip target, Vector3 hitPosition, bool miss);
        public delegate void FirePlanetaryWeaponEvent(ShipPlanetaryWeapon weapon, BattleShip source, Vector3 firePosition);
        public delegate void ElectronicEvent(ElectronicTarget electronic, BattleShip source, BattleShip target, Vector3 hitPosition);
        public delegate void DeadEvent(BattleShip ship);

        public event FireEvent Fire;
        public event FirePlanetaryWeaponEvent FirePlanetaryWeapon;
        public event ElectronicEvent StartElectronic;
        public event ElectronicEvent EndElectronic;
        public event DeadEvent Die;

        /// <summary>
        /// Planetary weapons fire this many volleys per battle each.
        /// </summary>
        private const int planetaryVolleys = 3;

        /// <summary>
        /// IDs are unique within the process, so the ships of a recording never share one.
        /// </summary>
        private static int idCounter;

        private class PlanetaryWeaponSlot
        {
            public ShipPlanetaryWeapon Weapon;
            public int ShotsLeft;
            public int ReloadFrames;
            public int Reload;
        }

        private int id;
        private ShipType type;
        private Ship ship;
        private Race race;
        private HullClasses hullClass;
        private ShipBehavior behavior;
        private HullClassProperties properties;

        private float scale;
        private float size;
        private float speed;
        private float rotationSpeed;
        private float maxPitch;
        private float angleOfAttack;
        private float baseChanceToHit;

        private bool alive = true;
        private bool defending;
        private bool moving = true;
        private float hitPoints;
        private float maxHitpoints;
        private float[] shieldStrength = new float[4];
        private float armySize;
        private float priority;

        private Vector3 position;
        private Vector3 positionLast;
        private Vector3 velocity;
        private Vector3 targetRemember;
        private float pitch, yaw, roll;
        private float pitchLast, yawLast, rollLast;

        private List<Weapon> weapons = new List<Weapon>();
        private List<Electronic> electronics = new List<Electronic>();
        private List<PlanetaryWeaponSlot> planetaryWeapons = new List<PlanetaryWeaponSlot>();
        private List<BattlePlague> plagues = new List<BattlePlague>();
        private List<BattleShip> avoidList = new List<BattleShip>();
        private List<BattleShip> remoteControlledShips = new List<BattleShip>();
        private List<BattleShip> friends;
        private List<BattleShip> enemies;
        private BattleShip mainTarget;
        private BattleShip controller;
        private float maxElectronicRange;

        // What electronics of both sides do to this ship.
        private float accuracyModifier;
        private float rangeModifier;
        private float hitPenalty;
        private int weaponsDisabled;
        private int paralyzed;

        /// <summary>
        /// A fleet's ship. baseChanceToHit is the side's hit chance before the hull and slot
        /// table (0.8 plus race bonuses).
        /// </summary>
        public BattleShip(ShipProperties props, Ship ship, ShipBehavior behavior, float baseChanceToHit)
        {
            this.id = idCounter++;
            this.type = ShipType.Ship;
            this.ship = ship;
            this.behavior = behavior;
            this.race = ship.Owner.Race;
            this.hullClass = ship.HullDesign.HullClass;
            this.baseChanceToHit = baseChanceToHit;

            HullDesign design = ship.HullDesign;
            this.properties = props.GetProperties(race, hullClass, ShipType.Ship);
            this.scale = props.GetScale(race, hullClass);
            this.size = props.GetSize(hullClass);
            this.speed = props.GetSpeed(hullClass, design.CombatSpeed);
            this.rotationSpeed = props.GetRotationSpeed(hullClass, design.CombatSpeed);
            this.maxPitch = props.GetMaxPitch(hullClass);
            this.angleOfAttack = props.GetAngleOfAttack(hullClass);

            this.maxHitpoints = design.HullStrength;
            this.hitPoints = ship.HitPoints;

            foreach (Sci_Shields shield in Enum.GetValues(typeof(Sci_Shields)))
            {
                shieldStrength[(int)shield] = design.ShieldStrength(shield);
            }

            foreach (ShipWeapon sw in design.GetWeapons())
            {
                weapons.Add(new Weapon(sw, WeaponDamage(design, sw), sw.weapon.Data.Range * design.HullClassInfo.WeaponRange * 3));
            }

            foreach (ShipElectronic se in design.GetElectronics())
            {
                if (se.electronic.Effect.TargetType == Sci_ElectronicsTargetType.Self)
                {
                    ApplyEffect(se, this, 1);
                }
                else
                {
                    Electronic electronic = new Electronic(se, this);
                    electronic.TargetChanged += new Electronic.ElectronicEvent(electronic_TargetChanged);
                    electronics.Add(electronic);
                }
            }

            foreach (ShipPlanetaryWeapon pw in design.GetPlanetaryWeapons())
            {
                PlanetaryWeaponSlot slot = new PlanetaryWeaponSlot();
                slot.Weapon = pw;
                slot.ShotsLeft = planetaryVolleys;
                slot.ReloadFrames = Math.Max(1, (int)(pw.PlanetaryWeapon.Data.ReloadTime * 10));
                planetaryWeapons.Add(slot);
            }
        }

        /// <summary>
        /// A fighter, bomber or drone: one weapon, no shields, no Ship. Size and scale are in
        /// battle units, speed in units a frame, rotationSpeed in radians a frame.
        /// </summary>
        public BattleShip(ShipProperties props, ShipType type, float size, float scale, float speed, float rotationSpeed,
            Race race, HullClasses hullClass, ShipBehavior behavior, Weapon weapon, float hitPoints, float baseChanceToHit)
        {
            this.id = idCounter++;
            this.type = type;
            this.race = race;
            this.hullClass = hullClass;
            this.behavior = behavior;
            this.properties = props.RemoteShipProperties(type);
            this.size = size;
            this.scale = scale;
            this.speed = speed;
            this.rotationSpeed = rotationSpeed;
            this.maxPitch = 1.27f;
            this.angleOfAttack = (float)Math.Cos(Math.PI / 4);
            this.baseChanceToHit = baseChanceToHit;
            this.HitPoints = hitPoints;
            weapons.Add(weapon);
        }

        /// <summary>
        /// Damage of one weapon group: items times damage per item, the owner's weapon-area tech
        /// and the hull's damage factor, as HullDesign.Damage counts it.
        /// </summary>
        private static float WeaponDamage(HullDesign design, ShipWeapon sw)
        {
            Player owner = design.Owner;
            float tech = 1.0f;
            switch (sw.weapon.Data.ScienceArea)
            {
                case Sci_Areas.EnergyWeapons:
                    tech = owner.SciEngergyTechs[Sci_EnergyTechs.EnchancedPowerCoils].Effect.Effectiveness;
                    break;
                case Sci_Areas.PlasmaWeapons:
                    tech = owner.SciPlasmaTechs[Sci_PlasmaTechs.MagneticContainment].Effect.Effectiveness;
                    break;
                case Sci_Areas.AntimatterWeapons:
                    tech = owner.SciAntimatterTechs[Sci_AntimatterTechs.ContainmentFieldEffeciency].Effect.Effectiveness;
                    break;
                case Sci_Areas.MissileWeapons:
                    tech = owner.SciMissileTechs[Sci_MissileTechs.ShapedCharges].Effect.Effectiveness;
                    break;
            }
            return sw.amount * sw.weapon.Effect.Damage * tech * design.HullClassInfo.Damage;
        }

        #region Properties

        public int ID { get { return id; } }
        public ShipType Type { get { return type; } }
        public Ship Ship { get { return ship; } }
        public Race Race { get { return race; } }
        public HullClasses HullClass { get { return hullClass; } }
        public float Scale { get { return scale; } }
        public float Size { get { return size; } }
        public float Speed { get { return speed; } }
        public Vector3 Velocity { get { return velocity; } }

        /// <summary>
        /// Cosine of the widest angle between heading and target at which the guns still bear;
        /// -1 means they bear all round.
        /// </summary>
        public float AngleOfAttack { get { return angleOfAttack; } }

        public ShipBehavior Behavior
        {
            get { return behavior; }
            set { behavior = value; }
        }

        public bool Alive
        {
            get { return alive; }
            set { alive = value; }
        }

        public bool Defending
        {
            get { return defending; }
            set { defending = value; }
        }

        public float HitPoints
        {
            get { return hitPoints; }
            set
            {
                hitPoints = value;
                // Remote ships grow their hit points after they are made; the start value is the
                // most they ever had.
                if (ship == null && hitPoints > maxHitpoints)
                {
                    maxHitpoints = hitPoints;
                }
            }
        }

        public float MaxHitpoints { get { return maxHitpoints; } }

        /// <summary>
        /// Shield points left per shield type (Sci_Shields order).
        /// </summary>
        public float[] ShieldStrength { get { return shieldStrength; } }

        public float ShieldHitPoints
        {
            get { return shieldStrength[0] + shieldStrength[1] + shieldStrength[2] + shieldStrength[3]; }
        }

        public float ArmySize
        {
            get { return armySize; }
            set { armySize = value; }
        }

        public float Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        public float AttackPower
        {
            get
            {
                if (ship != null)
                {
                    return ship.HullDesign.Attackpower;
                }
                float power = 0;
                foreach (Weapon weapon in weapons)
                {
                    power += weapon.Damage;
                }
                return power;
            }
        }

        public int ElectronicWarfarePower
        {
            get { return ship != null ? ship.HullDesign.ElectronicWarfarePower : 0; }
        }

        /// <summary>
        /// Number of enemy weapons aimed at this ship.
        /// </summary>
        public int EnemiesTargetetMe
        {
            get
            {
                int count = 0;
                if (enemies != null)
                {
                    foreach (BattleShip enemy in enemies)
                    {
                        foreach (Weapon weapon in enemy.weapons)
                        {
                            if (weapon.Target == this)
                            {
                                count++;
                            }
                        }
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// The weapon with the most damage, or null for a ship without weapons.
        /// </summary>
        public Weapon MostPowerfulWeapon
        {
            get
            {
                Weapon best = null;
                foreach (Weapon weapon in weapons)
                {
                    if (best == null || weapon.Damage > best.Damage)
                    {
                        best = weapon;
                    }
                }
                return best;
            }
        }

        public List<Weapon> Weapons { get { return weapons; } }
        public List<Electronic> Electronics { get { return electronics; } }
        public List<BattlePlague> Plagues { get { return plagues; } }
        public List<BattleShip> AvoidList { get { return avoidList; } }
        public List<BattleShip> RemoteControlledShips { get { return remoteControlledShips; } }

        public List<BattleShip> Friends
        {
            get { return friends; }
            set { friends = value; }
        }

        public List<BattleShip> Enemies
        {
            get { return enemies; }
            set { enemies = value; }
        }

        public BattleShip MainTarget
        {
            get { return mainTarget; }
            set { mainTarget = value; }
        }

        public BattleShip Controller
        {
            get { return controller; }
            set { controller = value; }
        }

        public Vector3 TargetRemember
        {
            get { return targetRemember; }
            set { targetRemember = value; }
        }

        public float MaxElectronicRange
        {
            get { return maxElectronicRange; }
            set { maxElectronicRange = value; }
        }

        public bool Paralyzed { get { return paralyzed > 0; } }

        public Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }

        public Vector3 PositionLast
        {
            get { return positionLast; }
            set { positionLast = value; }
        }

        public float Pitch { get { return pitch; } }
        public float Roll { get { return roll; } }

        public float Yaw
        {
            get { return yaw; }
            set { yaw = value; }
        }

        public float PitchLast
        {
            get { return pitchLast; }
            set { pitchLast = value; }
        }

        public float YawLast
        {
            get { return yawLast; }
            set { yawLast = value; }
        }

        public float RollLast
        {
            get { return rollLast; }
            set { rollLast = value; }
        }

        #endregion

        #region Geometry

        /// <summary>
        /// The ship's mesh space to battle space: scale, heading, position.
        /// </summary>
        private Matrix World
        {
            get
            {
                return Matrix.Scaling(scale, scale, scale) * Matrix.RotationYawPitchRoll(yaw, pitch, roll) * Matrix.Translation(position);
            }
        }

        private Vector3 Forward
        {
            get
            {
                return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
            }
        }

        public Vector3 TransformPoint(Vector3 localPoint)
        {
            return Vector3.TransformCoordinate(localPoint, World);
        }

        public float DistanceToShip(BattleShip other)
        {
            return (other.position - position).Length();
        }

        public float DistanceToShipSq(BattleShip other)
        {
            return (other.position - position).LengthSq();
        }

        /// <summary>
        /// In range of a weapon: its range, changed by electronics, reaches the target's hull.
        /// </summary>
        public bool IsInRange(Weapon weapon, BattleShip target)
        {
            return IsInRange(weapon.Range * Math.Max(0, 1 + rangeModifier), target);
        }

        public bool IsInRange(float range, BattleShip target)
        {
            return DistanceToShip(target) - target.size <= range;
        }

        /// <summary>
        /// A fire point of the hull in mesh space, picked at random; the centre for a hull
        /// without fire points.
        /// </summary>
        public Vector3 FindRandomFirePoint(Vector3 targetPosition)
        {
            List<EmitterSlot> firePoints = properties.WeaponFirePoints;
            if (firePoints.Count == 0)
            {
                return new Vector3(0, 0, 0);
            }
            return firePoints[BattleRandom.Random.Next(firePoints.Count)].Position;
        }

        /// <summary>
        /// Where a shot from position ends at the given ship. A hit ends on the hull, as a point
        /// in the ship's mesh space within half its size of the centre. A miss ends in battle
        /// space beside the ship, missDistance or more past its hull.
        /// </summary>
        public Vector3 GetRandomCoord(BattleShip ship, Vector3 position, bool miss, float missDistance)
        {
            Vector3 side = new Vector3((float)BattleRandom.Random.NextDouble() - 0.5f,
                (float)BattleRandom.Random.NextDouble() - 0.5f, (float)BattleRandom.Random.NextDouble() - 0.5f);
            if (side.LengthSq() < 0.0001f)
            {
                side = new Vector3(1, 0, 0);
            }
            side.Normalize();

            if (!miss)
            {
                return side * ((float)BattleRandom.Random.NextDouble() * ship.size * 0.5f / ship.scale);
            }
            return ship.position + side * (ship.size + missDistance * (1.0f + (float)BattleRandom.Random.NextDouble()));
        }

        #endregion

        #region Moving

        public void StartMoving()
        {
            moving = true;
        }

        public void StopMoving()
        {
            moving = false;
        }

        /// <summary>
        /// Turns towards the main target (or, without one, the remembered point of a guardian)
        /// away from ships on the avoid list, then moves forward at full speed while moving. A
        /// ship that reached its target's hull holds there, as does one with nowhere to go (an
        /// unarmed ship with no friend to follow does not fly off the battlefield).
        /// </summary>
        private void Move()
        {
            Vector3 goal;
            bool hasGoal = true;
            if (mainTarget != null && mainTarget.alive)
            {
                goal = mainTarget.position;
            }
            else if (behavior is Guardian && targetRemember != new Vector3(0, 0, 0))
            {
                goal = targetRemember;
            }
            else
            {
                goal = position;
                hasGoal = false;
            }

            Vector3 direction = goal - position;
            float distance = direction.Length();
            if (distance > 0.001f)
            {
                direction *= 1.0f / distance;
            }
            else
            {
                direction = Forward;
            }

            foreach (BattleShip avoid in avoidList)
            {
                if (avoid == mainTarget || !avoid.alive)
                {
                    continue;
                }
                Weapon weapon = avoid.MostPowerfulWeapon;
                float avoidRange = (weapon != null ? weapon.Range : 0) + avoid.size + size + 100;
                Vector3 away = position - avoid.position;
                float awayDistance = away.Length();
                if (awayDistance < avoidRange && awayDistance > 0.001f)
                {
                    away *= 1.0f / awayDistance;
                    direction += away * (2.0f * (1 - awayDistance / avoidRange));
                }
            }

            if (direction.LengthSq() > 0.000001f && (hasGoal || avoidList.Count > 0))
            {
                direction.Normalize();
                TurnTowards(direction);
            }
            else
            {
                roll *= 0.9f;
            }

            bool atGoal = !hasGoal || distance <= size + (mainTarget != null ? mainTarget.size : 0);
            if (moving && !atGoal && speed > 0)
            {
                velocity = Forward * speed;
                position += velocity;
            }
            else
            {
                velocity = new Vector3(0, 0, 0);
            }
        }

        private void TurnTowards(Vector3 direction)
        {
            float horizontal = (float)Math.Sqrt(direction.X * direction.X + direction.Z * direction.Z);
            float wantedYaw = (float)Math.Atan2(direction.X, direction.Z);
            float wantedPitch = (float)-Math.Atan2(direction.Y, horizontal);
            wantedPitch = Math.Max(-maxPitch, Math.Min(maxPitch, wantedPitch));

            float yawTurn = wantedYaw - yaw;
            while (yawTurn > Math.PI) yawTurn -= (float)(Math.PI * 2);
            while (yawTurn < -Math.PI) yawTurn += (float)(Math.PI * 2);
            yawTurn = Math.Max(-rotationSpeed, Math.Min(rotationSpeed, yawTurn));
            yaw += yawTurn;
            if (yaw > Math.PI) yaw -= (float)(Math.PI * 2);
            if (yaw < -Math.PI) yaw += (float)(Math.PI * 2);

            float pitchTurn = Math.Max(-rotationSpeed, Math.Min(rotationSpeed, wantedPitch - pitch));
            pitch += pitchTurn;

            // Banks into the turn, and levels out again as the turn ends.
            roll = roll * 0.9f - yawTurn * 2.0f;
        }

        #endregion

        #region Update

        /// <summary>
        /// One frame: plagues eat the hull, the behaviour picks targets, then the ship moves and
        /// fires whatever bears, is in range and is loaded. A paralysed ship does neither.
        /// </summary>
        public void Update(List<BattleShip> friends, List<BattleShip> enemies)
        {
            if (!alive)
            {
                return;
            }

            foreach (BattlePlague plague in plagues)
            {
                DoDamageNoShield(plague.Update());
                if (!alive)
                {
                    return;
                }
            }
            plagues.RemoveAll(delegate(BattlePlague plague) { return plague.Finished; });

            // Targets that died since the last frame are let go, so the behaviour picks new ones.
            foreach (Weapon weapon in weapons)
            {
                if (weapon.Target != null && !weapon.Target.alive)
                {
                    weapon.Target = null;
                }
            }
            foreach (Electronic electronic in electronics)
            {
                foreach (ElectronicTarget slot in electronic.Targets)
                {
                    if (slot.Target != null && !slot.Target.alive)
                    {
                        slot.Target = null;
                    }
                }
            }
            if (mainTarget != null && !mainTarget.alive && !(behavior is EWDefensive || behavior is EWForward))
            {
                mainTarget = null;
            }

            if (behavior != null)
            {
                behavior.Update(this, friends, enemies);
            }

            if (Paralyzed)
            {
                velocity = new Vector3(0, 0, 0);
                return;
            }

            Move();
            FireWeapons();
        }

        private void FireWeapons()
        {
            Vector3 forward = Forward;
            foreach (Weapon weapon in weapons)
            {
                bool loaded = weapon.Reloaded();
                BattleShip target = weapon.Target;
                if (!loaded || target == null || !target.alive || weaponsDisabled > 0 || !IsInRange(weapon, target))
                {
                    continue;
                }

                Vector3 toTarget = target.position - position;
                if (toTarget.LengthSq() > 0.000001f)
                {
                    toTarget.Normalize();
                    if (Vector3.Dot(toTarget, forward) < angleOfAttack)
                    {
                        continue;
                    }
                }

                bool miss = BattleRandom.Random.NextDouble() >= ChanceToHit(weapon, target);
                Vector3 hitPosition = target.GetRandomCoord(target, position, miss, target.size);
                weapon.Fired();
                if (Fire != null)
                {
                    Fire(weapon, this, target, hitPosition, miss);
                }
            }
        }

        /// <summary>
        /// The side's base chance, times the slot-against-hull table (fighters and bombers have
        /// their own columns), changed by this ship's and the target's electronics.
        /// </summary>
        private float ChanceToHit(Weapon weapon, BattleShip target)
        {
            float table = 1.0f;
            if ((int)weapon.SlotType < 4)
            {
                switch (target.type)
                {
                    case ShipType.Fighter:
                        table = HullClassInfo.ChanceToHit(weapon.SlotType, SmallHullClass.Fighter);
                        break;
                    case ShipType.Bomber:
                        table = HullClassInfo.ChanceToHit(weapon.SlotType, SmallHullClass.Bomber);
                        break;
                    default:
                        table = HullClassInfo.SlotToHit[weapon.SlotType, target.hullClass];
                        break;
                }
            }
            float chance = baseChanceToHit * table * Math.Max(0, 1 + accuracyModifier) * Math.Max(0, 1 + target.hitPenalty);
            return Math.Max(0, Math.Min(1, chance));
        }

        /// <summary>
        /// Fires the planetary weapons at the planet while they have volleys left. Returns true
        /// while this ship still has planetary volleys to fire.
        /// </summary>
        public bool UpdatePlanetaryWeapons(List<BattleShip> friends, List<BattleShip> enemies, bool bombardSystem)
        {
            if (!alive || Paralyzed)
            {
                return false;
            }

            bool firing = false;
            foreach (PlanetaryWeaponSlot slot in planetaryWeapons)
            {
                if (slot.ShotsLeft <= 0)
                {
                    continue;
                }
                firing = true;
                if (slot.Reload > 0)
                {
                    slot.Reload--;
                    continue;
                }
                slot.ShotsLeft--;
                slot.Reload = slot.ReloadFrames;
                if (FirePlanetaryWeapon != null)
                {
                    FirePlanetaryWeapon(slot.Weapon, this, FindRandomFirePoint(position));
                }
            }
            return firing;
        }

        #endregion

        #region Damage

        /// <summary>
        /// A weapon hit: the shield of the matching kind takes what it can, the hull the rest.
        /// </summary>
        public void DoDamage(Weapon weapon)
        {
            float damage = weapon.Damage;
            int shield = -1;
            switch (weapon.ScienceArea)
            {
                case Sci_Areas.EnergyWeapons:
                    shield = (int)Sci_Shields.EnergyShield;
                    break;
                case Sci_Areas.PlasmaWeapons:
                    shield = (int)Sci_Shields.HeatShield;
                    break;
                case Sci_Areas.AntimatterWeapons:
                    shield = (int)Sci_Shields.MagneticShield;
                    break;
                case Sci_Areas.MissileWeapons:
                    shield = (int)Sci_Shields.ReactiveShield;
                    break;
            }
            if (shield >= 0 && shieldStrength[shield] > 0)
            {
                float absorbed = Math.Min(shieldStrength[shield], damage);
                shieldStrength[shield] -= absorbed;
                damage -= absorbed;
            }
            DoDamageNoShield(damage);
        }

        /// <summary>
        /// Damage straight to the hull. At no hit points left the ship dies once: Die is raised,
        /// its electronics let go of their targets and it is no longer alive.
        /// </summary>
        public void DoDamageNoShield(float damage)
        {
            if (!alive || damage <= 0)
            {
                return;
            }
            hitPoints -= damage;
            if (hitPoints <= 0)
            {
                hitPoints = 0;
                foreach (Electronic electronic in electronics)
                {
                    foreach (ElectronicTarget slot in electronic.Targets)
                    {
                        slot.Target = null;
                    }
                }
                if (Die != null)
                {
                    Die(this);
                }
                alive = false;
            }
        }

        #endregion

        #region Electronics

        private void electronic_TargetChanged(Electronic electronic, BattleShip oldTarget, BattleShip newTarget, ElectronicTarget target)
        {
            if (oldTarget != null)
            {
                ApplyEffect(electronic.SciElectronic, oldTarget, -1);
                if (EndElectronic != null)
                {
                    EndElectronic(target, this, oldTarget, oldTarget.position);
                }
            }
            if (newTarget != null)
            {
                ApplyEffect(electronic.SciElectronic, newTarget, 1);
                if (StartElectronic != null)
                {
                    StartElectronic(target, this, newTarget, newTarget.position);
                }
            }
        }

        /// <summary>
        /// Puts an electronic's effect on a ship (sign 1) or takes it off again (sign -1). Its
        /// strength is the number installed times the researched effectiveness.
        /// </summary>
        private static void ApplyEffect(ShipElectronic electronic, BattleShip target, int sign)
        {
            float value = sign * electronic.amount * electronic.electronic.Effect.Effectiveness;
            switch (electronic.electronic.Effect.EffectType)
            {
                case Sci_ElectronicsEffectType.IncreaseChanceToHit:
                    target.accuracyModifier += value;
                    break;
                case Sci_ElectronicsEffectType.DecreaseChanceToHit:
                    target.accuracyModifier -= value;
                    break;
                case Sci_ElectronicsEffectType.IncreaseWeaponRange:
                    target.rangeModifier += value;
                    break;
                case Sci_ElectronicsEffectType.DecreaseWeaponRange:
                    target.rangeModifier -= value;
                    break;
                case Sci_ElectronicsEffectType.IncreasePenalty:
                    target.hitPenalty += value;
                    break;
                case Sci_ElectronicsEffectType.DecreasePenalty:
                    target.hitPenalty -= value;
                    break;
                case Sci_ElectronicsEffectType.DisableWeapon:
                    target.weaponsDisabled += sign;
                    break;
                case Sci_ElectronicsEffectType.ParalyzeTarget:
                    target.paralyzed += sign;
                    break;
            }
        }

        #endregion
    }
}
