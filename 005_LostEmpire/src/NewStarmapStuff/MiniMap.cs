/*
 * Renders a top-down minimap of all star systems into an off-screen texture, with an outline of
 * the ground area the camera currently sees. LoadGraphicsContent creates the render target, the
 * shader, the buffers and a fixed quad index list. CreateStars then fills the vertex buffer with
 * one four-vertex quad per system. Render runs each frame but calls RenderMiniMap only when the
 * camera moved or a device reset set forceRender. RenderMiniMap draws into the texture and
 * restores the previous target. MapZoom and Position write to the shader, so the effect must be
 * loaded before either is set.
 */
using System;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using System.Windows.Forms;
using System.Drawing;
using LostEmpire.GameLogic;
using LostEmpire.NewStarmapStuff.CollisionDetection;

namespace LostEmpire.NewStarmapStuff
{
    internal class MiniMap
    {
        /// <summary>
        /// Number of quads used to size the static index list and the star vertex buffer.
        /// </summary>
        private const int maxQuads = 24000;

        private Effect effect;
        private Device device;

        private Texture texture;
        /// <summary>
        /// Default-pool render target that receives the minimap; RenderedTexture hands it out.
        /// </summary>
        private Texture renderTexture;
        /// <summary>
        /// Level 0 of renderTexture, bound as render target while the minimap is drawn.
        /// </summary>
        private Surface surface;
        private int textureWidth;
        private int textureHeight;

        private VertexBuffer vertexBuffer;
        private IndexBuffer indexBuffer;
        private VertexDeclaration vertexDeclaration;

        private VertexBuffer viewVertexBuffer;

        private MiniMapVertex[] starVertices;

        private ICamera camera;
        /// <summary>
        /// Camera world position from the previous Render call; comparing against it detects
        /// movement.
        /// </summary>
        private Vector3 lastPosition;

        private EffectHandle diffuseTechnique;
        private EffectHandle whiteTechnique;

        /// <summary>
        /// Set on unload so the next Render redraws even if the camera is still, because the
        /// recreated render target starts without the old picture.
        /// </summary>
        private bool forceRender;

        private float mapZoom;
        private float lastMapZoom;

        private Vector3 position;
        /// <summary>
        /// Stays false until the first RenderMiniMap, so setting MapZoom during loading, before
        /// starVertices exists, does not try to draw.
        /// </summary>
        private bool hasRendered;

        /// <summary>
        /// Shader parameter arrays for "Scales" and "Offset", refilled by MapZoom and Position.
        /// </summary>
        private float[] scales = new float[2];
        private float[] offset = new float[2];

        public MiniMap(int textureWidth, int textureHeight, ICamera camera)
        {
            this.textureWidth = textureWidth;
            this.textureHeight = textureHeight;
            this.camera = camera;
        }

        
        /// <summary>
        /// With loadAllContent true everything is created; with false, after a device reset, only
        /// the Default-pool target and surface are rebuilt, because Managed resources survive the
        /// reset, and the effect is told the device is back.
        /// </summary>
        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: Minimap - Start");

            this.device = device;


            renderTexture = new Texture(device, textureWidth, textureHeight, 1, Usage.RenderTarget, Format.X8R8G8B8, Pool.Default);
            surface = renderTexture.GetSurfaceLevel(0);

