// Stands in for the studio engine's Pollux.MDXEngine.InputManager (DirectInput keyboard and mouse):
// it reads a window's keyboard and mouse events, and on Update turns what happened since the last
// Update into the polled state (IsKeyDown, IsMouseButtonDown, MouseX, MouseY, Wheel, SpecialKeys)
// and into events. Keys are DirectInput scan codes (Microsoft.DirectX.DirectInput.Key values).
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.DirectX.DirectInput;

namespace Pollux.MDXEngine
{
    public class InputManager
    {
        public delegate void KeyEvent(Key key, SpecialKeys specialKeys);

        public delegate void MouseEvent(MouseButton mouseButton, SpecialKeys specialKeys);

        public event KeyEvent KeyDownEvent;
        public event KeyEvent KeyUpEvent;
        public event KeyEvent KeyPressedEvent;
        public event MouseEvent MouseDownEvent;
        public event MouseEvent MousePressedEvent;

        private enum ChangeKind { KeyDown, KeyUp, ButtonDown, ButtonUp, Wheel, ReleaseAll }

        private struct Change
        {
            public ChangeKind Kind;
            public int Value;
        }

        // Filled by the window's events, emptied by Update.
        private readonly List<Change> changes = new List<Change>();
        private int liveMouseX;
        private int liveMouseY;

        // The state as of the last Update.
        private readonly List<Key> keysDown = new List<Key>();
        private readonly List<MouseButton> buttonsDown = new List<MouseButton>();
        private int mouseX;
        private int mouseY;
        private int wheel;

        public InputManager(Form form)
        {
            form.KeyDown += delegate(object sender, KeyEventArgs e) { AddKeyChange(ChangeKind.KeyDown, e.KeyCode); };
            form.KeyUp += delegate(object sender, KeyEventArgs e) { AddKeyChange(ChangeKind.KeyUp, e.KeyCode); };
            form.MouseDown += delegate(object sender, MouseEventArgs e) { AddButtonChange(ChangeKind.ButtonDown, e); };
            form.MouseUp += delegate(object sender, MouseEventArgs e) { AddButtonChange(ChangeKind.ButtonUp, e); };
            form.MouseMove += delegate(object sender, MouseEventArgs e) { liveMouseX = e.X; liveMouseY = e.Y; };
            form.MouseWheel += delegate(object sender, MouseEventArgs e) { changes.Add(new Change { Kind = ChangeKind.Wheel, Value = e.Delta }); };
            // Like DirectInput, a window that loses the focus no longer holds any key or button.
            form.Deactivate += delegate { changes.Add(new Change { Kind = ChangeKind.ReleaseAll }); };
        }

        public int MouseX
        {
            get { return mouseX; }
        }

        public int MouseY
        {
            get { return mouseY; }
        }

        /// <summary>The wheel's position: the sum of its turns (120 a notch).</summary>
        public int Wheel
        {
            get { return wheel; }
        }

        public SpecialKeys SpecialKeys
        {
            get
            {
                bool shift = keysDown.Contains(Key.LeftShift) || keysDown.Contains(Key.RightShift);
                return new SpecialKeys(shift ? ButtonStatus.Down : ButtonStatus.Up);
            }
        }

        public bool IsKeyDown(Key key)
        {
            return keysDown.Contains(key);
        }

        public bool IsMouseButtonDown(MouseButton mouseButton)
        {
            return buttonsDown.Contains(mouseButton);
        }

        public void Update()
        {
            Update(null);
        }

