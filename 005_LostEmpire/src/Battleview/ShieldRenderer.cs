using System;
using Pollux.MDXEngine;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;


namespace LostEmpire.Battleview
{
    /// <summary>
    /// Draws a mesh with a shield effect whose texture scroll grows over time.
    /// </summary>
    class ShieldRenderer
    {
        #region Constructor

        /// <summary>
        /// Crates the new shield renderer
        /// </summary>
        /// <param name="textureFile">FileName which is used for the Texture</param>
        /// <param name="effectFile">FileName which will be used for teh effect</param>
        public ShieldRenderer(string textureFile, string effectFile)
        {
            this.textureFile = textureFile;
            this.effectFile = effectFile;
        }

        #endregion

        #region graphics

        string effectFile;
        Effect effect;

        string textureFile;
        Texture texture;

        EffectHandle effectProjection;
        EffectHandle effectWorld;
        EffectHandle effectViewInverse;

        EffectHandle effectTexture;
        EffectHandle effectLightDir;
        EffectHandle effectLightColor;
        EffectHandle effectLightAmbient;
        EffectHandle effectMaterialDiffuse;
        EffectHandle effectGlobalAlpha;
        EffectHandle effectGlobalScroll;
        float scroll;

        Device device;
        VertexDeclaration vertexDeclaration;
        Mesh declarationMesh;

        public string EffectFile
        {
            get { return effectFile; }
        }

        public Effect Effect
        {
            get { return effect; }
        }

        public string TextureFile
        {
            get { return textureFile; }
        }

        public Texture Texture
        {
            get { return texture; }
        }

        #endregion

        #region Graphics Methods

        /// <summary>
        /// Loads the content for the shield
        /// MUST BE CALLED BEFORE ANYTHING ELSE IS DONE
        /// </summary>
        /// <param name="device">the graphics device</param>
        /// <param name="loadAllContent">True if all content must be loaded <br />
        /// False if the content has been lost. Only reloads the contenttypes that are lost. </param>
        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            this.device = device;

            if (loadAllContent)
            {
                // Parameter handles are fetched only on a full load, so a device reset keeps the
                // old handles and only resets the effect.
                effect = Effect.FromFile(device, effectFile, null, null, ShaderFlags.None, null);

                //set the parameters, so we won't have to look them  up every frame
                effectProjection = effect.GetParameter(null, "viewProj");
                effectWorld = effect.GetParameter(null, "world");
                effectViewInverse = effect.GetParameter(null, "viewInverse");
                effectTexture = effect.GetParameter(null, "diffuseTexture");
                effectLightDir = effect.GetParameter(null, "lightDir");
                effectLightColor = effect.GetParameter(null, "lightColor");
                effectLightAmbient = effect.GetParameter(null, "lightAmbient");
                effectMaterialDiffuse = effect.GetParameter(null, "materialDiffuse");
                effectGlobalAlpha = effect.GetParameter(null, "globalAlpha");
                effectGlobalScroll = effect.GetParameter(null, "globalScroll");

                texture = TextureLoader.FromFile(device, textureFile);
            }
            else
            {
                // Partial reload after a lost device; effect must already exist from an earlier
                // full load.
                effect.OnResetDevice();
            }
        }

