/*
 * Draws every planetary system's sun as one additively blended, textured quad through the
 * SunShader effect. BuildStars stores the systems and rebuilds the vertex data, and the index data
 * too when it already exists. Each system gets four vertices that share its X/Y as an XZ position
 * at height zero; each vertex carries a ±SUNSIZE corner offset for the effect to use.
 * LoadGraphicsContent(true) must run before Update or Render, because it creates the effect, the
 * parameter handles and the buffers. Update feeds the effect the scaled game time, and Render uses
 * the unscaled time for two opposite rotations.
 */
namespace LostEmpire.NewStarmapStuff.GalaxyRendering
{
    using LostEmpire.GameLogic;
    using Microsoft.DirectX;
    using Microsoft.DirectX.Direct3D;
    using Pollux.MDXEngine;
    using System;
    using System.Runtime.CompilerServices;

    internal class SunRenderer
    {
        /// <summary>
        /// One colour per sun type, indexed directly by PlanetarySystem.SunType when vertices are
        /// built.
        /// </summary>
        private Colour[] sunColors;
        /// <summary>
        /// Number of systems; it sizes both buffers at 4 vertices and 6 indices per system.
        /// </summary>
        private int stars;
        private Texture sunTexture;
        private Texture starTexture;
        private Microsoft.DirectX.Direct3D.Effect effect;
        private Device device;
        /// <summary>
        /// Last game time seen by Update, unscaled; Render derives the sun rotation angles from it.
        /// </summary>
        private float time;
        private EffectHandle viewHandle;
        private EffectHandle projectionHandle;
        private EffectHandle sunTextureHandle;
        private EffectHandle starTextureHandle;
        private EffectHandle sunAlphaHandle;
        private EffectHandle starSizeHandle;
        private EffectHandle timeHandle;
        private EffectHandle rotMat1;
        private EffectHandle rotMat2;
        private LostEmpire.GameLogic.PlanetarySystem[] systems;
        private ICamera camera;
        private VertexDeclaration vDecl;
        private VertexBuffer vBuffer;
        private IndexBuffer iBuffer;
        /// <summary>
        /// Half the width of each sun quad, so every quad is 30 units across.
        /// </summary>
        private const float SUNSIZE = 15f;

        public SunRenderer(ICamera camera)
        {
            this.camera = camera;
        }

        public void BuildStars(LostEmpire.GameLogic.PlanetarySystem[] systems)
        {
            this.systems = systems;
            this.stars = systems.Length;
            // The table is rebuilt on every call and must hold an entry for every SunType in the
            // array, or BuildVertives throws.
            this.sunColors = InitializeSunColors();
            // The index buffer is only rebuilt here once a device and a buffer already exist;
            // before that, LoadGraphicsContent builds it.
            if (this.device != null && this.iBuffer != null && this.stars > 0)
            {
                this.iBuffer.Dispose();
                this.BuildIndicies(this.device);
            }
            // Before LoadGraphicsContent has stored a device, this call does nothing, and the data
            // is built later during loading.
            this.BuildVertives(this.device);
        }

        public void Update(GameTime gameTime)
        {
            this.time = gameTime.TotalTime;
            // The effect gets five times the game time, while Render's rotation uses the plain
            // value.
            this.effect.SetValue(this.timeHandle, this.time * 5f);
        }

        public void Render(Device device)
        {
            this.effect.SetValue(this.viewHandle, this.camera.View);
            this.effect.SetValue(this.projectionHandle, this.camera.Projection);
            this.effect.SetValue(this.sunTextureHandle, this.sunTexture);
            this.effect.SetValue(this.starTextureHandle, this.starTexture);
            // Row 4 of the inverse view holds the camera position, so M42 is the camera height.
            // sunAlpha = clamp(height/2500 - 1, 0, 1): it is 0 up to height 2500, 0.5 at 3750 and
            // 1 from 5000 up.
            this.effect.SetValue(this.sunAlphaHandle, Math.Max(0f, Math.Min(1f, (this.camera.ViewInverse.M42 / 2500f) - 1f)));
            // starSize = clamp(0.5 + height/2500, 2, 5): it is 2 up to height 3750, 3.5 at 7500
            // and 5 from 11250 up.
            this.effect.SetValue(this.starSizeHandle, Math.Max(2f, Math.Min(5f, 0.5f + (this.camera.ViewInverse.M42 / 2500f))));
            // The angles are time/8 and -time/8, so the two rotations turn in opposite directions
            // and each completes a turn every 16π ≈ 50.3 time units.
            float[] value = new float[] { (float) Math.Sin((double) (this.time / 8f)), (float) Math.Cos((double) (this.time / 8f)) };
            float[] numArray2 = new float[] { (float) Math.Sin((double) (-this.time / 8f)), (float) Math.Cos((double) (-this.time / 8f)) };
            this.effect.SetValue(this.rotMat1, value);
            this.effect.SetValue(this.rotMat2, numArray2);
            device.SetStreamSource(0, this.vBuffer, 0);
            device.Indices = this.iBuffer;
            device.VertexDeclaration = this.vDecl;
            // Additive blending (source × alpha + destination) makes overlapping glows brighten.
            // With depth writes off, the quads do not hide one another, and with culling off each
            // quad shows whichever way it is wound on screen.
            device.RenderState.AlphaBlendEnable = true;
            device.RenderState.SourceBlend = Blend.SourceAlpha;
            device.RenderState.DestinationBlend = Blend.One;
            device.RenderState.BlendOperation = BlendOperation.Add;
            device.RenderState.ZBufferWriteEnable = false;
            device.RenderState.CullMode = Cull.None;
            this.effect.Begin(FX.None);
            this.effect.BeginPass(0);
            // Every system is 4 vertices and 2 triangles, so 10 systems draw 40 vertices as 20
            // triangles.
            device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, this.stars * 4, 0, this.stars * 2);
            this.effect.EndPass();
            this.effect.End();
            // Only blending and depth writes are switched back; the blend factors and the cull
            // mode stay as set above.
            device.RenderState.AlphaBlendEnable = false;
            device.RenderState.ZBufferWriteEnable = true;
        }