        /// <summary>
        /// Takes in what happened since the last call, in order, up to the first key or button change
        /// the other way than the ones before it, which waits for the next call (a click within one
        /// frame is down in one call and up in the next): a key or button that goes down
        /// raises its Down event once, a released key its Up event; then every key and button still
        /// held raises its Pressed event. The framework passes the current state's broadcaster.
        /// </summary>
        internal void Update(GameStateManager states)
        {
            mouseX = liveMouseX;
            mouseY = liveMouseY;
            int count = 0;
            for (bool? down = null; count < changes.Count; count++)
            {
                if (changes[count].Kind == ChangeKind.Wheel)
                    continue;
                bool isDown = changes[count].Kind == ChangeKind.KeyDown || changes[count].Kind == ChangeKind.ButtonDown;
                if (down == !isDown)
                    break;
                down = isDown;
            }
            Change[] pending = changes.GetRange(0, count).ToArray();
            changes.RemoveRange(0, count);
            foreach (Change change in pending)
            {
                switch (change.Kind)
                {
                    case ChangeKind.KeyDown:
                        if (!keysDown.Contains((Key)change.Value))
                        {
                            keysDown.Add((Key)change.Value);
                            if (KeyDownEvent != null) KeyDownEvent((Key)change.Value, SpecialKeys);
                            InputBroadCaster target = Target(states);
                            if (target != null) target.RaiseKeyDown((Key)change.Value, SpecialKeys);
                        }
                        break;
                    case ChangeKind.KeyUp:
                        ReleaseKey((Key)change.Value, states);
                        break;
                    case ChangeKind.ButtonDown:
                        if (!buttonsDown.Contains((MouseButton)change.Value))
                        {
                            buttonsDown.Add((MouseButton)change.Value);
                            if (MouseDownEvent != null) MouseDownEvent((MouseButton)change.Value, SpecialKeys);
                            InputBroadCaster target = Target(states);
                            if (target != null) target.RaiseMouseDown((MouseButton)change.Value, SpecialKeys);
                        }
                        break;
                    case ChangeKind.ButtonUp:
                        buttonsDown.Remove((MouseButton)change.Value);
                        break;
                    case ChangeKind.Wheel:
                        {
                            wheel += change.Value;
                            InputBroadCaster target = Target(states);
                            if (target != null) target.RaiseMouseWheel(change.Value, wheel, SpecialKeys);
                        }
                        break;
                    case ChangeKind.ReleaseAll:
                        foreach (Key key in keysDown.ToArray())
                            ReleaseKey(key, states);
                        buttonsDown.Clear();
                        break;
                }
            }
            foreach (Key key in keysDown.ToArray())
            {
                if (KeyPressedEvent != null) KeyPressedEvent(key, SpecialKeys);
                InputBroadCaster target = Target(states);
                if (target != null) target.RaiseKeyPressed(key, SpecialKeys);
            }
            foreach (MouseButton button in buttonsDown.ToArray())
            {
                if (MousePressedEvent != null) MousePressedEvent(button, SpecialKeys);
                InputBroadCaster target = Target(states);
                if (target != null) target.RaiseMousePressed(button, SpecialKeys);
            }
        }

        private void ReleaseKey(Key key, GameStateManager states)
        {
            if (keysDown.Remove(key))
            {
                if (KeyUpEvent != null) KeyUpEvent(key, SpecialKeys);
                InputBroadCaster target = Target(states);
                if (target != null) target.RaiseKeyUp(key, SpecialKeys);
            }
        }

        // Looked up for every event, as a handler may change the current state.
        private static InputBroadCaster Target(GameStateManager states)
        {
            GameState current = states == null ? null : states.GetCurrentState() as GameState;
            return current == null ? null : current.InputBroadcaster;
        }

        private void AddKeyChange(ChangeKind kind, Keys keyCode)
        {
            int scanCode = ScanCode(keyCode);
            if (scanCode != 0)
                changes.Add(new Change { Kind = kind, Value = scanCode });
        }

        private void AddButtonChange(ChangeKind kind, MouseEventArgs e)
        {
            liveMouseX = e.X;
            liveMouseY = e.Y;
            MouseButton button;
            if (e.Button == MouseButtons.Left) button = MouseButton.Left;
            else if (e.Button == MouseButtons.Right) button = MouseButton.Right;
            else if (e.Button == MouseButtons.Middle) button = MouseButton.Middle;
            else return;
            changes.Add(new Change { Kind = kind, Value = (int)button });
        }

