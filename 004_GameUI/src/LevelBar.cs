/*
 * Draws a vertical meter as up to three stacked quads: the gadget's own design element, then a
 * "max" bar filled from the bottom up to MaxLevel, then a level bar filled up to Level. Each bar
 * has a vertical color gradient. Values are mapped onto the bar's height through the
 * BottomLevel..TopLevel range, and every range or value setter refreshes cached fractions that
 * Render reads. RefreshDesign resolves the two bar elements from the design by suffix. Render
 * appends vertices to a shared array, starts a draw call whenever the texture changes, and returns
 * the next free index. Save/LoadProperties round-trip all values and colors as invariant-culture
 * XML attributes, and Clone/CloneProperties copy them.
 */
using System;
using System.Drawing;
using System.Xml;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Globalization;
#pragma warning disable 1591

namespace GameUI
{
    /// <summary>
    /// A meter that uses colors rather than text to convey meaning (such as a health meter)
    /// </summary>
    public class LevelBar : Gadget
    {
        /// <summary>
        /// Together with topLevel, this defines the value range that spans the bar's full height: a
        /// value equal to bottomLevel maps to fraction 0, and one equal to topLevel maps to 1.
        /// </summary>
        float bottomLevel;
        float topLevel;
        /// <summary>
        /// maxLevel sets the height of the max bar and level sets the height of the level bar, both
        /// in the same units as bottomLevel and topLevel.
        /// </summary>
        float maxLevel;
        float level;

        /// <summary>
        /// For each bar, the Top color is given to its two upper vertices and the Bottom color to
        /// its two lower vertices, so the quad is shaded as a vertical gradient.
        /// </summary>
        Color maxLevelTopColor;
        Color maxLevelBottomColor;

        Color levelBottomColor;
        Color levelTopColor;

        /// <summary>
        /// These are filled in only by RefreshDesign. While one is null, Render skips that bar's
        /// quad entirely and uses no vertices for it.
        /// </summary>
        GuiDesignElement levelBarElement;
        GuiDesignElement maxBarElement;

        /// <summary>
        /// Cached fractions of the range, recomputed by the property setters. They are not clamped,
        /// so a value outside BottomLevel..TopLevel gives a fraction below 0 or above 1, and the
        /// quad then extends past the gadget's edges.
        /// </summary>
        float levelPercent;
        float maxLevelPercent;

        /// <summary>
        /// Create a new LevelBar
        /// </summary>
        /// <param name="gui">The gui the levelbar will be placed within</param>
        /// <param name="x">The horizontal position of the levelbar</param>
        /// <param name="y">The vertical position of the levelbar</param>
        /// <param name="width">The width of the levelbar</param>
        /// <param name="height">The height of the levelbar</param>
        public LevelBar(Gui gui, float x, float y, float width, float height)
            : base("levelbar", gui, x, y, width, height)
        {
            Init();
        }

        /// <summary>
        /// Create a new LevelBar as a child of a gadget
        /// </summary>
        /// <param name="parent">The gadget the levelbar will be a child of</param>
        /// <param name="x">The horizontal position of the levelbar</param>
        /// <param name="y">The vertical position of the levelbar</param>
        /// <param name="width">The width of the levelbar</param>
        /// <param name="height">The height of the levelbar</param>
        public LevelBar(Gadget parent, float x, float y, float width, float height)
            : base("levelbar", parent, x, y, width, height)
        {
            Init();
        }

        /// <summary>
        /// Shared by both constructors so that each new bar starts with a 0..1 range, an empty
        /// level, a full max bar and white gradients.
        /// </summary>
        private void Init()
        {
            // The range is set first, so that the final MaxLevel and Level assignments compute
            // their cached fractions against the finished range. The result is levelPercent 0 and
            // maxLevelPercent 1.
            BottomLevel = 0.0f;
            TopLevel = 1.0f;
            MaxLevel = 1.0f;
            Level = 0.0f;

            levelTopColor = new Color(255, 255, 255);
            levelBottomColor = new Color(255, 255, 255);
            maxLevelTopColor = new Color(255, 255, 255);
            maxLevelBottomColor = new Color(255, 255, 255);
        }

        /// <summary>
        /// The bottom level (0% height)
        /// </summary>
        public float BottomLevel
        {
            get
            {
                return bottomLevel;
            }
            set
            {
                // Both cached fractions depend on the range, so a range change recomputes both.
                bottomLevel = value;
                CalcLevelPercent();
                CalcMaxLevelPercent();
            }
        }

