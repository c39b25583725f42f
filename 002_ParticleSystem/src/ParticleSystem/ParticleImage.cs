/*
 * Describes a sprite-sheet texture as a grid of equally sized cells and precomputes the pixel
 * rectangle of each animation frame. Both constructors feed Init, which stores the layout and
 * calls CreateCells. The one-argument form reads the image size from the file and treats the whole
 * image as a single cell. CreateCells walks count consecutive cells, starting at cell index first,
 * in row-major order. GetFrame maps any frame number onto those cells.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace ParticleSystem
{
	/// <summary>
	/// Summary description for ParticleImage.
	/// </summary>
	class ParticleImage
	{
		private string fileName;
		private int cellWidth;
		private int cellHeight;
		private int first;
		private int count;
		private ImageCell[] cells;

		public string FileName
		{
			get{ return fileName; }
			set{ fileName = value; }
		}

		public int CellWidth
		{
			get{ return cellWidth; }
			set{ cellWidth = value; }
		}

		public int CellHeight
		{
			get{ return cellHeight; }
			set{ cellHeight = value; }
		}

		public int First
		{
			get{ return first; }
			set{ first = value; }
		}

		public int Count
		{
			get{ return count; }
			set{ count = value; }
		}

		public ParticleImage(string fileName, 
							 int cellWidth, int cellHeight,
							 int first, int count)
		{
			Init(fileName, cellWidth, cellHeight, first, count);
		}

		public ParticleImage(string fileName)
		{
			ImageInformation info = TextureLoader.ImageInformationFromFile(fileName);
			Init(fileName, info.Width, info.Height, 0, 1);
		}

		private void Init(string fileName, 
			int cellWidth, int cellHeight,
			int first, int count)
		{
			this.fileName = fileName;
			this.cellWidth = cellWidth;
			this.cellHeight = cellHeight;
			this.first = first;
			this.count = count;
			// The array is sized from count here, so setting Count later does not resize it or
			// rebuild the cells.
			this.cells = new ImageCell[this.count];

			CreateCells();
		}

		internal void CreateCells()
		{
			ImageInformation info = TextureLoader.ImageInformationFromFile(fileName);

			// Partial cells at the right or bottom edge are dropped. For example, a
			// 1000-pixel-wide image with 128-pixel cells gives 7 columns.
			int colSize = (int)Math.Floor((double)info.Width / (double)cellWidth);
			int rowSize = (int)Math.Floor((double)info.Height / (double)cellHeight);

			for (int i = 0; i < count; i++)
			{
				// Worked example: with first = 0, i = 10 and colSize = 8, n is 10, col is 2 and
				// row is 1, so the cell starts at pixel (256, 128) for 128x128 cells.
				int n = first + i;
				int col = n % colSize;
				int row = (int)Math.Floor((double)n / (double)colSize);
				
				float x = col * cellWidth;
				float y = row * cellHeight;

				this.cells[i] = new ImageCell(x, y, cellWidth, cellHeight);
			}
		}

        public class ImageCell
		{
			private float x;
			private float y;
			private float width;
			private float height;

			public ImageCell(float x, float y, float width, float height)
			{
				this.x = x;
				this.y = y;
				this.width = width;
				this.height = height;
			}

			public float X
			{
				get{ return x; }
				set{ x = value; }
			}

			public float Y
			{
				get{ return y; }
				set{ y = value; }
			}

			public float Width
			{
				get{ return width; }
				set{ width = value; }
			}

			public float Height
			{
				get{ return height; }
				set{ height = value; }
			}
		}

		public ImageCell GetFrame(int frame)
		{
			// Negative frames clamp to the first cell, and larger frames wrap. With count 64,
			// frame 70 returns cell 6.
			if (frame < 0)
			{
				frame = 0;
			}
			return cells[frame % this.count];
		}

		public ImageCell[] Cells
		{
			get{return this.cells;}
			set{this.cells = value;}
		}
	}
}
