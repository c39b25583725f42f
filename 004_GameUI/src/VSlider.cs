/*
 * Implements a vertical slider whose knob child gadget tracks a value clamped to a minimum-maximum
 * range. The Value setter is the hub: it clamps the value, raises a Changed interaction when the
 * value moves, and repositions the knob from the resulting fraction. Clicking the track steps the
 * value, while dragging the knob turns the pointer offset recorded on click into a new fraction.
 * RefreshDesign finds optional top and bottom end caps, which Render draws as two extra quads
 * while shrinking the track between them.
 */
using System;
using System.Xml;
using System.Globalization;
using Direct3D = Microsoft.DirectX.Direct3D;

namespace GameUI
{
	public class VSlider : Gadget
	{
		/// <summary>
		/// lastValue starts at 0, so the first Value set in Init already counts as a change.
		/// </summary>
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
		public float KnobHeight
		{
			set { knob.Height = value; }
			get { return knob.Height; }
		}
		public float Step
		{
			get { return step; }
			set { step = value; }
		}
		public VSlider(Gui gui, float x, float y, float w, float h, float knobHeight)
			: base("VSlider", gui, x, y, w, h)
		{
			Init(knobHeight);
		}
		public VSlider(Gadget parent, float x, float y, float w, float h, float knobHeight)
			: base("VSlider", parent, x, y, w, h)
		{
			Init(knobHeight);
		}
		public VSlider(Gui gui, float x, float y, float w, float h)
			: base("VSlider", gui, x, y, w, h)
		{
			Init(h * 0.2f);
		}
		public VSlider(Gadget parent, float x, float y, float w, float h)
			: base("VSlider", parent, x, y, w, h)
		{
			Init(h * 0.2f);
		}
		void Init(float knobHeight)
		{
			// The knob spans the slider's full width and starts at the top. Its design name is the
			// slider's design string with "_knob" appended.
			knob = new Gadget(this.DesignString + "_knob", this, 0, 0, width, knobHeight);
			knob.SendEventsToParent = true;
			MinValue = 0;
			MaxValue = 1;
			Step = 0.1f;
			// Value is set last so it is clamped against the default 0-1 range set just above. It
			// then places the knob at half travel.
			Value = 0.5f;
			knob.Click += new Event(knob_Click);
			knob.Down += new Event(knob_Down);
			this.Click += new Event(VSlider_Click);
		}
		/// <summary>
		/// The knob's top travels from 0 to height minus knob height. Example: height 100, knob 20
		/// and posPercent 0.25 put it at Y 20.
		/// </summary>
		void PositionKnob()
		{
			knob.Width = this.width;
			knob.X = 0;
			knob.Y = (height - KnobHeight) * posPercent;
		}
		public override float Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				// Resizing re-places the knob so it keeps its fraction of travel.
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
		
		GuiDesignElement topElement;
		GuiDesignElement bottomElement;
		
		/// <summary>
		/// Both caps are looked up under the slider's design string with "_top" and "_bottom"
		/// appended. A missing piece leaves its cap null.
		/// </summary>
		internal override void RefreshDesign()
		{
			string topName = this.DesignString + "_top";
			string bottomName = this.DesignString + "_bottom";
			if (design.GuiDesignPieces.ContainsKey(topName))
			{
				topElement = design.GuiDesignPieces[topName].GetDesignElement(DesignState.Normal);
			}
			else { topElement = null; }
			if (design.GuiDesignPieces.ContainsKey(bottomName))
			{
				bottomElement = design.GuiDesignPieces[bottomName].GetDesignElement(DesignState.Normal);
			}
			else
			{
				bottomElement = null;
			}
		}

		void VSlider_Click(Gadget source, float x, float y)
		{
			// A click above the knob's top steps down, and any other click on the track steps up.
			// The setter clamps either result.
			if (y < knob.GlobalY)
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
			// clickPos is the pointer's offset inside the knob. Subtracting it gives where the
			// knob's top should be, and the fraction comes from the distance below the slider's
			// top. Example: slider top 100, height 100, knob 20, clickPos 5 and y 145 give 40/80,
			// which is 0.5.
			float relativeY = y - clickPos;
			if (knob.Height < height)
				posPercent = (relativeY - YCorner[0])/(height - knob.Height);
			else
				posPercent = 0;
			// Going through Value clamps a drag past either end and recomputes posPercent from the
			// clamped value.
			Value = minValue + (maxValue - minValue) * posPercent;
		}

		void knob_Click(Gadget source, float x, float y)
		{
			// Recorded on click so that knob_Down keeps the same grab point while dragging.
			clickPos = y - knob.YCorner[0];
		}

		float posPercent;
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
				// Changes of 0.001 or less raise no Changed interaction, but lastValue still moves
				// to the new value.
				if (Math.Abs(this.value - lastValue) > 0.001)
				{
					this.Interact(GuiState.Changed, 0, 0);
				}
				this.lastValue = this.value;
				// Example: range 0-10 and value 2.5 give 0.25.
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

