/*
 * Draws a floating health bar over every living ship-type unit in the battle view. Update rebuilds
 * a vertex array of two textured quads per ship and uploads it to a dynamic vertex buffer, and
 * Render draws that array through an effect with alpha blending and no depth writes. Render needs
 * LoadGraphicsContent to have created the effect, buffers, declaration and texture first, and
 * UnloadGraphicsContent releases them. The flag passed to both load and unload separates a full
 * load from a device reset, where only the default-pool vertex buffer is rebuilt and the effect is
 * told the device was lost or reset.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace LostEmpire.Battleview
{
    internal class HealthBarRenderer
    {
        private Effect effect;
        private EffectHandle viewHandle;
        private EffectHandle projectionHandle;
        private EffectHandle textureHandle;

        private Texture texture;
        private ICamera camera;

        private VertexDeclaration vDecl;
        private VertexBuffer vBuffer;
        private IndexBuffer iBuffer;

        private Device device;

        /// <summary>
        /// CPU copy of the current bars, rebuilt by Update; its length also sets the vertex and
        /// triangle counts in Render. Null until the first Update.
        /// </summary>
        private HealthBarVertex[] verts;
        private string texturePath;

        /// <summary>
        /// Capacity used to size the vertex buffer (eight vertices per bar, so 4000 vertices) and
        /// the index buffer (six indices per quad, covering 500 quads).
        /// </summary>
        private int barAmount = 500;

        // a struct to more easily keep track of our vertex data.
        struct HealthBarVertex
        {
            /// <summary>
            /// Layout seen by the effect: position at byte 0, the (u, v) pair as texture coordinate
            /// 0 at byte 12, the corner offset pair as texture coordinate 1 at byte 20, and the
            /// colour at byte 28. The struct fields are declared in the same order so the bytes
            /// line up.
            /// </summary>
            public static readonly VertexElement[] Elements = new VertexElement[]
        {
            new VertexElement(0,0,DeclarationType.Float3,DeclarationMethod.Default, DeclarationUsage.Position,0),
            new VertexElement(0,12,DeclarationType.Float2,DeclarationMethod.Default,DeclarationUsage.TextureCoordinate,0),
            new VertexElement(0,20,DeclarationType.Float2,DeclarationMethod.Default,DeclarationUsage.TextureCoordinate,1),
            new VertexElement(0,28,DeclarationType.Color,DeclarationMethod.Default,DeclarationUsage.Color,0),
            VertexElement.VertexDeclarationEnd
            };

            /// <summary>
            /// Bytes per vertex: 12 for position, 8 for each coordinate pair, and 4 for the colour
            /// element.
            /// </summary>
            public const int StrideSize = 32;

            private Vector3 position;
            private float u, v;
            private float offsetX, offsetY;
            private NewStarmapStuff.Colour color;            

            public HealthBarVertex(Vector3 position, float u, float v, float offsetX, float offsetY,NewStarmapStuff.Colour color)
            {
                this.position = position;
                this.u = u;
                this.v = v;

                this.offsetX = offsetX;
                this.offsetY = offsetY;

                this.color = color;
            }
            /// <summary>
            /// Used only when creating the vertex buffer; drawing goes through vDecl, which is what
            /// describes both texture coordinate sets.
            /// </summary>
            public const VertexFormats Format = VertexFormats.Position | VertexFormats.Texture1 | VertexFormats.Diffuse;
        }



        public HealthBarRenderer(ICamera camera, string texturePath)
        {
            this.camera = camera;
            this.texturePath = texturePath;
        }

        /// <summary>
        /// Reallocates verts on every call rather than reusing it, so a shrinking fleet never
        /// leaves stale bars in the array.
        /// </summary>
        public void Update(List<RenderableShip> ships)
        {
            //Make a list of draw objects
            List<RenderableShip> shipsToRender = new List<RenderableShip>();
            foreach (RenderableShip ship in ships)
            {
                // Only living units of ShipType.Ship get a bar; all others are dropped before the
                // array is sized.
                if (ship.Alive && ship.ShipType == BattleShip.ShipType.Ship)
                {
                    shipsToRender.Add(ship);
                }
            }

            int index = 0;

            // Two quads of four vertices per ship: 3 ships give 24 vertices.
            this.verts = new HealthBarVertex[shipsToRender.Count * 4 * 2];

            // The camera's up direction in world space, so the bar sits above the ship on screen
            // whichever way the camera is turned.
            Vector3 upVector = Vector3.TransformNormal(new Vector3(0, 1, 0), this.camera.ViewInverse);

            foreach (RenderableShip ship in shipsToRender)
            {
                // Each bar is raised by the ship's Size along that up vector and given a
                // half-width of 0.75 × Size; BuildBar returns the next free slot, 8 further on per
                // ship.
                index=this.BuildBar(index, ship.Position + upVector*ship.Size, ship.HitPoints / ship.Info.HitPoints, ship.Size * 0.75f, 0.002f);
            }

            this.FillVertexBuffer(this.verts);
        }


        public void Render()
        {
            // Skips drawing when Update has not run yet or found no ships to label.
            if (this.verts != null && this.verts.Length > 0)
            {
                // Camera matrices and texture are pushed on every call, so camera movement between
                // frames is picked up.
                this.effect.SetValue(this.viewHandle, this.camera.View);
                this.effect.SetValue(this.projectionHandle, this.camera.Projection);
                this.effect.SetValue(this.textureHandle, this.texture);

                this.device.SetStreamSource(0, this.vBuffer, 0);
                this.device.Indices = this.iBuffer;
                this.device.VertexDeclaration = this.vDecl;

                // Depth writing is set true here and false again below; the later value is the one
                // in force for the draw, so bars are depth-tested against ships but write no
                // depth.
                this.device.RenderState.ZBufferWriteEnable = true;

                // Alpha-blending render states
                this.device.RenderState.AlphaBlendEnable = true;
                this.device.RenderState.AlphaTestEnable = true;
                this.device.RenderState.ZBufferEnable = true;


                // Alpha blending: result = source × source alpha + destination × (1 − source
                // alpha).
                this.device.RenderState.SourceBlend = Blend.SourceAlpha;
                this.device.RenderState.BlendOperation = BlendOperation.Add;
                this.device.RenderState.DestinationBlend = Blend.InvSourceAlpha;

                this.device.RenderState.ZBufferWriteEnable = false;
                // Triangles that come out counter-clockwise are culled; this mode is not put back
                // after drawing.
                this.device.RenderState.CullMode = Cull.CounterClockwise;
                this.device.RenderState.AlphaTestEnable = true;



                this.effect.Begin(FX.None);
                this.effect.BeginPass(0);

                // Vertex count is verts.Length and the triangle count half of it, two triangles
                // per four-vertex quad: 24 vertices give 12 triangles, read quad by quad through
                // the index pattern from BuildIndicies.
                this.device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, this.verts.Length, 0, this.verts.Length / 2);
                this.effect.EndPass();
                this.effect.End();

                // Restore some render states
                this.device.RenderState.AlphaBlendEnable = false;
                // Only blending, depth write, alpha test and depth test are reset here; cull mode
                // and blend factors stay as set above.
                this.device.RenderState.ZBufferWriteEnable = true;
                this.device.RenderState.AlphaTestEnable = false;
                this.device.RenderState.ZBufferEnable = true;
            }
        }
          

        /// <summary>
        /// With loadAllContent false this is the device-reset path: only the vertex buffer, which
        /// lives in Pool.Default and does not survive a reset, is recreated and the effect is told
        /// to reset, so an earlier full load must have created the effect.
        /// </summary>
        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            this.device = device;
            //We always have to create our vertex buffer

            this.vBuffer = new VertexBuffer(typeof(HealthBarVertex), this.barAmount * 4 * 2,
                device, Usage.WriteOnly, HealthBarVertex.Format, Pool.Default);

            if (loadAllContent)
            {
                // Load the health bar effect.
                this.effect = Effect.FromFile(device,"Content\\Battleview\\Shaders\\HealthBar.fx", null, null, ShaderFlags.None, null);
                // Parameter handles are looked up once here and reused by every Render.
                this.viewHandle = this.effect.GetParameter(null, "view");
                this.projectionHandle = this.effect.GetParameter(null, "projection");
                this.textureHandle = this.effect.GetParameter(null, "diffuseTexture");

                this.vDecl = new VertexDeclaration(device, HealthBarVertex.Elements);

                this.texture = TextureLoader.FromFile(device, this.texturePath);

                // The index pattern never changes, so it is built once into a managed-pool buffer
                // that survives device resets.
                BuildIndicies(device);
            }
            else
            {
                this.effect.OnResetDevice();
            }
        }

        /// <summary>
        /// Mirrors LoadGraphicsContent: a full unload frees the index buffer, declaration and
        /// effect, a partial one only tells the effect the device is lost. The vertex buffer is
        /// disposed in both cases because every load recreates it.
        /// </summary>
        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            if (unloadAllContent)
            {
                iBuffer.Dispose();
                vDecl.Dispose();
                try
                {
                    // Any exception from disposing the effect is swallowed, so the vertex buffer
                    // below is still released.
                    effect.Dispose();
                }
                catch (Exception)
                {
                    
                    //this usually means it was disposed...???
                }
            }
            else
            {
                effect.OnLostDevice();
            }
            this.vBuffer.Dispose();
        }

        /// <summary>
        /// Writes two quads at index, all eight vertices sharing one anchor position: a white
        /// background across the full width using the top half of the texture (v 0 to 0.5), then a
        /// coloured fill using the bottom half (v 0.5 to 1) whose right edge and right-hand u both
        /// follow percent. Returns index + 8.
        /// </summary>
        private int BuildBar(int index, Vector3 position,float percent,float width,float height)
        {

            // z 0
            //   1 2     height
            //
            // 3 4
            //   5 6  -height
            //
            //   -width k   width
            NewStarmapStuff.Colour col = new NewStarmapStuff.Colour(255, 255, 255);
            // Corners go top-left, top-right, bottom-right, bottom-left, the order the 0-1-2 /
            // 0-2-3 index pattern expects; only the offset pair differs between them.
            this.verts[index] = new HealthBarVertex(position, 0, 0, -width, height,col);
            this.verts[index + 1] = new HealthBarVertex(position, 1, 0, width,height,col);
            this.verts[index + 2] = new HealthBarVertex(position, 1,0.5f, width, -height,col);
            this.verts[index + 3] = new HealthBarVertex(position, 0,0.5f, -width, -height,col);

            index += 4;

            

            // Pure red below 25%, otherwise a red-to-green blend rescaled over the range 0.25 to
            // 1.
            if (percent < 0.25f)
            {
                col = new NewStarmapStuff.Colour(255, 0, 0);
            }
            else
            {
                //Lerp Red and Green
                float parametric = (percent - 0.25f) / 0.75f;
                // Example: percent 0.625 gives parametric 0.5 and colour (127, 127, 0); percent 1
                // gives (0, 255, 0); percent 0.25 gives (255, 0, 0).
                col = new NewStarmapStuff.Colour((byte)(255 - 255*parametric), (byte)(parametric * 255), 0);
            }

            this.verts[index] = new HealthBarVertex(position, 0, 0.5f, -width, height,col);
            // Right edge at -width + 2·width·percent: with width 3 and percent 0.5 it lands at 0,
            // the bar's centre, and u is 0.5, so the fill texture is cropped rather than
            // stretched.
            this.verts[index + 1] = new HealthBarVertex(position, percent, 0.5f, -width + width * 2 * percent, height, col);
            this.verts[index + 2] = new HealthBarVertex(position, percent, 1,-width+width*2*percent, -height, col);
            this.verts[index + 3] = new HealthBarVertex(position, 0, 1, -width, -height, col);
            
            index += 4;

            return index;
        }

        private void FillVertexBuffer(HealthBarVertex[] verts)
        {
            // When no vertex buffer has been loaded yet, the array is still built but nothing is
            // uploaded.
            if (this.vBuffer != null)
            {
                // Discard replaces the whole buffer each frame. An empty array still leaves verts
                // non-null, so Render also checks for a zero length before drawing.
                this.vBuffer.SetData(verts, 0, LockFlags.Discard);
            }
        }

        /// <summary>
        /// Fills indices for barAmount quads, each split into triangles (0,1,2) and (0,2,3)
        /// relative to its first vertex; quad k starts at vertex 4k, so the largest index, 1999,
        /// fits in a short.
        /// </summary>
        private void BuildIndicies(Device device)
        {
            // Create indices
            short[] indices = new short[this.barAmount * 6];

            short index = 0;
            for (short i = 0; i < indices.Length; i += 6)
            {
                indices[i] = index;
                indices[i + 1] = (short)(index + 1);
                indices[i + 2] = (short)(index + 2);

                indices[i + 3] = index;
                indices[i + 4] = (short)(index + 2);
                indices[i + 5] = (short)(index + 3);

                index += 4;
            }

            // Create index buffer
            this.iBuffer = new IndexBuffer(device, 2 * indices.Length,
                Usage.WriteOnly, Pool.Managed, true);
            // The buffer was sized at two bytes per index with 16-bit indices selected, and is
            // filled once, right after creation.
            iBuffer.SetData(indices, 0, LockFlags.NoOverwrite);
        }
    }



}
