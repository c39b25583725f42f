/*
 * Draws ship engine boosters as textured, alpha-blended quads, batching up to BATCHSIZE boosters
 * per draw call. The constructor precomputes each ship model's booster positions, colours and
 * sizes, keyed by render ID. LoadGraphicsContent must run before Render, since it creates the
 * effect, vertex declaration, texture, static index buffer and dynamic vertex buffer.
 * UnloadGraphicsContent releases them. In both, the flag separates a full load or unload from a
 * device reset or loss. Render writes four vertices per booster into the shared verts array, draws
 * through CheckBatchFull whenever it fills, then draws the remainder and restores render states.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using LostEmpire.NewStarmapStuff.Ships;
using LostEmpire.Battleview;
using LostEmpire.GameLogic;

namespace LostEmpire.NewStarmapStuff.GalaxyRendering
{
	internal class ShipBoosterRenderer
	{
		#region Declarations

		/// <summary>
		/// Keyed by ShipRenderManager.CalculateRenderID; Render indexes it with ShipMeshID, so a
		/// visible ship whose ID has no entry makes the lookup throw KeyNotFoundException.
		/// </summary>
		private Dictionary<int, ShipBoosterInfo> shipBoosters = new Dictionary<int, ShipBoosterInfo>();

		/// <summary>
		/// 500 boosters per batch: 2000 vertices in verts and 3000 indices in the index buffer.
		/// </summary>
		protected const int BATCHSIZE = 500;
		protected Effect effect;
		protected EffectHandle viewHandle;
		protected EffectHandle projectionHandle;
		protected EffectHandle textureHandle;

		protected Texture texture;

		protected ICamera camera;

		protected VertexDeclaration vDecl;
		protected VertexBuffer vBuffer;
		protected IndexBuffer iBuffer;

		protected Device device;
		/// <summary>
		/// Length 2000; CheckBatchFull draws and restarts when the write index reaches this length.
		/// </summary>
		private Vertex[] verts = new Vertex[BATCHSIZE * VERTICES_PER_INDIVIDUAL];

		private Colour[] atmosphereColors;

		/// <summary>
		/// Parallel arrays indexed by booster number, each sized to the hull's Boosts.Count.
		/// </summary>
		private class ShipBoosterInfo
		{
			private int bosterCount;
			private Vector3[] position;
			private Colour[] colour;
			private float[] size;

			public ShipBoosterInfo(HullClassProperties property, Race race)
			{
				bosterCount = property.Boosts.Count;
				position = new Vector3[bosterCount];
				colour = new Colour[bosterCount];
				size = new float[bosterCount];

				for (int i = 0; i < bosterCount; i++)
				{
					position[i] = property.Boosts[i].Position;

					//Set boooster colour
					switch (race)
					{
						// Only Alkith boosters get red (200,0,0); every other race, including the
						// default case, gets (150,150,225).
						case Race.Human:
						case Race.Triton:
						case Race.Horde:
						case Race.Megalanian:
						case Race.CrystalSpirit: 
							colour[i] = new Colour(150, 150, 225); 
							break;
						case Race.Alkith:
							colour[i] = new Colour(200, 0, 0);
							break;
						default:
							colour[i] = new Colour(150, 150, 225); 
							break;
					}
					// Fixed size 10, so Render's corner offsets are ±5.
					size[i] = 10f;
				}
			}

			public int BosterCount
			{
				get { return bosterCount; }
			}

			public float[] BoosterSize
			{
				get { return size; }
			}

			public Vector3[] Position
			{
				get { return position; }
			}

			public Colour[] Colour
			{
				get { return colour; }
			}
		}
		#endregion

		#region defineVertex

		/// <summary>
		/// Field order and sizes must match Elements, because SetData copies these structs directly
		/// into the vertex buffer.
		/// </summary>
		private struct Vertex
		{
			/// <summary>
			/// 12 bytes position + 8 uv + 8 offset + 4 colour.
			/// </summary>
			public const int StrideSize = 32;	// in bytes
			public static readonly VertexElement[] Elements = new VertexElement[]
			{
				new VertexElement(0,  0, DeclarationType.Float3,    DeclarationMethod.Default, DeclarationUsage.Position, 0),
				new VertexElement(0, 12, DeclarationType.Float2,    DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
				new VertexElement(0, 20, DeclarationType.Float2,    DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 1),
				new VertexElement(0, 28, DeclarationType.Color,     DeclarationMethod.Default, DeclarationUsage.Color, 0),
				VertexElement.VertexDeclarationEnd
			};
			public const VertexFormats Format = VertexFormats.Position | VertexFormats.Diffuse | VertexFormats.Texture2;

			private Vector3 position;//pos size 12
			private Vector2 texCoords;//uv size 8
			/// <summary>
			/// Corner offset from the booster centre, passed to the shader as the second texture
			/// coordinate; all four vertices of a quad share one position.
			/// </summary>
			private Vector2 offset;

			private Colour color;

			public Vertex(Vector3 position, float u, float v, float offX, float offY, Colour color)
			{
				this.position = position;
				this.texCoords = new Vector2(u, v);
				this.offset = new Vector2(offX, offY);
				this.color = color;
			}

			public Vertex(float x, float y, float z, Vector2 texCoord, float offX, float offY, Colour color)
			{
				this.position = new Vector3(x, y, z);
				this.texCoords = texCoord;
				this.offset = new Vector2(offX, offY);
				this.color = color;
			}
		}
		#endregion

		/// <summary>
		/// Relies on modInitiate.ShipProperties being loaded already. It registers races 0–5 with
		/// hull types 0–7 (48 entries), minor races with hulls 1–4, and battleships for Enais and
		/// Bythos. A repeated render ID makes Dictionary.Add throw.
		/// </summary>
		public ShipBoosterRenderer(ICamera camera)
		{
			this.camera = camera;

			//Pre-calculate all the ships
			for (int i = 0; i < 6; i++)
			{
				for (int type = 0; type < 8; type++)
				{
					shipBoosters.Add(ShipRenderManager.CalculateRenderID((HullClasses)type, (Race)i), new ShipBoosterInfo(modInitiate.ShipProperties.GetProperties((Race)i, (HullClasses)type, BattleShip.ShipType.Normal), (Race)i));
				}
			}

			//Other minor races
			for (int i = 1; i < 5; i++)
			{
				shipBoosters.Add(ShipRenderManager.CalculateRenderID((HullClasses)i, Race.MinorRaces), new ShipBoosterInfo(modInitiate.ShipProperties.GetProperties(Race.MinorRaces, (HullClasses)i, BattleShip.ShipType.Normal), Race.MinorRaces));
			}

			//Enais
			shipBoosters.Add(ShipRenderManager.CalculateRenderID(HullClasses.Battleship, Race.Enais), new ShipBoosterInfo(modInitiate.ShipProperties.GetProperties(Race.Enais, HullClasses.Battleship, BattleShip.ShipType.Normal), Race.Enais));

			//Bythos
			shipBoosters.Add(ShipRenderManager.CalculateRenderID(HullClasses.Battleship, Race.Bythos), new ShipBoosterInfo(modInitiate.ShipProperties.GetProperties(Race.Bythos, HullClasses.Battleship, BattleShip.ShipType.Normal), Race.Bythos));
		}

		/// <summary>
		/// Turns off culling and depth writes and turns on standard alpha blending, so overlapping
		/// booster glows blend instead of hiding each other. It also binds the buffers created in
		/// LoadGraphicsContent.
		/// </summary>
		public virtual void SetRenderStates(Device device)
		{
			effect.SetValue(viewHandle, camera.View);
			effect.SetValue(projectionHandle, camera.Projection);
			effect.SetValue(textureHandle, texture);

			device.RenderState.CullMode = Cull.None;
			device.RenderState.ZBufferWriteEnable = false;

			device.RenderState.AlphaBlendEnable = true;
			device.RenderState.DestinationBlend = Blend.InvSourceAlpha;
			device.RenderState.SourceBlend = Blend.SourceAlpha;

			device.SetStreamSource(0, vBuffer, 0);
			device.Indices = iBuffer;
			device.VertexDeclaration = vDecl;
		}

		public void Render(Device device, List<IShip> visibleShips)
		{
			SetRenderStates(device);

			int i = 0;
			ShipBoosterInfo property;
			for (int j = 0; j < visibleShips.Count; j++)
			{
				// Ships with mesh IDs above 600 are skipped and get no boosters.
				if (visibleShips[j].ShipMeshID <= 600)
				{
					property = shipBoosters[visibleShips[j].ShipMeshID];
					for (int k = 0; k < property.BosterCount; k++)
					{
						float offset = (property.BoosterSize[k] / 2);
						// Moves the booster from ship-local space into world space with the ship's
						// World matrix.
						Vector3 pos = Vector3.TransformCoordinate(property.Position[k], visibleShips[j].World);

						// Corners go in order (-,+), (+,+), (+,-), (-,-) with uv (0,0), (1,0),
						// (1,1), (0,1), matching the index pattern 0,1,2 / 0,2,3.
						verts[i++] = new Vertex(pos, 0, 0, -1 * offset, offset, property.Colour[k]);
						verts[i++] = new Vertex(pos, 1, 0, offset, offset, property.Colour[k]);
						verts[i++] = new Vertex(pos, 1, 1, offset, -1 * offset, property.Colour[k]);
						verts[i++] = new Vertex(pos, 0, 1, -1 * offset, -1 * offset, property.Colour[k]);

						// i always stays a multiple of 4; at 2000 the batch is drawn and i returns
						// to 0.
						i = CheckBatchFull(device, verts, i);
					}
				}
			}

			if (i > 0)
			{
				vBuffer.SetData(verts, 0, LockFlags.Discard);

				effect.Begin(0);
				effect.BeginPass(0);
				// Draws two triangles per quad: for three boosters, i = 12 vertices and 6
				// triangles.
				device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, i, 0, i / 2);
				effect.EndPass();
				effect.End();
			}
			// Restores culling, blending and depth writes after drawing, so later renderers start
			// from the usual states.
			device.RenderState.CullMode = Cull.CounterClockwise;
			device.RenderState.AlphaTestEnable = false;
			device.RenderState.AlphaBlendEnable = false;
			device.RenderState.ZBufferWriteEnable = true;
		}

		/// <summary>
		/// Needs the buffers bound by SetRenderStates; a full array is drawn as 2000 vertices and
		/// 1000 triangles.
		/// </summary>
		private int CheckBatchFull(Device device, Vertex[] verts, int i)
		{
			if (i == verts.Length)
			{
				vBuffer.SetData(verts, 0, LockFlags.Discard);

				effect.Begin(0);
				effect.BeginPass(0);
				device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, verts.Length, 0, verts.Length / 2);
				effect.EndPass();
				effect.End();

				i = 0;
			}
			return i;
		}

		/// <summary>
		///Loads and initializes all vbuffer and texture ressources needed.
		/// </summary>
		/// <param name="device">The currently active device.</param>
		/// <param name="loadAllContent">Load all or only unmanaged content?</param>
		public void LoadGraphicsContent(Device device, bool loadAllContent)
		{
			GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: AtmosphereRenderer - Start");

			// When false, the call follows a device reset: the effect is reset and only the vertex
			// buffer is rebuilt. The index buffer lives in the Managed pool and survives the
			// reset.
			if (loadAllContent)
			{
				//Effect-Loading
				effect = Effect.FromFile(device, "Content\\shaders\\BillboardShader.fx", null, null, ShaderFlags.None, null);
				viewHandle = effect.GetParameter(null, "view");
				projectionHandle = effect.GetParameter(null, "projection");
				textureHandle = effect.GetParameter(null, "diffuseTexture");

				//Vertex-Decl
				vDecl = new VertexDeclaration(device, Vertex.Elements);

				//Texture-Loading
				texture = modBattleVars.dxResources.GetTexture(ResourceGroup.SystemView, "Atmosphere.dds");

				//Index
				BuildIndexBuffer(device);

				atmosphereColors = InstancedPlanetRenderer.InitializePlanetColors(false);
			}
			else
			{
				//Effect-Loading
				effect.OnResetDevice();
			}

			// A Default-pool dynamic buffer does not survive device loss, so it is recreated on
			// every load and disposed on every unload.
			vBuffer = new VertexBuffer(typeof(Vertex), BATCHSIZE * VERTICES_PER_INDIVIDUAL, device, Usage.WriteOnly | Usage.Dynamic, Vertex.Format, Pool.Default);
			GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: AtmosphereRenderer - Done");
		}

		/// <summary>
		/// Unloads the buffers and the effect created for booster rendering.
		/// </summary>
		public void UnloadGraphicsContent(bool unloadAllContent)
		{
			// A full unload disposes the declaration, index buffer and effect, ignoring exceptions
			// from the effect. Otherwise only OnLostDevice is called so the effect can be reset
			// later.
			if (unloadAllContent)
			{
				vDecl.Dispose();
				// Since the device owns the buffer, it must be disposed as well.
				iBuffer.Dispose();

				try
				{
					effect.Dispose();
				}
				catch (Exception e)
				{
				}
			}
			else
			{
				effect.OnLostDevice();
			}
			// Since the device owns the buffer, it must be disposed as well.
			vBuffer.Dispose();
		}

		/// <summary>
		/// Six indices per quad (two triangles) and four vertices per quad.
		/// </summary>
		const int TRIANGLES_PER_INDIVIDUAL = 6;
		const int VERTICES_PER_INDIVIDUAL = 4;
		/// <summary>
		/// Quad n uses vertices 4n..4n+3; quad 1, for example, gets indices 4,5,6,4,6,7. The
		/// highest vertex, 1999, fits in the 16-bit indices.
		/// </summary>
		private void BuildIndexBuffer(Device device)
		{
			// Create the array of indices and initialize it with the subdivided geometry.
			short[] indices = new short[TRIANGLES_PER_INDIVIDUAL * (BATCHSIZE)];

			short start = 0;
			for (short i = 0; i < indices.Length; i += TRIANGLES_PER_INDIVIDUAL)
			{
				indices[i] = start;
				indices[i + 1] = (short)(start + 1);
				indices[i + 2] = (short)(start + 2);
				indices[i + 3] = start;
				indices[i + 4] = (short)(start + 2);
				indices[i + 5] = (short)(start + 3);

				start += VERTICES_PER_INDIVIDUAL;
			}

			// Create the index buffer in the managed memory pool.
			iBuffer = new IndexBuffer(device, sizeof(short) * indices.Length, Usage.WriteOnly, Pool.Managed, true);
			// Fill the buffer with the indices.
			iBuffer.SetData(indices, 0, LockFlags.NoOverwrite);
		}
	}
}
