using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Globalization;

#pragma warning disable 1591

namespace GameUI
{
    /// <summary>
    /// A command button
    /// </summary>
    public class Button : Gadget
    {
        Label label;
        string text;
        string font;
        float fontSize;

        /// <summary>
        /// Create a new Button
        /// </summary>
        /// <param name="gui">The gui the button will be placed within</param>
        /// <param name="x">The horizontal position of the button</param>
        /// <param name="y">The vertical position of the button</param>
        /// <param name="w">The width of the button</param>
        /// <param name="h">The height of the button</param>
        /// <param name="text">Text on the button</param>
        /// <param name="font">Font to use</param>
        /// <param name="fontsize">The size of the font (1.0f is normal)</param>
        public Button(Gui gui, float x, float y, float w, float h, string text, string font, float fontsize)
            : base("button", gui, x, y, w, h)
        {
            Font = font;
            FontSize = fontsize;
            Text = text;
        }

        /// <summary>
        /// Create a new Button as a child of a gadget
        /// </summary>
        /// <param name="parent">The gadget the button will be a child of</param>
        /// <param name="x">The horizontal position of the button</param>
        /// <param name="y">The vertical position of the button</param>
        /// <param name="w">The width of the button</param>
        /// <param name="h">The height of the button</param>
        /// <param name="text">Text on the button</param>
        /// <param name="font">Font to use</param>
        /// <param name="fontsize">The size of the font (1.0f is normal)</param>
        public Button(Gadget parent, float x, float y, float w, float h, string text, string font, float fontsize)
            : base("button", parent, x, y, w, h)
        {
            Font = font;
            FontSize = fontsize;
            Text = text;

        }

        /// <summary>
        /// Create a new Button
        /// </summary>
        /// <param name="gui">The gui the button will be placed within</param>
        /// <param name="x">The horizontal position of the button</param>
        /// <param name="y">The vertical position of the button</param>
        /// <param name="w">The width of the button</param>
        /// <param name="h">The height of the button</param>
        public Button(Gui gui, float x, float y, float w, float h)
            : this(gui, x, y, w, h, null, null, 1.0f)
        {
            
        }

        /// <summary>
        /// Create a new Button as a child of a gadget
        /// </summary>
        /// <param name="parent">The gadget the button will be a child of</param>
        /// <param name="x">The horizontal position of the button</param>
        /// <param name="y">The vertical position of the button</param>
        /// <param name="w">The width of the button</param>
        /// <param name="h">The height of the button</param>
        public Button(Gadget parent, float x, float y, float w, float h)
            : this(parent, x, y, w, h, null, null, 1.0f)
        {

        }

        /// <summary>
        /// The name of the font
        /// </summary>
        public string Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
                if (label != null)
                {
                    label.Font = font;
                    // Reads the font back from the label so the stored name matches whatever the
                    // label accepted, not only what was requested.
                    font = label.Font;
                }
            }
        }

        /// <summary>
        /// The size of the font (1.0f is normal)
        /// </summary>
        public float FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                fontSize = value;
                if (label != null)
                {
                    label.FontSize = fontSize;
                    // Reads the size back from the label so the stored size matches what the label
                    // actually uses.
                    fontSize = label.FontSize;
                }
            }
        }

        /// <summary>
        /// The text on the button
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                // Text is ignored entirely while no font is set, so the constructors assign Font
                // before Text. Setting Text first would drop the initial text.
                if (font != null)
                {

                    // An empty or null value removes the label, so the button then draws no text
                    // and Label returns null.
                    if (value == null || value == "")
                    {
                        if (label != null)
                        {
                            label.Remove();
                            label = null;
                        }
                    }

                    text = value;

                    // A null value passes this test, so text becomes null with no label rather
                    // than an empty label.
                    if (text != "")
                    {
                        if (label == null)
                        {
                            // The label is anchored at the button's centre with zero size and
                            // centred alignment, so the text stays centred whatever its length.
                            label = new Label(this, Font, FontSize, text, width / 2.0f, height / 2.0f);
                            label.HAlign = Label.HAlignment.Center;
                            label.VAlign = Label.VAlignment.Center;
                            label.Width = 0.0f;
                            label.Height = 0.0f;
                            // Moved behind the button's other children, so child gadgets added
                            // later draw over the text.
                            label.ToBack();
                        }
                        else
                        {
                            label.Text = text;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the label centred after the button is resized or moved.
        /// </summary>
        internal override void Refresh()
        {
            base.Refresh();
            if (label != null)
            {
                label.X = width / 2.0f;
                label.Y = height / 2.0f;
            }
        }

        /// <summary>
        /// The label for this button
        /// </summary>
        public Label Label
        {
            get
            {
                return label;
            }
        }

        #region Xml

        internal override void Save(XmlTextWriter file)
        {
            file.WriteStartElement("Button");
            SaveProperties(file);

            file.WriteStartAttribute("font");
            file.WriteString(font);
            file.WriteEndAttribute();

            file.WriteStartAttribute("fontSize");
            file.WriteString(fontSize.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("text");
            file.WriteString(text);
            file.WriteEndAttribute();


            // The label is passed to SaveChildren, and Text recreates it on load from the "text"
            // attribute.
            SaveChildren(file, new Gadget[] { label });

            file.WriteEndElement();
        }

        /// <summary>
        /// Creates a placeholder 1x1 button with no text; LoadProperties then fills in position,
        /// font and text.
        /// </summary>
        internal static Button Load(XmlTextReader file, Gui gui, Gadget parent)
        {
            Button g = null;
            if (parent == null)
                g = new Button(gui, 0, 0, 1.0f, 1.0f);
            else
                g = new Button(parent, 0, 0, 1.0f, 1.0f);
            return g;
        }

        internal override void LoadProperties(XmlTextReader file)
        {
            base.LoadProperties(file);

            // Font is applied before Text, because Text does nothing while font is null.
            if (file.MoveToAttribute("font")) Font = file.ReadContentAsString();
            if (file.MoveToAttribute("fontSize")) FontSize = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            if (file.MoveToAttribute("text")) Text = file.ReadContentAsString();

        }
        #endregion
              

        /// <summary>
        /// Text is set before Font here, so on a button whose font is still null the text is not
        /// copied. Clone avoids this by passing the font to the constructor.
        /// </summary>
        internal override void CloneProperties(Gadget source)
        {
            base.CloneProperties(source);
            Button button = (Button)source;
            Text = button.Text;
            Font = button.Font;
            FontSize = button.FontSize;
            // Only the label colour is copied, since the label itself is rebuilt from Text rather
            // than cloned.
            if (source is Button && label != null && (source as Button).Label != null)
            {
                label.Color = (source as Button).label.Color;
            }
            
        }

        internal override Gadget Clone(Gadget parent)
        {
            Button clone;
            if (parent == null)
                clone = new Button(gui, X, Y, Width, Height, Text, Font, FontSize);
            else
                clone = new Button(parent, X, Y, Width, Height, Text, Font, FontSize);

            clone.CloneProperties(this);

            foreach (Gadget child in children)
            {
                // The label is skipped because the cloned button already made its own label from
                // Text. Cloning it as well would give two labels.
                if (child != label)
                    child.Clone(clone);
            }

            return clone;
        }
    }
}
