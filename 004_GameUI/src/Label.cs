/*
 * Lays text out as one textured quad per glyph from a bitmap font and writes those quads into the
 * GUI's shared vertex array. Any setter that changes the layout calls ReCreateText, which only
 * marks the text dirty and asks for a refresh. The real work is deferred: Refresh, or any position
 * query, runs CalcTextPositions. That method rebuilds the glyph list in label-relative
 * coordinates, plus a list of lines, applying wrapping and alignment. Refresh then shifts the
 * glyphs to screen space by the global position, and Render copies them out as vertices. Save,
 * LoadProperties and Clone carry the font, size, text, alignment and wrap settings as XML
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace GameUI
{
    /// <summary>
    /// Label is the gadget that renders and contains the text.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This GUI system supports bitmap based fonts. You can produce such
    /// a font with a bitmap font generator.
    /// </para>
    /// </remarks> 
    public class Label : Gadget
    {
        // have to keep the positions and sizes in another array to
        // protected label text against deformation if it gets too small
        private class Character
        {
            /// <summary>
            /// Atlas region of the glyph; stays null for spaces and placeholder characters, which
            /// have render set to false so Render never reads it.
            /// </summary>
            public GuiDesignElement piece;
            /// <summary>
            /// Glyph box relative to the label's top-left, in the same units as Width and Height;
            /// CalcTextPositions fills it and the alignment pass shifts it.
            /// </summary>
            public float iX1, iY1, iX2, iY2; // internal
            /// <summary>
            /// Screen box, rebuilt on every Refresh as the global position plus the internal box,
            /// so moving the label needs no new layout.
            /// </summary>
            public float qX1, qY1, qX2, qY2; // on screen
            public bool render = true;
        }
        /// <summary>
        /// Resolved font used for layout and rendering; fontName is the lowercased key it was
        /// looked up by.
        /// </summary>
        private GuiFont font;
        private string text;
        /// <summary>
        /// Dirty flag: set when layout inputs change and cleared by whichever of Refresh,
        /// GetTextWidth, GetCharacterPositionX or GetCharacterPositionY recalculates first.
        /// </summary>
        private bool shouldUpdateText;
        private bool wrap;
        private bool wordWrap;
        private HAlignment hAlignment = HAlignment.Left;
        private VAlignment vAlignment = VAlignment.Top;
        private string fontName;
        private float fontSize;
        /// <summary>
        /// Global size recorded at the last refresh that was started by the parent; a difference
        /// from the current global size triggers a new layout.
        /// </summary>
        private float lastWidth = 0, lastHeight = 0;
        private bool adjustHeightToTextHeight;
        /// <summary>
        /// One entry per laid-out character, in text order, except for newlines and code points of
        /// 256 or more, which get no entry; so an index into this list can differ from an index
        /// into the text.
        /// </summary>
        private List<Character> characters = new List<Character>();
        /// <summary>
        /// Ranges into characters, one per visual row, used to shift each row during alignment and
        /// to count rows for TextHeight.
        /// </summary>
        private List<Line> lines = new List<Line>();

        public bool TextWrap
        {
            get { return wrap; }
            set
            {
                // ReCreateText runs before the field is assigned, which is harmless because it
                // only flags the change; the layout reads the new value later.
                if (wrap != value)
                {
                    ReCreateText();
                }
                wrap = value;
            }
        }
        public bool WordWrap
        {
            get { return wordWrap; }
            set
            {
                if (wordWrap != value)
                {
                    ReCreateText();
                }
                wordWrap = value;
            }
        }

        public enum HAlignment { Left, Center, Right };
        public enum VAlignment { Top, Center, Bottom };

        public HAlignment HAlign
        {
            get { return hAlignment; }
            set
            {
                if (hAlignment != value)
                {
                    ReCreateText();
                }
                hAlignment = value;
            }
        }

        public VAlignment VAlign
        {
            get { return vAlignment; }
            set
            {
                if (vAlignment != value)
                {
                    ReCreateText();
                }
                vAlignment = value;
            }
        }

        // n.b. no guarantee that font with that name exists,
        // if it doesnt it will fallback to the first font
        // returned by the dictionary Fonts in the GUI manager
        public string Font
        {
            // Returns the resolved key, which after a fallback can differ from the name that was
            // assigned.
            get { return fontName; }
            set
            {
                string oldFontName = fontName;
                fontName = value;
                // Font keys are compared in lowercase, so the dictionary is expected to hold
                // lowercase keys.
                fontName = fontName.ToLower();
                if (fontName != "")
                {
                    // fallback if no font exists with this name
                    if (!design.Fonts.ContainsKey(fontName))
                    {
                        // Takes whichever key the dictionary enumerates first; if the dictionary
                        // is empty, the unknown name is kept and the previous font object stays in
                        // place.
                        foreach (string key in design.Fonts.Keys)
                        {
                            fontName = key;
                            break;
                        }
                    }

                    if (design.Fonts.ContainsKey(fontName))
                    {
                        font = Design.Fonts[fontName];
                    }
                }
                // On the first assignment oldFontName is still null, so any name, even an empty
                // one, counts as a change and schedules a layout; this is what gives a new label
                // its first layout.
                if (fontName != (oldFontName))
                {
                    ReCreateText();
                }
                // The base element follows the current font object, which is left unchanged for an
                // empty name, so an empty name keeps whatever font was set before.
                if (font != null)
                {
                    element = font.Element;
                }
                else
                {
                    element = null;
                }
            }
        }

        public float FontSize
        {
            get { return fontSize; }
            set
            {
                if (fontSize != value)
                {
                    ReCreateText();
                }
                fontSize = value;
            }
        }
        public string Text
        {
            get { return text; }
            set
            {
                // The field is written before ReCreateText so the new text is already in place
                // when the deferred layout runs.
                if (text != value)
                {
                    text = value;
                    ReCreateText();
                }
                text = value;
            }
        }
        public float TextWidth
        {
            get
            {
                // Spans every laid-out character, so on multi-line text it is the width from the
                // leftmost glyph edge to the rightmost one across all rows.
                return GetTextWidth(characters.Count);
            }
        }
        public float TextHeight
        {
            get
            {
                // Row count times scaled line height; e.g. LineHeight 20, 3 lines and fontSize 0.5
                // give 30. It uses the lines from the last layout and needs a font to be set.
                return (font.LineHeight * lines.Count * fontSize);
            }
        }
        /// <summary>
        /// Use this function to get the text width of be part of the text (if parts should have different colour).
        /// <para>
        /// The total width of the <see cref="Text"/> is available
        /// as <see cref="TextWidth"/>.
        /// </para>
        /// </summary>
        /// <param name="index">
        /// Calculate the width uptil the character at position <c>index</c>
        /// notice that this is the length of the line at this point,
        /// if linebreaks occur the return width may no longer be
        /// increasing monotonously.
        /// </param>
        /// <returns>
        /// Width of text from 0 to index.
        /// </returns>
        public float GetTextWidth(int index)
        {
            // An index of zero or less means an empty prefix and returns 0 without triggering a
            // layout.
            if (index > 0)
            {
                if (shouldUpdateText)
                {
                    // The flag is cleared before CalcTextPositions, so if the layout sets Height
                    // (AdjustHeightToTextHeight) the flag set again by the Height setter survives
                    // and asks for another layout later.
                    shouldUpdateText = false;
                    CalcTextPositions();
                }
                if (characters.Count > 0 && index <= characters.Count)
                {
                    // Takes the min left edge and max right edge over characters 0 to index-1;
                    // e.g. boxes 0–10 and 10–22 with index 2 give 22. Both bounds include
                    // alignment offsets, so the difference is unaffected by alignment.
                    float minX = characters[0].iX1;
                    float maxX = characters[0].iX2;
                    for (int i = 0; i < index; i++)
                    {
                        if (characters[i].iX1 < minX) minX = characters[i].iX1;
                        if (characters[i].iX2 > maxX) maxX = characters[i].iX2;
                    }
                    return (maxX - minX);
                }
                else
                {
                    return (0);
                }
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Bottom of the lowest glyph box measured from the top of the label; trailing newlines add
        /// no characters and so add no height. Called inside CalcTextPositions before alignment
        /// offsets are applied.
        /// </summary>
        private float GetTextHeight()
        {
            if (characters.Count > 0)
            {
                float maxY = float.MinValue;
                foreach (Character c in characters)
                {
                    if (c.iY2 > maxY) maxY = c.iY2;
                }
                return maxY;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Use this function to position items on the gadget
        /// relative to the text's position.
        /// <para>
        /// if %<paramref name="index"/> is <c>0</c>
        /// you get the position of the start of the text.
        /// </para>
        /// </summary>
        /// <param name="index">
        /// the position of the character at %<paramref name="index"/>-1
        /// is used in calculations.
        /// </param>
        /// <param name="margin">
        /// Add a constant to the return value
        /// to adjust for proper alingment.
        /// </param>
        /// <returns>
        /// The X position <paramref name="margin"/> after
        /// character <paramref name="index"/>-1, relative
        /// to the label.
        /// </returns>
        internal float GetCharacterPositionX(int index, float margin)
        {
            if (shouldUpdateText)
            {
                shouldUpdateText = false;
                CalcTextPositions();
            }
            // The anchor side depends on alignment: left-aligned text grows to the right, so the
            // end of character index-1 is used. Centered and right-aligned text use the start of
            // character index. Margin is added after a right edge and subtracted before a left
            // edge.
            switch (hAlignment)
            {
                case HAlignment.Left:
                    if (index > 0 && characters.Count > 0 && index <= characters.Count)
                    {
                        return characters[index - 1].iX2 + margin;
                    }
                    else
                    {
                        // Index 0 or past the end falls back to the label's left edge.
                        return 0;
                    }
                case HAlignment.Center:
                    if (characters.Count > 0 && index < characters.Count)
                    {
                        return characters[index].iX1 - margin;
                    }
                    else
                    {
                        if (characters.Count > 0)
                        {
                            // At or past the end of the text, the anchor is the right edge of the
                            // last character; an empty label answers with its horizontal middle.
                            return characters[characters.Count - 1].iX2 + margin;
                        }
                        else
                        {
                            return (width / 2);
                        }
                    }
                case HAlignment.Right:
                    if (characters.Count > 0 && index < characters.Count)
                    {
                        return characters[index].iX1 - margin;
                    }
                    else
                    {
                        // With no character at index, the anchor is the label's right edge, where
                        // right-aligned text ends.
                        return width;
                    }
                default:
                    return 0;
            }
        }

        /// <summary>
        ///  Use this function to position items on the gadget
        /// <para>
        /// Position relative to the text's upper line position.
        /// </para>
        /// </summary>
        /// <param name="index">
        /// the position of the character at %<paramref name="index"/>-1
        /// is used in calculations.
        /// </param>
        /// <returns>
        /// The Y position of line <paramref name="index"/>.
        /// </returns>
        internal float GetCharacterPositionY(int index)
        {
            if (index > 0)
            {
                if (shouldUpdateText)
                {
                    shouldUpdateText = false;
                    CalcTextPositions();
                }
                if (characters.Count > 0 && index <= characters.Count)
                {
                    // Unlike the X variant, this adds GlobalY, so the result is in screen space:
                    // the bottom edge of character index-1.
                    return (GlobalY + characters[index - 1].iY2);
                }
            }
            // Index 0, out-of-range indices and empty text all yield 0.
            return 0;
        }


        /// <summary>
        /// A row of text: startCharacter is inclusive and endCharacter exclusive, both indices into
        /// characters; width is the row's advance width, used to center or right-align it.
        /// </summary>
        private struct Line
        {
            public int startCharacter;
            public int endCharacter;
            public float width;
            public Line(int startCharacter, int endCharacter, float width)
            {
                this.startCharacter = startCharacter;
                this.endCharacter = endCharacter;
                this.width = width;
            }
        }

        /// <param name="gui">GUI this label belongs to</param>
        /// <param name="x">X position (between 0.0 and 1.0)</param>
        /// <param name="y">Y position (between 0.0 and 1.0)</param>
        /// <param name="font">Font design name</param>
        /// <param name="fontsize">Font size</param>
        /// <param name="text">Label text</param>
        public Label(Gui gui, string font, float fontsize, string text, float x, float y)
            : base("button", gui, x, y, 1, 1)
        {
            Font = font;
            fontSize = fontsize;
            this.text = text;
            Init();
        }
        /// <param name="parent">Parent gadget</param>
        /// <param name="x">X position relative to parent (between 0.0 and 1.0)</param>
        /// <param name="y">Y position relative to parent (between 0.0 and 1.0)</param>
        /// <param name="font">Font design name</param>
        /// <param name="fontsize">Font size</param>
        /// <param name="text">Label text</param>
        public Label(Gadget parent, string font, float fontsize, string text, float x, float y)
            : base("button", parent, x, y, 1, 1)
        {
            Font = font;
            fontSize = fontsize;
            this.text = text;
            Init();
        }
        private void Init()
        {
            // Labels are hollow and disabled by default, so they take no input and Render does not
            // add them to the update list.
            Enabled = false;
            Hollow = true;
            AdjustHeightToTextHeight = false;
        }

        #region Update
        internal override void Refresh()
        {
            // base.Refresh runs first so that globalWidth, globalHeight and the global position
            // are current before they are compared and used for the quads.
            base.Refresh();
            // Only a refresh started by the parent compares sizes; direct Width or Height
            // assignments set the dirty flag themselves.
            if (parent != null && parent.needRefresh)
            {
                if (globalWidth != lastWidth || globalHeight != lastHeight)
                {
                    shouldUpdateText = true;
                }
                lastWidth = globalWidth;
                lastHeight = globalHeight;
            }

            // update text position and scale if control was updated
            if (shouldUpdateText)
            {
                CalcTextPositions();
                // Cleared after the layout, so if CalcTextPositions resized the label through
                // Height, that new dirty flag is dropped here and does not cause a second layout.
                shouldUpdateText = false;
            }

            // update the quad points (text can't be deformed!)
            foreach (Character c in characters)
            {
                c.qX1 = GlobalX + c.iX1;
                c.qY1 = GlobalY + c.iY1;
                c.qX2 = GlobalX + c.iX2;
                c.qY2 = GlobalY + c.iY2;
            }
        }
        #endregion

        public override float Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                // Only flags the layout; no refresh is requested here, so the new positions appear
                // on the next Refresh or position query.
                base.Width = value;
                shouldUpdateText = true;
            }
        }
        public override float Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
                shouldUpdateText = true;
            }
        }

        /// <summary>
        /// Sets the height to match the height the label needs to display its text.
        /// </summary>
        public bool AdjustHeightToTextHeight
        {
            // The setter does not schedule a layout; the new value takes effect the next time
            // CalcTextPositions runs.
            get { return adjustHeightToTextHeight; }
            set
            {
                adjustHeightToTextHeight = value;
            }
        }

        private void ReCreateText()
        {
            // Only the first change since the last layout requests a refresh; later changes find
            // the flag already set, so a burst of changes produces one request and one layout.
            if (!shouldUpdateText)
            {
                InvokeRefresh();
                shouldUpdateText = true;
            }
        }

        
        private void CalcTextPositions()
        {
            // Without text or a font, the method returns early and the previous characters and
            // lines are left as they are.
            if (text != null && font != null)
            {
                int lineStartIndex = 0;
                int charIndex = 0;
                float rowWidth = 0;
                float rowHeight = 0;
                int letter;
                float pWidth = 0;
                float sWidth;
                float pHeight;
                float pXOffset;
                float pYOffset;
                float xAdvance;
                // Every font metric is in font units and is multiplied by fontSize; charSpace is
                // the advance used for spaces and for characters the font cannot draw.
                float lineSpace = font.LineHeight * fontSize;

                float charSpace = font.Space * fontSize;

                characters.Clear();
                lines.Clear();

                if (!wordWrap)
                {
                    // handle wordwrap at character level.
                    for (int index = 0; index < text.Length; index++)
                    {
                        letter = (int)text[index];
                        // Code points of 256 or more are dropped entirely: no character entry and
                        // no advance.
                        if (letter < 256)
                        {
                            if (letter == (int)'\n')
                            {	// newline
                                // A newline closes the row without adding a character entry, so it
                                // takes up no index in characters.
                                lines.Add(new Line(lineStartIndex, charIndex, rowWidth));
                                rowWidth = 0;
                                rowHeight += lineSpace;
                                lineStartIndex = charIndex;
                                continue;
                            }
                            else if (letter == (int)' ')
                            {	// space
                                // make a pseudo character for getting positions in the text.
                                Character c = new Character();
                                c.iX1 = rowWidth;
                                c.iY1 = rowHeight;
                                c.iX2 = c.iX1 + charSpace;
                                c.iY2 = c.iY1 + lineSpace;
                                c.render = false;
                                characters.Add(c);
                                charIndex++;
                                rowWidth += charSpace;
                                // Breaks after the space once the row extends past Width minus one
                                // space; e.g. Width 100 and charSpace 8 break when the row passes
                                // 92.
                                if (wrap && rowWidth > (Width - charSpace))
                                {
                                    lines.Add(new Line(lineStartIndex, charIndex, rowWidth));
                                    rowWidth = 0;
                                    rowHeight += lineSpace;
                                    lineStartIndex = charIndex;
                                }
                                continue;
                            }
                            else if (font.Characters[letter].Element != null)
                            {
                                //////// regular character
                                pWidth = font.Characters[letter].Width * fontSize;
                                pHeight = font.Characters[letter].Height * fontSize;
                                pXOffset = font.Characters[letter].XOffset * fontSize;
                                pYOffset = font.Characters[letter].YOffset * fontSize;
                                xAdvance = font.Characters[letter].XAdvance * fontSize;

                                Character c = new Character();
                                c.iX1 = rowWidth + pXOffset;
                                c.iY1 = rowHeight + pYOffset;
                                c.iX2 = c.iX1 + pWidth;
                                c.iY2 = c.iY1 + pHeight;
                                c.piece = font.Characters[letter].Element;
                                characters.Add(c);
                                charIndex++;
                                rowWidth += xAdvance;
                                // Breaks after the glyph once the row extends past Width minus
                                // that glyph's width; e.g. Width 100 and a 10-wide glyph break
                                // once rowWidth exceeds 90 (e.g. at 95).
                                if (wrap && rowWidth > (Width - pWidth))
                                {
                                    lines.Add(new Line(lineStartIndex, charIndex, rowWidth));
                                    rowWidth = 0;
                                    rowHeight += lineSpace;
                                    lineStartIndex = charIndex;
                                }
                                continue;
                            }
                            else
                            {
                                // invalid character (use it to get positions
                                // but don't render anything)
                                Character c = new Character();
                                // Characters without an atlas element take one space's width and
                                // never cause a wrap check.
                                c.iX1 = rowWidth;
                                c.iY1 = rowHeight;
                                c.iX2 = c.iX1 + charSpace;
                                c.iY2 = c.iY1 + lineSpace;
                                c.render = false;
                                characters.Add(c);
                                charIndex++;
                                rowWidth += charSpace;
                                continue;
                            }
                        }
                    }
                    // The last row is always added, so even empty text produces one line, with
                    // width 0.
                    lines.Add(new Line(lineStartIndex, charIndex, rowWidth));
                }
                else
                { // if wordWrap is on

                    // Splits on spaces only, so consecutive spaces yield empty words that each
                    // still add one space of advance; spaces get no character entries in this
                    // mode.
                    string[] words = text.Split(new char[] {' '});
                    float wordWidth;
                    foreach (string word in words)
                    {
                        wordWidth = 0;
                        // First pass only measures the word, by summing advances, so the row can
                        // be broken before the word is placed.
                        for (int j = 0; j < word.Length; j++)
                        {
                            letter = word[j];
                            if (letter < 256)
                            {
                                if (font.Characters[letter].Element != null)
                                {
                                    wordWidth += font.Characters[letter].XAdvance * fontSize;
                                }
                                else
                                {
                                    wordWidth += charSpace;
                                }
                            }
                            else
                            {
                                wordWidth += charSpace;
                            }
                        }
                        // newline if needed
                        if (charIndex > 0 && rowWidth > (Width - wordWidth))
                        {
                            lines.Add(new Line(lineStartIndex, charIndex, rowWidth - charSpace));
                            rowWidth = 0;
                            rowHeight += lineSpace;
                            lineStartIndex = charIndex;
                        }
                        for (int j = 0; j < word.Length; j++)
                        {
                            letter = word[j];
                            // Characters of 256 or more were counted in wordWidth but are not
                            // placed and do not advance the row.
                            if (letter < 256)
                            {
                                // A newline inside a word ends the row in the middle of the word;
                                // the rest of the word starts at the left edge.
                                if (letter == (int)'\n')
                                {	// newline
                                    lines.Add(new Line(lineStartIndex, charIndex, rowWidth - charSpace));
                                    rowWidth = 0;
                                    rowHeight += lineSpace;
                                    lineStartIndex = charIndex;
                                    continue;
                                }
                                else if (font.Characters[letter].Element != null)
                                {
                                    //////// regular character
                                    pWidth = font.Characters[letter].Width * fontSize;
                                    pHeight = font.Characters[letter].Height * fontSize;
                                    pXOffset = font.Characters[letter].XOffset * fontSize;
                                    pYOffset = font.Characters[letter].YOffset * fontSize;
                                    xAdvance = font.Characters[letter].XAdvance * fontSize;

                                    Character c = new Character();
                                    c.iX1 = rowWidth + pXOffset;
                                    c.iY1 = rowHeight + pYOffset;
                                    c.iX2 = c.iX1 + pWidth;
                                    c.iY2 = c.iY1 + pHeight;
                                    c.piece = font.Characters[letter].Element;
                                    characters.Add(c);
                                    charIndex++;
                                    rowWidth += xAdvance;
                                    continue;
                                }
                                else
                                {
                                    // invalid character (use it to get position
                                    // but don't render anything)
                                    Character c = new Character();
                                    c.iX1 = rowWidth;
                                    c.iY1 = rowHeight;
                                    c.iX2 = c.iX1 + charSpace;
                                    c.iY2 = c.iY1 + lineSpace;
                                    c.render = false;
                                    characters.Add(c);
                                    charIndex++;
                                    rowWidth += charSpace;
                                    continue;
                                }
                            }
                        }
                        // space between words
                        rowWidth += charSpace;

                        // A break after the word is taken only when the row is shorter than the
                        // word just measured, holds more than the trailing space, and already
                        // exceeds Width minus one space.
                        if (rowWidth < wordWidth && (rowWidth - charSpace) > 0.001 && rowWidth > (Width - charSpace))
                        {	// newline if needed
                            lines.Add(new Line(lineStartIndex, charIndex, rowWidth - charSpace));
                            rowWidth = 0;
                            rowHeight += lineSpace;
                            lineStartIndex = charIndex;
                        }
                    }
                    // The final row is always added, with the trailing space subtracted from its
                    // width.
                    lines.Add(new Line(lineStartIndex, charIndex, rowWidth - charSpace));
                }

                if (adjustHeightToTextHeight)
                {
                    // Uses the pre-alignment bottom of the lowest glyph; this runs through the
                    // Height setter and so sets the dirty flag again.
                    Height = GetTextHeight();
                }

                // HAlign
                if (hAlignment != HAlignment.Left || vAlignment != VAlignment.Top)
                {
                    for (int i = 0; i < lines.Count; ++i)
                    {
                        float offsetX = 0;
                        float offsetY = 0;
                        // Horizontal
                        switch (hAlignment)
                        {
                            case HAlignment.Center:
                                // Centers each row on its own; e.g. width 200 and a row 120 wide
                                // give an offset of 40.
                                offsetX = width * 0.5f - lines[i].width * 0.5f;
                                break;
                            case HAlignment.Right:
                                offsetX = width - lines[i].width;
                                break;
                        }

                        // Vertical
                        switch (vAlignment)
                        {
                            case VAlignment.Center:
                                if (lines.Count != 1)
                                {
                                    // Centers the block of rows using full line heights; e.g.
                                    // height 100, 2 rows of 30 give an offset of 20.
                                    offsetY = height * 0.5f - lines.Count * lineSpace * 0.5f;
                                }
                                else
                                {
                                    // A single row is centered by its tallest glyph rather than
                                    // the line height; e.g. height 100, lineSpace 30 and a tallest
                                    // glyph of 20 give 50 − 10 − 10 = 30. An empty row gives a
                                    // glyph height of 0.
                                    float cHeight = 0;
                                    for (int k = lines[i].startCharacter; k < lines[i].endCharacter; k++)
                                    {
                                        if (characters[k].iY2 - characters[k].iY1 > cHeight)
                                        {
                                            cHeight = characters[k].iY2 - characters[k].iY1;
                                        }
                                    }
                                    offsetY = height * 0.5f - lines.Count * cHeight * 0.5f - (lineSpace - cHeight);
                                }
                                break;
                            case VAlignment.Bottom:
                                // Places the last row's line box on the bottom edge; e.g. height
                                // 100 and 2 rows of 30 give an offset of 40.
                                offsetY = height - lines.Count * lineSpace;
                                break;
                        }
                        // Offsets shift only characters inside the row's range; newlines have no
                        // entries, so nothing is missed.
                        for (int j = lines[i].startCharacter; j < lines[i].endCharacter; j++)
                        {
                            characters[j].iX1 += offsetX;
                            characters[j].iY1 += offsetY;
                            characters[j].iX2 += offsetX;
                            characters[j].iY2 += offsetY;
                        }
                    }
                }

            }

        }
        #region Rendering
        /// <summary>
        /// Function used by rendering device to put this gadget onscreen.
        /// <para>
        /// You normally won't use this function.
        /// </para>
        /// </summary>
        /// <param name="vertices">
        /// list of vertices making up this gadget.
        /// </param>
        /// <param name="useThisTexture">
        /// Texture to draw gadget with
        /// </param>
        /// <param name="i">
        /// for internal use.
        /// </param>
        /// <returns>Index into array %<paramref name="vertices"/></returns>
        internal override int Render(VPositionColorTexture[] vertices, ref Microsoft.DirectX.Direct3D.Texture useThisTexture, int i)
        {
            if (visible)
            {
                // Reserves four vertices for every entry, including invisible ones; if they may
                // not fit, the label and its children are skipped and the index is returned
                // unchanged.
                if (i >= vertices.Length - characters.Count * 4)
                {
                    return i;
                }
                if (!hollow) GUI.AddToUpdateList(this);

                if (font != null)
                {
                    // Stores where this label's vertices start, which is also where a new draw
                    // call begins.
                    index = i;
                    // A new draw call starts only when the font atlas differs from the texture of
                    // the previous gadget; consecutive labels sharing a font batch into one call.
                    if (useThisTexture != font.Element.Texture)
                    {
                        useThisTexture = font.Element.Texture;
                        gui.AddDrawCall(index, font.Element.Texture);
                    }
                    foreach (Character c in characters)
                    {
                        if (c.render)
                        {
                            // Writes the quad as top-left, top-right, bottom-right, bottom-left,
                            // with UVs taken from the glyph's atlas rectangle (x, y, w, h).
                            vertices[i].X = c.qX1;
                            vertices[i].Y = c.qY1;
                            vertices[i].U = c.piece.x;
                            vertices[i].V = c.piece.y;
                            vertices[i + 1].X = c.qX2;
                            vertices[i + 1].Y = c.qY1;
                            vertices[i + 1].U = c.piece.x + c.piece.w;
                            vertices[i + 1].V = c.piece.y;
                            vertices[i + 2].X = c.qX2;
                            vertices[i + 2].Y = c.qY2;
                            vertices[i + 2].U = c.piece.x + c.piece.w;
                            vertices[i + 2].V = c.piece.y + c.piece.h;
                            vertices[i + 3].X = c.qX1;
                            vertices[i + 3].Y = c.qY2;
                            vertices[i + 3].U = c.piece.x;
                            vertices[i + 3].V = c.piece.y + c.piece.h;

                            vertices[i].Color = color;
                            vertices[i + 1].Color = color;
                            vertices[i + 2].Color = color;
                            vertices[i + 3].Color = color;
                            // Only rendered glyphs consume vertices, so the returned index can
                            // advance by less than the space reserved above.
                            i += 4;
                        }
                    }
                }
                foreach (Gadget child in children)
                {
                    // Children draw after the text and receive the current texture, so they open a
                    // new draw call only if their texture differs.
                    i = child.Render(vertices, ref useThisTexture, i);
                }
            }
            // Returns the next free vertex index for the caller to continue from.
            return i;
        }
        #endregion

        #region (De)Serialization
        internal override void Save(XmlTextWriter file)
        {
            file.WriteStartElement("Label");
            SaveProperties(file);
            // The attributes are written after SaveProperties and before SaveChildren, because
            // XmlTextWriter accepts attributes only before any child content of the element.
            file.WriteStartAttribute("font");
            file.WriteString(Font);
            file.WriteEndAttribute();
            file.WriteStartAttribute("fontSize");
            // Invariant culture keeps the decimal point fixed, so the file reads back the same
            // under any locale; LoadProperties parses it the same way.
            file.WriteString(fontSize.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            file.WriteStartAttribute("text");
            file.WriteString(text);
            file.WriteEndAttribute();
            file.WriteStartAttribute("hAlign");
            file.WriteString(hAlignment.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            file.WriteStartAttribute("vAlign");
            file.WriteString(vAlignment.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            file.WriteStartAttribute("wordWrap");
            // Written as bool.ToString gives it; LoadProperties treats any value other than
            // "false", ignoring case, as true.
            file.WriteString(wordWrap.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            file.WriteStartAttribute("textWrap");
            file.WriteString(wrap.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();
            SaveChildren(file, null);
            file.WriteEndElement();
        }
        internal static Label Load(XmlTextReader file, Gui gui, Gadget parent)
        {
            // Only builds a default label (no font name, size 1, empty text); nothing is read from
            // the file here, the attributes are applied through LoadProperties.
            Label result = null;
            if (parent == null)
            {
                result = new Label(gui, "", 1.0f, "", 0, 0);
            }
            else
            {
                result = new Label(parent, "", 1.0f, "", 0, 0);
            }
            return result;
        }
        internal override void LoadProperties(XmlTextReader file)
        {
            base.LoadProperties(file);
            // Font is applied first so a font is resolved before the size and text set up the
            // pending layout; missing attributes keep the current values.
            if (file.MoveToAttribute("font"))
            {
                Font = file.ReadContentAsString();
            }
            if (file.MoveToAttribute("fontSize"))
            {
                FontSize = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            }
            if (file.MoveToAttribute("text"))
            {
                Text = file.ReadContentAsString();
            }
            if (file.MoveToAttribute("hAlign"))
            {
                // Enum names are matched ignoring case, matching the names Save writes; an unknown
                // name makes Enum.Parse throw.
                HAlign = (HAlignment)Enum.Parse(typeof(HAlignment),
                    file.ReadContentAsString(), true);
            }
            if (file.MoveToAttribute("vAlign"))
            {
                VAlign = (VAlignment)Enum.Parse(typeof(VAlignment),
                    file.ReadContentAsString(), true);
            }
            if (file.MoveToAttribute("wordWrap"))
            {
                if (file.ReadContentAsString().ToLower() == "false")
                {
                    WordWrap = false;
                }
                else
                {
                    WordWrap = true;
                }
            }
            if (file.MoveToAttribute("textWrap"))
            {
                if (file.ReadContentAsString().ToLower() == "false")
                {
                    TextWrap = false;
                }
                else
                {
                    TextWrap = true;
                }
            }
        }
        internal override void CloneProperties(Gadget source)
        {
            base.CloneProperties(source);
            // Copies through the property setters so each changed value schedules a layout on the
            // copy.
            Label l = (Label)source;
            Font = l.Font;
            FontSize = l.FontSize;
            Text = l.Text;
            HAlign = l.HAlign;
            VAlign = l.VAlign;
            WordWrap = l.WordWrap;
            wrap = l.wrap;
        }

        internal override Gadget Clone(Gadget parent)
        {
            Label l;
            if (parent == null)
            {
                // The copy gets the same font, size, text and relative position; CloneProperties
                // then copies the rest.
                l = new Label(gui, Font, FontSize, Text, X, Y);
            }
            else
            {
                l = new Label(parent, Font, FontSize, Text, X, Y);
            }
            l.CloneProperties(this);
            // Each child's Clone is given the new label as its parent.
            foreach (Gadget child in children)
            {
                child.Clone(l);
            }
            return l;
        }
        #endregion
    }
}
