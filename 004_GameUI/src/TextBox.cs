/*
 * Provides a single-line text input gadget that keeps its text in an edit buffer, shows it through
 * a child Label and draws a separate cursor gadget positioned from the label's character offsets.
 * Gaining focus subscribes the box to the GUI's key events: KeyDown edits once, KeyPressed repeats
 * a held key after a delay, and KeyUp ends the repeat. ManageKeys changes the buffer and writes it
 * back through the Text and CursorPosition setters, which refresh the label, re-clamp the cursor
 * and call UpdateTextBox for layout. Render emits a nine-piece frame chosen in RefreshDesign and
 * then draws the children. Save, LoadProperties and Clone carry the settings across, and DrawCall
 * pairs a vertex index with a rectangle and a texture.
 */
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Xml;

namespace GameUI
{
    /// <summary>
    /// A text box.
    /// </summary>
    public class TextBox : Gadget
    {
        /// <summary>
        /// Is called when a key changes the text.
        /// </summary>
        public event Event KeyHit;

        /// <summary>
        /// Is called when enter is hit.
        /// </summary>
        public event Event EnterHit;

        /// <summary>
        /// Edit buffer mirrored from Text; the Text setter rebuilds it and ManageKeys edits it in
        /// place before writing it back through Text.
        /// </summary>
        private StringBuilder currenttext = new StringBuilder();
        /// <summary>
        /// Created lazily by the Text setter once a font is known, so it can be null; Font,
        /// FontSize and UpdateTextBox check it before use.
        /// </summary>
        private Label label;

        /// <summary>
        /// Returns the label.
        /// </summary>
        public Label Label
        {
            get { return label; }
        }

        /// <summary>
        /// Cursor for making blinking cursors.
        /// </summary>
        public Gadget Cursor
        {
            // The setter only swaps the reference; the new gadget is not moved until UpdateTextBox
            // next runs.
            get { return cursor; }
            set { cursor = value; }
        }

        private string text = "";
        private string font;
        private float fontSize;
        private int cursorpos;
        /// <summary>
        /// Last value assigned through Text; the setter compares against it so GuiState.Changed
        /// fires only on a real change.
        /// </summary>
        private string lastvalue;
        private int maxCharacters;
        /// <summary>
        /// Frame pieces in the order of the suffix array in RefreshDesign: 0 to 2 top row, 3 left,
        /// 4 background, 5 right, 6 to 8 bottom row; a null slot is not drawn.
        /// </summary>
        private GuiDesignElement[] elements = new GuiDesignElement[9];
        /// <summary>
        /// Modifier state kept by KeyDown and KeyUp and passed to GUI.KeyCodeToString when a
        /// character is typed.
        /// </summary>
        private bool isShiftPressed, isAltGrPressed;
        private Gadget cursor;
        /// <summary>
        /// Time accumulated while focused; the fractional part drives the blink, and every handled
        /// key resets it so the cursor shows right after typing.
        /// </summary>
        private float cursorBlinkProgress;
        private bool hasBackground;
        /// <summary>
        /// Position for which UpdateTextBox last ran; TextBox_Focus sets it to -1 so the next
        /// CursorPosition assignment always relays out.
        /// </summary>
        private int lastCursorPosition;
        private float margin;
        private bool limitTextToWidth;
        /// <summary>
        /// Key-repeat state: timePressed counts how long a key has been held, and delayTime counts
        /// between repeated characters once fastInput is on.
        /// </summary>
        private bool fastInput;
        private float timePressed;
        private float delayTime;
        private float fastInputDelay;
        private float writeSpeed;
        /// <summary>
        /// Text captured when focus is gained; Escape restores it.
        /// </summary>
        private string textRemember;

        /// <summary>
        /// Font used in the TextBox.
        /// </summary>
        public string Font
        {
            get { return font; }
            set
            {
                font = value;
                if (label != null)
                {
                    // The value is read back from the label, so the getter reports what the label
                    // actually uses. Before the label exists the value is only stored, and it is
                    // picked up when the Text setter creates the label.
                    label.Font = font;
                    font = label.Font;
                }
            }
        }

        /// <summary>
        /// FontSize for the font used.
        /// </summary>
        public float FontSize
        {
            get { return fontSize; }
            set
            {
                fontSize = value;
                if (label != null)
                {
                    // Read back from the label for the same reason as Font.
                    label.FontSize = fontSize;
                    fontSize = label.FontSize;
                }
            }
        }

