/*
 * Builds and draws the current player's fleet routes on the star map as flat textured quads.
 * BuildWaypoints turns each fleet's waypoint chain into a marker quad at the start point, followed
 * by a line quad and a marker quad per waypoint. For a patrol it also adds a segment that closes
 * the loop. The quads go into fixed-size vertex arrays of 1600 vertices, and a new array is
 * started whenever one fills. Render uploads each array in turn into one dynamic vertex buffer and
 * draws it with a shared index buffer. LoadGraphicsContent must run before Update or Render, and
 * the Load and Unload pair handles both full loads and device resets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Pollux.MDXEngine;
using LostEmpire.GameLogic;

namespace LostEmpire.NewStarmapStuff
{
    internal class DestinationRenderer
    {
        /// <summary>
        /// Vertex layout is position (3 floats), two texture coordinate pairs (2 floats each) and a
        /// packed colour. That totals 32 bytes, the size of 8 floats.
        /// </summary>
        private struct LineVertex
        {
            public const int StrideSize = 8 * sizeof(float);
            public const VertexFormats Format
                = VertexFormats.Position | VertexFormats.Diffuse | VertexFormats.Texture1;

            private Vector3 position;
            private Vector2 texCoords;
            /// <summary>
            /// Sent as the second texture coordinate set. Line pieces store 1 here and markers
            /// store 0, so the shader can treat the two kinds differently.
            /// </summary>
            private Vector2 offsetSpeed;
            private Colour color;

            public LineVertex(Vector3 position, float u, float v, float offsetSpeed, Colour color)
            {
                this.position = position;
                this.texCoords = new Vector2(u, v);
                this.offsetSpeed = new Vector2(0, offsetSpeed);
                this.color = color;
            }

            /// <summary>
            /// The byte offsets 0, 12, 20 and 28 follow the field order of the struct, so
            /// reordering the fields would break the declaration.
            /// </summary>
            public static readonly VertexElement[] Elements = new VertexElement[]{
                new VertexElement((short)0, (short)0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, (byte)0),
                new VertexElement((short)0, (short)(3 * sizeof(float)), DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, (byte)0),
                new VertexElement((short)0, (short)(5 * sizeof(float)), DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, (byte)1),
                new VertexElement((short)0, (short)(7 * sizeof(float)), DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, (byte)0),
                VertexElement.VertexDeclarationEnd
            };
        }

        private VertexBuffer vBuffer;
        private IndexBuffer iBuffer;
        private VertexDeclaration vDecl;
        /// <summary>
        /// Each array holds 400 quads (1600 vertices). Every array except the last is full, and the
        /// last one holds lastListVertCount vertices.
        /// </summary>
        private List<LineVertex[]> vertices = new List<LineVertex[]>();
        /// <summary>
        /// A reused one-entry dictionary, so drawing a single fleet can go through the dictionary
        /// overload.
        /// </summary>
        private Dictionary<int, Fleet> oneFleetList = new Dictionary<int, Fleet>();

        private ICamera camera;

        private Effect effect;
        private EffectHandle viewProjHandle;
        private EffectHandle textureHandle;
        private EffectHandle colorHandle;
        private EffectHandle offsetHandle;

        private Texture texture;

        /// <summary>
        /// Matches the quad capacity of each vertex array. The index buffer covers exactly this
        /// many quads.
        /// </summary>
        private const int maxQuads = 400;
        private int lastListVertCount;

        private const float LINEWIDTH = 7f;
        /// <summary>
        /// Running texture v coordinate along one fleet's route. It is reset to 0 per fleet and
        /// lowered by each line piece.
        /// </summary>
        private float vCoord;

        public DestinationRenderer(ICamera camera)
        {
            this.camera = camera;
        }

        public void Update(GameTime gameTime)
        {
            // Feeds total elapsed time to the effect's offset parameter each frame.
            effect.SetValue(offsetHandle, gameTime.TotalTime);
        }

        public void Render(Device device)
        {
            if (vertices.Count > 0)
            {
                // Culling is off because the quads are not wound consistently; for example, a line
                // piece's winding depends on the segment's direction. Blending is on and depth
                // writes are off while drawing; all three states are restored at the end.
                device.RenderState.CullMode = Cull.None;
                device.Indices = iBuffer;
                device.RenderState.AlphaBlendEnable = true;
                device.RenderState.ZBufferWriteEnable = false;
                device.VertexDeclaration = vDecl;
                device.SetStreamSource(0, vBuffer, 0);
                effect.SetValue(viewProjHandle, camera.ViewProjection);
                effect.SetValue(colorHandle, new Vector4(0f, 1f, 0f, 1f));
                // The loop stops before the last array, which may be partly filled and is drawn
                // separately below.
                for (int list = 0; list < vertices.Count - 1; list++)
                {
                    // Each array overwrites the same dynamic buffer with Discard before its draw,
                    // so the arrays are drawn one after another rather than all at once.
                    vBuffer.SetData(vertices[list], 0, LockFlags.Discard);
                    effect.Begin(0);
                    effect.BeginPass(0);
                    // A full array has 1600 vertices, or 400 quads of 2 triangles, which is 800
                    // triangles.
                    device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, 1600, 0, 800);
                    effect.EndPass();
                    effect.End();
                }
                if (lastListVertCount > 0)
                {
                    vBuffer.SetData(vertices[vertices.Count - 1], 0, LockFlags.Discard);
                    effect.Begin(0);
                    effect.BeginPass(0);
                    // Every piece adds 4 vertices and 2 triangles, so halving the vertex count
                    // gives the triangle count (for example, 12 vertices give 6 triangles).
                    device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, lastListVertCount, 0, lastListVertCount / 2);
                    effect.EndPass();
                    effect.End();
                }
                device.RenderState.CullMode = Cull.CounterClockwise;
                device.RenderState.AlphaBlendEnable = false;
                device.RenderState.ZBufferWriteEnable = true;
            }
        }

        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: DestinationRenderer - Start");
            // On a full load the effect, its parameter handles, the declaration, the index buffer
            // and the texture are all created. On a reset only the effect is restored.
            if (loadAllContent)
            {
                effect = Effect.FromFile(device, @"Content\shaders\DestinationShader.fx", null, null, 0, null);
                viewProjHandle = effect.GetParameter(null, "viewProjection");
                colorHandle = effect.GetParameter(null, "lineColor");
                textureHandle = effect.GetParameter(null, "lineTexture");
                offsetHandle = effect.GetParameter(null, "offset");
                vDecl = new VertexDeclaration(device, LineVertex.Elements);
                BuildIndicies(device);
                texture = TextureLoader.FromFile(device, @"Content\Starmap\Waypoints.dds");
                effect.SetValue(textureHandle, texture);
            }
            else
            {
                effect.OnResetDevice();
            }

            // A Default-pool buffer does not survive a device reset, so it is recreated on every
            // load, and Unload disposes it in both cases.
            vBuffer = new VertexBuffer(typeof(LineVertex), 4 * 400, device, Usage.Dynamic | Usage.WriteOnly, VertexFormats.Position | VertexFormats.Diffuse | VertexFormats.Texture1, Pool.Default);
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: DestinationRenderer - Done");
        }

        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            // The full unload disposes what a full load created. Otherwise only the effect is told
            // the device was lost, and the managed index buffer and texture are kept.
            if (unloadAllContent)
            {
                iBuffer.Dispose();
                vDecl.Dispose();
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
            vBuffer.Dispose();
        }

        public void Clear()
        {
            // Render checks the list count first, so after Clear nothing is drawn even though
            // lastListVertCount is not reset.
            vertices.Clear();
        }

        public void BuildWaypoints(Fleet fleet)
        {
            oneFleetList.Clear();
            oneFleetList.Add(fleet.Index, fleet);
            BuildWaypoints(oneFleetList);
        }

        /// <summary>
        /// Rebuilds all vertex data from scratch. Any previous arrays are dropped and one empty
        /// array is started.
        /// </summary>
        public void BuildWaypoints(Dictionary<int, Fleet> shipRoutesToDraw)
        {
            vertices.Clear();
            vertices.Add(new LineVertex[4 * 400]);

            int vertIndex = 0;
            int currListIndex = 0;

            foreach (var fleet in shipRoutesToDraw.Values)
            {
                // Only fleets owned by the current player that have at least one waypoint are
                // drawn.
                if (fleet.Owner == modInitiate.CurrentPlayer && fleet.WayPoints.First != null)
                {
                    bool fleetIsPatrolling = fleet.Order == FleetOrders.Patrol;
                    Vector3 lastNormal = new Vector3(0, 1, 0);
                    var p = fleet.WayPoints.First;
                    Vector3 prevPosition = new Vector3((float)fleet.X, 0.0f, (float)fleet.Y);
                    Vector3 currPosition = p.Value.Position;
                    Vector3 normal = currPosition - prevPosition; normal = Vector3.Cross(lastNormal, normal);
                    vCoord = 0.0f;

                    // For a patrol the drawing starts at the first waypoint rather than at the
                    // fleet's position. The loop back to it is closed after the waypoint loop.
                    if (fleetIsPatrolling)
                    {
                        prevPosition = currPosition;
                    }

                    // The starting marker takes its colour from whether the first waypoint is
                    // reachable.
                    if (p.Value.CanReachDestination)
                    {
                        vertIndex = this.BuildPointPiece(vertIndex, this.vertices[currListIndex], prevPosition, LINEWIDTH, new Colour(0, 255, 0, 255));
                    }
                    else
                    {
                        vertIndex = this.BuildPointPiece(vertIndex, this.vertices[currListIndex], prevPosition, LINEWIDTH, new Colour(255, 0, 0, 255));
                    }

                    // Every piece adds 4 vertices and an array holds 1600, so an array fills
                    // exactly. A new one is started before the next write would overflow it.
                    if (vertIndex == this.vertices[currListIndex].Length)
                    {
                        vertIndex = 0;
                        this.vertices.Add(new LineVertex[4 * 400]);
                        currListIndex++;
                    }

                    while (p != null)
                    {
                        currPosition = p.Value.Position;
                        // Crossing the up axis with the segment direction gives a horizontal
                        // perpendicular. For a segment along +X, (0,1,0) × (10,0,0) = (0,0,-10),
                        // which normalizes to (0,0,-1).
                        normal = currPosition - prevPosition; normal = Vector3.Cross(lastNormal, normal);
                        // This is computed the same way as normal, so both ends of a line piece
                        // are offset along the same perpendicular and the quad is a rectangle.
                        Vector3 nextNormal = currPosition - prevPosition; nextNormal = Vector3.Cross(lastNormal, nextNormal);
                        normal.Normalize();
                        nextNormal.Normalize();

                        if (p.Value.CanReachDestination)
                        {
                            vertIndex = this.BuildLinePiece(vertIndex, this.vertices[currListIndex], prevPosition, currPosition, normal, nextNormal, LINEWIDTH, new Colour(0, 255, 0, 255));
                            if (vertIndex == this.vertices[currListIndex].Length)
                            {
                                vertIndex = 0;
                                this.vertices.Add(new LineVertex[4 * 400]);
                                currListIndex++;
                            }
                            vertIndex = this.BuildPointPiece(vertIndex, this.vertices[currListIndex], currPosition, LINEWIDTH, new Colour(0, 255, 0, 255));
                            if (vertIndex == this.vertices[currListIndex].Length)
                            {
                                vertIndex = 0;
                                this.vertices.Add(new LineVertex[4 * 400]);
                                currListIndex++;
                            }
                        }
                        else
                        {
                            vertIndex = this.BuildLinePiece(vertIndex, this.vertices[currListIndex], prevPosition, currPosition, normal, nextNormal, LINEWIDTH, new Colour(255, 0, 0, 255));
                            if (vertIndex == this.vertices[currListIndex].Length)
                            {
                                vertIndex = 0;
                                this.vertices.Add(new LineVertex[4 * 400]);
                                currListIndex++;
                            }
                            vertIndex = this.BuildPointPiece(vertIndex, this.vertices[currListIndex], currPosition, LINEWIDTH, new Colour(255, 0, 0, 255));
                            if (vertIndex == this.vertices[currListIndex].Length)
                            {
                                vertIndex = 0;
                                this.vertices.Add(new LineVertex[4 * 400]);
                                currListIndex++;
                            }
                        }

                        prevPosition = currPosition;
                        normal = nextNormal;
                        p = p.Next;
                    }
                    // The closing segment runs from the last waypoint to the first, and its colour
                    // follows whether the first waypoint is reachable.
                    if (fleetIsPatrolling && fleet.WayPoints.Count > 1)
                    {
                        prevPosition = fleet.WayPoints.Last.Value.Position;
                        currPosition = fleet.WayPoints.First.Value.Position;
                        normal = currPosition - prevPosition; normal = Vector3.Cross(lastNormal, normal);
                        Vector3 nextNormal = currPosition - prevPosition; nextNormal = Vector3.Cross(lastNormal, nextNormal);
                        normal.Normalize();
                        nextNormal.Normalize();

                        if (fleet.WayPoints.First.Value.CanReachDestination)
                        {
                            vertIndex = this.BuildLinePiece(vertIndex, this.vertices[currListIndex], prevPosition, currPosition, normal, nextNormal, LINEWIDTH, new Colour(0, 255, 0, 255));
                            if (vertIndex == this.vertices[currListIndex].Length)
                            {
                                vertIndex = 0;
                                this.vertices.Add(new LineVertex[4 * 400]);
                                currListIndex++;
                            }
                        }
                        else
                        {
                            vertIndex = this.BuildLinePiece(vertIndex, this.vertices[currListIndex], prevPosition, currPosition, normal, nextNormal, LINEWIDTH, new Colour(255, 0, 0, 255));
                            if (vertIndex == this.vertices[currListIndex].Length)
                            {
                                vertIndex = 0;
                                this.vertices.Add(new LineVertex[4 * 400]);
                                currListIndex++;
                            }
                        }
                    }
                    // This is overwritten for each drawn fleet. It ends as the fill level of the
                    // final array, because all fleets share one run of arrays.
                    this.lastListVertCount = vertIndex;
                }
            }
        }

        /// <summary>
        /// Writes one quad from start to end, offset by width on each side (14 units across for
        /// LINEWIDTH 7). u runs over 0 to 0.5 and v runs down by a tenth of the segment length. For
        /// example, a 50-unit segment moves v from vCoord to vCoord - 5, and the next segment
        /// continues from there.
        /// </summary>
        private int BuildLinePiece(int index, LineVertex[] vertices, Vector3 start, Vector3 end, Vector3 startNormal, Vector3 endNormal, float width, Colour color)
        {
            Vector3 length = end - start;
            float vSize = length.Length() / 10f;

            vertices[index] = new LineVertex(start + startNormal * width, 0, vCoord, 1, color);
            vertices[index + 1] = new LineVertex(end + endNormal * width, 0, vCoord - vSize, 1, color);
            vertices[index + 2] = new LineVertex(end - endNormal * width, .5f, vCoord - vSize, 1, color);
            vertices[index + 3] = new LineVertex(start - startNormal * width, .5f, vCoord, 1, color);

            vCoord -= vSize;

            index += 4;
            return index;
        }

        /// <summary>
        /// Writes an axis-aligned square of side 2 × size in the XZ plane at pos. It uses u from
        /// 0.5 to 1 and v from 0 to 1, so markers use the other half of the texture from the lines.
        /// </summary>
        private int BuildPointPiece(int index, LineVertex[] vertices, Vector3 pos, float size, Colour color)
        {
            vertices[index] = new LineVertex(new Vector3(pos.X - size, pos.Y, pos.Z + size), .5f, 0, 0, color);
            vertices[index + 1] = new LineVertex(new Vector3(pos.X + size, pos.Y, pos.Z + size), 1f, 0, 0, color);
            vertices[index + 2] = new LineVertex(new Vector3(pos.X + size, pos.Y, pos.Z - size), 1f, 1, 0, color);
            vertices[index + 3] = new LineVertex(new Vector3(pos.X - size, pos.Y, pos.Z - size), .5f, 1, 0, color);

            index += 4;
            return index;
        }

        /// <summary>
        /// Quad i uses vertices 4i to 4i+3 as the triangles (0,1,2) and (0,2,3). The 400 quads need
        /// 2400 indices, and the highest start index, 1596, fits in a short.
        /// </summary>
        private void BuildIndicies(Device device)
        {
            short[] ind = new short[6 * maxQuads];
            int currentIndex = 0;
            short currentStart = 0;
            for (int i = 0; i < maxQuads; i++)
            {
                ind[currentIndex] = currentStart;
                ind[currentIndex + 1] = (short)(currentStart + 1);
                ind[currentIndex + 2] = (short)(currentStart + 2);
                ind[currentIndex + 3] = currentStart;
                ind[currentIndex + 4] = (short)(currentStart + 2);
                ind[currentIndex + 5] = (short)(currentStart + 3);
                currentIndex += 6;
                currentStart += 4;
            }
            // The Managed pool keeps the index buffer across device resets, so it is built only on
            // a full load.
            iBuffer = new IndexBuffer(device, sizeof(short) * ind.Length, Usage.WriteOnly, Pool.Managed, true);
            iBuffer.SetData(ind, 0, LockFlags.None);
        }
    }
}
