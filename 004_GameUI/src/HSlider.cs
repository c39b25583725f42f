using System;
using System.Xml;
using System.Globalization;
using Direct3D = Microsoft.DirectX.Direct3D;

namespace GameUI
{
	/// <summary>
	/// Horizontal slider, the twin of HSlider: its knob is a child gadget placed by posPercent, a 0..1
	/// fraction of the track between min and max.
	/// </summary>
	public class HSlider : Gadget
	{
		float minValue, maxValue, value, lastValue;
		Gadget knob;
		float step;

		public float MinValue
		{
			set { minValue = value; }
			get { return minValue; }
		}
		public float MaxValue
		{
			set { maxValue = value; }
			get { return maxValue; }
		}
		public Gadget Knob
		{
			set { knob = value; }
			get { return knob; }
		}
		public float KnobWidth
		{
			set { knob.Width = value; }
			get { return knob.Width; }
		}
		public float Step
		{
			get { return step; }
			set { step = value; }
		}
		public HSlider(Gui gui, float x, float y, float w, float h, float knobWidth)
			: base("HSlider", gui, x, y, w, h)
		{
			Init(knobWidth);
		}
		public HSlider(Gadget parent, float x, float y, float w, float h, float knobWidth)
			: base("HSlider", parent, x, y, w, h)
		{
			Init(knobWidth);
		}
		public HSlider(Gui gui, float x, float y, float w, float h)
			: base("HSlider", gui, x, y, w, h)
		{
			// With no knob width given, the knob takes a fifth of the track, so a 100-wide slider
			// gets a 20-wide knob.
			Init(w * 0.2f);
		}
		public HSlider(Gadget parent, float x, float y, float w, float h)
			: base("HSlider", parent, x, y, w, h)
		{
			Init(w * 0.2f);
		}
		void Init(float knobWidth)
		{
			// The knob must exist before Value is set below, because the Value setter calls
			// PositionKnob, which reads knob.
			knob = new Gadget(this.DesignString + "_knob", this, 0, 0, knobWidth, height);
			// Knob events go to the slider, so a press on the knob counts as using the slider.
			knob.SendEventsToParent = true;
			MinValue = 0;
			MaxValue = 1;
			Step = 0.1f;
			// The defaults give a 0..1 range with the knob centred: posPercent 0.5 on a 100-wide
			// track with a 20-wide knob puts it at X 40.
			Value = 0.5f;
			knob.Click += new Event(knob_Click);
			knob.Down += new Event(knob_Down);
			this.Click += new Event(HSlider_Click);
		}
		void PositionKnob()
		{
			knob.Height = this.height;
			knob.Y = 0;
			// The knob moves over width minus its own width, so at 100% its right edge meets
			// the track end and does not overflow.
			knob.X = (width - KnobWidth) * posPercent;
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
				PositionKnob();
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
				PositionKnob();
				InvokeRefresh();
			}
		}
		
		GuiDesignElement leftElement;
		GuiDesignElement rightElement;
		
		internal override void RefreshDesign()
		{
			string leftName = this.DesignString + "_left";
			string rightName = this.DesignString + "_right";
			if (design.GuiDesignPieces.ContainsKey(leftName))
			{
				leftElement = design.GuiDesignPieces[leftName].GetDesignElement(DesignState.Normal);
			}
			else { leftElement = null; }
			if (design.GuiDesignPieces.ContainsKey(rightName))
			{
				rightElement = design.GuiDesignPieces[rightName].GetDesignElement(DesignState.Normal);
			}
			else
			{
				rightElement = null;
			}
		}

		/// <summary>
		/// A click left of the knob steps down and any other click steps up; the Value setter clamps
		/// the result to the range.
		/// </summary>
		void HSlider_Click(Gadget source, float x, float y)
		{
			if (x < knob.GlobalX)
			{
				Value -= step;
			}
			else
			{
				Value += step;
			}
		}

		float clickPos;
		void knob_Down(Gadget source, float x, float y)
		{
			// clickPos is the pointer offset inside the knob, taken at press time, so dragging
			// keeps the grab point under the pointer.
			float relativeX = x - clickPos;
			// When the knob is as wide as the track or wider, there is no travel left, so the
			// position falls back to the start instead of dividing by zero or a negative.
			if (knob.Width < width)
				posPercent = (relativeX - XCorner[0])/(width - knob.Width);
			else
				posPercent = 0;
			Value = minValue + (maxValue - minValue) * posPercent;
		}

