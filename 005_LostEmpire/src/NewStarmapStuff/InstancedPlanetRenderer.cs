/*
 * Draws planets through one shader effect, either many at a time in batches or one zoomed-in
 * planet on a higher-detail mesh. LoadGraphicsContent must run first: it picks the batch size,
 * batch mesh and effect file from the device's vertex shader constant count, looks up the effect's
 * parameter and technique handles, and builds a vertex and index buffer holding BATCHSIZE copies
 * of the mesh. Each copy's vertices carry their copy number, so one draw call covers up to
 * BATCHSIZE planets, whose per-planet data is set as effect arrays. Update stores the game time,
 * which SetRenderStates passes to the effect, with the camera's view-projection, fog and the cloud
 * texture, before each render. UnloadGraphicsContent either disposes everything or only lets the
 * effect release device resources before a reset.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Pollux.MDXEngine;
using LostEmpire.GameLogic;
#endregion

namespace LostEmpire.NewStarmapStuff
{
    /// <summary>
    /// This component renders animated clouds and other planet details
    /// </summary>
    class InstancedPlanetRenderer
    {
        #region Private Fields

        private Texture planetTexture;
        /// <summary>
        /// Indexed by planet Type and filled with the 16 sky colours from
        /// InitializePlanetColors(true), so a Type outside 0 to 15 throws when a planet is
        /// rendered.
        /// </summary>
        private Colour[] skyColors;
        private Texture skyTexture;
        private Mesh planetMesh;
        private Mesh highPolyPlanetMesh;
        /// <summary>
        /// Built by FillBuffers as BATCHSIZE back-to-back copies of planetMesh, which is why their
        /// sizes depend on BATCHSIZE and the mesh's vertex and face counts.
        /// </summary>
        private VertexBuffer vBuffer;
        private IndexBuffer iBuffer;
        private VertexDeclaration vDecl;

        private Effect planetEffect;
        private EffectHandle worldHandle;
        private EffectHandle vpHandle;
        private EffectHandle lightDirectionPlanetTexHandle;
        private EffectHandle lightColorHandle;
        private EffectHandle ligthAmbientHandle;
        private EffectHandle planetTextureHandle;
        private EffectHandle skyTextureHandle;
        private EffectHandle instancedTech;
        private EffectHandle singleTech;
        private EffectHandle timeHandle;
        private EffectHandle skyHandle;

        /// <summary>
        /// Last TotalTime seen by Update; SetRenderStates sends it to the effect's time parameter
        /// multiplied by -5.
        /// </summary>
        private float totaltTime;

        private RTSCamera camera;
        /// <summary>
        /// Set only in LoadGraphicsContent to 2, 8 or 10; the per-planet arrays and both buffers
        /// are sized from it, so it cannot change without refilling the buffers.
        /// </summary>
        private int BATCHSIZE;

        /// <summary>
        /// One vertex of one mesh copy: the source mesh vertex plus the number of the copy it
        /// belongs to.
        /// </summary>
        private struct InstancePlanet
        {
            public Vector3 Position; // position
            public Vector3 Normal;
            public float Tu, Tv;       // texture coordinates
            public float Instance;

            public InstancePlanet(CustomVertex.PositionNormalTextured vertex, float inst)
            {
                this.Position = vertex.Position;
                this.Normal = vertex.Normal;
                this.Tu = vertex.Tu;
                this.Tv = vertex.Tv;
                this.Instance = inst;
            }
            /// <summary>
            /// Three floats of position, three of normal, two texture coordinates and the instance
            /// float: 9 floats × 4 bytes = 36.
            /// </summary>
            public const int StrideSize = 36;
            public static readonly VertexFormats Format = VertexFormats.Position | VertexFormats.Normal | VertexFormats.Texture1;

            /// <summary>
            /// Offsets 0, 12, 24 and 32 follow the field order of the struct; the copy number is
            /// exposed as a single-float second texture coordinate.
            /// </summary>
            public static readonly VertexElement[] Declaration =
                    new VertexElement[]
            {
                    // position stream
                    new VertexElement(0,  0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
                    // normal stream
                    new VertexElement(0, 12,DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Normal, 0),
                    // tex stream
                    new VertexElement(0, 24,DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
                    // tex stream
                    new VertexElement(0,  32, DeclarationType.Float1, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 1),

                    VertexElement.VertexDeclarationEnd
            };
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the renderer for the given camera
        /// </summary>
        /// <param name="camera"></param>
        public InstancedPlanetRenderer(RTSCamera camera)
        {
            this.camera = camera;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// This method updates the time
        /// </summary>
        /// <param name="gameTime"></param>
        public void Update(GameTime gameTime)
        {
            // Only stores the time; nothing is sent to the effect until a render call runs
            // SetRenderStates.
            totaltTime = gameTime.TotalTime;
        }

        /// <summary>
        /// Renders the planets of the given systems in instanced batches.
        /// </summary>
        /// <param name="systems"></param>
        public void RenderSystems(Device device, List<PlanetarySystem> systems)
        {
            // Uses the renderer's own camera, unlike RenderSinglePlanet, which takes a camera
            // argument.
            SetRenderStates(device, camera);
            planetEffect.Technique = instancedTech;
            planetEffect.SetValue(lightColorHandle, new Vector4(.85f, .85f, .85f, 1));
            planetEffect.SetValue(ligthAmbientHandle, new Vector4(.15f, .15f, .15f, 1));
            // Number of filled slots in the three per-planet arrays; it is also the index of the
            // next free slot.
            int tmpInstances = 0;
            Matrix[] worldMatrices = new Matrix[BATCHSIZE];
            Vector4[] lightDirectionPlanetTex = new Vector4[BATCHSIZE];
            Vector4[] skyColorSkyTex = new Vector4[BATCHSIZE];
            planetEffect.SetValue(planetTextureHandle, planetTexture);
            device.VertexDeclaration = vDecl;
            device.SetStreamSource(0, vBuffer, 0);
            device.Indices = iBuffer;

            foreach (PlanetarySystem s in systems)
            {
                foreach (Planet p in s.Planets)
                {
                    worldMatrices[tmpInstances] = p.World;
                    // Sky colour is chosen by planet Type and sent as a vector in R, G, B, A
                    // order.
                    skyColorSkyTex[tmpInstances] = new Vector4(skyColors[p.Type].R, skyColors[p.Type].G, skyColors[p.Type].B, skyColors[p.Type].A);
                    // The w component carries the planet type as a float, and xyz carry the vector
                    // from the system's sun to the planet.
                    Vector3 relativePos = p.Position - s.Sun.Position;
                    lightDirectionPlanetTex[tmpInstances++] = new Vector4(relativePos.X, relativePos.Y, relativePos.Z, p.Type);

                    // When every slot is full the whole batch is drawn and the counter restarts;
                    // the arrays are not cleared, only overwritten by later planets.
                    if (tmpInstances == BATCHSIZE)
                    {
                        planetEffect.SetValue(worldHandle, worldMatrices);
                        planetEffect.SetValue(skyHandle, skyColorSkyTex);
                        planetEffect.SetValue(lightDirectionPlanetTexHandle, lightDirectionPlanetTex);
                        planetEffect.Begin(0);
                        planetEffect.BeginPass(0);
                        // All BATCHSIZE copies are drawn, so the vertex range and triangle count
                        // are the mesh counts times BATCHSIZE.
                        device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, planetMesh.NumberVertices * BATCHSIZE, 0, planetMesh.NumberFaces * BATCHSIZE);
                        planetEffect.EndPass();
                        planetEffect.End();
                        tmpInstances = 0;
                    }
                }
            }
            // Draws the partly filled last batch. Because copy i's triangles follow copy i-1's in
            // the index buffer, limiting the triangle count to tmpInstances copies skips slots
            // still holding data from an earlier batch. Example: 13 planets with BATCHSIZE 8 give
            // one full draw of 8 in the loop and this draw of 5.
            planetEffect.SetValue(worldHandle, worldMatrices);
            planetEffect.SetValue(skyHandle, skyColorSkyTex);
            planetEffect.SetValue(lightDirectionPlanetTexHandle, lightDirectionPlanetTex);
            planetEffect.Begin(0);
            planetEffect.BeginPass(0);
            device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, planetMesh.NumberVertices * tmpInstances, 0, planetMesh.NumberFaces * tmpInstances);
            planetEffect.EndPass();
            planetEffect.End();
            // SetRenderStates turned fog on, so it is switched off again for whatever renders
            // next.
            device.RenderState.FogEnable = false;
        }
        /// <summary>
        /// Renders a single zoomed in planet
        /// </summary>
        /// <param name="device"></param>
        /// <param name="planet"></param>
        /// <param name="camera"></param>
        public void RenderSinglePlanet(Device device, Planet planet, ICamera camera)
        {
            // Fog is turned on here for the effect setup and switched off immediately after, so
            // the zoomed planet is drawn without fog.
            SetRenderStates(device, camera);
            // turn off fog
            device.RenderState.FogEnable = false;

            planetEffect.Technique = singleTech;
            planetEffect.SetValue(lightColorHandle, new Vector4(.8f, .8f, .8f, 1));
            planetEffect.SetValue(ligthAmbientHandle, new Vector4(.2f, .2f, .2f, 1));
            // The arrays keep the BATCHSIZE length used by the batched path, but only slot 0 is
            // filled; the remaining slots stay zero.
            Matrix[] worldMatrices = new Matrix[BATCHSIZE];
            Vector4[] lightDirectionPlanetTex = new Vector4[BATCHSIZE];
            Vector4[] skyColorSkyTex = new Vector4[BATCHSIZE];
            planetEffect.SetValue(planetTextureHandle, planetTexture);

            // The planet is placed at the origin scaled by 8, whatever its position on the
            // starmap.
            worldMatrices[0] = Matrix.Scaling(8, 8, 8);
            skyColorSkyTex[0] = new Vector4(skyColors[planet.Type].R, skyColors[planet.Type].G, skyColors[planet.Type].B, skyColors[planet.Type].A);
            // Light direction is fixed at (0, 0, -1) instead of coming from the sun; w holds the
            // planet type as in the batched path.
            lightDirectionPlanetTex[0] = new Vector4(0, 0, -1, planet.Type);

            planetEffect.SetValue(worldHandle, worldMatrices);
            planetEffect.SetValue(skyHandle, skyColorSkyTex);
            planetEffect.SetValue(lightDirectionPlanetTexHandle, lightDirectionPlanetTex);
            planetEffect.Begin(0);
            planetEffect.BeginPass(0);
            // Draws from the high-poly mesh's own buffers rather than the instanced vBuffer and
            // iBuffer.
            highPolyPlanetMesh.DrawSubset(0);
            planetEffect.EndPass();
            planetEffect.End();

            device.RenderState.FogEnable = false;
            // Both fog and alpha blending are left off for the renders that follow.
            device.RenderState.AlphaBlendEnable = false;

        }
        private void SetRenderStates(Device device, ICamera camera)
        {
            // Example: a TotalTime of 2 sends -10 to the effect's time parameter.
            planetEffect.SetValue(timeHandle, -totaltTime * 5);
            planetEffect.SetValue(vpHandle, camera.ViewProjection);
            // enable fog and specify fog parameters (restore fog to linear)
            device.RenderState.FogEnable = true;
            // Linear black fog from 2500 to 3500 units, set on both table and vertex fog modes.
            device.RenderState.FogStart = 2500.0f;
            device.RenderState.FogEnd = 3500.0f;
            device.RenderState.FogTableMode = FogMode.Linear;
            device.RenderState.FogVertexMode = FogMode.Linear;
            device.RenderState.FogColorValue = new ColorValue(0, 0, 0, 0).ToArgb();
            //set the clouds texture
            planetEffect.SetValue(skyTextureHandle, skyTexture);
        }

        public void NewRender(Device device)
        {
        }


        /// <summary>
        /// Load your graphics content. If loadAllContent is true, you should
        /// load content from both ResourceManagementMode pools. Otherwise, just
        /// load ManagementMode.Manual content.
        /// </summary>
        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: PlanetRenderer - Start");
            // On a full load the tier is chosen by MaxVertexShaderConstants: up to 96 gives
            // BATCHSIZE 2, the low effect and sphere.X; up to 256 gives 8 with the medium effect;
            // anything higher gives 10 with the high effect, both using smallPlanet.X. Example:
            // exactly 256 constants selects 8 and the medium effect. Otherwise only the existing
            // effect is reset, so a full load must have happened earlier.
            if (loadAllContent)
            {
                //MaxVertexShaderConstants
                if (modInitiate.MaxVertexShaderConstants <= 96)
                {
                    BATCHSIZE = 2;
                    planetMesh = modBattleVars.dxResources.GetMesh(ResourceGroup.SystemView, "sphere.X");
                    planetEffect = Effect.FromFile(device, @"Content\shaders\planetMaterialInstancedLow.fx", null, null, ShaderFlags.None, null);
                }
                else if (modInitiate.MaxVertexShaderConstants <= 256)
                {
                    BATCHSIZE = 8;
                    planetMesh = modBattleVars.dxResources.GetMesh(ResourceGroup.SystemView, "smallPlanet.X");
                    planetEffect = Effect.FromFile(device, @"Content\shaders\planetMaterialInstancedMedium.fx", null, null, ShaderFlags.None, null);
                }
                else
                {
                    BATCHSIZE = 10;
                    planetMesh = modBattleVars.dxResources.GetMesh(ResourceGroup.SystemView, "smallPlanet.X");
                    planetEffect = Effect.FromFile(device, @"Content\shaders\planetMaterialInstancedHigh.fx", null, null, ShaderFlags.None, null);
                }
                planetTexture = modBattleVars.dxResources.GetTexture(ResourceGroup.SystemView, "Planets.dds");
                skyColors = InitializePlanetColors(true);
                skyTexture = modBattleVars.dxResources.GetTexture(ResourceGroup.SystemView, "Clouds.dds");
                // In the medium and high tiers this is the same mesh file as planetMesh; in the
                // low tier it differs from the batched sphere.
                highPolyPlanetMesh = modBattleVars.dxResources.GetMesh(ResourceGroup.SystemView, "smallPlanet.X");

                // Parameter and technique lookups are by name, so these strings must match names
                // declared in every one of the three effect files.
                worldHandle = planetEffect.GetParameter(null, "worldMatrices");
                vpHandle = planetEffect.GetParameter(null, "viewProj");
                lightDirectionPlanetTexHandle = planetEffect.GetParameter(null, "lightDirPlanetTex");
                lightColorHandle = planetEffect.GetParameter(null, "lightColor");
                ligthAmbientHandle = planetEffect.GetParameter(null, "lightAmbient");
                planetTextureHandle = planetEffect.GetParameter(null, "planetTexture");
                skyTextureHandle = planetEffect.GetParameter(null, "skyTexture");
                timeHandle = planetEffect.GetParameter(null, "time");
                skyHandle = planetEffect.GetParameter(null, "skyColorSkyTex");

                instancedTech = planetEffect.GetTechnique("PlanetShaderInstanced");
                singleTech = planetEffect.GetTechnique("PlanetShaderSingle");

                // Must run after BATCHSIZE and planetMesh are set, since both buffer sizes and
                // their contents come from them.
                FillBuffers(device);
            }
            else
            {
                //reset the effect
                planetEffect.OnResetDevice();
            }
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: PlanetRenderer - Done");
        }
        /// <summary>
        /// Copies the source mesh BATCHSIZE times into one vertex buffer and one index buffer,
        /// tagging each copy's vertices with its copy number and shifting each copy's indices past
        /// the previous copies' vertices.
        /// </summary>
        private void FillBuffers(Device device)
        {
            vDecl = new VertexDeclaration(device, InstancePlanet.Declaration);
            // Both buffers use the managed pool, which is why a device loss only needs the effect
            // to release and reset its resources.
            vBuffer = new VertexBuffer(typeof(InstancePlanet), BATCHSIZE * planetMesh.NumberVertices, device, Usage.WriteOnly, InstancePlanet.Format, Pool.Managed);
            iBuffer = new IndexBuffer(typeof(short), BATCHSIZE * planetMesh.NumberFaces * 3, device, Usage.WriteOnly, Pool.Managed);
            // Get smallPlanet vertices
            CustomVertex.PositionNormalTextured[] tmpVertices = (CustomVertex.PositionNormalTextured[])planetMesh.VertexBuffer.Lock(0, typeof(CustomVertex.PositionNormalTextured), LockFlags.ReadOnly, planetMesh.NumberVertices);
            InstancePlanet[] vertexData = new InstancePlanet[BATCHSIZE * tmpVertices.Length];
            for (int i = 0; i < BATCHSIZE; i++)
            {
                for (int v = 0; v < tmpVertices.Length; v++)
                {
                    int offset = i * tmpVertices.Length + v;
                    // The copy number i becomes the vertex's Instance value, which identifies
                    // which slot of the effect arrays that copy belongs to.
                    vertexData[offset] = new InstancePlanet(tmpVertices[v], i);
                }
            }
            vBuffer.SetData(vertexData, 0, LockFlags.None);
            vBuffer.Unlock();
            // unlock source mesh vertex buffer
            planetMesh.VertexBuffer.Unlock();

            // Get smallPlanet indices
            short[] tmpIndices = (short[])planetMesh.IndexBuffer.Lock(0, typeof(short), LockFlags.ReadOnly, planetMesh.NumberFaces * 3);
            short[] indexData = new short[BATCHSIZE * tmpIndices.Length];
            for (int i = 0; i < BATCHSIZE; i++)
            {
                for (int idx = 0; idx < tmpIndices.Length; idx++)
                {
                    int offset = i * tmpIndices.Length + idx;
                    // Each copy's indices are offset by its copy number times the vertex count.
                    // Example: with 100 vertices per mesh, index 5 of copy 2 becomes 205. Indices
                    // are 16-bit, so BATCHSIZE times the vertex count must stay at or below 32767
                    // for the cast to keep the value.
                    indexData[offset] = (short)((int)tmpIndices[idx] + i * (tmpVertices.Length));
                }
            }
            iBuffer.SetData(indexData, 0, LockFlags.None);
            iBuffer.Unlock();
            // unlock source mesh index buffer
            planetMesh.IndexBuffer.Unlock();
        }
        /// <summary>
        /// Builds two 16-entry tables indexed by planet type and returns the sky table when the
        /// flag is true, otherwise the planet table. Every sky colour is white; only its alpha, 0
        /// or 255, varies by type.
        /// </summary>
        public static Colour[] InitializePlanetColors(bool returnTypeSkyColors)
        {
            Colour[] planetColors = new Colour[16];
            Colour[] skyColors = new Colour[16];
            planetColors[0] = new Colour(190, 204, 206);
            skyColors[0] = new Colour(255, 255, 255, 0);

            planetColors[1] = new Colour(248, 232, 206);
            skyColors[1] = new Colour(255, 255, 255, 0);
            planetColors[2] = new Colour(196, 78, 53);
            skyColors[2] = new Colour(255, 255, 255, 255);
            planetColors[3] = new Colour(209, 209, 209);
            skyColors[3] = new Colour(255, 255, 255, 0);
            planetColors[4] = new Colour(146, 205, 255);
            skyColors[4] = new Colour(255, 255, 255, 0);
            planetColors[5] = new Colour(146, 205, 255);
            skyColors[5] = new Colour(255, 255, 255, 255);
            planetColors[6] = new Colour(246, 218, 176);
            skyColors[6] = new Colour(255, 255, 255, 0);
            planetColors[7] = new Colour(198, 230, 241);
            skyColors[7] = new Colour(255, 255, 255, 255);
            planetColors[8] = new Colour(251, 223, 141);
            skyColors[8] = new Colour(255, 255, 255, 0);
            planetColors[9] = new Colour(239, 243, 245);
            skyColors[9] = new Colour(255, 255, 255, 0);
            planetColors[10] = new Colour(103, 30, 18);
            skyColors[10] = new Colour(255, 255, 255, 0);
            planetColors[11] = new Colour(103, 30, 18);
            skyColors[11] = new Colour(255, 255, 255, 255);
            planetColors[12] = new Colour(146, 205, 255);
            skyColors[12] = new Colour(255, 255, 255, 255);
            planetColors[13] = new Colour(223, 224, 231);
            skyColors[13] = new Colour(255, 255, 255, 0);
            planetColors[14] = new Colour(247, 248, 255);
            skyColors[14] = new Colour(255, 255, 255, 0);
            planetColors[15] = new Colour(247, 248, 255);
            skyColors[15] = new Colour(255, 255, 255, 0);

            if (returnTypeSkyColors)
                return skyColors;
            return planetColors;
        }
        /// <summary>
        /// UnLoad your graphics content. If unloadAllContent is true, you should
        /// unload content from both ResourceManagementMode pools. Otherwise, just
        /// unload ManagementMode.Manual content. Manual content will get Disposed
        /// by the GraphicsDevice during a Reset.
        /// </summary>
        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            // A full unload disposes the buffers, the declaration and the effect, and any
            // exception from disposing the effect is ignored; otherwise only the effect's
            // OnLostDevice runs, keeping the managed buffers for the reset that
            // LoadGraphicsContent handles.
            if (unloadAllContent)
            {
                // unload all content
                vBuffer.Dispose();
                iBuffer.Dispose();
                vDecl.Dispose();
                try
                {
                    planetEffect.Dispose();
                }
                catch (Exception)
                {
                }
            }
            else
            {
                //some resources need to be disposed at OnLostDevice anyway
                planetEffect.OnLostDevice();
            }
        }
        #endregion
    }
}
