/*
 * Loads a mesh, its texture and an effect from files, then draws the mesh with fixed lighting
 * through the effect's first pass. A full load creates these device objects and looks up the
 * effect's named parameters, which Render and the partial reload both rely on. Partial loads and
 * unloads only reset or release the effect's device state around a lost device.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Windows.Forms;

namespace ParticleSystem
{
	public class WeaponMesh
	{
		string meshFile;
		Mesh mesh;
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
		Device device;
		VertexDeclaration vertexDeclaration;

		public string MeshFile
		{
			get { return meshFile; }
		}

		public Mesh Mesh
		{
			get { return mesh; }
		}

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

		public WeaponMesh(string meshFile, string textureFile, string effectFile)
		{
			this.meshFile = meshFile;
			this.textureFile = textureFile;
			this.effectFile = effectFile;
		}

		public void LoadGraphicsContent(Device device, bool loadAllContent)
		{
			this.device = device;
			// A partial load only restores the existing effect after a device reset, so it needs
			// an earlier full load.
			if (loadAllContent)
			{
				mesh = Mesh.FromFile(meshFile, MeshFlags.Managed, device);
				effect = Effect.FromFile(device, effectFile, null, null, ShaderFlags.None, null);
				// Each handle is looked up once by parameter name and reused on every Render.
				effectProjection = effect.GetParameter(null, "viewProj");
				effectWorld = effect.GetParameter(null, "world");
				effectViewInverse = effect.GetParameter(null, "viewInverse");
				effectTexture = effect.GetParameter(null, "diffuseTexture");
				effectLightDir = effect.GetParameter(null, "lightDir");
				effectLightColor = effect.GetParameter(null, "lightColor");
				effectLightAmbient = effect.GetParameter(null, "lightAmbient");
				effectMaterialDiffuse = effect.GetParameter(null, "materialDiffuse");

				texture = TextureLoader.FromFile(device, textureFile);
			}
			else
				effect.OnResetDevice();
		}

		public void UnloadGraphicsContent(bool unloadAllContent)
		{
			if (unloadAllContent)
			{
				mesh.Dispose();
				texture.Dispose();
				// The declaration is cleared so that SetRenderStates builds a new one for the next
				// mesh after a full reload.
				if (vertexDeclaration != null)
				{
					vertexDeclaration.Dispose();
					vertexDeclaration = null;
				}
				try
				{
					effect.Dispose();
				}
				catch (Exception)
				{
				}
			}
			else
				effect.OnLostDevice();
		}

		/// <summary>
		/// World, the camera matrices and the texture are set on each call. The light direction,
		/// green light colour, grey ambient and white diffuse are fixed values. Only subset 0 is
		/// drawn, with pass 0.
		/// </summary>
		public void Render(IParticleCamera camera, Matrix world)
		{
			effect.SetValue(effectWorld, world);
			effect.SetValue(effectProjection, camera.ViewProjection);
			effect.SetValue(effectViewInverse, camera.ViewInverse);
			effect.SetValue(effectTexture, texture);
			effect.SetValue(effectLightDir, new Vector4(1f, -1f, 0f, 0f));
			effect.SetValue(effectLightColor, new Vector4(0f, 1f, 0f, 1f));
			effect.SetValue(effectLightAmbient, new Vector4(0.5f, 0.5f, 0.5f, 1f));
			effect.SetValue(effectMaterialDiffuse, new Vector4(1f, 1f, 1f, 1f));

			SetRenderStates();

			device.SetTexture(0, texture);
			effect.Begin(FX.None);
			effect.BeginPass(0);
			mesh.DrawSubset(0);
			effect.EndPass();
			effect.End();
		}

		public void SetRenderStates()
		{
			// Turning culling off draws both faces. Disabling blending and enabling depth writes
			// treats the mesh as opaque, and the mesh's own index and vertex buffers are bound for
			// the draw.
			device.RenderState.CullMode = Cull.None;
			device.Indices = mesh.IndexBuffer;
			device.RenderState.AlphaBlendEnable = false;
			device.RenderState.ZBufferWriteEnable = true;
			// The vertex declaration is created once and reused on later render calls.
			if (vertexDeclaration == null)
				vertexDeclaration = new VertexDeclaration(device, mesh.Declaration);
			device.VertexDeclaration = vertexDeclaration;
			device.SetStreamSource(0, mesh.VertexBuffer, 0);
		}
	}
}
