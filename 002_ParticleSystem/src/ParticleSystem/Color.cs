/*
 * Holds a colour as four byte channels (red, green, blue and alpha), each ranging from 0 to 255
 * and readable and writable through properties. Because it is a struct, assigning it copies all
 * four bytes.
 */
using Microsoft.DirectX;
using System.Drawing;
using System;
using System.Windows.Forms;

namespace ParticleSystem {
    [Serializable]
    public struct Color {
        //######################################################################
        //# Fields
        //######################################################################
        private byte b;
        private byte g;
        private byte r;
        private byte a;

        //######################################################################
        //# Constructor(s)
        //######################################################################
        public Color( byte red, byte green, byte blue, byte alpha ) {
            r = red;
            g = green;
            b = blue;
            a = alpha;
        }
        /// <summary>
        /// The three-channel form makes the colour fully opaque by setting alpha to 255, the top of
        /// the byte range.
        /// </summary>
        public Color( byte red, byte green, byte blue ) {
            r = red;
            g = green;
            b = blue;
            a = 255;
        }

        //######################################################################
        //# Property(ies)
        //######################################################################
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
    }

}
