using System.Xml;
using Microsoft.DirectX.Direct3D;

namespace GameUI
{
    /// <summary>
    /// Creates an image gadget. Has support for no texture image.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This object will put an image in the GUI, based on its
    /// design string, a design object or a texture.
    /// </para>
    /// </remarks>
    public class Image : Gadget
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="gui">
        /// The parent GUI
        /// </param>
        /// <param name="x">
        /// X position (between 0.0f and 1.0f)
        /// </param>
        /// <param name="y">
        /// Y position (between 0.0f and 1.0f)
        /// </param>
        /// <param name="w">
        /// Width (between 0.0f and 1.0f)
        /// </param>
        /// <param name="h">
        /// Height (between 0.0f and 1.0f)
        /// </param>
        /// <param name="design">
        /// design string
        /// </param>
        public Image(Gui gui, float x, float y, float w, float h, string design)
            : base(design, gui, x, y, w, h)
        {
            Init();
            Enabled = false;
        }
        ///<overloads>
        ///<summary>
        ///Initializiation
        ///</summary>        
        ///</overloads>
        public Image(Gui gui, float x, float y, float w, float h, GuiDesign guiDesign) : base("", gui, x, y, w, h)
        {
            Init();
            Design = guiDesign;
        }
        public Image(Gadget parent, float x, float y, float w, float h, string design)
            : base(design, parent, x, y, w, h)
        {
            Init();
            Enabled = false;
        }
        public Image(Gadget parent, float x, float y, float w, float h, GuiDesign guiDesign) : base("", parent, x, y, w, h)
        {
            Init();
            Design = guiDesign;
        }

        ///<overloads>
        ///<summary>
        ///Initializiation without texture object generator
        ///</summary>
        ///<remarks>
        ///This version of the function will skip on assigning a texture object. Useful
        ///if you already have a texture object and don't need a generator.
        ///</remarks>
        ///</overloads>
        ///<param name="texture">
        ///%Texture reference directly to a gui gadget.
        ///</param>
        public Image(Gui gui, float x, float y, float w, float h, Microsoft.DirectX.Direct3D.Texture texture)
            : base("", gui, x, y, w, h)
        {
            Init();
            // Uses the texture directly as the design, with no design string behind it.
            SetDesign(texture);
        }
        public Image(Gadget parent, float x, float y, float w, float h, Microsoft.DirectX.Direct3D.Texture texture)
            :base("", parent, x, y, w, h)
        {
            Init();
            SetDesign(texture);
        }
        private void Init()
        {
            Enabled = false;
            Hollow = true;
        }

        #region (De)Serialization
        internal override void Save(XmlTextWriter file)
        {
            file.WriteStartElement("Image");
            SaveProperties(file);
            SaveChildren(file, null);
            file.WriteEndElement();
        }
        internal static Image Load(XmlTextReader file, Gui gui, Gadget parent)
        {
            Image result = null;
            if (parent == null)
            {
                // Default size is the whole parent (1 x 1). Saved properties are applied
                // afterwards by LoadProperties.
                result = new Image(gui, 0, 0, 1, 1, "");
            }
            else
            {
                result = new Image(parent, 0, 0, 1, 1, "");
            }
            return result;
        }

        internal override void LoadProperties(XmlTextReader file)
        {
            base.LoadProperties(file);
        }
        internal override void CloneProperties(Gadget source)
        {
            base.CloneProperties(source);
        }

        internal override Gadget Clone(Gadget parent)
        {
            Image i;
            if (parent == null)
            {
                // The clone passes the source's Design object and not a string, so it takes the
                // GuiDesign constructor path.
                i = new Image(gui, X, Y, Width, Height, Design);
            }
            else
            {
                i = new Image(parent, X, Y, Width, Height, Design);
            }
            i.CloneProperties(this);
            foreach (Gadget child in children)
            {
                child.Clone(i);
            }
            return i;
        }
        #endregion
    }
}