        /// <summary>
        /// Constructor for a TextBox inside the GUI.
        /// </summary>
        /// <param name="x">X position of the TextBox.</param>
        /// <param name="y">Y position of the TextBox.</param>
        /// <param name="w">Width of the TextBox.</param>
        /// <param name="h">Height of the TextBox.</param>
        public TextBox(Gui gui, float x, float y, float w, float h, string text, string font, float fontSize) :
            base("textbox", gui, x, y, w, h)
        {
            // Font and size are stored before InitTextBox because the cursor is sized from
            // fontSize and Margin is set there. Text comes last because it is what creates the
            // label, using that font, size and margin.
            this.font = font;
            this.fontSize = fontSize;
            InitTextBox();
            this.Text = text;
        }

        /// <summary>
        /// Constructor for a TextBox inside another Gadget.
        /// </summary>
        /// <param name="parent">Parent of the TextBox.</param>
        /// <param name="x">X position of the TextBox.</param>
        /// <param name="y">Y position of the TextBox.</param>
        /// <param name="w">Width of the TextBox.</param>
        /// <param name="h">Height of the TextBox.</param>
        public TextBox(Gadget parent, float x, float y, float w, float h, string text, string font, float fontSize) :
            base("textbox", parent, x, y, w, h)
        {
            // Same order as the Gui constructor: fields, then InitTextBox, then Text.
            this.font = font;
            this.fontSize = fontSize;
            InitTextBox();
            this.Text = text;
        }

        /// <summary>
        /// Constructor for a TextBox inside the GUI.
        /// </summary>
        /// <param name="x">X position of the TextBox.</param>
        /// <param name="y">Y position of the TextBox.</param>
        /// <param name="w">Width of the TextBox.</param>
        /// <param name="h">Height of the TextBox.</param>
        public TextBox(Gui gui, float x, float y, float w, float h, string font) :
            this(gui, x, y, w, h, "", font, h * 0.5f)
        { }

        /// <summary>
        /// Constructor for a TextBox inside another Gadget.
        /// </summary>
        /// <param name="parent">Parent of the TextBox.</param>
        /// <param name="x">X position of the TextBox.</param>
        /// <param name="y">Y position of the TextBox.</param>
        /// <param name="w">Width of the TextBox.</param>
        /// <param name="h">Height of the TextBox.</param>
        public TextBox(Gadget parent, float x, float y, float w, float h, string font) :
            this(parent, x, y, w, h, "", font, h * 0.5f)
        { }

        // initialize a textbox gadget
        private void InitTextBox()
        {
            // The cursor starts vertically centred, half a font size wide and one font size tall.
            // For example, a short constructor with h = 40 gives fontSize 20, so the cursor is 10
            // by 20 at y = 10.
            cursor = new Gadget(DesignString + "_cursor", this, 0, height / 2 - fontSize / 2, fontSize / 2, fontSize);
            // Relative sizing and positioning are turned off so the values computed here and in
            // UpdateTextBox are applied to the cursor as given.
            cursor.SizeRelative = false;
            cursor.PositionRelative = false;

            // The cursor stays hidden and inert until TextBox_Focus shows it.
            cursor.Enabled = false;
            cursor.Visible = false;

            // Default timings, in the units of GUI.ElapsedTime: a key must be held for 1.0 before
            // repeating, and then types once each time more than 0.06 has gone by.
            WriteSpeed = 0.06f;
            FastInputDelay = 1.0f;

            // Keyboard hooks are attached and detached only through these focus handlers.
            Focus += new Event(TextBox_Focus);
            LostFocus += new Event(TextBox_UnFocus);
            // The margin is 20% of the height, so a height of 40 gives 8. The label does not exist
            // yet, so UpdateTextBox does nothing here.
            Margin = height * 0.2f;
        }

        /// <summary>
        /// Attached to Active only while focused. The cursor shows for the first half of each whole
        /// unit of progress: at 1.3 the remainder 0.3 is under 0.5, so it is visible; at 1.7 it is
        /// hidden.
        /// </summary>
        private void TextBox_Active(Gadget source, float x, float y)
        {
            cursorBlinkProgress += gui.ElapsedTime;
            if (cursorBlinkProgress % 1.0f < 0.5f)
            { cursor.Visible = true; }
            else
            { cursor.Visible = false; }
        }

