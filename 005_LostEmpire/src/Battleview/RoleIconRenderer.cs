/*
 * Draws a small textured role icon beside every living ship of type Ship in the battle view,
 * picking each icon's cell from a 4-by-4 texture atlas by the ship's role. LoadGraphicsContent
 * must run first to create the device resources, Update then rebuilds one four-vertex quad per
 * ship and uploads it to the vertex buffer, and Render draws those quads through the shared,
 * pre-built index buffer with alpha blending. The vertex buffer lives in the default pool and is
 * recreated on every load and disposed on every unload, while the effect only gets lost and reset
 * notifications unless everything is reloaded.
 */
using System;
using LostEmpire.NewStarmapStuff;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using LostEmpire.GameLogic;
using CullMode = Microsoft.DirectX.Direct3D.Cull;
using System.Collections.Generic;

namespace LostEmpire.Battleview
{
    class RoleIconRenderer
    {
        /// <summary>
        /// The shader effect; the three handles below are looked up from it once in
        /// LoadGraphicsContent and set on every Render.
        /// </summary>
        Effect effect;
        EffectHandle viewHandle;
        EffectHandle projectionHandle;
        EffectHandle textureHandle;
        Texture texture;
        /// <summary>
        /// Quad capacity of the index buffer; the vertex buffer holds twice as many quads'
        /// vertices.
        /// </summary>
        int barAmount = 500;
        /// <summary>
        /// One row per role icon, holding left u, top v, right u and bottom v in the atlas.
        /// </summary>
        float[,] texCoords = new float[9, 4];

        ICamera camera;
        VertexDeclaration vDecl;
        VertexBuffer vBuffer;
        IndexBuffer iBuffer;
        Device device;

        string texturePath;

        /// <summary>
        /// Rebuilt by every Update; Render draws nothing while it is null or empty.
        /// </summary>
        RoleIconVertex[] verts;

        public RoleIconRenderer(ICamera camera, string texturePath)
        {
            this.camera = camera;
            this.texturePath = texturePath;
            CalculateTexCoords();
        }

        /// <summary>
        /// Fills the nine atlas rectangles row by row, four per row. For example, icon 5 gets u =
        /// (5 % 4) * 0.25 = 0.25 and v = floor(5 / 4) * 0.25 = 0.25, giving the rectangle 0.25,0.25
        /// to 0.5,0.5, and icon 8 starts a third row at 0,0.5.
        /// </summary>
        void CalculateTexCoords()
        {
            float iconWidth = 1f / 4f;
            float iconHeight = 1f / 4f;

            for (int i = 0; i < 9; ++i)
            {
                float u = (i % 4) * iconWidth;
                float v = (float)Math.Floor(i / 4f) * iconHeight;

                texCoords[i, 0] = u;
                texCoords[i, 1] = v;
                texCoords[i, 2] = u + iconWidth;
                texCoords[i, 3] = v + iconHeight;
            }
        }

        public void Update(List<RenderableShip> ships)
        {
            List<RenderableShip> spawnedShips = new List<RenderableShip>();
            // Only living ships of type Ship get an icon, so the vertex count is four times this
            // filtered count.
            foreach (RenderableShip s in ships) if (s.Alive && s.ShipType == BattleShip.ShipType.Ship) spawnedShips.Add(s);

            int index = 0;
            verts = new RoleIconVertex[spawnedShips.Count * 4];

            // Turns the view-space direction (1, -1, 0) into world space, so every icon sits in
            // the same on-screen direction from its ship, pushed out in proportion to the ship's
            // size.
            Vector3 up = Vector3.TransformNormal(new Vector3(1, -1, 0), camera.ViewInverse);

            foreach (RenderableShip s in spawnedShips)
            {
                index = BuildIcon(index, s.Info.Role, s.Position + (up * s.Size), 0.01f, 0.01f);
            }

            // Uploads the whole array even when it is empty; Render then skips the draw.
            FillVertexBuffer(verts);
        }

        public void Render()
        {
            if (verts != null && verts.Length > 0)
            {
                effect.SetValue(viewHandle, camera.View);
                effect.SetValue(projectionHandle, camera.Projection);
                effect.SetValue(textureHandle, texture);

                device.SetStreamSource(0, vBuffer, 0);
                device.Indices = iBuffer;
                device.VertexDeclaration = vDecl;

                device.RenderState.ZBufferWriteEnable = true;
                device.RenderState.AlphaBlendEnable = true;
                device.RenderState.AlphaTestEnable = true;
                device.RenderState.ZBufferEnable = true;

                device.RenderState.SourceBlend = Blend.SourceAlpha;
                device.RenderState.BlendOperation = BlendOperation.Add;
                device.RenderState.DestinationBlend = Blend.InvSourceAlpha;

                // Depth testing stays on but depth writes are turned off for the icons, so they
                // are hidden by nearer geometry without hiding each other.
                device.RenderState.ZBufferWriteEnable = false;

                device.RenderState.CullMode = CullMode.CounterClockwise;

                device.RenderState.AlphaTestEnable = true;

                effect.Begin(0);
                effect.BeginPass(0);

                // Each quad is four vertices and two triangles, so with 10 ships this draws 40
                // vertices as 20 triangles using the first 60 indices.
                device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, verts.Length, 0, verts.Length / 2);

                effect.EndPass();
                effect.End();

                // Restores blending off and depth writes on for whatever draws next.
                device.RenderState.AlphaBlendEnable = false;
                device.RenderState.ZBufferWriteEnable = true;
                device.RenderState.AlphaTestEnable = false;
                device.RenderState.ZBufferEnable = true;

            }
        }

        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            this.device = device;
            // The default pool does not survive a device reset, so this buffer is recreated on
            // each load, partial or full.
            vBuffer = new VertexBuffer(typeof(RoleIconVertex), barAmount * 4 * 2, device, Usage.WriteOnly, RoleIconVertex.Format, Pool.Default);

