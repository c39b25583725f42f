using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace LostEmpire.Battleview
{
    /// <summary>
    /// The mesh of a shot in the battle view and the ship editor: a textured mesh lit by the
    /// scene's light, drawn glowing (added onto what lies behind) for beams and bolts, with a
    /// texture that can scroll along the shot. 002's ParticleSystem.WeaponMesh is the older,
    /// fixed-light preview of it.
    /// </summary>
    class WeaponMesh
    {
        private string meshFile;
        private string textureFile;
        private string effectFile;
        private Mesh mesh;
        private Effect effect;
        private Texture texture;
        private Device device;
        private VertexDeclaration vertexDeclaration;
        private float textureScroll;

        private EffectHandle effectProjection;
        private EffectHandle effectWorld;
        private EffectHandle effectViewInverse;
        private EffectHandle effectTexture;
        private EffectHandle effectLightDir;
        private EffectHandle effectLightColor;
        private EffectHandle effectLightAmbient;
        private EffectHandle effectMaterialDiffuse;
        private EffectHandle effectGlobalScroll;

        public WeaponMesh(string meshFile, string textureFile, string effectFile)
        {
            this.meshFile = meshFile;
            this.textureFile = textureFile;
            this.effectFile = effectFile;
        }

        public Mesh Mesh
        {
            get { return mesh; }
        }

        /// <summary>
        /// How far the texture is moved along the mesh; the effect's globalScroll.
        /// </summary>
        public float TextureScroll
        {
            get { return textureScroll; }
            set { textureScroll = value; }
        }

        /// <summary>
        /// A full load creates the mesh, effect and texture; a device reset only restores the
        /// effect.
        /// </summary>
        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            this.device = device;
            if (loadAllContent)
            {
                mesh = Mesh.FromFile(meshFile, MeshFlags.Managed, device);
                effect = Effect.FromFile(device, effectFile, null, null, ShaderFlags.None, null);
                effectProjection = effect.GetParameter(null, "viewProj");
                effectWorld = effect.GetParameter(null, "world");
                effectViewInverse = effect.GetParameter(null, "viewInverse");
                effectTexture = effect.GetParameter(null, "diffuseTexture");
                effectLightDir = effect.GetParameter(null, "lightDir");
                effectLightColor = effect.GetParameter(null, "lightColor");
                effectLightAmbient = effect.GetParameter(null, "lightAmbient");
                effectMaterialDiffuse = effect.GetParameter(null, "materialDiffuse");
                effectGlobalScroll = effect.GetParameter(null, "globalScroll");
                texture = TextureLoader.FromFile(device, textureFile);
            }
            else
            {
                effect.OnResetDevice();
            }
        }

        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            if (unloadAllContent)
            {
                mesh.Dispose();
                texture.Dispose();
                effect.Dispose();
                if (vertexDeclaration != null)
                {
                    vertexDeclaration.Dispose();
                    vertexDeclaration = null;
                }
            }
            else
            {
                effect.OnLostDevice();
            }
        }

        /// <summary>
        /// Draws the mesh at world. A glowing mesh is added onto the scene and writes no depth,
        /// so it does not hide what is drawn after it.
        /// </summary>
        public void Render(ICamera camera, Matrix world, bool glow, Vector3 lightDirection, Vector3 lightColor, Vector3 lightAmbient)
        {
            effect.SetValue(effectWorld, world);
            effect.SetValue(effectProjection, camera.ViewProjection);
            effect.SetValue(effectViewInverse, camera.ViewInverse);
            effect.SetValue(effectTexture, texture);
            effect.SetValue(effectLightDir, Vector4.Normalize(new Vector4(lightDirection.X, lightDirection.Y, lightDirection.Z, 0)));
            effect.SetValue(effectLightColor, new Vector4(lightColor.X, lightColor.Y, lightColor.Z, 1));
            effect.SetValue(effectLightAmbient, new Vector4(lightAmbient.X, lightAmbient.Y, lightAmbient.Z, 1));
            effect.SetValue(effectMaterialDiffuse, new Vector4(1, 1, 1, 1));
            effect.SetValue(effectGlobalScroll, textureScroll);

            device.RenderState.CullMode = Cull.None;
            device.Indices = mesh.IndexBuffer;
            if (vertexDeclaration == null)
                vertexDeclaration = new VertexDeclaration(device, mesh.Declaration);
            device.VertexDeclaration = vertexDeclaration;
            device.SetStreamSource(0, mesh.VertexBuffer, 0);
            if (glow)
            {
                device.RenderState.AlphaBlendEnable = true;
                device.RenderState.SourceBlend = Blend.SourceAlpha;
                device.RenderState.DestinationBlend = Blend.One;
                device.RenderState.ZBufferWriteEnable = false;
            }
            else
            {
                device.RenderState.AlphaBlendEnable = false;
                device.RenderState.ZBufferWriteEnable = true;
            }

            device.SetTexture(0, texture);
            effect.Begin(FX.None);
            effect.BeginPass(0);
            mesh.DrawSubset(0);
            effect.EndPass();
            effect.End();

            device.RenderState.AlphaBlendEnable = false;
            device.RenderState.ZBufferWriteEnable = true;
        }
    }
}