        /// <summary>
        /// The top level (100% height)
        /// </summary>
        public float TopLevel
        {
            get
            {
                return topLevel;
            }
            set
            {
                topLevel = value;
                CalcLevelPercent();
                CalcMaxLevelPercent();
            }
        }

        /// <summary>
        /// The maximum level (100% height represents MaxLevel)
        /// </summary>
        public float MaxLevel
        {
            get
            {
                return maxLevel;
            }
            set
            {
                // Only the max bar's fraction depends on maxLevel, so levelPercent is left alone.
                maxLevel = value;
                CalcMaxLevelPercent();
            }
        }

        /// <summary>
        /// The current level (backing bar will be this height)
        /// </summary>
        public float Level
        {
            get
            {
                return level;
            }
            set
            {
                // Only levelPercent depends on level; the max bar keeps its height.
                level = value;
                CalcLevelPercent();
            }
        }

        /// <summary>
        /// The top color of the top region of the bar (going above the Level but below the maxlevel)
        /// </summary>
        public Color MaxLevelTopColor
        {
            get
            {
                return maxLevelTopColor;
            }
            set
            {
                maxLevelTopColor = value;
            }
        }

        /// <summary>
        /// The bottom color of the top region of the bar (going above the Level but below the maxlevel)
        /// </summary>
        public Color MaxLevelBottomColor
        {
            get
            {
                return maxLevelBottomColor;
            }
            set
            {
                maxLevelBottomColor = value;
            }
        }

        /// <summary>
        /// The bottom color of the bottom region of the bar (below the Level)
        /// </summary>
        public Color LevelBottomColor
        {
            get
            {
                return levelBottomColor;
            }
            set
            {
                levelBottomColor = value;
            }
        }

        /// <summary>
        /// The top color of the bottom region of the bar (below the Level)
        /// </summary>
        public Color LevelTopColor
        {
            get
            {
                return levelTopColor;
            }
            set
            {
                levelTopColor = value;
            }
        }

        /// <summary>
        /// Looks up the design pieces named DesignString plus "_levelbar" and "_maxbar", and uses
        /// only their Normal state. When a key is absent, the field keeps whatever element it
        /// already held.
        /// </summary>
        internal override void RefreshDesign()
        {
            if (design.GuiDesignPieces.ContainsKey(DesignString + "_levelbar"))
                levelBarElement = design.GuiDesignPieces[DesignString + "_levelbar"].GetDesignElement(DesignState.Normal);

            if (design.GuiDesignPieces.ContainsKey(DesignString + "_maxbar"))
                maxBarElement = design.GuiDesignPieces[DesignString + "_maxbar"].GetDesignElement(DesignState.Normal);
        }

        /// <summary>
        /// Linear mapping of level into the range. Example: bottomLevel 0, topLevel 200, level 50
        /// gives (50 - 0) / 200 = 0.25, a quarter of the bar's height.
        /// </summary>
        private void CalcLevelPercent()
        {
            levelPercent = (level - bottomLevel) / (float)(topLevel - bottomLevel);
        }

        /// <summary>
        /// Same mapping as CalcLevelPercent, applied to maxLevel. Example: bottomLevel 0, topLevel
        /// 200, maxLevel 150 gives 0.75.
        /// </summary>
        private void CalcMaxLevelPercent()
        {
            maxLevelPercent = (maxLevel - bottomLevel) / (float)(topLevel - bottomLevel);
        }

