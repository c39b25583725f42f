namespace GameUI
{
	/// <summary>
	/// The nine pieces of a framed design ("X_topleft" ... "X_bottomright"), in the order Panel
	/// keeps them.
	/// </summary>
	public enum AutoGuiDesign
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Background,
		Right,
		BottomLeft,
		Bottom,
		BottomRight
	}
}
