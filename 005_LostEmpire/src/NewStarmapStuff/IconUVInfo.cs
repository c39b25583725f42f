/*
 * Loads the texture-atlas coordinates of icons from a text file and looks them up by lower-case
 * name. Each non-empty line that does not start with '#' gives a name, a u and v start, and a
 * width and height. The width and height are added to the starts to form the end coordinates. The
 * parsed TextureUVInfo values are exposed through a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace LostEmpire.NewStarmapStuff
{
    internal struct TextureUVInfo
    {
        public float uStart;
        public float uEnd;
        public float vStart;
        public float vEnd;
        public Colour colour;

        public TextureUVInfo(float uStart, float uEnd, float vStart, float vEnd)
        {
            this.uStart = uStart;
            this.uEnd = uEnd;
            this.vStart = vStart;
            this.vEnd = vEnd;
            // The default colour has all four components at 255.
            this.colour = new Colour(255, 255, 255, 255);
        }
    }

    internal class AtlasTextureCoordinates
    {
        private Dictionary<string, TextureUVInfo> iconInfos = new Dictionary<string, TextureUVInfo>();

        public AtlasTextureCoordinates(string taiIconFile)
        {
            StreamReader r = File.OpenText(taiIconFile);
            string line;
            while ((line = r.ReadLine()) != null)
            {
                // Empty lines and lines beginning with '#' are skipped.
                if (line.Length >= 1)
                {
                    if (line[0] != '#')
                    {
                        // Tokens are separated by spaces with empty entries dropped, so tokens 3,
                        // 4, 6 and 7 must hold the u start, the v start, the width and the height.
                        string[] attributes = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        // The name is the part of the first token before its first tab, minus the
                        // last four characters, in lower case. A token without a tab makes IndexOf
                        // return -1, and Substring then throws.
                        string name = attributes[0].Trim().Substring(0, attributes[0].IndexOf('\t') - 4).ToLower(); 
                        // Trailing commas are trimmed, and the invariant culture makes '.' the
                        // decimal separator whatever the system locale.
                        float u = float.Parse(attributes[3].Trim(new char[] { ' ', ',' }), System.Globalization.CultureInfo.InvariantCulture);
                        float uEnd = float.Parse(attributes[6].Trim(new char[] { ' ', ',' }), System.Globalization.CultureInfo.InvariantCulture) + u;
                        float v = float.Parse(attributes[4].Trim(new char[] { ' ', ',' }), System.Globalization.CultureInfo.InvariantCulture);
                        float vEnd = float.Parse(attributes[7].Trim(new char[] { ' ', ',' }), System.Globalization.CultureInfo.InvariantCulture) + v;


                        // Dictionary.Add throws on a repeated name, so every icon name in the file
                        // must be unique.
                        iconInfos.Add(name, new TextureUVInfo(u, uEnd, v, vEnd));
                    }
                }
            }
        }

        public Dictionary<string, TextureUVInfo> IconInfos
        {
            get { return this.iconInfos; }
        }
    }
}
