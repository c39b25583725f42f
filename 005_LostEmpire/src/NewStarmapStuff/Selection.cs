/*
 * Value type describing one marker for SelectionRenderer to draw: which atlas graphic it uses,
 * where it sits, its scale, its tint and its spin rate. Only Position and Size can change after
 * construction. The other fields are fixed by the constructors, which all chain into the
 * five-argument one.
 */
using System;
using Microsoft.DirectX;

namespace LostEmpire.NewStarmapStuff
{
  /// <summary>
  /// Represents one selection
  /// </summary>
  struct Selection
  {
    private SelectionGraphics selectionType;
    private Vector3 position;
    private Colour color;
    private float rotSpeed;
    private float size;

    /// <summary>
    /// Places the marker at the origin with size 1, all four colour components at 255 and a
    /// rotation speed of 0, so it does not spin.
    /// </summary>
    public Selection(SelectionGraphics type)
      : this(type, Vector3.Empty, 1f, new Colour(255, 255, 255, 255), 0f)
    { }

    public Selection(SelectionGraphics type, Vector3 position, float size, Colour color)
      : this(type, position, size, color, 0f)
    { }

    public Selection(SelectionGraphics type, Vector3 position, float size, Colour color, float rotationSpeed)
    {
      this.selectionType = type;
      this.position = position;
      this.size = size;
      this.color = color;
      this.rotSpeed = rotationSpeed;
    }

    public Vector3 Position
    {
      get { return position; }
      set { position = value; }
    }

    public SelectionGraphics Type
    {
      get { return selectionType; }
    }

    public float Size
    {
      get { return size; }
      set { size = value; }
    }

    public Colour Color
    {
      get { return color; }
    }

    public float RotationSpeed
    {
      get { return rotSpeed; }
    }

  }
}
