/*
 * Draws a coloured glow quad for each planet, with the colour chosen by planet type. Quads are
 * batched into a dynamic vertex buffer and drawn through an effect with additive blending.
 * LoadGraphicsContent must run before either render method, because it creates the effect, its
 * handles, the declaration, the texture, the index buffer, the colour table and the vertex buffer.
 * Render and RenderSinglePlanet both set up state through SetRenderStates, fill the shared verts
 * array four vertices per quad, draw, and then restore culling, blending and depth writes.
 * UnloadGraphicsContent releases what loading created, and its flag separates a full release from
 * device-loss handling.
 */
using System;
using System.Collections.Generic;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

using LostEmpire.GameLogic;

namespace LostEmpire.NewStarmapStuff.GalaxyRendering
{
    class AtmosphereRenderer
    {
        /// <summary>
        /// Quads per draw call. The vertex buffer and verts hold four vertices per quad, and the
        /// index buffer holds six indices per quad, so 500 quads need 2000 vertices and 3000 16-bit
        /// indices.
        /// </summary>
        protected const int BATCHSIZE = 500;
        protected Effect effect;
        protected EffectHandle viewHandle,projectionHandle,textureHandle;
        protected Texture texture;

        /// <summary>
        /// The Elements offsets are 0, 12, 20 and 28 bytes, so the four-byte colour ends at
        /// StrideSize 32. The corner offset travels as texture coordinate set 1, separate from the
        /// quad centre in position.
        /// </summary>
        struct Vertex
        {
            public Vertex(float x, float y, float z, float u, float v, float offX, float offY, Colour color)
            {
                position = new Vector3(x, y, z);
                texCoords = new Vector2(u,v);
                offset = new Vector2(offX, offY);
                this.color = color;
            }
            public Vertex( float x, float y, float z, Vector2 texCoord,float offX,float offY, Colour color)
            {
                position = new Vector3(x, y, z);
                texCoords = texCoord;
                offset = new Vector2(offX, offY);
                this.color = color;
            }

            Vector3 position;
            Vector2 texCoords;
            Vector2 offset;
            Colour color;
            public const int StrideSize = 32;
            /// <summary>
            /// Format is only used when creating the vertex buffer. The layout the effect reads
            /// comes from Elements through vDecl, which SetRenderStates binds.
            /// </summary>
            public const VertexFormats Format = VertexFormats.Position | VertexFormats.Diffuse | VertexFormats.Texture1;

	        public static readonly VertexElement[] Elements = new VertexElement[]
	        {
		        new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
		        new VertexElement(0, sizeof(float)*3, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),//texcoord
		        new VertexElement(0, sizeof(float)*5, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 1),//offset
		        new VertexElement(0, sizeof(float)*7, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0),//color
		        VertexElement.VertexDeclarationEnd
	        };
        }

        protected VertexDeclaration vDecl;
        protected VertexBuffer vBuffer;
        protected IndexBuffer iBuffer;
        protected ICamera camera;
        /// <summary>
        /// Shared scratch array for both render paths, sized to exactly one full batch of the
        /// vertex buffer.
        /// </summary>
        Vertex[] verts = new Vertex[500*4];

        public AtmosphereRenderer(ICamera camera)
        {
            this.camera = camera;
        }
        /// <summary>
        /// Camera matrices come from the camera field. Source alpha is added onto the target, and
        /// depth writes are off so overlapping glows add up instead of hiding each other. Culling
        /// is off so winding does not matter.
        /// </summary>
        public virtual void SetRenderStates(Device device)
        {
            effect.SetValue(viewHandle, camera.View);
            effect.SetValue(projectionHandle, camera.Projection);
            effect.SetValue(textureHandle, texture);
            device.RenderState.CullMode = Cull.None;
            device.RenderState.ZBufferWriteEnable = false;
            device.RenderState.AlphaBlendEnable = true;
            device.RenderState.SourceBlend = Blend.SourceAlpha;
            device.RenderState.DestinationBlend =Blend.One;
            device.RenderState.BlendOperation = BlendOperation.Add;
            device.SetStreamSource(0, vBuffer, 0);
            device.Indices = iBuffer;
            device.VertexDeclaration = vDecl;
        }
        /// <summary>
        /// Indexed by planet.Type and filled in LoadGraphicsContent, so Render fails if content has
        /// not been loaded.
        /// </summary>
        Colour[] atmosphereColors;
        public void Render(Device device,List<PlanetarySystem> visibleSystems)
        {   
            SetRenderStates(device);
            int i = 0;
            foreach (PlanetarySystem system in visibleSystems)
                foreach (Planet planet in system.Planets)
                {
                    // All four vertices sit at the planet centre on the y = 0 plane and carry the
                    // corner as an offset of plus or minus size. For example, a planet size of 10
                    // gives a half-width of 17.
                    float size = planet.size*1.7f;
                    Vector3 pos = planet.Position;
                    verts[i++] = new Vertex(pos.X, 0, pos.Z, 0, 0, -size,size, atmosphereColors[planet.Type]);
                    verts[i++] = new Vertex(pos.X, 0, pos.Z, 1, 0, size, size, atmosphereColors[planet.Type]);
                    verts[i++] = new Vertex(pos.X, 0, pos.Z, 1, 1, size,-size, atmosphereColors[planet.Type]);
                    verts[i++] = new Vertex(pos.X, 0, pos.Z, 0, 1,-size,-size, atmosphereColors[planet.Type]);
                    // Flushes and returns 0 once 2000 vertices are queued, so i never runs past
                    // verts.
                    i = CheckBatchFull(device, verts, i);
                }

            // Draws the leftover partial batch. For example, 3 planets give i = 12 vertices, and i
            // / 2 = 6 triangles using the first 18 indices.
            if (i > 0)
            {
                vBuffer.SetData(verts, 0, LockFlags.Discard);
                effect.Begin(0);
                effect.BeginPass(0);
                device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, i, 0, i / 2);
                effect.EndPass();
                effect.End();
            }

