/*
 * Builds and draws glowing strips behind visible shots that are in None or MoveRotate mode, one
 * strip per effect emitter. The calls must come in order: LoadGraphicsContent(device, true)
 * creates the vertex buffer, index buffer, effect, texture and declaration. Each Update then
 * rebuilds the vertex array from the shot list and uploads it, and Render draws it with the boost
 * shader. The index buffer is built once for maxBoost emitters, and it follows the same
 * per-emitter block layout that BuildBoost writes into the vertices. On device loss,
 * UnloadGraphicsContent(false) and then LoadGraphicsContent(device, false) recreate only the
 * vertex buffer and reset the effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using LostEmpire.NewStarmapStuff;

namespace LostEmpire.Battleview
{
    /// <summary>
    /// Renderer for boost shots. These are rendered with boost shaders.
    /// </summary>
    internal class BoostShotRenderer
    {
        /// <summary>
        /// Describes a single vertex in a shot of a BoostShotRenderer
        /// </summary>
        private struct BoostShotVertex
        {
            /// <summary>
            /// Size of a BoostShotVertex in memory
            /// </summary>
            public const int StrideSize = 24;
            /// <summary>
            /// Format of vertices used for this shot vertex
            /// </summary>
            public const Microsoft.DirectX.Direct3D.VertexFormats Format = VertexFormats.Position | VertexFormats.Diffuse;
            /// <summary>
            /// vertex elements declaration
            /// </summary>
            public static readonly VertexElement[] Elements = new VertexElement[]
                                                                  {
                                                                      new VertexElement(0, 0,
                                                                                        DeclarationType.Float3,
                                                                                        DeclarationMethod.Default,
                                                                                        DeclarationUsage.Position, 0),
                                                                      new VertexElement(0, 12, DeclarationType.Float2,
                                                                                        DeclarationMethod.Default,
                                                                                        DeclarationUsage.TextureCoordinate,
                                                                                        0),
                                                                      new VertexElement(0, 20, DeclarationType.Color, DeclarationMethod.Default,
                                                                                        DeclarationUsage.Color, 0),
                                                                     VertexElement.VertexDeclarationEnd
                                                                  };


            /// <summary>
            /// Create a BoostShotVertex
            /// </summary>
            /// <param name="position">position of the vertex</param>
            /// <param name="u">u texture coordinate</param>
            /// <param name="v">v texture coordinate</param>
            public BoostShotVertex(Vector3 position, float u, float v, Colour color)
            {
                this.position = position;
                this.u = u;
                this.v = v;
                this.color = color;
            }

            /// <summary>
            /// Field order sets the memory layout that Elements describes: 12 bytes of position at
            /// offset 0, u and v at offset 12 and the colour at offset 20. This adds up to the 24
            /// bytes of StrideSize when Colour takes 4 bytes.
            /// </summary>
            private Vector3 position;
            private float u, v;
            private Colour color;
        }

        /// <summary>
        /// Only stores references here; the camera is read in Render and the texture path is loaded
        /// in LoadGraphicsContent, so no device work happens until that call.
        /// </summary>
        public BoostShotRenderer(ICamera camera, string texturePath)
        {
            this.camera = camera;
            this.texturePath = texturePath;
        }

        /// <summary>
        /// Recalculate the vertex buffer from a list of shots.
        /// </summary>
        /// <param name="shots">The shots to build a vertex buffer from.</param>
        /// <param name="battle">Current battle</param>
        /// <param name="frame">Current frame in battle.battle</param>
        public void Update(List<RenderableShot> shots, BattleRecorder battle, float frame)
        {
            // Both counters are reset, so a call with no qualifying shots leaves primCount at 0
            // and Render then draws nothing.
            primCount = 0;
            vertsDraw = 0;
            int nverts = 0;
            int numEmitters = 0;

            // Find the total number of vertices required and the total number of emitters
            foreach (RenderableShot shot in shots)
            {
                // Each emitter needs 2 * (segsPerBoost + 1) vertices, which is 4 with one segment,
                // so a qualifying shot with 3 emitters reserves 12.
                if (shot.Visible && (shot.Effect.Mode == WeaponEffectMode.None || shot.Effect.Mode == WeaponEffectMode.MoveRotate))
                {
                    numEmitters += shot.Effect.Emitters.Count;

                    // The emitter count that reaches or passes maxBoost stops the count before
                    // that shot's vertices are added. The second loop breaks at the same point, so
                    // the array size matches what it writes.
                    if (numEmitters >= maxBoost) break;

                    nverts += 2 * (segsPerBoost + 1) * shot.Effect.Emitters.Count;
                }
            }

            // A new array is made on each call, sized exactly to the vertices the second pass
            // writes.
            verts = new BoostShotVertex[nverts];
            // Reset so the second pass makes the same maxBoost break decision as the counting
            // pass.
            numEmitters = 0;

            // Recalculate the number of indices, and build the vertex buffer
            foreach (RenderableShot shot in shots)
            {                
                if (shot.Visible && (shot.Effect.Mode == WeaponEffectMode.None || shot.Effect.Mode == WeaponEffectMode.MoveRotate))
                {
                    // Shots with no emitters add no vertices or triangles and are skipped.
                    if (shot.Effect.Emitters.Count > 0)
                    {
                        numEmitters += shot.Effect.Emitters.Count;

                        if (numEmitters >= maxBoost) break;

                        // BuildBoost writes this shot's vertices starting at vertsDraw and returns
                        // the next free slot, so shots lie back to back in verts and vertsDraw
                        // ends as the total vertex count.
                        vertsDraw = BuildBoost(vertsDraw,battle.Frames.Count - 1, frame, shot, battle);

                        // Each segment of each emitter is a quad of two triangles. For example, 3
                        // emitters with one segment add 6 triangles, and the six indices per
                        // segment in BuildIndicies cover them.
                        primCount += segsPerBoost * 2 * shot.Effect.Emitters.Count;
                    }
                }
            }
            // Uploads the whole array; if the vertex buffer does not exist yet, the data stays
            // only in verts.
            FillVertexBuffer(verts);
        }

        /// <summary>
        /// Build a boost effect
        /// </summary>
        /// <param name="index">Index in the vertex buffer</param>
        /// <param name="maxFrames">maximum number of frames in battle.battle</param>
        /// <param name="frame">current frame in battle.battle</param>
        /// <param name="shot">shot to build boost with</param>
        /// <param name="battle">current battle.battle</param>
        /// <returns>The index in the vertex buffer after the boost has been built</returns>        
        private int BuildBoost(int index, int maxFrames, float frame, RenderableShot shot, BattleRecorder battle)
        {
            const float MaximumIntensity = 1.0f;

            // Intensity falls from 1 to 0 in segsPerBoost steps. With one segment the interval is
            // -1, so ring 0 gets intensity 1 and ring 1 gets 0.
            float interval = -1.0f / segsPerBoost;
            float intensity = MaximumIntensity;
            int startIndex = index;
            int elementSize = (segsPerBoost + 1) * 2;
            Matrix world = shot.World;
            Vector3 endOffset = new Vector3(-0.2f, 0, 0);
            for (int i = 0; i <= segsPerBoost; ++i)
            {                
                // The grey level is the inverse of the intensity: intensity 1 gives 0 and
                // intensity 0 gives 255. With one segment the strip runs from black at ring 0 to
                // white at ring 1.
                byte col = (byte)(255.0f - intensity * 255.0f);
                Colour color = new Colour(col, col, col);                
                
                for (int j = 0; j < shot.Effect.Emitters.Count; j++)
                {
                    // Each ring sits 3 units further along the emitter's local z than the one
                    // before, starting at -3. With one segment the rings are at z = -3 and z = 0.
                    Vector3 offset = shot.Effect.Emitters[j].Position + new Vector3(0, 0, -3 + i * 3);

                    // Each emitter owns a contiguous block of elementSize vertices, while index
                    // moves 2 per ring inside the first block. With one segment (elementSize 4),
                    // emitter 1's ring 0 lands at start+4 and start+5, and its ring 1 at start+6
                    // and start+7.
                    int emitterOffset = elementSize * j;
                    // The pair sits 0.2 units either side of the emitter along local x, with v 0
                    // and 1 across the width and u equal to the intensity along the length. Both
                    // points are moved into world space by the shot's World matrix.
                    verts[index + emitterOffset] = new BoostShotVertex(Vector3.TransformCoordinate(offset - endOffset, world), intensity, 0.0f, color);
                    verts[index + emitterOffset + 1] = new BoostShotVertex(Vector3.TransformCoordinate(offset + endOffset, world), intensity, 1.0f, color);
                }
                index += 2;
                intensity += interval;
            }

            // After the loop, index has only moved past the first emitter's block, so it is set
            // past all the emitters' blocks. For 3 emitters and one segment that is start + 12.
            index = startIndex + shot.Effect.Emitters.Count * (segsPerBoost + 1) * 2;

            return index;
        }

        private Matrix CalcMatrixFromFrame(RenderableShot shot, float frame, BattleRecorder battle)
        {
            int oldFrame = (int)frame;

            Vector3 oldPos = shot.Position;
            Vector3 newPos = shot.Position;

            foreach (RecordedShot missCheck in battle.Frames[oldFrame].Shots)
            {
                if (missCheck.ID == shot.ID)
                {
                    oldPos = missCheck.Position;
                    break;
                }
            }

            int newFrame = oldFrame + 1;

            if (newFrame > battle.Frames.Count - 1)
            {
                newFrame = battle.Frames.Count - 1;
            }

            bool foundit = false;

            foreach (RecordedShot missCheck in battle.Frames[newFrame].Shots)
            {
                if (missCheck.ID == shot.ID)
                {
                    newPos = missCheck.Position;
                    foundit = true;
                    break;
                }
            }

            if (!foundit)
            {
                return shot.World;
            }

            Matrix matReturn = shot.World;

            float framePart = frame % 1.0f;

            Vector3 dist = Vector3.Lerp(oldPos, newPos, framePart);
            matReturn.M41 = dist.X;
            matReturn.M42 = dist.Y;
            matReturn.M43 = dist.Z;

            return matReturn;
        }
        
        /// <summary>
        /// Render all the shots
        /// </summary>
        public void Render(Matrix world)
        {
            // Before the first Update that produces a boost, verts is null or primCount is 0, and
            // nothing is drawn. The effect, buffers and declaration used below exist only after
            // LoadGraphicsContent(device, true).
            if (verts != null && primCount > 0)
            {
                // The parameter handles were looked up by name when the effect was loaded; the
                // world matrix passed in applies on top of the world-space vertices.
                effect.SetValue(viewProjection, camera.ViewProjection);
                effect.SetValue(viewInverse, camera.ViewInverse);
                effect.SetValue(effectWorld, world);
                effect.SetValue(textureHandle, texture);

                device.SetStreamSource(0, vBuffer, 0);
                device.Indices = iBuffer;

                device.VertexDeclaration = vDecl;

                // Blending adds source times source alpha to destination times destination alpha.
                // Depth writes are off so overlapping strips do not hide each other, and culling
                // is off because the flat strips must show from both sides.
                device.RenderState.AlphaBlendEnable = true;
                device.RenderState.SourceBlend = Blend.SourceAlpha;
                device.RenderState.DestinationBlend = Blend.DestinationAlpha;
                device.RenderState.BlendOperation = BlendOperation.Add;
                device.RenderState.ZBufferWriteEnable = false;
                device.RenderState.CullMode = Cull.None;
                device.RenderState.AlphaTestEnable = true;

                effect.Begin(FX.None);
                effect.BeginPass(0);

                // Draws primCount triangles over the first vertsDraw vertices, starting at index
                // 0. This works because the index buffer's per-emitter blocks line up with the
                // vertex blocks written by BuildBoost.
                device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, vertsDraw, 0, primCount);

                effect.EndPass();
                effect.End();

                // Only alpha blending, depth writes and alpha testing are set back; the blend
                // factors, blend operation and cull mode stay as set above.
                device.RenderState.AlphaBlendEnable = false;
                device.RenderState.ZBufferWriteEnable = true;
                device.RenderState.AlphaTestEnable = false;
            }
        }

        /// <summary>
        /// Allocate the vertex buffer etc
        /// </summary>
        /// <param name="device">Device to allocate with</param>
        /// <param name="loadAllContent">whether to load effect files</param>
        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            this.device = device;
            // The vertex buffer is created on every call because a Dynamic buffer in Pool.Default
            // does not survive a device reset. It holds maxBoost * (segsPerBoost + 1) * 2
            // vertices, 512 * 4 = 2048 with the current values.
            vBuffer = new VertexBuffer(typeof(BoostShotVertex), maxBoost * (segsPerBoost + 1) * 2, device, Microsoft.DirectX.Direct3D.Usage.WriteOnly | Microsoft.DirectX.Direct3D.Usage.Dynamic, BoostShotVertex.Format, Pool.Default);

            // True means a first load that creates everything. False follows a device reset: only
            // the effect is reset, and the declaration, texture and managed index buffer from the
            // full load are kept.
            if (loadAllContent)
            {
                effect = Microsoft.DirectX.Direct3D.Effect.FromFile(device, "Content\\Battleview\\Shaders\\BoostShader.fx", null, null, ShaderFlags.None, null);
                viewProjection = effect.GetParameter(null, "viewProj");
                effectWorld = effect.GetParameter(null, "world");
                viewInverse = effect.GetParameter(null, "viewInverse");
                textureHandle = effect.GetParameter(null, "diffuseTexture");
                vDecl = new VertexDeclaration(device, BoostShotVertex.Elements);
                texture = TextureLoader.FromFile(device, texturePath);

                // The indices depend only on maxBoost and segsPerBoost, so they are built once
                // here and Update never touches them.
                BuildIndicies(device);
            }
            else
            {
                effect.OnResetDevice();
            }
        }

        /// <summary>
        /// De-alloc graphics content
        /// </summary>
        /// <param name="unloadAllContent">whether to unload effect files</param>
        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            // A full unload disposes what a full load created. A partial unload only tells the
            // effect the device is lost. In both cases the vertex buffer is disposed, matching its
            // recreation on every LoadGraphicsContent. An exception from disposing the effect is
            // caught so that the vertex buffer is still disposed.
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

            vBuffer.Dispose();
        }

        private void FillVertexBuffer(BoostShotVertex[] verts)
        {
            if (vBuffer != null)
            {
                // Discard hands back a fresh buffer region on each upload, so the whole array is
                // written from offset 0.
                vBuffer.SetData(verts, 0, LockFlags.Discard);
            }
        }

        private void BuildIndicies(Device device)
        {
            // Six indices per segment per emitter for maxBoost emitters: 1 * 6 * 512 = 3072 with
            // the current values.
            short[] indicies = new short[segsPerBoost * 3 * 2 * maxBoost];

            short counter = 0;
            int counter2 = 0;
            for (int i = 0; i < maxBoost; i++)
            {
                for (int j = 0; j < segsPerBoost; j++)
                {
                    // The ring pair (c, c+1) and the next pair (c+2, c+3) form a quad from
                    // triangles (c, c+2, c+1) and (c+2, c+3, c+1). For the first emitter with one
                    // segment this gives 0,2,1,2,3,1.
                    indicies[counter2] = counter;
                    indicies[counter2 + 1] = (short)(counter + 2);
                    indicies[counter2 + 2] = (short)(counter + 1);

                    indicies[counter2 + 3] = (short)(counter + 2);
                    indicies[counter2 + 4] = (short)(counter + 3);
                    indicies[counter2 + 5] = (short)(counter + 1);
                    counter += 2;
                    counter2 += 6;
                }
                // The extra 2 steps over the last ring of the block, so each emitter starts at a
                // multiple of elementSize (0, 4, 8, ...). The highest value, 2047, fits in a
                // short.
                counter += 2;
            }
            // Pool.Managed keeps the index buffer across device resets, which is why only a full
            // unload disposes it.
            iBuffer = new IndexBuffer(device, sizeof(short) * indicies.Length, Microsoft.DirectX.Direct3D.Usage.WriteOnly, Pool.Managed, true);
            iBuffer.SetData(indicies, 0, LockFlags.NoOverwrite);
        }

        private void BuildIndicies_no(Device device)
        {
            short[] indicies = new short[6000];            

            short counter = 0;
            for (short i = 0; i < indicies.Length; i += 6)
            {
                indicies[i] = counter;
                indicies[i + 1] = (short)(counter + 1);
                indicies[i + 2] = (short)(counter + 2);

                indicies[i + 3] = counter;
                indicies[i + 4] = (short)(counter + 2);
                indicies[i + 5] = (short)(counter + 3);
                counter += 4;
            }
            iBuffer = new IndexBuffer(device, sizeof(short) * indicies.Length, Microsoft.DirectX.Direct3D.Usage.WriteOnly, Pool.Managed, true);
            iBuffer.SetData(indicies, 0, LockFlags.NoOverwrite);
        }

        // Effect
        private Microsoft.DirectX.Direct3D.Effect effect;

        // Handles
        private EffectHandle viewProjection;
        private EffectHandle effectWorld;
        private EffectHandle viewInverse;
        private EffectHandle textureHandle;

        
        private Texture texture;

        private ICamera camera;

        // Boost vertex declaration
        private VertexDeclaration vDecl;

        // Vertex buffer
        private VertexBuffer vBuffer;

        // Index buffer
        private IndexBuffer iBuffer;

        // The device for allocating / dealloc vertex buffers
        private Device device;

        // Vertex buffer
        private BoostShotVertex[] verts;

        // Maximum number of boost emitters to render
        private int maxBoost = 512;

        // Segments describing each boost shot
        private int segsPerBoost = 1;

        // The path to the shot texture
        private string texturePath;

        // Number of primitives
        private int primCount;

        // Number of verts
        private int vertsDraw;
    }
}
