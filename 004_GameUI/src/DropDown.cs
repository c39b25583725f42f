using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using System.Drawing;

namespace GameUI
{
	//A drop down list
	public class DropDown : Gadget
	{
		public event Event ListShown;
		public event Event ListHidden;
		
		//The items shown by the list
		public List<Gadget> Items
		{
			get { return listBox.Items; }
			set { listBox.Items = value; }
		}

		float listSize;
		public float ListSize
		{
			get { return listSize; }
			set
			{
				listSize = value;
				PositionListBox();
			}
		}

		//The list of items
		ListBox listBox;
		public ListBox ListBox
		{
			get { return listBox; }
		}

		public DropDown(Gui gui, float x, float y, float w, float h, string font, float fontSize, int itemsShowed, float dropdownSize)
			:
			base("dropdown", gui, x, y, w, h)
		{
			Init(font, fontSize, itemsShowed, dropdownSize);
		}
		public DropDown(Gadget parent, float x, float y, float w, float h, string font, float fontSize, int itemsShowed, float dropdownSize)
			:
			base("dropdown", parent, x, y, w, h)
		{
			Init(font, fontSize, itemsShowed, dropdownSize);
		}

		public DropDown(Gui gui, float x, float y, float w, float h, string font, float fontSize)
			:
			base("dropdown", gui, x, y, w, h)
		{
			Init(font, fontSize, 0, 200);			
		}
		public DropDown(Gadget parent, float x, float y, float w, float h, string font, float fontSize)
			:
			base("dropdown", parent, x, y, w, h)
		{
			Init(font, fontSize, 0, 200);
		}

		public DropDown(Gui gui, float x, float y, float w, float h)
			:
			base("dropdown", gui, x, y, w, h)
		{
			Init("font", h * 0.75f, 0, 200);
		}
		public DropDown(Gadget parent, float x, float y, float w, float h)
			:
			base("dropdown", parent, x, y, w, h)
		{
			Init("font", h * 0.75f, 0, 200);
		}
		
		void Init(string font, float fontSize, int itemsShowed, float dropdownSize)
		{
			listSize = dropdownSize;
			this.itemsShowed = itemsShowed;
			
			InitListBox(font, fontSize, itemsShowed);
			// This handler is added again further down, so a single LostFocus raises it twice; a
			// second run only hides the list again.
			LostFocus += DropDown_LostFocus;

			// The button is a square as high as the gadget, placed at its right edge.
			button = new Button(this, width - height, 0, height, height);
			button.SetDesign(DesignString + "_button");
			Click += DropDown_Click;
			LostFocus += DropDown_LostFocus;
			button.Click += DropDown_Click;
			button.LostFocus += DropDown_LostFocus;

			// Starts with nothing selected, before any items are added.
			SelectedIndex = -1;
		}

		internal override void RefreshDesign()
		{
			if (button != null) button.SetDesign(DesignString + "_button");
			if (listBox != null) listBox.SetDesign(DesignString + "_background");
		}


		//-- If the drop down and the list box don't have focus, go and hide the list
		void DropDown_LostFocus(Gadget source, float x, float y)
		{
			// The list stays open while focus only moves between the list, the button or the drop
			// down itself; it is hidden only when the mouse is on none of them.
			if (!listBox.IsUsing() && gui.HoverGadget != button && gui.HoverGadget != this)
			{
				listBox.Visible = false;
			}
		}

		//-- If clicked, either show or hide the list		
		void DropDown_Click(Gadget source, float x, float y)
		{
			//Don't go if there are no items to show			
			if (listBox.Items.Count <= 0) return;
			
			//Show or hide the list
			listBox.Visible = !listBox.Visible;
			if (listBox.Visible)
			{
				//Fire the ListShown event
				if (ListShown != null) ListShown(this, 0, 0);
				
				// The list is detached from the drop down while open so it can draw outside the
				// drop down's bounds and be brought to the front over other gadgets; it is
				// reattached when hidden.
				listBox.Parent = null;
				listBox.ToFront();
				// The drop down is raised after the list, so it ends up in front of it.
				ToFront();

				if (itemsShowed > 0)
				{
					if (Items.Count <= itemsShowed)
					{
						//Use 100% of the height!
						listBox.ItemsShowed = Items.Count;
						// Height is split evenly per visible slot, so with listSize 200,
						// itemsShowed 5 and 3 items the list is 200 / 5 * 3 = 120 high and each
						// row keeps its normal size.
						listBox.Height = listSize / itemsShowed * Items.Count;
					}
					else
					{
						listBox.ItemsShowed = itemsShowed;
						listBox.Height = listSize;
					}
				}
				else
				{
					//Show all items
					float totalH = 0;
					foreach (Gadget gadget in listBox.Items)
					{
						totalH += gadget.Height;
					}
					listBox.ItemsShowed = listBox.Items.Count;
					// With itemsShowed 0 the list grows to fit every item's own height plus the
					// top and bottom border, so no scrolling is needed.
					listBox.Height = totalH + listBox.Panel.BorderSize * 2;
				}


				if (SelectedItem != null)
				{
					//Set the scrollbar so that the selected item i ssomewhere in the middle
					if (listBox.Panel.DisplayHeight > listBox.Panel.Height)
					{
						// Scroll is a 0..1 fraction of the scrollable range, so the selected
						// item's Y is divided by how far the panel can scroll; with a display
						// height of 500, a panel height of 200 and Y 450 this gives 1.5, which is
						// clamped to 1.
						Scroll = lastSelectedY / (listBox.Panel.DisplayHeight - listBox.Panel.Height);
						if (Scroll > 1) Scroll = 1;
					}
					else
					{
						Scroll = 0;
					}
				}
			}
			else
			{
				//Fire the ListHidden event
				if (ListHidden != null) ListHidden(this, 0, 0);

				listBox.Parent = this;
			}
			Console.WriteLine(listBox.Visible);
			PositionListBox();
		}