        internal override void RefreshDesign()
        {
            // The cursor is null until InitTextBox has run, so its design is refreshed only once
            // it exists.
            if (cursor != null)
            { cursor.SetDesign(DesignString + "_cursor"); }

            // The order of these suffixes fixes the slot indices that Render reads.
            string[] extra = { "_topleft", "_top", "_topright", "_left", "_background", "_right", "_bottomleft", "_bottom", "_bottomright" };
            if (design.GuiDesignPieces != null)
            {
                // Each slot is cleared first, so a piece missing from the current design leaves
                // its slot null instead of keeping an old piece. If GuiDesignPieces is null, the
                // slots keep their earlier values.
                for (int i = 0; i < 9; i++)
                {
                    elements[i] = null;
                    if (design.GuiDesignPieces.ContainsKey(DesignString + extra[i]))
                    {
                        GuiDesignPiece piece = design.GuiDesignPieces[DesignString + extra[i]];
                        elements[i] = piece.GetDesignElement(DesignState.Normal);
                        // These are overwritten on every match, so they end up holding the last
                        // piece found. Render draws no frame at all when element is null.
                        element = elements[i];
                        designPiece = piece;
                    }
                }
            }

            // The background flag follows slot 4 only.
            if (elements[4] == null)
            { hasBackground = false; }
            else
            { hasBackground = true; }
        }

        /// <summary>
        /// Returns or sets the current shown text of the TextBox.
        /// </summary>
        public string Text
        {
            get { return text; }
            set
            {
                // With no font there is never a label, so only the value and the Changed check
                // below apply.
                text = value;
                if (font != null)
                {
                    // Assigning null drops the label reference, so a later non-null text builds a
                    // new label.
                    if (value == null && label != null)
                    {
                        // Remove label.
                        label = null;
                    }
                    if (text != null)
                    {
                        if (label == null)
                        {
                            // Create label.
                            label = new Label(this, font, fontSize, "", margin, 0);
                            label.Width = width - margin * 2;
                            label.Height = Height;
                            label.HAlign = Label.HAlignment.Left;
                            label.VAlign = Label.VAlignment.Center;
                            cursor.ToFront();
                        }
                        label.Text = text;

                        // The buffer is rebuilt from the assigned value, so keyboard edits
                        // continue from text set from code as well.
                        currenttext.Remove(0, currenttext.Length);
                        currenttext.Insert(0, text);

                        // Self-assignment re-clamps the cursor to the new length: a cursor at 10
                        // becomes 3 after the text is set to "abc". It also relayouts if the
                        // position moved.
                        CursorPosition = CursorPosition;
                    }
                }
                if (text != lastvalue)
                {
                    // Each keystroke that edits the text assigns Text once, so each one raises
                    // Changed.
                    Interact(GuiState.Changed, 0, 0);
                }
                lastvalue = text;
            }
        }

        /// <summary>
        /// Gets or sets the cursors current position.
        /// </summary>
        public int CursorPosition
        {
            get { return cursorpos; }
            set
            {
                // The value is clamped to 0 through the buffer length; for a buffer of 5
                // characters, 9 becomes 5 and -2 becomes 0. Layout reruns only if the clamped
                // value differs from the last one.
                cursorpos = value;
                if (cursorpos <= 0)
                { cursorpos = 0; }
                else if (cursorpos > currenttext.Length)
                { cursorpos = currenttext.Length; }
                if (cursorpos != lastCursorPosition)
                { UpdateTextBox(); }
                lastCursorPosition = cursorpos;
            }
        }

        /// <summary>
        /// Returns or sets the max amount of characters in the TextBox. 0 or less is infinite.
        /// </summary>
        public int MaxCharacters
        {
            get { return maxCharacters; }
            set
            {
                maxCharacters = value;
                // Truncation goes through Text, so the buffer, label, cursor and Changed all
                // follow. With a maximum of 4, "hello" becomes "hell". A value of 0 or less leaves
                // the text alone.
                if (maxCharacters > 0 && text != null && text.Length > maxCharacters)
                { Text = text.Substring(0, maxCharacters); }
            }
        }

