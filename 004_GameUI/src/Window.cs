/*
 * Implements a window whose child bar gadget, covering the top tenth of its height, drags the
 * window while movable is set. Clicking the bar records the pointer's offset from the window's
 * global position. Each Down then moves the window so that offset stays under the pointer.
 * Resizing re-lays out the bar, which is left out of saving and cloning because the constructor
 * recreates it.
 */
using System;
using System.Xml;
using System.Globalization;
using Direct3D = Microsoft.DirectX.Direct3D;

namespace GameUI
{
	public class Window : Gadget
	{
		Gadget bar;
		bool movable;

		public Window(Gui gui, float x, float y, float w, float h)
			: base("window", gui, x, y, w, h)
		{
			Init();
		}
		public Window(Gadget parent, float x, float y, float w, float h)
			: base("window", parent, x, y, w, h)
		{
			Init();
		}
		void Init()
		{
			bar = new Gadget("window_bar", this, 0, 0, width, height * 0.1f);
			bar.Click += new Event(bar_Click);
			bar.Down += new Event(bar_Down);
			movable = true;
			BarHeight = height * 0.1f;
			PositionBar();
		}
		internal override void RefreshDesign()
		{
			// The guard keeps this from failing while bar is still null.
			if (bar != null)
			{
				bar.SetDesign(DesignString + "_bar");
			}
		}
		void bar_Down(Gadget source, float x, float y)
		{
			if (movable)
			{
				// Example: a window at 100,50 clicked at 130,55 stores 30,5. A pointer at 200,80
				// then moves it to 170,75.
				X = x - clickX;
				Y = y - clickY;
			}
		}
		float clickX, clickY;
		void bar_Click(Gadget source, float x, float y)
		{
			if (movable)
			{
				clickX = x - GlobalX;
				clickY = y - GlobalY;
			}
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
				PositionBar();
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
				PositionBar();
			}
		}
		/// <summary>
		/// Resets BarHeight to a tenth of the height, so a custom bar height is lost on any resize.
		/// </summary>
		void PositionBar()
		{
			if (bar != null)
			{
				bar.X = 0;
				bar.Y = 0;
				bar.Width = width;
				BarHeight = height * 0.1f;
			}
		}
		public bool Movable
		{
			get { return movable; }
			set { movable = value; }
		}
		public float BarHeight
		{
			get { return bar.Height; }
			set { bar.Height = value; }
		}
		public Gadget Bar
		{
			get { return bar; }
		}
		internal override void Save(XmlTextWriter file)
		{
			file.WriteStartElement("Window");
			SaveProperties(file);
			file.WriteStartAttribute("barHeight");
			file.WriteString(BarHeight.ToString(CultureInfo.InvariantCulture));
			file.WriteEndAttribute();
			file.WriteStartAttribute("movable");
			file.WriteString(Movable.ToString(CultureInfo.InvariantCulture));
			file.WriteEndAttribute();
			// The bar is excluded because Init recreates it.
			SaveChildren(file, new Gadget[] { bar });
			file.WriteEndElement();
		}
		internal static Window Load(XmlTextReader file, Gui gui, Gadget parent)
		{
			Window gadget = null;
			if (parent == null)
			{
				gadget = new Window(gui, 0, 0, 1, 1);
			}
			else
			{
				gadget = new Window(parent, 0, 0, 1, 1);
			}
			return gadget;
		}
		internal override void LoadProperties(XmlTextReader file)
		{
			base.LoadProperties(file);
			if (file.MoveToAttribute("barHeight"))
			{
				BarHeight = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
			}
			if (file.MoveToAttribute("movable"))
			{
				// Only a case-insensitive "false" clears Movable; any other text sets it.
				if (file.ReadContentAsString().ToLower() == "false")
				{
					this.Movable = false;
				}
				else
				{
					this.Movable = true;
				}
			}
		}
		internal override void CloneProperties(Gadget source)
		{
			base.CloneProperties(source);
			Window sourceWindow = (Window)source;
			BarHeight = sourceWindow.BarHeight;
			Movable = sourceWindow.Movable;
		}
		internal override Gadget Clone(Gadget parent)
		{
			Window clone;
			if (parent == null)
			{
				clone = new Window(gui, this.X, this.Y, this.Width, this.Height);
			}
			else
			{
				clone = new Window(parent, this.X, this.Y, this.Width, this.Height);
			}
			clone.CloneProperties(this);
			foreach (Gadget child in children)
			{
				// The new window already owns a bar from Init, so this one is skipped.
				if ((object)child != (object)bar)
				{
					child.Clone(clone);
				}
			}
			return clone;
		}
	}
}