            // Returns to counter-clockwise culling, no blending and depth writes for later
            // rendering. AlphaTestEnable is also cleared even though SetRenderStates does not set
            // it.
            device.RenderState.CullMode = Cull.CounterClockwise;
            device.RenderState.AlphaTestEnable = false;
            device.RenderState.AlphaBlendEnable = false;
            device.RenderState.ZBufferWriteEnable = true;
        }

        /// <summary>
        /// Matrices from the passed camera overwrite those SetRenderStates took from the field
        /// camera. The quad sits at the origin with a fixed half-size of 16, whatever the planet's
        /// size.
        /// </summary>
        public void RenderSinglePlanet(Device device,Planet planet,ICamera camera)
        {
            SetRenderStates(device);
            effect.SetValue(viewHandle, camera.View);
            effect.SetValue(projectionHandle, camera.Projection);
            int i = 0;
            float size = 16;
            verts[i++] = new Vertex(0, 0, 0, 0, 0, -size, size, atmosphereColors[planet.Type]);
            verts[i++] = new Vertex(0, 0, 0, 1, 0, size, size, atmosphereColors[planet.Type]);
            verts[i++] = new Vertex(0, 0, 0, 1, 1, size, -size, atmosphereColors[planet.Type]);
            verts[i++] = new Vertex(0, 0, 0, 0, 1, -size, -size, atmosphereColors[planet.Type]);
            vBuffer.SetData(verts, 0, LockFlags.Discard);
            effect.Begin(0);
            effect.BeginPass(0);
            device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, i, 0, i / 2);
            effect.EndPass();
            effect.End();


            device.RenderState.CullMode = Cull.CounterClockwise;
            device.RenderState.AlphaTestEnable = false;
            device.RenderState.AlphaBlendEnable = false;
            device.RenderState.ZBufferWriteEnable = true;
        }
    

        /// <summary>
        /// Draws only when i equals exactly one full batch. Callers add four vertices at a time, so
        /// i lands on 2000 and cannot step past it.
        /// </summary>
        int CheckBatchFull(Device device,Vertex[] verts,int i)
        {
            if (i == BATCHSIZE * 4)
            {
                vBuffer.SetData(verts, 0, LockFlags.Discard);
                effect.Begin(0);
                effect.BeginPass(0);
                device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, BATCHSIZE * 4, 0, BATCHSIZE * 2);
                effect.EndPass();
                effect.End();
                i = 0;
            }
            return i;
        }

        public void LoadGraphicsContent(Device device,bool loadAllContent)
        {
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: AtmosphereRenderer - Start");
            if (loadAllContent)
            {
                // A full load creates everything, including the Pool.Managed index buffer and the
                // colour table.
                effect = Effect.FromFile(device, "Content\\shaders\\BillboardShader.fx", null, null, ShaderFlags.None, null);
                viewHandle = effect.GetParameter(null, "view");
                projectionHandle = effect.GetParameter(null, "projection");
                textureHandle =  effect.GetParameter(null, "diffuseTexture");
                vDecl = new VertexDeclaration(device, Vertex.Elements);
                texture = modBattleVars.dxResources.GetTexture(ResourceGroup.SystemView, "Atmosphere.dds");
                BuildIndexBuffer(device);
                atmosphereColors = InstancedPlanetRenderer.InitializePlanetColors(false);
            }
            else
            {
                // After a device reset, only the effect is restored, because the index buffer is
                // managed and survives.
                effect.OnResetDevice();
            }
            // Created on every load because Pool.Default resources do not survive a device reset.
            vBuffer = new VertexBuffer(typeof(Vertex), BATCHSIZE * 4, device, Usage.Dynamic | Usage.WriteOnly, Vertex.Format, Pool.Default);
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: AtmosphereRenderer - Done");
        }
        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            // A full unload disposes everything. Otherwise only the effect is told the device is
            // lost, and the index buffer and declaration are kept.
            if (unloadAllContent)
            {
                vDecl.Dispose();
                iBuffer.Dispose();
                try
                {
                    // Any exception from disposing the effect is swallowed.
                    effect.Dispose();
                }
                catch (Exception)
                { }
            }
            else
            {
                effect.OnLostDevice();
            }
            // Always released, to match its recreation on every load.
            vBuffer.Dispose();
        }

        void BuildIndexBuffer(Device device)
        {
            // Each quad with first vertex s becomes triangles (s, s+1, s+2) and (s, s+2, s+3). For
            // example, the second quad uses 4, 5, 6, 4, 6, 7.
            short[] indices = new short[BATCHSIZE * 6];
            short stepper = 0;
            for (short i = 0; i < indices.Length; i += 6)
            {
                indices[i] = stepper;
                indices[i + 1] = (short)(stepper + 1);
                indices[i + 2] = (short)(stepper + 2);
                indices[i + 3] = stepper;
                indices[i + 4] = (short)(stepper + 2);
                indices[i + 5] = (short)(stepper + 3);
                stepper += 4;
            }
            // The size is given in bytes, two per short, and true requests 16-bit indices.
            iBuffer = new IndexBuffer(device, indices.Length * 2, Usage.WriteOnly, Pool.Managed, true);
            iBuffer.SetData(indices, 0, LockFlags.NoOverwrite);
        }
    }
}
