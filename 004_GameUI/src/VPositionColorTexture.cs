/*
 * Vertex written by gadgets' Render methods: a 2D position, a texture coordinate and a packed
 * color, laid out sequentially so the Direct3D declaration offsets match the fields.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.DirectX.Direct3D;

namespace GameUI
{
    [StructLayout(LayoutKind.Sequential)]
    [Serializable()]
    public struct VPositionColorTexture
    {
        /// <summary>
        /// Two position floats (8 bytes), two texture floats (8) and the four-byte Color give 20
        /// bytes.
        /// </summary>
        public const int SizeInBytes = 20;
        public const VertexFormats Format = VertexFormats.Position | VertexFormats.Diffuse;
        public float X, Y;
        public float U, V;
        /// <summary>
        /// Last field, at offset 16, matching the third declaration entry.
        /// </summary>
        public Color Color;

        public VPositionColorTexture(float x, float y, Color color, float u, float v)
        {
            X = x; Y = y;
            U = u; V = v;
            Color = color;
        }

        /// <summary>
        /// Declaration for automatically using D3D for memory-efficient drawing.
        /// </summary>
        public static readonly VertexElement[] VertexElements = new VertexElement[]
		 {
             new VertexElement(0, 0, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.Position, 0),
             new VertexElement(0, 8, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
			 new VertexElement(0, 16, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0),
		     VertexElement.VertexDeclarationEnd
		 };
	}
}