		void InitListBox(string font, float fontSize, int itemsShowed)
		{
			listBox = new ListBox(this, 0, 0, 10, 10, font, fontSize);
			listBox.ItemsShowed = itemsShowed;
			PositionListBox();
			listBox.Visible = false;
			listBox.LostFocus += DropDown_LostFocus;
			listBox.Changed += listBox_Changed;
			listBox.Panel.BorderSize = 0;
		}
		
		void listBox_Changed(Gadget source, float x, float y)
		{
			CreateSelectedItem();
			Interact(GuiState.Changed, x, y);
		}


		Gadget showedItem;
		public Gadget ShowedItem
		{
			get { return showedItem; }
		}

		float lastSelectedY = 0;
		void CreateSelectedItem()
		{
			if (showedItem != null)
			{
				// The previous copy of the selection is removed so only one shown item is ever a
				// child of the drop down.
				showedItem.Remove();
				showedItem = null;
				lastSelectedY = 0;
			}

			if (SelectedItem != null)
			{
				// Y is taken from the item inside the list, before cloning, and used later to
				// scroll the list to the selection.
				lastSelectedY = SelectedItem.Y;

				showedItem = SelectedItem.Clone(this);
				showedItem.X = 0;
				showedItem.Y = 0;
				showedItem.Width = width;
				showedItem.Height = height;
				// The copy is pinned to the MouseDown look and made hollow, so it only shows the
				// selection and clicks reach the drop down.
				showedItem.AllowImageChange = false;
				showedItem.Visible = true;
				showedItem.SetState(DesignState.MouseDown);
				if (showedItem is Label)
				{
					(showedItem as Label).HAlign = Label.HAlignment.Center;
					(showedItem as Label).VAlign = Label.VAlignment.Center;
				}
				showedItem.Hollow = true;
				// Keeps the button in front of the new copy, which is added after it.
				if (button != null) button.ToFront();
			}
		}

		//Place the list directly under or in the top the gadget depending on where the gadget is on the screen
		void PositionListBox()
		{
			listBox.X = GlobalX;
			// Opens below when the list fits under the gadget on the screen, otherwise above it.
			if (GlobalY + listBox.Height <= gui.ScreenHeight)
			{
				listBox.Y = GlobalY + Height;
			}
			else
			{
				listBox.Y = GlobalY - listBox.Height;
			}
			listBox.Width = Width;

			// Null while Init runs, because InitListBox positions the list before the button
			// exists.
			if (button != null)
			{
				button.X = width - height;
				button.Y = 0;
				button.Width = height;
				button.Height = height;
			}
			if (showedItem != null)
			{
				showedItem.X = 0;
				showedItem.Y = 0;
				showedItem.Width = Width;
				showedItem.Height = Height;
			}
		}

		//The button showing the list		
		Button button;
		public Button Button
		{
			get { return button; }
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
				PositionListBox();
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
                PositionListBox();
            }
        }


		//Drop down handles the removal of its children! remember this
		public override void Remove()
		{
			base.Remove();
			listBox.Remove();
		}


		//How many items are shown
		int itemsShowed;
		public int ItemsShowed
		{
			get { return itemsShowed; }
			set { itemsShowed = value; }
		}
		
		
		public Gadget SelectedItem
		{
            get { return listBox.SelectedItem; }
			set { listBox.SelectedItem = value; }
		}
		public int SelectedIndex
		{
			get { return listBox.SelectedIndex; }
			set { listBox.SelectedIndex = value; }
		}
		public float Scroll
		{
			get { return listBox.Scroll; }
			set { listBox.Scroll = value; }
		}
		public float ScrollBarWidth
		{
			get { return listBox.ScrollBarWidth; }
			set { listBox.ScrollBarWidth = value; }
		}