        /// <summary>
        /// Writes four vertices per quad starting at i and returns the index just past the last
        /// vertex written, including those of the children. The order is the base element, the max
        /// bar, the level bar, then the children, so the level quad follows the max quad in the
        /// vertex stream.
        /// </summary>
        internal override int Render(VPositionColorTexture[] vertices, ref Microsoft.DirectX.Direct3D.Texture useThisTexture, int i)
        {
            if (visible)
            {
                // Every visible, non-hollow bar adds itself to the GUI's update list each time it
                // renders.
                if (!hollow) GUI.AddToUpdateList(this);

                // Records where this gadget's own vertices begin in the shared array.
                index = i;

                if (element != null)
                {
                    // A draw call is recorded only when the texture changes, so consecutive quads
                    // with the same texture share one call. useThisTexture is passed by ref so
                    // that the next gadget sees the texture left in use here.
                    if (useThisTexture != element.Texture)
                    {
                        useThisTexture = element.Texture;
                        gui.AddDrawCall(index, element.Texture);
                    }

                    // The base quad takes its texture coordinates and corners from the inherited
                    // ucoord, vcoord, xcorner and ycorner arrays. Vertices run top-left,
                    // top-right, bottom-right, bottom-left, matching the U/V pattern.
                    vertices[i].U = ucoord[0];
                    vertices[i].V = vcoord[0];
                    vertices[i + 1].U = ucoord[1];
                    vertices[i + 1].V = vcoord[0];
                    vertices[i + 2].U = ucoord[1];
                    vertices[i + 2].V = vcoord[1];
                    vertices[i + 3].U = ucoord[0];
                    vertices[i + 3].V = vcoord[1];

                    vertices[i].X = xcorner[0];
                    vertices[i].Y = ycorner[0];
                    vertices[i + 1].X = xcorner[1];
                    vertices[i + 1].Y = ycorner[1];

                    vertices[i + 2].X = xcorner[2];
                    vertices[i + 2].Y = ycorner[2];
                    vertices[i + 3].X = xcorner[3];
                    vertices[i + 3].Y = ycorner[3];

                    vertices[i].Color = color;
                    vertices[i + 1].Color = color;
                  
                    vertices[i + 2].Color = color;
                    vertices[i + 3].Color = color;

                    i += 4;
                }



                if (maxBarElement != null)
                {
                    if (useThisTexture != maxBarElement.Texture)
                    {
                        useThisTexture = maxBarElement.Texture;
                        gui.AddDrawCall(i, maxBarElement.Texture);
                    }

                    // Texture coordinates come straight from the design element's x, y, w, h
                    // rectangle. The whole region is therefore stretched over the shortened quad
                    // rather than cropped to the fill height.
                    vertices[i].U = maxBarElement.x;
                    vertices[i].V = maxBarElement.y;
                    vertices[i + 1].U = maxBarElement.x + maxBarElement.w;
                    vertices[i + 1].V = maxBarElement.y;
                    vertices[i + 2].U = maxBarElement.x + maxBarElement.w;
                    vertices[i + 2].V = maxBarElement.y + maxBarElement.h;
                    vertices[i + 3].U = maxBarElement.x;
                    vertices[i + 3].V = maxBarElement.y + maxBarElement.h;

                    // Lifts only the top edge: ycorner[3] is the bottom-left y and ycorner[0] the
                    // top-left y. Example: top 100, bottom 300, maxLevelPercent 0.75 gives 300 -
                    // 200 * 0.75 = 150, so the bar grows upward from the bottom.
                    float ymax = ycorner[3] - (ycorner[3] - ycorner[0]) * maxLevelPercent;

                    vertices[i].X = xcorner[0];
                    vertices[i].Y = ymax;
                    vertices[i + 1].X = xcorner[1];
                    vertices[i + 1].Y = ymax;
                    vertices[i + 2].X = xcorner[2];
                    // The lower two vertices stay on the gadget's own bottom corners, so a
                    // fraction of 0 collapses the quad to a line at the bottom.
                    vertices[i + 2].Y = ycorner[2];
                    vertices[i + 3].X = xcorner[3];
                    vertices[i + 3].Y = ycorner[3];

                    // The gradient runs from the top color at the lifted edge to the bottom color
                    // at the base. Because the top edge moves, the gradient is squeezed into the
                    // filled height.
                    vertices[i].Color = maxLevelTopColor;
                    vertices[i + 1].Color = maxLevelTopColor;

                    vertices[i + 2].Color = maxLevelBottomColor;
                    vertices[i + 3].Color = maxLevelBottomColor;

                    i += 4;
                }

                if (levelBarElement != null)
                {
                    if (useThisTexture != levelBarElement.Texture)
                    {
                        useThisTexture = levelBarElement.Texture;
                        gui.AddDrawCall(i,levelBarElement.Texture);
                    }

                    vertices[i].U = levelBarElement.x;
                    vertices[i].V = levelBarElement.y;
                    vertices[i + 1].U = levelBarElement.x + levelBarElement.w;
                    vertices[i + 1].V = levelBarElement.y;
                    vertices[i + 2].U = levelBarElement.x + levelBarElement.w;
                    vertices[i + 2].V = levelBarElement.y + levelBarElement.h;
                    vertices[i + 3].U = levelBarElement.x;
                    vertices[i + 3].V = levelBarElement.y + levelBarElement.h;

                    // Same lift as ymax, using levelPercent. Example: top 100, bottom 300,
                    // levelPercent 0.25 gives 300 - 200 * 0.25 = 250.
                    float ylevel = ycorner[3] - (ycorner[3] - ycorner[0]) * levelPercent;

                    vertices[i].X = xcorner[0];
                    vertices[i].Y = ylevel;
                    vertices[i + 1].X = xcorner[1];
                    vertices[i + 1].Y = ylevel;
                    vertices[i + 2].X = xcorner[2];
                    vertices[i + 2].Y = ycorner[2];
                    vertices[i + 3].X = xcorner[3];
                    vertices[i + 3].Y = ycorner[3];

                    vertices[i].Color = levelTopColor;
                    vertices[i + 1].Color = levelTopColor;
                    
                    vertices[i + 2].Color = levelBottomColor;
                    vertices[i + 3].Color = levelBottomColor;

                    i += 4;
                }

                // Each child appends after the bars and returns the next free index, which is
                // passed along so the children fill the array one after another.
                foreach (Gadget gadget in children)
                {
                    i = gadget.Render(vertices, ref useThisTexture, i);
                }

            }

            // When the bar is hidden, i comes back unchanged, so neither the bar nor its children
            // take up any vertices.
            return i;
        }


