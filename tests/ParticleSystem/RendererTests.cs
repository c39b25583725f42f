/*
 * Renders one update's particles through ParticleRenderer on a real Direct3D device and reads back
 * what it wrote. The vertex buffers are pulled from the renderer's private fields by reflection
 * and decoded as floats and bytes. They are compared with values derived from the particles, the
 * image cell and the emitter position. The index buffer left on the device and the renderer's
 * embedded shader are checked too.
 */
using System;
using System.Linq;
using System.Reflection;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using global::ParticleSystem;
using Xunit;

namespace Tests.ParticleSystem
{
    public class RendererTests
    {
        // What the renderer last wrote into one of its vertex buffers.
        static byte[] Written(ParticleRenderer renderer, string buffer, int bytes)
        {
            // The buffer is found by its private field name, so renaming that field in the
            // renderer breaks this helper; the read-only lock hands back the first bytes as a byte
            // array.
            var vertices = (VertexBuffer)typeof(ParticleRenderer).GetField(buffer, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(renderer);
            return (byte[])vertices.Lock(0, typeof(byte), LockFlags.ReadOnly, bytes);
        }

        static float[] Floats(byte[] data, int offset, int count)
        {
            // Reads count consecutive 4-byte floats from offset; for example, offset 32 with count
            // 7 gives the seven floats of the second vertex.
            return Enumerable.Range(0, count).Select(i => BitConverter.ToSingle(data, offset + 4 * i)).ToArray();
        }

        static void AssertNear(float[] expected, float[] actual)
        {
            Assert.Equal(expected.Length, actual.Length);
            for (int i = 0; i < expected.Length; i++)
                Assert.Equal(expected[i], actual[i], 4);
        }

        // Job: ParticleRenderer.Render builds the vertices for the live particles and draws them on the
        // stand-in device.
        [Fact]
        public void Render_WritesAQuadPerLiveParticle()
        {
            var system = Particles.WithImages();
            Device device = Particles.Device();
            system.LoadGraphicsContent(device, true);
            var faceCamera = new ParticleBehavior("fire", Alignment.FaceCamera);
            faceCamera.Size = new[] { 2f, 2f, 0, 0 };
            faceCamera.Rotation = new[] { 0.5f, 0.5f, 0, 0 };
            faceCamera.Color = new[] { new Color(10, 20, 30, 40), new Color(10, 20, 30, 40), new Color(), new Color() };
            var free = new ParticleBehavior("fire", Alignment.Free);
            // The single Update emits two face-camera particles and one free particle, which gives
            // 8 face-camera vertices and 4 aligned ones.
            var emitter = new ParticleEmitter(system, new Vector3(0, 0, 5), Particles.Template(
                new ParticleEffect(faceCamera, 1, 2, 1, 1, 0), new ParticleEffect(free, 1, 1, 1, 1, 0)));
            system.Update(0.1f);
            var camera = new FreeLookCamera();
            camera.Update();
            var renderer = new ParticleRenderer(camera);
            renderer.LoadGraphicsContent(device, true);

            renderer.Render(device, system);

            // Face-camera vertices are 32 bytes: centre, uv, corner angle, size, colour as b,g,r,a.
            ParticleImage.ImageCell cell = system.Images["fire"].Cells[0];
            // Corners run top-left, top-right, bottom-right, bottom-left, and each corner's angle
            // is a quarter turn past the one before; the particle's rotation of 0.5 is added to
            // it.
            float[] u = { cell.X, cell.X + cell.Width, cell.X + cell.Width, cell.X };
            float[] v = { cell.Y, cell.Y, cell.Y + cell.Height, cell.Y + cell.Height };
            float[] angle = { 0, (float)Math.PI / 2f, (float)Math.PI, (float)(Math.PI * 3f / 2f) };
            // This reads one vertex beyond the two quads, so the check below can see that nothing
            // was written past the live particles.
            byte[] quads = Written(renderer, "faceCameraVertexBuffer", 9 * 32);
            for (int i = 0; i < 8; i++)
            {
                // Vertex i belongs to particle i / 4 and is its corner i % 4; for example, vertex
                // 5 is particle 1's top-right corner with angle 0.5 + pi/2.
                Particle p = emitter.Particles[i / 4];
                AssertNear(new[] { p.Position.X, p.Position.Y, p.Position.Z, u[i % 4], v[i % 4], 0.5f + angle[i % 4], 2f }, Floats(quads, i * 32, 7));
                // The colour (10, 20, 30, 40) is stored blue first, as 30, 20, 10, 40.
                Assert.Equal(new byte[] { 30, 20, 10, 40 }, quads.Skip(i * 32 + 28).Take(4));
            }
            Assert.All(quads.Skip(8 * 32), b => Assert.Equal(0, b));

            // Aligned vertices are 36 bytes: world corner, uv, colour, alignment rotation.
            byte[] aligned = Written(renderer, "alignVertexBuffer", 4 * 36);
            // The free particle keeps the behaviour's defaults, so its corners sit one unit either
            // side of the emitter at z = 5 and its colour is white.
            float[][] corners = { new[] { -1f, 1, 5 }, new[] { 1f, 1, 5 }, new[] { 1f, -1, 5 }, new[] { -1f, -1, 5 } };
            for (int i = 0; i < 4; i++)
            {
                AssertNear(corners[i].Concat(new[] { u[i], v[i] }).ToArray(), Floats(aligned, i * 36, 5));
                Assert.Equal(new byte[] { 255, 255, 255, 255 }, aligned.Skip(i * 36 + 20).Take(4));
            }

            // Two triangles a quad, sharing the 0-2 diagonal.
            Assert.Equal(new short[] { 0, 1, 2, 0, 2, 3, 4, 5, 6, 4, 6, 7 }, (short[])device.Indices.Lock(0, typeof(short), LockFlags.ReadOnly, 12));
            // The embedded effect has the parameters and techniques the renderer sets.
            Effect effect = Effect.FromStream(device, typeof(ParticleRenderer).Assembly.GetManifestResourceStream("ParticleSystem.ParticleShader.fx"), null, null, ShaderFlags.None, null);
            Assert.All(new[] { "view", "projection", "diffuseTexture" }, name => Assert.NotNull(effect.GetParameter(null, name)));
            Assert.All(new[] { "faceCamera", "align" }, name => Assert.NotNull(effect.GetTechnique(name)));
        }
    }
}
