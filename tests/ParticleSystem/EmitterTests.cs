using System.Collections.Generic;
using Microsoft.DirectX;
using global::ParticleSystem;
using Xunit;

namespace Tests.ParticleSystem
{
    public class EmitterTests
    {
        // The test program's fixed step per Update.
        const float Step = 0.01669737f;

        static ParticleEffect Effect(ParticleBehavior behavior, float lifeTime, int quantity, float frequency, int cycles, float delay)
        {
            return new ParticleEffect(behavior, lifeTime, quantity, frequency, cycles, delay);
        }

        // Job: an emitter made from a template emits on its timing; Update moves, colours, scales and
        // ends particles as the template says.
        [Fact]
        public void Update_EmitsMovesColoursScalesAndEndsParticles()
        {
            var system = Particles.WithImages();
            var behavior = new ParticleBehavior("fire", Alignment.FaceCamera);
            behavior.Size[0] = 1;
            behavior.Size[1] = 3;
            behavior.Color[0] = new Color(255, 0, 0, 255);
            behavior.Color[1] = new Color(0, 0, 255, 55);
            behavior.Velocity[0] = behavior.Velocity[1] = new Vector3(4, 0, 0);
            var emitter = new ParticleEmitter(system, new Vector3(10, 0, 0), Particles.Template(Effect(behavior, 1, 2, 0.5f, 2, 0)));
            emitter.Scale = 2;

            system.Update(0.25f);

            Assert.Equal(2, emitter.Particles.Count);
            Particle p = emitter.Particles[0];
            Assert.Equal(new Vector3(12, 0, 0), p.Position);   // velocity turned by the emitter's scale
            Assert.Equal(3f, p.Size);                          // 1.5 at a quarter of its life, times 2
            Assert.Equal(new Color(191, 0, 63, 205), p.Color);

            // Bursts of 2 at 0.25 and 0.75; each lives 1, so the last ends after 1.75 and the
            // finished emitter leaves the system.
            var counts = new List<int>();
            for (int i = 0; i < 6; i++)
            {
                system.Update(0.25f);
                counts.Add(emitter.Particles.Count);
            }
            Assert.Equal(new[] { 2, 4, 4, 2, 2, 0 }, counts);
            Assert.True(emitter.Finished);
            Assert.Empty(system.Emitters);
        }

        // The first burst comes after StartDelay, later ones EmitFrequency apart, EmitCycles of them
        // (0: no end); time beyond a burst is not carried over.
        [Theory]
        [InlineData(2f, 3, new[] { 2f, 3f, 4f })]
        [InlineData(0f, 0, new[] { 0.25f, 1.25f, 2.25f, 3.25f, 4.25f })]
        public void Update_BurstsAfterTheDelayThenEveryInterval(float delay, int cycles, float[] expected)
        {
            var system = Particles.WithImages();
            var emitter = new ParticleEmitter(system, new Vector3(), Particles.Template(Effect(new ParticleBehavior("fire", Alignment.FaceCamera), 100, 1, 1, cycles, delay)));

            var bursts = new List<float>();
            for (int i = 1; i <= 18; i++)
            {
                int before = emitter.Particles.Count;
                system.Update(0.25f);
                if (emitter.Particles.Count > before)
                    bursts.Add(i * 0.25f);
            }

            Assert.Equal(expected, bursts);
        }

        // Finished set back to false starts the emitter's effects over, also once its template has
        // been given another effect.
        [Fact]
        public void Finished_SetFalseRestartsTheEffects()
        {
            var system = Particles.WithImages();
            var behavior = new ParticleBehavior("fire", Alignment.FaceCamera);
            ParticleTemplate template = Particles.Template(Effect(behavior, 0.5f, 1, 1, 1, 0));
            var emitter = new ParticleEmitter(system, new Vector3(), template, false);
            system.Update(0.25f);
            system.Update(0.5f);
            Assert.True(emitter.Finished);

            template.AddEffect(Effect(behavior, 0.5f, 1, 1, 1, 0));
            emitter.Finished = false;
            system.Update(0.25f);
            Assert.Single(emitter.Particles);
        }

        // Start and end values get one random offset from the spread slots; the current value is the
        // straight blend by age / lifetime.
        [Fact]
        public void Update_BlendsStartToEndWithOneRandomOffset()
        {
            var system = Particles.WithImages();
            var behavior = new ParticleBehavior("fire", Alignment.Free);
            behavior.Size = new[] { 1f, 4f, 2f, 2f };
            behavior.Rotation = new[] { 0f, 1f, 0.5f, 0.5f };
            behavior.Position = new[] { new Vector3(), new Vector3(0, 0, -2), new Vector3(1, 0, 0), new Vector3(1, 0, 0) };
            behavior.AlignmentRotation = new[] { new Vector3(), new Vector3(0, 2, 0), new Vector3(), new Vector3() };
            var emitter = new ParticleEmitter(system, new Vector3(0, 5, 0), Particles.Template(Effect(behavior, 2, 1, 1, 1, 0)));

            system.Update(0.5f);
            system.Update(0.5f);

            Particle p = emitter.Particles[0];
            Assert.Equal(4.5f, p.SizeLocal);
            Assert.Equal(1f, p.Rotation);
            Assert.Equal(new Vector3(1, 0, -1), p.PositionLocal);
            Assert.Equal(new Vector3(0, 1, 0), p.AlignmentRotation);
        }

        // An animation from frame 0 to 3 shows every frame, the last one included, at the
        // program's step.
        [Fact]
        public void Update_ShowsEveryAnimationFrame()
        {
            var system = Particles.WithImages();
            var behavior = new ParticleBehavior("anim", Alignment.FaceCamera);
            behavior.Frame[1] = 3;
            var emitter = new ParticleEmitter(system, new Vector3(), Particles.Template(Effect(behavior, 1, 1, 1, 1, 0)));

            var frames = new SortedSet<int>();
            do
            {
                system.Update(Step);
                foreach (Particle p in emitter.Particles)
                    frames.Add(p.Frame);
            } while (emitter.Particles.Count > 0);

            Assert.Equal(new[] { 0, 1, 2, 3 }, frames);
        }
    }
}