        #region Xml

        /// <summary>
        /// Numbers are written with the invariant culture so that, for example, 0.5 is never saved
        /// as "0,5". LoadProperties parses them with the same culture.
        /// </summary>
        internal override void Save(XmlTextWriter file)
        {
            file.WriteStartElement("LevelBar");
            SaveProperties(file);

            file.WriteStartAttribute("bottomLevel");
            file.WriteString(bottomLevel.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("topLevel");
            file.WriteString(topLevel.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("maxLevel");
            file.WriteString(maxLevel.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("level");
            file.WriteString(level.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            // Each color is stored as four separate byte attributes, one per channel, so alpha
            // survives the round trip.
            file.WriteStartAttribute("levelTopColorR");
            file.WriteString(levelTopColor.R.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            file.WriteStartAttribute("levelTopColorG");
            file.WriteString(levelTopColor.G.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            file.WriteStartAttribute("levelTopColorB");
            file.WriteString(levelTopColor.B.ToString(CultureInfo.InvariantCulture)); 
            file.WriteEndAttribute();
            file.WriteStartAttribute("levelTopColorA");
            file.WriteString(levelTopColor.A.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("levelBottomColorR");
            file.WriteString(levelBottomColor.R.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            file.WriteStartAttribute("levelBottomColorG");
            file.WriteString(levelBottomColor.G.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            file.WriteStartAttribute("levelBottomColorB");
            file.WriteString(levelBottomColor.B.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            file.WriteStartAttribute("levelBottomColorA");
            file.WriteString(levelBottomColor.A.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("maxLevelTopColorR");
            file.WriteString(maxLevelTopColor.R.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            file.WriteStartAttribute("maxLevelTopColorG");
            file.WriteString(maxLevelTopColor.G.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            file.WriteStartAttribute("maxLevelTopColorB");
            file.WriteString(maxLevelTopColor.B.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            file.WriteStartAttribute("maxLevelTopColorA");
            file.WriteString(maxLevelTopColor.A.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("maxLevelBottomColorR");
            file.WriteString(maxLevelBottomColor.R.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            file.WriteStartAttribute("maxLevelBottomColorG");
            file.WriteString(maxLevelBottomColor.G.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            file.WriteStartAttribute("maxLevelBottomColorB");
            file.WriteString(maxLevelBottomColor.B.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            file.WriteStartAttribute("maxLevelBottomColorA");
            file.WriteString(maxLevelBottomColor.A.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            // No child is excluded here. Button passes its auto-created label at this point, but
            // LevelBar creates no children of its own.
            SaveChildren(file, null);

            file.WriteEndElement();
        }

        /// <summary>
        /// The position and size given here are placeholders. The saved values are read by
        /// LoadProperties, not by this factory.
        /// </summary>
        internal static LevelBar Load(XmlTextReader file, Gui gui, Gadget parent)
        {
            LevelBar g = null;
            if (parent == null)
                g = new LevelBar(gui, 0, 0, 1.0f, 1.0f);
            else
                g = new LevelBar(parent, 0, 0, 1.0f, 1.0f);
            return g;
        }

        internal override void LoadProperties(XmlTextReader file)
        {
            // The base properties are read first. Any attribute that is missing keeps the default
            // set by Init.
            base.LoadProperties(file);

            // Each setter recomputes the fractions that depend on it, and a range setter
            // recomputes both. The cached fractions therefore end up consistent whatever order the
            // four values arrive in.
            if (file.MoveToAttribute("bottomLevel")) BottomLevel = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            if (file.MoveToAttribute("topLevel")) TopLevel = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            if (file.MoveToAttribute("maxLevel")) MaxLevel = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            if (file.MoveToAttribute("level")) Level = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);

            // Channels are written directly into the color fields, bypassing the setters.
            // Convert.ToByte throws an OverflowException for any stored value outside 0 to 255.
            if (file.MoveToAttribute("levelTopColorR")) levelTopColor.R = Convert.ToByte(file.ReadContentAsInt());
            if (file.MoveToAttribute("levelTopColorG")) levelTopColor.G = Convert.ToByte(file.ReadContentAsInt());
            if (file.MoveToAttribute("levelTopColorB")) levelTopColor.B = Convert.ToByte(file.ReadContentAsInt());
            if (file.MoveToAttribute("levelTopColorA")) levelTopColor.A = Convert.ToByte(file.ReadContentAsInt());
            if (file.MoveToAttribute("levelBottomColorR")) levelBottomColor.R = Convert.ToByte(file.ReadContentAsInt());
            if (file.MoveToAttribute("levelBottomColorG")) levelBottomColor.G = Convert.ToByte(file.ReadContentAsInt());
            if (file.MoveToAttribute("levelBottomColorB")) levelBottomColor.B = Convert.ToByte(file.ReadContentAsInt());
            if (file.MoveToAttribute("levelBottomColorA")) levelBottomColor.A = Convert.ToByte(file.ReadContentAsInt());
            if (file.MoveToAttribute("maxLevelTopColorR")) maxLevelTopColor.R = Convert.ToByte(file.ReadContentAsInt());
            if (file.MoveToAttribute("maxLevelTopColorG")) maxLevelTopColor.G = Convert.ToByte(file.ReadContentAsInt());
            if (file.MoveToAttribute("maxLevelTopColorB")) maxLevelTopColor.B = Convert.ToByte(file.ReadContentAsInt());
            if (file.MoveToAttribute("maxLevelTopColorA")) maxLevelTopColor.A = Convert.ToByte(file.ReadContentAsInt());
            if (file.MoveToAttribute("maxLevelBottomColorR")) maxLevelBottomColor.R = Convert.ToByte(file.ReadContentAsInt());
            if (file.MoveToAttribute("maxLevelBottomColorG")) maxLevelBottomColor.G = Convert.ToByte(file.ReadContentAsInt());
            if (file.MoveToAttribute("maxLevelBottomColorB")) maxLevelBottomColor.B = Convert.ToByte(file.ReadContentAsInt());
            if (file.MoveToAttribute("maxLevelBottomColorA")) maxLevelBottomColor.A = Convert.ToByte(file.ReadContentAsInt());

        }
        #endregion


        /// <summary>
        /// The cast throws an InvalidCastException if the source is not a LevelBar. The values go
        /// through the setters, so the clone's cached fractions are recomputed rather than copied.
        /// </summary>
        internal override void CloneProperties(Gadget source)
        {
            base.CloneProperties(source);

            LevelBar levelbar = (LevelBar)source;
            BottomLevel = levelbar.BottomLevel;
            TopLevel = levelbar.TopLevel;
            MaxLevel = levelbar.MaxLevel;
            Level = levelbar.Level;
            // Each color is rebuilt from all four channels through the constructor, so alpha is
            // carried over along with RGB.
            LevelTopColor = new Color(levelbar.LevelTopColor.R, levelbar.LevelTopColor.G, levelbar.LevelTopColor.B, levelbar.LevelTopColor.A);
            LevelBottomColor = new Color(levelbar.LevelBottomColor.R, levelbar.LevelBottomColor.G, levelbar.LevelBottomColor.B, levelbar.LevelBottomColor.A);
            MaxLevelTopColor = new Color(levelbar.MaxLevelTopColor.R, levelbar.MaxLevelTopColor.G, levelbar.MaxLevelTopColor.B, levelbar.MaxLevelTopColor.A);
            MaxLevelBottomColor = new Color(levelbar.MaxLevelBottomColor.R, levelbar.MaxLevelBottomColor.G, levelbar.MaxLevelBottomColor.B, levelbar.MaxLevelBottomColor.A);
        }

        /// <summary>
        /// The clone is built with the same geometry under either the gui or the given parent.
        /// CloneProperties then overwrites the defaults set by Init, and every child is cloned
        /// recursively under the new bar. Unlike Button, no child is skipped, because none is
        /// generated automatically.
        /// </summary>
        internal override Gadget Clone(Gadget parent)
        {
            LevelBar clone;
            if (parent == null)
                clone = new LevelBar(gui, X, Y, Width, Height);
            else
                clone = new LevelBar(parent, X, Y, Width, Height);

            clone.CloneProperties(this);

            foreach (Gadget child in children)
            {
                child.Clone(clone);
            }

            return clone;
        }
    }
}
