/*
 * Builds a vertical scrollbar from three child gadgets: a square up arrow at the top, a square
 * down arrow at the bottom, and a VSlider filling the space between them. Value lives in the
 * slider; the arrows shift it by Step, and slider changes are re-raised as this bar's Changed
 * interaction. The ratio ScrollSize / MaxSize sets the knob's share of the slider height and the
 * slider's own step. Resizing re-runs the layout and the knob sizing, and Save and Clone handle
 * the three built-in parts apart from any extra children.
 */
namespace GameUI
{
    public class VScrollBar : Gadget
    {
        private VSlider slider;
        private Gadget upArrow;
        private Gadget downArrow;


        public float Value
        {
            get
            {
                return slider.Value;
            }
            set
            {
                slider.Value = value;
            }
        }
        

        /// <summary>
        /// Visible amount and total amount of the scrolled content; only their ratio is used, in
        /// SetKnobSize.
        /// </summary>
        private float scrollSize;
        private float maxSize;

        public VSlider Slider
        {
            get { return slider; }
            set { slider = value; }
        }

        public Gadget UpArrow
        {
            get { return upArrow; }
            set { upArrow = value; }
        }

        public Gadget DownArrow
        {
            get { return downArrow; }
            set { downArrow = value; }
        }
        /// <summary>
        /// Amount that Value moves per arrow click; Init sets it to 0.1.
        /// </summary>
        private float step;

        public float ScrollSize
        {
            get
            {
                return scrollSize;
            }
            set
            {
                scrollSize = value;
                SetKnobSize();
            }
        }

        public float MaxSize
        {
            get
            {
                return maxSize;
            }
            set
            {
                maxSize = value;
                SetKnobSize();
            }
        }

        public float Step
        {
            get
            {
                return step;
            }
            set
            {
                step = value;
            }
        }

        private void SetKnobSize()
        {
            // Example: ScrollSize 200 and MaxSize 800 give 0.25, which makes a knob a quarter of
            // the slider height and a slider step of 0.25; MaxSize 0 with a positive ScrollSize
            // gives infinity, clamped to 1, and tiny ratios keep at least 1%.
            float percent = scrollSize / maxSize;
            if (percent < 0.01f)
            {
                percent = 0.01f;
            }
            else if (percent > 1)
            {
                percent = 1;
            }

            slider.KnobHeight = percent * slider.Height;
            slider.Step = percent;
        }

        private void Init()
        {
            // The slider must exist before ScrollSize and MaxSize are set below, since their
            // setters call SetKnobSize, which reads it.
            slider = new VSlider(this, 0.5f, 0.5f, 1, 1, 0.5f);
            slider.Changed += new Event(slider_Changed);
            slider.SendEventsToParent = true;

            // Arrow designs are named after the bar's design string plus a suffix; RefreshDesign
            // re-applies the same names.
            upArrow = new Gadget(this.DesignString + "_UpArrow", this, 0, 0, 1, 1);
            upArrow.SendEventsToParent = true;
            upArrow.Click += new Event(upArrow_Click);

            downArrow = new Gadget(this.DesignString + "_DownArrow", this, 0, 0, 1, 1);
            downArrow.Click += new Event(downArrow_Click);
            downArrow.SendEventsToParent = true;
            
            // Layout runs before the knob sizing because SetKnobSize uses the slider height that
            // PositionArrows sets.
            PositionArrows();
            ScrollSize = 1;
            MaxSize = 1;
            Step = 0.1f;
            SetKnobSize();
            Value = 0;
        }

        private void PositionArrows()
        {
            // Example: width 16 and height 200 give an up arrow at 0..16, a slider starting at 16
            // with height 168, and a down arrow at 184.
            slider.Width = Width;
            slider.Height = Height - Width * 2;
            slider.X = 0;
            slider.Y = Width;
            upArrow.X = 0;
            upArrow.Y = 0;
            upArrow.Width = Width;
            upArrow.Height = Width;

            downArrow.X = 0;
            downArrow.Y = Height - Width;
            downArrow.Width = Width;
            downArrow.Height = Width;
        }

