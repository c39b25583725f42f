/*
 * Holds a color as four bytes for red, green, blue and alpha, with alpha set to 255 (opaque) when
 * left out.
 */
using System;

namespace GameUI
{
    [Serializable()]
    public struct Color
    {
        private byte b, g, r, a;

        public Color(byte red, byte green, byte blue, byte alpha) { r = red; g = green; b = blue; a = alpha; }
        public Color(byte red, byte green, byte blue) { r = red; g = green; b = blue; a = 255; }

        public byte R { get { return r; } set { r = value; } }
        public byte G { get { return g; } set { g = value; } }
        public byte B { get { return b; } set { b = value; } }
        public byte A { get { return a; } set { a = value; } }
    }
}
