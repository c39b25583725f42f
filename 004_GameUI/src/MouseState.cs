namespace GameUI
{
	/// <summary>
	/// The mouse as the gui reads it each frame: the buttons and the cursor position in pixels.
	/// </summary>
	public class MouseState
	{
		ButtonState leftButton = ButtonState.Released;
		ButtonState rightButton = ButtonState.Released;
		int x, y;

		/// <summary>
		/// No button down, cursor at (0,0).
		/// </summary>
		public MouseState()
		{
		}

		/// <summary>
		/// The game hands over the middle button and the wheel too; the gui reads neither.
		/// </summary>
		public MouseState(bool left, bool right, bool middle, int x, int y, int wheel)
		{
			leftButton = left ? ButtonState.Pressed : ButtonState.Released;
			rightButton = right ? ButtonState.Pressed : ButtonState.Released;
			this.x = x;
			this.y = y;
		}

		public ButtonState LeftButton
		{
			get { return leftButton; }
		}
		public ButtonState RightButton
		{
			get { return rightButton; }
		}
		public int X
		{
			get { return x; }
		}
		public int Y
		{
			get { return y; }
		}
	}
}
