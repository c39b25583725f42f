/*
 * Draws the planetary rings of star systems as flat textured quads, batched through one effect,
 * one dynamic vertex buffer and one shared index buffer. LoadGraphicsContent must run before
 * Render, because it creates the effect, the parameter handles, the vertex declaration, the
 * texture and both buffers. Render calls SetRenderStates, writes four vertices per ring into the
 * verts array, and calls CheckBatchFull after each ring so that a full array is drawn and refilled
 * from zero. It then draws what remains and restores the render states. UnloadGraphicsContent and
 * LoadGraphicsContent together handle a device reset.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using LostEmpire.GameLogic;

namespace LostEmpire.NewStarmapStuff.GalaxyRendering

{
    class PlanetRingsRenderer
    {
        /// <summary>
        /// Sets the number of quads per draw call: verts holds 500 * 4 = 2000 vertices and the
        /// index buffer holds 500 * 6 = 3000 indices.
        /// </summary>
        protected const int BATCHSIZE = 500;

        protected Effect effect;
        protected EffectHandle viewProjectionHandle;
        protected EffectHandle worldHandle;
        protected EffectHandle textureHandle;

        protected Texture textureRing;
        protected ICamera camera;

        protected VertexDeclaration vDecl;
        /// <summary>
        /// Holds one atlas region for each of the six ring types, and a ring's RingType indexes
        /// into it. A RingType outside 0 to 5 throws when the ring is rendered.
        /// </summary>
        private TextureUVInfo[] ringCoords = new TextureUVInfo[6];
        protected AtlasTextureCoordinates atlasCoordinates;

        struct Vertex
        {
            /// <summary>
            /// The stride is 12 bytes of Float3 position, 8 bytes of Float2 UV and 4 bytes of
            /// color, so 24 bytes. The offsets 0, 12 and 20 in Elements must match the field order
            /// below.
            /// </summary>
            public const int StrideSize = 24;

            public static readonly VertexElement[] Elements =
                    {
                        new VertexElement(0, 00, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
                        new VertexElement(0, 12, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
                        new VertexElement(0, 20, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0),
                        VertexElement.VertexDeclarationEnd
                    };

            public const VertexFormats Format = VertexFormats.Position | VertexFormats.Diffuse;

            Vector3 position;
            Vector2 texCoords;
            int color;

            public Vertex(float x, float y, float z, float u, float v, int color)
            {
                this.position = new Vector3(x, y, z);
                this.texCoords = new Vector2(u, v);
                this.color = color;
            }

            public Vertex(float x, float y, float z, Vector2 texCoord, int color)
            {
                this.position = new Vector3(x, y, z);
                this.texCoords = texCoord;
                this.color = color;
            }
        }

        private Vertex[] verts = new Vertex[BATCHSIZE * 4];
        protected VertexBuffer vBuffer;
        protected IndexBuffer iBuffer;

        public PlanetRingsRenderer(ICamera camera)
        {
            this.camera = camera;
            atlasCoordinates = new AtlasTextureCoordinates("Content\\Starmap\\Planet Rings\\PlanetRings.tai");
            ringCoords[0] = atlasCoordinates.IconInfos["planetring1"];
            ringCoords[1] = atlasCoordinates.IconInfos["planetring2"];
            ringCoords[2] = atlasCoordinates.IconInfos["planetring3"];
            ringCoords[3] = atlasCoordinates.IconInfos["planetring4"];
            ringCoords[4] = atlasCoordinates.IconInfos["planetring5"];
            ringCoords[5] = atlasCoordinates.IconInfos["planetring6"];
        }

        /// <summary>
        /// Uploads the camera's view-projection and the ring texture, then binds the buffers and
        /// the declaration. Culling is turned off so a ring quad shows from above and below. Depth
        /// writes are turned off so blended rings do not hide what is drawn behind them.
        /// </summary>
        public virtual void SetRenderStates(Device device)
        {
            effect.SetValue(viewProjectionHandle, camera.ViewProjection);
            effect.SetValue(textureHandle, textureRing);

            device.RenderState.CullMode = Cull.None;
            device.RenderState.ZBufferWriteEnable = false;

            device.RenderState.AlphaBlendEnable = true;
            device.RenderState.DestinationBlend = Blend.InvSourceAlpha;
            device.RenderState.SourceBlend = Blend.SourceAlpha;


            device.SetStreamSource(0, vBuffer, 0);
            device.Indices = iBuffer;

            device.VertexDeclaration = vDecl;
        }

        //Renders the rings of the planets in the systems the current player has scanned.
        public void Render(Device device, List<PlanetarySystem> visibleSystems)
        {
            //Device.BeginScene() should have already been called.
            SetRenderStates(device);
            // Counts the vertices written into verts since the last draw. It always advances by 4
            // and returns to 0 after each flush.
            int index = 0;

            foreach (PlanetarySystem ps in visibleSystems)
            {
                // Only systems the current player has scanned get rings drawn.
                if (ps.Scanned[modInitiate.CurrentPlayerID] == true)
                {
                    foreach (PlanetRing ring in ps.PlanetRings)
                    {
                        TextureUVInfo ringUV = ringCoords[ring.RingType];

                        // The world matrix is identity because the vertices below are already
                        // built in world coordinates from each planet's position.
                        effect.SetValue(worldHandle, Matrix.Identity);

                        // The quad's half-width is twice the planet's size. For a size of 3,
                        // ringScale is 6, and the quad spans X - 6 to X + 6 and Z - 6 to Z + 6.
                        float ringScale = ps.Planets[ring.PlanetIndex].size * 2.0f;

                        Vector3 planetPosition = ps.Planets[ring.PlanetIndex].Position;
                        // The four corners lie in the Y = 0 plane whatever the planet's Y is. They
                        // run clockwise from the top-left, so the index pattern in
                        // BuildIndexBuffer gives two triangles that cover the whole square.
                        verts[index++] = new Vertex(planetPosition.X - ringScale, 0, planetPosition.Z + ringScale, ringUV.uStart, ringUV.vStart, 0);
                        verts[index++] = new Vertex(planetPosition.X + ringScale, 0, planetPosition.Z + ringScale, ringUV.uEnd, ringUV.vStart, 0);
                        verts[index++] = new Vertex(planetPosition.X + ringScale, 0, planetPosition.Z - ringScale, ringUV.uEnd, ringUV.vEnd, 0);
                        verts[index++] = new Vertex(planetPosition.X - ringScale, 0, planetPosition.Z - ringScale, ringUV.uStart, ringUV.vEnd, 0);

                        index = CheckBatchFull(device, verts, index);

                    }//end foreach PlanetRing
                }//end if Scanned
            }//end foreach PlanetarySystem

            // Flushes the partial last batch. With 3 rings, index is 12, so 12 vertices and 12 / 2
            // = 6 triangles are drawn. The whole array is uploaded, but entries past index are not
            // referenced.
            if (index > 0)
            {
                vBuffer.SetData(verts, 0, LockFlags.Discard);
                effect.Begin(FX.None);
                {
                    effect.BeginPass(0);
                    device.DrawIndexedPrimitives(
                        PrimitiveType.TriangleList,
                        0,
                        0,
                        index,
                        0,
                        index / 2);

                    effect.EndPass();
                }
                effect.End();
            }

            // Restores the cull, blend and depth-write states for later drawing. Alpha testing is
            // also switched off here.
            device.RenderState.CullMode = Cull.CounterClockwise;
            device.RenderState.AlphaTestEnable = false;
            device.RenderState.AlphaBlendEnable = false;
            device.RenderState.ZBufferWriteEnable = true;
        }

        /// <summary>
        /// Draws and resets only when the array holds exactly 2000 vertices. Because index grows in
        /// steps of 4 from zero, it lands on that value exactly before it could overflow the array.
        /// </summary>
        private int CheckBatchFull(Device device, Vertex[] verts, int i)
        {
            if (i == BATCHSIZE * 4)
            {
                vBuffer.SetData(verts, 0, LockFlags.Discard);
                effect.Begin(FX.None);
                {
                    effect.BeginPass(0);
                    device.DrawIndexedPrimitives(
                        PrimitiveType.TriangleList,
                        0,
                        0,
                        BATCHSIZE * 4,
                        0,
                        BATCHSIZE * 2);

                    effect.EndPass();
                }
                effect.End();
                i = 0;
            }
            return i;
        }


        /// <summary>
        /// With loadAllContent set, everything is created. Otherwise only the effect is told that
        /// the device was reset. The vertex buffer is recreated in both cases because it lives in
        /// Pool.Default, which does not survive a reset. The index buffer and texture do not need
        /// recreating.
        /// </summary>
        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: PlanetRingsRenderer - Start");

            if (loadAllContent)
            {
                effect = Effect.FromFile(device, @"Content\shaders\PlanetRingsShader.fx", null, null, 0, null);

                viewProjectionHandle = effect.GetParameter(null, "viewProjection");
                worldHandle = effect.GetParameter(null, "world");
                textureHandle = effect.GetParameter(null, "diffuseTexture");

                vDecl = new VertexDeclaration(device, Vertex.Elements);
                textureRing = TextureLoader.FromFile(device, @"Content\Starmap\Planet Rings\PlanetRings0.DDS");
                BuildIndexBuffer(device);
            }
            else
            {
                effect.OnResetDevice();
            }

            vBuffer = new VertexBuffer(typeof(Vertex), BATCHSIZE * 4, device,
                Usage.WriteOnly | Usage.Dynamic, Vertex.Format, Pool.Default);

            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: PlanetRingsRenderer - End");
        }

        /// <summary>
        /// This mirrors LoadGraphicsContent. A full unload disposes every resource, while a device
        /// loss only notifies the effect. The Pool.Default vertex buffer is disposed either way so
        /// that it can be rebuilt after the reset.
        /// </summary>
        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            if (unloadAllContent)
            {
                vDecl.Dispose();
                iBuffer.Dispose();
                textureRing.Dispose();
                try
                {
                    effect.Dispose();
                }
                catch (Exception)
                {
                    //Squash
                }
            }
            else
            {
                effect.OnLostDevice();
            }

            vBuffer.Dispose();
        }

        /// <summary>
        /// Builds the fixed index pattern once for all 500 quads, so Render only has to fill
        /// vertices.
        /// </summary>
        private void BuildIndexBuffer(Device device)
        {
            short[] indices = new short[BATCHSIZE * 6];
            short vOffset = 0;

            for (short i = 0; i < indices.Length; i += 6)
            {

                // Each quad uses vertices v, v+1, v+2 and v, v+2, v+3. For the second quad that
                // gives 4, 5, 6, 4, 6, 7. The highest value is 1999, which fits in a short.
                indices[i] = vOffset;
                indices[i + 1] = (short)(vOffset + 1);
                indices[i + 2] = (short)(vOffset + 2);
                indices[i + 3] = vOffset;
                indices[i + 4] = (short)(vOffset + 2);
                indices[i + 5] = (short)(vOffset + 3);
                vOffset += 4;
            }

            // The size is given in bytes, 2 * 3000. The final true selects 16-bit indices to match
            // the short array. Pool.Managed lets this buffer survive a device reset.
            iBuffer = new IndexBuffer(device,
                           sizeof(short) * indices.Length,
                           Usage.WriteOnly,
                           Pool.Managed,
                           true);
            iBuffer.SetData(indices, 0, LockFlags.NoOverwrite);
        }

    }
}
