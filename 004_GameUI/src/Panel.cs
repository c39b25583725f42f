using System;
using System.Drawing;
using System.Xml;
using System.Globalization;
using Microsoft.DirectX.Direct3D;

namespace GameUI
{
    //Creates a resizeable panel gadget must be attached to a parent. When you add children to this gadget automatically
    //creates a scrollview. Since gadgets can be attached to any other gadget you can overlap panels to create
    //nested scrollviews
    public class Panel : Gadget
    {
        private bool hasHScrollBar = false;
        private bool hasVScrollBar = false;
        private float borderSize = 10;
        private float backgroundMargin = 5;
        private float scrollBarSize = 0;
        private VScrollBar vScrollBar;
        private HScrollBar hScrollBar;
        private float displayWidth = 0;
        private float displayHeight = 0;
        private float displayX = 0;
        private float displayY = 0;
        private GuiDesignElement[] elements = new GuiDesignElement[9];
        private bool renderNormal = true;
        private bool hasBackground = false;
        private bool showHScrollBar = false;
        private bool showVScrollBar = false;
        private bool autoUpdateChildren = false;
        private bool shouldUpdateDisplay = false;
        /// <summary>
        /// The range is 0 to 1. It is multiplied by the overflow (displayWidth - Width) to get
        /// displayX.
        /// </summary>
        private float scrollX = 0; //Actual float position of the scroll bar on X axis
        private float scrollY = 0; //0 to 1
        public bool HasHScrollBar
        {
            get { return hasHScrollBar; }
            set 
            { 
                hasHScrollBar = value;
                // Setting this rebuilds both scroll bars from scratch and reattaches their
                // handlers.
                InitScrollBars();
            }
        }

        /// <summary>
        /// Returns or sets the existance of a vertical scroll bar. This also will cause users to be able to scroll up and down.
        /// </summary>
        public bool HasVScrollBar
        {
            get { return hasVScrollBar; }
            set 
            { 
                hasVScrollBar = value;
                InitScrollBars();
            }
        }

        /// <summary>
        /// Gets or sets the width of the vertical scroll bar
        /// </summary>
        public float ScrollBarSize
        {
            get{return scrollBarSize;}
            set 
            {
                scrollBarSize = value;
                // The panel is repositioned before the refresh so the bars get their new size in
                // the same frame.
                PositionScrollBars();
                InvokeRefresh();
            }
        }

        /// <summary>
        /// Returns or sets the existance of a vertical scroll bar. This also will cause users to be able to scroll up and down.
        /// </summary>
        public VScrollBar VScrollBar
        {
            get { return vScrollBar; }
            set { vScrollBar = value; }
        }

        /// <summary>
        /// Returns or sets the existance of a horizontal scroll bar. This also will cause users to be able to scroll from left to right.
        /// </summary>
        public HScrollBar HScrollBar
        {
            get { return hScrollBar; }
            set { hScrollBar = value; }
        }

        /// <summary>
        /// Gets the width in pixels of the display. Only applies if children.Count > 0
        /// </summary>
        public float DisplayWidth
        {
            get { return displayWidth; }
        }

        /// <summary>
        /// Gets the height in pixels of the display. Only applies if children.Count > 0
        /// </summary>
        public float DisplayHeight
        {
            get { return displayHeight; }
        }

        /// <summary>
        /// Gets the x start in pixels of the display. Only applies if children.Count > 0 and (HasHScroll Or HasVScroll)
        /// </summary>
        public float DisplayX
        {
            get { return displayX; }
        }

        /// <summary>
        /// Gets the y start in pixels of the display. Only applies if children.Count > 0 and (HasHScroll Or HasVScroll)
        /// </summary>
        public float DisplayY
        {
            get { return displayY; }
        }

        /// <summary>
        /// Returns or sets background image. Needs a design to be set.
        /// </summary>
        public bool HasBackground
        {
            get { return hasBackground; }
            set { hasBackground = value; }
        }

        public float BorderSize
        {
            get { return borderSize; }
            set { borderSize = value; }
        }

        public float BackgroundMargin
        {
            get { return backgroundMargin; }
            set { backgroundMargin = value; }
        }

        public Panel(Gui gui, float x, float y, float w, float h, bool hasVScrollBar, bool hasHScrollBar, float scrollBarSize):base("panel", gui, x, y, w, h)
        {
            Init(hasVScrollBar, hasHScrollBar, scrollBarSize);
        }

