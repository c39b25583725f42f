using System;
using System.Drawing;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Pollux.MDXEngine;

namespace LostEmpire.NewStarmapStuff.GalaxyRendering
{
	/// <summary>
	/// This is a sample "dust" particle (point sprite) renderer.
	/// The particle system is done by uploading quad data to
	/// the video card, and moving it through the shader in
	/// the GPU. We can control the colors, particle count, 
	/// textures, and so forth. 
	/// </summary>
	class StarRenderer
	{
		private int dustAmount;

		Effect effect;
		EffectHandle worldViewProjectionHandle;
		EffectHandle viewHandle;
		EffectHandle projectionHandle;
		EffectHandle textureHandle;
		EffectHandle rotationHandle;

		private Texture texture;
		ICamera camera;

		VertexDeclaration vDecl;
		VertexBuffer vBuffer;
		IndexBuffer iBuffer;
		Device device;

		string texturePath;


		int cellsX;
		int cellsY;
		//angle of the overall sprite rotation
		float rotation;

		//Cell Sizes in column and row parameters passed into the dust particle effect
		//This just enables you to display a tiling animation
		/// <summary>
		/// Constructor that decides dust amount
		/// </summary>
		/// <param name="camera"></param>
		/// <param name="dustAmount"></param>
		/// <param name="texturePath"></param>
		/// <param name="cellsX"></param>
		/// <param name="cellsY"></param>
		public StarRenderer(ICamera camera, int dustAmount, string texturePath, int cellsX, int cellsY)
		{
			this.camera = camera;
			this.dustAmount = dustAmount;
			this.texturePath = texturePath;
			this.cellsX = cellsX;
			this.cellsY = cellsY;
		}
		public void Update(GameTime gameTime)
		{
			//Update the rotation here by getting the previous rotation and adding "something"
			//I use the elapsed time here.
			rotation = (rotation + ((gameTime.ElapsedTime * .025f)) % (float)(Math.PI * 2.0f));
			// Needs LoadGraphicsContent to have run with loadAllContent true first, since effect
			// and rotationHandle are only assigned there.
			effect.SetValue(rotationHandle, rotation);
			effect.CommitChanges();
		}
		/// <summary>
		/// Render the dust, yeah one command, nice and simple
		/// </summary>
		/// <param name="device"></param>
		public void Render(Device device)
		{
            effect.SetValue(viewHandle, camera.View);
            effect.SetValue(worldViewProjectionHandle, camera.ViewProjection);
            effect.SetValue(projectionHandle, camera.Projection);
			effect.SetValue(textureHandle, texture);


			//set buffers
			device.SetStreamSource(0, vBuffer, 0);
			device.Indices = iBuffer;
			device.VertexDeclaration = vDecl;
			//Use an alpha channel image tha has the sprites arranged so we can blend it onto quads and display at any point.
			device.RenderState.AlphaBlendEnable = true;
			//We will also be batching a lot of these points, so we NEED to disable ZBuffer writes
			//We want an alpha weighted additive blend which is defined as:
			//SourceBlend = SourceAlpha and DestinationBlend = One.
			device.RenderState.SourceBlend = Blend.SourceAlpha;
			device.RenderState.DestinationBlend = Blend.One;
			device.RenderState.BlendOperation = BlendOperation.Add;
			// Depth writes stay off while the additive sprites draw so overlapping quads do not
			// hide each other, and they are switched back on after the pass.
			device.RenderState.ZBufferWriteEnable = false;
			//We use D3Dppoint sprite, which has a specific cull mode we need to use first. Clockwise gone!
			//If you don't use this, then your sprites will show up invisible if you bank right!
			device.RenderState.CullMode = Cull.None;
			device.RenderState.AlphaTestEnable = true;
			//Start technique and draw
			effect.Begin(FX.None);
			effect.BeginPass(0);
			//Here we set a default point size
			device.RenderState.PointSize = 10f;
			//Draw the points here using the number of points in the dust list
			device.DrawPrimitives(PrimitiveType.PointList, 0, dustAmount * 4);
			//End
			effect.EndPass();
			effect.End();
			//Disable alpha blending for other sprites
			device.RenderState.AlphaBlendEnable = false;
			device.RenderState.ZBufferWriteEnable = true;
			device.RenderState.AlphaTestEnable = false;
		}
		public void LoadGraphicsContent(Device device, bool loadAllContent)
		{
			GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: StarRenderer - Start");
			this.device = device;

			if (loadAllContent)
			{
				// The effect, declaration, texture and index buffer are made only on a full load;
				// on a device reset only the effect is told to restore itself.
				this.effect = Effect.FromFile(device, "Content\\shaders\\StarShader.fx", null, null, ShaderFlags.None, null);

				// obtain the technique handles
				this.worldViewProjectionHandle = effect.GetParameter(null, "worldViewProj");
				this.viewHandle = effect.GetParameter(null, "view");
				this.projectionHandle = effect.GetParameter(null, "projection");
				this.textureHandle = effect.GetParameter(null, "diffuseTexture");
				this.rotationHandle = effect.GetParameter(null, "rotation");
				this.vDecl = new VertexDeclaration(device, DustVertex.Elements);
				this.texture = TextureLoader.FromFile(device, texturePath);
				//fill index buffer
				//Just forms a quad out of two tris to display the point sprite animation
				BuildIndicies(device);
			}
			else
			{
				this.effect.OnResetDevice();
			}

			GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: StarRenderer - Done");
		}
		public void UnloadGraphicsContent(bool unloadAllContent)
		{
			if (unloadAllContent)
			{
				// A full unload frees the declaration, texture and index buffer; a partial one
				// only tells the effect the device was lost. The vertex buffer is disposed either
				// way, so BuildMesh must run again before the next Render.
				iBuffer.Dispose();
				vDecl.Dispose();
				texture.Dispose();
			}
			else
			{
				this.effect.OnLostDevice();
			}
			vBuffer.Dispose();
		}
		public void BuildMesh(Vector3 center, float radius, float height, ColorValue color, Boolean randomColor)
		{
			// Four vertices per sprite, e.g. dustAmount 500 gives 2000 vertices.
			DustVertex[] verts = new DustVertex[dustAmount * 4];
			int i = 0;
			for (int j = 0; j < verts.Length; j += 4)
			{
				double r = modInitiate.Random.NextDouble();
				
				// 1 - rnd*2 lies in (-1, 1], so x and z spread across roughly ±radius and y across
				// ±height around the center.
				float x = center.X + ((1f - ((float)modInitiate.Random.NextDouble() * 2)) * radius);
				float y = center.Y + ((1f - ((float)modInitiate.Random.NextDouble() * 2)) * height);
				float z = center.Z + ((1f - ((float)modInitiate.Random.NextDouble() * 2)) * radius);
				// Sprite size falls in [10, 810).
				float size = 10f + ((float)modInitiate.Random.NextDouble() * 800f);
				if (randomColor)
				{
					int rnd = modInitiate.Random.Next(0, 3);
					if (rnd == 0)
						color = ColorValue.FromColor(Color.Red);
					else if (rnd == 1)
						color = ColorValue.FromColor(Color.Green);
					else
						color = ColorValue.FromColor(Color.Blue);
				}
				CreateQuad(verts, j, x, y, z, size, color);
				i++;
			}
			FillVertexBuffer(verts);
		}
		public void BuildMesh(Oblato.GalaxyGeneration.Galaxy galaxy, ColorValue color)
		{
			DustVertex[] verts = new DustVertex[dustAmount * 4];
			int i = 0;
			for (int j = 0; j < verts.Length; j += 4)
			{
				// Sprite size falls in [70, 100) with a random vertical spread of about ±100.
				float size = 70f + ((float)modInitiate.Random.NextDouble() * 30f);
				float x = 0;
				float y = (1 - ((float)modInitiate.Random.NextDouble() * 2)) * 100f;
				float z = 0;
				// The first sprites sit on star system positions, the map's Y becoming world Z and
				// truncated to whole units; any sprites left over are scattered within ±30000 on X
				// and Z.
				if (i < galaxy.systems.Count)
				{
					x = (int)galaxy.systems[i].Position.X;
					z = (int)galaxy.systems[i].Position.Y;
				}
				else
				{
					x = (1 - ((float)modInitiate.Random.NextDouble() * 2)) * 30000f;
					z = (1 - ((float)modInitiate.Random.NextDouble() * 2)) * 30000f;
				}
				CreateQuad(verts, j, x, y, z, size, color);
				i++;
			}
			FillVertexBuffer(verts);
		}
		/// <summary>
		/// Fills the vertex buffer.
		/// </summary>
		/// <param name="verts"></param>
		private void FillVertexBuffer(DustVertex[] verts){
			// A new buffer is created on each build, so whatever buffer vBuffer held before is
			// replaced without being disposed here.
			vBuffer = new VertexBuffer(
				typeof(DustVertex),
				verts.Length, device,
				Usage.WriteOnly,
				DustVertex.Format, Pool.Managed);
			vBuffer.SetData(verts, 0, LockFlags.NoOverwrite);
		}
		/// <summary>
		/// Create a quad, pass in the x,y,and z,distance and color.
		/// Note that we use quads and index buffers here, not the point sprite
		/// since we are adding in random "frame" based support in case we want
		/// a muzzle flash or another type of sprite animation system via the shader
		/// </summary>
		/// <param name="verts"></param>
		/// <param name="i"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="z"></param>
		/// <param name="size"></param>
		/// <param name="color"></param>
		private void CreateQuad(DustVertex[] verts, int i,
			float x, float y, float z, float size, ColorValue color)
		{
			//create cell sizes based on the column row pairs passed in
			//this way you can use some sort of large animation map and select single rows
			//for faster rendering if you wanted to do several of the same effect for dust
			//or whatever.
			float du = 1.0f / (float)cellsX;
			float dv = 1.0f / (float)cellsY;
			// Random.Next(n) returns 0..n-1, so with cellsX = 4 the column is 0, 1 or 2 and the
			// last column is never picked; a value of 1 always gives 0.
			float u = modInitiate.Random.Next(cellsX - 1) * du;
			float v = modInitiate.Random.Next(cellsY - 1) * dv;
			//Random rotation of the quad corners around the sprite center
			float angle = (float)(modInitiate.Random.NextDouble() * 2 * Math.PI);
			// The corner offsets are the four corners of a size-by-size square turned by a random
			// angle, e.g. angle 0 and size 10 gives (10,10), (10,-10), (-10,-10), (-10,10).
			float cos = (float)Math.Cos(angle) * size;
			float sin = (float)Math.Sin(angle) * size;
			float nsin = (cos - sin);
			float pcos = (cos + sin);
			// Every corner shares the sprite centre as its position, and only the offset and
			// texture cell corner differ, so the quad is spread out from the offset.
			verts[i] = new DustVertex(x, y, z, u, v, nsin, pcos, color);
			verts[i + 1] = new DustVertex(x, y, z, u + du, v, pcos, -nsin, color);
			verts[i + 2] = new DustVertex(x, y, z, u + du, v + dv, -nsin, -pcos, color);
			verts[i + 3] = new DustVertex(x, y, z, u, v + dv, -pcos, nsin, color);
		}

