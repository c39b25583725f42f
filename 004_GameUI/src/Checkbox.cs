/*
 * Implements a two-state toggle gadget that shows one design name per state and flips its state on
 * every Released event. The Checked setter is the only place the state field changes. It raises a
 * Changed interaction only when the value differs, and then re-applies the matching design. The
 * design names default to the gadget's design string plus "_unchecked" or "_checked". Save writes
 * the state as a "checked" attribute, LoadProperties reads it back, and Clone with CloneProperties
 * copies the state, the design names and the child gadgets.
 */
using System;

namespace GameUI
{
    public class CheckBox : Gadget
    {
        private bool isChecked;
        private string unCheckedDesign;
        private string checkedDesign;

        public bool Checked
        {
            get
            {
                return isChecked;
            }
            set
            {
                // Holds the previous value so the comparison below can tell whether anything
                // changed; assigning the current value again raises no event and leaves the design
                // alone.
                bool changed = isChecked;
                isChecked = value;
                if (isChecked != changed)
                {
                    // Listeners of Changed run before the design switch, so they see the new
                    // Checked value while the old design is still set.
                    Interact(GuiState.Changed, 0, 0);
                    UpdateCheckBox();
                }
            }
        }

        
        

        private void Init(bool check)
        {
            this.unCheckedDesign = DesignString + "_unchecked";
            this.checkedDesign = DesignString + "_checked";
            // Called explicitly because the Checked setter skips UpdateCheckBox when the value
            // does not change; with check false the field is already false, so without this call
            // no design would be applied.
            this.Checked = check;
            UpdateCheckBox();
            // A release toggles the state through the Checked setter, so each click raises
            // Changed.
            Released += new Event(CheckBox_Released);
        }

        public CheckBox(Gui gui, float x, float y, float w, float h)
            : base("checkbox", gui, x, y, w, h)
        {
            Init(false);
        }

        public CheckBox(Gadget parent, float x, float y, float w, float h)
            : base("checkbox", parent, x, y, w, h)
        {
            Init(false);
        }

        public CheckBox(Gui gui, float x, float y, float w, float h, bool isChecked)
            : base("checkbox", gui, x, y, w, h)
        {
            Init(isChecked);
        }

        public CheckBox(Gadget parent, float x, float y, float w, float h, bool isChecked)
            : base("checkbox", parent, x, y, w, h)
        {
            Init(isChecked);
        }

        public string UnCheckedDesign
        {
            get { return unCheckedDesign; }
            set { unCheckedDesign = value; UpdateCheckBox(); }
        }

        public string CheckedDesign
        {
            get { return checkedDesign; }
            set { checkedDesign = value; UpdateCheckBox(); }
        }

        private void UpdateCheckBox()
        {
            if (isChecked)
            {
                this.SetDesign(this.checkedDesign);
            }
            else
            {
                this.SetDesign(this.unCheckedDesign);
            }
        }

        void CheckBox_Released(Gadget source, float x, float y)
        {
            this.Checked = !this.Checked;
        }

        internal override void Save(System.Xml.XmlTextWriter file)
        {
            file.WriteStartElement("CheckBox");
            SaveProperties(file);
            file.WriteStartAttribute("checked");
            // A bool formats as "True" or "False"; LoadProperties lowercases before comparing, so
            // the value round-trips.
            file.WriteString(isChecked.ToString(System.Globalization.CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            SaveChildren(file, null);

            file.WriteEndElement();
        }

        internal static CheckBox Load(System.Xml.XmlTextReader file, Gui gui, Gadget parent)
        {
            CheckBox cb = null;
            if (parent == null)
            {
                // Only creates a 1-by-1 check box at the origin; nothing is read from the file
                // here.
                cb = new CheckBox(gui, 0, 0, 1, 1);
            }
            else
            {
                cb = new CheckBox(parent, 0, 0, 1, 1);
            }
            return cb;
        }

        internal override void LoadProperties(System.Xml.XmlTextReader file)
        {
            base.LoadProperties(file);
            if (file.MoveToAttribute("checked"))
            {
                // Any text other than "false" in any letter case, such as "1" or "yes", checks the
                // box.
                if (file.ReadContentAsString().ToLower() == "false")
                {
                    Checked = false;
                }
                else
                {
                    Checked = true;
                }
            }
        }

        internal override void CloneProperties(Gadget source)
        {
            base.CloneProperties(source);

            CheckBox sourceCheckBox = (CheckBox)source;

            this.Checked = sourceCheckBox.Checked;
            this.UnCheckedDesign = sourceCheckBox.UnCheckedDesign;
            // The design setters each re-run UpdateCheckBox, so the copy shows the source's design
            // name for its current state.
            this.CheckedDesign = sourceCheckBox.CheckedDesign;
        }

		internal override Gadget Clone(Gadget parent)
        {
            CheckBox newCheckBox;
            if (parent == null)
            {
                newCheckBox = new CheckBox(gui, X, Y, Width, Height, Checked);
            }
            else
            {

                newCheckBox = new CheckBox(parent, X, Y, Width, Height, Checked);
            }


            newCheckBox.CloneProperties(this);


            foreach (Gadget child in children)
            {
                child.Clone(newCheckBox);
            }

            return newCheckBox;
        }
    }
}
