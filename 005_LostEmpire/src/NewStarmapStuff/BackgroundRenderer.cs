/*
 * Draws one screen-sized textured quad as the starmap backdrop and shifts its texture sideways as
 * the camera turns. LoadGraphicsContent must run with loadAllContent set before Render. That full
 * load creates the effect, the texture, a four-vertex buffer and a six-index buffer; otherwise it
 * only resets the effect after a device reset. UnloadGraphicsContent mirrors this: it releases the
 * declaration, buffers and texture, or only tells the effect the device was lost. Render turns the
 * camera's look direction into a horizontal texture offset, draws two triangles with depth testing
 * off and then switches depth back on.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Windows.Forms;

namespace LostEmpire.NewStarmapStuff
{
    class BackgroundRenderer
    {
        /// <summary>
        /// Each vertex is four floats (X, Y, U, V), 16 bytes in all. The declaration puts the
        /// position at byte offset 0 and the texture coordinate at offset 8, matching the field
        /// order.
        /// </summary>
        public struct BackgroundVertex
        {
            public const int SizeInBytes = 4 * 4;
            public const VertexFormats Format = VertexFormats.Position;

            public float X;
            public float Y;
            public float U;
            public float V;

            public BackgroundVertex(float x, float y, float u, float v)
            {
                X = x;
                Y = y;
                U = u;
                V = v;
            }

            public static readonly VertexElement[] VertexElements = new VertexElement[]
                {
                    new VertexElement(0,  0, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.Position, 0),
                    new VertexElement(0,  8, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
                    VertexElement.VertexDeclarationEnd
                };
        }

        Effect effect;
        Device device;
        Texture texture;

        VertexBuffer vertexBuffer;
        IndexBuffer indexBuffer;
        VertexDeclaration vertexDeclaration;
        BackgroundVertex[] vertices;

        ICamera camera;

        public BackgroundRenderer(ICamera camera)
        {
            this.camera = camera;
        }

        public void Update()
        { }

        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
              
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: BackGroundRenderer - Start");
            this.device = device;

            if (loadAllContent)
            {
                effect = Effect.FromFile(device, String.Format("{0}\\Content\\shaders\\{1}", Application.StartupPath, "BackgroundShader.fx"), null, null, 0, null);
                // The vertex buffer holds 4 vertices in the managed pool. That is why a reset
                // (loadAllContent false) only has to restore the effect.
                vertexBuffer = new VertexBuffer(typeof(BackgroundVertex), 4, device, Usage.WriteOnly, BackgroundVertex.Format, Pool.Managed);
                vertexDeclaration = new VertexDeclaration(device, BackgroundVertex.VertexElements);
                texture = TextureLoader.FromFile(device, Application.StartupPath + "\\Content\\Starmap\\Background.png");
                effect.SetValue(effect.GetParameter(null, "backgroundTexture"), texture);
                effect.CommitChanges();

                // 2 triangles × 3 indices × 2 bytes = 12 bytes; the final true selects 16-bit
                // indices to match the short array.
                indexBuffer = new IndexBuffer(device, 2 * 3 * sizeof(short), Usage.WriteOnly, Pool.Managed, true);
                short[] indices = new short[6];
                int i = 0;
                int k = 0;
                // The loop runs once with k = 0 and gives the indices 2,1,0 and 3,2,0. These are
                // two triangles sharing the diagonal from vertex 0 to vertex 2.
                for (int j = 0; j < 1; j++)
                {
                    indices[i] = (short)(k + 2);
                    indices[i + 1] = (short)(k + 1);
                    indices[i + 2] = (short)(k);
                    indices[i + 3] = (short)(k + 3);
                    indices[i + 4] = (short)(k + 2);
                    indices[i + 5] = (short)(k);
                    i += 6;
                    k += 4;
                }

                indexBuffer.SetData(indices, 0, LockFlags.NoOverwrite);

                vertices = new BackgroundVertex[4];
                // The corners span -1 to 1 on both axes, and the texture coordinates span 0 to 1.
                // The corner (-1, 1) gets UV (0, 0) and the corner (1, -1) gets UV (1, 1).
                vertices[0] = new BackgroundVertex(-1, 1, 0, 0);
                vertices[1] = new BackgroundVertex(1, 1, 1, 0);
                vertices[2] = new BackgroundVertex(1, -1, 1, 1);
                vertices[3] = new BackgroundVertex(-1, -1, 0, 1);

                vertexBuffer.SetData(vertices, 0, LockFlags.Discard);
            }
            else
            {
                effect.OnResetDevice();
            }
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: BackGroundRenderer - Start");
        }

        /// <summary>
        /// vertexDeclaration is disposed without a null check, so a full unload assumes a full load
        /// has happened before.
        /// </summary>
        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            if (unloadAllContent)
            {
                vertexDeclaration.Dispose();

                if (vertexBuffer != null && vertexBuffer!=null && !vertexBuffer.Disposed)
                    vertexBuffer.Dispose();

                if (indexBuffer != null && !indexBuffer.Disposed)
                    indexBuffer.Dispose();

                if (texture != null && texture != null && !texture.Disposed)
                    texture.Dispose();
            }
            else
            {
                effect.OnLostDevice();
            }
        }

        public void Render()
        {
            // TransformNormal ignores translation, so rotating +Z by the inverse view matrix gives
            // the camera's forward direction in world space.
            Vector3 lookAt = Vector3.TransformNormal(new Vector3(0, 0, 1), camera.ViewInverse);

            // Atan2 gives the heading in the X/Z plane, from -π to π. Dividing it by π gives an
            // offset from -1 to 1. Facing +X gives 0; facing -Z gives Atan2(1, 0) = π/2, so the
            // offset is 0.5.
            float angle1 = (float)Math.Atan2(-lookAt.Z, lookAt.X);

            float[] uvOffset = { angle1 / (float)Math.PI, 0 };
            effect.SetValue(effect.GetParameter(null, "offset"), uvOffset);

            device.VertexDeclaration = vertexDeclaration;
            device.RenderState.CullMode = Cull.None;
            device.RenderState.AlphaBlendEnable = false;
            device.RenderState.AlphaTestEnable = false;
            // With depth buffering off, the backdrop quad does not hide anything drawn after it.
            device.RenderState.ZBufferEnable = false;
            device.RenderState.SourceBlend = Blend.SourceAlpha;
            device.RenderState.BlendOperation = BlendOperation.Add;
            device.RenderState.DestinationBlend = Blend.InvSourceAlpha;
            device.Indices = indexBuffer;
            // The stride passed here must equal SizeInBytes (16) so the buffer is read vertex by
            // vertex.
            device.SetStreamSource(0, vertexBuffer, 0, BackgroundVertex.SizeInBytes);

            effect.Begin(0);
            effect.BeginPass(0);
            // 4 vertices and 4 / 2 = 2 triangles, matching the six indices built at load time.
            device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, vertices.Length, 0, vertices.Length / 2);


            effect.EndPass();
            effect.End();

            // Only depth buffering is switched back on; the cull and blend states set above stay
            // in effect for whatever is drawn next.
            device.RenderState.ZBufferEnable = true;
        }  
    }
}
