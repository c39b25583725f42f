/*
 * Implements a scrollable list whose items are gadgets placed inside an inner Panel that fills the
 * list box. InitItem wires each item's click, focus and double-click events back to the list.
 * PositionItems lays the items out as fixed-height rows when ItemsShowed > 0, or stacked at their
 * own heights otherwise. Selection tracks one item through SelectedItem and SelectedIndex or, with
 * MultiSelect, through lists of selected items and indices, each shown in its MouseDown state. The
 * wheel scrolls only while the list has focus; arrow keys move the selection only while a
 * non-text-box item has focus and KeyInput is on.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX.Direct3D;

namespace GameUI
{
    public class ListBox : Gadget
    {
        private List<Gadget> items = new List<Gadget>();
        private int selectedIndex;
        /// <summary>
        /// Number of rows the list's height is divided into; 0 or less switches PositionItems to
        /// stacking items at their own heights.
        /// </summary>
        private int itemsShowed;
        private Gadget selectedItem;
        /// <summary>
        /// The item highlighted by the previous SelectedItem assignment; it is un-highlighted on
        /// the next one and compared against it to decide whether Changed fires.
        /// </summary>
        private Gadget lastSelectedItem;
        /// <summary>
        /// Holds the items as its children and takes the list box's design in RefreshDesign.
        /// </summary>
        private Panel panel;
        /// <summary>
        /// Label colors for the normal, hover, selected and disabled states; only labels created by
        /// AddItem(text, ...) after a change pick them up.
        /// </summary>
        private Color textNormal = new Color(255, 255, 255);
        private Color textHover = new Color(100, 100, 255);
        private Color textSelected = new Color(65, 65, 255);
        private Color textDisabled = new Color(100, 100, 100);
        private string font;
        private float fontSize;
        /// <summary>
        /// Set by the Width and Height setters so that the next Refresh runs UpdateItems once and
        /// then clears it.
        /// </summary>
        private bool shouldUpdateDisplay = false;
        /// <summary>
        /// When false, AddItem, RemoveItem and Refresh skip the relayout, so a caller adding many
        /// items must call UpdateItems afterwards.
        /// </summary>
        private bool autoUpdateItems = true;

        #region Properties
        public string Font
        {
            get { return font; }
            set { font = value; }
        }

        public float FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }

        public List<Gadget> Items
        {
            get { return items; }
            set { items = value; }
        }
        #endregion

        /// <summary>
        /// Raised with the item as source when any item is double-clicked; adding and removing
        /// handlers locks on the list box instance.
        /// </summary>
        public event Event DblClickedItem
        {
			add
			{
				lock(this)
				{
					dblClickedItem += value;
				}
			}
			remove
			{
				lock(this)
				{
					dblClickedItem -= value;
				}
			}
		}

        public ListBox(Gui gui, float x, float y, float w, float h, string font, float fontSize, int itemsShowed)
            : base("listbox", gui, x, y, w, h)
        {
            Init(font, fontSize, itemsShowed);
        }

        public ListBox(Gadget parent, float x, float y, float w, float h, string font, float fontSize, int itemsShowed)
            : base("listbox", parent, x, y, w, h)
        {
            Init(font, fontSize, itemsShowed);
        }

        public ListBox(Gui gui, float x, float y, float w, float h, string font, float fontSize)
            : base("listbox", gui, x, y, w, h)
        {
            Init(font, fontSize, 10);
        }

        public ListBox(Gadget parent, float x, float y, float w, float h, string font, float fontSize)
            : base("listbox", parent, x, y, w, h)
        {
            Init(font, fontSize, 10);
        }

        public ListBox(Gui gui, float x, float y, float w, float h)
            : base("listbox", gui, x, y, w, h)
        {
            Init("font", 10, 10);
        }

        public ListBox(Gadget parent, float x, float y, float w, float h)
            : base("listbox", parent, x, y, w, h)
        {
            Init("font", 10, 10);
        }



        private void Init(string font, float fontSize, int itemsShowed)
        {
            this.font = font;
            this.fontSize = fontSize;
            this.itemsShowed = itemsShowed;
            // -1 means nothing is selected.
            this.selectedIndex = -1;
            selectedItem = null;
            lastSelectedItem = null;

            // Wheel scrolling is hooked to the Gui only while the list box has focus; LostFocus
            // removes the hook again.
            this.Focus += new Event(ListBox_Focus);
            this.LostFocus += new Event(ListBox_LostFocus);

            InitPanel();
        }

        void ListBox_LostFocus(Gadget source, float x, float y)
        {
            // Removing a freshly created delegate works because delegates with the same target and
            // method compare equal.
            gui.MouseWheelScrolled -= new Gui.MouseWheelEvent(MouseWheelScrolled);
        }

        void ListBox_Focus(Gadget source, float x, float y)
        {
            gui.MouseWheelScrolled+=new Gui.MouseWheelEvent(MouseWheelScrolled);
        }

        public void SetTextStateColors(Color normal, Color hover, Color selected, Color disabled)
        {
            this.textNormal = normal;
            this.textHover = hover;
            this.textSelected = selected;
            this.textDisabled = disabled;
        }

        public Gadget SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                // An item that is not in the list is still stored, while LastIndexOf then yields
                // -1; if the same gadget appears twice, the index is that of its last occurrence.
                selectedItem = value;
                if (multiSelect)
                {
                    // In multi-select mode every earlier selection is cleared first, so this
                    // setter leaves at most one selected item.
                    DeSelectAll();
                }

                if (selectedItem != null)
                {
                    selectedIndex = items.LastIndexOf(selectedItem);
                }
                else
                {
                    selectedIndex = -1;
                }

                // The previous item is restored to its normal look before the new one is
                // highlighted, so reselecting the same item leaves it highlighted.
                if (lastSelectedItem != null)
                {
                    if (multiSelect)
                    {
                        DeSelectItem(lastSelectedItem);
                    }
                    else
                    {
                        DeSelectGadget(lastSelectedItem);
                    }
                }

                if (selectedItem != null)
                {
                    if (multiSelect)
                    {
                        SelectItem(selectedItem);
                    }
                    else
                    {
                        SelectGadget(selectedItem);
                    }
                }

                // Changed fires only when the selection moves to a different item, including moves
                // to or from null.
                if (selectedItem != lastSelectedItem)
                {
                    Interact(GuiState.Changed, 0, 0);
                }
                lastSelectedItem = selectedItem;
            }
        }


        private void SelectGadget(Gadget gadget)
        {
            // AllowImageChange is switched off together with setting MouseDown, and DeSelectGadget
            // switches it back on before restoring Normal, so the two methods stay paired.
            gadget.AllowImageChange = false;
            gadget.SetState(DesignState.MouseDown);
        }

        private void DeSelectGadget(Gadget gadget)
        {
            gadget.AllowImageChange = true;
            gadget.SetState(DesignState.Normal);
        }

        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            set
            {
                selectedIndex = value;
                // Out-of-range values, such as 7 in a five-item list or any negative number, clear
                // the selection and reset the index to -1; valid values go through SelectedItem,
                // which raises Changed and recomputes the index.
                if (selectedIndex >= 0 && selectedIndex < items.Count)
                {
                    SelectedItem = items[selectedIndex];
                }
                else
                {
                    SelectedItem = null;
                    selectedIndex = -1;
                }
            }
        }

        private bool multiSelect;
        private List<Gadget> selectedItems;
        private List<int> selectedIndicies;

        public bool MultiSelect
        {
            get { return multiSelect; }
            set
            {
                // Turning it on starts with empty lists; turning it off sets them to null, so
                // SelectedItems and SelectedIndicies return null, and DeSelectAll, SelectItem and
                // DeSelectItem, which use these lists, belong to multi-select mode only.
                multiSelect = value;
                if (multiSelect)
                {
                    selectedItems = new List<Gadget>();
                    selectedIndicies = new List<int>();
                }
                else
                {
                    selectedItems = null;
                    selectedIndicies = null;
                }
            }
        }

        public List<Gadget> SelectedItems
        {
            get
            {
                return selectedItems;
            }
        }

        public List<int> SelectedIndicies
        {
            get { return selectedIndicies; }
        }

        public int ItemsShowed
        {
            get { return itemsShowed; }
            // Relayout happens immediately whenever the panel exists, regardless of
            // AutoUpdateItems.
            set { itemsShowed = value; if (panel != null) { UpdateItems(); } }
        }

        private void InitPanel()
        {
            panel = new Panel(this, 0, 0, 10, 10, true, false, 14);
            // Panel events reach the list box, and since AutoUpdateChildren is off, UpdateItems
            // and ClearItems call panel.UpdateChildren themselves.
            panel.SendEventsToParent = true;
            panel.AutoUpdateChildren = false;
            PositionPanel();
        }

        private void PositionPanel()
        {
            // The panel always covers the whole list box, so it is repositioned on every Width or
            // Height change.
            panel.X = 0;
            panel.Y = 0;
            panel.Width = Width;
            panel.Height = Height;
        }

        public void ClearItems()
        {
            // Clearing the selection first un-highlights it, and raises Changed if something was
            // selected, while the items still exist.
            this.SelectedIndex = -1;
            foreach (Gadget g in items)
            {
                g.Remove();
            }
            items.Clear();
            // The Shift-range anchor returns to the first row, and the view scrolls back to the
            // top.
            shiftFromIndex = 0;

            panel.UpdateChildren();
            panel.ScrollY = 0;
        }

        public void UpdateItems()
        {
            PositionItems();
            panel.UpdateChildren();
        }

        public void AddItem(Gadget gadget)
        {
            // Reparenting into the panel comes before InitItem, so the item is already a panel
            // child when it is laid out.
            gadget.Parent = this.panel;
            InitItem(gadget);
        }

        public Gadget AddItem(string text, string font, float fontSize)
        {
            Label l = new Label(this.panel, font, fontSize, text, 0, 0);
            l.HAlign = Label.HAlignment.Center;
            l.VAlign = Label.VAlignment.Center;
            // PositionItems overwrites this width, and in fixed-row mode also the text-fitted
            // height.
            l.Width = width;


            l.SetStateColors(textNormal, textHover, textSelected, textDisabled);
            l.Hollow = false;
            l.Enabled = true;

            l.WordWrap = true;
            l.AdjustHeightToTextHeight = true;

            InitItem(l);
            return l;
        }

        public Gadget AddItem(string text, string font, float fontSize, string design)
        {
            // The 10-by-10 size is replaced by PositionItems.
            Button b = new Button(this.panel, 0, 0, 10, 10, text, font, fontSize);
            b.SetDesign(design);

            InitItem(b);
            return b;
        }

        public Gadget AddItem(string text)
        {
            return AddItem(text, Font, FontSize);
        }

        public Gadget AddItem(string text, string design)
        {
            return AddItem(text, Font, FontSize, design);
        }

        public void RemoveItem(Gadget gadget)
        {
            gadget.Click -= new Event(UpdateFromItem);
            // The index is taken before removal so the Shift anchor can be moved when an item
            // above it disappears.
            int removedIndex = items.IndexOf(gadget);
            items.Remove(gadget);
            if (gadget == selectedItem)
            {
                selectedItem = null;
            }
            if (gadget == lastSelectedItem)
            {
                lastSelectedItem = null;
            }
            // Later items shift down by one, so the stored index is recomputed from the remaining
            // selection; removing the selected item clears it without raising Changed.
            selectedIndex = selectedItem != null ? items.LastIndexOf(selectedItem) : -1;
            if (multiSelect)
            {
                selectedItems.Remove(gadget);
                // Multi-select indices are rebuilt from scratch: with B and D selected in A, B, C,
                // D (indices 1 and 3), removing A leaves indices 0 and 2.
                selectedIndicies.Clear();
                foreach (Gadget g in selectedItems)
                {
                    selectedIndicies.Add(items.LastIndexOf(g));
                }
            }
            // Example: with the anchor at 3, removing index 1 moves the anchor to 2; removing the
            // anchor row itself keeps the number, which then points at the following item.
            if (removedIndex >= 0 && removedIndex < shiftFromIndex)
            {
                shiftFromIndex--;
            }
            // An anchor past the end is clamped to the last row, or to 0 for an empty list.
            if (shiftFromIndex >= items.Count)
            {
                shiftFromIndex = Math.Max(items.Count - 1, 0);
            }
            gadget.Remove();
            if (autoUpdateItems)
            {
                UpdateItems();
            }
        }

        public void RemoveItem(int index)
        {
            // Out-of-range indices throw from the List indexer.
            RemoveItem(items[index]);
        }

        private void InitItem(Gadget item)
        {
            item.Click += new Event(UpdateFromItem);
            // Text boxes get no focus hooks, so focusing one never attaches the list's arrow-key
            // handler.
            if (!(item is TextBox))
            {
                item.Focus += new Event(item_Focus);
                item.LostFocus += new Event(item_LostFocus);
            }
            
            item.SendEventsToParent = true;
            item.DblClick += new Event(item_DblClick);

            items.Add(item);
            item.Hollow = false;
            if (autoUpdateItems)
            {
                UpdateItems();
            }
        }

        public bool AutoUpdateItems
        {
            get { return autoUpdateItems; }
            set { autoUpdateItems = value; }
        }

        void item_DblClick(Gadget source, float x, float y)
        {
            if (dblClickedItem != null)
            {
                dblClickedItem(source, x, y);
            }
        }

        void item_LostFocus(Gadget source, float x, float y)
        {
            // The key handler is attached while an item has focus and KeyInput is on; the same
            // check on losing focus removes it.
            if (keyInput)
            {
                gui.KeyDownEvent -= new Gui.KeyEvent(gui_KeyDownEvent);
            }
        }

        void item_Focus(Gadget source, float x, float y)
        {
            if (keyInput)
            {
                gui.KeyDownEvent += new Gui.KeyEvent(gui_KeyDownEvent);
            }
        }

        private void MouseWheelScrolled(int deltaValue, int value)
        {
            // Nothing scrolls when the content fits the visible height; this also keeps the
            // divisor below positive.
            if (panel.DisplayHeight <= panel.Height)
            {
                return;
            }
            
            // One wheel step becomes a fraction of the scrollable range: deltaValue 120 with
            // DisplayHeight 500 and Height 200 gives 24 / 300 = 0.08, so Scroll drops by 0.08 for
            // a positive delta, clamped to 0..1.
            float delta = (float)(deltaValue) * 0.2f;
            float newValue = Scroll - delta / (panel.DisplayHeight - panel.Height);
            if (newValue < 0)
            {
                newValue = 0;
            }
            else if (newValue > 1)
            {
                newValue = 1;
            }
            Scroll = newValue;
        }

        private bool keyInput;

        public bool KeyInput
        {
            get { return keyInput; }
            set { keyInput = value; }
        }

        void gui_KeyDownEvent(Keys key)
        {
            switch(key)
            {
                case Keys.UpArrow:
                    // With nothing selected (-1), Down selects the first item while Up does
                    // nothing; each move goes through SelectedIndex, so Changed fires and the view
                    // follows.
                    if (SelectedIndex > 0)
                    {
                        SelectedIndex--;
                        PositionViewAtSelectedItem();
                    }
                    break;
                case Keys.DownArrow:
                    if (SelectedIndex < items.Count - 1)
                    {
                        SelectedIndex++;
                        PositionViewAtSelectedItem();
                    }
                    break;
            }
        }

        private void PositionViewAtSelectedItem()
        {
            // ScrollY is used here as a 0..1 fraction of the scrollable range DisplayHeight -
            // Height.
            if (selectedItem != null)
            {
                // An item at or above the top of the view is scrolled to the top: item Y 150 with
                // DisplayHeight 500 and panel Height 200 gives 150 / 300 = 0.5.
                if (selectedItem.Y <= panel.DisplayY)
                {
                    panel.ScrollY = selectedItem.Y / (panel.DisplayHeight - panel.Height);
                    if (panel.ScrollY < 0)
                    {
                        panel.ScrollY = 0;
                    }
                }
                else if (selectedItem.Y + selectedItem.Height >= panel.DisplayY + panel.Height)
                {
                    // An item reaching the bottom edge is aligned to the bottom: item Y 400 and
                    // height 50 with panel Height 200 give (450 - 200) / 300 ≈ 0.83.
                    panel.ScrollY = (selectedItem.Y + selectedItem.Height - panel.Height) / (panel.DisplayHeight - panel.Height);
                    if (panel.ScrollY > 1)
                    {
                        panel.ScrollY = 1;
                    }
                }
            }
        }

        public float Scroll
        {
            // Passes straight through to the panel's vertical scroll fraction, with no clamping.
            get { return panel.ScrollY; }
            set { panel.ScrollY = value; }
        }

        private void UpdateFromItem(Gadget source, float x, float y)
        {

            // Single-select goes through SelectedItem, which handles highlighting and raises
            // Changed only on a real change; multi-select below raises Changed on every click.
            if (!multiSelect)
            {
                this.SelectedItem = source;
            }
            else
            {
                // A plain click replaces the selection, Ctrl+click toggles the clicked item, and
                // Shift+click adds a range to what is already selected.
                if (!gui.CtrlPressed && !gui.ShiftPressed)
                {
                    DeSelectAll();
                }
                selectedItem = source;
                selectedIndex = items.LastIndexOf(source);
                if (!gui.ShiftPressed)
                {
                    if (selectedItems.Contains(source))
                    {
                        DeSelectItem(source);
                    }
                    else
                    {
                        SelectItem(source);
                    }
                }
                else
                {
                    // Example: with the anchor at 2, Shift+click on row 5 gives count 3 and start
                    // 2, so rows 2, 3 and 4 are selected and then row 5; SelectItem skips rows
                    // that are already selected.
                    int count = Math.Abs(shiftFromIndex - selectedIndex);
                    int start = shiftFromIndex;
                    if (start > selectedIndex)
                    {
                        start = selectedIndex;
                    }
                    for (int i = start; i < start + count; i++)
                    {
                        SelectItem(items[i]);
                    }
                    SelectItem(source);
                }

                // Shift+clicks keep the anchor, so repeated Shift+clicks extend from the same row;
                // any other click makes the clicked row the new anchor.
                if (!gui.ShiftPressed)
                {
                    shiftFromIndex = selectedIndex;
                }

                Interact(GuiState.Changed, x, y);
            }
            // Clicked items other than text boxes are given focus explicitly.
            if (!(source is TextBox))
            {
                source.InvokeFocus(x,y);
            }
        }

        /// <summary>
        /// Returns every selected gadget to Normal before the lists are emptied; it raises no
        /// Changed event itself.
        /// </summary>
        public void DeSelectAll()
        {
            foreach (Gadget g in selectedItems)
            {
                DeSelectGadget(g);
            }

            selectedItems.Clear();
            selectedIndicies.Clear();
            
        }

        public void DeSelectItem(int index)
        {
            DeSelectItem(items[index]);
        }

        public void DeSelectItem(Gadget gadget)
        {
            
            if (selectedItems.Contains(gadget))
            {
                selectedItems.Remove(gadget);
                // Removes the first stored index equal to the item's current position.
                selectedIndicies.Remove(items.LastIndexOf(gadget));
                DeSelectGadget(gadget);
            }
        }

        public void SelectItem(int index)
        {
            SelectItem(items[index]);
        }

        public void SelectItem(Gadget gadget)
        {
            
            // Already-selected items are skipped, so no gadget or index is listed twice.
            if (!selectedItems.Contains(gadget))
            {
                selectedItems.Add(gadget);
                selectedIndicies.Add(items.LastIndexOf(gadget));
                SelectGadget(gadget);
            }
        }

        private void PositionItems()
        {
            // Fixed rows: each row gets (height - 2 * border) / itemsShowed, so height 210, border
            // 5 and 10 rows give 20 per row; items beyond the visible rows continue below and are
            // reached by scrolling.
            if (itemsShowed > 0)
            {
                float x = panel.BorderSize;
                float y = panel.BorderSize;
                float itemHeight = (height - panel.BorderSize * 2) / itemsShowed;
                float itemWidth = 0;

                // leave room for the scrollbar
                if (items.Count > this.itemsShowed)
                {
                    itemWidth = Width - panel.BorderSize * 2 - panel.ScrollBarSize;
                }
                else
                {
                    
                    itemWidth = Width - panel.BorderSize * 2;
                }
                // set the position and size of the items
                foreach (Gadget g in items)
                {
                    g.X = x;
                    g.Y = y;
                    g.Width = itemWidth;
                    // refresh, in case the width of the item depends on its parent's width
                    g.Refresh();
                    // Height is set after Refresh, so the row height overrides any height the
                    // refresh computed.
                    g.Height = itemHeight;
                    y += itemHeight;
                }
            }
            else // auto size
            {
                // Auto size: a first pass measures every item at the narrower width that leaves
                // room for the scrollbar. The full width is used only if their summed heights fit
                // within Height. A second pass then re-measures the items and stacks them.
                float x = panel.BorderSize;
                float y = panel.BorderSize;
                float totalHeight = 0;

                float itemWidth = Width - panel.BorderSize * 2 - panel.ScrollBarSize;
                foreach (Gadget g in items)
                {
                    g.Width = itemWidth;
                    g.Refresh();
                    totalHeight += g.Height;
                }
                if (totalHeight <= Height)
                {// no scrollbar
                    itemWidth = Width - panel.BorderSize * 2;
                }
                foreach (Gadget g in items)
                {
                    g.Width = itemWidth;
                    g.Refresh();
                    g.X = x;
                    g.Y = y;
                    y+=g.Height;
                }
            }
        }

        internal override int Render(VPositionColorTexture[] vertices, ref Texture useThisTexture, int i)
        {
            // Writes no quads for the list box itself, only for its children, including the panel;
            // index keeps the first slot used, and the return value is the next free slot.
            if (visible)
            {
                index = i;
                foreach (Gadget g in children)
                {
                    i = g.Render(vertices, ref useThisTexture, i);
                }
            }
            return i;
        }

        public float ScrollBarWidth
        {
            get { return panel.ScrollBarSize; }
            // Item widths subtract the scrollbar size, so the items are laid out again at once.
            set { panel.ScrollBarSize = value; UpdateItems(); }
        }

        public override float Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                // Resizes the panel and the items immediately, and also flags one more UpdateItems
                // for the next Refresh.
                base.Width = value;
                PositionPanel();
                PositionItems();
                shouldUpdateDisplay = true;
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
                // Only the panel is resized here; the rows, whose heights derive from Height, are
                // laid out again on the next Refresh when AutoUpdateItems is on.
                base.Height = value;
                PositionPanel();
                shouldUpdateDisplay = true;
                InvokeRefresh();
            }
        }

        internal override void RefreshDesign()
        {
            base.RefreshDesign();
            // The panel is null until Init has built it; it takes the list box's design.
            if (panel != null)
            {
                this.panel.SetDesign(this.DesignString);
            }
        }

        internal override void Refresh()
        {
            base.Refresh();
            // Runs the deferred relayout once per size change.
            if (shouldUpdateDisplay)
            {
                shouldUpdateDisplay = false;
                if (autoUpdateItems)
                {
                    UpdateItems();
                }
            }
        }

        public Panel Panel
        {
            get { return panel; }
            set { panel = value; }
        }

        internal bool IsUsing()
        {
            // In use while the list itself has focus or while the panel reports use.
            return HasFocus || panel.IsUsing();
        }

        /// <summary>
        /// Anchor row for Shift+click ranges in multi-select mode; set by non-Shift clicks and
        /// adjusted by RemoveItem and ClearItems.
        /// </summary>
        private int shiftFromIndex;

		private Event dblClickedItem;

        internal override void Save(System.Xml.XmlTextWriter file)
        {
            file.WriteStartElement("ListBox");
            SaveProperties(file);
            file.WriteStartAttribute("itemsShowed");
            file.WriteString(this.ItemsShowed.ToString(System.Globalization.CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            file.WriteStartAttribute("scrollBarWidth");
            file.WriteString(this.ScrollBarWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            // Items are written inside their own Items element because they live in the panel,
            // which SaveChildren skips.
            if (items.Count > 0)
            {
                file.WriteStartElement("Items");
                foreach (Gadget g in items)
                {
                    // the children of the listbox => the items
                    g.Save(file);
                }
                file.WriteEndElement();
            }

            SaveChildren(file, new Gadget[] { panel });

            file.WriteEndElement();
        }

        internal static ListBox Load(System.Xml.XmlTextReader file, Gui gui, Gadget parent)
        {
            ListBox listBox = null;
            if (parent == null)
            {
                // Only creates a 1-by-1 list at the origin with the default font and row count;
                // attributes are applied by LoadProperties.
                listBox = new ListBox(gui, 0,0,1,1);
            }
            else
            {
                listBox = new ListBox(parent, 0,0,1,1);
            }
            return listBox;
        }

        internal override void LoadProperties(System.Xml.XmlTextReader file)
        {
            base.LoadProperties(file);
            if (file.MoveToAttribute("itemsShowed"))
            {
                // Convert.ToInt32 throws on non-numeric text; setting ItemsShowed lays the items
                // out again immediately.
                ItemsShowed = Convert.ToInt32(file.ReadContentAsString());
            }
            if (file.MoveToAttribute("scrollBarWidth"))
            {
                ScrollBarWidth = float.Parse(file.ReadContentAsString(), System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        internal override void CloneProperties(Gadget source)
        {
            base.CloneProperties(source);

            ListBox sourceListBox = (ListBox)source;
            // Existing items are dropped first; each source item is cloned with the source panel
            // as its parent and then moved into this list's panel by AddItem.
            this.ClearItems();
            foreach (Gadget item in sourceListBox.Items)
            {
                this.AddItem(item.Clone(sourceListBox.panel));
            }
            this.ItemsShowed = sourceListBox.ItemsShowed;
            this.ScrollBarWidth = sourceListBox.ScrollBarWidth;
            // Scroll and selection are restored after the row count and scrollbar width, so they
            // apply to the final layout.
            this.Scroll = sourceListBox.Scroll;
            this.SelectedIndex = sourceListBox.SelectedIndex;
            if (SelectedIndex >= 0 && SelectedIndex < items.Count)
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
            ListBox newListBox;
            if (parent == null)
            {
                newListBox = new ListBox(gui, X, Y, Width, Height);
            }
            else
            {

                newListBox = new ListBox(parent, X, Y, Width, Height);
            }


            newListBox.CloneProperties(this);


            // The panel is skipped because the constructor already built one and CloneProperties
            // copied the items.
            foreach (Gadget child in children)
            {
                if (child != panel)
                {
                    child.Clone(newListBox);
                }
            }
            return newListBox;
        }
    }
}
