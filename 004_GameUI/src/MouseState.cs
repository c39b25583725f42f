namespace GameUI
{
	/// <summary>
	/// The mouse as the gui reads it each frame: the buttons and the cursor position in pixels.
	/// </summary>
	public class MouseState
	{
		ButtonState leftButton = ButtonState.Released;
		ButtonState rightButton = ButtonState.Released;
		ButtonState middleButton = ButtonState.Released;
		int x, y, wheel;

		/// <summary>
		/// No button down, cursor at (0,0).
		/// </summary>
		public MouseState()
		{
		}

		public MouseState(bool left, bool right, bool middle, int x, int y, int wheel)
		{
			leftButton = left ? ButtonState.Pressed : ButtonState.Released;
			rightButton = right ? ButtonState.Pressed : ButtonState.Released;
			middleButton = middle ? ButtonState.Pressed : ButtonState.Released;
			this.x = x;
			this.y = y;
			this.wheel = wheel;
		}

		public ButtonState LeftButton
		{
			get { return leftButton; }
		}
		public ButtonState RightButton
		{
			get { return rightButton; }
		}
		public ButtonState MiddleButton
		{
			get { return middleButton; }
		}
		public int X
		{
			get { return x; }
		}
		public int Y
		{
			get { return y; }
		}
		public int Wheel
		{
			get { return wheel; }
		}
	}
}
