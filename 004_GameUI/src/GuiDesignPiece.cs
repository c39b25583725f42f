namespace GameUI
{
	//A piece of design of a widget. Used by the Gui class to define how
	//the Gui is rendered
	public class GuiDesignPiece
	{
		//Name of the design piece
		string name;
		public string Name
		{
			get { return name; }
			set	{ name = value;	}
		}

		//All design pieces that make out this design
		GuiDesignElement[] design = new GuiDesignElement[4];

		//Define a new design for a design piece
		//"normal" is the design shown by default state of the widget
		//"mouseOver" is the design shown by when the mouse over state of the widget
		//"mouseDown" is the design shown by when the mouse down state of the widget
		//"disabled" is the design shown by when the disabled state of the widget
		public GuiDesignPiece(GuiDesignElement normal,
							GuiDesignElement mouseOver, GuiDesignElement mouseDown, GuiDesignElement disabled)
		{
			design[0] = normal;
			design[1] = mouseOver;
			design[2] = mouseDown;
			design[3] = disabled;
		}

		//Define a new design for a design piece
		//"normal" is the design shown by default state of the widget
		//"mouseOver" is the design shown by when the mouse over state of the widget
		//"mouseDown" is the design shown by when the mouse down state of the widget
		public GuiDesignPiece(GuiDesignElement normal,
							GuiDesignElement mouseOver, GuiDesignElement mouseDown)
		{
			design[0] = normal;
			design[1] = mouseOver;
			design[2] = mouseDown;

			//No disabled design given, use the normal one
			design[3] = normal;
		}

		//Return the design of the piece of the state
		internal GuiDesignElement GetDesignElement(Gadget.DesignState state)
		{
			// A state value outside 0 to 3 throws IndexOutOfRangeException.
			return design[(int)state];
		}
	}
}
