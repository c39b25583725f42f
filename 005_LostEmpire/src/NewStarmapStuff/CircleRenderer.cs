/*
 * Draws range circles on the starmap as textured rings in the X/Z plane. Ring pixels that fall
 * inside any circle's disc are masked out through the stencil buffer. LoadGraphicsContent(device,
 * true) must run before Render; it builds a unit disc fan and a ring strip, then loads the effect
 * with its parameter handles, texture and two techniques. Render makes two passes over the same
 * list: the first raises stencil values under each disc while leaving the colour buffer unchanged,
 * and the second draws rings only where the stencil is still zero. UnloadGraphicsContent frees
 * these resources, or on a device loss only forwards it to the effect.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace LostEmpire.NewStarmapStuff
{
    class CircleRenderer
    {
        /// <summary>
        /// Segment count of the stencil disc fan: 61 vertices (the centre plus 60 rim points, one
        /// every 6 degrees) making 60 triangles.
        /// </summary>
        private const int STENCILNUMPOINTS = 60;
        /// <summary>
        /// Triangle count of the ring strip, which has 90 segments of two triangles each and 182
        /// vertices. It is also the length of the stencil index array, which equals 3 *
        /// STENCILNUMPOINTS only while this stays 180, so changing either constant alone breaks
        /// BuildStencilCircle.
        /// </summary>
        private const int BUFFEDNUMPOINTS = 180;

        #region Private Variables

        /// <summary>
        /// Loaded in LoadGraphicsContent; every handle below is read from it, so they hold nothing
        /// until a full load.
        /// </summary>
        private Effect effect;
        private EffectHandle circleTechnique;
        private EffectHandle stencilTechnique;
        private EffectHandle viewProjectionHandle;
        private EffectHandle worldHandle;
        private EffectHandle circleRadiusHandle;
        private EffectHandle circleColorHandle;
        private EffectHandle circleTextureHandle;
        /// <summary>
        /// Obtained from dxResources rather than created here, so UnloadGraphicsContent does not
        /// dispose it.
        /// </summary>
        private Texture circleTexture;

        private VertexBuffer circlevBuffer;         // Vertex buffer containing the wireframe
        private VertexBuffer stencilvBuffer;        // Vertex buffer that is used for stenciling
        private IndexBuffer stenciliBuffer;         // Index buffer that is used for stenciling

        VertexDeclaration circleVDecl;
        VertexDeclaration stencilVDecl;

        /// <summary>
        /// Set only by the constructor and sent to the shader once per Render, shared by all
        /// circles.
        /// </summary>
        private Vector4 circleColor;

        ICamera camera;

        #endregion

        #region VertexTypes

        struct CircleVertex
        {
            /// <summary>
            /// 12 bytes of position, 8 of UV and 12 of direction give 32, matching the offsets 0,
            /// 12 and 20 in Elements.
            /// </summary>
            public const int StrideSize = 32;
            public const VertexFormats Format = VertexFormats.Position | VertexFormats.Texture1;
            /// <summary>
            /// The direction field reaches the shader as a second texture coordinate set (usage
            /// index 1).
            /// </summary>
            readonly static public VertexElement[] Elements = new VertexElement[]
			{
				new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
				new VertexElement(0, 12, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
                new VertexElement(0, 20, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 1),
				VertexElement.VertexDeclarationEnd
			};

            Vector3 position;
            Vector2 texCoords;
            Vector3 direction;

            public CircleVertex(float x, float y, float z, float u, float v)
            {
                position = new Vector3(x, y, z);
                // Radial unit vector in the X/Z plane, since y is 0 on every ring vertex; inner is
                // 0.01, so no vertex sits at the origin.
                direction = Vector3.Normalize(position);
                texCoords = new Vector2(u, v);
            }
        }
        struct StencilVertex
        {
            public const int StrideSize = 12;
            public const VertexFormats Format = VertexFormats.Position;

            readonly static public VertexElement[] Elements = new VertexElement[]
			{
				new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
				VertexElement.VertexDeclarationEnd
			};

            Vector3 position;

            public StencilVertex(float x, float y, float z)
            {
                position = new Vector3(x, y, z);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Only stores references; no device resources exist until LoadGraphicsContent(device,
        /// true).
        /// </summary>
        public CircleRenderer(ICamera camera, Vector4 color)
        {
            this.camera = camera;
            circleColor = color;
        }

        #endregion

        /// <summary>
        /// This function Renders the circleShape to the screen.
        /// </summary>
        /// <param name="circles">A array of circles</param>
        /// <param name="device">The device to draw to</param>
        public void Render(Device device, List<RangeCircle> circles)
        {
            // Initialize renderstates appropiate for circle rendering.
            device.RenderState.CullMode = Cull.None;
            device.RenderState.AlphaBlendEnable = true;
            device.RenderState.AlphaTestEnable = false;

            effect.SetValue(viewProjectionHandle, camera.ViewProjection);

            // This section writes a disc shape to the stencil buffer. The fans are later masked by this shape.
            device.Indices = stenciliBuffer;
            effect.SetValue(circleTextureHandle, circleTexture);
            // Depth writes stay off for both passes, so neither the discs nor the translucent
            // rings occlude later geometry; they are turned back on at the end.
            device.RenderState.ZBufferWriteEnable = false;

            // Only the translation entries M41 and M43 change per circle, and the rest stays
            // identity, so a circle's X and Y map to world X and Z with no rotation or scale.
            Matrix worldMatrix = Matrix.Identity;

            device.RenderState.StencilEnable = true;
            // Zero/One blending leaves the colour buffer as it was, so this pass writes only
            // stencil values.
            device.RenderState.SourceBlend = Blend.Zero;
            device.RenderState.DestinationBlend = Blend.One;
            device.RenderState.StencilFunction = Compare.Always;
            // Each disc adds 1 to every pixel it covers, so two overlapping discs leave 2 there;
            // any nonzero value means inside some disc.
            device.RenderState.StencilPass = StencilOperation.Increment;
            effect.Technique = stencilTechnique;

            device.SetStreamSource(0, stencilvBuffer, 0);
            device.VertexDeclaration = stencilVDecl;

            foreach (RangeCircle rc in circles)
            {
                effect.SetValue(circleRadiusHandle, rc.Radius);

                worldMatrix.M41 = rc.X;
                worldMatrix.M43 = rc.Y;

                effect.SetValue(worldHandle, worldMatrix);
                effect.CommitChanges();
                effect.Begin(0);
                effect.BeginPass(0);

                // Uses all 61 fan vertices and draws 60 triangles from index 0.
                device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, STENCILNUMPOINTS + 1, 0, STENCILNUMPOINTS);

                effect.EndPass();
                effect.End();
            }

            // Rings pass only where the stencil is 0, i.e. outside every disc from the first loop,
            // provided the buffer held 0 on entry, since this method does not clear it.
            device.RenderState.StencilFunction = Compare.Equal;
            device.RenderState.StencilPass = StencilOperation.Keep;
            device.RenderState.ReferenceStencil = 0;
            device.RenderState.StencilFail = StencilOperation.Keep;
            device.RenderState.SourceBlend = Blend.SourceAlpha;
            device.RenderState.DestinationBlend = Blend.InvSourceAlpha;
            device.RenderState.BlendOperation = BlendOperation.Add;
            effect.Technique = circleTechnique;
            effect.SetValue(circleColorHandle, circleColor);
            device.VertexDeclaration = circleVDecl;

            device.SetStreamSource(0, circlevBuffer, 0);
            // Same order and the same translation as the stencil loop, so each ring is centred on
            // its own disc.
            foreach (RangeCircle rc in circles)
            {
                effect.SetValue(circleRadiusHandle, rc.Radius);

                worldMatrix.M41 = rc.X;
                worldMatrix.M43 = rc.Y;

                effect.SetValue(worldHandle, worldMatrix);
                effect.CommitChanges();
                effect.Begin(0);
                effect.BeginPass(0);

                effect.CommitChanges();

                // A strip of 182 vertices yields 180 triangles.
                device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, BUFFEDNUMPOINTS);
                
                effect.EndPass();
                effect.End();

            }

            // Restores culling, stencil enable, alpha blend enable and depth writes; the blend
            // factors and the stencil function, operations and reference keep the values set
            // above.
            device.RenderState.CullMode = Cull.CounterClockwise;
            device.RenderState.StencilEnable = false;
            device.RenderState.AlphaBlendEnable = false;
            device.RenderState.ZBufferWriteEnable = true;
        }

        #region ResourceManagement

        /// <summary>
        /// Loads graphics content.
        /// </summary>
        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: CircleRenderer - Start");

            // True creates everything; false follows a device reset, where only the effect needs
            // OnResetDevice because the buffers live in Pool.Managed, which Direct3D restores
            // itself.
            if (loadAllContent)
            {
                // Initialize buffers
                BuildCircle(device);
                BuildStencilCircle(device);

                // Get the effect
                effect = Effect.FromFile(device, @"Content\shaders\circleShader.fx", null, null, 0, null);

                // Get handles to stuff
                viewProjectionHandle = effect.GetParameter(null, "viewProjection");
                worldHandle = effect.GetParameter(null, "world");
                circleRadiusHandle = effect.GetParameter(null, "circleRadius");
                circleColorHandle = effect.GetParameter(null, "circleColor");
                circleTextureHandle = effect.GetParameter(null, "circleTexture");

                // Load texture
                circleTexture = modBattleVars.dxResources.GetTexture(ResourceGroup.Starmap, "CircleGreen.dds");

                // Get Techniques
                circleTechnique = effect.GetTechnique("textured");
                stencilTechnique = effect.GetTechnique("stencil");
            }
            else
            {
                // Needs an earlier full load, otherwise effect is null.
                effect.OnResetDevice();
            }

            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: CircleRenderer - Done");
        }

        /// <summary>
        /// Unloads graphics content.
        /// </summary> 
        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            if (unloadAllContent)
            {
                circlevBuffer.Dispose();
                stenciliBuffer.Dispose();
                stencilvBuffer.Dispose();
                stencilVDecl.Dispose();
                circleVDecl.Dispose();

                // An exception from disposing the effect is swallowed, so the unload still
                // completes.
                try
                {
                    effect.Dispose();
                }
                catch (Exception) { }
            }
            else
            {
                // Releases the effect's device-dependent state before a reset; paired with
                // OnResetDevice.
                effect.OnLostDevice();
            }
        }

        #endregion

        /// <summary>
        /// This function builds the vertex buffer. It consists of 180 triangles in such a way that each triangle defines a
        /// nice cone shaped segment in 3d space.
        /// </summary>
        /// <param name="device">The device to draw to</param>
        private void BuildCircle(Device device)
        {
            // 182 vertices: 90 inner/outer pairs plus one closing pair.
            CircleVertex[] cVertices = new CircleVertex[BUFFEDNUMPOINTS + 2];      // Temporary vertex array
            int loop;
            circlevBuffer = new VertexBuffer(typeof(CircleVertex), BUFFEDNUMPOINTS + 2, device, Usage.WriteOnly, CircleVertex.Format, Pool.Managed);
            float angle = 0;

            float angleIncrement = 0;

            float actualX = 0;
            float actualY = 0;
            float lowerRailX = 0;
            float lowerRailY = 0;

            // The ring spans radius 0.01 to 4 in model units.
            float width = 4;
            float inner = 0.01f;

            int counter = 0;

            // 2π/90 gives 4 degrees per segment; the 90 must equal BUFFEDNUMPOINTS / 2 for the
            // ring to close.
            angleIncrement = ((2.0f * Geometry.PIf) / ((float)90));// precalc this here

            // Build all the vertices
            for (loop = 0; loop < BUFFEDNUMPOINTS; loop += 2)
            {
                // loop steps by 2 and counter by 1, so loop 10 gives counter 5, an angle of 20
                // degrees, and vertices 10 (inner) and 11 (outer). The last pass is loop 178 at
                // 356 degrees.
                angle = counter * angleIncrement;

                actualX = (float)(inner * System.Math.Cos(angle));
                actualY = (float)(inner * System.Math.Sin(angle));

                // V is 0 on the inner edge and 1 on the outer edge; U is always 0.
                cVertices[loop] = new CircleVertex(actualX, 0.0f, actualY, 0.0f, 0);

                angle = counter * angleIncrement;
                lowerRailX = (float)(width * System.Math.Cos(angle));
                lowerRailY = (float)(width * System.Math.Sin(angle));

                cVertices[loop + 1] = new CircleVertex(lowerRailX, 0.0f, lowerRailY, 0, 1);

                counter++;
            }

            // put the last two additional vertices in (generate circle)
            cVertices[BUFFEDNUMPOINTS] = new CircleVertex(inner, 0, 0, 0, 0);
            // Repeats the angle-0 pair so the strip's last two triangles join 356 degrees back to
            // 0.
            cVertices[BUFFEDNUMPOINTS + 1] = new CircleVertex(width, 0, 0, 0, 1);

            circleVDecl = new VertexDeclaration(device, CircleVertex.Elements);

            circlevBuffer.SetData(cVertices, 0, LockFlags.NoOverwrite);
        }

        /// <summary>
        /// This function builds the vertex buffer. It consists of as many points as we want; these points
        /// form a circle and needs to be spanned into triangles via using an indexBuffer
        /// </summary>
        /// <param name="device">The device to draw to</param>
        private void BuildStencilCircle(Device device)
        {
            // Index 0 is the centre and indices 1 to 60 are the rim.
            StencilVertex[] sVerts = new StencilVertex[STENCILNUMPOINTS + 1];
            float anglestep = 0;
            float x1 = 0;
            float z1 = 0;
            float angle = 0;
            float radius = 0;

            anglestep = ((2.0f * Geometry.PIf) / ((float)STENCILNUMPOINTS));

            // Unit radius; Render passes each circle's size separately through circleRadius.
            radius = 1.0f;

            sVerts[0] = new StencilVertex(0, 0, 0);

            // Build all the vertices
            for (int i = 1; i <= STENCILNUMPOINTS; i++)
            {
                // i = 1 gives 6 degrees and i = 60 gives 360, so rim vertex 60 lies at the angle-0
                // position.
                angle = i * anglestep;
                x1 = (float)(radius * System.Math.Cos(angle));
                z1 = (float)(radius * System.Math.Sin(angle));

                sVerts[i] = new StencilVertex(x1, 0, z1);
            }

            // Creation of vertex buffer
            stencilvBuffer = new VertexBuffer(typeof(StencilVertex), STENCILNUMPOINTS + 1, device, Usage.WriteOnly, StencilVertex.Format, Pool.Managed);
            stencilvBuffer.SetData(sVerts, 0, LockFlags.NoOverwrite);

            // Build the indices
            short[] iStencil = new short[BUFFEDNUMPOINTS];

            int counter = 0;
            // index format = (0, i, i + 1)
            for (int i = 1; i < (STENCILNUMPOINTS); i++)
            {
                // Builds triangles (0,1,2) through (0,59,60), 59 in all, leaving counter at 177.
                iStencil[counter] = 0;
                iStencil[counter + 1] = Convert.ToInt16(i);
                iStencil[counter + 2] = Convert.ToInt16(i + 1);

                counter += 3;
            }

            // The 60th triangle (0,60,1) fills the 0-to-6 degree wedge and the last three slots,
            // 177 to 179.
            iStencil[counter] = 0;
            iStencil[counter + 1] = STENCILNUMPOINTS;
            iStencil[counter + 2] = 1;

            // Creation of index buffer
            stenciliBuffer = new IndexBuffer(device, BUFFEDNUMPOINTS * sizeof(short), Usage.WriteOnly, Pool.Managed, true);
            stenciliBuffer.SetData(iStencil, 0, LockFlags.NoOverwrite);

            stencilVDecl = new VertexDeclaration(device, StencilVertex.Elements);
        }
    }
}
