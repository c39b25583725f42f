using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using ParticleSystem;
using LostEmpire.GameLogic;
using LostEmpire.NewStarmapStuff;
using LostEmpire.NewStarmapStuff.CollisionDetection;
using LostEmpire.NewStarmapStuff.Ships;

namespace LostEmpire.Battleview
{
    /// <summary>
    /// A ship of a recorded battle as the battle view and the ship editor draw it: its world
    /// matrix for every recorded frame, its hit points, and the boost, static and explosion
    /// emitters placed on its hull by HullClassProperties. Drawn through ShipRenderManager as an
    /// IShip; fighters, bombers and drones use the scout mesh of their race.
    /// </summary>
    class RenderableShip : IShip
    {
        private class Emitter
        {
            public EmitterSlot Slot;
            public ParticleEmitter ParticleEmitter;

            public Emitter(EmitterSlot slot, ParticleEmitter particleEmitter)
            {
                Slot = slot;
                ParticleEmitter = particleEmitter;
            }
        }

        private ParticleEffectManager particleEffectManager;
        private HullClassProperties properties;
        private Race race;
        private HullClasses hullClass;
        private BattleShip.ShipType shipType;
        private int id;
        private float scale;
        private float size;
        private RecordedStartShip info;
        private Mesh shieldMesh;

        private bool alive = true;
        private bool visible = true;
        private float hitPoints;
        private float shieldPoints;
        private float[] shieldStrength = new float[4];
        private Vector3 position;
        private float pitch;
        private float yaw;
        private Matrix world = Matrix.Identity;
        private List<Matrix> matrices;
        private List<Emitter> emitters = new List<Emitter>();

        public RenderableShip(ParticleEffectManager particleEffectManager, HullClassProperties properties, Race race, HullClasses hullClass,
            BattleShip.ShipType shipType, int id, float scale, float size, RecordedStartShip info, Mesh shieldMesh)
        {
            this.particleEffectManager = particleEffectManager;
            this.properties = properties;
            this.race = race;
            this.hullClass = hullClass;
            this.shipType = shipType;
            this.id = id;
            this.scale = scale;
            this.size = size;
            this.info = info;
            this.shieldMesh = shieldMesh;
            if (info != null)
            {
                this.hitPoints = info.HitPoints;
                this.shieldPoints = info.ShieldPoints;
            }
        }

        #region Properties

        public int ID { get { return id; } }
        public BattleShip.ShipType ShipType { get { return shipType; } }
        public RecordedStartShip Info { get { return info; } }
        public float Size { get { return size; } }
        public float Scale { get { return scale; } }
        public Mesh ShieldMesh { get { return shieldMesh; } }
        public List<Matrix> Matrices { get { return matrices; } }

        public HullClassProperties Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        public Race Race
        {
            get { return race; }
            set { race = value; }
        }

        public HullClasses HullClass
        {
            get { return hullClass; }
            set { hullClass = value; }
        }

        public bool Alive
        {
            get { return alive; }
            set { alive = value; }
        }

        public float HitPoints { get { return hitPoints; } }
        public float ShieldPoints { get { return shieldPoints; } }
        public float[] ShieldStrength { get { return shieldStrength; } }

        public Vector3 Position { get { return position; } }
        public Matrix World { get { return world; } }

        #endregion

        /// <summary>
        /// Takes the ship's recorded state of a frame: where it is, how it is turned, its hull
        /// and shields.
        /// </summary>
        public void SetState(RecordedShip recorded)
        {
            position = recorded.Position;
            pitch = recorded.Pitch;
            yaw = recorded.Yaw;
            hitPoints = recorded.HitPoints;
            shieldPoints = recorded.ShieldPoints;
            for (int i = 0; i < 4; i++)
            {
                shieldStrength[i] = recorded.ShieldStrength[i];
            }
        }

        /// <summary>
        /// Moves the ship between two recorded states: part 0 is from, part 1 is to.
        /// </summary>
        public void SetState(RecordedShip from, RecordedShip to, float part)
        {
            SetState(from);
            position = Vector3.Lerp(from.Position, to.Position, part);
            yaw = from.Yaw + AngleBetween(from.Yaw, to.Yaw) * part;
            pitch = from.Pitch + (to.Pitch - from.Pitch) * part;
        }

        private static float AngleBetween(float from, float to)
        {
            float turn = to - from;
            while (turn > Math.PI) turn -= (float)(Math.PI * 2);
            while (turn < -Math.PI) turn += (float)(Math.PI * 2);
            return turn;
        }

        private Matrix CalculateMatrix(Vector3 position, float yaw, float pitch)
        {
            return Matrix.Scaling(scale * properties.Scale, scale * properties.Scale, scale * properties.Scale)
                * Matrix.RotationYawPitchRoll(yaw, pitch, 0) * Matrix.Translation(position);
        }

