using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Microsoft.DirectX.Direct3D;

namespace GameUI.GuiDesigner
{
	/// <summary>
	/// Reads a stored gui design (skin) from a folder: the file GuiDesign.xml there names the
	/// textures (image files in the same folder), the design pieces and the fonts.
	/// <code>
	/// &lt;GuiDesign&gt;
	///    &lt;Texture file="gui.png"/&gt;                       (Textures[0], Textures[1], ... in order)
	///    &lt;Piece name="button"&gt;                          (up to 4 elements: normal, over, down,
	///       &lt;Element texture="0" x="0" y="0" w="64" h="32"/&gt;   disabled; a missing state uses normal)
	///       &lt;Element texture="0" x="64" y="0" w="64" h="32"/&gt;
	///    &lt;/Piece&gt;
	///    &lt;Font name="verdanaBold" texture="0" lineHeight="16" space="4"&gt;
	///       &lt;Char code="65" x="0" y="64" w="9" h="12" xOffset="0" yOffset="2" xAdvance="10"/&gt;
	///    &lt;/Font&gt;
	/// &lt;/GuiDesign&gt;
	/// </code>
	/// Rectangles are in pixels of the image. Font metrics are in pixels too and are divided by
	/// lineHeight, so a font's line is 1 unit high and a Label's FontSize is its line height.
	/// Piece and font names are matched without regard to case.
	/// </summary>
	public static class GuiDesignStored
	{
		const string DesignFileName = "GuiDesign.xml";

		public static GuiDesign RestoreGuiDesign(string folder, Device device)
		{
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			document.Load(folder + DesignFileName);

			List<Texture> textures = new List<Texture>();
			List<string> textureFiles = new List<string>();
			List<ImageInformation> images = new List<ImageInformation>();
			foreach (XmlElement node in document.DocumentElement.SelectNodes("Texture"))
			{
				string file = node.GetAttribute("file");
				textures.Add(TextureLoader.FromFile(device, folder + file));
				textureFiles.Add(file);
				images.Add(TextureLoader.ImageInformationFromFile(folder + file));
			}

			Dictionary<string, GuiDesignPiece> pieces = new Dictionary<string, GuiDesignPiece>(StringComparer.OrdinalIgnoreCase);
			foreach (XmlElement node in document.DocumentElement.SelectNodes("Piece"))
			{
				GuiDesignElement[] states = new GuiDesignElement[4];
				int count = 0;
				foreach (XmlElement elementNode in node.SelectNodes("Element"))
				{
					if (count < 4)
					{
						states[count++] = ReadElement(elementNode, node.GetAttribute("name"), Int(elementNode, "texture"), textures, textureFiles, images);
					}
				}
				for (int i = 1; i < 4; i++)
				{
					if (states[i] == null) states[i] = states[0];
				}
				GuiDesignPiece piece = new GuiDesignPiece(states[0], states[1], states[2], states[3]);
				piece.Name = node.GetAttribute("name");
				pieces[piece.Name] = piece;
			}

			Dictionary<string, GuiFont> fonts = new Dictionary<string, GuiFont>(StringComparer.OrdinalIgnoreCase);
			foreach (XmlElement node in document.DocumentElement.SelectNodes("Font"))
			{
				string name = node.GetAttribute("name");
				int textureIndex = Int(node, "texture");
				float lineHeight = Float(node, "lineHeight");
				GuiFont font = new GuiFont();
				font.LineHeight = 1.0f;
				font.Space = Float(node, "space") / lineHeight;
				// The font's own element is its whole texture.
				font.Element = new GuiDesignElement();
				font.Element.w = 1;
				font.Element.h = 1;
				font.Element.name = name;
				font.Element.isFont = true;
				font.Element.Texture = textures[textureIndex];
				font.Element.fullFileString = textureFiles[textureIndex];
				foreach (XmlElement charNode in node.SelectNodes("Char"))
				{
					Character c = font.Characters[Int(charNode, "code")];
					c.Element = ReadElement(charNode, name, textureIndex, textures, textureFiles, images);
					c.Element.isFont = true;
					c.Width = Float(charNode, "w") / lineHeight;
					c.Height = Float(charNode, "h") / lineHeight;
					c.XOffset = Float(charNode, "xOffset") / lineHeight;
					c.YOffset = Float(charNode, "yOffset") / lineHeight;
					c.XAdvance = Float(charNode, "xAdvance") / lineHeight;
				}
				fonts[name] = font;
			}

			GuiDesign design = new GuiDesign(pieces, fonts);
			foreach (Texture texture in textures)
			{
				design.AddTexture(texture);
			}
			design.FilePath = folder;
			return design;
		}

		/// <summary>
		/// An element from a pixel rectangle on one of the textures, in 0..1 texture coordinates.
		/// </summary>
		static GuiDesignElement ReadElement(XmlElement node, string name, int textureIndex, List<Texture> textures, List<string> textureFiles, List<ImageInformation> images)
		{
			ImageInformation image = images[textureIndex];
			GuiDesignElement element = new GuiDesignElement();
			element.name = name;
			element.Texture = textures[textureIndex];
			element.texelWidth = 1.0f / image.Width;
			element.texelHeight = 1.0f / image.Height;
			element.x = Float(node, "x") * element.texelWidth;
			element.y = Float(node, "y") * element.texelHeight;
			element.w = Float(node, "w") * element.texelWidth;
			element.h = Float(node, "h") * element.texelHeight;
			element.fullFileString = node.HasAttribute("file") ? node.GetAttribute("file") : textureFiles[textureIndex];
			return element;
		}

		static float Float(XmlElement node, string attribute)
		{
			return node.HasAttribute(attribute) ? float.Parse(node.GetAttribute(attribute), CultureInfo.InvariantCulture) : 0.0f;
		}

		static int Int(XmlElement node, string attribute)
		{
			return node.HasAttribute(attribute) ? int.Parse(node.GetAttribute(attribute), CultureInfo.InvariantCulture) : 0;
		}
	}
}
