/*
 * Holds a generated galaxy as a list of systems inside a width by height area centred on the
 * origin, and turns it into a picture or a spacing check. ToBitmap scales every system into a
 * fixed 600 by 600 image and flips Y so that positive galaxy Y points up. GetNebulaColor returns a
 * fixed fallback colour until LoadColorBitmap has filled colorBitmap and colorBitmapWidth and
 * colorBitmapHeight are set; from then on it samples that bitmap with bilinear interpolation.
 * UnloadColorBitmap releases the bitmap again. VerifyMinimumDistance tests every pair of systems
 * against a spacing limit.
 */
namespace Oblato.GalaxyGeneration
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using Microsoft.DirectX;

    /// <summary>
    /// Galaxie klasse des Galaxie Generator.
    /// 
    /// Hier sind alle Eigenschaften einer Galaxy definiert, neue Systeme können hinzugefügt werden und das Ergebnis in einem Bitmap (Bild)
    /// ausgegeben werden.
    /// </summary>
    [Serializable]
    public class Galaxy
    {
        /// <summary>
        /// Extent in galaxy units: ToBitmap and GetNebulaColor treat system coordinates as running
        /// from -width/2 to width/2 and from -height/2 to height/2.
        /// </summary>
        public float height;
        bool successfullyGenerated;
        /// <summary>
        /// AddSystem appends to this list and ToBitmap draws in list order, so a later system
        /// overdraws an earlier one at the same pixel.
        /// </summary>
        public System.Collections.Generic.List<GalaxySystem> systems = new List<GalaxySystem>();
        public float width;
        
        /// <summary>
        /// Relative file name, looked up in the "galaxyBitmaps" folder under the working directory;
        /// this field and the three after it are left out of XML output.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string colorBitmapFile;
        
        [System.Xml.Serialization.XmlIgnore]
        public Bitmap colorBitmap;
        
        /// <summary>
        /// Galaxy-unit width the colour bitmap covers; colorBitmap.Width divided by this value
        /// gives pixels per galaxy unit.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public uint colorBitmapWidth;
        
        [System.Xml.Serialization.XmlIgnore]
        public uint colorBitmapHeight;

        /// <summary>
        /// Does nothing when colorBitmapFile is null; on any load error it logs and leaves
        /// colorBitmap null, so GetNebulaColor keeps returning its fallback colour.
        /// </summary>
        public void LoadColorBitmap()
        {
            if(colorBitmapFile != null)
            {
                try
                {
                    string s2 = Path.Combine("galaxyBitmaps", colorBitmapFile);
                    this.colorBitmap = new Bitmap(s2, true);
                    Console.Out.WriteLine("Loaded colorBitmap");
                    Console.Out.Flush();
                }
                catch(Exception e)
                {
                    Console.Out.WriteLine("Error loading colorBitmap: " + e.ToString());
                    Console.Out.Flush();
                    this.colorBitmap = null;
                }
            }
        }

        /// <summary>
        /// Disposes the GDI+ bitmap and clears the reference; calling it again, or before any load,
        /// does nothing.
        /// </summary>
        public void UnloadColorBitmap()
        {
            if(this.colorBitmap != null)
            {
                this.colorBitmap.Dispose();
                this.colorBitmap = null;
                Console.Out.WriteLine("Unloaded colorBitmap");
                Console.Out.Flush();
            }
        }
        
        /// <summary>
        /// Example: bitmap 200 px wide, colorBitmapWidth 100, width 100, px 10.25 gives factorX 2,
        /// rx = 2 * (10.25 + 50) = 120.5, ix 120 and gx 0.5, so pixels 120 and 121 count equally.
        /// Without a loaded bitmap it returns opaque (0, 60, 100).
        /// </summary>
        public Color GetNebulaColor(float px, float py)
        {
            double r,g,b;
            int a;
            a = 255;

            if (colorBitmap == null)      return Color.FromArgb(a,0,60,100);

            // Umrechnungsfaktoren von Galaxiekoordinaten in die
            // Farbbitmap
            float factorX = (float) colorBitmap.Width / (float) colorBitmapWidth;
            float factorY = (float) colorBitmap.Height / (float) colorBitmapHeight;

            // dies sind die eigentlichen Pixelpositionen
            float rx = factorX * (px + width/2);
            float ry = factorY * (py + height/2);
            
            int ix = (int) rx;
            int iy = (int) ry;

            // gx and gy are the weights of column ix and row iy; the closer the point lies to
            // them, the nearer the weight is to 1.
            float gx = 1.0f - (rx-ix);
            float gy = 1.0f - (ry-iy);

            // Clamps so that ix and ix+1 are both valid columns; at the right edge ix becomes
            // Width-2 and gx 0, which puts all the weight on the last column.
            if (ix < 0)
            {
                ix = 0;
                gx = 1;
            }
            else if (ix >= colorBitmap.Width-1)
            {
                ix = colorBitmap.Width-2;
                gx = 0;
            }
            if (iy < 0)
            {
                iy = 0;
                gy = 1;
            }
            else if (iy >= colorBitmap.Height-1)
            {
                iy = colorBitmap.Height-2;
                gy = 0;
            }
            
            // die Ecken
            // das Bitmap muss aber anders herum, also von unten links nach oben rechts gelesen werden
            Color c00 = colorBitmap.GetPixel(ix,colorBitmap.Height-iy-1);
            Color c01 = colorBitmap.GetPixel(ix,colorBitmap.Height-(iy+1)-1);
            Color c10 = colorBitmap.GetPixel(ix+1,colorBitmap.Height-iy-1);
            Color c11 = colorBitmap.GetPixel(ix+1,colorBitmap.Height-(iy+1)-1);

            // The four weights add up to 1, e.g. gx = gy = 0.5 gives each corner 0.25, so the
            // blend is the plain average of the four pixels.
            r = c00.R * gx * gy + c01.R * gx * (1.0f - gy) + c10.R * (1.0f - gx) * gy + c11.R * (1.0f - gx) * (1.0f - gy);
            g = c00.G * gx * gy + c01.G * gx * (1.0f - gy) + c10.G * (1.0f - gx) * gy + c11.G * (1.0f - gx) * (1.0f - gy);
            b = c00.B * gx * gy + c01.B * gx * (1.0f - gy) + c10.B * (1.0f - gx) * gy + c11.B * (1.0f - gx) * (1.0f - gy);

            // Writes one console line per call.
            Console.Out.WriteLine("NebulaColor({0},{1} [{5},{6}] [{7}, {8}]) = ({2},{3},{4})", px, py, r, g, b, ix, iy, rx, ry);
            
            return Color.FromArgb(a,(byte)r,(byte)g,(byte)b);
        }
        public Galaxy(float width, float height)
        {
            this.width = width;
            this.height = height;
        }

        public void AddSystem(GalaxySystem system)
        {
            this.systems.Add(system);
        }

        public void RemoveSystem(GalaxySystem system)
        {
            this.systems.Remove(system);
        }

        /// <summary>
        /// Scale is 600 / width; e.g. width 1000 and a system at (250, 0) gives X = 250 * 0.6 + 300
        /// = 450 and Y = 600 - 300 - 1 = 299.
        /// </summary>
        public Bitmap ToBitmap()
        {
            uint bitmapWidth = 600;
            uint bitmapHeight = 600;
            float x = ((float) bitmapWidth) / this.width;
            float y = ((float) bitmapHeight) / this.height;
            Bitmap targetImage = new Bitmap((int) bitmapWidth, (int) bitmapHeight);
            Graphics graph = Graphics.FromImage(targetImage);
            graph.Clear(Color.Black);
            Pen pen = new Pen(Color.FromArgb(0xff, 0xff, 0xff, 0xff));
            Pen pen2 = new Pen(Color.FromArgb(0xff, 0xff, 0, 0));
            Pen pen3 = new Pen(Color.FromArgb(0xff, 0, 0xff, 0));
            Pen pen4 = new Pen(Color.FromArgb(0xff, 0, 0, 0xff));
            Pen pen5 = new Pen(Color.FromArgb(0xff, 0xff, 0xff, 0));
            // Doubles the default pen width, so owned and link systems are drawn with thicker
            // outlines than neutral ones.
            pen2.Width = pen2.Width + pen2.Width;
            pen3.Width = pen3.Width + pen3.Width;
            pen4.Width = pen4.Width + pen4.Width;
            pen5.Width = pen5.Width + pen5.Width;
            foreach (GalaxySystem system in this.systems)
            {
                Vector2 position = system.Position;
                position.X *= x;
                position.Y *= y;
                // bitmapWidth / 2 is unsigned integer division, giving 300 for 600.
                position.X += bitmapWidth / 2;
                position.Y += bitmapHeight / 2;
                // Flips Y because image rows grow downward, while galaxy Y grows upward.
                position.Y = bitmapHeight - position.Y - 1f;
                // The bounds are strict, so a system mapped exactly onto row or column 0 is not
                // drawn.
                if ((((position.X < bitmapWidth) && (position.X > 0f)) && (position.Y < bitmapHeight)) && (position.Y > 0f))
                {
                    if (system.IsLinkSystem)
                    {
                        graph.DrawRectangle(pen5, position.X, position.Y, 1f, 1f);
                    }
                    else
                    {
                        // Systems of any type other than Neutral or Owned are not drawn.
                        switch (system.Type)
                        {
                            case SystemTypes.Neutral:
                                graph.DrawRectangle(pen, position.X, position.Y, 1f, 1f);
                                break;

                            case SystemTypes.Owned:
                                switch (system.OwnerType)
                                {
                                    case GenerationPlayerTypes.Player:
                                        graph.DrawRectangle(pen2, position.X, position.Y, 3f, 3f);
                                        break;

                                    case GenerationPlayerTypes.Immortal:
                                        graph.DrawRectangle(pen4, position.X, position.Y, 3f, 3f);
                                        break;

                                    default:
                                        graph.DrawRectangle(pen3, position.X, position.Y, 3f, 3f);
                                        break;
                                }
                                break;
                        }
                    }
                }
            }
            return targetImage;
        }

        /// <summary>
        /// Checks every ordered pair, so each pair is measured twice. It returns true for zero or
        /// one system and stops at the first pair closer than minDist.
        /// </summary>
        public bool VerifyMinimumDistance(float minDist)
        {
            foreach (GalaxySystem system in this.systems)
            {
                Vector2 position = system.Position;
                foreach (GalaxySystem system2 in this.systems)
                {
                    Vector2 vector2 = system2.Position;
                    // Compares references, so two distinct systems at the same position fail the
                    // check, while a system is never compared with itself.
                    if (system != system2)
                    {
                        Vector2 vector3 = position - vector2;
                        if (vector3.Length() < minDist)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        public int NumberOfSystems
        {
            get
            {
                return this.systems.Count;
            }
        }

        public bool SuccessfullyGenerated
        {
            get
            {
                return this.successfullyGenerated;
            }
            set
            {
                this.successfullyGenerated = value;
            }
        }
    }
}
