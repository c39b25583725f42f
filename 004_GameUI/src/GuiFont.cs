namespace GameUI
{
	/// <summary>
	/// A bitmap font of the design: one glyph per character code 0..255, on a texture of the
	/// design. The metrics are in line units (LineHeight is about 1), so a Label's FontSize is
	/// the height of a line in gui units.
	/// </summary>
	public class GuiFont
	{
		Character[] characters = new Character[256];
		float lineHeight;
		float space;
		GuiDesignElement element;

		public GuiFont()
		{
			for (int i = 0; i < characters.Length; i++)
			{
				characters[i] = new Character();
			}
		}

		/// <summary>
		/// The glyphs by character code. A code the font lacks has a null Element.
		/// </summary>
		public Character[] Characters
		{
			get { return characters; }
		}

		public float LineHeight
		{
			get { return lineHeight; }
			set { lineHeight = value; }
		}

		/// <summary>
		/// The advance of a space.
		/// </summary>
		public float Space
		{
			get { return space; }
			set { space = value; }
		}

		/// <summary>
		/// An element on the font's texture; its Texture is what the text is drawn with.
		/// </summary>
		public GuiDesignElement Element
		{
			get { return element; }
			set { element = value; }
		}
	}

	/// <summary>
	/// One glyph of a GuiFont: where it sits on the texture (Element) and how it is placed.
	/// </summary>
	public class Character
	{
		GuiDesignElement element;
		float width, height, xOffset, yOffset, xAdvance;

		public GuiDesignElement Element
		{
			get { return element; }
			set { element = value; }
		}
		public float Width
		{
			get { return width; }
			set { width = value; }
		}
		public float Height
		{
			get { return height; }
			set { height = value; }
		}
		public float XOffset
		{
			get { return xOffset; }
			set { xOffset = value; }
		}
		public float YOffset
		{
			get { return yOffset; }
			set { yOffset = value; }
		}
		public float XAdvance
		{
			get { return xAdvance; }
			set { xAdvance = value; }
		}
	}
}
