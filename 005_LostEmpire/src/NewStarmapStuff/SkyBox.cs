/*
 * Draws a cube-mapped skybox: eight unit-cube corners and 36 sixteen-bit indices go into managed
 * buffers, and an effect loaded from a shader file samples the cube texture along each vertex's
 * direction. LoadGraphicsContent(true) must run before any Render call, because it creates the
 * buffers, the effect, the parameter handle and the vertex declaration. After that, the false
 * paths of UnloadGraphicsContent and LoadGraphicsContent only carry the effect through a device
 * loss and reset. Each Render scales by size, places the box with either the stored position or a
 * caller's world matrix, and combines that with the camera's view-projection. It draws with depth
 * writes off and the cull mode flipped, then sets both states back.
 */
using System;
using System.Runtime.InteropServices;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace LostEmpire.NewStarmapStuff
{
    /// <summary>
    /// Owns its buffers, declaration and effect once loaded; the camera and cube texture are
    /// supplied by the caller.
    /// </summary>
    internal class Skybox
    {
        /// <summary>
        /// Sequential layout keeps the bytes in the order VertexElements describes: position at
        /// offset 0, texture coordinate at offset 12.
        /// </summary>
        [StructLayout(LayoutKind.Sequential), Serializable]
        public struct SkyboxVertex
        {

            /// <summary>
            /// Two Float3 values of 12 bytes each; Render passes this as the stream stride, so it
            /// has to match the struct's size.
            /// </summary>
            public const int StrideSize = 24;


            /// <summary>
            /// Passed only to the VertexBuffer constructor in BuildSkyBox; Render sets the
            /// declaration built from VertexElements on the device.
            /// </summary>
            public const VertexFormats Format = VertexFormats.Position;


            

            /// <summary>
            /// Stream 0 carries a position and a three-component texture coordinate, which the cube
            /// map uses as a lookup direction rather than a 2D UV.
            /// </summary>
            public static readonly VertexElement[] VertexElements =
        new VertexElement[] {
      new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default,
      DeclarationUsage.Position, 0),
      new VertexElement(0, 12, DeclarationType.Float3, DeclarationMethod.Default,
      DeclarationUsage.TextureCoordinate, 0),
      VertexElement.VertexDeclarationEnd
        };
	
	
            private Vector3 position;
    
            private Vector3 textureCoordinate;

            public SkyboxVertex(Vector3 position, Vector3 tex)
            {
                this.position = position;                
                this.textureCoordinate = tex;
            }

            /// <summary>
            /// x, y, z form the position and t1, u1, w1 the texture coordinate, in that order.
            /// </summary>
            public SkyboxVertex(float x, float y, float z, float t1, float u1, float w1)
            {
                this.position = new Vector3(x, y, z);                
                this.textureCoordinate = new Vector3(t1, u1, w1);
            }


            public static bool operator !=(SkyboxVertex left, SkyboxVertex right)
            {
                return (left.GetHashCode() != right.GetHashCode());
            }

           
            public static bool operator ==(SkyboxVertex left, SkyboxVertex right)
            {
                return (left.GetHashCode() == right.GetHashCode());
            }

          
            public override bool Equals(object obj)
            {   
                return (this == ((SkyboxVertex)(obj)));
            }


            public override int GetHashCode()
            {   
                return (this.position.GetHashCode() |
                        this.textureCoordinate.GetHashCode());
            }

            public Vector3 Position
            {   get {  return this.position; }   
                set { this.position = value; }
            }

            public float X
            {
                get { return this.position.X; }
                set { this.position.X = value; }
            }


            public float Y
            {
                get { return this.position.Y; }
                set { this.position.Y = value; }
            }


            public float Z
            {
                get { return this.position.Z; }
                set { this.position.Z = value; }
            }

            public Vector3 TextureCoordinate
            {
                get { return this.textureCoordinate; }
                set { this.textureCoordinate = value; }
            }
        }


        // Objects used to create the simple skybox
        VertexBuffer vBuffer;
        IndexBuffer iBuffer;
        CubeTexture texture;
        Effect effect;
        VertexDeclaration vDeclaration;

        /// <summary>
        /// Looked up once in LoadGraphicsContent and written on every Render.
        /// </summary>
        EffectHandle worldViewProjection;
        ICamera camera;

        /// <summary>
        /// Both Render overloads rebuild this from size before using it, so the initial factor of
        /// ten is never what gets drawn.
        /// </summary>
        Matrix scale = Matrix.Scaling(10.0f, 10.0f, 10.0f);
        /// <summary>
        /// Read only by Render(Device); it is the origin until the Position setter is used.
        /// </summary>
        Vector3 position;
        /// <summary>
        /// Half the cube's edge in world units, since the corners span -1 to 1 on each axis.
        /// </summary>
        float size;

        /// <summary>
        /// Skybox Constructor
        /// </summary>
        /// <param name="camera"> camera being used in the 3D scence </param>
        /// <param name="texture"> Cube texture used to create this skybox </param>
        /// <param name="size"> Size of the Skybox </param>
        public Skybox(ICamera camera, CubeTexture texture, float size)
        {
            this.camera = camera;
            this.texture = texture;
            this.size = size;
        }

        /// <summary>
        /// Load all the content used when rendering the skybox
        /// </summary>
        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            // true means first load and creates everything; false is the device-reset path and
            // needs the effect from an earlier full load, since effect is null until then.
            if (loadAllContent)
            {
                this.BuildSkyBox(device);

                // The texture is a cube map so we will load our texture as
                // such
                effect = Effect.FromFile(device, "Content\\shaders\\skyboxShader.fx", null, null, 0, null);
                // The cube texture is bound here once, not on each draw.
                effect.SetValue(effect.GetParameter(null, "diffuseTexture"), texture);
                worldViewProjection = effect.GetParameter(null, "worldViewProj");
                // Built from VertexElements so the shader receives both the position and the 3D
                // texture coordinate.
                vDeclaration = new VertexDeclaration(
                device, SkyboxVertex.VertexElements);
            }
            else
            {
                effect.OnResetDevice();
            }
        }

        /// <summary>
        /// Release all of the content used in the skybox
        /// </summary>
        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            // true releases everything LoadGraphicsContent created; false only readies the effect
            // for a lost device so a later LoadGraphicsContent(false) can reset it.
            if (unloadAllContent)
            {
                vDeclaration.Dispose();
                vBuffer.Dispose();
                iBuffer.Dispose();

                // Any exception raised while disposing the effect is swallowed, so the method
                // still returns normally.
                try
                {
                    effect.Dispose();
                }
                catch (Exception)
                {
                    ;
                }
            }
            else
            {
                effect.OnLostDevice();
            }
        }

        /// <summary>
        /// Draw the Skybox 
        /// </summary>
        public void Render(Device device)
        {
            // Desable z-buffer
            device.RenderState.ZBufferWriteEnable = false;
            // Depth writes are off so the box leaves the depth buffer to geometry drawn
            // afterwards, and the discarded winding is swapped because the box is seen from
            // inside.
            device.RenderState.CullMode = Cull.Clockwise;

            // Read from the camera on every call, so the box follows the current view.
            Matrix wv = camera.ViewProjection;

            Matrix world = Matrix.Translation(position);
            scale = Matrix.Scaling(size, size, size);
            // Scale comes before translation. With size 10 and position (5,0,0), corner (1,1,-1)
            // becomes (10,10,-10) and then (15,10,-10).
            world = scale * world;
            // World is multiplied first, so the shader receives world, view and projection as one
            // matrix.
            wv = Matrix.Multiply(world, wv);
            
            effect.SetValue(worldViewProjection, wv);
            
            device.SetStreamSource(0, vBuffer, 0, SkyboxVertex.StrideSize);
            device.Indices = iBuffer;
            device.VertexDeclaration = this.vDeclaration;
                
            effect.CommitChanges();

            effect.Begin(0);
            effect.BeginPass(0);
            // Eight vertices from index 0 and twelve triangles, which uses all 36 entries in the
            // index buffer.
            device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, 8, 0, 12);
            effect.EndPass();
            effect.End();

            // Restore the std render states
            device.RenderState.ZBufferWriteEnable = true;
            // Both states are set to fixed values, so whatever cull mode or depth-write setting
            // was active before the call is not kept.
            device.RenderState.CullMode = Cull.CounterClockwise;
        }

        /// <summary>
        /// Same draw as Render(Device), except that the caller's world matrix replaces the
        /// translation from the stored position; the size scale is still applied first.
        /// </summary>
        public void Render(Device device, Matrix world)
        {
            // Desable z-buffer
            device.RenderState.ZBufferWriteEnable = false;
            device.RenderState.CullMode = Cull.Clockwise;

            Matrix wv = camera.ViewProjection;

            scale = Matrix.Scaling(size, size, size);            
            // Example: size 5 and a world translation of (0,2,0) take corner (-1,-1,-1) to
            // (-5,-5,-5) and then to (-5,-3,-5).
            scale = scale * world;
            wv = Matrix.Multiply(scale, wv);

            effect.SetValue(worldViewProjection, wv);

            device.SetStreamSource(0, vBuffer, 0, SkyboxVertex.StrideSize);
            device.Indices = iBuffer;
            device.VertexDeclaration = this.vDeclaration;

            effect.CommitChanges();

            effect.Begin(0);
            effect.BeginPass(0);
            device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, 8, 0, 12);
            effect.EndPass();
            effect.End();

            // Restore the std render states
            device.RenderState.ZBufferWriteEnable = true;
            device.RenderState.CullMode = Cull.CounterClockwise;
        }


        /// <summary>
        /// Create the size and position of our skybox
        /// </summary>
        /// <param name="device">Device being used in scene</param>
        private void BuildSkyBox(Device device)
        {
            // Each texture coordinate equals its position, so the cube-map direction points from
            // the centre through that corner; indices 0–3 are the y=1 corners and 4–7 the y=-1
            // corners.
            SkyboxVertex[] verts = new SkyboxVertex[]{
                new SkyboxVertex(new Vector3(-1,  1, -1), new Vector3(-1,  1, -1)),
                new SkyboxVertex(new Vector3(1,  1, -1),  new Vector3( 1,  1, -1)),
                new SkyboxVertex(new Vector3(1,  1,  1),  new Vector3( 1,  1,  1)),
                new SkyboxVertex(new Vector3(-1,  1,  1), new Vector3(-1,  1,  1)),
                new SkyboxVertex(new Vector3(-1, -1, -1), new Vector3(-1, -1, -1)),
                new SkyboxVertex(new Vector3(1, -1, -1),  new Vector3( 1, -1, -1)),
                new SkyboxVertex(new Vector3(1, -1,  1),  new Vector3( 1, -1,  1)),
                new SkyboxVertex(new Vector3(-1, -1,  1), new Vector3(-1, -1,  1))
            };

            // we need 12 triangles to make our box
            // 2 triangles = 1 face........
            short[] indices = new short[] {0, 3, 1,
                                           1, 3, 2,
                                           0, 1, 4, 
                                           1, 5, 4,
                                           1, 2, 5,
                                           2, 6, 5,
                                           2, 3, 6,
                                           3, 7, 6,
                                           3, 0, 7,
                                           0, 4, 7,
                                           7, 4, 6,
                                           4, 5, 6    
            };
          
            // The managed pool keeps the buffer contents across a device reset, which is why the
            // reset path only resets the effect.
            vBuffer = new VertexBuffer(typeof(SkyboxVertex), 8,
            device, Usage.WriteOnly, SkyboxVertex.Format, Pool.Managed);
            vBuffer.SetData(verts, 0, LockFlags.Discard);

            // 36 indices of 2 bytes each; the final true selects 16-bit indices to match the short
            // array.
            iBuffer = new IndexBuffer(device, 36 * 2, Usage.WriteOnly, Pool.Managed,
            true);
            iBuffer.SetData(indices, 0, LockFlags.NoOverwrite);   
        }

        /// <summary>
        /// Sets the position the skybox will be rendered in
        /// </summary>
        public Vector3 Position
        {
            // Write-only; the value is used only by Render(Device).
            set
            {
                position = value;

            }
        }

        /// <summary>
        /// Sets the new scale for the skybox
        /// </summary>
        public float Scale
        {
            set
            {
                size = value;
                // Render recomputes the matrix from size, so it is size that takes effect.
                scale = Matrix.Scaling(value, value, value);
            }
        }
    }
}
