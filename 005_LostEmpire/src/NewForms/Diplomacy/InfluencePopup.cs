/*
 * Drives a diplomacy popup with three alternative panels, all read from one layout file: a simple
 * panel, an advanced panel with one drop-down, and a second advanced panel with two drop-downs.
 * The current PopupType decides which panel the shared properties read and write, and which frame
 * the show handler makes visible. Callers set Type first, then fill headings, costs and drop-down
 * items through the properties, then show the window. Buy, Cancel and drop-down handlers are
 * attached to the widgets of all three panels at once, so one handler serves every type.
 */
using System;
using LostEmpire.GameLogic;
using GameUI;

namespace LostEmpire.NewForms.Diplomacy
{
	/// <summary>
	/// A Window in which each kind of widget exists up to three times, once per panel. Public
	/// members pick the copy that belongs to the current type, so callers never touch a panel's
	/// fields directly.
	/// </summary>
	internal class InfluencePopup :Window
	{
		/// <summary>
		/// Selects which panel the properties address. The constructor sets it to Simple, and
		/// afterwards it changes only through Type.
		/// </summary>
		private PopupType type;

		//Panels
		private Frame frameSimpleNegotiate;
		/// <summary>
		/// Widgets of the simple panel, which has no drop-down.
		/// </summary>
		private Label heading;
		private Frame frameDescription;
		private TextBox textBoxDescription;
		private Label costHeading;
		private Button buttonBuy;
		private Button buttonCancel;
		private Label inflCostHeading;
		private Label mineralsCostHeading;
		private Label inflCostValue;
		private Label mineralCostValue;
		private Label lblRequires;
		private Label lblRequiresValue;
		/// <summary>
		/// Widgets of the advanced panel, which has a single drop-down.
		/// </summary>
		private Frame frameAdvNegotiate;
		private Label advHeading;
		private Frame advFrameDescription;
		private TextBox advTextBoxDescription;
		private Label advCostHeading;
		private Button advButtonBuy;
		private Button advButtonCancel;
		private Label advInflCostHeading;
		private Label advMineralsCostHeading;
		private Label advInflCostValue;
		private Label advMineralCostValue;
		/// <summary>
		/// The only drop-down of the advanced panel. When Type is Advanced, DropDownMenuTop and
		/// DropDownMenuBottom both return it, so items added through either property land in this
		/// one list.
		/// </summary>
		private DropDown advDropDown;
		private Label lblRequiresAdv;
		private Label lblRequiresValueAdv;
		/// <summary>
		/// Widgets of the second advanced panel, which has separate top and bottom drop-downs.
		/// </summary>
		private Frame frameAdv2Negotiate;
		private Label adv2Heading;
		private Frame adv2FrameDescription;
		private TextBox adv2TextBoxDescription;
		private Label adv2CostHeading;
		private Button adv2ButtonBuy;
		private Button adv2ButtonCancel;
		private Label adv2InflCostHeading;
		private Label adv2MineralsCostHeading;
		private Label adv2InflCostValue;
		private Label adv2MineralCostValue;
		private DropDown adv2DropDownTop;
		private DropDown adv2DropDownBottom;
		private Label lblRequiresAdv2;
		private Label lblRequiresValueAdv2;