		void knob_Click(Gadget source, float x, float y)
		{
			clickPos = x - knob.XCorner[0];
		}

		float posPercent;
		/// <summary>
		/// Setting clamps to [minValue, maxValue], raises Changed only for moves of more than
		/// 0.001, and then moves the knob.
		/// </summary>
		public float Value
		{
			set
			{
				this.value = value;
				if (this.value < minValue)
				{
					this.value = minValue;
				}
				else if (value > maxValue)
				{
					this.value = maxValue;
				}
				if (Math.Abs(this.value - lastValue) > 0.001)
				{
					this.Interact(GuiState.Changed, 0, 0);
				}
				this.lastValue = this.value;
				// When minValue equals maxValue this divides by zero, and the knob position
				// becomes non-finite.
				posPercent = (this.value - minValue) / (maxValue - minValue);
				PositionKnob();
			}
			get
			{
				return value;
			}
		}

		internal bool IsUsing()
		{
			return HasFocus || knob.HasFocus;
		}

		internal override int Render(VPositionColorTexture[] vertices, ref Direct3D.Texture useThisTexture, int i)
		{
			if (visible)
			{
				// Reserve room for up to 12 vertices (three quads); if the buffer is that full,
				// this gadget and its children are skipped.
				if (i >= vertices.Length - 12) { return i; }
				if (!hollow)
				{
					GUI.AddToUpdateList(this);
				}
				this.index = i;
				if (element != null)
				{
					if (useThisTexture != element.Texture)
					{
						useThisTexture = element.Texture;
						gui.AddDrawCall(this.index, element.Texture);
					}
					vertices[i].U = ucoord[0]; vertices[i].V = vcoord[0];
					vertices[i + 1].U = ucoord[1]; vertices[i + 1].V = vcoord[0];
					vertices[i + 2].U = ucoord[1]; vertices[i + 2].V = vcoord[1];
					vertices[i + 3].U = ucoord[0]; vertices[i + 3].V = vcoord[1];
					vertices[i].Color = color; vertices[i + 1].Color = color; vertices[i + 2].Color = color; vertices[i + 3].Color = color;
					i += 4;
				}
				// With both end caps present, the body quad is shortened by leftW at each end and
				// the caps fill the gaps. Cap width keeps the left piece's aspect at the slider's
				// height, so an 8x16 piece on a 32-high slider gives a 16-wide cap.
				if (leftElement != null && rightElement != null)
				{
					float h = height;
					float leftW = leftElement.w / leftElement.h * h;
					vertices[index].X = xcorner[0] + leftW;
					vertices[index].Y = ycorner[0];
					vertices[index + 1].X = xcorner[1] - leftW;
					vertices[index + 1].Y = ycorner[1];
					vertices[index + 2].X = xcorner[2] - leftW;
					vertices[index + 2].Y = ycorner[2];
					vertices[index + 3].X = xcorner[3] + leftW;
					vertices[index + 3].Y = ycorner[3];
					vertices[index].Color = color;
					vertices[index + 1].Color = color;
					vertices[index + 2].Color = color;
					vertices[index + 3].Color = color;

					vertices[index + 4].X = xcorner[0];
					vertices[index + 4].Y = ycorner[0];
					vertices[index + 5].X = xcorner[0] + leftW;
					vertices[index + 5].Y = ycorner[0];
					vertices[index + 6].X = xcorner[3] + leftW;
					vertices[index + 6].Y = ycorner[3];
					vertices[index + 7].X = xcorner[3];
					vertices[index + 7].Y = ycorner[3];
					vertices[index + 4].Color = color;
					vertices[index + 5].Color = color;
					vertices[index + 6].Color = color;
					vertices[index + 7].Color = color;

					vertices[index + 8].X = xcorner[1] - leftW;
					vertices[index + 8].Y = ycorner[1];
					vertices[index + 9].X = xcorner[1];
					vertices[index + 9].Y = ycorner[1];
					vertices[index + 10].X = xcorner[2];
					vertices[index + 10].Y = ycorner[2];
					vertices[index + 11].X = xcorner[2] - leftW;
					vertices[index + 11].Y = ycorner[2];
					vertices[index + 8].Color = color;
					vertices[index + 9].Color = color;
					vertices[index + 10].Color = color;
					vertices[index + 11].Color = color;

					vertices[index + 4].U = leftElement.x; vertices[index + 4].V = leftElement.y;
					vertices[index + 5].U = leftElement.x + leftElement.w; vertices[index + 5].V = leftElement.y;
					vertices[index + 6].U = leftElement.x + leftElement.w; vertices[index + 6].V = leftElement.y + leftElement.h;
					vertices[index + 7].U = leftElement.x; vertices[index + 7].V = leftElement.y + leftElement.h;

					vertices[index + 8].U = rightElement.x; vertices[index + 8].V = rightElement.y;
					vertices[index + 9].U = rightElement.x + rightElement.w; vertices[index + 9].V = rightElement.y;
					vertices[index + 10].U = rightElement.x + rightElement.w; vertices[index + 10].V = rightElement.y + rightElement.h;
					vertices[index + 11].U = rightElement.x; vertices[index + 11].V = rightElement.y + rightElement.h;
					// Advances past the two cap quads; the body quad was already counted above.
					i = i + 4;
					i = i + 4;
				}
				else
				{
					vertices[index].X = xcorner[0];
					vertices[index].Y = ycorner[0];
					vertices[index + 1].X = xcorner[1];
					vertices[index + 1].Y = ycorner[1];
					vertices[index + 2].X = xcorner[2];
					vertices[index + 2].Y = ycorner[2];
					vertices[index + 3].X = xcorner[3];
					vertices[index + 3].Y = ycorner[3];
				}
				foreach (Gadget child in children)
				{
					i = child.Render(vertices, ref useThisTexture, i);
				}
			}
			return i;
		}
		internal override void Save(XmlTextWriter file)
		{
			file.WriteStartElement("HSlider");
			SaveProperties(file);
			file.WriteStartAttribute("minValue");
			file.WriteString(MinValue.ToString(CultureInfo.InvariantCulture));
			file.WriteEndAttribute();
			file.WriteStartAttribute("maxValue");
			file.WriteString(MaxValue.ToString(CultureInfo.InvariantCulture));
			file.WriteEndAttribute();
			file.WriteStartAttribute("step");
			file.WriteString(Step.ToString(CultureInfo.InvariantCulture));
			file.WriteEndAttribute();
			file.WriteStartAttribute("knobWidth");
			file.WriteString(KnobWidth.ToString(CultureInfo.InvariantCulture));
			file.WriteEndAttribute();
			file.WriteStartAttribute("value");
			file.WriteString(Value.ToString(CultureInfo.InvariantCulture));
			file.WriteEndAttribute();
			// The knob is passed here so it is not written as an ordinary child; its width is
			// saved as the knobWidth attribute instead.
			SaveChildren(file, new Gadget[] { Knob });
			file.WriteEndElement();
		}