        /// <summary>
        /// Unloads all graphics content
        /// </summary>
        /// <param name="unloadAllContent">True to unload all content
        /// False to unload the disposable content = the content that does not need to be saved before disposing this object</param>
        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            if (unloadAllContent)
            {
                //dispose all the resources
                texture.Dispose();
                // Effect dispose errors are swallowed so that unloading always completes after the
                // texture is freed.
                try
                {
                    effect.Dispose();
                }
                catch (Exception) { }
                if (vertexDeclaration != null)
                {
                    vertexDeclaration.Dispose();
                    vertexDeclaration = null;
                }
                declarationMesh = null;
            }
            else
            {
                // Releases device-dependent effect state; LoadGraphicsContent with false restores
                // it.
                effect.OnLostDevice();
            }
        }

        /// <summary>
        /// Renders the object that is using this shader
        /// </summary>
        /// <param name="mesh">the mesh of the object</param>
        /// <param name="camera">The camera</param>
        /// <param name="world">the world matrix</param>
        /// <param name="glow">If true the mesh should glow (brigher)</param>
        /// <param name="alpha">True to use alpha, false to use standard opacity</param>
        /// <param name="lightDirection">The directon of the light</param>
        /// <param name="lightColor">The color of the lightsource (diffuse)</param>
        /// <param name="lightAmbient">The ambient light color</param>
        public void Render(Mesh mesh, ICamera camera, Matrix world, 
            bool glow, float alpha,
            Vector3 lightDirection, Vector3 lightColor, Vector3 lightAmbient)
        {
            effect.SetValue(effectWorld, world);
            effect.SetValue(effectProjection, camera.ViewProjection);
            effect.SetValue(effectViewInverse, camera.ViewInverse);
            effect.SetValue(effectTexture, texture);
            // W is 0 so normalisation treats the light as a direction, not a point.
            effect.SetValue(effectLightDir, Vector4.Normalize(new Vector4(lightDirection.X, lightDirection.Y, lightDirection.Z, 0)));
            effect.SetValue(effectLightColor, new Vector4(lightColor.X, lightColor.Y, lightColor.Z, 1));
            effect.SetValue(effectGlobalAlpha, alpha);
            effect.SetValue(effectGlobalScroll, scroll);

            //set the proper colors
            if (!glow)
            {
                // Both branches set the same values, so glow changes only blending and depth
                // writes below.
                effect.SetValue(effectLightAmbient, new Vector4(lightAmbient.X, lightAmbient.Y, lightAmbient.Z, 1));
                effect.SetValue(effectMaterialDiffuse, new Vector4(lightAmbient.X, lightAmbient.Y, lightAmbient.Z, 1));
            }
            else
            {
                effect.SetValue(effectLightAmbient, new Vector4(lightAmbient.X, lightAmbient.Y, lightAmbient.Z, 1));
                effect.SetValue(effectMaterialDiffuse, new Vector4(lightAmbient.X, lightAmbient.Y, lightAmbient.Z, 1));
            }

            //set the renderstates.
            SetRenderStates(mesh);

            if (glow)
            {
                // Additive blending brightens what lies behind, and depth writes are off so the
                // glow does not hide later geometry.
                device.RenderState.AlphaBlendEnable = true;
                device.RenderState.AlphaBlendOperation = BlendOperation.Add;
                device.RenderState.SourceBlend = Blend.SourceAlpha;
                device.RenderState.DestinationBlend = Blend.One;
               
                device.RenderState.ZBufferWriteEnable = false;
            }

            //set the texture
            device.SetTexture(0, texture);

            effect.Begin(0);
            effect.BeginPass(0);
            mesh.DrawSubset(0);
            effect.EndPass();
            effect.End();

            if (glow)
            {
                // Restores depth writes for later draws; blending is left on until the next
                // SetRenderStates.
                device.RenderState.ZBufferWriteEnable = true;
            }
        }

        /// <summary>
        /// Updates teh graphics
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // Scroll grows without bound at 0.05 per unit of elapsed time; after 20 units it
            // reaches 1.
            scroll += gameTime.ElapsedTime * 0.05f;
        }

        /// <summary>
        /// Sets the renderstates back to normal
        /// </summary>
        /// <param name="mesh">The mesh that must be drawn</param>
        public void SetRenderStates(Mesh mesh)
        {
            //Set the cullmode
            device.RenderState.CullMode = Cull.CounterClockwise;

            //make sure the alphablending is disabled
            device.RenderState.AlphaBlendEnable = false;
            device.RenderState.ZBufferWriteEnable = true;

            //send the mesh's index and vertex buffer to the device
            device.Indices = mesh.IndexBuffer;
            // The vertex declaration is rebuilt only when a different mesh is drawn.
            if (vertexDeclaration == null || declarationMesh != mesh)
            {
                if (vertexDeclaration != null)
                    vertexDeclaration.Dispose();
                vertexDeclaration = new VertexDeclaration(device, mesh.Declaration);
                declarationMesh = mesh;
            }
            device.VertexDeclaration = vertexDeclaration;
            device.SetStreamSource(0, mesh.VertexBuffer, 0);
        }

        #endregion
    }
}
