// Stands in for the studio engine's Pollux.MDXEngine.SpecialKeys, ButtonStatus and MouseButton:
// the modifier state handed with every input event, and the mouse buttons.
namespace Pollux.MDXEngine
{
    public enum ButtonStatus
    {
        Up,
        Down,
    }

    public enum MouseButton
    {
        Left,
        Right,
        Middle,
    }

    public class SpecialKeys
    {
        private readonly ButtonStatus shift;

        internal SpecialKeys(ButtonStatus shift)
        {
            this.shift = shift;
        }

        public ButtonStatus Shift
        {
            get { return shift; }
        }
    }
}
