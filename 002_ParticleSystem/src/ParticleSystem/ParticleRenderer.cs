/*
 * Each frame, collects the particles of every visible emitter into two dynamic vertex buffers and
 * draws each batch with a technique of an effect loaded from an embedded shader. Camera-facing
 * particles store their centre, a corner angle and a size on all four vertices. Freely aligned
 * particles have their corners transformed into world space on the CPU. LoadGraphicsContent must
 * run before Render, because it creates the effect, the vertex declarations, the shared index
 * buffer and the vertex buffers. UnloadGraphicsContent mirrors it, either for full teardown or for
 * device loss.
 */
using System;
using System.Reflection;
using System.IO;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace ParticleSystem
{
	/// <summary>
	/// Summary description for ParticleRenderer.
	/// </summary>
	public class ParticleRenderer
	{
		private Effect effect;
		private EffectHandle viewHandle;
		private EffectHandle projectionHandle;
		private EffectHandle textureHandle;
		private EffectHandle faceCameraTechnique;
		private EffectHandle alignTechnique; 
		private IParticleCamera camera;

		private VertexDeclaration faceCameraVertexDeclaration;
		private VertexDeclaration alignVertexDeclaration;
		private VertexBuffer faceCameraVertexBuffer;
		private VertexBuffer alignVertexBuffer;
		private IndexBuffer iBuffer;
		private Device device;

		private ParticleVertexFaceCamera[] faceCameraVertices;
		private ParticleVertexAlign[] alignVertices;
		private int maxVertices;
		/// <summary>
		/// 8000 quads give 32000 vertices, so the largest index, 31999, still fits in the 16-bit
		/// index buffer.
		/// </summary>
		private int maxQuads = 8000;

		/// <summary>
		/// These are quarter-turn offsets added to the particle's rotation, so the four
		/// camera-facing corners are 90, 180 and 270 degrees apart.
		/// </summary>
		private float pi1 = (float)Math.PI / 2f;
		private float pi2 = (float)Math.PI;
		private float pi3 = (float)(Math.PI * 3f/ 2f);

		public ParticleRenderer(IParticleCamera camera)
		{
			this.camera = camera;

			maxVertices = maxQuads * 4;
			faceCameraVertices = new ParticleVertexFaceCamera[maxVertices];
			// Each aligned particle uses four entries of this 8000-entry array, so at most 2000
			// aligned particles are drawn per frame.
			alignVertices = new ParticleVertexAlign[maxVertices/4];
		}

		public void Render(Device device, ParticleSystem particleSystem)
		{
			int count = 0;
			int align = 0;

			foreach(ParticleEmitter emitter in particleSystem.Emitters)
			{
				if(emitter.Visible)
				{
					foreach(Particle particle in emitter.Particles)
					{
						switch(particle.Behavior.Alignment)
						{
							case Alignment.FaceCamera:
								// Once a batch is full, continue moves on to the next particle.
								// Later particles of that kind are skipped silently, but the other
								// kind can still fill.
								if(count >= maxVertices)
								{
									continue;
								}
								count = RenderParticleFaceCamera(particle, count, faceCameraVertices);
								break;
							case Alignment.Free:
								if(align >= maxVertices/4)
								{
									continue;
								}
								align = RenderParticleAlign(particle, align, alignVertices);
								break;
							default:
								break;
						}						
					}
				}
			}

			// The whole arrays are uploaded. Entries past count or align can be stale from earlier
			// frames, but they are never drawn.
			faceCameraVertexBuffer.SetData(faceCameraVertices, 0, LockFlags.NoSystemLock);
			alignVertexBuffer.SetData(alignVertices, 0, LockFlags.NoSystemLock);

			effect.SetValue(viewHandle, camera.View);
			effect.SetValue(projectionHandle, camera.Projection);
			effect.SetValue(textureHandle, particleSystem.Texture);

			device.Indices = iBuffer;

			// Blending is additive, adding source times source alpha to the destination. Depth
			// writes are off so overlapping particles do not hide one another, and culling is off
			// so each quad shows from both sides.
			device.RenderState.AlphaBlendEnable = true;
			device.RenderState.SourceBlend = Blend.SourceAlpha;
			device.RenderState.DestinationBlend = Blend.One;
			device.RenderState.BlendOperation = BlendOperation.Add;
			device.RenderState.ZBufferWriteEnable = false;
			device.RenderState.CullMode = Cull.None;
			device.RenderState.AlphaTestEnable = false; 
		
			if(count > 0)
			{
				effect.Technique = faceCameraTechnique;
			
				device.SetStreamSource(0, faceCameraVertexBuffer, 0);
				device.VertexDeclaration = faceCameraVertexDeclaration;

				effect.Begin(0);
				effect.BeginPass(0);
				
				// Each quad uses 4 vertices and 2 triangles through the shared index buffer. For
				// example, 10 particles give count 40 and 20 primitives.
				device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, count, 0, count/2);
				effect.EndPass();
				effect.End();
			}

			if(align > 0)
			{
				effect.Technique = alignTechnique;

				device.SetStreamSource(0, alignVertexBuffer, 0);
				device.VertexDeclaration = alignVertexDeclaration;

				effect.Begin(0);
				effect.BeginPass(0);
				
				device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, align, 0, align/2);

				effect.EndPass();
				effect.End();
			}

			// These settings put the device back into ordinary opaque drawing for whatever is
			// rendered next.
			device.RenderState.CullMode = Cull.Counterclockwise;
			device.RenderState.AlphaBlendEnable = false;
			device.RenderState.ZBufferWriteEnable = true;
			device.RenderState.AlphaTestEnable = false;
		}
		
		/// <summary>
		/// A full load creates everything. A partial load only resets the effect after a device
		/// reset. Both paths recreate the vertex buffers, because Pool.Default resources do not
		/// survive device loss.
		/// </summary>
		public void LoadGraphicsContent(Device device, bool loadAllContent)
		{
			this.device = device;
			if (loadAllContent)
			{
				// Load shader from resource inside the assembly
				Assembly assembly = Assembly.GetExecutingAssembly();
				// The resource name is the project's default namespace plus the file name; a wrong
				// name gives a null stream.
				Stream shaderStream = assembly.GetManifestResourceStream("ParticleSystem.ParticleShader.fx");

				effect = Effect.FromStream(device, shaderStream, null, null, ShaderFlags.None, null);

				this.viewHandle = effect.GetParameter(null, "view");
				this.projectionHandle = effect.GetParameter(null, "projection");
				this.textureHandle = effect.GetParameter(null, "diffuseTexture");

				this.faceCameraTechnique = effect.GetTechnique("faceCamera");
				this.alignTechnique = effect.GetTechnique("align");

				this.faceCameraVertexDeclaration = new VertexDeclaration(device, ParticleVertexFaceCamera.Elements);
				this.alignVertexDeclaration = new VertexDeclaration(device, ParticleVertexAlign.Elements);

				// The index buffer lives in the managed pool and survives a device reset, so it is
				// built only on a full load.
				BuildIndicies(device);
			}
			else
			{
				this.effect.OnResetDevice();
			}

			this.faceCameraVertexBuffer = new VertexBuffer(typeof(ParticleVertexFaceCamera), maxQuads*4, device, 
				Usage.WriteOnly | Usage.Dynamic, ParticleVertexFaceCamera.Format, Pool.Default);

			this.alignVertexBuffer = new VertexBuffer(typeof(ParticleVertexAlign), maxQuads*4, device,
				Usage.WriteOnly | Usage.Dynamic, ParticleVertexAlign.Format, Pool.Default);
		}		

		public void UnloadGraphicsContent(bool unloadAllContent)
		{
			if (unloadAllContent == true)
			{
				iBuffer.Dispose();
				faceCameraVertexDeclaration.Dispose();
				alignVertexDeclaration.Dispose();
				// An exception from disposing the effect is caught and ignored, so the vertex
				// buffers below are still released.
				try 
				{
					effect.Dispose();
				}
				catch(Exception)
				{
				}

			}
			else
			{
				effect.OnLostDevice();
			}

			if (faceCameraVertexBuffer != null)
				faceCameraVertexBuffer.Dispose();

			if (alignVertexBuffer != null)
				alignVertexBuffer.Dispose();
		}
		
		/// <summary>
		/// All four vertices share the particle centre and differ only in texture corner and angle.
		/// The vertex shader therefore has to expand them into a quad.
		/// </summary>
		private int RenderParticleFaceCamera(Particle particle, int v, ParticleVertexFaceCamera[] verts)
		{
			Vector3 pos = particle.Position;
			float size = particle.Size;

			verts[v] = new ParticleVertexFaceCamera(pos, particle.UCoord[0], particle.VCoord[0], particle.Rotation, size, particle.Color);
			verts[v+1] = new ParticleVertexFaceCamera(pos, particle.UCoord[1], particle.VCoord[0], particle.Rotation+pi1, size, particle.Color);
			verts[v+2] = new ParticleVertexFaceCamera(pos, particle.UCoord[1], particle.VCoord[1], particle.Rotation+pi2, size, particle.Color); 
			verts[v+3] = new ParticleVertexFaceCamera(pos, particle.UCoord[0], particle.VCoord[1], particle.Rotation+pi3, size, particle.Color); 

			v += 4;

			return v;
		}

		/// <summary>
		/// Builds the corners in emitter-local space by rotating (±size, ±size) about the particle,
		/// then transforms them into world space. Worked example: with Rotation 0 and SizeLocal 1,
		/// minus is -1 and add is 1, so the corners are (-1,1), (1,1), (1,-1) and (-1,-1). Those
		/// are top-left, top-right, bottom-right and bottom-left, matching the UV order.
		/// </summary>
		private int RenderParticleAlign(Particle particle, int v, ParticleVertexAlign[] verts)
		{
			Vector3 pos = particle.PositionLocal;
			// With DirectX row vectors, the alignment rotation is applied first and the emitter's
			// world transform second.
			Matrix matrix = Matrix.RotationYawPitchRoll(particle.AlignmentRotation.Y, 
				particle.AlignmentRotation.X, particle.AlignmentRotation.Z) * particle.Emitter.World; 
			
			float sinSize = (float)(Math.Sin(particle.Rotation)) * particle.SizeLocal;
			float cosSize = (float)(Math.Cos(particle.Rotation)) * particle.SizeLocal;
			float minus = sinSize - cosSize;
			float add = cosSize + sinSize;

			verts[v] = new ParticleVertexAlign(Vector3.TransformCoordinate(new Vector3(pos.X+minus, pos.Y+add, pos.Z), matrix), particle.UCoord[0], particle.VCoord[0], particle.Color, particle.AlignmentRotation); 
			verts[v+1] = new ParticleVertexAlign(Vector3.TransformCoordinate(new Vector3(pos.X+add, pos.Y-minus, pos.Z), matrix), particle.UCoord[1], particle.VCoord[0], particle.Color, particle.AlignmentRotation);
			verts[v+2] = new ParticleVertexAlign(Vector3.TransformCoordinate(new Vector3(pos.X-minus, pos.Y-add, pos.Z), matrix), particle.UCoord[1], particle.VCoord[1], particle.Color, particle.AlignmentRotation); 
			verts[v+3] = new ParticleVertexAlign(Vector3.TransformCoordinate(new Vector3(pos.X-add, pos.Y+minus, pos.Z), matrix), particle.UCoord[0], particle.VCoord[1], particle.Color, particle.AlignmentRotation); 

			v += 4;

			return v;
		}

		private void FillVertexBuffer(ParticleVertexFaceCamera[] verts)
		{
		}

		private void BuildIndicies(Device device)
		{
			// Every quad gets triangles (0,1,2) and (0,2,3), offset by 4 per quad, so one buffer
			// serves both batches.
			short[] indicies = new short[maxQuads*6];

			short num = 0;

			for (int i = 0; i < indicies.Length; i+= 6)
			{
				indicies[i] = num;
				indicies[i+1] = (short)(num+1);
				indicies[i+2] = (short)(num+2);

				indicies[i+3] = num;
				indicies[i+4] = (short)(num+2);
				indicies[i+5] = (short)(num+3);

				num += 4;
			}

			// The size is in bytes, two per short, and the final true selects 16-bit indices.
			this.iBuffer = new IndexBuffer(device, indicies.Length*2, Usage.WriteOnly, Pool.Managed, true);

			this.iBuffer.SetData(indicies, 0, LockFlags.NoSystemLock);
		}
	}
}
