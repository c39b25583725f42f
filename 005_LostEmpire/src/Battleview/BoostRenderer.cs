/*
 * Draws fading engine-boost trails behind every living non-starbase ship as textured ribbons.
 * Update walks the ships twice, first counting vertices and then filling them, and both passes
 * apply the same filters and the same maxBoost cap so the array is exactly filled. Each trail
 * samples the ship's recorded per-frame matrices at several past frames, interpolating position
 * between frames, and writes one vertex pair per sample. The vertices go into a dynamic vertex
 * buffer, and Render draws them with an index buffer built once to join consecutive pairs into
 * quads. LoadGraphicsContent must run before Update or Render, since it creates the device,
 * buffers, effect and texture both rely on.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using System.Drawing;
using LostEmpire.NewStarmapStuff;
using LostEmpire.GameLogic;

namespace LostEmpire.Battleview
{
    class BoostRenderer
    {
        /// <summary>
        /// Size of 24 bytes
        /// </summary>
        private struct BoostVertex
        {
            /// <summary>
            /// Matches the field layout: a 12-byte position, two 4-byte texture floats and a 4-byte
            /// colour.
            /// </summary>
            public const int StrideSize = 24;
            public const VertexFormats Format = VertexFormats.Position | VertexFormats.Diffuse;

            private Vector3 position;
            private float u;
            private float v;
            private Colour color;

            public BoostVertex(Vector3 position, float u, float v, Colour color)
            {
                this.position = position;
                this.u = u;
                this.v = v;
                this.color = color;
            }

            /// <summary>
            /// Byte offsets 0, 12 and 20 follow the field order above; this declaration, not
            /// Format, is what Render binds.
            /// </summary>
            public static readonly VertexElement[] Elements =
                new VertexElement[] {
					new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
					new VertexElement(0, 12, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
					new VertexElement(0, 20, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0),
					VertexElement.VertexDeclarationEnd
				};
        }

        /// <summary>
        /// Cap on boost trails drawn per frame; the vertex buffer holds 512 * 6 * 2 = 6144 vertices
        /// and the index buffer is sized for the same count.
        /// </summary>
        private int maxBoost = 512;
        /// <summary>
        /// Each trail has this many quads and one more vertex pair than quads: 5 segments means 6
        /// pairs, 12 vertices and 10 triangles per boost.
        /// </summary>
        private int segsPerBoost = 5;

        private Effect effect;
        private EffectHandle viewProjection, effectWorld,viewInverse;
        private EffectHandle textureHandle;
        private Texture texture;

        private ICamera camera;

        private VertexDeclaration vDecl;
        private VertexBuffer vBuffer;
        private IndexBuffer iBuffer;
        private Device device;

        private BoostVertex[] verts;

        private string texturePath;

        private int primCount;
        private int vertsDraw;

        public BoostRenderer(ICamera camera, string texturePath)
        {
            this.camera = camera;
            this.texturePath = texturePath;
        }

        public void Update(List<RenderableShip> ships, BattleRecorder battle, float frame)
        {
            // Counters are rebuilt from scratch every frame; Render draws vertsDraw vertices and
            // primCount triangles.
            primCount = 0;
            vertsDraw = 0;
            int totalverts = 0;
            int totalboosts = 0;
            foreach (RenderableShip ship in ships)
            {
                if (ship.Alive && ship.HullClass != HullClasses.Starbase)
                {
                    totalboosts += ship.Properties.Boosts.Count;
                    // The ship that reaches the cap is excluded entirely, and the second loop
                    // breaks at the same ship so the counts agree.
                    if (totalboosts >= maxBoost)
                        break;

                    // A ship with 2 boosts adds 2 * (6 * 2) = 24 vertices.
                    totalverts += 2 * ((segsPerBoost + 1) * ship.Properties.Boosts.Count);
                }
            }
            verts = new BoostVertex[totalverts];
            totalboosts = 0;
            foreach (RenderableShip ship in ships)
            {
                if (ship.Alive && ship.HullClass != HullClasses.Starbase && ship.Properties.Boosts.Count > 0)
                {
                    totalboosts += ship.Properties.Boosts.Count;
                    if (totalboosts >= maxBoost)
                        break;

                    // Frames.Count - 1 is the last recorded frame index, used by BuildBoost to
                    // clamp samples past the end.
                    vertsDraw = BuildBoost(vertsDraw, battle.Frames.Count-1, frame, ship);
                    // Two triangles per segment per boost: 5 * 2 * 2 = 20 for a two-boost ship.
                    primCount += segsPerBoost * 2 * ship.Properties.Boosts.Count;
                }
            }
            FillVertexBuffer(verts);
        }

        private int BuildBoost(int index, int maxFrames, float frame, RenderableShip ship)
        {
            float fdelta;
            // Fighters space their samples 3 frames apart, so their trail covers 15 past frames
            // instead of 5.
            if (ship.ShipType == BattleShip.ShipType.Fighter)
            {
                fdelta = 3.0f;
            }
            else
            {
                fdelta = 1.0f;
            }
            // Samples run from oldest (i = 0) to the current frame (i = segsPerBoost), with
            // fullAlpha going 1.0 down to 0.
            float start = frame - segsPerBoost * fdelta;
            float fullAlpha = 1.0f;
            float deltaAlpha = -1.0f / segsPerBoost;
            int startIndex = index;
            int vertsPerBoost = (segsPerBoost + 1) * 2;
            for (int i = 0; i <= segsPerBoost; i++)
            {
                Matrix shipmatrix;
                float currentframe = start + i * fdelta;

                // Oldest sample gets colour 0 and the newest about 255, so the trail fades toward
                // its tail; fullAlpha is also stored as the u coordinate.
                byte colourfactor = (byte)(255 - fullAlpha * 255);

                // Samples before the recording starts or past its end reuse the first or last
                // matrix and are blacked out, so they add no visible colour.
                if (currentframe < 0)
                {
                    shipmatrix = ship.Matrices[0];
                    colourfactor = 0;
                }
                else if (currentframe >= maxFrames)
                {
                    shipmatrix = ship.Matrices[maxFrames];
                    colourfactor = 0;
                }
                else
                {
                    shipmatrix = CalcMatrixFromFrame(ship, currentframe);
                }

                Colour c = new Colour(colourfactor, colourfactor, colourfactor);
                for (int boostcount = 0; boostcount < ship.Properties.Boosts.Count; boostcount++)
                {
                    // The pair is offset by Scale either side along the ship-local X axis, making
                    // the ribbon 2 * Scale wide with v = 0 and v = 1 on its two edges.
                    Vector3 alignToCam = new Vector3(ship.Properties.Boosts[boostcount].Scale, 0, 0);
                    Vector3 boostpos = ship.Properties.Boosts[boostcount].Position;

                    // Within a ship's block each boost owns 12 consecutive vertices; sample i of
                    // boost b lands at index + b * 12 + 2 * i.
                    int delta = vertsPerBoost * boostcount;

                    verts[index + delta] = new BoostVertex(Vector3.TransformCoordinate(boostpos - alignToCam, shipmatrix), fullAlpha, 0, c);
                    verts[index + delta + 1] = new BoostVertex(Vector3.TransformCoordinate(boostpos + alignToCam, shipmatrix), fullAlpha, 1, c);
                }

                index += 2;
                fullAlpha += deltaAlpha;
            }
            // Skips past every boost of this ship, e.g. a start of 24 with 2 boosts returns 48.
            index = startIndex + (ship.Properties.Boosts.Count * (segsPerBoost + 1) * 2);
            return index;
        }

        /// <summary>
        /// Interpolates only the translation row between the two surrounding frames; rotation and
        /// scale come from the earlier frame. Frame 7.25 uses Matrices[7] and Matrices[8], moving
        /// 25% toward the latter. Frame must be at least 0 and below the last index so the next
        /// matrix exists.
        /// </summary>
        private Matrix CalcMatrixFromFrame(RenderableShip ship, float frame)
        {
            Matrix m;
            float decimals = frame % 1f;
            int prevCounter = (int)frame;
            Matrix prevMatrix = ship.Matrices[prevCounter];
            Matrix nextMatrix = ship.Matrices[prevCounter + 1];
            m = prevMatrix;
            m.M41 = prevMatrix.M41 + (nextMatrix.M41 - prevMatrix.M41) * decimals;
            m.M42 = prevMatrix.M42 + (nextMatrix.M42 - prevMatrix.M42) * decimals;
            m.M43 = prevMatrix.M43 + (nextMatrix.M43 - prevMatrix.M43) * decimals;
            return m;
        }

        /// <summary>
        /// Linear search over the frame's ships, returning -1 when no ship has the ID.
        /// </summary>
        private int GetIndexFromID(BattleFrame frame, int ID)
        {
            for (int i = 0; i < frame.Ships.Count; i++)
            {
                if (frame.Ships[i].ID == ID)
                {
                    return i;
                }
            }
            return -1;
        }

        public void Render(Matrix world)
        {
            // Skips drawing until Update has produced at least one triangle.
            if (verts != null && primCount > 0)
            {
                effect.SetValue(viewProjection, camera.ViewProjection);
                effect.SetValue(viewInverse, camera.ViewInverse);
                effect.SetValue(effectWorld, world);
                effect.SetValue(textureHandle, texture);
               
                device.SetStreamSource(0, vBuffer, 0);
                device.Indices = iBuffer;
                device.VertexDeclaration = vDecl;

                // Additive blending weighted by source and destination alpha, with depth writes
                // off so overlapping trails do not hide each other and culling off so the ribbons
                // show from both sides.
                device.RenderState.AlphaBlendEnable = true;
                device.RenderState.SourceBlend = Blend.SourceAlpha;
                device.RenderState.DestinationBlend = Blend.DestinationAlpha;
                device.RenderState.BlendOperation = BlendOperation.Add;
                device.RenderState.ZBufferWriteEnable = false;
                device.RenderState.CullMode = Cull.None;
                device.RenderState.AlphaTestEnable = true;

                effect.Begin(FX.None);
                effect.BeginPass(0);

                // Indices assume each boost's vertices start at a multiple of 12, which holds
                // because BuildBoost packs boosts in 12-vertex blocks.
                device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, vertsDraw, 0, primCount);

                effect.EndPass();
                effect.End();

                // Restores only alpha blending, depth writes and alpha testing; the blend factors
                // and cull mode stay as set above.
                device.RenderState.AlphaBlendEnable = false;
                device.RenderState.ZBufferWriteEnable = true;
                device.RenderState.AlphaTestEnable = false;
            }
        }

        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            this.device = device;
            // The vertex buffer lives in the default pool, so it is recreated on every load,
            // including after a device reset.
            vBuffer = new VertexBuffer(typeof(BoostVertex), maxBoost* (segsPerBoost + 1) * 2, device, Usage.Dynamic | Usage.WriteOnly, BoostVertex.Format, Pool.Default);
            // A full load creates the effect, parameter handles, declaration, texture and
            // managed-pool index buffer; a partial load only resets the effect.
            if (loadAllContent)
            {
                effect = Effect.FromFile(device, @"Content\Battleview\Shaders\BoostShader.fx", null, null, ShaderFlags.None, null);
                viewProjection = effect.GetParameter(null, "viewProj");
                effectWorld = effect.GetParameter(null, "world");
                viewInverse = effect.GetParameter(null, "viewInverse");
                textureHandle = effect.GetParameter(null, "diffuseTexture");

                vDecl = new VertexDeclaration(device, BoostVertex.Elements);
                texture = TextureLoader.FromFile(device, texturePath);
                BuildIndicies(device);
            }
            else
            {
                effect.OnResetDevice();
            }
        }

        /// <summary>
        /// Mirrors LoadGraphicsContent: a full unload disposes the device resources, a partial one
        /// only tells the effect the device was lost, and the vertex buffer is released either way.
        /// </summary>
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
            }
            else
            {
                effect.OnLostDevice();
            }
            vBuffer.Dispose();
        }

        #region Private Methods
        private void FillVertexBuffer(BoostVertex[] verts)
        {
            if (vBuffer != null)
            {
                // Discard replaces the whole buffer contents each frame rather than appending.
                vBuffer.SetData(verts, 0, LockFlags.Discard);
            }
        }

        /// <summary>
        /// For each of maxBoost trails emits segsPerBoost quads, each joining vertex pair (s, s+1)
        /// to the next pair (s+2, s+3) as triangles (s, s+2, s+1) and (s+2, s+3, s+1). After a
        /// trail's 5 quads startIndex has advanced 10, and the extra 2 moves it to 12, the next
        /// trail's first vertex. The 15360 indices reach at most 6143, which fits in 16-bit
        /// indices, matching the final constructor flag.
        /// </summary>
        private void BuildIndicies(Device device)
        {
            short[] indicies = new short[segsPerBoost * 3 * 2 * maxBoost];
            short startIndex = 0;

            int delta = 0;
            for (int i = 0; i < maxBoost; i++)
            {
                for (int j = 0; j < segsPerBoost; j++)
                {
                    indicies[delta] = startIndex;
                    indicies[delta + 1] = (short)(startIndex + 2);
                    indicies[delta + 2] = (short)(startIndex + 1);
                    indicies[delta + 3] = (short)(startIndex + 2);
                    indicies[delta + 4] = (short)(startIndex + 3);
                    indicies[delta + 5] = (short)(startIndex + 1);

                    startIndex += 2;
                    delta += 6;
                }
                startIndex += 2;
            }
            iBuffer = new IndexBuffer(device, sizeof(short) * indicies.Length, Usage.WriteOnly, Pool.Managed, true);
            
            iBuffer.SetData(indicies, 0, LockFlags.NoOverwrite);
        }

        /// <summary>
        /// Builds 1000 independent quads of four vertices each, as triangles (0, 1, 2) and (0, 2,
        /// 3) offset by 4 per quad.
        /// </summary>
        private void BuildIndicies_no(Device device)
        {
            short[] indicies = new short[6000];
            short startIndex = 0;

            for (short index = 0; index < indicies.Length; index += 6)
            {
                indicies[index] = startIndex;
                indicies[index + 1] = (short)(startIndex + 1);
                indicies[index + 2] = (short)(startIndex + 2);
                indicies[index + 3] = startIndex;
                indicies[index + 4] = (short)(startIndex + 2);
                indicies[index + 5] = (short)(startIndex + 3);

                startIndex += 4;
            }

            iBuffer = new IndexBuffer(device, sizeof(short) * indicies.Length, Usage.WriteOnly, Pool.Managed, true);
            iBuffer.SetData(indicies, 0, LockFlags.NoOverwrite);
        }
        #endregion
    }
}
