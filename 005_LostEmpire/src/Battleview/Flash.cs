/*
 * Draws a square spanning -1 to 1 in x and y through an effect file whose globalAlpha parameter is
 * driven by Intensity. LoadGraphicsContent with true builds the effect, the declaration and the
 * index buffer, while with false it only resets the effect; both create the dynamic vertex buffer.
 * UnloadGraphicsContent mirrors this, so calls alternate load then unload with the same flag.
 * Render draws only when Intensity is above 0.01.
 */
using System;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;

namespace LostEmpire.Battleview
{
    class Flash
    {
        Effect effect;
        string effectFile;

        EffectHandle effectAlpha;

        Device device;

        VertexBuffer vBuffer;
        IndexBuffer iBuffer;

        VertexDeclaration vDeclaration;

        float intensity;

        public Effect Effect
        {
            get { return effect; }
        }

        public string EffectFile
        {
            get { return effectFile; }
        }

        /// <summary>
        /// Only stores the path; nothing is loaded until LoadGraphicsContent.
        /// </summary>
        public Flash(string effectFile)
        {
            this.effectFile = effectFile;
        }

        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            this.device = device;
            if (loadAllContent)
            {
                effect = Effect.FromFile(device, effectFile, null, null, ShaderFlags.None, null);
                effectAlpha = effect.GetParameter(null, "globalAlpha");

                vDeclaration = new VertexDeclaration(device, FlashVertex.Elements);

                BuildIndicies(device);
            }
            else
            {
                effect.OnResetDevice();
            }
            // The vertex buffer lives in Pool.Default, which Direct3D does not keep across a
            // device reset, so it is rebuilt on every load and disposed on every unload.
            vBuffer = new VertexBuffer(typeof(FlashVertex), 4, device, Usage.Dynamic | Usage.WriteOnly, FlashVertex.Format, Pool.Default);

            FlashVertex[] vertices = new FlashVertex[4];
            vertices[0] = new FlashVertex(-1.0f, 1.0f);
            vertices[1] = new FlashVertex(1.0f, 1.0f);
            vertices[2] = new FlashVertex(1.0f, -1.0f);
            vertices[3] = new FlashVertex(-1.0f, -1.0f);

            vBuffer.SetData(vertices, 0, LockFlags.Discard);
        }

        public float Intensity
        {
            get { return intensity; }
            // Requires the effect loaded by LoadGraphicsContent, since the value is pushed into
            // globalAlpha at once.
            set
            {
                intensity = value;
                effect.SetValue(effectAlpha, intensity);
            }
        }

        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            if (unloadAllContent)
            {
                iBuffer.Dispose();
                vDeclaration.Dispose();
                // An exception from disposing the effect is ignored, so the vertex buffer below is
                // still disposed.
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

        public void Render()
        {
            // Values up to 0.01 count as invisible: nothing is drawn and no render state is
            // changed.
            if (intensity > 0.01f)
            {
                device.RenderState.CullMode = Cull.None;
                device.Indices = iBuffer;
                device.RenderState.AlphaBlendEnable = true;
                // Depth writes are off so the translucent square does not hide what is drawn after
                // it. Culling, blending and depth writes are set back after the draw.
                device.RenderState.ZBufferWriteEnable = false;

                device.VertexDeclaration = vDeclaration;
                device.SetStreamSource(0, vBuffer, 0);
                effect.Begin(FX.None);
                effect.BeginPass(0);
                // The effect's End call follows the pass here.
                device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, 4, 0, 2);
                effect.EndPass();
                effect.End();
                device.RenderState.CullMode = Cull.CounterClockwise;
                device.RenderState.AlphaBlendEnable = false;
                device.RenderState.ZBufferWriteEnable = true;
            }
        }

        private void BuildIndicies(Device device)
        {
            // Two triangles, 0-1-2 and 0-2-3, split the square along its diagonal from vertex 0 to
            // vertex 2.
            short[] indicies = new short[6];
            indicies[0] = 0;
            indicies[1] = 1;
            indicies[2] = 2;
            indicies[3] = 0;
            indicies[4] = 2;
            indicies[5] = 3;

            // The size is in bytes: 6 sixteen-bit indices take 12 bytes. Pool.Managed lets the
            // buffer survive a device reset, which is why it is built only on a full load.
            iBuffer = new IndexBuffer(device, 2 * indicies.Length, Usage.WriteOnly, Pool.Managed, true);
            iBuffer.SetData(indicies, 0, LockFlags.None);
        }

        struct FlashVertex
        {
            public FlashVertex(float x, float y)
            {
                this.position = new Vector3(x, y, 0);
            }

            private Vector3 position;

            public const int StrideSize = 4;

            public static readonly VertexElement[] Elements = new VertexElement[]
            {
                new VertexElement(0, 0, DeclarationType.Float3,
                    DeclarationMethod.Default, DeclarationUsage.Position, 0), 
                VertexElement.VertexDeclarationEnd
            };

            public const VertexFormats Format = VertexFormats.Position;
        }
    }
}