		/// <summary>
		/// The slider can write up to 12 vertices, one track quad and two caps, hence the check.
		/// The track's texture coordinates go in first, and its positions are filled in below from
		/// index, which equals the incoming i.
		/// </summary>
		internal override int Render(VPositionColorTexture[] vertices, ref Direct3D.Texture useThisTexture, int i)
		{
			if (visible)
			{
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
				if (topElement != null && bottomElement != null)
				{
					float w = width;
					// The cap height keeps the cap region's aspect ratio at the slider's width.
					// Example: h 0.125, w 0.25 and width 20 give 10. The bottom cap reuses the
					// same height.
					float topH = topElement.h / topElement.w * w;
					// The track quad is pulled in by the cap height at top and bottom, so the caps
					// fill the gap without overlapping it.
					vertices[index].X = xcorner[0];
					vertices[index].Y = ycorner[0] + topH;
					vertices[index + 1].X = xcorner[1];
					vertices[index + 1].Y = ycorner[1] + topH;
					vertices[index + 2].X = xcorner[2];
					vertices[index + 2].Y = ycorner[2] - topH;
					vertices[index + 3].X = xcorner[3];
					vertices[index + 3].Y = ycorner[3] - topH;
					vertices[index].Color = color;
					vertices[index + 1].Color = color;
					vertices[index + 2].Color = color;
					vertices[index + 3].Color = color;

					vertices[index + 4].X = xcorner[0];
					vertices[index + 4].Y = ycorner[0];
					vertices[index + 5].X = xcorner[1];
					vertices[index + 5].Y = ycorner[1];
					vertices[index + 6].X = xcorner[1];
					vertices[index + 6].Y = ycorner[1] + topH;
					vertices[index + 7].X = xcorner[0];
					vertices[index + 7].Y = ycorner[0] + topH;
					vertices[index + 4].Color = color;
					vertices[index + 5].Color = color;
					vertices[index + 6].Color = color;
					vertices[index + 7].Color = color;

					vertices[index + 8].X = xcorner[3];
					vertices[index + 8].Y = ycorner[3] - topH;
					vertices[index + 9].X = xcorner[2];
					vertices[index + 9].Y = ycorner[2] - topH;
					vertices[index + 10].X = xcorner[2];
					vertices[index + 10].Y = ycorner[2];
					vertices[index + 11].X = xcorner[3];
					vertices[index + 11].Y = ycorner[3];
					vertices[index + 8].Color = color;
					vertices[index + 9].Color = color;
					vertices[index + 10].Color = color;
					vertices[index + 11].Color = color;

					vertices[index + 4].U = topElement.x; vertices[index + 4].V = topElement.y;
					vertices[index + 5].U = topElement.x + topElement.w; vertices[index + 5].V = topElement.y;
					vertices[index + 6].U = topElement.x + topElement.w; vertices[index + 6].V = topElement.y + topElement.h;
					vertices[index + 7].U = topElement.x; vertices[index + 7].V = topElement.y + topElement.h;

					vertices[index + 8].U = bottomElement.x; vertices[index + 8].V = bottomElement.y;
					vertices[index + 9].U = bottomElement.x + bottomElement.w; vertices[index + 9].V = bottomElement.y;
					vertices[index + 10].U = bottomElement.x + bottomElement.w; vertices[index + 10].V = bottomElement.y + bottomElement.h;
					vertices[index + 11].U = bottomElement.x; vertices[index + 11].V = bottomElement.y + bottomElement.h;
					// Advances past the two cap quads. The track quad was counted when its texture
					// coordinates were written.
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
				// Children, including the knob, render after the track so the knob draws on top.
				foreach (Gadget child in children)
				{
					i = child.Render(vertices, ref useThisTexture, i);
				}
			}
			return i;
		}
		internal override void Save(XmlTextWriter file)
		{
			file.WriteStartElement("VSlider");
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
			file.WriteStartAttribute("knobHeight");
			file.WriteString(KnobHeight.ToString(CultureInfo.InvariantCulture));
			file.WriteEndAttribute();
			file.WriteStartAttribute("value");
			file.WriteString(Value.ToString(CultureInfo.InvariantCulture));
			file.WriteEndAttribute();
			// The knob is left out because the constructor recreates it on load.
			SaveChildren(file, new Gadget[] { Knob });
			file.WriteEndElement();
		}

		internal static VSlider Load(XmlTextReader file, Gui gui, Gadget parent)
		{
			VSlider gadget = null;
			if (parent == null)
			{
				gadget = new VSlider(gui, 0, 0, 1, 1);
			}
			else
			{
				gadget = new VSlider(parent, 0, 0, 1, 1);
			}
			return gadget;
		}
		internal override void LoadProperties(XmlTextReader file)
		{
			base.LoadProperties(file);
			// minValue, maxValue and knobHeight are read before value, so the loaded value is
			// clamped to the loaded range and the knob is placed with the loaded height.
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
			if (file.MoveToAttribute("knobHeight"))
			{
				KnobHeight = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
			}
			if (file.MoveToAttribute("value"))
			{
				Value = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
			}
		}
		internal override void CloneProperties(Gadget source)
		{
			base.CloneProperties(source);
			VSlider sourceSlider = (VSlider)source;
			// Copied in the same order as loading, so Value is clamped and placed using the copied
			// range and knob height.
			KnobHeight = sourceSlider.KnobHeight;
			MinValue = sourceSlider.MinValue;
			MaxValue = sourceSlider.MaxValue;
			Step = sourceSlider.Step;
			Value = sourceSlider.Value;
		}
		internal override Gadget Clone(Gadget parent)
		{
			VSlider clone;
			if (parent == null)
			{
				clone = new VSlider(gui, this.X, this.Y, this.Width, this.Height);
			}
			else
			{
				clone = new VSlider(parent, this.X, this.Y, this.Width, this.Height);
			}
			clone.CloneProperties(this);
			foreach (Gadget child in children)
			{
				// The new slider already made its own knob in Init. Cloning this one too would add
				// a second knob.
				if ((object)child != (object)knob)
				{
					child.Clone(clone);
				}
			}
			return clone;
		}
	}
}