        public Panel(Gadget parent, float x, float y, float w, float h, bool hasVScrollBar, bool hasHScrollBar, float scrollBarSize)
            : base("panel", parent, x, y, w, h)
        {
            Init(hasVScrollBar, hasHScrollBar, scrollBarSize);
        }

        private void Init(bool hasVScrollBar, bool hasHScrollBar, float scrollBarSize)
        {
            this.hasVScrollBar = hasVScrollBar;
            this.hasHScrollBar = hasHScrollBar;
            this.scrollBarSize = scrollBarSize;
            // The scroll bars must exist before Design is set, because RefreshDesign and Render
            // read them.
            InitScrollBars();
            HasBackground = false;
            Design = null;
        }

        private void InitScrollBars()
        {
            if (hScrollBar != null)
            {
                hScrollBar.Changed -= this.hScrollBar_Changed;
                hScrollBar.Remove();
                hScrollBar = null;
            }
            if(hasHScrollBar)
            {
                hScrollBar = new HScrollBar(this, 0, Height-scrollBarSize, Width, scrollBarSize);
                hScrollBar.Value = scrollX;
                hScrollBar.Changed += this.hScrollBar_Changed;
                hScrollBar.SendEventsToParent = true;
            }

            if (vScrollBar != null)
            {
                // This unhooks hScrollBar_Changed, while vScrollBar_Changed was the handler
                // attached. The removed bar still holds its subscription until it is collected.
                vScrollBar.Changed -= this.hScrollBar_Changed;
                vScrollBar.Remove();
                vScrollBar = null;
            }
            if (hasVScrollBar)
            {
                vScrollBar = new VScrollBar(this, Width - scrollBarSize, 0, scrollBarSize, Height);
                vScrollBar.Value = scrollY;
                vScrollBar.Changed += this.vScrollBar_Changed;
                vScrollBar.SendEventsToParent = true;
            }

            // The bars start with no display size until UpdateChildren runs, so they begin hidden
            // when the content is empty.
            UpdateScrollBars();
        }

        private void vScrollBar_Changed(Gadget source, float x, float y)
        {
            if (vScrollBar != null)
            {
                // Only the flag and the value are set here. The children's offsets move later, in
                // Refresh, through UpdateDisplay.
                scrollY = vScrollBar.Value;
                shouldUpdateDisplay = true;

                //If AutoRefresh is enabled we will just refresh the panel here.
                InvokeRefresh();
            }
        }

        private void hScrollBar_Changed(Gadget source, float x, float y)
        {
            if (hScrollBar != null)
            {
                scrollX = hScrollBar.Value;
                shouldUpdateDisplay = true;

                //If AutoRefresh is enabled we will just refresh the panel here.
                InvokeRefresh();
            }
        }
        #region Auto Update Children
        /// <summary>
        /// Returns or Sets whether the panel will call UpdateDisplay when a change happens to a child. If false you must call UpdateDisplay manually.
        /// Turning this off will work better with a large amount of children in your gadget as it calcing the display can be slow. Default is false.
        /// </summary>
        public bool AutoUpdateChildren
        {
            get { return autoUpdateChildren; }
            set { autoUpdateChildren = value; }
        }

        /// <summary>
        /// Updates the displayHeight and displayWidth. Also updates scroll bars if they are attached.
        /// </summary>
        public void UpdateChildren()
        {
            displayWidth = 0;
            displayHeight = 0;
            foreach (Gadget gadget in children)
            {
                //Exclude scroll bars
                if (gadget != vScrollBar && gadget != hScrollBar)
                {
                    // Content extent is measured from the origin, not from the leftmost child. A
                    // single child at X=50 with width 100 gives displayWidth 150, plus borderSize
                    // 10, which makes 160.
                    if (gadget.X + gadget.Width > displayWidth)
                        displayWidth = gadget.X + gadget.Width;
                    if (gadget.Y + gadget.Height > displayHeight)
                        displayHeight = gadget.Y + gadget.Height;
                }
            }
            //Add border size to the display
            displayWidth += borderSize;
            displayHeight += borderSize;

            UpdateScrollBars();
        }

