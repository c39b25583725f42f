/*
 * Renders a sun as one textured, alpha-blended quad through SunShader.fx, passing the camera's
 * view and projection and a texture loaded from a given path. The four vertices share one centre
 * position and carry the size, a per-corner rotation and a color, so changing Position, Size,
 * Rotation or Color rebuilds them. LoadGraphicsContent and UnloadGraphicsContent are paired with
 * the same flag: true creates or frees everything, while false only resets the effect and
 * recreates the Pool.Default vertex buffer. Render needs a prior full load.
 */
using System;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using Pollux.MDXEngine;

namespace LostEmpire.Battleview
{
    class SunMesh
    {
        Effect effect;
        EffectHandle viewHandle;
        EffectHandle projectionHandle;
        EffectHandle textureHandle;
        Texture texture;

        ICamera camera;

        VertexDeclaration vDecl;
        VertexBuffer vBuffer;
        IndexBuffer iBuffer;

        Device device;

        string texturePath;

        /// <summary>
        /// The number of quads drawn; vertex, index and primitive counts all scale from it at 4
        /// vertices, 6 indices and 2 triangles per quad.
        /// </summary>
        int sunAmount = 1;

        Vector3 position;
        float size;
        float rotation;
        /// <summary>
        /// Opaque white by default; unchecked is needed because 0xffffffff exceeds int.MaxValue
        /// when cast to int.
        /// </summary>
        ColorValue color = ColorValue.FromArgb(unchecked((int)0xffffffff));

        public SunMesh(ICamera camera, string texturePath)
        {
            this.camera = camera;
            this.texturePath = texturePath;
        }

        public void Update(GameTime gameTime)
        {
        }

        public void Render()
        {
            // The camera matrices are read on every Render, so camera movement needs no call into
            // this class.
            effect.SetValue(viewHandle, camera.View);
            effect.SetValue(projectionHandle, camera.Projection);
            effect.SetValue(textureHandle, texture);

            device.SetStreamSource(0, vBuffer, 0);
            device.Indices = iBuffer;
            device.VertexDeclaration = vDecl;

            device.RenderState.AlphaBlendEnable = true;
            device.RenderState.SourceBlend = Blend.SourceAlpha;
            // Source pixels are weighted by their alpha and added to the destination weighted by
            // its own alpha. Depth writes are off so the sun does not hide what is drawn later.
            device.RenderState.DestinationBlend = Blend.DestinationAlpha;
            device.RenderState.BlendOperation = BlendOperation.Add;
            device.RenderState.ZBufferWriteEnable = false;
            device.RenderState.CullMode = Cull.None;
            device.RenderState.AlphaTestEnable = true;

            effect.Begin(FX.None);
            effect.BeginPass(0);
            device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, sunAmount * 4, 0, sunAmount * 2);
            effect.EndPass();
            effect.End();

            // Alpha blending, alpha testing and depth writes are set back for the draws that
            // follow.
            device.RenderState.AlphaBlendEnable = false;
            device.RenderState.ZBufferWriteEnable = true;
            device.RenderState.AlphaTestEnable = false;
        }

        /// <summary>
        /// With loadAllContent false, only the Pool.Default vertex buffer is recreated and the
        /// effect is reset, as after a lost device. The vertices are refilled from the current
        /// Position, Size, Rotation and Color.
        /// </summary>
        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            this.device = device;
            // Created before BuildMesh so the vertices can be written; property values set earlier
            // are only stored until this buffer exists.
            vBuffer = new VertexBuffer(typeof(SunVertex), 4, device, Usage.WriteOnly, SunVertex.Format, Pool.Default);
            BuildMesh();