        private const string TopLetterRow = "QWERTYUIOP";     // DIK 16..25
        private const string MiddleLetterRow = "ASDFGHJKL";   // DIK 30..38
        private const string BottomLetterRow = "ZXCVBNM";     // DIK 44..50
        private static readonly int[] NumPadDigits = { 82, 79, 80, 81, 75, 76, 77, 71, 72, 73 };

        /// <summary>The DirectInput scan code of a Windows Forms key; 0 for a key DirectInput has no code for.</summary>
        private static int ScanCode(Keys keyCode)
        {
            if (keyCode >= Keys.A && keyCode <= Keys.Z)
            {
                char letter = (char)('A' + (keyCode - Keys.A));
                if (TopLetterRow.IndexOf(letter) >= 0) return 16 + TopLetterRow.IndexOf(letter);
                if (MiddleLetterRow.IndexOf(letter) >= 0) return 30 + MiddleLetterRow.IndexOf(letter);
                return 44 + BottomLetterRow.IndexOf(letter);
            }
            if (keyCode >= Keys.D1 && keyCode <= Keys.D9) return 2 + (keyCode - Keys.D1);
            if (keyCode >= Keys.F1 && keyCode <= Keys.F10) return 59 + (keyCode - Keys.F1);
            if (keyCode >= Keys.NumPad0 && keyCode <= Keys.NumPad9) return NumPadDigits[keyCode - Keys.NumPad0];
            switch (keyCode)
            {
                case Keys.D0: return 11;
                case Keys.Escape: return 1;
                case Keys.OemMinus: return 12;
                case Keys.Oemplus: return 13;
                case Keys.Back: return 14;
                case Keys.Tab: return 15;
                case Keys.OemOpenBrackets: return 26;
                case Keys.OemCloseBrackets: return 27;
                case Keys.Return: return 28;
                // Windows Forms reports either Ctrl key as ControlKey, either Shift as ShiftKey
                // and either Alt as Menu, so in this stub the right-hand keys come through as the
                // left ones, where DirectInput reports right Ctrl, Shift and Alt under their own
                // codes.
                case Keys.ControlKey:
                case Keys.LControlKey: return 29;
                case Keys.OemSemicolon: return 39;
                case Keys.OemQuotes: return 40;
                case Keys.Oemtilde: return 41;
                case Keys.ShiftKey:
                case Keys.LShiftKey: return 42;
                case Keys.OemPipe: return 43;
                case Keys.Oemcomma: return 51;
                case Keys.OemPeriod: return 52;
                case Keys.OemQuestion: return 53;
                case Keys.RShiftKey: return 54;
                case Keys.Multiply: return 55;
                case Keys.Menu:
                case Keys.LMenu: return 56;
                case Keys.Space: return 57;
                case Keys.CapsLock: return 58;
                case Keys.NumLock: return 69;
                case Keys.Scroll: return 70;
                case Keys.Subtract: return 74;
                case Keys.Add: return 78;
                case Keys.Decimal: return 83;
                case Keys.OemBackslash: return 86;
                case Keys.F11: return 87;
                case Keys.F12: return 88;
                case Keys.RControlKey: return 157;
                case Keys.Divide: return 181;
                case Keys.RMenu: return 184;
                case Keys.Pause: return 197;
                case Keys.Home: return 199;
                case Keys.Up: return 200;
                case Keys.PageUp: return 201;
                case Keys.Left: return 203;
                case Keys.Right: return 205;
                case Keys.End: return 207;
                case Keys.Down: return 208;
                case Keys.PageDown: return 209;
                case Keys.Insert: return 210;
                case Keys.Delete: return 211;
                case Keys.LWin: return 219;
                case Keys.RWin: return 220;
                case Keys.Apps: return 221;
                default: return 0;
            }
        }
    }
}
