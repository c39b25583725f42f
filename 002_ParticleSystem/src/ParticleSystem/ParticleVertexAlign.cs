/*
 * Vertex layout for freely aligned particles: a world-space position, a texture coordinate, a
 * colour, and the alignment rotation passed through the normal slot.
 */
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace ParticleSystem
{
	/// <summary>
	/// Particle vertex structure that is aligned to a user
	/// specified direction
	/// </summary>
	struct ParticleVertexAlign
	{
		/// <summary>
		/// 36 bytes is 12 for the position, 8 for UV, 4 for the colour and 12 for the alignment; it
		/// must match the offsets in Elements.
		/// </summary>
		public const int StrideSize = 36;
		public const VertexFormats Format = VertexFormats.Position | VertexFormats.Normal | VertexFormats.Diffuse;

		private Vector3 position;
		private float u;
		private float v;
		private Color color;
		private Vector3 alignment;

		public ParticleVertexAlign(Vector3 position, float u, float v,
								   Color color, Vector3 alignment)
		{
			this.position = position;
			this.u = u;
			this.v = v;
			this.color = color;
			this.alignment = alignment;
		}

		/// <summary>
		/// These offsets must follow the field order above. The alignment vector reaches the shader
		/// as the vertex normal.
		/// </summary>
		public readonly static VertexElement[] Elements = new VertexElement[] 
			{new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
			 new VertexElement(0, 12, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
			 new VertexElement(0, 20, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0),
			 new VertexElement(0, 24, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Normal, 0), 
			 VertexElement.VertexDeclarationEnd}; 
	}

}
