/*
 * Vertex layout for camera-facing particles. Position is the particle centre, and the corner angle
 * and size travel as a second texture coordinate.
 */
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace ParticleSystem
{
	/// <summary>
	///  Particle vertex structure that always faces the camera.
	///  The quad always faces the camera. 
	/// </summary>
	struct ParticleVertexFaceCamera
	{
		/// <summary>
		/// 32 bytes is 12 for the position, 8 for UV, 8 for rotation and size, and 4 for the
		/// colour.
		/// </summary>
		public const int StrideSize = 32;
		public const VertexFormats Format = VertexFormats.Position | VertexFormats.Texture1 | VertexFormats.Diffuse;

		private Vector3 position;
		private float u;
		private float v;
		private float rotation;
		private float size;
		private Color color;

		public ParticleVertexFaceCamera(Vector3 position, float u, float v, 
										float rotation, float size, Color color)
		{
			this.position = position;
			this.u = u;
			this.v = v;
			this.rotation = rotation;
			this.size = size;
			this.color = color;
		}

		/// <summary>
		/// Rotation and size sit at offset 20 as TEXCOORD1, right after u and v. Reordering the
		/// fields would break this mapping.
		/// </summary>
		public readonly static VertexElement[] Elements = new VertexElement[] 
			{new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
			 new VertexElement(0, 12, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
			 new VertexElement(0, 20, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 1), 
			 new VertexElement(0, 28, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0),
			 VertexElement.VertexDeclarationEnd}; 
	}

}
