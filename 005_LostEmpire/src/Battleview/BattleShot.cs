using System;
using Microsoft.DirectX;

namespace LostEmpire.Battleview
{
    /// <summary>
    /// Represents a visible shot in the battle stage
    /// </summary>
    class BattleShot
    {
        #region Events

        /// <summary>
        /// Raised with the target and the fixed end position once the flight is complete.
        /// </summary>
        public delegate void ShotEvent(BattleShot shot, BattleShip target, Vector3 hitPosition);
        public event ShotEvent Hit;

        #endregion

        #region Variables

        /// <summary>
        /// Startposition of the shot
        /// </summary>
        private Vector3 startPosition;

        /// <summary>
        /// Endposition of the shot
        /// </summary>
        private Vector3 endPosition;

        /// <summary>
        /// Pitch of the shot
        /// </summary>
        private float pitch;

        /// <summary>
        /// Yaw of the shot
        /// </summary>
        private float yaw;

        /// <summary>
        /// The current position of the shot
        /// </summary>
        private Vector3 position;

        /// <summary>
        /// The shot target
        /// (no owner is possible)
        /// </summary>
        private BattleShip target;

        /// <summary>
        /// Owner of the shot
        /// (no owner indicates a FixedStar
        /// </summary>
        private BattleShip owner;

        /// <summary>
        /// Thrust of the projectile
        /// </summary>
        private float thrust;

        /// <summary>
        /// Max speed of the projectile
        /// </summary>
        private float maxSpeed;

        /// <summary>
        /// A value which indicates what the progress of the flight is
        /// between 0 and 1
        /// </summary>
        private float flightProgress;

        /// <summary>
        /// The length of the flight
        /// </summary>
        private float flightLength;

        /// <summary>
        /// Indicates whether or not the shot will miss
        /// </summary>
        private bool miss;

        /// <summary>
        /// The weapon that has fired the projectile
        /// </summary>
        private Weapon weapon;

        /// <summary>
        /// Roll value of the projectile
        /// </summary>
        private float zRotate;

        /// <summary>
        /// Position where the projectile should be fired
        /// </summary>
        private Vector3 firePosition;

        /// <summary>
        /// The hit position
        /// (used to calculate end position)
        /// </summary>
        private Vector3 hitPosition;

        /// <summary>
        /// The original start position of the shot
        /// (in case something moves)
        /// </summary>
        private Vector3 beginStartPosition;

        /// <summary>
        /// Ids come from a static counter shared by all shots, increasing by one per shot and not
        /// thread safe.
        /// </summary>
        private int id;
        private static int IdCounter;

        /// <summary>
        /// Tho original end position of the shot 
        /// (in case something moves)
        /// </summary>
        private Vector3 beginEndPosition;

        #endregion

        #region Properties

        /// <summary>
        /// Starting position of the shot
        /// </summary>
        public Vector3 StartPosition
        {
            get { return startPosition; }
        }

        /// <summary>
        /// Endposition of the shot
        /// </summary>
        public Vector3 EndPosition
        {
            get { return endPosition; }
        }

        /// <summary>
        /// The progress of the flight
        /// (between 0 and 1)
        /// </summary>
        public float FlightProgress
        {
            get { return flightProgress; }
            set { flightProgress = value; }
        }

        /// <summary>
        /// Pitch of the shot
        /// </summary>
        public float Pitch
        {
            get { return pitch; }
        }

        /// <summary>
        /// Yaw of the shoot
        /// </summary>
        public float Yaw
        {
            get { return yaw; }
        }

        /// <summary>
        /// Current position of the shot
        /// </summary>
        public Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// The targeted spaceship
        /// </summary>
        public BattleShip Target
        {
            get { return target; }
            set { target = value; }
        }

        /// <summary>
        /// The owner of the shot (another spaceship)
        /// </summary>
        public BattleShip Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        /// <summary>
        /// Thrust of the shot
        /// </summary>
        public float Thrust
        {
            get { return thrust; }
        }

        /// <summary>
        /// Max speed of the shot
        /// </summary>
        public float MaxSpeed
        {
            get { return maxSpeed; }
        }

        /// <summary>
        /// Calculates the flight length
        /// </summary>
        private void CalcFlightLength()
        {
            Vector3 diff = this.endPosition - this.startPosition;
            flightLength = diff.Length();
        }