		/// <summary>
		/// The base constructor is given the layout path, and ReadControls then takes the widgets
		/// out of the controls collection by name. ReadControls must run before any later line
		/// here, because every field it fills is still null until then.
		/// </summary>
		public InfluencePopup(Player player, Gui gui)
			:base(player, gui, "Configuration\\Interface\\DiplomacyPopups.xml")
		{
			ReadControls();
			// Sets the default type only. Frame visibility is not changed here; it is switched
			// when the window is shown.
			this.type = PopupType.Simple;

			// Word wrap with top alignment lets a long description flow downward from the top of
			// each panel's description box instead of running on one line.
			textBoxDescription.Label.WordWrap = true;
			textBoxDescription.Label.VAlign = Label.VAlignment.Top;
			advTextBoxDescription.Label.WordWrap = true;
			advTextBoxDescription.Label.VAlign = Label.VAlignment.Top;
			adv2TextBoxDescription.Label.WordWrap = true;
			adv2TextBoxDescription.Label.VAlign = Label.VAlignment.Top;
						
			// Frame visibility is decided on each show, so a Type change takes effect the next
			// time the window appears.
			this.WindowShown += new WindowEventWithSender(DiplomacyPopup_WindowShown);

			// The same four per-state text colours are given to all three drop-downs, and
			// ItemsShowed limits each open list to 10 visible entries.
			advDropDown.SetTextStateColors(new Color(255, 255, 255), new Color(86, 182, 255), new Color(76, 147, 255), new Color (127, 127, 127));
			advDropDown.ItemsShowed = 10;

			adv2DropDownTop.ItemsShowed = 10;
			adv2DropDownTop.SetTextStateColors(new Color(255, 255, 255), new Color(86, 182, 255), new Color(76, 147, 255), new Color(127, 127, 127));

			adv2DropDownBottom.ItemsShowed = 10;
			adv2DropDownBottom.SetTextStateColors(new Color(255, 255, 255), new Color(86, 182, 255), new Color(76, 147, 255), new Color(127, 127, 127));
		
			// Resource names and captions come from LanguageData and are the same on every panel.
			// The matching properties can overwrite them later, but only on the panel of the
			// current type.
			mineralsCostHeading.Text = LanguageData.GetResourceName(LanguageData.Resources.Mineral);
			advMineralsCostHeading.Text = LanguageData.GetResourceName(LanguageData.Resources.Mineral);
			adv2MineralsCostHeading.Text = LanguageData.GetResourceName(LanguageData.Resources.Mineral);
			inflCostHeading.Text = LanguageData.GetResourceName(LanguageData.Resources.Influence);
			advInflCostHeading.Text = LanguageData.GetResourceName(LanguageData.Resources.Influence);
			adv2InflCostHeading.Text = LanguageData.GetResourceName(LanguageData.Resources.Influence);
			costHeading.Text = LanguageData.GetDiploPupupText(LanguageData.DiplomacyPopupText.Cost);
			advCostHeading.Text = LanguageData.GetDiploPupupText(LanguageData.DiplomacyPopupText.Cost);
			adv2CostHeading.Text = LanguageData.GetDiploPupupText(LanguageData.DiplomacyPopupText.Cost);
			buttonBuy.Text = LanguageData.GetDiploPupupText(LanguageData.DiplomacyPopupText.Buy);
			advButtonBuy.Text = LanguageData.GetDiploPupupText(LanguageData.DiplomacyPopupText.Buy);
			adv2ButtonBuy.Text = LanguageData.GetDiploPupupText(LanguageData.DiplomacyPopupText.Buy);
			buttonCancel.Text = LanguageData.GetDiploPupupText(LanguageData.DiplomacyPopupText.Cancel);
			advButtonCancel.Text = LanguageData.GetDiploPupupText(LanguageData.DiplomacyPopupText.Cancel);
			adv2ButtonCancel.Text = LanguageData.GetDiploPupupText(LanguageData.DiplomacyPopupText.Cancel);
		}

		/// <summary>
		/// Attaches one handler to the Changed event of all three drop-downs, including those on
		/// hidden panels. Each call adds the handler again, so subscribing twice makes it run twice
		/// per change.
		/// </summary>
		public void SubscribeDropDownChanged(Gadget.Event method)
		{
			advDropDown.Changed += new Gadget.Event(method);
			adv2DropDownTop.Changed += new Gadget.Event(method);
			adv2DropDownBottom.Changed += new Gadget.Event(method);
		}