		internal static HSlider Load(XmlTextReader file, Gui gui, Gadget parent)
		{
			HSlider gadget = null;
			if (parent == null)
			{
				// Placeholder size only; the real geometry comes from LoadProperties.
				gadget = new HSlider(gui, 0, 0, 1, 1);
			}
			else
			{
				gadget = new HSlider(parent, 0, 0, 1, 1);
			}
			return gadget;
		}
		internal override void LoadProperties(XmlTextReader file)
		{
			base.LoadProperties(file);
			if (file.MoveToAttribute("minValue"))
			{
				MinValue = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
			}
			if (file.MoveToAttribute("maxValue"))
			{
				MaxValue = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
			}
			if (file.MoveToAttribute("step"))
			{
				Step = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
			}
			if (file.MoveToAttribute("knobWidth"))
			{
				KnobWidth = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
			}
			if (file.MoveToAttribute("value"))
			{
				Value = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
			}
		}
		internal override void CloneProperties(Gadget source)
		{
			base.CloneProperties(source);
			HSlider sourceSlider = (HSlider)source;
			// The knob width is copied before Value, so the knob is placed using the copied
			// width.
			KnobWidth = sourceSlider.KnobWidth;
			MinValue = sourceSlider.MinValue;
			MaxValue = sourceSlider.MaxValue;
			Step = sourceSlider.Step;
			Value = sourceSlider.Value;
		}
		internal override Gadget Clone(Gadget parent)
		{
			HSlider clone;
			if (parent == null)
			{
				clone = new HSlider(gui, this.X, this.Y, this.Width, this.Height);
			}
			else
			{
				clone = new HSlider(parent, this.X, this.Y, this.Width, this.Height);
			}
			clone.CloneProperties(this);
			foreach (Gadget child in children)
			{
				// The constructor already made the clone's own knob, so copying this knob as well
				// would leave the clone with two.
				if ((object)child != (object)knob)
				{
					child.Clone(clone);
				}
			}
			return clone;
		}
	}
}
