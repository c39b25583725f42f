/*
 * Byte-per-channel colour struct; the three-argument constructor makes it fully opaque by setting
 * alpha to 255.
 */
using Microsoft.DirectX.Direct3D;

namespace LostEmpire.NewStarmapStuff {
	public struct Colour {
		/// <summary>
		/// Declared in b, g, r, a order, which matches the byte layout of a Direct3D packed colour
		/// on little-endian hardware, as the icon vertex's Color element reads it.
		/// </summary>
		private byte b;
		private byte g;
		private byte r;
		private byte a; 

		public Colour(byte red, byte green, byte blue, byte alpha) {
			r = red;
			g = green;
			b = blue;
			a = alpha;
		}

		public Colour(byte red, byte green, byte blue) {
			r = red;
			g = green;
			b = blue;
			a = 255;
		}

		public byte R {
			get { return r; }
			set { r = value; }
		}

		public byte G {
			get { return g; }
			set { g = value; }
		}

		public byte B {
			get { return b; }
			set { b = value; }
		}

		public byte A {
			get { return a; }
			set { a = value; }
		}

		public static Colour White = new Colour((byte)255, (byte)255, (byte)255, (byte)255);
	}
}
