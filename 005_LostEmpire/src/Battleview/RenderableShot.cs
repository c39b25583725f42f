/*
 * Represents one weapon shot in the battle view: its mesh, particle emitters and sounds. Update
 * must run each frame before Render, as it rebuilds the rotation and world matrices from Rotation,
 * Position and the effect's scale and moves the trail emitters with the shot. Render draws the
 * mesh in a way chosen by the effect mode, either moving with the shot or stretched from the start
 * position as a beam. CreateEmitters starts the flight emitters and sounds; Explode stops them
 * and, if asked, spawns impact particles and sound at the shot's last world transform.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using ParticleSystem;

namespace LostEmpire.Battleview
{
    class RenderableShot
    {
        private LostEmpire.Sound.Sound playingSound;
        private Microsoft.Xna.Framework.Audio.AudioEmitter audioEmitter;

        private int id;

        private ParticleEffectManager particleEffectManager;

        /// <summary>
        /// Flight emitters, replaced by each CreateEmitters call and removed by StopEmitters.
        /// </summary>
        private List<Emitter> emitters;
        private List<Emitter> impacts;

        private class Emitter
        {
            private EmitterSlot effect;
            private ParticleEmitter emitter;

            public EmitterSlot Effect
            {
                get { return effect; }
                set { effect = value; }
            }
            public ParticleEmitter ParticleEmitter
            {
                get { return emitter; }
                set { emitter = value; }
            }

            public Emitter(EmitterSlot effect, ParticleEmitter emitter)
            {
                this.effect = effect;
                this.emitter = emitter;
            }
        }

        WeaponMesh mesh;
        WeaponEffect effect;

        Vector3 position;
        Vector3 startPosition;
        Vector3 endPosition;
        Quaternion rotation;
        Matrix world;

        float zRotate;

        bool visible;


        /// <summary>
        /// Rotation from the quaternion, recomputed by Update; StaticRotate mode overwrites it
        /// during Render.
        /// </summary>
        Matrix rotationMatrix;

        float progress;

        public RenderableShot(ParticleEffectManager particleEffectManager, WeaponMesh mesh, WeaponEffect effect, int id)
        {
            this.particleEffectManager = particleEffectManager;
            this.mesh = mesh;
            this.effect = effect;
            this.emitters = new List<Emitter>();
            this.impacts = new List<Emitter>();
            this.id = id;

            audioEmitter = new Microsoft.Xna.Framework.Audio.AudioEmitter();
        }

        
        public Microsoft.Xna.Framework.Audio.AudioEmitter AudioEmitter
        {
            get { return audioEmitter; }
        }

        public int ID
        {
            get { return id; }
            set { id = value; }
        }


        public ParticleEffectManager ParticleEffectManager
        {
            get { return particleEffectManager; }
        }

        public WeaponMesh Mesh
        {
            get { return mesh; }
            set { mesh = value; }
        }

        public WeaponEffect Effect
        {
            get { return effect; }
            set { effect = value; }
        }

        public Vector3 Position
        {
            get { return position; }
            set 
            { 
                // The audio emitter follows the shot at 100 times its world coordinates, so the
                // flight sound tracks movement.
                position = value;
                
                audioEmitter.Position = new Microsoft.Xna.Framework.Vector3(
                    position.X * 100f, position.Y * 100f, position.Z * 100f);
            }
        }

        public Vector3 StartPosition
        {
            get { return startPosition; }
            set { startPosition = value; }
        }

        public Vector3 EndPosition
        {
            get { return endPosition; }
            set { endPosition = value; }
        }

        public Quaternion Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public Matrix World
        {
            get { return world; }
        }

        public float ZRotate
        {
            get { return zRotate; }
            set { zRotate = value; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public void Render(ICamera camera, Vector3 lightDirection, Vector3 lightColor, Vector3 lightAmbient)
        {
            if (visible)
            {
                // Modes without a case, such as Impact, draw nothing.
                switch (effect.Mode)
                {
                    default: break;
                    case WeaponEffectMode.Move:
                        mesh.Render(camera, World, effect.Glow, lightDirection, lightColor, lightAmbient);
                        break;
                    case WeaponEffectMode.Grow:
                        // Beam modes scale the mesh's Z axis to the distance from start to the
                        // current or end point, orient it with rotationMatrix and anchor it at
                        // startPosition; a shot 10 units out is stretched to Z length 10.
                        Vector3 growVector = position - startPosition;
                        Matrix growWorld = Matrix.Scaling(effect.Scale, effect.Scale, growVector.Length())
                                               * rotationMatrix * Matrix.Translation(startPosition);
                        mesh.Render(camera, growWorld, effect.Glow, lightDirection, lightColor, lightAmbient);
                        break;
                    case WeaponEffectMode.Static:
                        Vector3 staticVector = endPosition - startPosition;
                        Matrix staticWorld = Matrix.Scaling(effect.Scale, effect.Scale, staticVector.Length())
                                               * rotationMatrix* Matrix.Translation(startPosition);
                        mesh.Render(camera, staticWorld, effect.Glow, lightDirection, lightColor, lightAmbient);
                        break;
                    case WeaponEffectMode.GrowRotate:
                        // Same as Grow but spins the mesh about its own Z axis by zRotate before
                        // orienting it.
                        Vector3 growRotateVector = position - startPosition;
                        Matrix growRotateWorld = Matrix.Scaling(effect.Scale, effect.Scale, growRotateVector.Length())
                                               * Matrix.RotationZ(zRotate)
                                               * rotationMatrix * Matrix.Translation(startPosition);
                        mesh.Render(camera, growRotateWorld, effect.Glow, lightDirection, lightColor, lightAmbient);
                        break;
                    case WeaponEffectMode.StaticRotate:
                        Vector3 staticRotateVector = endPosition - startPosition;
                        // Aims along the start-to-end vector instead of using Rotation: a vector
                        // of (0, 0, 10) gives yaw 0 and pitch 0, while (10, 0, 0) gives yaw of
                        // pi/2.
                        float dist = (float)Math.Sqrt(staticRotateVector.X * staticRotateVector.X + staticRotateVector.Z * staticRotateVector.Z);
                        float pitch = (float)-Math.Atan2(staticRotateVector.Y, dist);
                        float yaw = (float)Math.Atan2(staticRotateVector.X, staticRotateVector.Z);
                        rotationMatrix = Matrix.RotationYawPitchRoll(yaw, pitch, 0);

                        Matrix staticRotateWorld = Matrix.Scaling(effect.Scale, effect.Scale, staticRotateVector.Length())
                                               * Matrix.RotationZ(zRotate)
                                               * rotationMatrix * Matrix.Translation(startPosition);
                        mesh.Render(camera, staticRotateWorld, effect.Glow, lightDirection, lightColor, lightAmbient);
                        break;
                    case WeaponEffectMode.MoveRotate:
                        // Tumbles the mesh with yaw twice its pitch, both driven by zRotate, on
                        // top of the shot's orientation.
                        Matrix moveRotateWorld = Matrix.Scaling(effect.Scale, effect.Scale, effect.Scale)
                                               * Matrix.RotationYawPitchRoll(zRotate * 2, zRotate, 0)
                                               * rotationMatrix * Matrix.Translation(position);
                        mesh.Render(camera, moveRotateWorld, effect.Glow, lightDirection, lightColor, lightAmbient);
                        break;
                }
            }
        }

        public void CreateEmitters(ParticleSystem.ParticleSystem particleSystem)
        {
            // Existing emitters are removed first, so calling this again does not stack duplicate
            // trails.
            foreach (Emitter emitter in emitters)
            {
                emitter.ParticleEmitter.Remove();
            }
            emitters.Clear();

            if (effect.Mode != WeaponEffectMode.Impact)
            {
                foreach (EmitterSlot slot in effect.Emitters)
                {
                    // Slots whose template is not loaded in the manager are skipped.
                    if (particleEffectManager.Templates.ContainsKey(slot.ParticleTemplate))
                    {
                        // Emitters start at the origin; Update positions them through their World
                        // matrix.
                        ParticleEmitter emit = new ParticleEmitter(particleSystem, new Vector3(0, 0, 0), particleEffectManager.Templates[slot.ParticleTemplate], false);

                        emitters.Add(new Emitter(slot, emit));
                    }
                }
            }
            // An empty sound name means the effect has no such sound.
            if (effect.LaunchSound != "")
            {
                // Launch sound plays once at the current position and is not kept.
                SoundSystem.SoundManager.PlayBattleviewSound(effect.LaunchSound, position, effect.Scale, false);
            }

            if (effect.FlightSound != "")
            {
                // Flight sound is bound to the audio emitter so it moves with the shot, and is
                // kept so StopEmitters can stop it.
                playingSound = SoundSystem.SoundManager.PlayBattleviewSound(effect.FlightSound, audioEmitter, effect.Scale, false);
            }
        }

        public void StopEmitters()
        {
            foreach (Emitter emitter in emitters)
            {
                emitter.ParticleEmitter.Remove();
            }

            if (playingSound != null)
            {
                playingSound.Stop();
            }
        }

        /// <summary>
        /// Always stops the flight emitters and sound; explode decides whether impact particles and
        /// the impact sound appear.
        /// </summary>
        public void Explode(ParticleSystem.ParticleSystem particleSystem, bool explode)
        {

            StopEmitters();

            if (explode)
            {
                foreach (EmitterSlot slot in effect.Impacts)
                {
                    if (particleEffectManager.Templates.ContainsKey(slot.ParticleTemplate))
                    {
                        // Impact emitters are not stored on this shot; the last argument differs
                        // from the flight emitters' false.
                        ParticleEmitter emit = new ParticleEmitter(particleSystem, new Vector3(0, 0, 0), particleEffectManager.Templates[slot.ParticleTemplate], true);
                        
                        // Uses the world matrix from the last Update, so impacts appear where the
                        // shot was last placed.
                        emit.World = slot.World * world;
                        emit.SetScale(slot.Scale);
                        // The emitter position is taken from the translation row of its world
                        // matrix.
                        emit.Position = new Vector3(emit.World.M41, emit.World.M42, emit.World.M43);
                    }
                }

                if (effect.ImpactSound != "")
                {
                    SoundSystem.SoundManager.PlayBattleviewSound(effect.ImpactSound, position, effect.Scale, false);
                }
            }
        }

        public void Update()
        {
            // Texture scrolls in proportion to zRotate, scaled by the effect's scroll speed.
            mesh.TextureScroll = -zRotate * effect.ScrollTextureSpeed;

            rotationMatrix = Matrix.RotationQuaternion(rotation);
            // Scale, then rotate, then translate, so the mesh is sized and turned around its own
            // origin before moving to Position.
            world = Matrix.Scaling(effect.Scale, effect.Scale, effect.Scale)
                    * rotationMatrix
                    * Matrix.Translation(position);

            foreach (Emitter emitter in emitters)
            {
                emitter.ParticleEmitter.SetScale(emitter.Effect.Scale);
                // Each emitter's slot-local transform is applied inside the shot's world, keeping
                // it at a fixed offset on the moving shot.
                emitter.ParticleEmitter.World = emitter.Effect.World * world;
            }
        }

        public float Progress
        {
            get { return progress; }
            set { progress = value; }
        }
    }
}