        /// <summary>
        /// Indicates whether or not the shot will miss
        /// </summary>
        public bool Miss
        {
            get { return miss; }
            set { miss = value; }
        }

        /// <summary>
        /// Weapon that was fired
        /// </summary>
        public Weapon Weapon
        {
            get { return weapon; }
            set { weapon = value; }
        }

        /// <summary>
        /// Zrotation of the projectile
        /// </summary>
        public float ZRotate
        {
            get { return zRotate; }
        }

        #endregion

        #region Methods


        /// <summary>
        /// Stores the begin positions
        /// </summary>
        private void StoreBeginPositions()
        {
            beginStartPosition = startPosition;
            beginEndPosition = endPosition;
        }

        /// <summary>
        /// Calculates teh start and end position
        /// </summary>
        private void CalcStartAndEndPositions()
        {
            //calculate the startposition
            if (owner != null)
            {
                // Fire and hit positions are local to the ships, so they are moved into world
                // space each time ships move.
                startPosition = owner.TransformPoint(firePosition);
            }
            else
            {
                startPosition = firePosition;
            }

            // A missed shot or one without a target flies to the hit position taken as a world
            // point.
            if ((target != null) &&
                (!miss))
            {
                endPosition = target.TransformPoint(hitPosition);
            }
            else
            {
                endPosition = hitPosition;
            }

            // The end is refreshed every call, but the start stays at its first value, so the path
            // follows the target but not the owner.
            beginEndPosition = endPosition;
        }

        /// <summary>
        /// Gets the damage inflicted by the weapon when it hits the target
        /// </summary>
        public float Damage
        {
            get { return weapon.Damage; }
        }
                
        #endregion

        #region constructor

        /// <summary>
        /// Crates a new shot
        /// </summary>
        /// <param name="owner">The ship that has fired the sho</param>
        /// <param name="firePosition">Local fire position</param>
        /// <param name="hitPosition">local hit position</param>
        public BattleShot(Weapon weapon,
            BattleShip owner, BattleShip target,
            Vector3 firePosition, Vector3 hitPosition, bool miss, float thrust, float maxSpeed)
        {
            this.weapon = weapon;
            this.owner = owner;
            this.target = target;
            this.firePosition = firePosition;
            this.hitPosition = hitPosition;
            this.miss = miss;

            //calculate the start en end position
            CalcStartAndEndPositions();
            // Must run after the positions are computed, since the flight line starts from these
            // stored points.
            StoreBeginPositions();

            //calculate the flight length
            this.CalcFlightLength();

            //calculate thrust
            this.thrust = thrust / flightLength / 5.0f;

            //calculate the max speed
            this.maxSpeed = maxSpeed / flightLength / 5.0f;

            //set zRotation
            zRotate = 0;

            if (owner != null)
            {
                // Starts at the owner's ship speed, which is added straight to progress each
                // update.
                velocity = owner.Speed;
            }
            else
            {
                velocity = 0;
            }

            id = IdCounter; ++IdCounter;
        }

        /// <summary>
        /// Gets the unique ID
        /// </summary>
        public int ID { get { return id; } }
        #endregion

        #region Flight logic

        float velocity;
                
        /// <summary>
        /// Update method, must be called once per update cycle to calculate the currrent position
        /// </summary>
        public void Update()
        {
            // Recomputed first so a moving target shifts the end point before the position is set.
            CalcStartAndEndPositions();

            velocity += thrust;
            if (velocity > maxSpeed)
                velocity = maxSpeed;

            // Hit fires on every update once progress exceeds 1, until the caller removes the
            // shot.
            if (flightProgress > 1.0f)
            {
                flightProgress = 1.0f;
                if (Hit != null)
                    Hit(this, Target, beginEndPosition);
            }

            //update the projectile position
            Vector3 direction = beginEndPosition - beginStartPosition;

            // Linear interpolation along the flight line; progress 0.5 gives the midpoint.
            position = beginStartPosition + ((direction) * flightProgress);

            //update its orientation
            Vector3 heading = direction;
            float horizDist = (float)Math.Sqrt(heading.X * heading.X + heading.Z * heading.Z);
            // Pitch is the negated elevation angle and yaw the angle about the vertical axis
            // measured from +Z.
            pitch = (float)-Math.Atan2(heading.Y, horizDist);
            yaw = (float)Math.Atan2(heading.X, heading.Z);

            //update the zRotation
            flightProgress += velocity;
            zRotate += 0.1f;
        }
        #endregion
    }
}
