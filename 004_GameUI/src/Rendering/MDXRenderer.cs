/*
 * Draws the GUI's vertex array with Direct3D through an effect loaded from an embedded resource.
 * LoadGraphicsContent must run first: with loadAllContent true it binds the device and builds the
 * effect, the shared quad index buffer and the vertex declaration, and every call recreates the
 * dynamic vertex buffer. DrawVertices uploads the vertices and walks the draw-call list, switching
 * texture and scissor rectangle per batch. UnloadGraphicsContent releases what loading created.
 */
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace GameUI.Rendering
{
    public class MDXRenderer : IGuiRenderer
    {
        private VertexDeclaration vertexDeclaration;
        private VertexBuffer vertexBuffer;
        private IndexBuffer indexBuffer;
        private Effect effect;
        private EffectHandle textureHandle;
        private EffectHandle scalesHandle;
        private Device device;
        /// <summary>
        /// Index 0 holds the X scale and index 1 the Y scale; the setters below fill them and
        /// DrawVertices passes the array to the effect's "scales" parameter.
        /// </summary>
        private float[] scales = new float[2];
        
        public MDXRenderer()
        {
        }

        public void DrawVertices(VPositionColorTexture[] verticesToDraw, List<DrawCall> drawCalls)
        {
            // Discard replaces the whole buffer contents on each draw.
            vertexBuffer.SetData(verticesToDraw, 0, LockFlags.Discard);

            device.VertexDeclaration = vertexDeclaration;
            device.RenderState.CullMode = Cull.None;
            device.RenderState.AlphaBlendEnable = true;
            device.RenderState.AlphaTestEnable = true;
            device.RenderState.ZBufferEnable = false;
            device.RenderState.SourceBlend = Blend.SourceAlpha;
            device.RenderState.BlendOperation = BlendOperation.Add;
            device.RenderState.DestinationBlend = Blend.InvSourceAlpha;
            device.Indices = indexBuffer;
            // The 20-byte stride must match the size of one vertex in the uploaded array.
            device.SetStreamSource(0, vertexBuffer, 0, 20);
            device.RenderState.ScissorTestEnable = true;
            // The first draw call is read without a check, so the list must hold at least one
            // entry.
            Texture lastTexture = drawCalls[0].texture;

            effect.SetValue(textureHandle, lastTexture);
            effect.SetValue(scalesHandle, scales);
            effect.CommitChanges();
            effect.Begin(FX.None);
            effect.BeginPass(0);
                     
            //Draws in batches
            for (int i = 0; i < drawCalls.Count - 1; i++)
            {
                // A batch runs from its own start vertex up to the next call's start vertex, so
                // the last draw call only marks the end and is never drawn itself.
                int startVertex = drawCalls[i].vertex;
                int nextVertex = drawCalls[i + 1].vertex;
                int count = nextVertex - startVertex;
                if (count > 0 && !drawCalls[i].texture.Disposed)
                {
                    if (drawCalls[i].texture != lastTexture)
                    {
                        lastTexture = drawCalls[i].texture;
                        effect.SetValue(textureHandle, drawCalls[i].texture);
                        effect.CommitChanges();
                    }
                    device.ScissorRectangle = drawCalls[i].rectangle.MDXRectangle;
                    // Passing startVertex as the base vertex makes index 0 mean the batch's first
                    // vertex, so every batch reads the index buffer from its start. Each quad has
                    // four vertices and two triangles, so 8 vertices give count / 2 = 4 triangles.
                    device.DrawIndexedPrimitives(PrimitiveType.TriangleList, startVertex, 0, count, 0, count / 2);
                }
            }

            effect.EndPass();
            effect.End();
            // Turns scissor testing and blending back off and depth buffering back on after the
            // GUI pass.
            device.RenderState.ScissorTestEnable = false;
            device.RenderState.ZBufferEnable = true;
            device.RenderState.AlphaBlendEnable = false;
        }

        public void LoadGraphicsContent(Device graphicsDevice, bool loadAllContent)
        {
            
             // With loadAllContent false only the device-reset work below runs, reusing the
             // existing effect, index buffer and declaration.
             if (loadAllContent)
             {
                 this.device = graphicsDevice;

                 //Code to load the preset gui effect
                 Assembly asm = Assembly.GetExecutingAssembly();
                 Stream res = asm.GetManifestResourceStream("GameUI.gui.fx");
                 effect = Effect.FromStream(device, res, null, null, ShaderFlags.None, null);
                 textureHandle = effect.GetParameter(null, "Texture");
                 scalesHandle = effect.GetParameter(null, "scales");
                 effect.Technique = "TransformTechnique";

                 SetupIndexBuffer();
                 vertexDeclaration = new VertexDeclaration(device, VPositionColorTexture.VertexElements);
             }
             effect.OnResetDevice();
             // 800000 bytes at 20 per vertex hold 40000 vertices, or 10000 quads. Default-pool
             // resources do not survive a device reset, so this buffer is rebuilt on every call.
             vertexBuffer = new VertexBuffer(device, 800000, 
                 Usage.Dynamic | Usage.WriteOnly, VertexFormats.Position | VertexFormats.Diffuse, Pool.Default);
        }

        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            // The default-pool vertex buffer is released on both device loss and full unload.
            vertexBuffer.Dispose();
            if(!unloadAllContent)
            {
                effect.OnLostDevice();
            }
            if (unloadAllContent)
            {
                indexBuffer.Dispose();
                vertexDeclaration.Dispose();
            }
        }

        private void SetupIndexBuffer()
        {
            // 60000 shorts give six indices per quad for 10000 quads, matching the vertex buffer's
            // capacity.
            indexBuffer = new IndexBuffer(device, sizeof(short) * 60000, Usage.WriteOnly, Pool.Managed, true);
            short[] indices = new short[60000];

            int index = 0;
            short verticeIndex = 0;
            for (int i = 0; i < Gui.MaxQuadsPerBatch; i++)
            {
                // Vertices 0 to 3 of each quad form the triangles (2,1,0) and (3,2,0), split along
                // the 0–2 diagonal.
                indices[index + 0] = (short)(verticeIndex + 2);
                indices[index + 1] = (short)(verticeIndex + 1);
                indices[index + 2] = (short)(verticeIndex + 0);
                indices[index + 3] = (short)(verticeIndex + 3);
                indices[index + 4] = (short)(verticeIndex + 2);
                indices[index + 5] = (short)(verticeIndex + 0);

                index += 6;
                verticeIndex += 4;
            }
            indexBuffer.SetData(indices, 0, LockFlags.NoOverwrite);
        }

        /// <summary>
        /// Sets the X scale for the render effect
        /// </summary>
        public float XScale 
        {
            set
            {
                scales[0] = value;
            }
        }

        /// <summary>
        /// Sets the Y scale for the render effect
        /// </summary>
        public float YScale
        {
            set
            {
                scales[1] = value;
            }
        }
    }
}