        public override float Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
                // The layout depends on both Width and Height, so either setter redoes it and then
                // resizes the knob, which follows the slider height.
                PositionArrows();
                SetKnobSize();
                InvokeRefresh();
            }
        }

        public override float Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
                PositionArrows();
                SetKnobSize();
                InvokeRefresh();
            }
        }

        private void slider_Changed(Gadget source, float x, float y)
        {
            // Slider changes surface as a Changed interaction of the scrollbar itself, carrying
            // the slider's coordinates.
            Interact(GuiState.Changed, x, y);
        }

        private void downArrow_Click(Gadget source, float x, float y)
        {
            // Down adds Step and up subtracts it; the result goes to the slider's Value setter.
            this.Value += step;
        }

        private void upArrow_Click(Gadget source, float x, float y)
        {
            this.Value -= step;
        }

        internal bool IsUsing()
        {
            // In use while the bar or either arrow has focus, or while the slider reports use.
            return base.HasFocus || upArrow.HasFocus || downArrow.HasFocus || slider.IsUsing();
        }

        internal override void RefreshDesign()
        {
            // The arrows are null until Init creates them.
            if (upArrow != null)
            {
                upArrow.SetDesign(this.DesignString + "_UpArrow");
            }
            if (downArrow != null)
            {
                downArrow.SetDesign(this.DesignString + "_DownArrow");
            }
        }

        public VScrollBar(Gui gui, float x, float y, float w, float h)
            : base("vscrollbar", gui, x, y, w, h)
        {
            Init();
        }

        public VScrollBar(Gadget parent, float x, float y, float w, float h)
            : base("vscrollbar", parent, x, y, w, h)
        {
            Init();
        }

        internal override void Save(System.Xml.XmlTextWriter file)
        {
            file.WriteStartElement("VScrollBar");
            SaveProperties(file);

            file.WriteStartAttribute("maxSize");
            file.WriteString(this.MaxSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            file.WriteStartAttribute("scrollSize");
            file.WriteString(this.ScrollSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            file.WriteStartAttribute("value");
            file.WriteString(this.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            // The three built-in parts are excluded because the constructor, which Load calls,
            // rebuilds them.
            SaveChildren(file, new Gadget[] { this.UpArrow, this.DownArrow, this.Slider });

            file.WriteEndElement();
        }

        internal static VScrollBar Load(System.Xml.XmlTextReader file, Gui gui, Gadget parent)
        {
            VScrollBar vs = null;
            if (parent == null)
            {
                // Only creates a 1-by-1 bar at the origin; attributes come from LoadProperties.
                vs = new VScrollBar(gui, 0,0,1,1);
            }
            else
            {
                vs = new VScrollBar(parent, 0,0,1,1);
            }
            return vs;
        }

        internal override void LoadProperties(System.Xml.XmlTextReader file)
        {
            base.LoadProperties(file);
            // MaxSize and ScrollSize are read before value, so the knob is sized first;
            // float.Parse throws on malformed text.
            if (file.MoveToAttribute("maxSize"))
            {
                MaxSize = float.Parse(file.ReadContentAsString(), System.Globalization.CultureInfo.InvariantCulture);
            }
            if (file.MoveToAttribute("scrollSize"))
            {
                ScrollSize = float.Parse(file.ReadContentAsString(), System.Globalization.CultureInfo.InvariantCulture);
            }
            if (file.MoveToAttribute("value"))
            {
                Value = float.Parse(file.ReadContentAsString(), System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        internal override void CloneProperties(Gadget source)
        {
            base.CloneProperties(source);

            VScrollBar sourceVScrollBar = (VScrollBar)source;
            // Copies in the same order as LoadProperties, so the knob is sized before the value is
            // set.
            this.MaxSize = sourceVScrollBar.MaxSize;
            this.ScrollSize = sourceVScrollBar.ScrollSize;
            this.Value = sourceVScrollBar.Value;
        }

		internal override Gadget Clone(Gadget parent)
        {
            VScrollBar newVScrollBar;
            if (parent == null)
            {
                newVScrollBar = new VScrollBar(gui, X, Y, Width, Height);
            }
            else
            {

                newVScrollBar = new VScrollBar(parent, X, Y, Width, Height);
            }


            newVScrollBar.CloneProperties(this);


            foreach (Gadget child in children)
            {
                // Built-in parts are skipped because the new bar's constructor already made its
                // own.
                if (child != this.slider && child != this.upArrow && child != this.downArrow)
                {
                    child.Clone(newVScrollBar);
                }
            }
            

            return newVScrollBar;
        }
    }
}
