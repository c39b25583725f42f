/*
 * Updates a list of emitters each frame and packs a name-keyed set of images into one 2048 by 2048
 * texture sheet. Images must be registered before a full LoadGraphicsContent. That load reads each
 * image file, lays its cells out on the sheet, draws them into a render target and rewrites every
 * cell as fractions of the sheet, so particles can take UV coordinates from it. Update drops
 * emitters that are finished and marked for deletion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace ParticleSystem
{
	public class ParticleSystem
	{
		const int textureWidth = 2048;
		const int textureHeight = 2048;
		Texture texture;
		Device device;
		List<ParticleEmitter> emittersToDelete;
		List<ParticleEmitter> emitters;
		Dictionary<string, ParticleImage> images;
		
		public ParticleSystem()
		{
			emitters = new List<ParticleEmitter>();
			emittersToDelete = new List<ParticleEmitter>();
			images = new Dictionary<string, ParticleImage>();
		}

		public Texture Texture
		{
			get { return texture; }
			set { texture = value; }
		}

		public void LoadGraphicsContent(Device device, bool loadAllContent)
		{
			this.device = device;			

			// A full load rebuilds the sheet from every registered image; a partial load only
			// stores the device.
			if (loadAllContent)
				CreateSheet();
		}

		public void UnloadGraphicsContent(bool unloadAllContent)
		{
			if (unloadAllContent)
			{
				// Only the sheet is released. The image list stays, so a later full load can
				// rebuild the sheet.
				texture.Dispose();
			}
		}

		public void Update(float elapsedTime)
		{
			// Finished emitters are gathered first and removed after the loop, because removing
			// from a List while iterating it with foreach throws.
			emittersToDelete.Clear();
			foreach (ParticleEmitter emitter in emitters)
			{
				emitter.Update(elapsedTime);
				if (emitter.Finished && emitter.DeleteWhenFinished)
					emittersToDelete.Add(emitter);
			}

			foreach (ParticleEmitter emitter in emittersToDelete)
				emitters.Remove(emitter);
		}

		public List<ParticleEmitter> Emitters
		{
			get { return emitters; }
			set { emitters = value; }
		}

		public void AddEmitter(ParticleEmitter emitter)
		{
			emitters.Add(emitter);
		}

		public void RemoveEmitter(ParticleEmitter emitter)
		{
			emitters.Remove(emitter);
		}

		public void Clear()
		{
			emitters.Clear();
		}

		internal Dictionary<string, ParticleImage> Images
		{
			get { return images; }
		}

		/// <summary>
		/// Scans the folder and its subfolders for PNG, DDS and TGA files and registers each one
		/// under its file name with extension. Two files with the same name in different subfolders
		/// therefore make the dictionary throw.
		/// </summary>
		void AddImageDir(string path)
		{
			List<string> imagesInDir = new List<string>();
			AddImages(path, "*.png", imagesInDir);
			AddImages(path, "*.dds", imagesInDir);
			AddImages(path, "*.tga", imagesInDir);

			foreach (string imageFile in imagesInDir)
			{
				FileInfo fi = new FileInfo(imageFile);
				// Cutting the last four characters removes a three-letter extension and its dot,
				// which gives the base name for the matching .ini file.
				string imageFileNoExt = imageFile.Substring(0, imageFile.Length - 4);
				if (File.Exists(imageFileNoExt + ".ini"))
				{
					string[] iniLines = File.ReadAllLines(imageFileNoExt + ".ini");
					// The .ini lists cell width, cell height, first cell and cell count, one per
					// line. A file with fewer than four lines falls back to the constructor
					// without a cell layout, and a non-numeric line makes Convert throw.
					if (iniLines.Length >= 4)
					{
						int cellWidth = Convert.ToInt32(iniLines[0]);
						int cellHeight = Convert.ToInt32(iniLines[1]);
						int first = Convert.ToInt32(iniLines[2]);
						int count = Convert.ToInt32(iniLines[3]);
						AddImage(fi.Name, imageFile, cellWidth, cellHeight, first, count);
					}
					else
						AddImage(fi.Name, imageFile);
				}
				else
					AddImage(fi.Name, imageFile);
			}
		}

		public List<string> ImageFiles
		{
			get
			{
				List<string> list = new List<string>();
				foreach (ParticleImage image in images.Values)
					list.Add(image.FileName);
				return list;
			}
		}

		public List<string> ImageKeys
		{
			get
			{
				List<string> list = new List<string>();
				foreach (string key in images.Keys)
					list.Add(key);
				return list;
			}
		}

		public void AddImage(string name, string imageFile, int cellWidth, int cellHeight, int first, int count)
		{
			// Throws if the name is already registered.
			images.Add(name, new ParticleImage(imageFile, cellWidth, cellHeight, first, count));
		}

		public void AddImage(string name, string imageFile)
		{
			images.Add(name, new ParticleImage(imageFile));
		}

		void AddImages(string path, string searchPattern, List<string> imagesInDir)
		{
			string[] files = Directory.GetFiles(path, searchPattern, SearchOption.AllDirectories);
			foreach (string file in files)
				imagesInDir.Add(file);
		}

		class SheetCell
		{
			public Texture texture;
			public ParticleImage.ImageCell cell;
			public float x;
			public float y;
		}

		void CreateSheet()
		{
			List<Texture> imageTextures = new List<Texture>();
			List<SheetCell> imageCells = new List<SheetCell>();
			foreach (ParticleImage image in images.Values)
			{
				// Each source texture is kept only until its cells have been drawn onto the sheet.
				Texture imageTexture = TextureLoader.FromFile(device, image.FileName);
				imageTextures.Add(imageTexture);
				// An earlier full load left the cells in sheet coordinates: they start again from the image.
				image.CreateCells();
				foreach (ParticleImage.ImageCell cell in image.Cells)
				{
					SheetCell sc = new SheetCell();
					sc.cell = cell;
					sc.texture = imageTexture;
					sc.x = 0;
					sc.y = 0;
					imageCells.Add(sc);
				}
			}

			// Gives each cell a pixel position on the sheet.
			PositionCells(textureWidth, textureHeight, imageCells);

			using (RenderToSurface rt = new RenderToSurface(device, textureWidth, textureHeight, Format.A8R8G8B8, false, DepthFormat.D16))
			{
				{
					Surface surface;
					Texture tex = new Texture(device, textureWidth, textureHeight, 1, Usage.RenderTarget, Format.A8R8G8B8, Microsoft.DirectX.Direct3D.Pool.Default);
					surface = tex.GetSurfaceLevel(0);
					using (Sprite sprite = new Sprite(device))
					{
						rt.BeginScene(surface);
						System.Drawing.Color clearColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
						device.Clear(ClearFlags.Target, clearColor, 1.0f, 0);
						sprite.Begin(SpriteFlags.AlphaBlend);
						device.RenderState.AlphaTestEnable = false;
						device.RenderState.AlphaBlendOperation = BlendOperation.Add;
						// One and Zero copy source pixels, alpha included, instead of blending
						// them over the cleared transparent background.
						device.RenderState.SourceBlend = Blend.One;
						device.RenderState.DestinationBlend = Blend.Zero;
						foreach (SheetCell cell in imageCells)
						{
							sprite.Draw2D(cell.texture,
								new System.Drawing.Rectangle((int)cell.cell.X, (int)cell.cell.Y, (int)cell.cell.Width, (int)cell.cell.Height),
								new System.Drawing.SizeF(cell.cell.Width, cell.cell.Height),
								new System.Drawing.PointF(cell.x, cell.y),
								System.Drawing.Color.White);
						}
						sprite.End();
						rt.EndScene(Filter.None);

						GraphicsStream gs = null;
						// The render target is copied into an ordinary texture through an
						// in-memory DDS, so the sheet survives the render target being disposed
						// below.
						gs = TextureLoader.SaveToStream(ImageFileFormat.Dds, tex);
						texture = TextureLoader.FromStream(device, gs);
						gs.Close();

						foreach (Texture imageTexture in imageTextures)
							imageTexture.Dispose();

						sprite.Dispose();
						surface.Dispose();
						rt.Dispose();
						tex.Dispose();

						// Recalculate the UV coordinates based
						// on the size of the texture that the cell's in then normalize
						// that texture to be between 1 and 0
						foreach (SheetCell cell in imageCells)
						{
							// For example, a cell drawn at x 512 with width 64 gets an X of 0.25
							// and a Width of 0.03125.
							cell.cell.X = cell.x / textureWidth;
							cell.cell.Y = cell.y / textureHeight;
							cell.cell.Width /= textureWidth;
							cell.cell.Height /= textureHeight;
						}
					}
				}
			}
		}

		/// <summary>
		/// Packs cells in rows, shortest first. Each cell goes just right of the previous one and
		/// wraps to x 0 when it would pass maxx, then drops to the lowest free height over the
		/// columns it covers. The pieces array is 1-based, so slot 0 stays unused.
		/// </summary>
		void PositionCells(int maxx, int maxy, List<SheetCell> cells)
		{
			cells.Sort(SortPieces);

			int[] top = new int[maxx];

			SheetCell ul;

			SheetCell[] pieces = new SheetCell[cells.Count + 1];
			cells.CopyTo(pieces, 1);
			// The first cell keeps the x of 0 it was given when it was built. For example,
			// 64-pixel-wide cells on a 2048 sheet fill x 0 to 1984, and the 33rd wraps back to 0.
			for (int i = 1; i <= cells.Count - 1; i++)
			{
				ul = pieces[i + 1];
				ul.x = pieces[i].x + pieces[i].cell.Width;
				if (ul.x + ul.cell.Width > maxx)
					ul.x = 0;
			}
			for (int i = 1; i <= cells.Count; i++)
			{
				// For each pixel column, top holds the lowest y filled so far. The cell sits at
				// the highest such value under its columns and then raises those columns by its
				// own height.
				int y = 0;
				for (int r = (int)pieces[i].x; r <= pieces[i].x + pieces[i].cell.Width - 1; r++)
					if (top[r] > y) y = top[r];
				pieces[i].y = y;
				y = (int)pieces[i].y + (int)pieces[i].cell.Height;
				for (int r = (int)pieces[i].x; r <= pieces[i].x + pieces[i].cell.Width - 1; r++)
					top[r] = y;
			}
		}
		int SortPieces(SheetCell one, SheetCell two)
		{
			// Sorts ascending by whole-pixel height, so each row holds cells of similar height.
			return (int)one.cell.Height - (int)two.cell.Height;
		}
	}
}
