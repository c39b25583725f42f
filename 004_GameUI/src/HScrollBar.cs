/*
 * A horizontal scroll bar built from three child parts: an HSlider flanked by two square arrow
 * gadgets. Init creates the parts, and PositionArrows lays them out again whenever Width or Height
 * changes. SetKnobSize sizes the slider knob from ScrollSize and MaxSize. Slider changes are
 * re-raised as this gadget's Changed event, and arrow clicks move Value by Step. Save,
 * LoadProperties and CloneProperties carry MaxSize, ScrollSize and Value, while the three parts
 * are rebuilt by the constructor.
 */
using System;
using System.Xml;
using System.Globalization;

namespace GameUI
{
    //Horizontal scroll bar
    public class HScrollBar : Gadget
    {
        HSlider slider;
		public float Value
		{
			get { return slider.Value; }
            set 
            { 
                slider.Value = value; 
            }
        }
        public HSlider Slider
        {
            get { return slider; }
            set { slider = value; }
        }

        Gadget leftArrow;
        public Gadget LeftArrow
        {
            get { return leftArrow; }
            set { leftArrow = value; }
        }

        Gadget rightArrow;
        public Gadget RightArrow
        {
            get { return rightArrow; }
            set { rightArrow = value; }
        }

        float scrollSize;
        public float ScrollSize
        {
            get { return scrollSize; }
            set
            {
                scrollSize = value;
                SetKnobSize();
            }
        }

        float maxSize;
        public float MaxSize
        {
            get { return maxSize; }
            set
            {
                maxSize = value;
                SetKnobSize();
            }
        }

		float step;
		public float Step
		{
			get { return step; }
			set { step = value; }
		}

        void SetKnobSize()
        {
            // The knob shows the visible share of the content, clamped to [0.01, 1]. For example,
            // scrollSize 200 and maxSize 800 give rel 0.25, so an 80-wide slider gets a 20-wide
            // knob.
            float rel = scrollSize / maxSize;
            if (rel < 0.01f) rel = 0.01f;
            else if (rel > 1) rel = 1;
            slider.KnobWidth = rel * slider.Width;
			// The slider's own step follows the visible share, unlike the Step used by the arrows.
			slider.Step = rel;
		}

		void Init()
		{
			// The slider must exist before the ScrollSize and MaxSize setters below run, because
			// they call SetKnobSize, which uses it.
			slider = new HSlider(this, 0, 0, 1, 1);
			slider.Changed += slider_Changed;
			slider.SendEventsToParent = true;

            //Create arrows
			leftArrow = new Gadget(DesignString + "_LeftArrow", this, 0, 0, 1, 1);
            leftArrow.Click += leftArrow_Click;
			leftArrow.SendEventsToParent = true;
			rightArrow = new Gadget(DesignString + "_RightArrow", this, 0, 0, 1, 1);
            rightArrow.Click += rightArrow_Click;
			rightArrow.SendEventsToParent = true;

            PositionArrows();

            // The 1/1 ratio makes the knob fill the whole slider until real sizes are set.
            ScrollSize = 1;
            MaxSize = 1;
			Step = 0.1f;
            SetKnobSize();
            Value = 0;

		}

        void PositionArrows()
        {
			// The arrows are squares with side Height, and the slider fills the gap between them.
			// For example, width 100 and height 10 put the slider at x 10 with width 80, and the
			// right arrow at x 90.
			slider.Width = Width - Height * 2;
            slider.Height = Height;
            slider.X = Height;
            slider.Y = 0;

			leftArrow.X = 0;
			leftArrow.Y = 0;
			leftArrow.Width = Height;
			leftArrow.Height = Height;

			rightArrow.X = Width - Height;
			rightArrow.Y = 0;
			rightArrow.Width = Height;
			rightArrow.Height = Height;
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
                PositionArrows();
                // The slider width has just changed, so the knob width must be recomputed from it.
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

		void slider_Changed(Gadget source, float x, float y)
		{
			Interact(GuiState.Changed, x, y);
		}

		void rightArrow_Click(Gadget source, float x, float y)
		{
            // Arrow clicks use this gadget's Step, which defaults to 0.1, not the slider's step.
            Value += step;
		}

        void leftArrow_Click(Gadget source, float x, float y)
        {
            Value -= step;
        }

        //Is this slider being used this frame
        internal bool IsUsing()
        {
            // The bar counts as in use while it or any of its parts has focus, or while the slider
            // reports use.
            return HasFocus || leftArrow.HasFocus || rightArrow.HasFocus || slider.IsUsing();
        }

        internal override void RefreshDesign()
        {
			// The arrows are null until Init creates them, so these checks skip them then.
			if (leftArrow != null) leftArrow.SetDesign(DesignString + "_LeftArrow");
			if (rightArrow != null) rightArrow.SetDesign(DesignString + "_RightArrow");
		}


		public HScrollBar(Gui gui, float x, float y, float w, float h)
			:
			base("hscrollbar", gui, x, y, w, h)
		{
			Init();
		}
		public HScrollBar(Gadget parent, float x, float y, float w, float h)
			:
			base("hscrollbar", parent, x, y, w, h)
		{
			Init();
		}

		internal override void Save(XmlTextWriter file)
		{
            file.WriteStartElement("HScrollBar");
            SaveProperties(file);

			file.WriteStartAttribute("maxSize");
			file.WriteString(MaxSize.ToString(CultureInfo.InvariantCulture));
			file.WriteEndAttribute();
            file.WriteStartAttribute("scrollSize");
            file.WriteString(ScrollSize.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            file.WriteStartAttribute("value");
            file.WriteString(Value.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

			// These three parts are the ones the constructor builds again, matching the children
			// that Clone skips.
			SaveChildren(file, LeftArrow, RightArrow, Slider);
			file.WriteEndElement();
		}
		internal static HScrollBar Load(XmlTextReader file, Gui gui, Gadget parent)
		{
			HScrollBar gadget = null;
			if (parent == null)
			{
				// A 1 by 1 placeholder; LoadProperties then reads the saved attributes into it.
				gadget = new HScrollBar(gui, 0, 0, 1, 1);
			}
			else
			{
				gadget = new HScrollBar(parent, 0, 0, 1, 1);
			}
			return gadget;
		}
		internal override void LoadProperties(XmlTextReader file)
		{
			base.LoadProperties(file);

			//Load props
			if (file.MoveToAttribute("maxSize"))
			{
                // MaxSize is read before ScrollSize and Value, so the knob and value apply to the
                // final range.
                MaxSize = Single.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
			}
			if (file.MoveToAttribute("scrollSize"))
			{
				ScrollSize = Single.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            }
			if (file.MoveToAttribute("value"))
			{
                Value = Single.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            }
		}
		internal override void CloneProperties(Gadget source)
		{
			base.CloneProperties(source);
            
            HScrollBar scroll = (HScrollBar)source;
			MaxSize = scroll.MaxSize;
            ScrollSize = scroll.ScrollSize;
			Value = scroll.Value;
		}

		internal override Gadget Clone(Gadget parent)
		{
			HScrollBar scroll;
			if (parent == null)
			{
				scroll = new HScrollBar(gui, X, Y, Width, Height);
			}
			else
			{
				scroll = new HScrollBar(parent, X, Y, Width, Height);
			}
			scroll.CloneProperties(this);

			foreach (Gadget child in children)
			{
				// The slider and arrows already exist in the new bar from its constructor, so only
				// extra children are cloned.
				if (child != slider && child != leftArrow && child != rightArrow) child.Clone(scroll);
			}

			return scroll;
		}

	}
}
