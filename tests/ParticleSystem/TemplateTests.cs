/*
 * Loads a template written as XML in a .pps file and checks both the parsed values and the
 * defaults. It then saves the template, loads the saved file and compares every field. It also
 * copies an effect to show that changes to the copy's size and colour arrays leave the source
 * alone. A second test shows that a ParticleEffect element with no ParticleBehavior child is
 * dropped while the effect after it still loads.
 */
using System.IO;
using global::ParticleSystem;
using Xunit;

namespace Tests.ParticleSystem
{
    public class TemplateTests
    {
        /// <summary>
        /// The first effect sets most attributes, with a random spread on size and velocity and
        /// only some colour channels; the second sets only a lifetime and leaves the rest to
        /// defaults.
        /// </summary>
        const string Boost =
@"<?xml version=""1.0"" encoding=""utf-8""?>
<ParticleTemplate>
   <ParticleEffect particleLifeTime=""1.5"" emitQuantity=""3"" emitFrequency=""0.25"" emitCycles=""4"" startDelay=""0.5"">
      <ParticleBehavior image=""anim"" alignment=""Free"" startAlignmentRotationX=""0.5"" endAlignmentRotationY=""1.25"" startSize=""2"" endSize=""0.5"" randomStartSize=""-0.25"" randomEndSize=""0.25"" startRotation=""0.1"" endRotation=""3"" startColorR=""10"" startColorG=""20"" startColorB=""30"" startColorA=""40"" endColorA=""0"" startPositionX=""1"" endPositionZ=""-2"" randomStartVelocityY=""-1"" randomEndVelocityY=""1"" startVelocityZ=""4"" endFrame=""3"" />
   </ParticleEffect>
   <ParticleEffect particleLifeTime=""0.5"">
      <ParticleBehavior image=""fire"" alignment=""FaceCamera"" />
   </ParticleEffect>
</ParticleTemplate>";

        /// <summary>
        /// Compares every effect field and all nine behaviour values, with the arrays checked
        /// element by element.
        /// </summary>
        static void AssertSame(ParticleEffect expected, ParticleEffect actual)
        {
            Assert.Equal(expected.ParticleLifeTime, actual.ParticleLifeTime);
            Assert.Equal(expected.EmitQuantity, actual.EmitQuantity);
            Assert.Equal(expected.EmitFrequency, actual.EmitFrequency);
            Assert.Equal(expected.EmitCycles, actual.EmitCycles);
            Assert.Equal(expected.StartDelay, actual.StartDelay);
            ParticleBehavior e = expected.ParticleBehavior, a = actual.ParticleBehavior;
            Assert.Equal(e.Image, a.Image);
            Assert.Equal(e.Alignment, a.Alignment);
            Assert.Equal(e.Size, a.Size);
            Assert.Equal(e.Rotation, a.Rotation);
            Assert.Equal(e.Color, a.Color);
            Assert.Equal(e.Position, a.Position);
            Assert.Equal(e.Velocity, a.Velocity);
            Assert.Equal(e.Frame, a.Frame);
            Assert.Equal(e.AlignmentRotation, a.AlignmentRotation);
        }

        // Job: load a .pps template, save it, copy it: the same template comes back.
        [Fact]
        public void LoadSaveAndCopy_GiveTheSameTemplate()
        {
            string folder = Particles.Folder();
            ParticleTemplate loaded = ParticleTemplate.Load(Particles.File(folder, "Boost.pps", Boost));

            Assert.Equal(2, loaded.Effects.Count);
            ParticleEffect first = loaded.Effects[0];
            Assert.Equal(new float[] { 1.5f, 3, 0.25f, 4, 0.5f }, new[] { first.ParticleLifeTime, first.EmitQuantity, first.EmitFrequency, first.EmitCycles, first.StartDelay });
            Assert.Equal(Alignment.Free, first.ParticleBehavior.Alignment);
            // The size slots are start, end, random start and random end, read from startSize,
            // endSize, randomStartSize and randomEndSize.
            Assert.Equal(new[] { 2f, 0.5f, -0.25f, 0.25f }, first.ParticleBehavior.Size);
            Assert.Equal(new Color(10, 20, 30, 40), first.ParticleBehavior.Color[0]);
            // Only endColorA is given, so the end colour's other channels keep their default of
            // 255.
            Assert.Equal(new Color(255, 255, 255, 0), first.ParticleBehavior.Color[1]);
            // endAlignmentRotationY fills only the Y of slot 1, so X and Z stay 0.
            Assert.Equal(new Microsoft.DirectX.Vector3(0, 1.25f, 0), first.ParticleBehavior.AlignmentRotation[1]);
            // Missing attributes take the defaults: one particle, once, no delay; size 1, white.
            ParticleEffect second = loaded.Effects[1];
            Assert.Equal(new float[] { 0.5f, 1, 1, 1, 0 }, new[] { second.ParticleLifeTime, second.EmitQuantity, second.EmitFrequency, second.EmitCycles, second.StartDelay });
            Assert.Equal(new[] { 1f, 1f, 0f, 0f }, second.ParticleBehavior.Size);
            // Even the last colour slot defaults to opaque white, with 255 in every channel.
            Assert.Equal(new Color(255, 255, 255, 255), second.ParticleBehavior.Color[3]);

            string saved = Path.Combine(folder, "Saved.pps");
            // Save reports success by returning true; the reload must then give back both effects
            // unchanged.
            Assert.True(loaded.Save(saved));
            ParticleTemplate reloaded = ParticleTemplate.Load(saved);
            Assert.Equal(2, reloaded.Effects.Count);
            for (int i = 0; i < 2; i++)
                AssertSame(loaded.Effects[i], reloaded.Effects[i]);

            ParticleEffect copy = first.Copy();
            AssertSame(first, copy);
            // Changing the copy's arrays must leave the source's values as they were, so Copy must
            // give the copy arrays of its own.
            copy.ParticleBehavior.Size[0] = 9;
            copy.ParticleBehavior.Color[0] = new Color(1, 2, 3, 4);
            Assert.Equal(2f, first.ParticleBehavior.Size[0]);
            Assert.Equal(new Color(10, 20, 30, 40), first.ParticleBehavior.Color[0]);
        }

        // An effect without a ParticleBehavior is skipped; the effect after it loads whole.
        [Fact]
        public void Load_SkipsAnEffectWithoutBehavior()
        {
            // The first effect has only a lifetime and no behaviour child, and this file also has
            // no XML declaration.
            string file = Particles.File(Particles.Folder(), "Empty.pps",
@"<ParticleTemplate>
   <ParticleEffect particleLifeTime=""1"">
   </ParticleEffect>
   <ParticleEffect particleLifeTime=""2"" emitQuantity=""5"">
      <ParticleBehavior image=""fire"" />
   </ParticleEffect>
</ParticleTemplate>");

            ParticleTemplate template = ParticleTemplate.Load(file);

            // Single fails unless exactly one effect loaded, and the values below show that it is
            // the file's second element.
            ParticleEffect effect = Assert.Single(template.Effects);
            Assert.Equal(2f, effect.ParticleLifeTime);
            Assert.Equal(5, effect.EmitQuantity);
            Assert.Equal("fire", effect.ParticleBehavior.Image);
        }
    }
}
