using System.Collections.Generic;
using Direct3D = Microsoft.DirectX.Direct3D;

namespace GameUI
{
	/// <summary>
	/// A list of designs that can be applied to a gui.
	/// This design can be loaded instead of creating one in the program,
	/// so you won't have to recompile the human interface in every change.
	/// </summary>
	public class GuiDesign
	{
		GuiDesignPiece design;
		Dictionary<string, GuiDesignPiece> guiDesignPieces;
		Dictionary<string, GuiFont> fonts;
		string filePath;
		//save some stuff from memory here
		//in the event that the gui is destroyed...
		//these textures and font would otherwise be destroyed
		List<Direct3D.Texture> textures = new List<Microsoft.DirectX.Direct3D.Texture>();
		/// <summary>
		/// Keeps the textures referenced so they outlive a gui that is destroyed.
		/// </summary>
		public List<Direct3D.Texture> Textures
		{
			get { return textures; }
			set { textures = value; }
		}

		internal GuiDesignPiece DesignPiece
		{
			get { return design; }
			set { design = value; }
		}
		internal Dictionary<string, GuiDesignPiece> GuiDesignPieces
		{
			get { return guiDesignPieces; }
			set { guiDesignPieces = value; }
		}
		public Dictionary<string, GuiFont> Fonts
		{
			get { return fonts; }
			set { fonts = value; }
		}
		internal GuiDesign() { }
		internal GuiDesign(Dictionary<string, GuiDesignPiece> guiDesignPieces, Dictionary<string, GuiFont> fonts)
		{
			this.guiDesignPieces = guiDesignPieces;
			this.fonts = fonts;
		}
		internal void AddTexture(Direct3D.Texture texture)
		{
			textures.Add(texture);
		}
		/// <summary>
		/// The design contains the name of the design elements used for this component.
		/// </summary>
		public List<string> Names
		{
			get
			{
				List<string> names = new List<string>();
				// Throws on a design built from a single texture, because guiDesignPieces is null
				// there.
				foreach (GuiDesignPiece piece in guiDesignPieces.Values)
				{
					names.Add(piece.Name);
				}
				return names;
			}
		}
		/// <summary>
		/// This is how this file refers to these design pieces
		/// </summary>
		public List<string> DesignFileNames
		{
			get
			{
				List<string> names = new List<string>();
				foreach (GuiDesignPiece piece in guiDesignPieces.Values)
				{
					// Only the Normal state is listed, one entry per piece.
					GuiDesignElement element = piece.GetDesignElement(Gadget.DesignState.Normal);
					names.Add(element.fullFileString);
				}
				return names;
			}
		}
		public string FilePath
		{
			get { return filePath; }
			set { filePath = value; }
		}
		
		/// <summary>
		/// If you just have a texture, this will convert it into a design
		/// so you can apply it to whatever.
		/// </summary>
		/// <param name="texture"></param>
		public GuiDesign(Direct3D.Texture texture)
		{
			// Without pieces, gadgets that look up named pieces find none. Code that reads
			// GuiDesignPieces directly without a null check will throw.
			this.guiDesignPieces = null;
			this.fonts = null;
			AddTexture(texture);
			GuiDesignElement element = new GuiDesignElement();
			element.x = 0;
			element.y = 0;
			// Covers the whole texture in 0..1 UV space.
			element.w = 1;
			element.h = 1;
			element.name = "";
			element.Texture = texture;
			// The same element serves all four slots of the piece, so every state looks the same.
			design = new GuiDesignPiece(element, element, element, element);
		}
	}
}