            if (loadAllContent)
            {
                effect = Effect.FromFile(device, @"Content\Battleview\Shaders\RoleIcon.fx", null, null, ShaderFlags.None, null);
                viewHandle = effect.GetParameter(null, "view");
                projectionHandle = effect.GetParameter(null, "projection");
                textureHandle = effect.GetParameter(null, "diffuseTexture");
                vDecl = new VertexDeclaration(device, RoleIconVertex.Elements);

                texture = TextureLoader.FromFile(device, texturePath);

                // The index buffer is in the managed pool, so it is built only on a full load and
                // kept across resets.
                BuildIndicies(device);
            }
            else
            {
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
                catch (Exception)
                {
                }
            }
            else
            {
                effect.OnLostDevice();
            }
            // Released on both paths, matching its recreation on every load.
            vBuffer.Dispose();
        }

        /// <summary>
        /// Per-corner vertex: every corner of one icon shares the ship's position and differs only
        /// in atlas coordinate and in the signed offset stored as the second texture coordinate.
        /// </summary>
        struct RoleIconVertex
        {
            Vector3 position;
            float u, v;
            float offsetX, offsetY;
            Colour color;

            public RoleIconVertex(Vector3 position, float u, float v,
                                    float offsetX, float offsetY, Colour color)
            {
                this.position = position;
                this.u = u;
                this.v = v;
                this.offsetX = offsetX;
                this.offsetY = offsetY;
                this.color = color;
            }

            public readonly static VertexElement[] Elements = new VertexElement[]
                {
                    new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
                    new VertexElement(0, sizeof(float) *3, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
                    new VertexElement(0, sizeof(float) *5, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 1),
                    new VertexElement(0, sizeof(float) *7, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0),
                    VertexElement.VertexDeclarationEnd
                };

            /// <summary>
            /// Three position floats, two pairs of coordinate floats and a 4-byte colour make 32
            /// bytes, matching the colour element's offset of 28 in Elements.
            /// </summary>
            public const int StrideSize = sizeof(float) * 7 + 4;
            public const VertexFormats Format = VertexFormats.Position | VertexFormats.Texture0 | VertexFormats.Texture1 | VertexFormats.Diffuse;
        }

        /// <summary>
        /// Writes the quad's corners clockwise from top left, with offsets (-w,+h), (+w,+h),
        /// (+w,-h), (-w,-h), and returns the next free slot. The role's integer value indexes
        /// texCoords, so it must lie between 0 and 8.
        /// </summary>
        int BuildIcon(int index, Role role, Vector3 position, float width, float height)
        {
            Colour color = new Colour(255, 255, 255);
            int i = (int)role;

            verts[index] = new RoleIconVertex(position, texCoords[i, 0], texCoords[i, 1], -width, height, color);
            verts[index + 1] = new RoleIconVertex(position, texCoords[i, 2], texCoords[i, 1], width, height, color);
            verts[index + 2] = new RoleIconVertex(position, texCoords[i, 2], texCoords[i, 3], width, -height, color);
            verts[index + 3] = new RoleIconVertex(position, texCoords[i, 0], texCoords[i, 3], -width, -height, color);

            index += 4;
            return index;
        }


        void FillVertexBuffer(RoleIconVertex[] verts)
        {
            if (vBuffer != null)
            {
                vBuffer.SetData(verts, 0, LockFlags.Discard);
            }
        }

        private void BuildIndicies(Device device)
        {
            // Quad k uses vertices 4k to 4k+3 as triangles (0,1,2) and (0,2,3), so the first quad
            // gets 0,1,2,0,2,3 and the second 4,5,6,4,6,7.
            short[] indices = new short[barAmount * 6];

            short it = 0;
            for (short i = 0; i < indices.Length; i += 6)
            {
                indices[i + 0] = it;
                indices[i + 1] = (short)(it + 1);
                indices[i + 2] = (short)(it + 2);
                indices[i + 3] = it;
                indices[i + 4] = (short)(it + 2);
                indices[i + 5] = (short)(it + 3);

                it += 4;
            }

            // Two bytes per index, with the final flag selecting 16-bit indices to match the short
            // array.
            iBuffer = new IndexBuffer(device, 2 * indices.Length,
                                        Usage.WriteOnly, Pool.Managed, true);
            iBuffer.SetData(indices, 0, LockFlags.NoOverwrite);
        }
    }
}
