/*
 * Draws star-system names and fleet ship counts on the starmap as textured glyph quads, each
 * anchored at its object's world position on the y=0 plane. Render sets the shared shader
 * parameters and render states, then draws names and then counts. Each draw method fills a vertex
 * array with four vertices per glyph and flushes it to a dynamic vertex buffer, drawn against a
 * prebuilt index buffer in batches of up to 500 glyphs. LoadGraphicsContent must run before Render
 * and pairs with UnloadGraphicsConent: full loads create the effect, declaration and index buffer,
 * and every load recreates the vertex buffer that every unload disposes.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX.Direct3D;
using GameUI;
using Microsoft.DirectX;
using LostEmpire.GameLogic;

namespace LostEmpire.NewStarmapStuff.Icons {
    class StarmapText {
        /// <summary>
        /// Scale applied to glyph metrics. Each draw method overwrites it (10 for names, 9 for
        /// counts) before building vertices, so the initial value never reaches a vertex through
        /// Render.
        /// </summary>
        private float FONTSIZE = 100f;
        /// <summary>
        /// Glyphs per draw call. 500 glyphs need 2000 vertices and 3000 indices, and the highest
        /// index, 1999, fits in the 16-bit index buffer.
        /// </summary>
        private const int BATCHSIZE = 500;
        private const float SHIELDWIDTH = 0.125f;
        private const float SHIELDHEIGHT = 1f;
        private Effect effect;
        private EffectHandle viewHandle;
        private EffectHandle projectionHandle;
        private EffectHandle textureHandle;
        private EffectHandle scaleModifier;

        private GuiFont font;
        private Texture texture;
        private ICamera camera;
        /// <summary>
        /// Staging array for one batch, four vertices per glyph. Planet names fill this field,
        /// while ship counts use a local array of the same size.
        /// </summary>
        private TextVertex[] verts = new TextVertex[BATCHSIZE * 4];
        private VertexDeclaration vDecl;
        private VertexBuffer vBuffer;
        private IndexBuffer iBuffer;

        public StarmapText(ICamera camera, GuiFont guiFont, Texture fontTexture) {
            this.camera = camera;
            this.font = guiFont;
            this.texture = fontTexture;
        }

        public void Render(Device device, List<PlanetarySystem> visibleSystems, List<Fleet> visibleShips) {
            effect.SetValue(viewHandle, camera.View);
            effect.SetValue(projectionHandle, camera.Projection);
            effect.SetValue(textureHandle, texture);
            // Base scale for planet names. DrawShipCountText later overwrites it with a
            // height-dependent value, and it is reset here each frame, so names must be drawn
            // before counts.
            effect.SetValue(scaleModifier, 0.0013f);


            // Culling and depth testing are off so glyph quads show whatever their winding and are
            // not hidden by scene geometry. SourceAlpha/InvSourceAlpha blending lets the font's
            // transparent texels and the fade alpha show through. The buffers and declaration are
            // bound once here and shared by both draw methods.
            device.RenderState.CullMode = Cull.None;
            device.RenderState.ZBufferEnable = false;
            device.RenderState.AlphaBlendEnable = true;
            device.RenderState.AlphaTestEnable = true;
            device.RenderState.DestinationBlend = Blend.InvSourceAlpha;
            device.RenderState.SourceBlend = Blend.SourceAlpha;
            device.SetStreamSource(0, vBuffer, 0);
            device.Indices = iBuffer;
            device.VertexDeclaration = vDecl;

            DrawPlanetNameText(device, visibleSystems);
            DrawShipCountText(device, visibleShips);

            // Sets fixed values afterwards rather than restoring whatever states were active
            // before Render.
            device.RenderState.CullMode = Cull.CounterClockwise;
            device.RenderState.ZBufferEnable = true;
            device.RenderState.AlphaTestEnable = false;
            device.RenderState.AlphaBlendEnable = false;
        }

        private void DrawPlanetNameText(Device device, List<PlanetarySystem> visibleSystems) {
            this.FONTSIZE = 10;
            // Fades names by camera height, taken from the translation y of the inverse view:
            // alpha = 1.5 − y/3000, clamped to [0,1]. At y=1500 names are opaque and at 3000 half
            // transparent. At 4500 or above alpha is 0 and the method returns without drawing.
            ColorValue color = new ColorValue(1f, 1f, 1f, Math.Min(1f, Math.Max(0.0f, 1.5f - camera.ViewInverse.M42 / 3000f)));

            if (color.Alpha <= 0) return;

            int nextInList = 0;
            float textLength;
            string text;
            float startX;
            GuiDesignElement element;
            Character character;
            float texX, texY, texWidth, texHeight;
            // The same for every vertex; it becomes the second component of the offset vector,
            // next to the per-corner x/y offsets.
            float yOffset = -13;


            foreach (PlanetarySystem ps in visibleSystems) {
                textLength = 0;

                text = ps.Name;

                foreach (char c in text) {
                    // Width is the sum of scaled advances, with Characters indexed by character
                    // code. For example, five glyphs advancing 0.05 each at FONTSIZE 10 give 2.5,
                    // so the string starts at −1.25.
                    textLength += font.Characters[(int)c].XAdvance * FONTSIZE;
                }

                // Offset so that the string is centered
                startX = -textLength / 2;

                for (int i = 0; i < text.Length; ++i) {
                    element = font.Characters[(int)text[i]].Element;
                    character = font.Characters[(int)text[i]];

                    texX = element.x;
                    texY = element.y;
                    texWidth = element.w;
                    texHeight = element.h;
           
                    // First vertex
                    verts[nextInList++] = new TextVertex((float)ps.X, 0, (float)ps.Y, texX, texY,
                        0, yOffset, startX + (character.XOffset * FONTSIZE), 0 - (character.YOffset * FONTSIZE), color);

                    // Second vertex
                    verts[nextInList++] = new TextVertex((float)ps.X, 0, (float)ps.Y, texX + texWidth, texY,
                        0, yOffset, startX + ((character.Width + character.XOffset) * FONTSIZE), 0 - (character.YOffset * FONTSIZE), color);

                    // Third vertex
                    verts[nextInList++] = new TextVertex((float)ps.X, 0, (float)ps.Y, texX + texWidth, texY + texHeight,
                        0, yOffset, startX + ((character.Width + character.XOffset) * FONTSIZE), 0 - ((character.Height + character.YOffset) * FONTSIZE), color);

                    // Fourth vertex
                    verts[nextInList++] = new TextVertex((float)ps.X, 0, (float)ps.Y, texX, texY + texHeight,
                        0, yOffset, startX + (character.XOffset * FONTSIZE), 0 - ((character.Height + character.YOffset) * FONTSIZE), color);

                    // Update the x offset so that next letter is displayed correctly
                    startX += character.XAdvance * FONTSIZE;


                    // Flushes at 500 glyphs: 2000 vertices and 1000 triangles. Discard lets the
                    // driver supply fresh memory instead of waiting on the previous draw.
                    // Resetting nextInList refills the array from the start.
                    if (nextInList == BATCHSIZE * 4) {
                        vBuffer.SetData(verts, 0, LockFlags.Discard);
                        effect.Begin(0);
                        effect.BeginPass(0);
                        device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, BATCHSIZE * 4, 0, BATCHSIZE * 2);
                        effect.EndPass();
                        effect.End();
                        nextInList = 0;
                    }
                }

            }

            // Draws the remainder. nextInList is always a multiple of 4, so nextInList/2 is the
            // triangle count; for example, 3 glyphs give 12 vertices and 6 triangles.
            if (nextInList > 0) {
                vBuffer.SetData(verts, 0, LockFlags.Discard);
                effect.Begin(0);
                effect.BeginPass(0);
                device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, nextInList, 0, nextInList / 2);
                effect.EndPass();
                effect.End();
            }
        }

        private void DrawShipCountText(Device device, List<Fleet> visibleFleets) {
            this.FONTSIZE = 9;
            ColorValue color = new ColorValue(1f, 1f, 1f, 1f);

            // Shrinks counts with camera height: 0.0009 × clamp(1.2 − y/7500, 0.5, 1). At y≤1500
            // the factor is 1, at 4500 it is 0.6 (0.00054), and from 5250 up it is 0.5. The value
            // stays set until Render resets it next frame.
            effect.SetValue(scaleModifier, 0.0009f * Math.Max(0.5f, Math.Min(1f, 1.2f - camera.ViewInverse.M42 / 7500f)));

            // This local array hides the field of the same name, and the flushes below upload this
            // one.
            TextVertex[] verts = new TextVertex[BATCHSIZE * 4];

            int nextInList = 0;
            float textLength;
            string text;
            float startX;
            GuiDesignElement element;
            Character character;
            float texX, texY, texWidth, texHeight;
            float posX, posY;
            float yOffset = -11; // Slight offset over planet


            foreach (Fleet f in visibleFleets) {
                textLength = 0;
                text = f.ShipCount.ToString();

                foreach (char c in text) {
                    textLength += font.Characters[(int)c].XAdvance * FONTSIZE;
                }

                // Offset so that the string is centered
                startX = -textLength / 2;

                for (int i = 0; i < text.Length; ++i) {


                    element = font.Characters[(int)text[i]].Element;
                    character = font.Characters[(int)text[i]];
              
                    texX = element.x;
                    texY = element.y;
                    texWidth = element.w;
                    texHeight = element.h;

                    // Fleets are anchored at the x and z translation of their world matrix.
                    posX = f.World.M41;
                    posY = f.World.M43;

                    // First vertex
                    verts[nextInList++] = new TextVertex(posX, 0, posY, texX, texY,
                        0, yOffset, startX + (character.XOffset * FONTSIZE), 0 - (character.YOffset * FONTSIZE), color);

                    // Second vertex
                    verts[nextInList++] = new TextVertex(posX, 0, posY, texX + texWidth, texY,
                        0, yOffset, startX + ((character.Width + character.XOffset) * FONTSIZE), 0 - (character.YOffset * FONTSIZE), color);

                    // Third vertex
                    verts[nextInList++] = new TextVertex(posX, 0, posY, texX + texWidth, texY + texHeight,
                        0, yOffset, startX + ((character.Width + character.XOffset) * FONTSIZE), 0 - ((character.Height + character.YOffset) * FONTSIZE), color);

                    // Fourth vertex
                    verts[nextInList++] = new TextVertex(posX, 0, posY, texX, texY + texHeight,
                        0, yOffset, startX + (character.XOffset * FONTSIZE), 0 - ((character.Height + character.YOffset) * FONTSIZE), color);

                    // Update the x offset so that next letter is displayed correctly
                    startX += character.XAdvance * FONTSIZE;

                    if (nextInList == BATCHSIZE * 4) {
                        vBuffer.SetData(verts, 0, LockFlags.Discard);
                        effect.Begin(0);
                        effect.BeginPass(0);
                        device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, BATCHSIZE * 4, 0, BATCHSIZE * 2);
                        effect.EndPass();
                        effect.End();
                        nextInList = 0;
                    }

            
                }

            }

            if (nextInList > 0) {
                vBuffer.SetData(verts, 0, LockFlags.Discard);
                effect.Begin(0);
                effect.BeginPass(0);
                device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, nextInList, 0, nextInList / 2);
                effect.EndPass();
                effect.End();
            }
        }

        public void LoadGraphicsContent(Device device, bool loadAllContent) {
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: StarmapTextRenderer - Start");
            
            if (loadAllContent) {
                // On a full load the effect, handles, declaration and index buffer are created.
                // The index buffer lives in the Managed pool, survives a device reset, and is
                // built only here.
                this.effect = Effect.FromFile(device, @"Content\shaders\StarmapTextShader.fx", null, null, ShaderFlags.None, null);
                viewHandle = effect.GetParameter(null, "view");
                projectionHandle = effect.GetParameter(null, "projection");
                textureHandle = effect.GetParameter(null, "diffuseTexture");
                scaleModifier = effect.GetParameter(null, "scaleModifier");


                vDecl = new VertexDeclaration(device, TextVertex.Elements);
                BuildIndexBuffer(device);
            } else {
                // After a device reset, only the effect's device-dependent state needs restoring.
                effect.OnResetDevice();
            }

            // A dynamic Default-pool buffer does not survive a device reset, so it is created on
            // every load and disposed on every unload.
            vBuffer = new VertexBuffer(typeof(TextVertex), BATCHSIZE * 4, device, Usage.WriteOnly | Usage.Dynamic, TextVertex.Format, Pool.Default);

            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: StarmapTextRenderer - Done");
        }

        private void BuildIndexBuffer(Device device) {
            iBuffer = new IndexBuffer(typeof(short), BATCHSIZE * 6, device, Usage.WriteOnly, Pool.Managed);

            short[] indices = new short[BATCHSIZE * 6];
            short current = 0;
            // Each quad's vertices current..current+3 form triangles (0,1,2) and (0,2,3), matching
            // the corner order in the draw methods. i steps by 6 up to 3000, which fits in a
            // short.
            for (short i = 0; i < indices.Length; i += 6) {
                indices[i] = current;
                indices[i + 1] = (short)(current + 1);
                indices[i + 2] = (short)(current + 2);
                indices[i + 3] = current;
                indices[i + 4] = (short)(current + 2);
                indices[i + 5] = (short)(current + 3);
                current += 4;
            }

            iBuffer.SetData(indices, 0, LockFlags.None);
        }


        /// <summary>
        /// A full unload disposes the declaration, index buffer and effect. A partial unload
        /// (device lost) only releases the effect's device state, keeping the rest for
        /// LoadGraphicsContent(device, false). The vertex buffer is disposed in both cases.
        /// </summary>
        public void UnloadGraphicsConent(bool unloadAllContent) {
            if (unloadAllContent) {
                vDecl.Dispose();
                iBuffer.Dispose();
                try {
                    effect.Dispose();
                } catch (Exception e) {
                    System.Diagnostics.Debug.WriteLine(e.Message);
                }
            } else {
                effect.OnLostDevice();
            }

            vBuffer.Dispose();
        }

        private struct TextVertex {
            /// <summary>
            /// Byte offsets: position (12 bytes) at 0, UV (8) at 12, the Float4 offset vector as
            /// TEXCOORD1 at 20, and packed color at 36, 40 bytes in total, equal to StrideSize. The
            /// struct's field order must match.
            /// </summary>
            public readonly static VertexElement[] Elements =
            {
            new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
            new VertexElement(0, 12, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
            new VertexElement(0, 20, DeclarationType.Float4, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 1),
            new VertexElement(0, 36, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0),
			VertexElement.VertexDeclarationEnd
        };

            public const int StrideSize = 40;
            /// <summary>
            /// These flags describe only position, one UV set and color, and are used when creating
            /// the vertex buffer. The declaration bound in Render describes the full layout,
            /// including the offset vector.
            /// </summary>
            public const VertexFormats Format = VertexFormats.Position | VertexFormats.Texture1 | VertexFormats.Diffuse;

            private Vector3 position;
            private Vector2 texCoords;
            private Vector4 offset;
            private int color;

            /// <summary>
            /// The offset vector packs (offX, offY, sizeX, sizeY). Callers pass 0, the vertical
            /// offset, and the corner's x and y. The color is stored as a packed ARGB int to match
            /// the Color declaration type.
            /// </summary>
            public TextVertex(float x, float y, float z, float u, float v, float offX, float offY, float sizeX, float sizeY, ColorValue color) {
                position = new Vector3(x, y, z);
                texCoords = new Vector2(u, v);
                offset = new Vector4(offX, offY, sizeX, sizeY);
                this.color = color.ToArgb();
            }

            public TextVertex(float x, float y, float z, Vector2 texCoord, float offX, float offY, float sizeX, float sizeY, ColorValue color) {
                position = new Vector3(x, y, z);
                texCoords = texCoord;
                offset = new Vector4(offX, offY, sizeX, sizeY);
                this.color = color.ToArgb();
            }



        }
    }
}