        private void UpdateScrollBars()
        {
            showHScrollBar = false;
            showVScrollBar = false;
            //Determine if there are scroll bars currently showing.
            if (hScrollBar != null)
            {
                // The small tolerance keeps float rounding from showing a bar when the content
                // fits exactly.
                if (displayWidth <= Width + 0.001)
                {
                    hScrollBar.Visible = false;
                }
                else
                {
                    hScrollBar.Visible = true;
                    showHScrollBar = true;
                }
                hScrollBar.ScrollSize = Width;
                hScrollBar.MaxSize = displayWidth;
                // Step is the visible fraction of the content. With Width 200 and displayWidth
                // 400, one step is 0.5. If displayWidth were 0 this would divide by zero, but the
                // border addition in UpdateChildren keeps it positive whenever borderSize > 0.
                hScrollBar.Step = (Width / displayWidth);
            }
            if (vScrollBar != null)
            {
                if (displayHeight <= Height + 0.001)
                {
                    vScrollBar.Visible = false;
                }
                else
                {
                    vScrollBar.Visible = true;
                    showVScrollBar = true;
                }
                vScrollBar.ScrollSize = Height;
                vScrollBar.MaxSize = displayHeight;
                vScrollBar.Step = (Height / displayHeight);
            }

            // Assigning the values to themselves recomputes displayX and displayY against the new
            // display size and bar visibility.
            ScrollX = ScrollX;
            ScrollY = ScrollY;
            PositionScrollBars();
        }
        #endregion

        internal override void RefreshDesign()
        {
            String[] autoDesign = new String[]{"_topleft", "_top", "_topright", "_left", "_background", "_right",
                "_bottomleft", "_bottom", "_bottomright"};

            // The panel only switches to nine-slice drawing when the design defines pieces named
            // DesignString plus a suffix. Otherwise renderNormal stays true.
            if (design.GuiDesignPieces != null)
            {
                //First loop through the designs
                for (int i = 0; i < 9; i++)
                {
                    elements[i] = null;
                    //Get normal design, otherwise set elements = null
                    if (design.GuiDesignPieces.ContainsKey(DesignString + autoDesign[i]))
                    {
                        GuiDesignPiece gdp = design.GuiDesignPieces[DesignString + autoDesign[i]];
                        elements[i] = gdp.GetDesignElement(DesignState.Normal);
                        
                        //Sets the default element and piece to the top left
                        element = elements[i];
                        designPiece = gdp;

                        //This makes Render use the specific corners instead of the premade design class
                        renderNormal = false;
                    }
                }
            }

            //Even if it wasn't supposed to be rendered normal, but if there's no
            //background graphic, then don't bother trying to render.
            if (!renderNormal)
            {
                if (elements[(int)AutoGuiDesign.Background] == null)
                {
                    hasBackground = false;
                }
                else
                {
                    hasBackground = true;
                }
            }

            //If renderNormal is true, then we just render the Gadget normally.  No need for appends.
            if (renderNormal)
            {
                hasBackground = true;
            }
        }

