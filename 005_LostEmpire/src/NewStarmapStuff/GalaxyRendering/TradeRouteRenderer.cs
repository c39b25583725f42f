/*
 * Draws trade routes on the star map as textured, alpha-blended quads through a shader effect.
 * LoadGraphicsContent creates the effect, texture, vertex declaration, a fixed index buffer and a
 * dynamic vertex buffer. Render sets states, writes four vertices per visible route into a shared
 * array and draws it in batches of at most BATCHSIZE quads, flushing through CheckBatchFull when
 * full. Update passes elapsed time to the shader.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;

using LostEmpire.GameLogic;

namespace LostEmpire.NewStarmapStuff.GalaxyRendering
{
	internal class TradeRouteRenderer
	{
		protected ICamera camera;

		protected Effect effect;
		protected EffectHandle viewProjectionHandle;
		protected EffectHandle timeHandle;

		protected VertexDeclaration vDecl;
		protected VertexBuffer vBuffer;
		protected IndexBuffer iBuffer;

		/// <summary>
		/// Quads per draw call: 500 quads need 2000 vertices and 3000 indices, within 16-bit index
		/// range.
		/// </summary>
		protected const int BATCHSIZE = 500;
		private Vertex[] verts = new Vertex[4 * BATCHSIZE];

		protected EffectHandle textureHandle;
		protected Texture texture;

		public TradeRouteRenderer(ICamera camera)
		{
			this.camera = camera;
		}

		public virtual void SetRenderStates(Device device)
		{
			//texture effect
			effect.SetValue(viewProjectionHandle, camera.ViewProjection);
			effect.SetValue(textureHandle, texture);

			//render states
			device.RenderState.CullMode = Cull.None;
			// Routes are translucent and overlap, so depth writes and culling are off and blending
			// uses source alpha; Render resets these states at the end.
			device.RenderState.ZBufferWriteEnable = false;
			device.RenderState.AlphaBlendEnable = true;
			device.RenderState.DestinationBlend = Blend.InvSourceAlpha;
			device.RenderState.SourceBlend = Blend.SourceAlpha;

			device.SetStreamSource(0, vBuffer, 0);
			device.Indices = iBuffer;
			device.VertexDeclaration = vDecl;
		}

		public void Update(Pollux.MDXEngine.GameTime gameTime)
		{
			// The shader's time runs backwards at one twentieth of the total time, e.g. 40 gives
			// -2.
			this.effect.SetValue(this.timeHandle, -gameTime.TotalTime / 20.0f);
		}

		public void Render(Device device, List<PlanetarySystem> visibleSystems)
		{
			SetRenderStates(device);

			int i = 0;
			foreach (PlanetarySystem sys in visibleSystems)
			{
				if (sys.SystemType == SystemTypes.Trade)
				{
					foreach (TradeRoute tr in sys.TradeRoutes)
					{
						// Only routes whose far system the current player has scanned are drawn.
						if (tr.ConnectedSystem.Scanned[modInitiate.CurrentPlayerID])
						{
							Vector3 a = tr.TradeHub.Position;
							Vector3 b = tr.ConnectedSystem.Position;
							Vector2 turn = tr.Tangent;

							// Texture coordinates along the route span 0 to Distance/100, e.g. 0
							// to 2.5 for a distance of 250; the first set grows from hub to far
							// system, the second shrinks the same way.
							float dist = tr.Distance/100f;


							// The tangent offsets both ends sideways to give the quad width;
							// vertex order hub+, far+, far-, hub- matches the 0-1-2 and 0-2-3
							// triangles of the index buffer.
							verts[i++] = new Vertex(a.X + turn.X, 0.0f, a.Z + turn.Y, 0.0f, 0.0f, dist, 1);
							verts[i++] = new Vertex(b.X + turn.X, 0.0f, b.Z + turn.Y, dist, 0.0f, 0.0f, 1);
							verts[i++] = new Vertex(b.X - turn.X, 0.0f, b.Z - turn.Y, dist, 1.0f, 0.0f, 0);
							verts[i++] = new Vertex(a.X - turn.X, 0.0f, a.Z - turn.Y, 0.0f, 1.0f, dist, 0);

							i = CheckBatchFull(device, verts, i);
						}
					}
				}
			}
			if (i > 0) { 
				vBuffer.SetData(verts, 0, LockFlags.Discard);

				this.effect.Begin(FX.None);
				this.effect.BeginPass(0);
				// Draws the leftover batch: i vertices make i/2 triangles, e.g. three routes give
				// 12 vertices and 6 triangles.
				device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, i, 0, i / 2);
				this.effect.EndPass();
				this.effect.End();
			}

			device.RenderState.CullMode = Cull.CounterClockwise;
			device.RenderState.AlphaTestEnable = false;
			device.RenderState.AlphaBlendEnable = false;
			device.RenderState.ZBufferWriteEnable = true;
		}

		private int CheckBatchFull(Device device, Vertex[] verts, int i)
		{
			// Only an exactly full array is flushed; i grows by four and the size is a multiple of
			// four, so it lands on this value.
			if (i == 4 * BATCHSIZE)
			{
				vBuffer.SetData(verts, 0, LockFlags.Discard);

				this.effect.Begin(FX.None);
				this.effect.BeginPass(0);
				device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, 4 * BATCHSIZE,
				0, 2 * BATCHSIZE);
				this.effect.EndPass();
				this.effect.End();
				i = 0;
			}
			return i;
		}

		public void LoadGraphicsContent(Device device, bool loadAllContent)
		{
			GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: TradeRouteRenderer - Start");
			if (loadAllContent)
			{
				effect = Effect.FromFile(device, "Content\\shaders\\TradeRouteShader.fx", null,
				null, 0, null);
				viewProjectionHandle = this.effect.GetParameter(null, "viewProjection");
				timeHandle = this.effect.GetParameter(null, "time");
				textureHandle = this.effect.GetParameter(null, "diffuseTexture");
				vDecl = new VertexDeclaration(device, Vertex.Elements);
				texture = TextureLoader.FromFile(device, "Content\\Starmap\\TradeRoute.dds");
				this.BuildIndexBuffer(device);
			}
			else
			{
				effect.OnResetDevice();
			}
			vBuffer = new VertexBuffer(typeof(Vertex), 4 * BATCHSIZE, device,
			Usage.WriteOnly | Usage.Dynamic, Vertex.Format, Pool.Default);
			GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: TradeRouteRenderer - Done");
		}

		public void UnloadGraphicsContent(bool unloadAllContent)
		{
			if (unloadAllContent)
			{
				this.vDecl.Dispose();
				this.texture.Dispose();
				this.iBuffer.Dispose();
				try
				{
					this.effect.Dispose();
				}
				catch (Exception)
				{

				}
			}
			else
			{
				effect.OnLostDevice();
			}
			// The vertex buffer is in the default pool, so it is released and recreated on both
			// paths.
			this.vBuffer.Dispose();
		}
		private void BuildIndexBuffer(Device device)
		{
			int numIndices = 6 * BATCHSIZE;

			short[] inds = new short[numIndices];

			// populate buffer with quads
			short offset = 0;
			// Each quad takes six indices for triangles 0-1-2 and 0-2-3 of its four vertices, so
			// the second quad uses 4-5-6 and 4-6-7; the buffer holds two bytes per index.
			for (short i = 0; i < inds.Length; i += 6)
			{
				inds[i] = (short)(0 + offset);
				inds[i + 1] = (short)(1 + offset);
				inds[i + 2] = (short)(2 + offset);

				inds[i + 3] = (short)(0 + offset);
				inds[i + 4] = (short)(2 + offset);
				inds[i + 5] = (short)(3 + offset);
				offset += 4;
			}

			//create the IndexBuffer
			this.iBuffer = new
				IndexBuffer(device, 2 * inds.Length, Usage.WriteOnly, Pool.Managed, true);
			this.iBuffer.SetData(inds, 0, LockFlags.NoOverwrite);
		}

		private struct Vertex
		{
			private Vector3 position;
			private Vector2 texCoords1;
			private Vector2 texCoords2;
			public const Microsoft.DirectX.Direct3D.VertexFormats Format =
			Microsoft.DirectX.Direct3D.VertexFormats.Position | Microsoft.DirectX.Direct3D.VertexFormats.Texture2;
			/// <summary>
			/// Three position floats plus two texture coordinate pairs give 28 bytes, matching
			/// offsets 0, 12 and 20 in Elements.
			/// </summary>
			public const int StrideSize = sizeof(float) * 7;
			public Vertex(float x, float y, float z, float u1, float v1, float u2, float v2)
			{
				this.position = new Vector3(x, y, z);
				this.texCoords1 = new Vector2(u1, v1);
				this.texCoords2 = new Vector2(u2, v2);
			}
			public Vertex(float x, float y, float z, Vector2 texCoord1, Vector2 texCoord2)
			{
				this.position = new Vector3(x, y, z);
				this.texCoords1 = texCoord1;
				this.texCoords2 = texCoord2;
			}


			public static readonly VertexElement[] Elements = new VertexElement[]
			{
				new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default,
				DeclarationUsage.Position, 0),

				new VertexElement(0, sizeof(float) * 3, DeclarationType.Float2,
				DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),

				new VertexElement(0, sizeof(float) * (3+2), DeclarationType.Float2,
				DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 1),


				VertexElement.VertexDeclarationEnd
			};
		}
	}
}