        /// <summary>
        /// One world matrix per recorded frame. Before the ship first shows, the first recorded
        /// place is used; after it is gone, the last one. Without a battle there are none (null).
        /// </summary>
        public void CalculateAllMatrices(BattleRecorder battle)
        {
            if (battle == null)
            {
                matrices = null;
                return;
            }
            matrices = new List<Matrix>();
            int firstFound = -1;
            Matrix last = CalculateMatrix(position, yaw, pitch);
            for (int f = 0; f < battle.Frames.Count; f++)
            {
                RecordedShip recorded = null;
                foreach (RecordedShip rs in battle.Frames[f].Ships)
                {
                    if (rs.ID == id)
                    {
                        recorded = rs;
                        break;
                    }
                }
                if (recorded != null)
                {
                    last = CalculateMatrix(recorded.Position, recorded.Yaw, recorded.Pitch);
                    if (firstFound < 0)
                    {
                        firstFound = f;
                        for (int before = 0; before < f; before++)
                        {
                            matrices[before] = last;
                        }
                    }
                }
                matrices.Add(last);
            }
        }

        /// <summary>
        /// Builds World from the ship's place and heading.
        /// </summary>
        public void UpdateMatrix()
        {
            world = CalculateMatrix(position, yaw, pitch);
        }

        /// <summary>
        /// Puts the emitters where World has the ship now.
        /// </summary>
        public void Update()
        {
            foreach (Emitter emitter in emitters)
            {
                emitter.ParticleEmitter.SetScale(emitter.Slot.Scale);
                emitter.ParticleEmitter.World = emitter.Slot.World * world;
                emitter.ParticleEmitter.Position = new Vector3(emitter.ParticleEmitter.World.M41, emitter.ParticleEmitter.World.M42, emitter.ParticleEmitter.World.M43);
                emitter.ParticleEmitter.Visible = alive && visible;
            }
        }

        /// <summary>
        /// Puts the engine boosts and static effects on the hull, taking away any made before.
        /// Slots naming a template that is not loaded are left out.
        /// </summary>
        public void CreateEmitters(ParticleSystem.ParticleSystem particleSystem)
        {
            Remove();
            AddEmitters(particleSystem, properties.Boosts);
            AddEmitters(particleSystem, properties.Statics);
            Update();
        }

        private void AddEmitters(ParticleSystem.ParticleSystem particleSystem, List<EmitterSlot> slots)
        {
            foreach (EmitterSlot slot in slots)
            {
                if (particleEffectManager != null && particleEffectManager.Templates.ContainsKey(slot.ParticleTemplate))
                {
                    ParticleEmitter emitter = new ParticleEmitter(particleSystem, new Vector3(0, 0, 0), particleEffectManager.Templates[slot.ParticleTemplate], false);
                    emitters.Add(new Emitter(slot, emitter));
                }
            }
        }

        /// <summary>
        /// The ship blows up: its emitters go and the explosion effects play once where it was.
        /// </summary>
        public void Explode(ParticleSystem.ParticleSystem particleSystem)
        {
            Remove();
            foreach (EmitterSlot slot in properties.Explosions)
            {
                if (particleEffectManager != null && particleEffectManager.Templates.ContainsKey(slot.ParticleTemplate))
                {
                    ParticleEmitter emitter = new ParticleEmitter(particleSystem, new Vector3(0, 0, 0), particleEffectManager.Templates[slot.ParticleTemplate], true);
                    emitter.World = slot.World * world;
                    emitter.SetScale(slot.Scale);
                    emitter.Position = new Vector3(emitter.World.M41, emitter.World.M42, emitter.World.M43);
                }
            }
        }

        /// <summary>
        /// Takes the ship's emitters out of the particle system.
        /// </summary>
        public void Remove()
        {
            foreach (Emitter emitter in emitters)
            {
                emitter.ParticleEmitter.Remove();
            }
            emitters.Clear();
        }

        #region IShip Members

        public int ShipMeshID
        {
            get
            {
                HullClasses meshHull = shipType == BattleShip.ShipType.Ship || shipType == BattleShip.ShipType.Normal ? hullClass : HullClasses.Scout;
                return ShipRenderManager.CalculateRenderID(meshHull, race);
            }
        }

        public RenderOptions RenderOption
        {
            get { return ShipRenderManager.GetRenderOption(hullClass, race); }
        }

        #endregion

        #region IPickable Members

        public BoundingSphere BoundingSphere
        {
            get { return new BoundingSphere(position, size); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        #endregion

        #region IVolume Members

        /// <summary>
        /// Battle ships are not kept in the starmap's quad tree.
        /// </summary>
        public void SetContainingCell(Cell cell)
        {
        }

        #endregion

        #region IComparable<IShip> Members

        /// <summary>
        /// Orders by mesh, so ShipRenderManager draws ships of one mesh in one run.
        /// </summary>
        public int CompareTo(IShip other)
        {
            return ShipMeshID.CompareTo(other.ShipMeshID);
        }

        #endregion
    }
}