            if (loadAllContent)
            {
                effect = Effect.FromFile(device, @"Content\shaders\MiniMap.fx", null, null, 0, null);
                diffuseTechnique = effect.GetTechnique("TransformTechnique");
                whiteTechnique = effect.GetTechnique("TransformTechniqueWhite");

                vertexBuffer = new VertexBuffer(typeof(MiniMapVertex), maxQuads, device, Usage.None | Usage.WriteOnly, MiniMapVertex.Format, Pool.Managed);
                vertexDeclaration = new VertexDeclaration(device, MiniMapVertex.VertexElements);
                texture = TextureLoader.FromFile(device, @"Content\MiniMap\MiniMap.png");

                // Byte size: six 16-bit indices per quad, matching the sixteen-bit flag and the
                // short array below.
                indexBuffer = new IndexBuffer(device, maxQuads * 3 * 2 * 2, Usage.None | Usage.WriteOnly, Pool.Managed, true);

                short[] indices = new short[maxQuads * 6];
                int i = 0;
                int j = 0;
                // Each quad starting at vertex j gets triangles (j+2, j+1, j) and (j+3, j+2, j);
                // the second quad, j = 4, gives 6,5,4 and 7,6,4.
                for (int counter = 0; counter < maxQuads; counter++)
                {
                    indices[i] = (short)(j + 2);
                    indices[i + 1] = (short)(j + 1);
                    indices[i + 2] = (short)(j + 0);

                    indices[i + 3] = (short)(j + 3);
                    indices[i + 4] = (short)(j + 2);
                    indices[i + 5] = (short)(j + 0);

                    i += 6;
                    j += 4;
                }
                indexBuffer.SetData(indices, 0, LockFlags.NoOverwrite);

                viewVertexBuffer = new VertexBuffer(typeof(MiniMapVertex), 8, device, Usage.None | Usage.WriteOnly, MiniMapVertex.Format, Pool.Managed);

                // Initial zoom 0.6 gives both scales 0.0003; hasRendered is still false, so no
                // draw happens here.
                MapZoom = 0.6f;
            }
            else
            {
                effect.OnResetDevice();
            }
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: Minimap - Done");
        }

        /// <summary>
        /// Needs the full load to have run, since it writes into vertexBuffer, and must run before
        /// RenderMiniMap, which reads starVertices.Length. All four vertices of a quad share the
        /// system centre and carry their corner as a separate offset of plus or minus size, with
        /// UVs spanning 0 to 1.
        /// </summary>
        public void CreateStars(PlanetarySystem[] starList, Player currentPlayer)
        {
            starVertices = new MiniMapVertex[starList.Length * 4];
            int counter = 0;
            float size, x, y;
            Colour color;
            foreach (PlanetarySystem system in starList)
            {
                x = system.X;
                y = system.Y;
                size = 0.03f;
                // Only systems that are colonized and scanned by the current player show the
                // owner's colour and double size, 0.06 instead of 0.03; all others are white.
                if (system.IsColonized && system.Scanned[modInitiate.CurrentPlayerID])
                {
                    color = modInitiate.PlayerColors[system.Owner.Color];
                    size *= 2.0f;
                }
                else
                    color = new Colour(255, 255, 255, 255);

                starVertices[counter] = new MiniMapVertex(x, y, color, 0, 0, -size, size);
                starVertices[counter + 1] = new MiniMapVertex(x, y, color, 1, 0, size, size);
                starVertices[counter + 2] = new MiniMapVertex(x, y, color, 1, 1, size, -size);
                starVertices[counter + 3] = new MiniMapVertex(x, y, color, 0, 1, -size, -size);

                counter += 4;
            }
            // Discard replaces the whole buffer contents with the new star list.
            vertexBuffer.SetData(starVertices, 0, LockFlags.Discard);
        }


        /// <summary>
        /// The false path frees only the Default-pool target and surface and calls OnLostDevice,
        /// pairing with LoadGraphicsContent(device, false).
        /// </summary>
        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            if (!renderTexture.Disposed && renderTexture != null) renderTexture.Dispose();
            if (!surface.Disposed && surface != null) surface.Dispose();

            if (unloadAllContent)
            {
                vertexDeclaration.Dispose();
                if (!vertexBuffer.Disposed && vertexBuffer != null) vertexBuffer.Dispose();
                if (!viewVertexBuffer.Disposed && viewVertexBuffer != null) viewVertexBuffer.Dispose();
                if (!indexBuffer.Disposed && indexBuffer != null) indexBuffer.Dispose();
                if (!texture.Disposed && texture != null) texture.Dispose();
                try
                {
                    effect.Dispose();
                }
                catch (Exception) { }
            }
            else effect.OnLostDevice();