		//Remove all items
		public void ClearItems()
		{
            this.ListBox.Visible = false;
            listBox.ClearItems();
		}

		//Add an item to the drop down list
		public Gadget AddItem(string text)
		{
			return listBox.AddItem(text);
		}
		//Add an item to the drop down list
		public Gadget AddItem(string text, string design)
		{
			return listBox.AddItem(text, design);
		}
		//Add an item to the drop down list
		public void AddItem(Gadget gadget)
		{
			listBox.AddItem(gadget);
		}
		//Add an item to the drop down list
		public Gadget AddItem(string text, string font, float fontSize)
		{
            return listBox.AddItem(text, font, fontSize);
        }
		//Add an item to the drop down list
		public Gadget AddItem(string text, string font, float fontSize, string design)
		{
			return listBox.AddItem(text, font, fontSize, design);
		}

		//Remove a gadget from the list
		public void RemoveItem(Gadget gadget)
		{
			listBox.RemoveItem(gadget);
		}
		//Remove an item with the given index
		public void RemoveItem(int index)
		{
			listBox.RemoveItem(index);
        }

        //Sets the label colors for all items in the list box that are instance of Label
        public void SetTextStateColors(Color normal, Color hover,
           Color selected, Color disabled)
        {
            listBox.SetTextStateColors(normal, hover, selected, disabled);
        }


		internal override void Save(XmlTextWriter file)
		{
			file.WriteStartElement("DropDown");
			SaveProperties(file);
			
			file.WriteStartAttribute("itemsShowed");
			file.WriteString(ItemsShowed.ToString(CultureInfo.InvariantCulture));
			file.WriteEndAttribute();
			file.WriteStartAttribute("listSize");
			file.WriteString(ListSize.ToString(CultureInfo.InvariantCulture));
			file.WriteEndAttribute();
            file.WriteStartAttribute("scrollBarWidth");
            file.WriteString(ScrollBarWidth.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

			//Items need a separate handling!
			if (Items.Count > 0)
			{
				file.WriteStartElement("Items");
				foreach (Gadget item in Items)
				{
					item.Save(file);
				}
				file.WriteEndElement();
			}

			
			// The list, the shown item and the button are built by the constructor, so they are
			// left out of the saved children; the items are written under Items instead.
			SaveChildren(file, listBox, showedItem, button);

			file.WriteEndElement();
		}
		internal static DropDown Load(XmlTextReader file, Gui gui, Gadget parent)
		{
			DropDown dropdown = null;
			if (parent == null)
			{
				dropdown = new DropDown(gui, 0, 0, 1, 1);
			}
			else
			{
				dropdown = new DropDown(parent, 0, 0, 1, 1);
			}
			return dropdown;
		}
		internal override void LoadProperties(XmlTextReader file)
		{
			base.LoadProperties(file);

			//Load props
			if (file.MoveToAttribute("itemsShowed"))
			{
				ItemsShowed = Convert.ToInt32(file.ReadContentAsString());
			}
			if (file.MoveToAttribute("listSize"))
			{
				ListSize = Single.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
			}
			if (file.MoveToAttribute("scrollBarWidth"))
			{
				ScrollBarWidth = Single.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
			}

            // Any saved scroll position is dropped after loading.
            Scroll = 0;            
		}
		internal override void CloneProperties(Gadget source)
		{
			base.CloneProperties(source);

			DropDown dd = (DropDown)source;

			ClearItems();
			foreach (Gadget item in dd.Items)
			{
				// Each item is cloned into the source's list panel and then added to this list.
				AddItem(item.Clone(dd.listBox.Panel));
			}
			ItemsShowed = dd.ItemsShowed;
			ListSize = dd.ListSize;
			Scroll = dd.Scroll;
			SelectedIndex = dd.SelectedIndex;
			// The selection is set by index and then by item, so an index outside the items leaves
			// nothing selected.
			if (SelectedIndex >= 0 && SelectedIndex < Items.Count)
			{
				SelectedItem = Items[SelectedIndex];
			}
			else
			{
				SelectedItem = null;
			}
		}

		internal override Gadget Clone(Gadget parent)
		{
			DropDown dd;
			if (parent == null)
			{
				dd = new DropDown(gui, X, Y, Width, Height);
			}
			else
			{
				dd = new DropDown(parent, X, Y, Width, Height);
			}
			dd.CloneProperties(this);

			foreach (Gadget child in children)
			{
                // The list, the button and the shown item are rebuilt by the constructor and CloneProperties,
                // so only extra children are cloned.
                if (child != listBox && child != showedItem && child != button)
                {
                    child.Clone(dd);
                }
			}

			return dd;
		}
	}
}