        internal override int Render(VPositionColorTexture[] vertices, ref Texture useThisTexture, int i)
        {
            if (visible)
            {
                // Panels reserve 36 vertices, enough for nine quads. If the remaining space is
                // smaller, nothing is drawn for this panel or its children.
                if (i >= (vertices.Length - 36))
                {
                    return i;
                }
                float cornerWidth = 10.0f;                              //The default width of the panel's corners.

                if (!hollow)
                {
                    GUI.AddToUpdateList(this);
                }
                index = i;

                //Find out how many horizontal pixels scroll bars are taking are.
                float endX;
                float startX;
                float topRightY;
                if(!showVScrollBar)
                {
                    startX = xcorner[1];      //X coordinate of horizontal pixel after l topleft far corner
                    topRightY = ycorner[1];
                    endX = xcorner[2];        //X coordinate of horizontal pixel before r topright far corner
                }
                else
                {
                    // When a vertical bar is showing, the panel's right edge becomes the bar's
                    // left corner, so the background stops short of the bar.
                    startX = vScrollBar.XCorner[0];       //X coordinate of horizontal pixel after l topleft far corner
                    topRightY = vScrollBar.YCorner[0];
                    endX = vScrollBar.XCorner[3];       //X coordinate of horizontal pixel before r topright far corner
                }

                //Find out how many vertical pixels scroll bars are taking up.
                float endY;
                float startY;
                float bottomLeftX;
                if(!showHScrollBar)
                {
                    bottomLeftX = xcorner[3];
                    endY = ycorner[3];        //Y coordinate vertical pixel before topleft line corner.
                    startY = ycorner[2];        //Y coordinate of vertical pixel after r topright line corner.
                }
                else
                {
                    bottomLeftX = hScrollBar.XCorner[0];
                    endY = hScrollBar.YCorner[0];        //Y coordinate vertical pixel before topleft line corner.
                    startY = hScrollBar.YCorner[1];        //Y coordinate of vertical pixel after r topright line corner.
                }

                if (element != null)
                {
                    if (useThisTexture != element.Texture)
                    {
                        useThisTexture = element.Texture;
                        gui.AddDrawCall(index, element.Texture);
                    }

                    if (renderNormal)
                    {
                        //Should simply add a box
                        if (hasBackground)
                        {
                            vertices[i].X = xcorner[0];
                            vertices[i].Y = ycorner[0];
                            vertices[i + 1].X = startX;
                            vertices[i + 1].Y = topRightY;
                            vertices[i + 2].X = endX;
                            vertices[i + 2].Y = startY;
                            vertices[i + 3].X = bottomLeftX;
                            vertices[i + 3].Y = endY;

                            vertices[i].Color = color;
                            vertices[i + 1].Color = color;
                            vertices[i + 2].Color = color;
                            vertices[i + 3].Color = color;

                            vertices[i].U = ucoord[0];
                            vertices[i].V = vcoord[0];
                            vertices[i + 1].U = ucoord[1];
                            vertices[i + 1].V = vcoord[0];
                            vertices[i + 2].U = ucoord[1];
                            vertices[i + 2].V = vcoord[1];
                            vertices[i + 3].U = ucoord[0];
                            vertices[i + 3].V = vcoord[1];

                            i += 4;
                        }
                    }
                    else
                    {
                        //Needs to stretch its elements
                        float width = startX - xcorner[0];                 //The width of the entire panel.
                        float height = startY - ycorner[0];                //The height of the entire panel.
                        // This local value of 5 is used instead of the BackgroundMargin property,
                        // so changing that property has no effect on drawing here.
                        float backgroundMarg = 5;                   //The margin line between the outside elements and the inside background image.
                        float innerWidth = width - (cornerWidth * 2);   //The inner width of the panel.
                        float innerHeight = height - (cornerWidth * 2); //The inner height of the panel.

                        float temp;
                        float temp2;

                        //Create the background.
                        //At least one of these dimensions should be a whole number.  We stretch the image using
                        //that dimension, and we number the other dimension according to the original image's dimensions.
                        if (hasBackground && elements[(int)AutoGuiDesign.Background] != null)
                        {
                            if (useThisTexture != elements[(int)AutoGuiDesign.Background].Texture)
                            {
                                useThisTexture = elements[(int)AutoGuiDesign.Background].Texture;
                                gui.AddDrawCall(i, elements[(int)AutoGuiDesign.Background].Texture);
                            }

                            // This converts the element's size in texture space into a repeat
                            // count, scaled by the GUI input scale, so the background tiles
                            // instead of stretching.
                            temp = elements[(int)AutoGuiDesign.Background].w / elements[(int)AutoGuiDesign.Background].texelWidth / gui.InputScales[0];
                            temp2 = elements[(int)AutoGuiDesign.Background].h / elements[(int)AutoGuiDesign.Background].texelHeight / gui.InputScales[1];
                            i = gui.DrawQuad(elements[(int)AutoGuiDesign.Background], vertices, i, GlobalX + backgroundMarg, GlobalY + backgroundMarg, width - (backgroundMarg * 2), height - (backgroundMarg * 2), temp, temp2, color);
                        }

                        //Top Left Corner
                        if (elements[(int)AutoGuiDesign.TopLeft] != null)
                        {
                            if (useThisTexture != elements[(int)AutoGuiDesign.TopLeft].Texture)
                            {
                                useThisTexture = elements[(int)AutoGuiDesign.TopLeft].Texture;
                                gui.AddDrawCall(i, elements[(int)AutoGuiDesign.TopLeft].Texture);
                            }

                            i = gui.DrawQuad(elements[(int)AutoGuiDesign.TopLeft], vertices, i, GlobalX, GlobalY, cornerWidth, cornerWidth, cornerWidth, cornerWidth, color);
                        }

                        //Top Edge
                        //Star at the width of the topleft corner, until one corner's width before the end of the width.
                        //Y start is the height of the top left corner.
                        //The height is the corner's width.
                        if (elements[(int)AutoGuiDesign.Top] != null)
                        {
                            if (useThisTexture != elements[(int)AutoGuiDesign.Top].Texture)
                            {
                                useThisTexture = elements[(int)AutoGuiDesign.Top].Texture;
                                gui.AddDrawCall(i, elements[(int)AutoGuiDesign.Top].Texture);
                            }

                            temp = elements[(int)AutoGuiDesign.Top].w / elements[(int)AutoGuiDesign.Top].texelWidth / gui.InputScales[0];
                            // The repeat count is multiplied by the piece's aspect ratio w/h, so
                            // the edge keeps its proportions while its height is held at
                            // cornerWidth.
                            i = gui.DrawQuad(elements[(int)AutoGuiDesign.Top], vertices, i, GlobalX + cornerWidth, GlobalY, innerWidth, cornerWidth, temp * (elements[(int)AutoGuiDesign.Top].w / elements[(int)AutoGuiDesign.Top].h), cornerWidth, color);
                        }

                        //Top Right Corner
                        //Start at one corner before the end of the width
                        //Y start is the height of the top left corner
                        if (elements[(int)AutoGuiDesign.TopRight] != null)
                        {
                            if (useThisTexture != elements[(int)AutoGuiDesign.TopRight].Texture)
                            {
                                useThisTexture = elements[(int)AutoGuiDesign.TopRight].Texture;
                                gui.AddDrawCall(i, elements[(int)AutoGuiDesign.TopRight].Texture);
                            }

                            i = gui.DrawQuad(elements[(int)AutoGuiDesign.TopRight], vertices, i, GlobalX + width - cornerWidth, GlobalY, cornerWidth, cornerWidth, cornerWidth, cornerWidth, color);
                        }

                        //Left Edge
                        if (elements[(int)AutoGuiDesign.Left] != null)
                        {
                            if (useThisTexture != elements[(int)AutoGuiDesign.Left].Texture)
                            {
                                useThisTexture = elements[(int)AutoGuiDesign.Left].Texture;
                                gui.AddDrawCall(i, elements[(int)AutoGuiDesign.Left].Texture);
                            }

                            temp2 = elements[(int)AutoGuiDesign.Left].h / elements[(int)AutoGuiDesign.Left].texelHeight / gui.InputScales[1];
                            i = gui.DrawQuad(elements[(int)AutoGuiDesign.Left], vertices, i, GlobalX, GlobalY + cornerWidth, cornerWidth, innerHeight, cornerWidth, temp2 * (elements[(int)AutoGuiDesign.Left].h / elements[(int)AutoGuiDesign.Left].w), color);
                        }

                        //Right Edge
                        if (elements[(int)AutoGuiDesign.Right] != null)
                        {
                            if (useThisTexture != elements[(int)AutoGuiDesign.Right].Texture)
                            {
                                useThisTexture = elements[(int)AutoGuiDesign.Right].Texture;
                                gui.AddDrawCall(i, elements[(int)AutoGuiDesign.Right].Texture);
                            }

                            temp2 = elements[(int)AutoGuiDesign.Right].h / elements[(int)AutoGuiDesign.Right].texelHeight / gui.InputScales[1];
                            i = gui.DrawQuad(elements[(int)AutoGuiDesign.Right], vertices, i, GlobalX + width - cornerWidth, GlobalY + cornerWidth, cornerWidth, innerHeight, cornerWidth, temp2 * (elements[(int)AutoGuiDesign.Right].h / elements[(int)AutoGuiDesign.Right].w), color);
                        }

                        // The bottom row uses startY, so it sits above a visible horizontal scroll
                        // bar.
                        float y = GlobalY + height - cornerWidth;

                        //Bottom Left Corner
                        //X start is 0, Y start is inner height
                        if (elements[(int)AutoGuiDesign.BottomLeft] != null)
                        {
                            if (useThisTexture != elements[(int)AutoGuiDesign.BottomLeft].Texture)
                            {
                                useThisTexture = elements[(int)AutoGuiDesign.BottomLeft].Texture;
                                gui.AddDrawCall(i, elements[(int)AutoGuiDesign.BottomLeft].Texture);
                            }

                            i = gui.DrawQuad(elements[(int)AutoGuiDesign.BottomLeft], vertices, i, GlobalX, y, cornerWidth, cornerWidth, cornerWidth, cornerWidth, color);
                        }

                        //Bottom Edge
                        //X start is the width of the topleft corner
                        //Y start is the height of the top left corner + 1 height of the left edge (which is corner width)
                        if (elements[(int)AutoGuiDesign.Bottom] != null)
                        {
                            if (useThisTexture != elements[(int)AutoGuiDesign.Bottom].Texture)
                            {
                                useThisTexture = elements[(int)AutoGuiDesign.Bottom].Texture;
                                gui.AddDrawCall(i, elements[(int)AutoGuiDesign.Bottom].Texture);
                            }

                            temp = elements[(int)AutoGuiDesign.Bottom].w / elements[(int)AutoGuiDesign.Bottom].texelWidth / gui.InputScales[0];

                            i = gui.DrawQuad(elements[(int)AutoGuiDesign.Bottom], vertices, i, GlobalX + cornerWidth, y, innerWidth, cornerWidth, temp * (elements[(int)AutoGuiDesign.Bottom].w / elements[(int)AutoGuiDesign.Bottom].h), cornerWidth, color);
                        }

                        //Bottom Right Corner
                        //X start is one corner width before the end of the width
                        //Y start is the width of the entire panel minus one height of the bottom edge (which is corner width)
                        if (elements[(int)AutoGuiDesign.BottomRight] != null)
                        {
                            if (useThisTexture != elements[(int)AutoGuiDesign.BottomRight].Texture)
                            {
                                useThisTexture = elements[(int)AutoGuiDesign.BottomRight].Texture;
                                gui.AddDrawCall(i, elements[(int)AutoGuiDesign.BottomRight].Texture);
                            }

                            i = gui.DrawQuad(elements[(int)AutoGuiDesign.BottomRight], vertices, i, GlobalX + width - cornerWidth, y, cornerWidth, cornerWidth, cornerWidth, cornerWidth, color);
                        }
                    }
                }

                if (renderNormal)
                {
                    // This draw call sets the scissor rectangle for the children that follow. The
                    // rectangle is the panel's area minus any scroll bars.
                    GUI.AddDrawCall(i, new GuiRectangle(gui, xcorner[0], ycorner[0], startX, endY), useThisTexture);
                }
                else
                {
                    // The decorated border is excluded from the clip so children scroll underneath
                    // it and not over it.
                    GUI.AddDrawCall(i, new GuiRectangle(gui, xcorner[0] + cornerWidth, ycorner[0] + cornerWidth, startX - cornerWidth, endY - cornerWidth), useThisTexture);
                }

                //Draw all of the children.
                //Scroll bars must be drawn last so that anything coming especially from a child panel
                //will be placed under the scroll bar.
                foreach (Gadget gadget in children)
                {
                    //Draw everything but the scroll bars.
                    if (gadget != vScrollBar && gadget != hScrollBar)
                    {
                        i = gadget.Render(vertices, ref useThisTexture, i);
                    }
                }
                //Reset the clipping rectangle to the whole screen.
                GUI.AddDrawCall(i, gui.ScreenRectangle, useThisTexture);
                //Draw scroll bars last because they must be on top.
                if (vScrollBar != null)
                    i = vScrollBar.Render(vertices, ref useThisTexture, i);
                if (hScrollBar != null)
                    i = hScrollBar.Render(vertices, ref useThisTexture, i);
            }
                return i;
        }
        #region Width and Height property override
        public override float Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
                PositionScrollBars();
                shouldUpdateDisplay = true;
                InvokeRefresh();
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
                PositionScrollBars();
                shouldUpdateDisplay = true;
                InvokeRefresh();
            }
        }

        #endregion

        #region ScrollX and Y Properties
        public float ScrollX
        {
            get
            {
                return scrollX;
            }
            set
            {
                //If the panel has a scrollbar update it
                if(hScrollBar != null)
                {
                    scrollX = value;
                    hScrollBar.Value = scrollX;
                }
                else //Otherwise set it up ourselves here
                {
                    scrollX = value;
                    shouldUpdateDisplay = true;
                    InvokeRefresh();
                }
                
                //Scrollbars take up part of the panel when rendering
                if (showVScrollBar)
                {
                    // The scroll range is the amount by which the content overflows the visible
                    // width. With displayWidth 300, Width 200, a bar width 20 and scrollX 0.5,
                    // displayX is (300-180)*0.5 = 60.
                    displayX = ((displayWidth - (Width - vScrollBar.Width)) * scrollX);
                }
                else
                {
                    displayX = ((displayWidth - Width) * scrollX);
                }
                
            }
        }

        public float ScrollY
        {
            get
            {
                return scrollY;
            }
            set
            {
                //If the panel has a scrollbar update it
                if (vScrollBar != null)
                {
                    scrollY = value;
                    vScrollBar.Value = scrollY;
                }
                else //Otherwise set it up ourselves here
                {
                    scrollY = value;
                    shouldUpdateDisplay = true;
                    InvokeRefresh();
                }
                
                // This repeats the assignment and the refresh request whether or not a bar exists,
                // so ScrollY always marks the display for update.
                scrollY = value;
                shouldUpdateDisplay = true;
                InvokeRefresh();

                //Scrollbars take up part of the panel when rendering
                if (showHScrollBar)
                {
                    displayY = ((displayHeight - (Height - hScrollBar.Height)) * scrollY);
                }
                else
                {
                    displayY = ((displayHeight - Height) * scrollY);
                }
            }
        }
        #endregion

        internal override void Refresh()
        {
            // The offsets are applied before base.Refresh so that the children refresh at their
            // scrolled positions. Visibility is recalculated afterwards, against those positions.
            if (shouldUpdateDisplay)
                UpdateDisplay();

            base.Refresh();

            if (shouldUpdateDisplay)
            {
                shouldUpdateDisplay = false;

                CalcChildrenInView();
            }
        }
        
        private void PositionScrollBars()
        {
            if(hScrollBar != null)
            {
                hScrollBar.Width = Width;
                hScrollBar.Height = scrollBarSize;
                hScrollBar.Y = Height - scrollBarSize;
                // When both bars are showing, each one is shortened by scrollBarSize so they do
                // not overlap in the corner.
                if (showVScrollBar && showHScrollBar)
                    hScrollBar.Width = Width - scrollBarSize;
            }
            if(vScrollBar != null)
            {
                vScrollBar.Height = Height;
                vScrollBar.Width = scrollBarSize;
                vScrollBar.X = Width - scrollBarSize;
                if (showVScrollBar && showHScrollBar)
                    vScrollBar.Height = Height - scrollBarSize;
            }
        }

        private void UpdateDisplay()
        {
            //The display x can be set by scrollBar Changed event so make sure it's subtracting
            //The scrollBar width from the panel.
            if (showVScrollBar)
            {
                displayX = ((displayWidth - (Width - vScrollBar.Width)) * scrollX);
            }
            else
            {
                displayX = ((displayWidth - Width) * scrollX);
            }

            if (showHScrollBar)
            {
                displayY = ((displayHeight - (Height - hScrollBar.Height)) * scrollY);
            }
            else
            {
                displayY = ((displayHeight - Height) * scrollY);
            }

            foreach (Gadget gadget in children)
            {
                //Exclude scroll bars
                if (gadget != vScrollBar && gadget != hScrollBar)
                {
                    // The children's offsets are negative, so scrolling right moves the content
                    // left.
                    gadget.offsetX = -displayX;
                    gadget.offsetY = -displayY;
                }
            }
        }
        /// <summary>
        /// Runs through each child gadget in the view to see if they can render.
        /// </summary>
        private void CalcChildrenInView()
        {
            foreach (Gadget gadget in children)
            {
                //Exclude scroll bars
                if (gadget != vScrollBar && gadget != hScrollBar)
                {
                    //Determine if the child should be rendered.
                    gadget.Visible = gadget.IsInRectangle(this);
                }
            }
        }

        internal bool IsUsing()
        {
            // A bar is only counted as in use while it is showing. Hidden bars never keep the
            // panel active.
            if (showHScrollBar && showVScrollBar)
            {
                return (HasFocus || hScrollBar.IsUsing() || vScrollBar.IsUsing());
            }

            if (showHScrollBar)
            {
                return (HasFocus || hScrollBar.IsUsing());
            }

            if (showVScrollBar)
            {
                return (HasFocus || vScrollBar.IsUsing());
            }

            return HasFocus;
        }

        internal override void Save(XmlTextWriter file)
        {
            file.WriteStartElement("Panel");

            SaveProperties(file);

            file.WriteStartAttribute("hasHScrollBar");
            file.WriteString(HasHScrollBar.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("hasVScrollBar");
            file.WriteString(HasVScrollBar.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("hasBackground");
            file.WriteString(HasBackground.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("scrollBarSize");
            file.WriteString(ScrollBarSize.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("scrollX");
            file.WriteString(ScrollX.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("scrollY");
            file.WriteString(ScrollY.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("borderSize");
            file.WriteString(BorderSize.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("backgroundMargin");
            file.WriteString(BackgroundMargin.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            //Create list of all gadgets to save
            int size = 0;
            if (hasHScrollBar)
                size++;
            if (hasVScrollBar)
                size++;
            // The vertical bar goes first and the horizontal bar last. With only one bar, both
            // indexes point to slot 0.
            Gadget[] additionalGadgets = new Gadget[size];
            if (hasVScrollBar)
                additionalGadgets[0] = vScrollBar;
            if (hasHScrollBar)
                additionalGadgets[size - 1] = hScrollBar;

            //Save children
            //Pass additionalGadgets so that the scroll bars are saved too as hidden
            SaveChildren(file, additionalGadgets);


            file.WriteEndElement();
        }

        internal static Panel Load(XmlTextReader file, Gui gui, Gadget parent)
        {
            Panel panel = null;
            if (parent == null)
            {
                // This creates a 1x1 placeholder without bars. LoadProperties then applies the
                // real size and settings, and setting HasHScrollBar or HasVScrollBar rebuilds the
                // bars.
                panel = new Panel(gui, 0, 0, 1, 1, false, false, 10);
            }
            else
            {
                panel = new Panel(parent, 0, 0, 1, 1, false, false, 10);
            }
            
            return panel;
        }

        internal override void LoadProperties(XmlTextReader file)
        {
            base.LoadProperties(file);

            if (file.MoveToAttribute("hasHScrollBar"))
            {
                // Any value other than "false", ignoring case, counts as true, including a
                // malformed one.
                if (file.ReadContentAsString().ToLower() == "false")
                    HasHScrollBar = false;
                else
                    HasHScrollBar = true;
            }
            if (file.MoveToAttribute("hasVScrollBar"))
            {
                if (file.ReadContentAsString().ToLower() == "false")
                    HasVScrollBar = false;
                else
                    HasVScrollBar = true;
            }

            if (file.MoveToAttribute("hasBackground"))
            {
                if (file.ReadContentAsString().ToLower() == "false")
                    HasBackground = false;
                else
                    HasBackground = true;
            }
            if (file.MoveToAttribute("scrollBarSize"))
                ScrollBarSize = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            // The scroll values are applied after scrollBarSize so that the rebuilt bars take the
            // loaded positions.
            if (file.MoveToAttribute("scrollX"))
                ScrollX = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            if (file.MoveToAttribute("scrollY"))
                ScrollY = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            if (file.MoveToAttribute("borderSize"))
                BorderSize = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            if (file.MoveToAttribute("backgroundMargin"))
                BackgroundMargin = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
        }

        internal override void CloneProperties(Gadget source)
        {
            base.CloneProperties(source);
            Panel panel = (Panel)source;
            // The scroll-bar flags are copied before the scroll positions, because setting the
            // flags recreates the bars and they start from the current scroll values.
            HasHScrollBar = panel.HasHScrollBar;
            HasVScrollBar = panel.HasVScrollBar;
            HasBackground = panel.HasBackground;
            ScrollBarSize = panel.ScrollBarSize;
            ScrollX = panel.ScrollX;
            ScrollY = panel.ScrollY;
        }

        internal override Gadget Clone(Gadget parent)
        {
            Panel panel;
            if (parent == null)
            {
                panel = new Panel(gui, X, Y, Width, Height, hasVScrollBar, hasHScrollBar, scrollBarSize);
            }
            else
            {
                panel = new Panel(parent, X, Y, Width, Height, hasVScrollBar, hasHScrollBar, scrollBarSize);
            }
            panel.CloneProperties(this);

            foreach (Gadget child in children)
            {
                // The scroll bars are skipped because the new panel's constructor has already
                // created its own.
                if (child != hScrollBar && child != vScrollBar)
                    child.Clone(panel);
            }

            return panel;
        }
    }
}
