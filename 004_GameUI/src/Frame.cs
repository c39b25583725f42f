/*
 * Draws a nine-slice frame: a corner piece at each of the four corners, edge strips stretched
 * between the corners, and an optional center background. RefreshDesign looks up the nine pieces
 * by suffix and caches them in elements. Render then writes their quads into the shared vertex
 * buffer, opening a new draw call whenever the texture changes, before rendering the children.
 * Save, LoadProperties and CloneProperties carry the border size, background margin and background
 * flag across XML and copies.
 */
using System;
using Direct3D = Microsoft.DirectX.Direct3D;
using System.Xml;
using System.Globalization;

namespace GameUI
{
	public class Frame : Gadget
	{
		/// <summary>
		/// Size of each corner square and thickness of each edge strip. The edge strips span the
		/// width or height minus twice this value.
		/// </summary>
		float borderSize;
		/// <summary>
		/// Inset of the background quad from all four sides, so the background can sit partly under
		/// the border pieces.
		/// </summary>
		float backgroundMargin;
		/// <summary>
		/// RefreshDesign overwrites this flag from whether a background piece exists in the design.
		/// A value set before a design refresh does not survive it.
		/// </summary>
		bool hasBackground;

		public float BorderSize { get { return borderSize; } set { borderSize = value; } }
		public float BackgroundMargin { get { return backgroundMargin; } set { backgroundMargin = value; } }
		public bool HasBackground { get { return hasBackground; } set { hasBackground = value; } }
		
		public Frame(Gui gui, float x, float y, float width, float height)
			: base("frame", gui, x, y, width, height)
		{
			Init();
		}
		public Frame(Gadget parent, float x, float y, float width, float height)
			: base("frame", parent, x, y, width, height)
		{
			Init();
		}
		void Init()
		{
			BorderSize = 10;
			BackgroundMargin = 10;
			hasBackground = true;
		}

