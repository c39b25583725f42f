// Stands in for the studio engine's Pollux.MDXEngine.InputBroadCaster and its event delegates: the
// events a game state subscribes to; the framework raises them on the current state only.
using Microsoft.DirectX.DirectInput;

namespace Pollux.MDXEngine
{
    public delegate void KeyEvent(Key key, SpecialKeys specialKeys);

    public delegate void MouseEvent(MouseButton mouseButton, SpecialKeys specialKeys);

    public delegate void WheelEvent(int deltaValue, int value, SpecialKeys specialKeys);

    public class InputBroadCaster
    {
        /// <summary>Once, when a key goes down.</summary>
        public event KeyEvent KeyDownEvent;
        /// <summary>Once, when a key is released.</summary>
        public event KeyEvent KeyUpEvent;
        /// <summary>Every frame while a key is held.</summary>
        public event KeyEvent KeyPressedEvent;
        /// <summary>Once, when a mouse button goes down.</summary>
        public event MouseEvent MouseDownEvent;
        /// <summary>Every frame while a mouse button is held.</summary>
        public event MouseEvent MousePressedEvent;
        /// <summary>When the wheel turns: the turn (+-120 a notch) and the summed position.</summary>
        public event WheelEvent MouseWheelEvent;

        internal void RaiseKeyDown(Key key, SpecialKeys specialKeys)
        {
            KeyEvent handler = KeyDownEvent;
            if (handler != null) handler(key, specialKeys);
        }

        internal void RaiseKeyUp(Key key, SpecialKeys specialKeys)
        {
            KeyEvent handler = KeyUpEvent;
            if (handler != null) handler(key, specialKeys);
        }

        internal void RaiseKeyPressed(Key key, SpecialKeys specialKeys)
        {
            KeyEvent handler = KeyPressedEvent;
            if (handler != null) handler(key, specialKeys);
        }

        internal void RaiseMouseDown(MouseButton mouseButton, SpecialKeys specialKeys)
        {
            MouseEvent handler = MouseDownEvent;
            if (handler != null) handler(mouseButton, specialKeys);
        }

        internal void RaiseMousePressed(MouseButton mouseButton, SpecialKeys specialKeys)
        {
            MouseEvent handler = MousePressedEvent;
            if (handler != null) handler(mouseButton, specialKeys);
        }

        internal void RaiseMouseWheel(int deltaValue, int value, SpecialKeys specialKeys)
        {
            WheelEvent handler = MouseWheelEvent;
            if (handler != null) handler(deltaValue, value, specialKeys);
        }
    }
}
