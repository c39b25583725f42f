using System;
using System.Collections.Generic;

namespace GameUI
{
    // -----------------------------------------------------------------------
    /// <summary>
    /// Specifies that a gadget should rearrange its layout when its
    /// <see cref="Gadget.SetLayout"/> function is called, which in
    /// turn is called in the <see cref="Gui.DoWork()"/> function when
    /// the gadget's <see cref="Gadget.needLayout"/> flag is set.
    /// </summary>
    /// <remarks>
    /// It is up to the implementation
    /// to arrange their childrens' sizes and positions.
    /// </remarks>
    public interface LayoutManager
    {
        void SetLayout(Gadget parent, List<Gadget> children);
    }
    // -----------------------------------------------------------------------
    /// <summary>
    /// GridLayout (Subclass of <see cref="LayoutManager"/>) - manages the positions of its children.
    /// <para>
    /// Can be attached to any gadget as its layout manager.
    /// The layoutmanager will arrange the gadget's children
    /// based on a grid using number of columns and rows
    /// settable by class properties.
    /// GridLayout will resize its children to fit the grid.
    /// </para>
    /// <para>
    /// An optional property is <see cref="GridLayout.Margin"/>
    /// which will put between each gadget
    /// and its respective rows and columns. No without-margin
    /// margin is implemented for the ending of grid compared to
    /// the size of the container. GridLayout does not resize its
    /// parent but the parent may elect to resize itself to fit.
    /// </para>
    /// </summary>
    public class GridLayout : LayoutManager
    {
        private int margin = 0;
        private int columns = 2;
        private int rows = 2;

        /// <summary>
        /// implementation of the necessary <see cref="LayoutManager.SetLayout"/> function
        /// from the <see cref="LayoutManager"/> interface
        /// </summary>
        /// <param name="parent">
        /// %Gadget to resize and rearrange
        /// </param>
        /// <param name="children">
        /// Children of the %Gadget we need to resize into a grid
        /// </param>
        public void SetLayout(Gadget parent, List<Gadget> children)
        {
            // Cell sizes are truncated to int. For example, a Width of 100 with 3 columns gives w
            // = 33 and leaves 1 unit unused at the right edge.
            int w = (int)(parent.Width / columns);
            // Each cell is inset by the margin on both sides. A margin larger than half a cell
            // makes wi or hi negative, and nothing clamps it.
            int wi = w - 2 * margin;
            int h = (int)(parent.Height / rows);
            int hi = h - 2 * margin;

            List<Gadget>.Enumerator iterator = children.GetEnumerator();
            for (int x = 0; x < columns; x++)
            {
                for (int y = 0; y < rows; y++)
                {
                    if (iterator.MoveNext())
                    {
                        Gadget g = iterator.Current;
                        g.X = x * w + margin;
                        g.Y = y * h + margin;
                        g.Width = wi;
                        g.Height = hi;
                    }
                }
            }
        }
        /// <summary>
        /// Margin (int, settable) - When set to value <c>X</c>, the <see cref="GridLayout"/>
        /// will space out each column and row with <c>X</c> pixels to the adjoining ones.
        /// </summary>
        public int Margin
        {
            get { return margin; }
            set
            {
                if (value < 0) throw (new ArgumentException("Margin can not be negative"));
                margin = value;
            }
        }
        /// <summary>
        /// Columns (int, settable)
        /// <para>
        /// The <see cref="GridLayout"/> will contain at least <c>1</c> column.
        /// And you can update the number of columns as often as you want.
        /// You can also update throughout program flow <c>n</c>etting you
        /// the required support for a changed settings panel that demands a
        /// different number of columns.
        /// If the number of columns is less than one, it will throw an exception.
        /// </para>
        /// </summary>
        public int Columns
        {
            get { return columns; }
            set
            {
                if (value < 1) throw (new ArgumentException("Grid Must contain at least 1 column"));
                columns = value;
            }
        }
        /// <summary>
        /// Rows (int, settable)
        /// <para>
        /// The <see cref="GridLayout"/> will contain at least <c>1</c> row.
        /// And you can update the number of rows as often as you want.
        /// You can also update throughout program flow <c>n</c>etting you
        /// the required support for a changed settings panel that demands a
        /// different number of rows.
        /// If the number of rows is less than one, it will throw an exception.
        /// </para>
        /// </summary>
        public int Rows
        {
            get { return rows; }
            set
            {
                if (value < 1) throw (new ArgumentException("Grid Must contain at least 1 row"));
                rows = value;
            }
        }
    }

    // -----------------------------------------------------------------------
}
