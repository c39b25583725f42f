/*
 * Emits and ages particles at one place in the scene according to a template's list of effects.
 * Construction copies the effects, sets up a burst counter, a time counter and a looked-up image
 * for each one, and registers the emitter with its ParticleSystem; Remove takes it off again. Each
 * Update advances the counters, emits bursts of new particles, updates every live particle, drops
 * those past their lifetime, and marks the emitter finished once no effect has bursts left and no
 * particles remain. Setting position, scale or rotation rebuilds the world matrix.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX;

namespace ParticleSystem {
    public class ParticleEmitter     {
        //######################################################################
        //# Fields
        //######################################################################
        private ParticleSystem system;
        private Vector3 position;
        private List<Particle> particles;
        private ParticleTemplate template;
        private bool finished;
        private bool deleteWhenFinished;
        private float scale;
        private Quaternion rotation;
        private Matrix world;
        private bool visible;
        /// <summary>
        /// cycleCount, effectTick and particleImages hold one entry per effect, in the order of
        /// effects, and Update indexes them together.
        /// </summary>
        List<int> cycleCount;
        List<float> effectTick;
        /// <summary>
        /// A copy of the template's list taken at construction, so assigning Template later does
        /// not change what this emitter emits.
        /// </summary>
        List<ParticleEffect> effects;
        List<Particle> particlesToDelete;
        private bool active = true;
        Random random;
        List<ParticleImage> particleImages;

        //######################################################################
        //# Property(ies)
        //######################################################################
        public ParticleSystem System {
            get {
                return system;
            }
        }
        public Vector3 Position {
            get { return position; }
            set {
                position = value;
                CreateMatrix();
            }
        }
        internal List<Particle> Particles {
            get { return particles; }
            set { particles = value; }
        }
        public ParticleTemplate Template {
            get { return template; }
            set { template = value; }
        }
        public bool Active {
            get { return active; }
            // Turning the emitter on clears finished without resetting the counters. If every
            // effect has already used its bursts, the emitter finishes again at the next Update
            // that finds no particles left.
            set {
                active = value;
                if( active )
                    finished = false;
            }
        }
        public bool Finished {
            get { return finished; }
            // Setting this to false restarts every effect, waiting for its start delay with no
            // bursts counted.
            set {
                finished = value;
                if( !finished )
                    ResetCounters();
            }
        }
        public bool DeleteWhenFinished {
            get { return deleteWhenFinished; }
            set { deleteWhenFinished = value; }
        }
        public float Scale {
            get { return scale; }
            set {
                scale = value;
                CreateMatrix();
            }
        }
        /// <summary>
        /// Unlike the Scale property, this does not rebuild the world matrix, which keeps the old
        /// scale until position, rotation or Scale is set. Particles emitted afterwards still
        /// receive the new value.
        /// </summary>
        public void SetScale( float scale ) {
            this.scale = scale;
        }
        public Quaternion Rotation {
            get { return rotation; }
            set {
                rotation = value;
                CreateMatrix();
            }
        }
        public Matrix World {
            get { return world; }
            set { world = value; }
        }
        public bool Visible {
            get { return visible; }
            set { visible = value; }
        }

        //######################################################################
        //# Constructors
        //######################################################################
        public ParticleEmitter( ParticleSystem system, Vector3 position, ParticleTemplate template ) {
            Init( system, position, template, true );
        }

        public ParticleEmitter( ParticleSystem system, Vector3 position, ParticleTemplate template, bool deleteWhenFinished ) {
            Init( system, position, template, deleteWhenFinished );
        }

        private void Init( ParticleSystem system, Vector3 position, ParticleTemplate template, bool deleteWhenFinished ) {
            this.system = system;
            this.position = position;
            this.template = template;
            this.deleteWhenFinished = deleteWhenFinished;
            particles = new List<Particle>( 300 );
            particlesToDelete = new List<Particle>( 300 );
            cycleCount = new List<int>();
            effectTick = new List<float>();
            particleImages = new List<ParticleImage>();
            effects = new List<ParticleEffect>();
            foreach( ParticleEffect effect in template.Effects ) {
                effects.Add( effect );
            }
            foreach( ParticleEffect effect in template.Effects ) {
                cycleCount.Add( 0 );
                // Ticks start at 0, so the first burst comes StartDelay after the start.
                effectTick.Add( 0 );
                // An effect whose image name is not in the system's table gets null here; Update
                // then counts its bursts but creates no particles for it.
                if( system.Images.ContainsKey( effect.ParticleBehavior.Image ) )
                    particleImages.Add( system.Images[effect.ParticleBehavior.Image] );
                else
                    particleImages.Add( null );
            }
            random = new Random();
            system.AddEmitter( this );
            scale = 1;
            CreateMatrix();
            visible = true;
        }

        //######################################################################
        //# Methods
        //######################################################################
        public void Remove() {
            system.RemoveEmitter( this );
        }
        private void CreateMatrix() {
            // With DirectX row vectors this product applies scale, then rotation, then
            // translation. At scale 2 and position (1,0,0), the local point (1,0,0) becomes
            // (2,0,0), is rotated, then is moved by (1,0,0).
            world = Matrix.Scaling( scale, scale, scale ) * Matrix.RotationQuaternion( rotation ) * Matrix.Translation( position );
        }
        private void ResetCounters() {
            // This indexes the copied list, which is in step with cycleCount and effectTick even
            // when the template has since been given other effects.
            for( int i = 0; i < effects.Count; i++ ) {
                effectTick[i] = 0;
                cycleCount[i] = 0;
            }
        }
        public void DeleteAllParticles() {
            // Marks the emitter finished, so Update does nothing until Finished is set to false or
            // Active to true.
            finished = true;
            particles.Clear();
            particlesToDelete.Clear(); 
        }
        public void Update( float elapsedTime ) {
            if( !finished ) {
                // This local shadows the field and stays true only if no effect still has bursts
                // left, which is always the case while inactive. The field is set from it below
                // only when the particle list is also empty.
                bool finished = true;
                if( active ) {
                    for( int j = 0; j < effects.Count; j++ ) {
                        // An EmitCycles of 0 means no limit, so such an effect keeps the emitter
                        // from ever finishing while active.
                        if( effects[j].EmitCycles == 0 || cycleCount[j] < effects[j].EmitCycles ) {
                            effectTick[j] += elapsedTime;
                            // The first burst waits for StartDelay and later ones for
                            // EmitFrequency; resetting the tick to 0 drops any overshoot. With
                            // StartDelay 0.5, EmitFrequency 0.2 and an elapsedTime of 0.25 per
                            // call, bursts come on the second call and then on every call, one per
                            // 0.25 rather than per 0.2.
                            if( ( effectTick[j] >= effects[j].EmitFrequency && cycleCount[j] > 0 ) ||
                                ( effectTick[j] >= effects[j].StartDelay && cycleCount[j] == 0 ) ) {
                                effectTick[j] = 0;
                                cycleCount[j]++;
                                for( int i = 0; i < effects[j].EmitQuantity; i++ ) {
                                    if( particleImages[j] != null ) {
                                        Particle p = new Particle( this, scale, particleImages[j], effects[j].ParticleBehavior, effects[j].ParticleLifeTime, random );
                                        particles.Add( p );
                                    }
                                }
                            }
                            finished = false;
                        }
                    }
                }
                particlesToDelete.Clear();
                // Expired particles are gathered first and removed after the loop, because
                // removing from a List inside its foreach throws.
                foreach( Particle p in particles ) {
                    p.Update( elapsedTime );
                    if( p.Age > p.LifeTime )
                        particlesToDelete.Add( p );
                }
                foreach( Particle p in particlesToDelete ) {
                    particles.Remove( p );
                }

                if( particles.Count == 0 ) {
                    if( finished )
                        this.finished = true;
                }
            }
        }
    }
}