		/// <summary>
		/// Cached pieces in row order: 0-2 top-left, top and top-right; 3-5 left, background and
		/// right; 6-8 bottom-left, bottom and bottom-right. A null entry means that piece is
		/// skipped when drawing.
		/// </summary>
		GuiDesignElement[] elements = new GuiDesignElement[9];
		/// <summary>
		/// Each slot is cleared, then refilled only if the design has a piece named DesignString
		/// plus that slot's suffix. When GuiDesignPieces is null, the array keeps whatever it held
		/// before.
		/// </summary>
		internal override void RefreshDesign()
		{
			string[] names = { "_topleft", "_top", "_topright", "_left", "_background", "_right", "_bottomleft", "_bottom", "_bottomright" };
			if (design.GuiDesignPieces != null)
			{
				for (int i = 0; i < 9; i++)
				{
					elements[i] = null;
					if (design.GuiDesignPieces.ContainsKey(this.DesignString + names[i]))
					{
						GuiDesignPiece piece = design.GuiDesignPieces[this.DesignString + names[i]];
						elements[i] = piece.GetDesignElement(DesignState.Normal);
						// Every found piece overwrites these inherited fields, so they end up
						// holding the last piece found in slot order. Render draws nothing of the
						// frame itself unless element is non-null.
						this.element = elements[i];
						designPiece = piece;
					}
				}
			}
			if (elements[4] == null)
			{
				hasBackground = false;
			}
			else
			{
				hasBackground = true;
			}
		}
		/// <summary>
		/// The background is drawn first so the border pieces overlay it. Corners, then edges and
		/// the bottom row follow. Before each piece, a texture different from the current one
		/// registers a draw call at the current vertex index, so same-texture pieces share one
		/// call.
		/// </summary>
		internal override int Render(VPositionColorTexture[] vertices, ref Direct3D.Texture useThisTexture, int i)
		{
			if (visible)
			{
				// When fewer than 36 vertex slots remain, the index is returned unchanged, so
				// neither this frame nor its children are drawn.
				if (i >= vertices.Length - 36){ return i;}
				if (!hollow)
				{
					GUI.AddToUpdateList(this);
				}
				this.index = i;
				if (element != null)
				{
					if (useThisTexture != element.Texture)
					{
						useThisTexture = element.Texture;
						gui.AddDrawCall(this.index, element.Texture);
					}
					// Example: with width 200 and borderSize 10, the top and bottom strips start
					// 10 in from the left and are 180 wide.
					float centerWidth = width - borderSize * 2;
					float centerHeight = height - borderSize * 2;
					float backOffsetX;
					float backOffsetY;
					if (hasBackground && elements[4] != null)
					{
						if (useThisTexture != elements[4].Texture)
						{
							useThisTexture = elements[4].Texture;
							gui.AddDrawCall(i, elements[4].Texture);
						}
						// The background region's size divided by texelWidth and by the input
						// scale gives the last two size arguments passed to DrawQuad.
						backOffsetX = (elements[4].w / elements[4].texelWidth) / gui.InputScales[0];
						backOffsetY = (elements[4].h / elements[4].texelHeight) / gui.InputScales[1];
						i = gui.DrawQuad(elements[4], vertices, i, this.GlobalX + backgroundMargin, this.GlobalY + backgroundMargin,
							width - backgroundMargin * 2, height - backgroundMargin * 2, backOffsetX, backOffsetY, this.color);
					}
					if (elements[0] != null)
					{
						if (useThisTexture != elements[0].Texture)
						{
							useThisTexture = elements[0].Texture;
							gui.AddDrawCall(i, elements[0].Texture);
						}
						// Corner pieces use borderSize for both their quad size and the two size
						// arguments.
						i = gui.DrawQuad(elements[0], vertices, i, this.GlobalX, this.GlobalY, borderSize, borderSize, borderSize, borderSize, this.color);
					}
					if (elements[1] != null)
					{
						if (useThisTexture != elements[1].Texture)
						{
							useThisTexture = elements[1].Texture;
							gui.AddDrawCall(i, elements[1].Texture);
						}
						// The edge's width-to-height ratio scales its size argument. Example: w
						// 0.25, h 0.125, texelWidth 1/256 and InputScales[0] 1 give 64 times 2,
						// which is 128.
						float side = (elements[1].w / elements[1].h);
						i = gui.DrawQuad(elements[1], vertices, i, this.GlobalX + borderSize, this.GlobalY, centerWidth, borderSize,
							((elements[1].w / elements[1].texelWidth) / gui.InputScales[0]) * side, borderSize, this.color);
					}
					if (elements[2] != null)
					{
						if (useThisTexture != elements[2].Texture)
						{
							useThisTexture = elements[2].Texture;
							gui.AddDrawCall(i, elements[2].Texture);
						}
						i = gui.DrawQuad(elements[2], vertices, i, this.GlobalX + width - borderSize, this.GlobalY, borderSize, borderSize, borderSize, borderSize, this.color);
					}
					if (elements[3] != null)
					{
						if (useThisTexture != elements[3].Texture)
						{
							useThisTexture = elements[3].Texture;
							gui.AddDrawCall(i, elements[3].Texture);
						}
						// Side strips use the height-to-width ratio and texelHeight in the same
						// way, along the vertical axis.
						float tall = (elements[3].h / elements[3].w);
						i = gui.DrawQuad(elements[3], vertices, i, this.GlobalX, this.GlobalY + borderSize, borderSize, centerHeight,
							borderSize, ((elements[3].h / elements[3].texelHeight) / gui.InputScales[1]) * tall, this.color);
					}
					if (elements[5] != null)
					{
						if (useThisTexture != elements[5].Texture)
						{
							useThisTexture = elements[5].Texture;
							gui.AddDrawCall(i, elements[5].Texture);
						}
						float tall = (elements[5].h / elements[5].w);
						i = gui.DrawQuad(elements[5], vertices, i, this.GlobalX + width - borderSize, this.GlobalY + borderSize,
							borderSize, centerHeight, borderSize, ((elements[5].h / elements[5].texelHeight) / gui.InputScales[1]) * tall, this.color);
					}
					// The top edge of the bottom row, shared by its three pieces.
					float bottom = this.GlobalY + height - borderSize;
					if (elements[6] != null)
					{
						if (useThisTexture != elements[6].Texture)
						{
							useThisTexture = elements[6].Texture;
							gui.AddDrawCall(i, elements[6].Texture);
						}
						i = gui.DrawQuad(elements[6], vertices, i, this.GlobalX, bottom, borderSize, borderSize, borderSize, borderSize, this.color);
					}
					if (elements[7] != null)
					{
						if (useThisTexture != elements[7].Texture)
						{
							useThisTexture = elements[7].Texture;
							gui.AddDrawCall(i, elements[7].Texture);
						}
						float side = (elements[7].w / elements[7].h);
						i = gui.DrawQuad(elements[7], vertices, i, this.GlobalX + borderSize, bottom, centerWidth, borderSize,
							((elements[7].w / elements[7].texelWidth) / gui.InputScales[0]) * side, borderSize, this.color);
					}
					if (elements[8] != null)
					{
						if (useThisTexture != elements[8].Texture)
						{
							useThisTexture = elements[8].Texture;
							gui.AddDrawCall(i, elements[8].Texture);
						}
						i = gui.DrawQuad(elements[8], vertices, i, this.GlobalX + width - borderSize, bottom, borderSize, borderSize, borderSize, borderSize, this.color);
					}
				}
				// Children render after the frame's own quads and continue from the returned
				// index, so they draw on top of it.
				foreach (Gadget child in children)
				{
					i = child.Render(vertices, ref useThisTexture, i);
				}
			}
			return i;
		}
		/// <summary>
		/// The three frame attributes go after SaveProperties and before SaveChildren, because XML
		/// attributes must be written before any child element.
		/// </summary>
		internal override void Save(XmlTextWriter file)
		{
			file.WriteStartElement("Frame");
			SaveProperties(file);
			file.WriteStartAttribute("borderSize");
			file.WriteString(BorderSize.ToString(CultureInfo.InvariantCulture));
			file.WriteEndAttribute();
			file.WriteStartAttribute("backgroundMargin");
			file.WriteString(BackgroundMargin.ToString(CultureInfo.InvariantCulture));
			file.WriteEndAttribute();
			file.WriteStartAttribute("hasBackground");
			// bool.ToString writes "True" or "False". LoadProperties compares in lower case.
			file.WriteString(HasBackground.ToString(CultureInfo.InvariantCulture));
			file.WriteEndAttribute();
			SaveChildren(file, null);
			file.WriteEndElement();
		}
		/// <summary>
		/// Only builds a 1 by 1 frame at the origin, under parent if one is given and at the top of
		/// gui otherwise. The reader is not used here.
		/// </summary>
		internal static Frame Load(XmlTextReader file, Gui gui, Gadget parent)
		{
			Frame gadget = null;
			if (parent == null)
			{
				gadget = new Frame(gui, 0, 0, 1, 1);
			}
			else
			{
				gadget = new Frame(parent, 0, 0, 1, 1);
			}
			return gadget;
		}
		internal override void LoadProperties(XmlTextReader file)
		{
			base.LoadProperties(file);
			if (file.MoveToAttribute("borderSize"))
			{
				BorderSize = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
			}
			if (file.MoveToAttribute("backgroundMargin"))
			{
				BackgroundMargin = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
			}
			if (file.MoveToAttribute("hasBackground"))
			{
				// Only a case-insensitive "false" clears the flag; any other text sets it.
				if (file.ReadContentAsString().ToLower() == "false")
				{
					this.HasBackground = false;
				}
				else
				{
					this.HasBackground = true;
				}
			}
		}
		internal override void CloneProperties(Gadget source)
		{
			base.CloneProperties(source);
			// source must be a Frame, or the cast throws InvalidCastException.
			Frame sourceFrame = (Frame)source;
			BorderSize = sourceFrame.BorderSize;
			BackgroundMargin = sourceFrame.BackgroundMargin;
			HasBackground = sourceFrame.HasBackground;
		}
		/// <summary>
		/// Children are cloned recursively with the new frame as their parent.
		/// </summary>
		internal override Gadget Clone(Gadget parent)
		{
			Frame clone;
			if (parent == null)
			{
				clone = new Frame(gui, X, Y, Width, Height);
			}
			else
			{
				clone = new Frame(parent, X, Y, Width, Height);
			}
			clone.CloneProperties(this);
			foreach (Gadget child in children)
			{
				child.Clone(clone);
			}
			return clone;
		}
	}
}
