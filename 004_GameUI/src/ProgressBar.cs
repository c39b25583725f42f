/*
 * Draws a progress bar as three quads in a row of the shared vertex buffer: the gadget's own
 * element as background, a bar whose right edge is pulled in by the filled fraction, and a front
 * overlay. Progress is clamped into the min–max range and turned into a cached fraction by every
 * setter, so Render does no division. Render reads barElement and frontElement, so RefreshDesign
 * has to have set both. Save and LoadProperties round-trip only the progress value, and Clone
 * copies geometry, range, progress and children.
 */
using System;
using System.Globalization;

namespace GameUI
{
    public class ProgressBar : Gadget
    {
        private float progress, minProgress, maxProgress;
        private GuiDesignElement barElement;
        private GuiDesignElement frontElement;

        /// <summary>
        /// Filled fraction for Render, e.g. progress 3 in range 2–6 gives 0.25; equal min and max
        /// give NaN or infinity, since float division does not throw.
        /// </summary>
        private float percent;

        /// <summary>
        /// Clamps against the current range; changing MinProgress or MaxProgress later recomputes
        /// the fraction without re-clamping, so it can leave 0–1.
        /// </summary>
        public float Progress
        {
            get { return progress; }
            set 
            { 
                progress = value;
                if (progress < minProgress)
                    progress = minProgress;
                else if (progress > maxProgress)
                    progress = maxProgress;
                CalcPercentValue();
            }
        }

        public float MinProgress
        {
            get { return minProgress; }
            set { minProgress = value; CalcPercentValue(); }
        }

        public float MaxProgress
        {
            get { return maxProgress; }
            set { maxProgress = value; CalcPercentValue(); }
        }

        public ProgressBar(Gui gui, float x, float y, float width, float height)
            : base("progressbar", gui, x, y, width, height)
        {
            Init(0.0f);
        }

        public ProgressBar(Gadget parent, float x, float y, float width, float height)
            : base("progressbar", parent, x, y, width, height)
        {
            Init(0.0f);
        }

        /// <summary>
        /// Range is set before Progress so the value is clamped to 0–1; the 0/0 fraction while both
        /// bounds are 0 is replaced once MaxProgress is 1.
        /// </summary>
        private void Init(float progress)
        {
            MinProgress = 0.0f;
            MaxProgress = 1.0f;
            Progress = progress;
        }

        /// <summary>
        /// Takes the Normal-state elements of the pieces named DesignString plus _content and
        /// _front; a missing piece leaves that field as it was.
        /// </summary>
        internal override void RefreshDesign()
        {
            if (design.GuiDesignPieces.ContainsKey(DesignString + "_content"))
                barElement = design.GuiDesignPieces[DesignString + "_content"].GetDesignElement(DesignState.Normal);
            if (design.GuiDesignPieces.ContainsKey(DesignString + "_front"))
                frontElement = design.GuiDesignPieces[DesignString + "_front"].GetDesignElement(DesignState.Normal);
        }

        private void CalcPercentValue()
        {
            percent = (progress - minProgress) / (maxProgress - minProgress);
        }

