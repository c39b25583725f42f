/*
 * A container gadget with no drawing of its own, used to group other gadgets into layers. It is
 * created at 1 by 1. Render emits only its children's vertices, and Clone copies every child.
 */
using System.Xml;

namespace GameUI
{
    //Layer is just an empty gadget that is used only for creating sort of a layered setup
    public class Layer : Gadget
    {
        public Layer(Gui gui)
			:
			base("layer", gui, 0, 0, 1, 1)
		{            
        }
        public Layer(Gadget parent)
			:
			base("layer", parent, 0, 0, 1, 1)
		{            
        }

        internal override int Render(VPositionColorTexture[] vertices, ref Microsoft.DirectX.Direct3D.Texture useThisTexture,
            int i)
        {
            if (visible)
            {
                // Records where this layer's vertices begin. No vertices are added for the layer
                // itself, so this is also where its first child begins.
                index = i;

                //Render all children
                foreach (Gadget child in children)
                {
                    // Each child returns the next free vertex slot, which is passed on to the next
                    // child. An invisible layer returns i unchanged, hiding all of its children.
                    i = child.Render(vertices, ref useThisTexture, i);
                }
            }
            return i;
        }

		internal override void Save(XmlTextWriter file)
		{
			file.WriteStartElement("Layer");
			SaveProperties(file);

			SaveChildren(file, null);
			file.WriteEndElement();
		}
		internal static Layer Load(XmlTextReader file, Gui gui, Gadget parent)
		{
			Layer layer = null;
			if (parent == null)
			{
				layer = new Layer(gui);
			}
			else
			{
				layer = new Layer(parent);
			}
			return layer;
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
			Layer clone;
			if (parent == null)
			{
				clone = new Layer(gui);
			}
			else
			{
				clone = new Layer(parent);
			}
			clone.CloneProperties(this);

			foreach (Gadget child in children)
			{
                // A layer has no built-in parts, so every child is cloned.
                child.Clone(clone);
			}

			return clone;
		}

	}
}
