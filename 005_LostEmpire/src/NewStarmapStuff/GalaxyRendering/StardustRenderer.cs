/*
 * Builds and draws a field of additively blended dust sprites with the StardustShader effect. Each
 * sprite is a quad of four vertices that share one centre and size, differ only in a per-corner
 * angle, and map one random cell of a texture atlas. One BuildMesh overload scatters sprites
 * through a flat cylinder around a centre; the other puts one sprite on each of a random subset of
 * galaxy systems. The vertex array is kept on the CPU and copied into GPU buffers whenever a
 * device is known, so BuildMesh may run before or after LoadGraphicsContent.
 * LoadGraphicsContent(true) must run before Update, because Update writes to the effect without a
 * null check.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Collections.Generic;

using Pollux.MDXEngine;
using Oblato.GalaxyGeneration;

namespace LostEmpire.NewStarmapStuff.GalaxyRendering
{
    class StardustRenderer
    {
        /// <summary>
        /// Vertex layout is 32 bytes: position (12), texture coordinate (8), a second float pair
        /// carried as texture coordinate 1 (8), and a packed colour (4).
        /// </summary>
        private struct HaloVertex
        {
            private Microsoft.DirectX.Vector3 position;
            private float u, v;
            /// <summary>
            /// CreateQuad stores the corner's angle in oX and the sprite size in oY; all four
            /// corners keep the same position.
            /// </summary>
            private float oX, oY;
            private Colour color;

            public HaloVertex(float x, float y, float z, float u, float v, float offX, float offY, Colour color)
            {
                this.position = new Vector3(x, y, z);
                this.u = u;
                this.v = v;
                this.oX = offX;
                this.oY = offY;
                this.color = color;
            }

            public HaloVertex(float x, float y, float z, Vector2 texCoord, float offX, float offY, Colour color)
            {
                this.position = new Vector3(x, y, z);
                this.u = texCoord.X;
                this.v = texCoord.Y;
                this.oX = offX;
                this.oY = offY;
                this.color = color;
            }

            /// <summary>
            /// Offsets 0, 12, 20 and 28 must match the field order and sizes above, and StrideSize
            /// must equal their total of 32.
            /// </summary>
            public static readonly VertexElement[] Elements =
			{
				new VertexElement(0, 0, DeclarationType.Float3,
					DeclarationMethod.Default, DeclarationUsage.Position, 0),
				new VertexElement(0, 12, DeclarationType.Float2,
					DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
                new VertexElement(0, 20, DeclarationType.Float2,
					DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 1),
                new VertexElement(0, 28, DeclarationType.Color,
					DeclarationMethod.Default, DeclarationUsage.Color, 0),
				VertexElement.VertexDeclarationEnd
			};


            public const int StrideSize = 32;
            public const VertexFormats Format = VertexFormats.Position | VertexFormats.Texture1 | VertexFormats.Diffuse;
        }

        Effect effect;

        /// <summary>
        /// Parameter handles of the effect, looked up by name in LoadGraphicsContent and null until
        /// it runs.
        /// </summary>
        EffectHandle viewHandle, projectionHandle, textureHandle, rotationHandle, elapsedTimeHandle, scaleHandle, colorMul;

        /// <summary>
        /// CPU copy of all quads, four vertices each; it stays null until a BuildMesh call, and
        /// Render draws nothing while it is null.
        /// </summary>
        HaloVertex[] vertices;
        Texture texture;
        ICamera camera;
        VertexDeclaration vDecl;
        VertexBuffer vBuffer;
        IndexBuffer iBuffer;
        Device device;

        /// <summary>
        /// Grid size of the texture atlas; each sprite samples one cell of it.
        /// </summary>
        int cellsX, cellsY;

        float rotation;

        /// <summary>
        /// Does no GPU work; the texture passed in is disposed by UnloadGraphicsContent(true).
        /// </summary>
        public StardustRenderer(ICamera camera, Microsoft.DirectX.Direct3D.Texture texture, int cellsX, int cellsY)
        {
            this.camera = camera;
            this.texture = texture;
            this.cellsX = cellsX;
            this.cellsY = cellsY;
        }

        public void Update(GameTime gameTime)
        {
            // Rotation grows by 0.05 per unit of elapsed time, e.g. 2 units add 0.1.
            rotation += (gameTime.ElapsedTime * 0.05f) % (float)(Math.PI * 2);
            effect.SetValue(rotationHandle, rotation);

            //Set the elapsedTime for the stardust shader to create twinkling stars!
            effect.SetValue(elapsedTimeHandle, gameTime.ElapsedTime * 100);
        }

        public void Render(Device device, bool multiplyColors)
        {
            if (vertices == null) return;

            effect.SetValue(viewHandle, camera.View);
            effect.SetValue(projectionHandle, camera.Projection);
            effect.SetValue(textureHandle, texture);
            // M42 of the inverse view is the camera's height, so at 6000 the scale is 1 +
            // 6000/30000 = 1.2; it stops growing at 1.35 from a height of 10500.
            effect.SetValue(scaleHandle, (1.0f + Math.Min(0.35f, camera.ViewInverse.M42 / 30000.0f)));

            // For the starmap, colours are multiplied by 1 plus height/10000, e.g. 1.5 at height
            // 5000, capped at 2 from 10000 up.
            if (multiplyColors)
            {
                //Starmap
                effect.SetValue(colorMul, 1.0f + Math.Min(1f, camera.ViewInverse.M42 / 10000.0f));
            }
            else
            {
                //Solarmap
                effect.SetValue(colorMul, 1);
            }

            device.SetStreamSource(0, vBuffer, 0);
            device.Indices = iBuffer;
            device.VertexDeclaration = vDecl;
            // Source alpha times source colour is added onto the target, so overlapping dust
            // brightens instead of covering.
            device.RenderState.AlphaBlendEnable = true;
            device.RenderState.SourceBlend = Blend.SourceAlpha;
            device.RenderState.DestinationBlend = Blend.One;
            device.RenderState.BlendOperation = BlendOperation.Add;
            // Depth writes are off so the transparent sprites don't hide one another, and culling
            // is off so quads draw whatever their winding.
            device.RenderState.ZBufferWriteEnable = false;
            device.RenderState.CullMode = Cull.None;
            device.RenderState.AlphaTestEnable = true;

            effect.Begin(0);
            effect.BeginPass(0);

            // Each quad has 4 vertices and 2 triangles, so the vertex count is Length and the
            // triangle count is Length / 2.
            device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, vertices.Length, 0, vertices.Length / 2);

            effect.EndPass();
            effect.End();

            // These states are set to fixed values afterwards, not to whatever they were before
            // Render.
            device.RenderState.AlphaBlendEnable = false;
            device.RenderState.ZBufferWriteEnable = true;
            device.RenderState.AlphaTestEnable = false;
            device.RenderState.CullMode = Cull.CounterClockwise;
        }

        /// <summary>
        /// With loadAllContent the effect, handles and declaration are created; otherwise only the
        /// existing effect is reset after device loss.
        /// </summary>
        public void LoadGraphicsContent(Microsoft.DirectX.Direct3D.Device device, bool loadAllContent)
        {
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: StardustRenderer - Start");

            this.device = device;
            if (loadAllContent)
            {
                effect = Effect.FromFile(device, @"Content\shaders\StardustShader.fx", null, null, (ShaderFlags)0, null);

                viewHandle = effect.GetParameter(null, "view");
                projectionHandle = effect.GetParameter(null, "projection");
                textureHandle = effect.GetParameter(null, "diffuseTexture");
                rotationHandle = effect.GetParameter(null, "rotation");
                elapsedTimeHandle = effect.GetParameter(null, "elapsedTime");
                scaleHandle = effect.GetParameter(null, "globalScale");
                colorMul = effect.GetParameter(null, "colorMul");

                vDecl = new VertexDeclaration(device, HaloVertex.Elements);

                // A mesh built while no device was known is uploaded here.
                if (vertices != null)
                {
                    FillVertexBuffer(vertices);
                    BuildIndicies(device, vertices.Length / 4);
                }
            }
            else
            {
                // Buffers live in the managed pool, so only the effect needs OnResetDevice after a
                // reset.
                effect.OnResetDevice();
            }

            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: StardustRenderer - Done");
        }

        /// <summary>
        /// Full unload frees buffers, declaration, texture and effect; a partial unload only
        /// prepares the effect for device loss.
        /// </summary>
        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            if (unloadAllContent)
            {
                if (iBuffer != null) iBuffer.Dispose();
                vDecl.Dispose();
                if (vBuffer != null) vBuffer.Dispose();
                texture.Dispose();

                try
                {
                    effect.Dispose();
                }
                catch (Exception)
                {
                }
            }
            else
            {
                effect.OnLostDevice();
            }
        }

        public void BuildMesh(Vector3 center, int dustAmount, float radius, float height, Colour color, bool randomColor, bool fade)
        {
            // Allocates dustAmount quads of four vertices; vertex and index buffers are rebuilt at
            // the end of the method.
            vertices = new HaloVertex[dustAmount * 4];

            int count = 0;
            for (int i = 0; i < vertices.Length; i += 4)
            {
                float distance = 0f;
                float x;
                float y;
                float z;
                // Rejection sampling: each point is drawn uniformly in a box of half-widths
                // radius, height, radius and retried until it lies within radius of the centre in
                // the XZ plane, which keeps about 79 percent of draws.
                do
                {
                    x = center.X + (1.0f - (float)(modInitiate.Random.NextDouble() * 2)) * radius;
                    y = center.Y + (1.0f - (float)(modInitiate.Random.NextDouble() * 2)) * height;
                    z = center.Z + (1.0f - (float)(modInitiate.Random.NextDouble() * 2)) * radius;

                    // This tests distance from center in the XZ plane.
                    distance = (x - center.X) * (x - center.X) + (z - center.Z) * (z - center.Z);
                }
                while (distance > radius * radius); //Only use stars within the radius

                // Sprite size is random between 700 and 1500.
                float size = 700 + (float)modInitiate.Random.NextDouble() * 800;
                byte alpha = 255;
                //Fade the alpha towards the outer radius
                if (fade)
                {
                    // Uses the distance from the world origin in XZ: at 0.9 of radius the
                    // intensity is 1500 - 1350 = 150, and anything nearer than about 0.83 of
                    // radius clamps to full 255.
                    int intensity = (int)(1500.0 - 1500.0 * Math.Sqrt(x * x + z * z) / radius);
                    intensity = Math.Min(255, intensity);
                    alpha = (byte)intensity; 
                    color = new Colour(color.R, color.G, color.B, alpha);
                }
                
                //Randomize Color
                if (randomColor)
                {
                    // Next(0, 3) yields 0, 1 or 2, choosing red, green or blue at 255 with the
                    // other two channels at 115; the alpha from the fade step is kept.
                    byte colorVar = 140;
                    int col = modInitiate.Random.Next(0, 3);

                    if (col == 0)
                        color = new Colour(255, (byte)(255 - colorVar), (byte)(255 - colorVar), alpha);
                    else if (col == 1)
                        color = new Colour((byte)(255 - colorVar), 255, (byte)(255 - colorVar), alpha);
                    else
                        color = new Colour((byte)(255 - colorVar), (byte)(255 - colorVar), 255, alpha);
                }

                CreateQuad(vertices, i, x, y, z, size, color, 1f);

                count += 1;
            }

            // With no device yet, LoadGraphicsContent uploads the buffers later.
            if (device != null)
            {
                BuildIndicies(this.device, this.vertices.Length / 4);
                FillVertexBuffer(vertices);
            }
        }

        public void BuildMesh(Galaxy galaxy, float amountModifier, Colour color)
        {
            // A copy is used so that removing picked systems leaves galaxy.systems unchanged.
            List<GalaxySystem> systems = new List<GalaxySystem>(galaxy.systems);
            // Each quad removes one entry from the copied list, so NumberOfSystems times
            // amountModifier must not exceed the number of systems in it.
            vertices = new HaloVertex[(int)(galaxy.NumberOfSystems * amountModifier) * 4];
            for (int i = 0; i < vertices.Length; i += 4)
            {
                float size = 400 + (float)modInitiate.Random.NextDouble() * 300;
                float x = 0;
                // The height offset is random within plus or minus 100.
                float y = (1.0f - (float)(modInitiate.Random.NextDouble()*2)) * 100;
                float z = 0;

                int index = modInitiate.Random.Next(systems.Count);

                // The system's 2D position is truncated to whole units and mapped to the X and Z
                // axes.
                x = (int)systems[index].Position.X;
                z = (int)systems[index].Position.Y;

                //Remove the system from the list so it is not used twice
                systems.RemoveAt(index);

                CreateQuad(vertices, i, x, y, z, size, color, 0.0f);
            }

            if (device != null)
            {
                BuildIndicies(this.device, this.vertices.Length / 4);
                FillVertexBuffer(vertices);
            }
        }

        /* Fill the current vertices into the vertex buffer */
        private void FillVertexBuffer(HaloVertex[] verts)
        {
            // Replaces any existing vertex buffer with a new one sized to the array; without a
            // device or vertices it does nothing.
            if (device != null && verts != null)
            {
                if (vBuffer != null)
                {
                    vBuffer.Dispose();
                    vBuffer = null;
                }

                vBuffer = new VertexBuffer(typeof(HaloVertex), verts.Length, device, Usage.WriteOnly,
                    HaloVertex.Format, Pool.Managed);

                vBuffer.SetData(verts, 0, LockFlags.NoOverwrite);
            }
        }

        private void CreateQuad(HaloVertex[] verts, int i, float x, float y, float z, float size, Colour color, float speed)
        {
            // With cellsX = 4 the cell width is 0.25 and Next(3) picks u from 0, 0.25 or 0.5.
            float cellWidth = 1.0f / cellsX;
            float cellHeight = 1.0f / cellsY;

            float u = modInitiate.Random.Next(cellsX - 1) * cellWidth;
            float v = modInitiate.Random.Next(cellsY - 1) * cellHeight;

            // A random starting angle plus steps of a quarter turn gives the four corners angles
            // 90 degrees apart.
            float randomRotation = (float)(modInitiate.Random.NextDouble() * 2.0 * Math.PI);
            float inc = (float)(Math.PI * 0.5);

            verts[i] = new HaloVertex(x, y, z, u, v, randomRotation, size, color);
            verts[i + 1] = new HaloVertex(x, y, z, u + cellWidth, v, randomRotation + inc, size, color);
            verts[i + 2] = new HaloVertex(x, y, z, u + cellWidth, v + cellHeight, randomRotation + inc * 2, size, color);
            verts[i + 3] = new HaloVertex(x, y, z, u, v + cellHeight, randomRotation + inc * 3, size, color);
        }

        private static Vector2 RotateTextureCoordinate(Vector2 texCoord, float x, float y)
        {
            float angle = 0;

            Matrix trans = Matrix.RotationZ(angle);
            Matrix offset = Matrix.Identity;
            offset.M41 = x;
            offset.M42 = y;

            trans *= offset;

            texCoord.TransformCoordinate(trans);

            return texCoord;
        }

        /// <summary>
        /// Writes two triangles per quad, (0,1,2) and (0,2,3) relative to the quad's first vertex;
        /// for the third quad the offset is 8, giving 8,9,10,8,10,11.
        /// </summary>
        void BuildIndicies(Microsoft.DirectX.Direct3D.Device device, int amount)
        {
            if (iBuffer != null)
            {
                iBuffer.Dispose();
                iBuffer = null;
            }

            short[] indices = new short[amount * 6];

            short offset = 0;
            for (int i = 0; i < indices.Length; i += 6)
            {
                indices[i] = offset;
                indices[i + 1] = (short)(offset + 1);
                indices[i + 2] = (short)(offset + 2);
                indices[i + 3] = offset;
                indices[i + 4] = (short)(offset + 2);
                indices[i + 5] = (short)(offset + 3);

                offset += 4;
            }

            // The size is given in bytes, two per index, and the final true selects 16-bit indices
            // to match the short array.
            iBuffer = new IndexBuffer(device, indices.Length * 2, Usage.WriteOnly, Pool.Managed, true);
            iBuffer.SetData(indices, 0, LockFlags.NoOverwrite);
           
        }
    }
}