        /// <summary>
        /// Writes 12 vertices from i, then the children's, and returns the next free index.
        /// </summary>
        internal override int Render(VPositionColorTexture[] vertices, ref Microsoft.DirectX.Direct3D.Texture useThisTexture, int i)
        {
            if (visible)
            {
                // When i is not below Length - 12, nothing is written, children are skipped and i
                // comes back unchanged.
                if (i >= vertices.Length - 12)
                {
                    return i;
                }
                if (!hollow) GUI.AddToUpdateList(this); //So that it can be readded to draw call after this node is done drawing!
                index = i;
                if (element != null)
                {
                    // A new draw call starts only when the texture differs from the previous
                    // gadget's, so neighbours sharing a texture stay in one call.
                    if (useThisTexture != element.Texture)
                    {
                        useThisTexture = element.Texture;
                                           
                        gui.AddDrawCall(index, element.Texture);
                    }
                    vertices[i].U = ucoord[0]; vertices[i].V = vcoord[0];
                    vertices[i + 1].U = ucoord[1]; vertices[i + 1].V = vcoord[0];
                    vertices[i + 2].U = ucoord[1]; vertices[i + 2].V = vcoord[1];
                    vertices[i + 3].U = ucoord[0]; vertices[i + 3].V = vcoord[1];

                    // Writes the element's quad three times, at i, i+4 and i+8, with its corners,
                    // color and UVs; the second and third are reshaped and retextured below.
                    for (int j = 0; j < 3; j++)
                    {
                        vertices[i].X = xcorner[0]; vertices[i].Y = ycorner[0];
                        vertices[i + 1].X = xcorner[1]; vertices[i + 1].Y = ycorner[1];
                        vertices[i + 2].X = xcorner[2]; vertices[i + 2].Y = ycorner[2];
                        vertices[i + 3].X = xcorner[3]; vertices[i + 3].Y = ycorner[3];
                        vertices[i].Color = color;
                        vertices[i + 1].Color = color;
                        vertices[i + 2].Color = color;
                        vertices[i + 3].Color = color;

                        vertices[i].U = ucoord[0]; vertices[i].V = vcoord[0];
                        vertices[i + 1].U = ucoord[1]; vertices[i + 1].V = vcoord[0];
                        vertices[i + 2].U = ucoord[1]; vertices[i + 2].V = vcoord[1];
                        vertices[i + 3].U = ucoord[0]; vertices[i + 3].V = vcoord[1];

                        i += 4;
                    }

                    // Interpolates between corner 0 and corner 1: x 100 and 300 with percent 0.25
                    // give 150.
                    float newx = xcorner[0] + (xcorner[1] - xcorner[0]) * percent;
                    //Set new x for the right side of the bar quad
                    vertices[index + 5].X = newx; vertices[index + 6].X = newx;

                    // The bar quad takes barElement's whole texture rectangle, so the image is
                    // squeezed into the shortened quad rather than cut off.
                    vertices[index + 4].U = barElement.x; vertices[index + 4].V = barElement.y;
                    vertices[index + 5].U = barElement.x + barElement.w; vertices[index + 5].V = barElement.y;
                    vertices[index + 6].U = barElement.x + barElement.w; vertices[index + 6].V = barElement.y + barElement.h;
                    vertices[index + 7].U = barElement.x; vertices[index + 7].V = barElement.y + barElement.h;
                    // The front quad keeps full width and comes after the bar in the buffer.
                    vertices[index + 8].U = frontElement.x; vertices[index + 8].V = frontElement.y;
                    vertices[index + 9].U = frontElement.x + frontElement.w; vertices[index + 9].V = frontElement.y;
                    vertices[index + 10].U = frontElement.x + frontElement.w; vertices[index + 10].V = frontElement.y + frontElement.h;
                    vertices[index + 11].U = frontElement.x; vertices[index + 11].V = frontElement.y + frontElement.h;
                }

                // Each child continues from the index the previous one returned, even when element
                // is null.
                foreach (Gadget child in children)
                {
                    i = child.Render(vertices, ref useThisTexture, i);
                }
            }
            return i;
        }

        /// <summary>
        /// The invariant culture keeps the decimal point as '.'; MinProgress and MaxProgress are
        /// not written, so a loaded value is clamped to the default 0–1 range.
        /// </summary>
        internal override void Save(System.Xml.XmlTextWriter file)
        {
            file.WriteStartElement("ProgressBar");

            SaveProperties(file);

            file.WriteStartAttribute("progress");
            file.WriteString(this.Progress.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            
            SaveChildren(file, null);

            file.WriteEndElement();
        }

        /// <summary>
        /// Only creates the bar with placeholder geometry, at top level when parent is null;
        /// nothing is read from file here.
        /// </summary>
        internal static ProgressBar Load(System.Xml.XmlTextReader file, Gui gui, Gadget parent)
        {
            ProgressBar bar = null;
            if (parent == null)
                bar = new ProgressBar(gui, 0, 0, 1, 1);
            else
                bar = new ProgressBar(parent, 0, 0, 1, 1);
            return bar;
        }

        internal override void LoadProperties(System.Xml.XmlTextReader file)
        {
            base.LoadProperties(file);

            if (file.MoveToAttribute("progress"))
                this.Progress = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
        }

        internal override void CloneProperties(Gadget source)
        {
            base.CloneProperties(source);
            // Throws InvalidCastException for any other gadget type; the range is copied first so
            // Progress is clamped to the source's range.
            ProgressBar prg = (ProgressBar)source;
            this.MinProgress = prg.MinProgress;
            this.MaxProgress = prg.MaxProgress;
            this.Progress = prg.Progress;
        }

        /// <summary>
        /// Builds a bar with the same geometry, copies its settings, then clones each child with
        /// the new bar as parent.
        /// </summary>
        internal override Gadget Clone(Gadget parent)
        {
            ProgressBar bar;
            if (parent == null)
                bar = new ProgressBar(gui, X, Y, Width, Height);
            else
                bar = new ProgressBar(parent, X, Y, Width, Height);

            bar.CloneProperties(this);
            foreach (Gadget child in children)
                child.Clone(bar);
            return bar;
        }
    }
}