            if (loadAllContent)
            {
                effect = Effect.FromFile(device, "Content\\Battleview\\Shaders\\SunShader.fx", null, null, ShaderFlags.None, null);
                viewHandle = effect.GetParameter(null, "view");
                projectionHandle = effect.GetParameter(null, "projection");
                textureHandle = effect.GetParameter(null, "diffuseTexture");

                vDecl = new VertexDeclaration(device, SunVertex.Elements);

                texture = TextureLoader.FromFile(device, texturePath);

                BuildIndicies(device);
            }
            else
            {
                // On a reset the texture, the declaration and the Pool.Managed index buffer are
                // kept, and only the effect is reset.
                effect.OnResetDevice();
            }
        }

        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            if (unloadAllContent)
            {
                iBuffer.Dispose();
                vDecl.Dispose();
                try
                {
                    effect.Dispose();
                }
                catch (Exception) { }
                texture.Dispose();
            }
            else
            {
                effect.OnLostDevice();
            }
            vBuffer.Dispose();
        }

        /// <summary>
        /// Each setter rebuilds and rewrites the whole vertex buffer, so setting all four
        /// properties uploads it four times.
        /// </summary>
        public Vector3 Position
        {
            get { return position; }
            set
            {
                position = value;
                BuildMesh();
            }
        }

        public float Size
        {
            get { return size; }
            set
            {
                size = value;
                BuildMesh();
            }
        }

        public float Rotation
        {
            get { return rotation; }
            set
            {
                rotation = value;
                BuildMesh();
            }
        }

        public ColorValue Color
        {
            get { return color; }
            set 
            {
                color = value;
                BuildMesh();
            }
        }
     
        /// <summary>
        /// The corners differ only in texture coordinate and in rotation, which steps by a quarter
        /// turn: (0,0) at rotation, (1,0) at +π/2, (1,1) at +π and (0,1) at +3π/2.
        /// </summary>
        private void BuildMesh()
        {
            SunVertex[] verts = new SunVertex[sunAmount * 4];
            for (int i = 0; i < verts.Length; i += 4)
            {
                verts[i] = new SunVertex(position, 0.0f, 0.0f, rotation, size, color);
                verts[i + 1] = new SunVertex(position, 1.0f, 0.0f, rotation + (float)Math.PI / 2, size, color);
                verts[i + 2] = new SunVertex(position, 1.0f, 1.0f, rotation + (float)Math.PI, size, color);
                verts[i + 3] = new SunVertex(position, 0.0f, 1.0f, rotation + (float)Math.PI * 3 / 2, size, color);
            }
            FillVertexBuffer(verts);
        }

        private void FillVertexBuffer(SunVertex[] verts)
        {
            // Skips the write before the first LoadGraphicsContent, when no buffer exists yet.
            if (vBuffer != null)
                vBuffer.SetData(verts, 0, LockFlags.Discard);
        }

        private void BuildIndicies(Device device)
        {
            short[] indicies = new short[sunAmount * 6];
            short offset = 0;
            // Each quad uses the triangles offset, offset+1, offset+2 and offset, offset+2,
            // offset+3, with offset moving 4 per quad; with two suns the second would use 4-5-6
            // and 4-6-7.
            for (short i = 0; i < indicies.Length; i += 6)
            {
                indicies[i] = offset;
                indicies[i + 1] = (short)(offset + 1);
                indicies[i + 2] = (short)(offset + 2);
                indicies[i + 3] = offset;
                indicies[i + 4] = (short)(offset + 2);
                indicies[i + 5] = (short)(offset + 3);
                offset += 4;
            }
            // The length is in bytes, two per 16-bit index.
            iBuffer = new IndexBuffer(device, 2 * indicies.Length, Usage.WriteOnly, Pool.Managed, true);
            iBuffer.SetData(indicies, 0, LockFlags.NoOverwrite);
        }

        struct SunVertex
        {
            private Vector3 position;
            private float u, v;
            private float rotation;
            private float size;
            private int color;

            public SunVertex(Vector3 position, float u, float v, float rotation, float size, ColorValue color)
            {
                this.position = position;
                this.u = u;
                this.v = v;
                this.rotation = rotation;
                this.size = size;
                this.color = color.ToArgb();
            }

            /// <summary>
            /// 32 bytes: position 12, u and v 8, rotation and size 8, and color 4, matching the
            /// element offsets below.
            /// </summary>
            public const int StrideSize = 32;

            /// <summary>
            /// Rotation and size reach the shader as a second texture coordinate at offset 20, and
            /// the packed ARGB color reaches it as the vertex color at offset 28.
            /// </summary>
            public static readonly VertexElement[] Elements = new VertexElement[]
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

            public const VertexFormats Format = VertexFormats.Position | VertexFormats.Texture1 | VertexFormats.Diffuse;
        }
    }
}