		/// <summary>
		/// Setting the type, even to its current value, empties the drop-downs of both advanced
		/// panels. Items must therefore be added after Type is set, through DropDownMenuTop or
		/// DropDownMenuBottom.
		/// </summary>
		public PopupType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
				advDropDown.ClearItems();
				adv2DropDownBottom.ClearItems();
				adv2DropDownTop.ClearItems();
			}
		}

		/// <summary>
		/// Makes the frame for the current type visible, hides the other two and raises the visible
		/// one. For a type other than the three listed, all frames keep their previous visibility.
		/// </summary>
		private void DiplomacyPopup_WindowShown(Window sender)
		{
			if (this.type == PopupType.Simple)
			{
				frameSimpleNegotiate.Visible = true;
				frameAdvNegotiate.Visible = false;
				frameAdv2Negotiate.Visible = false;
				frameSimpleNegotiate.ToFront();
			}
			else if (type == PopupType.Advanced)
			{
				frameSimpleNegotiate.Visible = false;
				frameAdvNegotiate.Visible = true;
				frameAdv2Negotiate.Visible = false;
				frameAdvNegotiate.ToFront();
			}
			else if (type == PopupType.Advanced2)
			{
				frameSimpleNegotiate.Visible = false;
				frameAdvNegotiate.Visible = false;
				frameAdv2Negotiate.Visible = true;
				frameAdv2Negotiate.ToFront();
			}

			// Runs after the frame branch in every case, so the window's layer is brought forward
			// even when no frame was switched.
			layer.ToFront();
		}

		#region propertys

		/// <summary>
		/// Position and size are taken from the current type's frame, not from the window. Getters
		/// throw for an unknown type, while the X and Y setters then do nothing.
		/// </summary>
		public float X
		{
			get
			{
				if (this.type == PopupType.Simple)
					return frameSimpleNegotiate.X;
				else if (type == PopupType.Advanced)
					return frameAdvNegotiate.X;
				else if (type == PopupType.Advanced2)
					return frameAdv2Negotiate.X;
				else
					throw new Exception("Unkown window type");
			}
			// Moves only the current frame. For example, setting X to 100 while Simple, then
			// switching to Advanced, makes X return frameAdvNegotiate's own X rather than 100.
			set
			{
				if (this.type == PopupType.Simple)
					frameSimpleNegotiate.X = value;
				else if (type == PopupType.Advanced)
					frameAdvNegotiate.X = value;
				else if (type == PopupType.Advanced2)
					frameAdv2Negotiate.X = value;
			}
		}

		public float Y
		{
			get
			{
				if (this.type == PopupType.Simple)
					return frameSimpleNegotiate.Y;
				else if (type == PopupType.Advanced)
					return frameAdvNegotiate.Y;
				else if (type == PopupType.Advanced2)
					return frameAdv2Negotiate.Y;
				else
					throw new Exception("Unkown window type");
			}
			// Like X, this moves only the frame of the current type; the frames of the other
			// panels keep their positions.
			set
			{
				if (this.type == PopupType.Simple)
					frameSimpleNegotiate.Y = value;
				else if (type == PopupType.Advanced)
					frameAdvNegotiate.Y = value;
				else if (type == PopupType.Advanced2)
					frameAdv2Negotiate.Y = value;
			}
		}

		/// <summary>
		/// Width and Height have no setter, so this class never resizes a frame; callers can only
		/// read the current panel's size.
		/// </summary>
		public float Width
		{
			get
			{
				if (this.type == PopupType.Simple)
					return frameSimpleNegotiate.Width;
				else if (type == PopupType.Advanced)
					return frameAdvNegotiate.Width;
				else if (type == PopupType.Advanced2)
					return frameAdv2Negotiate.Width;

				else
					throw new Exception("Unkown window type");
			}
		}

		public float Height
		{
			get
			{
				if (this.type == PopupType.Simple)
					return frameSimpleNegotiate.Height;
				else if (type == PopupType.Advanced)
					return frameAdvNegotiate.Height;
				else if (type == PopupType.Advanced2)
					return frameAdv2Negotiate.Height;

				else
					throw new Exception("Unkown window type");
			}
		}

		/// <summary>
		/// Every text property below follows one pattern: a switch on type picks the current
		/// panel's widget and reads or writes its Text. A value written under one type is not seen
		/// after Type changes, because each panel keeps its own text.
		/// </summary>
		public string Heading
		{
			get
			{
				switch (type)
				{
					case PopupType.Simple:
						return heading.Text;
					case PopupType.Advanced:
						return advHeading.Text;
					case PopupType.Advanced2:
						return adv2Heading.Text;
					default:
						throw new Exception("Unknown window type");
				}
			}
			set
			{
				switch (type)
				{
					case PopupType.Simple:
						heading.Text = value;
						break;
					case PopupType.Advanced:
						advHeading.Text = value;
						break;
					case PopupType.Advanced2:
						adv2Heading.Text = value;
						break;
					default:
						throw new Exception("Unknown window type");
				}
			}
		}

		/// <summary>
		/// Writes into the description box that the constructor set to wrap and to align at the
		/// top.
		/// </summary>
		public string MainDescription
		{
			get
			{
				switch (type)
				{
					case PopupType.Simple:
						return textBoxDescription.Text;
					case PopupType.Advanced:
						return advTextBoxDescription.Text;
					case PopupType.Advanced2:
						return adv2TextBoxDescription.Text;
					default:
						throw new Exception("Unknown window type");
				}
			}
			set
			{
				switch (type)
				{
					case PopupType.Simple:
						textBoxDescription.Text = value;
						break;
					case PopupType.Advanced:
						advTextBoxDescription.Text = value;
						break;
					case PopupType.Advanced2:
						adv2TextBoxDescription.Text = value;
						break;
					default:
						throw new Exception("Unknown window type");
				}
			}
		}

		/// <summary>
		/// Starts as the localized cost caption set in the constructor. Assigning here replaces it
		/// on the current panel only.
		/// </summary>
		public string CostHeading
		{
			get
			{
				switch (type)
				{
					case PopupType.Simple:
						return costHeading.Text;
					case PopupType.Advanced:
						return advCostHeading.Text;
					case PopupType.Advanced2:
						return adv2CostHeading.Text;
					default:
						throw new Exception("Unknown window type");
				}
			}
			set
			{
				switch (type)
				{
					case PopupType.Simple:
						costHeading.Text = value;
						break;
					case PopupType.Advanced:
						advCostHeading.Text = value;
						break;
					case PopupType.Advanced2:
						adv2CostHeading.Text = value;
						break;
					default:
						throw new Exception("Unknown window type");
				}
			}
		}

		/// <summary>
		/// Starts as the localized influence resource name. Writing here changes only the current
		/// panel's label.
		/// </summary>
		public string InfluenceCostHeading
		{
			get
			{
				switch (type)
				{
					case PopupType.Simple:
						return inflCostHeading.Text;
					case PopupType.Advanced:
						return advInflCostHeading.Text;
					case PopupType.Advanced2:
						return adv2InflCostHeading.Text;
					default:
						throw new Exception("Unknown window type");
				}
			}
			set
			{
				switch (type)
				{
					case PopupType.Simple:
						inflCostHeading.Text = value;
						break;
					case PopupType.Advanced:
						advInflCostHeading.Text = value;
						break;
					case PopupType.Advanced2:
						adv2InflCostHeading.Text = value;
						break;
					default:
						throw new Exception("Unknown window type");
				}
			}
		}

		/// <summary>
		/// Caption label of a pair; Requires holds the matching value label on the same panel.
		/// </summary>
		public string RequiresHeading
		{
			get
			{
				switch (type)
				{
					case PopupType.Simple:
						return lblRequires.Text;
					case PopupType.Advanced:
						return lblRequiresAdv.Text;
					case PopupType.Advanced2:
						return lblRequiresAdv2.Text;
					default:
						throw new Exception("Unknown window type");
				}
			}
			set
			{
				switch (type)
				{
					case PopupType.Simple:
						lblRequires.Text = value;
						break;
					case PopupType.Advanced:
						lblRequiresAdv.Text = value;
						break;
					case PopupType.Advanced2:
						lblRequiresAdv2.Text = value;
						break;
					default:
						throw new Exception("Unknown window type");
				}
			}
		}

		/// <summary>
		/// Value label beside RequiresHeading. The constructor gives it no text, so it shows
		/// whatever the caller or the layout provides.
		/// </summary>
		public string Requires
		{
			get
			{
				switch (type)
				{
					case PopupType.Simple:
						return lblRequiresValue.Text;
					case PopupType.Advanced:
						return lblRequiresValueAdv.Text;
					case PopupType.Advanced2:
						return lblRequiresValueAdv2.Text;
					default:
						throw new Exception("Unknown window type");
				}
			}
			set
			{
				switch (type)
				{
					case PopupType.Simple:
						lblRequiresValue.Text = value;
						break;
					case PopupType.Advanced:
						lblRequiresValueAdv.Text = value;
						break;
					case PopupType.Advanced2:
						lblRequiresValueAdv2.Text = value;
						break;
					default:
						throw new Exception("Unknown window type");
				}
			}
		}

		/// <summary>
		/// Starts as the localized mineral resource name, assigned once for all three panels in the
		/// constructor.
		/// </summary>
		public string MineralCostHeading
		{
			get
			{
				switch (type)
				{
					case PopupType.Simple:
						return mineralsCostHeading.Text;
					case PopupType.Advanced:
						return advMineralsCostHeading.Text;
					case PopupType.Advanced2:
						return adv2MineralsCostHeading.Text;
					default:
						throw new Exception("Unknown window type");
				}
			}
			set
			{
				switch (type)
				{
					case PopupType.Simple:
						mineralsCostHeading.Text = value;
						break;
					case PopupType.Advanced:
						advMineralsCostHeading.Text = value;
						break;
					case PopupType.Advanced2:
						adv2MineralsCostHeading.Text = value;
						break;
					default:
						throw new Exception("Unknown window type");
				}
			}
		}

		/// <summary>
		/// Costs are stored as plain strings, so any number formatting is left to the caller.
		/// </summary>
		public string InfluenceCost
		{
			get
			{
				switch (type)
				{
					case PopupType.Simple:
						return inflCostValue.Text;
					case PopupType.Advanced:
						return advInflCostValue.Text;
					case PopupType.Advanced2:
						return adv2InflCostValue.Text;
					default:
						throw new Exception("Unknown window type");
				}
			}
			set
			{
				switch (type)
				{
					case PopupType.Simple:
						inflCostValue.Text = value;
						break;
					case PopupType.Advanced:
						advInflCostValue.Text = value;
						break;
					case PopupType.Advanced2:
						adv2InflCostValue.Text = value;
						break;
					default:
						throw new Exception("Unknown window type");
				}
			}
		}

		/// <summary>
		/// Like InfluenceCost, this sets only the current panel's mineral cost value label.
		/// </summary>
		public string MineralCost
		{
			get
			{
				switch (type)
				{
					case PopupType.Simple:
						return mineralCostValue.Text;
					case PopupType.Advanced:
						return advMineralCostValue.Text;
					case PopupType.Advanced2:
						return adv2MineralCostValue.Text;
					default:
						throw new Exception("Unknown window type");
				}
			}
			set
			{
				switch (type)
				{
					case PopupType.Simple:
						mineralCostValue.Text = value;
						break;
					case PopupType.Advanced:
						advMineralCostValue.Text = value;
						break;
					case PopupType.Advanced2:
						adv2MineralCostValue.Text = value;
						break;
					default:
						throw new Exception("Unknown window type");
				}
			}
		}

		/// <summary>
		/// Returns the current panel's button object itself. Subscribing to it directly attaches to
		/// that panel only, whereas SubscribeCancel covers all three.
		/// </summary>
		public GameUI.Button Cancel
		{
			get
			{
				switch (type)
				{
					case PopupType.Simple:
						return buttonCancel;
					case PopupType.Advanced:
						return advButtonCancel;
					case PopupType.Advanced2:
						return adv2ButtonCancel;
					default:
						throw new Exception("Unknown window type");
				}
			}
		}
		/// <summary>
		/// Same routing as Cancel. Use SubscribeBuy to reach the Buy button on every panel at once.
		/// </summary>
		public GameUI.Button Buy
		{
			get
			{
				switch (type)
				{
					case PopupType.Simple:
						return buttonBuy;
					case PopupType.Advanced:
						return advButtonBuy;
					case PopupType.Advanced2:
						return adv2ButtonBuy;
					default:
						throw new Exception("Unknown window type");
				}
			}
		}

		/// <summary>
		/// The simple panel has no drop-down, so this throws NotImplementedException for Simple.
		/// Advanced2 returns its top list and Advanced returns its single list.
		/// </summary>
		public DropDown DropDownMenuTop
		{
			get
			{
				switch (type)
				{
					case PopupType.Simple:
						throw new NotImplementedException("Not implemented in window type");
					case PopupType.Advanced2:
						return this.adv2DropDownTop;
					case PopupType.Advanced:
						return this.advDropDown;
					default:
						throw new Exception("Unknown window type");
				}
			}
		}

		/// <summary>
		/// Advanced2 returns its separate bottom list, while Advanced returns the same advDropDown
		/// as DropDownMenuTop.
		/// </summary>
		public DropDown DropDownMenuBottom
		{
			get
			{
				switch (type)
				{
					case PopupType.Simple:
						throw new NotImplementedException("Not implemented in window type");
					case PopupType.Advanced2:
						return this.adv2DropDownBottom;
					case PopupType.Advanced:
						return this.advDropDown;
					default:
						throw new Exception("Unknown window type");
				}
			}
		}

		/// <summary>
		/// Attaches the handler to the Released event of all three Cancel buttons, so it fires
		/// whichever panel is showing. Each call adds it again.
		/// </summary>
		public void SubscribeCancel(Gadget.Event methodToCall)
		{
			buttonCancel.Released += methodToCall;
			advButtonCancel.Released += methodToCall;
			adv2ButtonCancel.Released += methodToCall;
		}

		/// <summary>
		/// Same as SubscribeCancel, but for the three Buy buttons.
		/// </summary>
		public void SubscribeBuy(Gadget.Event methodToCall)
		{
			buttonBuy.Released += methodToCall;
			advButtonBuy.Released += methodToCall;
			adv2ButtonBuy.Released += methodToCall;
		}

		#endregion

		#region window inherited methods
		/// <summary>
		/// Overrides the base Window's prefix property with a fixed string for this popup.
		/// </summary>
		public override string GadgetAdressPrefix
		{
			get
			{
				return "InfluencePop";
			}
		}

		#endregion
		#region order functions
		/// <summary>
		/// Looks up each widget in the controls collection by key and casts it to its field type. A
		/// control stored under a key with a different widget type makes the cast throw
		/// InvalidCastException. Keys are grouped by panel: plain names for the simple panel, then
		/// Adv and Adv2 prefixes, while the requirement labels use a suffix instead.
		/// </summary>
		void ReadControls()
		{
			frameSimpleNegotiate = (Frame)controls["FrameSimpleNegotiate"];
			heading = (Label)controls["Heading"];
			frameDescription = (Frame)controls["FrameDescription"];
			textBoxDescription = (TextBox)controls["TextBoxDescription"];
			costHeading = (Label)controls["CostHeading"];
			buttonBuy = (Button)controls["ButtonBuy"];
			buttonCancel = (Button)controls["ButtonCancel"];
			inflCostHeading = (Label)controls["InflCostHeading"];
			mineralsCostHeading = (Label)controls["MineralsCostHeading"];
			inflCostValue = (Label)controls["InflCostValue"];
			mineralCostValue = (Label)controls["MineralCostValue"];
			lblRequires = (Label)controls["lblRequires"];
			lblRequiresValue = (Label)controls["lblRequiresValue"];

			// Advanced panel keys. AdvDropDown is its only drop-down.
			frameAdvNegotiate = (Frame)controls["FrameAdvNegotiate"];
			advHeading = (Label)controls["AdvHeading"];
			advFrameDescription = (Frame)controls["AdvFrameDescription"];
			advTextBoxDescription = (TextBox)controls["AdvTextBoxDescription"];
			advCostHeading = (Label)controls["AdvCostHeading"];
			advButtonBuy = (Button)controls["AdvButtonBuy"];
			advButtonCancel = (Button)controls["AdvButtonCancel"];
			advInflCostHeading = (Label)controls["AdvInflCostHeading"];
			advMineralsCostHeading = (Label)controls["AdvMineralsCostHeading"];
			advInflCostValue = (Label)controls["AdvInflCostValue"];
			advMineralCostValue = (Label)controls["AdvMineralCostValue"];
			advDropDown = (DropDown)controls["AdvDropDown"];
			lblRequiresAdv = (Label)controls["lblRequiresAdv"];
			lblRequiresValueAdv = (Label)controls["lblRequiresValueAdv"];

			// Second advanced panel keys, including both the top and bottom drop-downs.
			frameAdv2Negotiate = (Frame)controls["FrameAdv2Negotiate"];
			adv2Heading = (Label)controls["Adv2Heading"];
			adv2FrameDescription = (Frame)controls["Adv2FrameDescription"];
			adv2TextBoxDescription = (TextBox)controls["Adv2TextBoxDescription"];
			adv2CostHeading = (Label)controls["Adv2CostHeading"];
			adv2ButtonBuy = (Button)controls["Adv2ButtonBuy"];
			adv2ButtonCancel = (Button)controls["Adv2ButtonCancel"];
			adv2InflCostHeading = (Label)controls["Adv2InflCostHeading"];
			adv2MineralsCostHeading = (Label)controls["Adv2MineralsCostHeading"];
			adv2InflCostValue = (Label)controls["Adv2InflCostValue"];
			adv2MineralCostValue = (Label)controls["Adv2MineralCostValue"];
			adv2DropDownTop = (DropDown)controls["Adv2DropDownTop"];
			adv2DropDownBottom = (DropDown)controls["Adv2DropDownBottom"];
			lblRequiresAdv2 = (Label)controls["lblRequiresAdv2"];
			lblRequiresValueAdv2 = (Label)controls["lblRequiresValueAdv2"];
		}
		#endregion
	}
}
