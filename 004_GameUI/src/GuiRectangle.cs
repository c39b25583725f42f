/*
 * Integer pixel rectangle, given directly or as two corners divided by the Gui's input scales,
 * convertible to a System.Drawing.Rectangle.
 */
using System.Drawing;

namespace GameUI
{
    public struct GuiRectangle
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public GuiRectangle(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Divides both corners by InputScales, truncates them, and takes the size as the
        /// difference: with scale 2, x1 = 100 and x2 = 300 give X = 50 and Width = 100.
        /// </summary>
        public GuiRectangle(Gui gui, float x1, float y1, float x2, float y2)
        {
            X = (int)((x1 / gui.InputScales[0]));
            Y = (int)((y1/gui.InputScales[1]));
            int xmax = (int)((x2 / gui.InputScales[0]));
            int ymax = (int)((y2 / gui.InputScales[1]));
            Width = xmax - X;
            Height = ymax - Y;
        }

        public Rectangle MDXRectangle
        {
            get
            {
                return new Rectangle(X, Y, Width, Height);
            }
        }
    }
}
