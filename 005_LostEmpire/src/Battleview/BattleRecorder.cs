/*
 * Captures a space battle as a replay and saves it to, or loads it from, a binary file.
 * BattleRecorder is the root: it holds the scene settings, a PlayerInfo summary for each side, the
 * ships as they stood at the start (RecordedStartShip with RecordedStartEquipment), and one
 * BattleFrame per recorded step. During play, a caller calls AddFrame for each step and then
 * records ships, shots and electronics into that frame; RecordShip also writes smoothed values
 * back onto the live BattleShip. Each type writes its own fields with a BinaryWriter, and its
 * static Load reads them back in exactly the same order. Every list is stored as an Int32 count
 * followed by its items, so any change to one Save must be matched in the paired Load, or every
 * later read in the file goes out of step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.DirectX;
using System.IO;

namespace LostEmpire.Battleview
{
    /// <summary>
    /// Root of a battle replay. It is created empty, filled through Init, the properties and
    /// AddFrame, and then written with Save. Load rebuilds an instance from a file that Save
    /// produced.
    /// </summary>
    [Serializable]
    class BattleRecorder
    {
        /// <summary>
        /// Summary of one side of the battle, holding its identity, fleet strengths and a fixed
        /// block of eight per-hull-class statistics.
        /// </summary>
        [Serializable]
        public class PlayerInfo
        {
            /// <summary>
            /// Statistics for one hull class of a player's fleet, covering averages, counts before
            /// and after the battle, and three lists of ScienceInfo entries.
            /// </summary>
            [Serializable]
            public class HullClassInfo
            {
                /// <summary>
                /// A named item with two numbers, one for sorting and one for display. Its binary
                /// form is a length-prefixed string followed by two floats.
                /// </summary>
                [Serializable]
                public struct ScienceInfo
                {
                    private string name;

                    public string Name
                    {
                        get { return name; }
                        set { name = value; }
                    }
                    private float sortNumber;

                    public float SortNumber
                    {
                        get { return sortNumber; }
                        set { sortNumber = value; }
                    }
                    private float displayNumber;

                    public float DisplayNumber
                    {
                        get { return displayNumber; }
                        set { displayNumber = value; }
                    }
                    public ScienceInfo(string name, float sortNumber, float displayNumber)
                    {
                        this.name = name;
                        this.sortNumber = sortNumber;
                        this.displayNumber = displayNumber;
                    }

                    /// <summary>
                    /// Writes the name with BinaryWriter's length-prefixed string format, so the
                    /// name must not be null. A struct created with new ScienceInfo() has a null
                    /// name, so it cannot be saved until a name is set.
                    /// </summary>
                    internal void Save(BinaryWriter file)
                    {
                        file.Write(name);
                        file.Write(sortNumber);
                        file.Write(displayNumber);
                    }

                    /// <summary>
                    /// Reads the fields in the order Save wrote them, which is string, float,
                    /// float. It starts from a default struct because the fields are assigned
                    /// directly.
                    /// </summary>
                    internal static ScienceInfo Load(BinaryReader file)
                    {
                        ScienceInfo si = new ScienceInfo();
                        si.name = file.ReadString();
                        si.sortNumber = file.ReadSingle();
                        si.displayNumber = file.ReadSingle();
                        return si;
                    }
                }
                private float averageHitpoints;

                public float AverageHitpoints
                {
                    get { return averageHitpoints; }
                    set { averageHitpoints = value; }
                }
                private float averageAttackPower;

                public float AverageAttackPower
                {
                    get { return averageAttackPower; }
                    set { averageAttackPower = value; }
                }
                private float averageDefensivePower;

                public float AverageDefensivePower
                {
                    get { return averageDefensivePower; }
                    set { averageDefensivePower = value; }
                }
                private float averageCombatSpeed;

                public float AverageCombatSpeed
                {
                    get { return averageCombatSpeed; }
                    set { averageCombatSpeed = value; }
                }
                private int countBeforeBattle;

                public int CountBeforeBattle
                {
                    get { return countBeforeBattle; }
                    set { countBeforeBattle = value; }
                }
                private int countAfterBattle;

                public int CountAfterBattle
                {
                    get { return countAfterBattle; }
                    set { countAfterBattle = value; }
                }
                /// <summary>
                /// The three lists are created in the constructor, so Load can add to them at once.
                /// A setter that assigns null would make Save throw when it reads Count.
                /// </summary>
                private List<ScienceInfo> bestWeapons;

                public List<ScienceInfo> BestWeapons
                {
                    get { return bestWeapons; }
                    set { bestWeapons = value; }
                }
                private List<ScienceInfo> bestEquipment;

                public List<ScienceInfo> BestEquipment
                {
                    get { return bestEquipment; }
                    set { bestEquipment = value; }
                }
                private List<ScienceInfo> bestElectronics;

                public List<ScienceInfo> BestElectronics
                {
                    get { return bestElectronics; }
                    set { bestElectronics = value; }
                }

                /// <summary>
                /// Starts all three lists empty, so a fresh instance saves as three zero counts.
                /// </summary>
                public HullClassInfo()
                {
                    bestWeapons = new List<ScienceInfo>();
                    bestEquipment = new List<ScienceInfo>();
                    bestElectronics = new List<ScienceInfo>();
                }
                /// <summary>
                /// The layout is four floats, then two Int32 counts, then three sections. Each
                /// section is an Int32 item count followed by the ScienceInfo records for that
                /// list, in the order weapons, equipment, electronics.
                /// </summary>
                internal void Save(BinaryWriter file)
                {
                    file.Write(averageHitpoints);
                    file.Write(averageAttackPower);
                    file.Write(averageDefensivePower);
                    file.Write(averageCombatSpeed);
                    file.Write(countBeforeBattle);
                    file.Write(countAfterBattle);
                    file.Write(bestWeapons.Count);
                    foreach (ScienceInfo si in bestWeapons)
                    {
                        si.Save(file);
                    }
                    file.Write(bestEquipment.Count);
                    foreach (ScienceInfo si in bestEquipment)
                    {
                        si.Save(file);
                    }
                    file.Write(bestElectronics.Count);
                    foreach (ScienceInfo si in bestElectronics)
                    {
                        si.Save(file);
                    }
                }

                /// <summary>
                /// Mirrors Save. Each section's count is read right before its items, so a count of
                /// 0 leaves that list empty and moves straight on to the next count.
                /// </summary>
                internal static HullClassInfo Load(BinaryReader file)
                {
                    HullClassInfo hci = new HullClassInfo();
                    hci.averageHitpoints = file.ReadSingle();
                    hci.averageAttackPower = file.ReadSingle();
                    hci.averageDefensivePower = file.ReadSingle();
                    hci.averageCombatSpeed = file.ReadSingle();
                    hci.countBeforeBattle = file.ReadInt32();
                    hci.countAfterBattle = file.ReadInt32();
                    // The one count variable is reused for all three sections. Each value is
                    // consumed before the next one is read.
                    int count = file.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        hci.bestWeapons.Add(ScienceInfo.Load(file));
                    }
                    count = file.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        hci.bestEquipment.Add(ScienceInfo.Load(file));
                    }
                    count = file.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        hci.bestElectronics.Add(ScienceInfo.Load(file));
                    }
                    return hci;
                }
            }

            private int id;

            public int ID
            {
                get { return id; }
                set { id = value; }
            }
            private string name;

            public string Name
            {
                get { return name; }
                set { name = value; }
            }
            /// <summary>
            /// Race is stored in the file as its underlying Int32 value and cast back on load, so
            /// changing the enum's numbers changes how old files load.
            /// </summary>
            private Race race;

            public Race Race
            {
                get { return race; }
                set { race = value; }
            }
            private string fleetName;

            public string FleetName
            {
                get { return fleetName; }
                set { fleetName = value; }
            }
            private float offensiveStrength;

            public float OffensiveStrength
            {
                get { return offensiveStrength; }
                set { offensiveStrength = value; }
            }
            private float defensiveStrength;

            public float DefensiveStrength
            {
                get { return defensiveStrength; }
                set { defensiveStrength = value; }
            }
            private float electronicWarfare;

            public float ElectronicWarfare
            {
                get { return electronicWarfare; }
                set { electronicWarfare = value; }
            }

            /// <summary>
            /// The PlayerInfo constructor fills all eight slots with empty HullClassInfo objects.
            /// Save and Load both loop over exactly eight indexes and do not use the array length.
            /// </summary>
            private HullClassInfo[] shipClassInfo = new HullClassInfo[8];
            public PlayerInfo()
            {
                for (int i = 0; i < 8; i++)
                {
                    shipClassInfo[i] = new HullClassInfo();
                }
            }

            /// <summary>
            /// Any array assigned here needs at least eight non-null entries, because Save indexes
            /// 0 to 7 directly. Extra entries are never written.
            /// </summary>
            public HullClassInfo[] ShipClassInfo
            {
                get { return shipClassInfo; }
                set { shipClassInfo = value; }
            }

            /// <summary>
            /// Field order is id, name, race as Int32, fleet name, then three floats, then the
            /// eight hull-class blocks. Both strings must be non-null, because BinaryWriter rejects
            /// a null string.
            /// </summary>
            public void Save(BinaryWriter file)
            {
                file.Write(id);
                file.Write(name);
                // The enum is cast to int, because BinaryWriter has no overload for the enum type.
                file.Write((int)race);
                file.Write(fleetName);
                file.Write(offensiveStrength);
                file.Write(defensiveStrength);
                file.Write(electronicWarfare);
                for (int i = 0; i < 8; i++)
                {
                    shipClassInfo[i].Save(file);
                }
            }

            /// <summary>
            /// The constructor's eight placeholder HullClassInfo objects are replaced one by one
            /// with the instances read from the file.
            /// </summary>
            internal static PlayerInfo Load(BinaryReader file)
            {
                PlayerInfo pi = new PlayerInfo();
                pi.id = file.ReadInt32();
                pi.name = file.ReadString();
                pi.race = (Race)file.ReadInt32();
                pi.fleetName = file.ReadString();
                pi.offensiveStrength = file.ReadSingle();
                pi.defensiveStrength = file.ReadSingle();
                pi.electronicWarfare = file.ReadSingle();
                for (int i = 0; i < 8; i++)
                {
                    // Each of the eight blocks has a variable length, set by its three list
                    // counts, so the slots must be read in order.
                    pi.shipClassInfo[i] = HullClassInfo.Load(file);
                }
                return pi;
            }
        }
        private PlayerInfo attacker;

        public PlayerInfo Attacker
        {
            get { return attacker; }
            set { attacker = value; }
        }
        private PlayerInfo defender;

        public PlayerInfo Defender
        {
            get { return defender; }
            set { defender = value; }
        }

        /// <summary>
        /// The start-of-battle roster. Only the getter is exposed, so callers add to this list and
        /// cannot replace it.
        /// </summary>
        private List<RecordedStartShip> ships;
        /// <summary>
        /// Creates every list and both PlayerInfo objects up front. Load relies on this and adds
        /// straight into ships and frames.
        /// </summary>
        public BattleRecorder()
        {
            frames = new List<BattleFrame>();
            attacker = new PlayerInfo();
            defender = new PlayerInfo();
            ships = new List<RecordedStartShip>();
        }

        /// <summary>
        /// Sets the scene fields that describe where the battle happens and how it is drawn. Result
        /// and turn number are set through their own properties.
        /// </summary>
        public void Init(int atPlanetarySystemID, int atPlanetType, float planetRotation, float sunRotation, int backgroundNo)
        {
            this.atPlanetarySystemID = atPlanetarySystemID;
            this.atPlanetType = atPlanetType;
            this.planetRotation = planetRotation;
            this.sunRotation = sunRotation;
            this.backgroundNo = backgroundNo;
        }

        public List<RecordedStartShip> Ships
        {
            get { return ships; }
        }
        private List<BattleFrame> frames;

        public List<BattleFrame> Frames
        {
            get { return frames; }
            set { frames = value; }
        }

        /// <summary>
        /// Creates an empty frame, appends it to the end of the sequence and returns it, so the
        /// caller can record into it. The order of calls is the playback order.
        /// </summary>
        public BattleFrame AddFrame()
        {
            BattleFrame battleFrame = new BattleFrame();
            frames.Add(battleFrame);
            return battleFrame;
        }
        /// <summary>
        /// File.Create overwrites any existing file at this path. The whole replay is written in
        /// one pass, and the stream is closed only after the last frame.
        /// </summary>
        public void Save(string fileName)
        {
            FileStream file = File.Create(fileName);
            BinaryWriter writer = new BinaryWriter(file);
            // The header is result, turn, system ID, planet type, two rotations and background
            // number. AtPlanetarySystemName is not part of this header.
            writer.Write((int)result);
            writer.Write(turnNo);
            writer.Write(atPlanetarySystemID);
            writer.Write(atPlanetType);
            writer.Write(planetRotation);
            writer.Write(sunRotation);
            writer.Write(backgroundNo);
            // Attacker goes before defender, and Load reads them back in the same order.
            attacker.Save(writer);
            defender.Save(writer);
            // Ships and frames are both count-prefixed, so a reader knows how many variable-length
            // records follow.
            writer.Write(ships.Count);
            foreach (RecordedStartShip rss in ships)
            {
                rss.Save(writer);
            }
            writer.Write(frames.Count);
            foreach (BattleFrame bf in frames)
            {
                bf.Save(writer);
            }
            // Closing the BinaryWriter also closes the FileStream under it and flushes any
            // buffered bytes.
            writer.Close();
        }

        /// <summary>
        /// Reads a file in the layout that Save writes. A truncated file ends in an
        /// EndOfStreamException from BinaryReader.
        /// </summary>
        public static BattleRecorder Load(string fileName)
        {
            // Starts from a fresh recorder, so the ships and frames lists exist before records are
            // appended to them.
            BattleRecorder br = new BattleRecorder();
            FileStream file = File.OpenRead(fileName);
            BinaryReader reader = new BinaryReader(file);
            // The result is stored as an Int32 and cast back to BattleResult without a range
            // check, so an unknown number becomes an undefined enum value.
            br.result = (BattleResult)reader.ReadInt32();
            br.turnNo = reader.ReadInt32();
            br.atPlanetarySystemID = reader.ReadInt32();
            br.atPlanetType = reader.ReadInt32();
            br.planetRotation = reader.ReadSingle();
            br.sunRotation = reader.ReadSingle();
            br.backgroundNo = reader.ReadInt32();
            br.attacker = PlayerInfo.Load(reader);
            br.defender = PlayerInfo.Load(reader);
            // The same count variable is used first for start ships and then for frames.
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                br.ships.Add(RecordedStartShip.Load(reader));
            }
            count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                br.frames.Add(BattleFrame.Load(reader));
            }
            reader.Close();
            return br;
        }
        private int atPlanetType;

        public int AtPlanetType
        {
            get { return atPlanetType; }
            set { atPlanetType = value; }
        }
        private int atPlanetarySystemID;

        public int AtPlanetarySystemID
        {
            get { return atPlanetarySystemID; }
            set { atPlanetarySystemID = value; }
        }

        /// <summary>
        /// Held only in memory. Save and Load neither write nor read it, so a loaded replay has it
        /// null until it is set.
        /// </summary>
        private string atPlanetarySystemName;

        public string AtPlanetarySystemName
        {
            get { return atPlanetarySystemName; }
            set { atPlanetarySystemName = value; }
        }
        private float planetRotation;

        public float PlanetRotation
        {
            get { return planetRotation; }
            set { planetRotation = value; }
        }
        private float sunRotation;

        public float SunRotation
        {
            get { return sunRotation; }
            set { sunRotation = value; }
        }

        private int backgroundNo;

        public int BackgroundNo
        {
            get { return backgroundNo; }
            set { backgroundNo = value; }
        }
        private int turnNo;

        public int TurnNo
        {
            get { return turnNo; }
            set { turnNo = value; }
        }
        private BattleResult result;

        public BattleResult Result
        {
            get { return result; }
            set { result = value; }
        }
    }

    /// <summary>
    /// One step of the replay. It holds a list of ship states, a list of weapon shots and a list of
    /// electronic effects, each filled through its Record method.
    /// </summary>
    [Serializable]
    class BattleFrame
    {
        private List<RecordedShip> ships;
        private List<RecordedShot> shots;
        /// <summary>
        /// Electronic effects reuse RecordedShot, so that they share the shot's geometry fields and
        /// its save format.
        /// </summary>
        private List<RecordedShot> electronics;

        public BattleFrame()
        {
            ships = new List<RecordedShip>();
            shots = new List<RecordedShot>();
            electronics = new List<RecordedShot>();
        }
        public List<RecordedShip> Ships
        {
            get { return ships; }
        }

        public List<RecordedShot> Shots
        {
            get { return shots; }
        }

        public List<RecordedShot> Electronics
        {
            get { return electronics; }
        }

        /// <summary>
        /// Records a smoothed pose instead of the raw one. Each value moves a quarter of the way
        /// from the ship's last recorded value toward its current one, and the result then becomes
        /// the new last value. Calling this twice for the same ship in one frame moves the
        /// smoothing forward twice.
        /// </summary>
        public void RecordShip(BattleShip ship)
        {
            // Example: PitchLast 0 and Pitch 1 give a recorded 0.25. If Pitch stays at 1, the next
            // frame gives 0.25 + 0.75 × 0.25 = 0.4375, so the value closes in on the target step
            // by step.
            float i = (float)0.25;
            float pitch = ship.PitchLast + (ship.Pitch - ship.PitchLast) * i;
            float yaw = ship.YawLast + (ship.Yaw - ship.YawLast) * i;
            float roll = ship.RollLast + (ship.Roll - ship.RollLast) * i;
            // Position uses the same 0.25 factor component by component. A ship moving from
            // (0,0,0) toward (8,0,0) is recorded at (2,0,0).
            Vector3 position = ship.PositionLast + (ship.Position - ship.PositionLast) * (float)0.25;

            RecordedShip rs = new RecordedShip();
            // Roll is smoothed and stored on the ship, but RecordedShip has no roll field, so roll
            // is not passed here.
            rs.Init(ship.ID, position, pitch, yaw, ship.ShieldStrength, ship.HitPoints, ship.ShieldHitPoints);
            ships.Add(rs);
            // Writing back onto the live ship is what carries the smoothing from one frame to the
            // next. The ship's Last values are shared state between the battle and this recorder.
            ship.PitchLast = pitch;
            ship.YawLast = yaw;
            ship.RollLast = roll;
            ship.PositionLast = position;
        }

        /// <summary>
        /// Copies the shot's current state into a new record. The weapon contributes only its
        /// Effect string.
        /// </summary>
        public void RecordShot(BattleShot shot)
        {
            RecordedShot recordedShot = new RecordedShot();
            recordedShot.Init(shot.ID, shot.Weapon.Effect, shot.Position, shot.StartPosition, shot.EndPosition, shot.Pitch, shot.Yaw, shot.FlightProgress, shot.ZRotate, shot.Miss, shot.Damage);
            shots.Add(recordedShot);
        }

        /// <summary>
        /// Turns an electronic effect between two ships into a shot-like record. It takes its
        /// direction from the owner toward the target.
        /// </summary>
        public void RecordElectronic(BattleShip owner, ElectronicTarget electronicTarget)
        {
            // The direction is target minus owner, so the angles below point from the emitter to
            // the target.
            Vector3 shotDirection = electronicTarget.Target.Position - electronicTarget.Electronic.Owner.Position;
            // Length in the horizontal X/Z plane only. It is used below to find the vertical
            // angle.
            float length = (float)Math.Sqrt(shotDirection.X * shotDirection.X + shotDirection.Z * shotDirection.Z);
            // Yaw is the heading around the Y axis, measured from +Z toward +X. Pitch is the
            // negated elevation above that plane. Example: a direction of (0, 1, 1) gives length
            // 1, yaw 0 and pitch −π/4.
            float yaw = (float)Math.Atan2(shotDirection.X, shotDirection.Z);
            float pitch = -(float)Math.Atan2(shotDirection.Y, length);
            RecordedShot recordedShot = new RecordedShot();
            // Position and start both use the owner's position and the end uses the target's.
            // Progress is fixed at 1, miss at false and damage at 0, so the beam is stored as
            // fully drawn and harmless.
            recordedShot.Init(electronicTarget.ID, electronicTarget.Electronic.Effect, electronicTarget.Electronic.Owner.Position, electronicTarget.Electronic.Owner.Position, electronicTarget.Target.Position, pitch, yaw, 1, electronicTarget.ZRotate, false, 0);
            electronics.Add(recordedShot);
        }

        /// <summary>
        /// The layout is three count-prefixed sections in the order ships, shots, electronics. Load
        /// must read them in the same order.
        /// </summary>
        internal void Save(BinaryWriter file)
        {
            file.Write(ships.Count);
            foreach (RecordedShip rs in ships)
            {
                rs.Save(file);
            }
            file.Write(shots.Count);
            foreach (RecordedShot rs in shots)
            {
                rs.Save(file);
            }
            file.Write(electronics.Count);
            foreach (RecordedShot rs in electronics)
            {
                rs.Save(file);
            }
        }

        /// <summary>
        /// Mirrors Save. Shots and electronics both load through RecordedShot.Load, because they
        /// share one record layout.
        /// </summary>
        internal static BattleFrame Load(BinaryReader file)
        {
            BattleFrame bf = new BattleFrame();
            int count = file.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                bf.ships.Add(RecordedShip.Load(file));
            }
            count = file.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                bf.shots.Add(RecordedShot.Load(file));
            }
            count = file.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                bf.electronics.Add(RecordedShot.Load(file));
            }
            return bf;
        }
    }

    /// <summary>
    /// State of one ship in one frame, holding its identity, position, two rotation angles, four
    /// shield values, hit points and shield points.
    /// </summary>
    [Serializable]
    class RecordedShip
    {
        private int id;
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        private Vector3 position;

        public Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }
        private float pitch;

        public float Pitch
        {
            get { return pitch; }
            set { pitch = value; }
        }
        private float yaw;

        public float Yaw
        {
            get { return yaw; }
            set { yaw = value; }
        }
        /// <summary>
        /// Always four entries. The constructor allocates them and Init, Save and Load all loop
        /// over exactly four.
        /// </summary>
        private float[] shieldStrength;

        public float[] ShieldStrength
        {
            get { return shieldStrength; }
            set { shieldStrength = value; }
        }
        private float hitPoints;

        public float HitPoints
        {
            get { return hitPoints; }
            set { hitPoints = value; }
        }
        private float shieldPoints;

        public float ShieldPoints
        {
            get { return shieldPoints; }
            set { shieldPoints = value; }
        }

        /// <summary>
        /// Allocates the four-slot shield array, which Init and Load then fill in place.
        /// </summary>
        public RecordedShip()
        {
            shieldStrength = new float[4];
        }

        /// <summary>
        /// Copies the shield values one by one instead of keeping the caller's array, so later
        /// changes to the ship's array do not alter this frame. The array passed in must have at
        /// least four elements.
        /// </summary>
        public void Init(int id, Vector3 position, float pitch, float yaw, float[] shieldStrength, float hitPoints, float shieldPoints)
        {
            this.id = id;
            this.position = position;
            this.pitch = pitch;
            this.yaw = yaw;
            // Only the first four entries are read. Any extra entries in the source are ignored.
            for (int i = 0; i < 4; i++)
            {
                this.shieldStrength[i] = shieldStrength[i];
            }
            this.hitPoints = hitPoints;
            this.shieldPoints = shieldPoints;
        }
        /// <summary>
        /// Vector3 is written as three separate floats, X, Y and Z, because BinaryWriter has no
        /// overload for it.
        /// </summary>
        internal void Save(BinaryWriter file)
        {
            file.Write(id);
            file.Write(position.X);
            file.Write(position.Y);
            file.Write(position.Z);
            file.Write(pitch);
            file.Write(yaw);
            for (int i = 0; i < 4; i++)
            {
                file.Write(shieldStrength[i]);
            }
            file.Write(hitPoints);
            file.Write(shieldPoints);
        }

        /// <summary>
        /// Rebuilds the position from three floats read in X, Y, Z order. It fills the shield array
        /// that the constructor already created.
        /// </summary>
        internal static RecordedShip Load(BinaryReader file)
        {
            RecordedShip rs = new RecordedShip();
            rs.id = file.ReadInt32();
            float x = file.ReadSingle();
            float y = file.ReadSingle();
            float z = file.ReadSingle();
            rs.position = new Vector3(x, y, z);
            rs.pitch = file.ReadSingle();
            rs.yaw = file.ReadSingle();
            for (int i = 0; i < 4; i++)
            {
                rs.shieldStrength[i] = file.ReadSingle();
            }
            rs.hitPoints = file.ReadSingle();
            rs.shieldPoints = file.ReadSingle();
            return rs;
        }
    }

    /// <summary>
    /// The ship as it stood before the battle began, holding its design, its class and role enums,
    /// its strengths, its costs and its list of fitted equipment.
    /// </summary>
    class RecordedStartShip
    {
        private string hullDesignName;

        public string HullDesignName
        {
            get { return hullDesignName; }
            set { hullDesignName = value; }
        }
        private float upKeep;

        public float UpKeep
        {
            get { return upKeep; }
            set { upKeep = value; }
        }
        private float cost;

        public float Cost
        {
            get { return cost; }
            set { cost = value; }
        }
        private float combatSpeed;

        public float CombatSpeed
        {
            get { return combatSpeed; }
            set { combatSpeed = value; }
        }
        private float range;

        public float Range
        {
            get { return range; }
            set { range = value; }
        }
        private float electronicStrength;

        public float ElectronicStrength
        {
            get { return electronicStrength; }
            set { electronicStrength = value; }
        }
        private float defensiveStrength;

        public float DefensiveStrength
        {
            get { return defensiveStrength; }
            set { defensiveStrength = value; }
        }
        private float offensiveStrength;

        public float OffensiveStrength
        {
            get { return offensiveStrength; }
            set { offensiveStrength = value; }
        }
        private int id;

        public int ID
        {
            get { return id; }
        }

        /// <summary>
        /// Used by Load, which sets the fields directly, including the read-only ones. The
        /// equipment list is created here so that Load can append to it.
        /// </summary>
        public RecordedStartShip()
        {
            equipment = new List<RecordedStartEquipment>();
        }

        /// <summary>
        /// Sets every field at once. Most of them have no setter afterwards, so this constructor or
        /// Load is the only way to set them.
        /// </summary>
        public RecordedStartShip(int id, Race race, LostEmpire.GameLogic.HullClasses hullClass, BattleShip.ShipType shipType, LostEmpire.GameLogic.Role role, float scale, float size, float hitPoints, float shieldPoints, float offensiveStrength, float defensiveStrength, float electronicStrength, float range, float combatSpeed, float cost, float upKeep, string hullDesignName)
        {
            this.id = id;
            this.race = race;
            this.hullClass = hullClass;
            this.shipType = shipType;
            this.role = role;
            this.scale = scale;
            this.size = size;
            this.hitPoints = hitPoints;
            this.shieldPoints = shieldPoints;
            this.offensiveStrength = offensiveStrength;
            this.defensiveStrength = defensiveStrength;
            this.electronicStrength = electronicStrength;
            this.range = range;
            this.combatSpeed = combatSpeed;
            this.cost = cost;
            this.upKeep = upKeep;
            this.hullDesignName = hullDesignName;
            equipment = new List<RecordedStartEquipment>();
        }
        private Race race;

        public Race Race
        {
            get { return race; }
        }
        private LostEmpire.GameLogic.HullClasses hullClass;

        public LostEmpire.GameLogic.HullClasses HullClass
        {
            get { return hullClass; }
        }
        private BattleShip.ShipType shipType;

        public BattleShip.ShipType ShipType
        {
            get { return shipType; }
        }
        private LostEmpire.GameLogic.Role role;

        public LostEmpire.GameLogic.Role Role
        {
            get { return role; }
            set { role = value; }
        }
        private float scale;

        public float Scale
        {
            get { return scale; }
        }
        private float size;

        public float Size
        {
            get { return size; }
        }
        private float hitPoints;

        public float HitPoints
        {
            get { return hitPoints; }
        }
        private float shieldPoints;

        public float ShieldPoints
        {
            get { return shieldPoints; }
        }
        private List<RecordedStartEquipment> equipment;

        public List<RecordedStartEquipment> Equipment
        {
            get { return equipment; }
        }

        /// <summary>
        /// The four enums are written as Int32, then eleven floats, then the design name as a
        /// length-prefixed string, then the count-prefixed equipment. The design name must be
        /// non-null.
        /// </summary>
        internal void Save(BinaryWriter file)
        {
            file.Write(id);
            file.Write((int)race);
            file.Write((int)hullClass);
            file.Write((int)shipType);
            file.Write((int)role);
            file.Write(scale);
            file.Write(size);
            file.Write(hitPoints);
            file.Write(shieldPoints);
            file.Write(offensiveStrength);
            file.Write(defensiveStrength);
            file.Write(electronicStrength);
            file.Write(range);
            file.Write(combatSpeed);
            file.Write(cost);
            file.Write(upKeep);
            // The design name is the only string in this record, and it must come before the
            // equipment count.
            file.Write(hullDesignName);
            file.Write(equipment.Count);
            foreach (RecordedStartEquipment rse in equipment)
            {
                rse.Save(file);
            }
        }

        /// <summary>
        /// Reads the fields back in the order Save wrote them, casting each Int32 to its enum
        /// without checking its range.
        /// </summary>
        internal static RecordedStartShip Load(BinaryReader file)
        {
            RecordedStartShip rss = new RecordedStartShip();
            rss.id = file.ReadInt32();
            rss.race = (Race)file.ReadInt32();
            rss.hullClass = (LostEmpire.GameLogic.HullClasses)file.ReadInt32();
            rss.shipType = (BattleShip.ShipType)file.ReadInt32();
            rss.role = (LostEmpire.GameLogic.Role)file.ReadInt32();
            rss.scale = file.ReadSingle();
            rss.size = file.ReadSingle();
            rss.hitPoints = file.ReadSingle();
            rss.shieldPoints = file.ReadSingle();
            rss.offensiveStrength = file.ReadSingle();
            rss.defensiveStrength = file.ReadSingle();
            rss.electronicStrength = file.ReadSingle();
            rss.range = file.ReadSingle();
            rss.combatSpeed = file.ReadSingle();
            rss.cost = file.ReadSingle();
            rss.upKeep = file.ReadSingle();
            rss.hullDesignName = file.ReadString();
            int count = file.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                rss.equipment.Add(RecordedStartEquipment.Load(file));
            }
            return rss;
        }
    }

    /// <summary>
    /// One fitted item on a start ship, made up of an amount, an equipment name and a level.
    /// </summary>
    class RecordedStartEquipment
    {
        private int amount;

        public int Amount
        {
            get { return amount; }
            set { amount = value; }
        }
        private string equipment;

        public string Equipment
        {
            get { return equipment; }
            set { equipment = value; }
        }
        private int level;

        public int Level
        {
            get { return level; }
            set { level = value; }
        }

        public RecordedStartEquipment()
        {
        }

        public RecordedStartEquipment(int amount, string equipment, int level)
        {
            this.amount = amount;
            this.equipment = equipment;
            this.level = level;
        }

        /// <summary>
        /// Writes an Int32, a string and an Int32. The equipment name must be non-null.
        /// </summary>
        internal void Save(BinaryWriter file)
        {
            file.Write(amount);
            file.Write(equipment);
            file.Write(level);
        }

        internal static RecordedStartEquipment Load(BinaryReader file)
        {
            RecordedStartEquipment rse = new RecordedStartEquipment();
            rse.amount = file.ReadInt32();
            rse.equipment = file.ReadString();
            rse.level = file.ReadInt32();
            return rse;
        }
    }

    /// <summary>
    /// One projectile or electronic effect in one frame, holding its effect name, three positions,
    /// its angles, its flight progress, a miss flag and its damage.
    /// </summary>
    [Serializable]
    class RecordedShot
    {
        private int id;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        private string effect;

        public string Effect
        {
            get { return effect; }
            set { effect = value; }
        }
        private Vector3 position;

        public Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }
        private Vector3 startPosition;

        public Vector3 StartPosition
        {
            get { return startPosition; }
            set { startPosition = value; }
        }
        private Vector3 endPosition;

        public Vector3 EndPosition
        {
            get { return endPosition; }
            set { endPosition = value; }
        }
        /// <summary>
        /// For electronic records this is always 1. For weapon shots it is copied from the shot's
        /// FlightProgress.
        /// </summary>
        private float progress;

        public float Progress
        {
            get { return progress; }
            set { progress = value; }
        }
        private float pitch;

        public float Pitch
        {
            get { return pitch; }
            set { pitch = value; }
        }
        private float yaw;

        public float Yaw
        {
            get { return yaw; }
            set { yaw = value; }
        }
        private float zRotate;

        public float ZRotate
        {
            get { return zRotate; }
            set { zRotate = value; }
        }
        private bool miss;

        public bool Miss
        {
            get { return miss; }
            set { miss = value; }
        }
        private float damage;

        public float Damage
        {
            get { return damage; }
        }

        public RecordedShot()
        {
        }

        /// <summary>
        /// Sets every field, including damage, which has no public setter.
        /// </summary>
        public void Init(int id, string effect, Vector3 position, Vector3 startPosition, Vector3 endPosition, float pitch, float yaw, float progress, float zRotate, bool miss, float damage)
        {
            this.id = id;
            this.effect = effect;
            this.position = position;
            this.startPosition = startPosition;
            this.endPosition = endPosition;
            this.pitch = pitch;
            this.yaw = yaw;
            this.progress = progress;
            this.zRotate = zRotate;
            this.miss = miss;
            this.damage = damage;
        }

        /// <summary>
        /// Writes the three positions as nine floats in the order position, start, end, each as X,
        /// Y, Z. The effect string must be non-null.
        /// </summary>
        internal void Save(BinaryWriter file)
        {
            file.Write(id);
            file.Write(effect);
            file.Write(position.X);
            file.Write(position.Y);
            file.Write(position.Z);
            file.Write(startPosition.X);
            file.Write(startPosition.Y);
            file.Write(startPosition.Z);
            file.Write(endPosition.X);
            file.Write(endPosition.Y);
            file.Write(endPosition.Z);
            file.Write(pitch);
            file.Write(yaw);
            file.Write(progress);
            file.Write(zRotate);
            // The bool is written as a single byte, and Load reads it back with ReadBoolean.
            file.Write(miss);
            file.Write(damage);
        }

        /// <summary>
        /// Reuses x, y and z for all three vectors. Each vector is built before its variables are
        /// overwritten by the next three reads.
        /// </summary>
        internal static RecordedShot Load(BinaryReader file)
        {
            RecordedShot rs = new RecordedShot();
            rs.id = file.ReadInt32();
            rs.effect = file.ReadString();
            float x = file.ReadSingle();
            float y = file.ReadSingle();
            float z = file.ReadSingle();
            rs.position = new Vector3(x, y, z);
            x = file.ReadSingle();
            y = file.ReadSingle();
            z = file.ReadSingle();
            rs.startPosition = new Vector3(x, y, z);
            x = file.ReadSingle();
            y = file.ReadSingle();
            z = file.ReadSingle();
            rs.endPosition = new Vector3(x, y, z);
            rs.pitch = file.ReadSingle();
            rs.yaw = file.ReadSingle();
            rs.progress = file.ReadSingle();
            rs.zRotate = file.ReadSingle();
            rs.miss = file.ReadBoolean();
            rs.damage = file.ReadSingle();
            return rs;
        }
    }
}