		private static Vector2 RotateTextureCoordinate(
			Vector2 texCoord, float x, float y)
		{
			float rot = 0f;
			Matrix m = Matrix.RotationZ(rot);
			Matrix m2 = Matrix.Identity;
			m2.M41 = x;
			m2.M42 = y;
			m *= m2;
			texCoord.TransformCoordinate(m);
			return texCoord;
		}
		/// <summary>
		/// Handles building indicies
		/// Two triangles per quad, four vertices each.
		/// </summary>
		/// <param name="device"></param>
		private void BuildIndicies(Device device){
			// Six indices per sprite, forming triangles (0,1,2) and (0,2,3) over each group of
			// four vertices.
			short[] inds = new short[dustAmount * 6];
			short i = 0;
			// The indices are 16-bit, so vertex numbers wrap past 32767, which limits this to 8192
			// sprites.
			for (short j = 0; j < inds.Length; j += 6)
			{
				inds[j] = i;
				inds[j + 1] = (short)(i + 1);
				inds[j + 2] = (short)(i + 2);
				inds[j + 3] = i;
				inds[j + 4] = (short)(i + 2);
				inds[j + 5] = (short)(i + 3);
				i += 4;
			}
			iBuffer = new IndexBuffer(
				device,
				2 * inds.Length,
				Usage.WriteOnly,
				Pool.Managed,
				true);
			iBuffer.SetData(inds, 0, LockFlags.NoOverwrite);
		}
		/// <summary>
		/// Our Dust Vertex structure that stores all vertex based data.
		/// This contains data from position to colors and texture coordinates.
		/// Part of the reason for this is the texture coords are going to be
		/// relative, so we can manipulate them later in the vertex declaration
		/// </summary>
		struct DustVertex
		{
			/// <summary>
			/// The stride is 32 bytes: a 12-byte position, two 8-byte Vector2 and a 4-byte color,
			/// matching the element offsets 0, 12, 20 and 28 below.
			/// </summary>
			public const int StrideSize = 32;
			public const VertexFormats Format = VertexFormats.Position | VertexFormats.Diffuse | VertexFormats.Texture1;

