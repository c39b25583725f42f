/*
 * Applies a bloom post-effect with a Direct3D effect file. The scene is drawn into a full-size
 * render texture, shrunk into a quarter-size one, blurred over eight passes that alternate between
 * two quarter-size textures, and composed with the full-size image onto the back buffer. The calls
 * follow an order: OnResetDevice creates the surfaces, the quad vertex buffer and the back-buffer
 * reference. Then, each frame, PreRenderKawasesHRD redirects drawing, the caller draws the scene,
 * and RenderKawasesHRD runs the passes. OnLostDevice releases device-bound objects for the next
 * OnResetDevice to rebuild.
 */
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace LostEmpire.NewStarmapStuff.Bloom
{
    class KawasesHDRLow
    {
        /// <summary>
        /// Position-only vertex for the full-screen quad drawn by every pass.
        /// </summary>
        protected struct CUSTOMVERTEX
        {
            /// <summary>
            /// Three floats of 4 bytes each, as the Position format reads them; Z stays 0.
            /// </summary>
            public const int StrideSize = 12;
            public float X, Y, Z;
            public CUSTOMVERTEX(float x, float y)
            {
                X = x;
                Y = y;
                Z = 0;
            }
        }
        const VertexFormats CustomFormat = VertexFormats.Position;
        //Shader Variablen
        private Effect KawaseFilter;

        /// <summary>
        /// Looked up once by name in the constructor and reused by every SetValue call.
        /// </summary>
        private EffectHandle HandleExposure;
        private EffectHandle HandleRenderMap;
        private EffectHandle HandleFullResMap;
        private EffectHandle HandleIteration;
        private EffectHandle HandlePixelSize;


        /// <summary>
        /// ScaleBuffer drives the downsample, and Bloom drives the blur passes and stays set for
        /// the compose pass.
        /// </summary>
        private EffectHandle ScaleBuffer;
        private EffectHandle Bloom;
        private EffectHandle Screenblit;

        /// <summary>
        /// renderTexture1 is full size and holds the scene. 2 and 3 are quarter size and take turns
        /// as blur source and target.
        /// </summary>
        private Texture renderTexture1;
        private Texture renderTexture2;
        private Texture renderTexture3;

        /// <summary>
        /// Level 0 of each texture, plus the render target current at OnResetDevice, which is the
        /// compose target.
        /// </summary>
        private Surface backBuffer;
        private Surface surface1;
        private Surface surface2;
        private Surface surface3;
        
        private VertexBuffer vBuffer;
        private VertexElement[] elements = new VertexElement[] {
												   new VertexElement(0, 0, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.Position, 0),
												   VertexElement.VertexDeclarationEnd
											   };

        /// <summary>
        /// Kept for the pixel size computed each frame.
        /// </summary>
        private SurfaceDescription backBDescription;
        private Device device;
        public KawasesHDRLow(Device device, SurfaceDescription backBufferDescription)
        {
            // Pool.Default render targets must be released before a device reset, which
            // OnLostDevice does.
            this.renderTexture1 = new Texture(device, backBufferDescription.Width, backBufferDescription.Height, 1, Usage.RenderTarget, Format.A8R8G8B8, Pool.Default);
            // Integer division sizes the blur textures, e.g. a 1024x768 back buffer gives 256x192.
            this.renderTexture2 = new Texture(device, backBufferDescription.Width/4, backBufferDescription.Height/4, 1, Usage.RenderTarget, Format.A8R8G8B8, Pool.Default);
            this.renderTexture3 = new Texture(device, backBufferDescription.Width/4, backBufferDescription.Height/4, 1, Usage.RenderTarget, Format.A8R8G8B8, Pool.Default);

            this.device = device;
            // The effect is loaded from the Content folder under the application's start-up path.
            this.KawaseFilter = Effect.FromFile(device, System.Windows.Forms.Application.StartupPath + @"\Content\shaders\Bloom\kawases.fx", (Include)null, (string)null, ShaderFlags.None, (EffectPool)null);

            this.ScaleBuffer = KawaseFilter.GetTechnique("ScaleBuffer");
            this.Bloom = KawaseFilter.GetTechnique("Bloom");
            this.Screenblit = KawaseFilter.GetTechnique("Screenblit");
       
            this.HandleExposure = KawaseFilter.GetParameter(null, "ExposureLevel");
            this.HandleRenderMap = KawaseFilter.GetParameter(null, "RenderMap");
            this.HandleFullResMap = KawaseFilter.GetParameter(null, "FullResMap");
            this.HandleIteration = KawaseFilter.GetParameter(null, "fIteration");
            this.HandlePixelSize = KawaseFilter.GetParameter(null, "pixelSize");
   


            this.backBDescription = backBufferDescription;

        }

        /// <summary>
        /// Must run after OnResetDevice, since surface1 is set only there. It clears the full-size
        /// target to color 0 so the scene the caller then draws lands on renderTexture1.
        /// </summary>
        public void PreRenderKawasesHRD(Device device)
        {
            device.SetRenderTarget(0, this.surface1);
            device.Clear(ClearFlags.Target, 0, 1.0f, 0);
  



        }

        public void RenderKawasesHRD(Device device, float deltaTime)
        {
            // The downsample pass reads the full-size scene and writes into renderTexture2 through
            // surface2.
            device.SetRenderTarget(0, surface2);
           
            KawaseFilter.Technique = ScaleBuffer;
            // One texel of the quarter-size target with the x step negated, e.g. width 1024 gives
            // -1/256 = -0.00390625.
            float width = -1.0F / (float)(backBDescription.Width / 4.0F);
            float height = 1.0F / (float)(backBDescription.Height / 4.0F);

            KawaseFilter.SetValue(HandlePixelSize, new Vector4(width, height, 1.0F, 1.0F));
            device.VertexFormat = VertexFormats.Position;
            KawaseFilter.SetValue(HandleRenderMap, renderTexture1);

            KawaseFilter.Begin(0);

            KawaseFilter.BeginPass(0);
            device.VertexFormat = VertexFormats.Position;
            // 12 bytes per vertex; two strip triangles cover the quad.
            device.SetStreamSource(0, vBuffer, 0, CUSTOMVERTEX.StrideSize);
            device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 2);
            KawaseFilter.EndPass();
            KawaseFilter.End();



            KawaseFilter.Technique = Bloom;
            // The count must stay even. Each pass writes to the texture it did not read: pass 0
            // goes 2 to 3 and pass 1 goes 3 to 2, so after eight passes the result sits in
            // renderTexture2, which the compose pass reads.
            int Iteration = 8;
            bool even = true;

            for (int i = 0; i < Iteration; i++)
            {

                if (even)
                {
                    KawaseFilter.SetValue(HandleRenderMap, renderTexture2);
                    device.SetRenderTarget(0, surface3);

                    even = false;
                }
                else
                {
                    KawaseFilter.SetValue(HandleRenderMap, renderTexture3);
                    device.SetRenderTarget(0, surface2);

                    even = true;

                }
                // The pass index goes to the shader as a float.
                KawaseFilter.SetValue(HandleIteration, (float)i);
                KawaseFilter.Begin(0);

                KawaseFilter.BeginPass(0);
                device.VertexFormat = VertexFormats.Position;
                device.SetStreamSource(0, vBuffer, 0, CUSTOMVERTEX.StrideSize);
                device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 2);
                KawaseFilter.EndPass();
                KawaseFilter.End();


            }

            //The compose pass
            device.SetRenderTarget(0, backBuffer);

            // The compose pass binds exposure 1, the full-size scene and the blurred texture
            // together.
            KawaseFilter.SetValue(HandleExposure, 1.0F);
            KawaseFilter.SetValue(HandleFullResMap, renderTexture1);
            KawaseFilter.SetValue(HandleRenderMap, renderTexture2);
            KawaseFilter.CommitChanges();
            KawaseFilter.Begin(0);

            KawaseFilter.BeginPass(0);
            device.VertexFormat = VertexFormats.Position;
            device.SetStreamSource(0, vBuffer, 0, CUSTOMVERTEX.StrideSize);
            device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 2);
            KawaseFilter.EndPass();
            KawaseFilter.End();
        }
      

        /// <summary>
        /// Textures are remade, and the stored back-buffer size updated, only when OnLostDevice has
        /// freed them. Surfaces, the vertex buffer and the back-buffer reference are fetched on
        /// every call.
        /// </summary>
        public void OnResetDevice(Device device, SurfaceDescription backBufferDescription)
        {
            if (this.renderTexture1 == null)
            {
                this.renderTexture1 = new Texture(device, backBufferDescription.Width, backBufferDescription.Height, 1, Usage.RenderTarget, Format.A8R8G8B8, Pool.Default);
                this.renderTexture2 = new Texture(device, backBufferDescription.Width/4, backBufferDescription.Height/4, 1, Usage.RenderTarget, Format.A8R8G8B8, Pool.Default);
                this.renderTexture3 = new Texture(device, backBufferDescription.Width/4, backBufferDescription.Height/4, 1, Usage.RenderTarget, Format.A8R8G8B8, Pool.Default);
                this.backBDescription = backBufferDescription;
            }
            this.surface1 = this.renderTexture1.GetSurfaceLevel(0);
            this.surface2 = this.renderTexture2.GetSurfaceLevel(0);
            this.surface3 = this.renderTexture3.GetSurfaceLevel(0);
            // Four vertices of three 4-byte floats each make a full-screen quad in clip space.
            this.vBuffer = new VertexBuffer(device, 4 * 3 * 4, Usage.WriteOnly, VertexFormats.Position, Pool.Managed);
            float x0, y0, x1, y1;
            x0 = -1;
            x1 = 1;
            y0 = 1;
            y1 = -1;
            // Array elements start zeroed, so Z is 0 without the constructor. The strip order
            // (-1,-1), (-1,1), (1,-1), (1,1) gives two triangles that cover clip space.
            CUSTOMVERTEX[] v = new CUSTOMVERTEX[4];
            v[0].X = x0; v[0].Y = y1;
            v[1].X = x0; v[1].Y = y0;
            v[2].X = x1; v[2].Y = y1;
            v[3].X = x1; v[3].Y = y0;
            vBuffer.SetData(v, 0, LockFlags.NoOverwrite);
            // Captures whatever render target is current, so this must run while the real back
            // buffer is bound.
            this.backBuffer = device.GetRenderTarget(0);
            // Lets the effect restore its own device resources after the reset.
            KawaseFilter.OnResetDevice();
        

        }
        /// <summary>
        /// The vertex buffer, the surfaces and the render textures are released here and rebuilt
        /// by OnResetDevice.
        /// </summary>
        public void OnLostDevice()
        {
            if (this.vBuffer != null)
            {
                this.vBuffer.Dispose();
                this.vBuffer = null;
            };
            if (this.KawaseFilter != null)
            {
                this.KawaseFilter.OnLostDevice();
            };
            // surface2, surface3 and backBuffer are set in the same call as surface1, so the one
            // null check stands for all four.
            if (this.surface1 != null)
            {
                this.surface1.Dispose();
                this.surface2.Dispose();
                this.surface3.Dispose();
                this.backBuffer.Dispose();
                this.surface1 = null;
                this.surface2 = null;
                this.surface3 = null;
                this.backBuffer = null;
            };
            // Nulling the textures is what makes the next OnResetDevice create them again at the
            // new back-buffer size.
            if (this.renderTexture1 != null)
            {
                this.renderTexture1.Dispose();
                this.renderTexture2.Dispose();
                this.renderTexture3.Dispose();
                this.renderTexture1 = null;
                this.renderTexture2 = null;
                this.renderTexture3 = null;
            };

        }
    }
}