        /// <summary>
        /// Returns or sets the height of textbox gadget.
        /// </summary>
        public override float Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                // The base height changes first so the relayout reads the new size.
                base.Height = value;
                UpdateTextBox();
            }
        }

        /// <summary>
        /// Positions the label and cursor inside the box and does nothing while there is no label.
        /// </summary>
        private void UpdateTextBox()
        {
            if (label != null)
            {
                label.Width = width - margin * 2;
                label.Height = height;
                label.X = margin;
                label.Y = 0;
                // The cursor's height is the label's font size and its width comes from the cursor
                // design's aspect ratio. Its x is the label's offset of the character at cursorpos
                // plus the margin, because the label itself starts one margin in.
                cursor.Height = label.FontSize;
                cursor.Width = cursor.DesignAspectRatio * cursor.Height;
                cursor.X = label.GetCharacterPositionX(cursorpos, 0f) + margin;
                cursor.Y = Height / 2 - cursor.Height / 2;
            }
        }

        /// <summary>
        /// Returns or sets the margin of the textbox from border to cursor.
        /// </summary>
        public float Margin
        {
            get { return margin; }
            // The layout is refreshed immediately so the new inset takes effect.
            set { margin = value; UpdateTextBox(); }
        }

        /// <summary>
        /// Limits text based on text width
        /// </summary>
        public bool LimitTextToWidth
        {
            get { return limitTextToWidth; }
            set { limitTextToWidth = value; }
        }

        /// <summary>
        /// Handles one key action; KeyDown calls it once and KeyPressed calls it repeatedly while a
        /// key is held.
        /// </summary>
        private void ManageKeys(Keys key)
        {
            // The old text and position are kept for the width rollback below and to decide
            // whether KeyHit fires.
            string oldText = text;
            int oldPosition = cursorpos;

            switch (key)
            {
                case Keys.Escape:
                    // Escape restores the text from when focus was gained, then drops focus, which
                    // unhooks the keyboard.
                    Text = textRemember;
                    HasFocus = false;
                    break;
                case Keys.Return:
                case Keys.NumPadEnter:
                    // Focus is dropped before EnterHit runs, so handlers see a box that is no
                    // longer listening to keys. They receive the box's x and y fields.
                    HasFocus = false;
                    if (EnterHit != null)
                        EnterHit(this, x, y);
                    break;
                case Keys.BackSpace:
                    if (cursorpos > 0)
                    {
                        // The cursor moves back first and the character now at its position is
                        // removed: "abc" with the cursor at 2 becomes "ac" with the cursor at 1.
                        CursorPosition -= 1;
                        currenttext.Remove(cursorpos, 1);
                        Text = currenttext.ToString();
                    }
                    break;
                case Keys.Space:
                    // Insertion is allowed when no limit is set (maxCharacters of 0 or less), or
                    // when both the cursor and the length are below the limit; with a limit of 5,
                    // a sixth character is refused.
                    if ((CursorPosition < maxCharacters && Text.Length < maxCharacters) || maxCharacters <= 0)
                    {
                        currenttext.Insert(cursorpos, " ");
                        Text = currenttext.ToString();
                        CursorPosition += 1;
                    }
                    break;
                case Keys.Delete:
                    // Delete removes the character after the cursor, and the cursor stays where it
                    // is.
                    if (cursorpos < currenttext.Length)
                    {
                        currenttext.Remove(cursorpos, 1);
                        Text = currenttext.ToString();
                    }
                    break;
                case Keys.Left:
                    // The CursorPosition setter clamps, so Left at 0 and Right at the end do
                    // nothing.
                    CursorPosition -= 1;
                    break;
                case Keys.Right:
                    CursorPosition += 1;
                    break;
                case Keys.Home:
                    CursorPosition = 0;
                    break;
                case Keys.End:
                    CursorPosition = currenttext.Length;
                    break;
                // Navigation, modifier and function keys listed here type nothing. Shift and AltGr
                // state is tracked in KeyDown and KeyUp instead.
                case Keys.Tab:
                case Keys.LeftControl:
                case Keys.RightControl:
                case Keys.LeftShift:
                case Keys.RightShift:
                case Keys.LeftMenu:
                case Keys.RightMenu:
                case Keys.Capital:
                case Keys.F1:
                case Keys.F2:
                case Keys.F3:
                case Keys.F4:
                case Keys.F5:
                case Keys.F6:
                case Keys.F7:
                case Keys.F8:
                case Keys.F9:
                case Keys.F10:
                case Keys.F11:
                case Keys.F12:
                case Keys.F13:
                case Keys.F14:
                case Keys.F15:
                case Keys.Circumflex:
                case Keys.Unlabeled:
                case Keys.PlayPause:
                case Keys.Pause:
                case Keys.UpArrow:
                case Keys.Prior:
                case Keys.DownArrow:
                case Keys.Next:
                case Keys.LeftWindows:
                case Keys.RightWindows:
                case Keys.Power:
                case Keys.Insert:
                    break;

                default:
                    // Fallback character used when GUI.KeyCodeToString gives null; the keys in the
                    // last group give a space.
                    char addmore = ' ';
                    switch (key)
                    {
                        case Keys.D1: addmore = '1'; break;
                        case Keys.D2: addmore = '2'; break;
                        case Keys.D3: addmore = '3'; break;
                        case Keys.D4: addmore = '4'; break;
                        case Keys.D5: addmore = '5'; break;
                        case Keys.D6: addmore = '6'; break;
                        case Keys.D7: addmore = '7'; break;
                        case Keys.D8: addmore = '8'; break;
                        case Keys.D9: addmore = '9'; break;
                        case Keys.D0: addmore = '0'; break;
                        case Keys.Minus: addmore = '-'; break;
                        case Keys.NumPadMinus: addmore = '-'; break;
                        case Keys.NumPadPlus: addmore = '+'; break;
                        case Keys.Equals: addmore = '='; break;
                        case Keys.LeftBracket: addmore = '('; break;
                        case Keys.RightBracket: addmore = ')'; break;
                        case Keys.SemiColon: addmore = ';'; break;
                        case Keys.Comma: addmore = ','; break;
                        case Keys.Period: addmore = '.'; break;
                        case Keys.Slash: addmore = '-'; break;
                        case Keys.NumPadStar: addmore = '*'; break;
                        case Keys.At: addmore = '@'; break;
                        case Keys.Colon: addmore = ':'; break;
                        case Keys.Underline: addmore = '_'; break;
                        case Keys.NumPadPeriod: addmore = '.'; break;
                        case Keys.NumPad0: addmore = '0'; break;
                        case Keys.NumPad1: addmore = '1'; break;
                        case Keys.NumPad2: addmore = '2'; break;
                        case Keys.NumPad3: addmore = '3'; break;
                        case Keys.NumPad4: addmore = '4'; break;
                        case Keys.NumPad5: addmore = '5'; break;
                        case Keys.NumPad6: addmore = '6'; break;
                        case Keys.NumPad7: addmore = '7'; break;
                        case Keys.NumPad8: addmore = '8'; break;
                        case Keys.NumPad9: addmore = '9'; break;
                        case Keys.Divide: addmore = '/'; break;
                        case Keys.OemSemicolon:
                        case Keys.Apostrophe:
                        case Keys.Grave:
                        case Keys.BackSlash:
                        case Keys.Numlock:
                        case Keys.OemMinus:
                        case Keys.OemComma:
                        case Keys.NoConvert:
                        case Keys.OemPeriod:
                        case Keys.MyComputer:
                        case Keys.Mail:
                        case Keys.MediaSelect:
                            addmore = ' '; break;
                        // Any other key falls back to the first character of its enum member name,
                        // so a member named Q would give 'Q'.
                        default: addmore = key.ToString("G", CultureInfo.InvariantCulture)[0]; break;
                    }
                    if ((CursorPosition < maxCharacters && Text.Length < maxCharacters) || maxCharacters <= 0)
                    {
                        // The GUI's own mapping, with the Shift and AltGr state, takes precedence
                        // over the fallback character.
                        string letter = GUI.KeyCodeToString(key, isShiftPressed, isAltGrPressed);
                        if (letter == null)
                        { letter = addmore.ToString(CultureInfo.InvariantCulture); }
                        // Case is forced afterwards, whatever the source of the letter: upper case
                        // when Shift is held or Caps Lock is on, lower case otherwise.
                        if (isShiftPressed || System.Console.CapsLock)
                        { currenttext.Insert(cursorpos, letter.ToString(CultureInfo.InvariantCulture).ToUpper()); }
                        else
                        { currenttext.Insert(cursorpos, letter.ToString(CultureInfo.InvariantCulture).ToLower()); }

                        Text = currenttext.ToString();
                        CursorPosition += 1;
                    }
                    break;
            }
            // With width limiting on, any edit whose text reaches the inner width, or that pushes
            // the cursor past it, is undone. The method then returns without KeyHit and without
            // resetting the blink. This path reads the label directly, so it needs a font to have
            // been set.
            if (limitTextToWidth)
            {
                if (label.TextWidth >= width - margin * 2 || cursor.X > width - margin * 2)
                {
                    Text = oldText;
                    CursorPosition = oldPosition;
                    return;
                }
            }
            // KeyHit fires only when the text changed; cursor movement alone does not raise it.
            if (oldText != text)
            {
                UpdateTextBox();
                if (KeyHit != null)
                { KeyHit(this, 0, 0); }
            }
            // Resetting the blink keeps the cursor visible for the first half period after every
            // key.
            cursorBlinkProgress = 0;
        }

        /// <summary>
        /// Records modifier state and types the key once. While a repeat is running, KeyDown does
        /// not type, and keys reach ManageKeys only through KeyPressed.
        /// </summary>
        private void KeyDown(Keys key)
        {
            switch (key)
            {
                case Keys.LeftShift:
                case Keys.RightShift:
                    isShiftPressed = true;
                    break;
                case Keys.RightMenu:
                    isAltGrPressed = true;
                    break;
            }
            if (!fastInput)
                ManageKeys(key);
        }

        /// <summary>
        /// Releasing any key clears the modifier it represents and ends the repeat state, so the
        /// next held key must wait the full delay again.
        /// </summary>
        private void KeyUp(Keys key)
        {
            switch (key)
            {
                case Keys.LeftShift:
                case Keys.RightShift:
                    isShiftPressed = false;
                    break;
                case Keys.RightMenu:
                    isAltGrPressed = false;
                    break;
            }
            fastInput = false;
            timePressed = 0;
        }

        /// <summary>
        /// Sets or returns the fast input delay when holding down a key.
        /// </summary>
        public float FastInputDelay
        {
            get { return fastInputDelay; }
            set { fastInputDelay = value; }
        }

        /// <summary>
        /// Sets or returns the fast input writing speed delay.
        /// </summary>
        public float WriteSpeed
        {
            get { return writeSpeed; }
            set { writeSpeed = value; }
        }

        /// <summary>
        /// Each call adds the elapsed time for the held key; Shift and AltGr never repeat. Once the
        /// hold time passes fastInputDelay, the key is typed whenever delayTime exceeds writeSpeed.
        /// With the defaults, a key held for more than 1.0 then types about every 0.06.
        /// </summary>
        private void KeyPressed(Keys key)
        {
            if (key != Keys.RightShift && key != Keys.LeftShift && key != Keys.RightMenu)
            {
                timePressed += GUI.ElapsedTime;
                if (timePressed > fastInputDelay)
                {
                    fastInput = true;
                }
                if (fastInput)
                {
                    delayTime += GUI.ElapsedTime;
                    if (delayTime > writeSpeed)
                    {
                        ManageKeys(key);
                        delayTime = 0.0f;
                    }
                }
            }
        }

        private void TextBox_Focus(Gadget source, float x, float y)
        {
            // The keyboard handlers are attached only while focused; TextBox_UnFocus detaches the
            // same three.
            GUI.KeyDownEvent += KeyDown;
            GUI.KeyUpEvent += KeyUp;
            GUI.KeyPressedEvent += KeyPressed;
            cursor.needRefresh = false;
            cursor.Visible = true;
            // Resetting the last position to -1 forces the assignment below to run UpdateTextBox,
            // so the cursor is placed at the end of the text even if the position did not change.
            lastCursorPosition = -1;
            if (text != null)
            { CursorPosition = text.Length; }
            else
            { CursorPosition = 0; }
            // The repeat state is cleared so a key held from before focus does not start repeating
            // at once.
            fastInput = false;
            timePressed = 0;
            delayTime = 0;
            // Saved for Escape, which puts this text back.
            textRemember = text;
            cursorBlinkProgress = 0;
            Active += TextBox_Active;
        }

        /// <summary>
        /// Undoes TextBox_Focus: keys stop reaching the box, the cursor hides and the blink handler
        /// is removed.
        /// </summary>
        private void TextBox_UnFocus(Gadget source, float x, float y)
        {
            GUI.KeyDownEvent -= KeyDown;
            GUI.KeyUpEvent -= KeyUp;
            GUI.KeyPressedEvent -= KeyPressed;
            cursor.needRefresh = true;
            cursor.Visible = false;
            Active -= TextBox_Active;
        }

        /// <summary>
        /// Writes quads into the vertex array starting at i and returns the next free index. It
        /// returns i unchanged when i is within 36 entries of the end, and then neither the box nor
        /// its children are drawn.
        /// </summary>
        internal override int Render(VPositionColorTexture[] vertices, ref Texture useThisTexture, int i)
        {
            if (visible)
            {
                if (i >= vertices.Length - 36)
                    return i;
                if (!hollow)
                    GUI.AddToUpdateList(this);
                index = i;

                // A new draw call is recorded only when the texture changes, so consecutive quads
                // that share a texture are drawn together.
                if (element != null)
                {
                    if (useThisTexture != element.Texture)
                    {
                        useThisTexture = element.Texture;
                        gui.AddDrawCall(index, element.Texture);
                    }
                    // The frame uses a fixed border of 6: corners are 6 by 6 and the edge pieces
                    // stretch across the width or height minus both corners. For a 100 by 30 box,
                    // the top edge is 88 wide and the sides are 18 tall.
                    float borderWidth = 6.0f, midX = 0, midWidth = width - borderWidth * 2, midY = 0, midHeight = height - borderWidth * 2;

                    // Make background
                    if (hasBackground && elements[4] != null)
                    {
                        if (useThisTexture != elements[4].Texture)
                        {
                            useThisTexture = elements[4].Texture;
                            gui.AddDrawCall(i, elements[4].Texture);
                        }
                        float u = elements[4].w / elements[4].texelWidth / gui.InputScales[0];
                        float v = elements[4].h / elements[4].texelHeight / gui.InputScales[1];
                        // The background covers the whole box (midX and midY are 0) and is drawn
                        // first, so the border pieces overlay its edges.
                        i = gui.DrawQuad(elements[4], vertices, i, GlobalX + midX, GlobalY + midY, width - midX * 2, height - midY * 2, u, v, color);
                    }

                    // Make topleft
                    if (elements[0] != null)
                    {
                        if (useThisTexture != elements[0].Texture)
                        {
                            useThisTexture = elements[0].Texture;
                            gui.AddDrawCall(i, elements[0].Texture);
                        }
                        i = gui.DrawQuad(elements[0], vertices, i, GlobalX, GlobalY, borderWidth, borderWidth, borderWidth, borderWidth, color);
                    }
                    // Make top
                    if (elements[1] != null)
                    {
                        if (useThisTexture != elements[1].Texture)
                        {
                            useThisTexture = elements[1].Texture;
                            gui.AddDrawCall(i, elements[1].Texture);
                        }
                        // The horizontal texture coordinate of the top edge scales the piece's
                        // texel ratio by the piece's width-to-height ratio. The bottom edge uses
                        // the same formula, and the side edges use the vertical counterpart.
                        i = gui.DrawQuad(elements[1], vertices, i, GlobalX + borderWidth, GlobalY, midWidth, borderWidth, elements[1].w / elements[1].texelWidth / gui.InputScales[0] * (elements[1].w / elements[1].h), borderWidth, color);
                    }
                    // Make topright
                    if (elements[2] != null)
                    {
                        if (useThisTexture != elements[2].Texture)
                        {
                            useThisTexture = elements[2].Texture;
                            gui.AddDrawCall(i, elements[2].Texture);
                        }
                        i = gui.DrawQuad(elements[2], vertices, i, GlobalX + width - borderWidth, GlobalY, borderWidth, borderWidth, borderWidth, borderWidth, color);
                    }
                    // Make left
                    if (elements[3] != null)
                    {
                        if (useThisTexture != elements[3].Texture)
                        {
                            useThisTexture = elements[3].Texture;
                            gui.AddDrawCall(i, elements[3].Texture);
                        }
                        i = gui.DrawQuad(elements[3], vertices, i, GlobalX, GlobalY + borderWidth, borderWidth, midHeight, borderWidth, elements[3].h / elements[3].texelHeight / gui.InputScales[1] * (elements[3].h / elements[3].w), color);
                    }
                    // Make right
                    if (elements[5] != null)
                    {
                        if (useThisTexture != elements[5].Texture)
                        {
                            useThisTexture = elements[5].Texture;
                            gui.AddDrawCall(i, elements[5].Texture);
                        }
                        i = gui.DrawQuad(elements[5], vertices, i, GlobalX + width - borderWidth, GlobalY + borderWidth, borderWidth, midHeight, borderWidth, elements[5].h / elements[5].texelHeight / gui.InputScales[1] * (elements[5].h / elements[5].w), color);
                    }

                    // Make bottomleft
                    float v2 = GlobalY + height - borderWidth;
                    if (elements[6] != null)
                    {
                        if (useThisTexture != elements[6].Texture)
                        {
                            useThisTexture = elements[6].Texture;
                            gui.AddDrawCall(i, elements[6].Texture);
                        }
                        i = gui.DrawQuad(elements[6], vertices, i, GlobalX, v2, borderWidth, borderWidth, borderWidth, borderWidth, color);
                    }
                    // Make bottom
                    if (elements[7] != null)
                    {
                        if (useThisTexture != elements[7].Texture)
                        {
                            useThisTexture = elements[7].Texture;
                            gui.AddDrawCall(i, elements[7].Texture);
                        }
                        i = gui.DrawQuad(elements[7], vertices, i, GlobalX + borderWidth, v2, midWidth, borderWidth, elements[7].w / elements[7].texelWidth / gui.InputScales[0] * (elements[7].w / elements[7].h), borderWidth, color);
                    }
                    // Make bottomright
                    if (elements[8] != null)
                    {
                        if (useThisTexture != elements[8].Texture)
                        {
                            useThisTexture = elements[8].Texture;
                            gui.AddDrawCall(i, elements[8].Texture);
                        }
                        i = gui.DrawQuad(elements[8], vertices, i, GlobalX + width - borderWidth, v2, borderWidth, borderWidth, borderWidth, borderWidth, color);
                    }
                }

                // Children are drawn after the frame, so the label and cursor appear on top of it.
                foreach (Gadget g in children)
                {
                    i = g.Render(vertices, ref useThisTexture, i);
                }
            }
            return i;
        }

        internal override void Save(XmlTextWriter file)
        {
            // Writes one TextBox element holding the base properties and this box's settings as
            // invariant-culture attributes.
            file.WriteStartElement("TextBox");
            SaveProperties(file);
            file.WriteStartAttribute("font");
            file.WriteString(Font);
            file.WriteEndAttribute();

            file.WriteStartAttribute("fontSize");
            file.WriteString(FontSize.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("text");
            file.WriteString(Text.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("maxCharacters");
            file.WriteString(MaxCharacters.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("fastInputDelay");
            file.WriteString(FastInputDelay.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("writeSpeed");
            file.WriteString(WriteSpeed.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            file.WriteStartAttribute("margin");
            file.WriteString(Margin.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("cursorPosition");
            file.WriteString(CursorPosition.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            // The label and cursor are handed to SaveChildren along with the writer. Clone
            // likewise skips these two, because each box creates its own in InitTextBox and the
            // Text setter.
            SaveChildren(file, label, cursor);

            file.WriteEndElement();
        }

        internal static TextBox Load(XmlTextReader file, Gui gui, Gadget parent)
        {
            TextBox result = null;

            // Only a 1 by 1 box with no text is built here; LoadProperties fills in its size, font
            // and other settings from the attributes.
            if (parent == null)
            { result = new TextBox(gui, 0, 0, 1, 1, ""); }
            else
            { result = new TextBox(parent, 0, 0, 1, 1, ""); }

            return result;
        }

        internal override void LoadProperties(XmlTextReader file)
        {
            base.LoadProperties(file);

            // Font and size are applied before the text, maxCharacters after it so an over-long
            // saved text is truncated, and cursorPosition last so it is clamped against the loaded
            // text.
            if (file.MoveToAttribute("font"))
            { Font = file.ReadContentAsString(); }

            if (file.MoveToAttribute("fontSize"))
            { FontSize = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture); }

            if (file.MoveToAttribute("text"))
            { Text = file.ReadContentAsString(); }

            if (file.MoveToAttribute("maxCharacters"))
            { MaxCharacters = Convert.ToInt32(file.ReadContentAsString()); }

            if (file.MoveToAttribute("fastInputDelay"))
            { FastInputDelay = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture); }

            if (file.MoveToAttribute("writeSpeed"))
            { WriteSpeed = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture); }

            if (file.MoveToAttribute("margin"))
            { Margin = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture); }

            if (file.MoveToAttribute("cursorPosition"))
            { CursorPosition = Convert.ToInt32(file.ReadContentAsString()); }
        }

        internal override void CloneProperties(Gadget source)
        {
            base.CloneProperties(source);
            // The cast throws if the source is not a TextBox. Every value goes through its setter,
            // so the label and layout follow each change.
            TextBox tempTextBox = (TextBox)source;

            Font = tempTextBox.Font;
            FontSize = tempTextBox.FontSize;
            MaxCharacters = tempTextBox.MaxCharacters;
            FastInputDelay = tempTextBox.FastInputDelay;
            WriteSpeed = tempTextBox.WriteSpeed;
            Margin = tempTextBox.Margin;
            CursorPosition = tempTextBox.CursorPosition;
            Text = tempTextBox.Text;
        }

        internal override Gadget Clone(Gadget parent)
        {
            TextBox result;

            // The copy gets its own cursor and label from its constructor, which is why the
            // source's two are skipped when children are cloned below.
            if (parent == null)
            { result = new TextBox(gui, X, Y, Width, Height, font); }
            else
            { result = new TextBox(parent, X, Y, Width, Height, font); }

            result.CloneProperties(this);

            foreach (Gadget child in children)
            {
                // Every other child is cloned under the new box.
                if (child != cursor && child != label)
                    child.Clone(result);
            }

            return result;
        }
    }

    /// <summary>
    /// Pairs a vertex with a gui rectangle and a texture.
    /// </summary>
    public class DrawCall
    {
        /// <summary>
        /// Index of the first vertex in the pair.
        /// </summary>
        public int vertex;
        /// <summary>
        /// Rectangle in the pair.
        /// </summary>
        public GuiRectangle rectangle;
        /// <summary>
        /// Texture in the pair.
        /// </summary>
        public Texture texture;

        /// <summary>
        /// Constructor for a draw call, pairing a vertex with a gui rectangle and a texture.
        /// </summary>
        /// <param name="vertex">First vertex in the pair.</param>
        /// <param name="rectangle">Gui rectangle in the pair.</param>
        /// <param name="texture">Texture in the pair.</param>
        public DrawCall(int vertex, GuiRectangle rectangle, Texture texture)
        {
            // Stores the three arguments as given, without validation.
            this.vertex = vertex;
            this.rectangle = rectangle;
            this.texture = texture;
        }
    }
}