        /// <summary>
        /// With loadAllContent true, the effect, handles, declaration and buffers are created. With
        /// false, only the effect is restored after a device reset, pairing with
        /// UnloadGraphicsContent(false).
        /// </summary>
        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            this.device = device;
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: SunRenderer - Start");
            if (loadAllContent)
            {
                this.effect = Microsoft.DirectX.Direct3D.Effect.FromFile(device, @"Content\shaders\SunShader.fx", null, null, ShaderFlags.None, null);
                this.viewHandle = this.effect.GetParameter(null, "view");
                this.projectionHandle = this.effect.GetParameter(null, "projection");
                this.sunTextureHandle = this.effect.GetParameter(null, "sunTexture");
                this.starTextureHandle = this.effect.GetParameter(null, "starTexture");
                this.sunAlphaHandle = this.effect.GetParameter(null, "sunAlpha");
                this.starSizeHandle = this.effect.GetParameter(null, "starSize");
                this.rotMat1 = this.effect.GetParameter(null, "rotSun1");
                this.rotMat2 = this.effect.GetParameter(null, "rotSun2");
                this.timeHandle = this.effect.GetParameter(null, "time");
                this.vDecl = new VertexDeclaration(device, StarVertex.Elements);
                this.sunTexture = modBattleVars.dxResources.GetTexture(ResourceGroup.SystemView, "sun.dds");
                this.starTexture = modBattleVars.dxResources.GetTexture(ResourceGroup.Starmap, "starBig.dds");
                // The index buffer is sized from stars at this point; BuildStars rebuilds it for a
                // later system count.
                this.BuildIndicies(device);
                this.BuildVertives(device);
            }
            else
            {
                // The buffers live in Pool.Managed and survive a reset, so only the effect needs
                // resetting.
                this.effect.OnResetDevice();
            }
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: SunRenderer - Done");
        }

        /// <summary>
        /// With true, the buffers, the declaration and the effect are released, and any exception
        /// from releasing the effect is swallowed. The textures come from dxResources and are not
        /// disposed here. With false, the effect only prepares for a lost device.
        /// </summary>
        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            if (unloadAllContent)
            {
                this.iBuffer.Dispose();
                this.vDecl.Dispose();
                this.vBuffer.Dispose();
                try
                {
                    this.effect.Dispose();
                    return;
                }
                catch (Exception)
                {
                    return;
                }
            }
            this.effect.OnLostDevice();
        }

        /// <summary>
        /// Builds four vertices per system in the order (0,0)/(-15,15), (1,0)/(15,15),
        /// (1,1)/(15,-15), (0,1)/(-15,-15) as texture coordinate/offset, all at the system's
        /// position. The winding matches the index pattern in BuildIndicies.
        /// </summary>
        private void BuildVertives(Device device)
        {
            if (device != null)
            {
                StarVertex[] data = new StarVertex[this.stars * 4];
                int index = 0;
                // i steps one quad (4 vertices) at a time, while index steps one system.
                for (int i = 0; i < (this.stars * 4); i += 4)
                {
                    Colour colour = this.sunColors[this.systems[index].SunType];
                    // Next(0xff) gives an alpha from 0 to 254, chosen once per star and shared by
                    // its four vertices.
                    colour.A = (byte) modInitiate.Random.Next(0xff);
                    data[i] = new StarVertex((float) this.systems[index].X, 0f, (float) this.systems[index].Y, 0f, 0f, -SUNSIZE, SUNSIZE, colour);
                    data[i + 1] = new StarVertex((float) this.systems[index].X, 0f, (float) this.systems[index].Y, 1f, 0f, SUNSIZE, SUNSIZE, colour);
                    data[i + 2] = new StarVertex((float) this.systems[index].X, 0f, (float) this.systems[index].Y, 1f, 1f, SUNSIZE, -SUNSIZE, colour);
                    data[i + 3] = new StarVertex((float) this.systems[index].X, 0f, (float) this.systems[index].Y, 0f, 1f, -SUNSIZE, -SUNSIZE, colour);
                    index++;
                }
                // The old buffer is released first; with no systems, no new buffer is made and
                // vBuffer stays null.
                if (this.vBuffer != null)
                {
                    this.vBuffer.Dispose();
                    this.vBuffer = null;
                }
                if (data.Length > 0)
                {
                    this.vBuffer = new VertexBuffer(typeof(StarVertex), data.Length, device, Usage.WriteOnly, StarVertex.Format, Pool.Managed);
                    this.vBuffer.SetData(data, 0, LockFlags.NoOverwrite);
                }
            }
        }

        private static Vector2 RotateTextureCoordinate(Vector2 texCoord, float x, float y)
        {
            float angle = 0f;
            Matrix matrix = Matrix.RotationZ(angle);
            Matrix identity = Matrix.Identity;
            identity.M41 = x;
            identity.M42 = y;
            matrix *= identity;
            texCoord.TransformCoordinate(matrix);
            return texCoord;
        }

        /// <summary>
        /// Each quad becomes the triangles (q, q+1, q+2) and (q, q+2, q+3), where q = 4 × quad
        /// number. With 3 systems there are 18 indices, and the second quad reads 4,5,6,4,6,7. The
        /// indices are 16-bit, so the last vertex index 4·stars − 1 fits in a short only up to 8192
        /// systems.
        /// </summary>
        private void BuildIndicies(Device device)
        {
            short[] data = new short[this.stars * 6];
            short num2 = 0;
            for (int i = 0; i < data.Length; i += 6)
            {
                data[i] = num2;
                data[i + 1] = (short) (num2 + 1);
                data[i + 2] = (short) (num2 + 2);
                data[i + 3] = num2;
                data[i + 4] = (short) (num2 + 2);
                data[i + 5] = (short) (num2 + 3);
                num2 = (short) (num2 + 4);
            }
            // The size is in bytes, 2 per 16-bit index (the true flag), so 18 indices take 36
            // bytes.
            this.iBuffer = new IndexBuffer(device, 2 * data.Length, Usage.WriteOnly, Pool.Managed, true);
            this.iBuffer.SetData(data, 0, LockFlags.NoOverwrite);
        }

        /// <summary>
        /// Six entries, one per sun type, read by BuildVertives through SunType.
        /// </summary>
        public static Colour[] InitializeSunColors()
        {
            return new Colour[] { new Colour(0xff, 0xf9, 0x51), new Colour(0xff, 0xb8, 0x5b), new Colour(0xd1, 0xec, 0xff), new Colour(0xff, 0xff, 0xff), new Colour(0xff, 0xec, 160), new Colour(0xff, 0xd8, 0xd8) };
        }

        /// <summary>
        /// A 32-byte vertex: position at byte 0, the quad texture coordinate at 12, the corner
        /// offset at 20 as texture coordinate set 1, and the colour at 28. Elements feeds the
        /// vertex declaration, and Format is used when the vertex buffer is created.
        /// </summary>
        private struct StarVertex
        {
            private Vector3 position;
            private float u;
            private float v;
            private float oX;
            private float oY;
            private Colour color;
            public const VertexFormats Format = (VertexFormats.Texture1 | VertexFormats.Diffuse | VertexFormats.Position);
            public const int StrideSize = 0x20;
            public static readonly VertexElement[] Elements;
            static StarVertex()
            {
                VertexElement[] elementArray = new VertexElement[5];
                elementArray[0] = new VertexElement((short) 0, (short) 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0);
                elementArray[1] = new VertexElement((short) 0, (short) 12, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0);
                elementArray[2] = new VertexElement((short) 0, (short) 20, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 1);
                elementArray[3] = new VertexElement((short) 0, (short) 0x1c, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0);
                elementArray[4] = VertexElement.VertexDeclarationEnd;
                Elements = elementArray;
            }

            public StarVertex(float x, float y, float z, float u, float v, float offX, float offY, Colour color)
            {
                this.position = new Vector3(x, y, z);
                this.u = u;
                this.v = v;
                this.oX = offX;
                this.oY = offY;
                this.color = color;
            }

            public StarVertex(float x, float y, float z, Vector2 texCoord, float offX, float offY, Colour color)
            {
                this.position = new Vector3(x, y, z);
                this.u = texCoord.X;
                this.v = texCoord.Y;
                this.oX = offX;
                this.oY = offY;
                this.color = color;
            }
        }
    }
}