			/// <summary>
			/// The field order must match Elements, because the vertex data is uploaded directly in
			/// this layout.
			/// </summary>
			Vector3 position;
			Vector2 texCoords;
			Vector2 offset;
			int color;

			public DustVertex(float x, float y, float z,
			  float u, float v, float offX, float offY,
			  ColorValue color)
			{
				position = new Vector3(x, y, z);
				texCoords = new Vector2(u, v);
				offset = new Vector2(offX, offY);
				this.color = color.ToArgb();
			}
			public DustVertex(float x, float y, float z,
				Vector2 texCoord,
				float offX, float offY,
				ColorValue color)
			{
				position = new Vector3(x, y, z);
				texCoords = texCoord;
				offset = new Vector2(offX, offY);
				this.color = color.ToArgb();
			}
			public static readonly VertexElement[] Elements = new VertexElement[] 
			{
				new VertexElement(0, 
					0, 
					DeclarationType.Float3,
					DeclarationMethod.Default, 
					DeclarationUsage.Position, 
					0),

				new VertexElement(0,				
					12, 
					DeclarationType.Float2,					
					DeclarationMethod.Default,
					DeclarationUsage.TextureCoordinate, 
					0),

				//this is our "offset" parameter that sets where we want to place the
				//point sprite in real space.
				new VertexElement(0,				
					(0 * sizeof(float)) + ((0 + 3 + 2) * sizeof(float)),    //offset
					DeclarationType.Float2,					
					DeclarationMethod.Default,
					DeclarationUsage.TextureCoordinate, 
					1),

				new VertexElement(0,				
					(0 * sizeof(float)) + ((0 + 3 + 2 + 2) * sizeof(float)), 
					DeclarationType.Color,					
					DeclarationMethod.Default,
					DeclarationUsage.Color, 
					0),

				//mandatory marker for the end of the vertex structure
				VertexElement.VertexDeclarationEnd
			};
		}
	}
}