            // The render target is gone, so the next Render must redraw even without camera
            // movement.
            forceRender = true;
            
        }

           

        /// <summary>
        /// Zoom is clamped to 0.07..1.0 and becomes scale 0.0005 × zoom; setting 2.0 clamps to 1.0
        /// and gives 0.0005.
        /// </summary>
        public float MapZoom
        {
            get { return mapZoom; }
            set 
            {
                mapZoom = value;

                if (mapZoom < 0.07f) mapZoom = 0.07f;
                if (mapZoom > 1.0f) mapZoom = 1.0f;


                scales[0] = 0.0005f * mapZoom;
                scales[1] = 0.0005f * mapZoom;

                effect.SetValue(effect.GetParameter(null, "Scales"), scales);

                // Redraws at once only when the clamped value actually changed and a first render
                // has already happened.
                if (mapZoom != lastMapZoom && hasRendered) this.RenderMiniMap();

                lastMapZoom = mapZoom;
            }
        }

        /// <summary>
        /// Maps a minimap coordinate to a point on the y = 0 plane by dividing by the scale and
        /// adding the map position; at zoom 1, mx = 0.1 gives 200 + position.X.
        /// </summary>
        public Vector3 MiniMapClick(float mx, float my)
        {
            return new Vector3(mx / scales[0] + position.X, 0.0f, my / scales[1] + position.Z);
        }

        /// <summary>
        /// Only X and Z reach the shader offset; Y is kept but not used for drawing.
        /// </summary>
        public Vector3 Position
        {
            get { return position; }
            set 
            { 
                position = value;
                offset[0] = position.X;
                offset[1] = position.Z;
                effect.SetValue(effect.GetParameter(null, "Offset"), offset);
            }
        }


        /// <summary>
        /// Intersects the four frustum corner rays with the ground plane, turns the hits into a
        /// closed outline, then draws the star quads and the outline into renderTexture.
        /// </summary>
        public void RenderMiniMap()
        {
            hasRendered = true;
            // Up-facing normal with distance 0 describes the y = 0 plane that the stars lie on.
            PPlane worldPlane = new PPlane(new Vector3(0.0f, 1.0f, 0.0f), 0.0f);
            worldPlane.Normalize();

            Frustum frustum = new Frustum(camera.ViewProjection);
            Vector3[] vertices = new Vector3[4];
            Matrix viewProjection = camera.ViewProjection;


            Vector3? result;
            Ray ray = frustum.CalcCornerRay(viewProjection, Frustum.Corner.TopLeft);
            result = ray.Intersects(worldPlane);
            // A corner ray that misses the plane, for example one pointing above the horizon,
            // leaves that corner at the origin, since the array is freshly zeroed.
            if (result.HasValue) vertices[0] = result.Value;

            ray = frustum.CalcCornerRay(viewProjection, Frustum.Corner.TopRight);
            result = ray.Intersects(worldPlane);
            if (result.HasValue) vertices[1] = result.Value;

            ray = frustum.CalcCornerRay(viewProjection, Frustum.Corner.BottomRight);
            result = ray.Intersects(worldPlane);
            if (result.HasValue) vertices[2] = result.Value;

            ray = frustum.CalcCornerRay(viewProjection, Frustum.Corner.BottomLeft);
            result = ray.Intersects(worldPlane);
            if (result.HasValue) vertices[3] = result.Value;

            MiniMapVertex[] viewVertices = new MiniMapVertex[8]; // To be used to render the view brackets

            int j = 0;
            float x1, y1, x2, y2;
            Colour color;
            // Builds four line segments from corner i to i+1, wrapping from corner 3 back to 0;
            // world Z becomes the map's y.
            for(int i = 0; i < 4; i++)
            {
                x1 = vertices[i].X;
                y1 = vertices[i].Z;
                if (i == 3)
                {
                    x2 = vertices[0].X;
                    y2 = vertices[0].Z;
                }
                else
                {
                    x2 = vertices[i + 1].X;
                    y2 = vertices[i + 1].Z;
                }

                color = new Colour(255, 255, 255, 255);

                viewVertices[j] = new MiniMapVertex(x1, y1, color, 0f, 0f, 0f, 0f);
                viewVertices[j + 1] = new MiniMapVertex(x2, y2, color, 1f, 0f, 0f, 0f);

                j += 2;
            }
            viewVertexBuffer.SetData(viewVertices, 0, LockFlags.Discard);

            // Saves the current target so the main scene's target can be rebound afterwards.
            Surface oldRenderTarget = device.GetRenderTarget(0);
            device.SetRenderTarget(0, surface);

            device.Clear(ClearFlags.Target | ClearFlags.ZBuffer, Color.Black, 1.0f, 0);

                
            device.VertexDeclaration = vertexDeclaration;
            // Blending and alpha test are on for the textured star quads; depth testing is off
            // because the map is flat.
            device.RenderState.CullMode = Cull.None;
            device.RenderState.AlphaBlendEnable = true;
            device.RenderState.AlphaTestEnable = true;
            device.RenderState.ZBufferEnable = false;
            device.RenderState.SourceBlend = Blend.SourceAlpha;
            device.RenderState.BlendOperation = BlendOperation.Add;
            device.RenderState.DestinationBlend = Blend.InvSourceAlpha;

            device.Indices = indexBuffer;
            device.SetStreamSource(0, vertexBuffer, 0, MiniMapVertex.SizeInBytes);

            effect.SetValue(effect.GetParameter(null,"Texture"), texture);
            effect.Technique = diffuseTechnique;
            effect.CommitChanges();

            effect.Begin(0);
            effect.BeginPass(0);
            // n systems give 4n vertices and, at two triangles per quad, 2n primitives, hence
            // Length / 2.
            device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, starVertices.Length, 0, starVertices.Length / 2);
            effect.EndPass();
            effect.End();

            device.SetStreamSource(0, viewVertexBuffer, 0, MiniMapVertex.SizeInBytes);
            effect.Technique = whiteTechnique;
            effect.CommitChanges();

            effect.Begin(0);
            effect.BeginPass(0);
            // Eight vertices form four separate lines, the sides of the view outline.
            device.DrawPrimitives(PrimitiveType.LineList, 0, 4);
            effect.EndPass();
            effect.End();

            // Puts depth testing and blending back for the main scene, then rebinds and releases
            // the saved target reference.
            device.RenderState.ZBufferEnable = true;
            device.RenderState.AlphaBlendEnable = false;
            device.RenderState.AlphaTestEnable = false;
            device.SetRenderTarget(0, oldRenderTarget);
            oldRenderTarget.Dispose();
        }

        /// <summary>
        /// Takes the camera position from the translation row of the inverse view matrix. Any
        /// change redraws; otherwise only a pending forceRender does, and is then cleared.
        /// </summary>
        public void Render()
        {
            Vector3 pos = new Vector3(camera.ViewInverse.M41, camera.ViewInverse.M42, camera.ViewInverse.M43);
            Vector3 diffPos = lastPosition - pos;
            if (diffPos.X != 0.0f || diffPos.Y != 0.0f || diffPos.Z != 0.0f) RenderMiniMap();
            else if (forceRender)
            {
                RenderMiniMap();
                forceRender = false;
            }

            lastPosition = new Vector3(pos.X, pos.Y, pos.Z);
        }

        public Texture RenderedTexture
        {
            get { return renderTexture; }
        }

        /// <summary>
        /// Layout: position at byte 0, UV at 8, packed colour at 16, corner offset at 20, 28 bytes
        /// in all.
        /// </summary>
        public struct MiniMapVertex
        {
            // Stores the 2D position, the texture coordinate, the colour and the corner offset.

            public float X, Y;
            public float U, V;
            public Colour Color;

            public float offsetX, offsetY;

            public MiniMapVertex(float x, float y, Colour color, float u, float v, float offsetX, float offsetY)
            {
                X = x;
                Y = y;

                U = u;
                V = v;

                Color = color;
                this.offsetX = offsetX;
                this.offsetY = offsetY;
            }


            // Describe the size of this struct.
            public const int SizeInBytes =
                sizeof(float) * 2 +
                sizeof(float) * 2 +
                sizeof(int) +
                sizeof(float) * 2;

            // Describe the layout of this vertex structure.
            public static readonly VertexElement[] VertexElements = new VertexElement[]
            {
                new VertexElement(0, 0, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.Position, 0),
                new VertexElement(0, 8, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
                new VertexElement(0, 16, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0),
                //This is for the corner offset of the quad.
                new VertexElement(0, 20, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 1),
                VertexElement.VertexDeclarationEnd
            };

            /// <summary>
            /// Flexible format code passed when creating the vertex buffers; drawing itself uses
            /// vertexDeclaration.
            /// </summary>
            public const VertexFormats Format = VertexFormats.Position | VertexFormats.Diffuse | VertexFormats.Texture1;
        }
    }
}
