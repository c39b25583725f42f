using System;
using System.Collections.Generic;
using Microsoft.DirectX.Direct3D;
using System.Xml;
using System.Globalization;

namespace GameUI
{
    /// <summary>
    /// The base class for controls.
    /// </summary>
    public class Gadget
    {
        #region Delegate Declarations

        /// <summary>
        /// Base method declaration for all control events.
        /// </summary>
        /// <param name="x">X mouse position.</param>
        /// <param name="y">Y mouse position.</param>
        public delegate void Event(Gadget source, float x, float y);
        public delegate void DragEvent(Gadget source, float x, float y, ref object dragObejct);
        #endregion

        #region Public Enumerations

        /// <summary>
        /// Design state describes the current state of a control when it is
        /// designed with individual images.
        /// </summary>
        public enum DesignState
        {
            Normal,
            MouseOver,
            MouseDown,
            Disabled
        }

        #endregion

        #region Protected variables

        /// <summary>
        /// Reference to the master Gui class, which controls all Gadgets.
        /// </summary>
        protected Gui gui;

        private bool enabled = true;
        /// <summary>
        /// List containing any child elements of this control.
        /// </summary>
        protected List<Gadget> children = new List<Gadget>();
        /// <summary>
        /// Name of this gadget. Useful for loading & saving Guis.
        /// </summary>
        private string name;
        /// <summary>
        /// The X position of the control.
        /// </summary>
        protected float x;
        /// <summary>
        /// The Y position of the control.
        /// </summary>
        protected float y;
        /// <summary>
        /// Absolute X position. This is where all children start
        /// relative to the parent, and it is updated when the control
        /// is moved or the parent moves.
        /// </summary>
        private float globalX;
        /// <summary>
        /// Absolute Y position. This is where all children start
        /// relative to the parent, and it is updated when the control
        /// is moved or the parent moves.
        /// </summary>
        private float globalY;

        /// <summary>
        /// Width of this control.
        /// </summary>
        protected float width;
        /// <summary>
        /// Width of this control in real coordinates.
        /// </summary>
        protected float globalWidth;
        /// <summary>
        /// Height of this control.
        /// </summary>
        protected float height;
        /// <summary>
        /// Height of this control in real coordinates.
        /// </summary>
        protected float globalHeight;

        /// <summary>
        /// Center handle of the control, expressed in a ratio
        /// where (0,0) is the topleft and (1,1) is the bottomright.
        /// </summary>
        private float handleX;
        /// <summary>
        /// Center handle of the control, expressed in a ratio
        /// where (0,0) is the topleft and (1,1) is the bottomright.
        /// </summary>
        private float handleY;

        /// <summary>
        /// X Offset for alignment to Panel.
        /// </summary>
        internal float offsetX;
        /// <summary>
        /// Y Offset for alignment to Panel.
        /// </summary>
        internal float offsetY;

        /// <summary>
        /// Color of the control, tints the entire control.
        /// </summary>
        protected Color color;

        /// <summary>
        /// Parent Gadget (or subclass of) for this control.
        /// </summary>
        protected Gadget parent;
        /// <summary>
        /// If true, the position of the control is relative to its parent.
        /// If it is false, it is relative to the top left of the gui.
        /// </summary>
        private bool positionRelative;
        /// <summary>
        /// If true, the size of the control is relative to its parent.
        /// If it is false, it is a size independent of its parent.
        /// </summary>
        private bool sizeRelative;
        /// <summary>
        /// The index where this control's vertex data starts in the
        /// gui's master vertex list.
        /// </summary>
        protected int index;
        /// <summary>
        /// String containing the name of the design for this control.
        /// </summary>
        private string designString;
        /// <summary>
        /// A reference to the current design piece for this control.
        /// </summary>
        protected GuiDesignPiece designPiece;
        /// <summary>
        /// Is true if the control needs to recalculate its corners because
        /// it has been changed in some way.
        /// </summary>
        internal bool needRefresh;
        /// <summary>
        /// Holds the current state of the control.
        /// </summary>
        internal DesignState designState;

        protected LayoutManager layoutManager;
        #endregion

        #region Events

        internal enum dragEventType { drop, enter, leave, start };
        internal enum GuiState
        {
            Idle,
            Hover,
            Enter,
            Exit,
            Click,
            DblClick,
            Down,
            Pressing,
            Released,
            Changed,
            Active,
            Focus,
            LostFocus,
            MouseUp,
            RightClick
        }
        /// <summary>
        /// Fires while the cursor hovers over this control.
        /// </summary>
        public virtual event Event Hover;
        /// <summary>
        /// Fires when the cursor initially hovers over a control.
        /// </summary>
        public virtual event Event Enter;
        /// <summary>
        /// Fires when the cursor leaves this control.
        /// </summary>
        public virtual event Event Exit;
        /// <summary>
        /// Fires on LEFT mouse CLICK (down and up on same control).
        /// </summary>
        public virtual event Event Click;
        /// <summary>
        /// Fires on LEFT mouse DOUBLE-CLICK.
        /// </summary>
        public virtual event Event DblClick;
        /// <summary>
        /// Fires when LEFT mouse button is pressed down over a control.
        /// </summary>
        public virtual event Event Down;
        /// <summary>
        /// Fires when LEFT mouse down is pressed over a control and remains pressed.
        /// </summary>
        public virtual event Event Pressing;
        /// <summary>
        /// Fires when LEFT mouse button is released (not necessarily over a control).
        /// </summary>
        public virtual event Event Released;
        /// <summary>
        /// Fires when LEFT mouse button is released while over a control. Only the 
        /// first control in the focus chain events this event.
        /// </summary>
        public virtual event Event MouseUp;
        /// <summary>
        /// Fires when this element is changed due to user input.
        /// </summary>
        public virtual event Event Changed;
        /// <summary>
        /// Fires when this element is used because it has input focus.
        /// </summary>
        public virtual event Event Active;
        /// <summary>
        /// This element gets input focus.
        /// </summary>
        public virtual event Event Focus;
        /// <summary>
        /// This element loses input focus.
        /// </summary>
        public virtual event Event LostFocus;
        /// <summary>
        /// This event fires when RIGHT mouse button is pressed and released over this control. Best used
        /// in conjunction with a popup menu.
        /// </summary>
        public virtual event Event RightClick;
        public bool DragTarget
        {
            get { return dragTarget; }
            set
            {
                if (value)
                {
                    GameUI.DragNDrop.getInstance().Register(this);
                }
                else
                {
                    GameUI.DragNDrop.getInstance().Unregister(this);
                }
                dragTarget = value;
            }
        }

        public bool DragEnable
        {
            get { return dragEnable; }
            set
            {
                if (value)
                {
                    GameUI.DragNDrop.getInstance().Register(this);
                }
                else
                {
                    GameUI.DragNDrop.getInstance().Unregister(this);
                }
                dragEnable = value;
            }
        }

        public virtual event DragEvent DragDrop;
        public virtual event DragEvent DragEnter;
        public virtual event DragEvent DragLeave;
        public virtual event DragEvent DragStart;

        private bool dragTarget;
        private bool dragEnable;

        internal void InvokeDragEvent(GameUI.Gadget.dragEventType type, float x, float y, ref object dragObject)
        {
            switch (type)
            {
                case GameUI.Gadget.dragEventType.start:
                    if (DragStart != null)
                    {
                        DragStart(this, x, y, ref dragObject);
                    }
                    break;
                case GameUI.Gadget.dragEventType.drop:
                    if (DragDrop != null)
                    {
                        DragDrop(this, x, y, ref dragObject);
                    }
                    break;
                case GameUI.Gadget.dragEventType.enter:
                    if (DragEnter != null)
                    {
                        DragEnter(this, x, y, ref dragObject);
                    }
                    break;
                case GameUI.Gadget.dragEventType.leave:
                    if (DragLeave != null)
                    {
                        DragLeave(this, x, y, ref dragObject);
                    }
                    break;
            }
        }

        #endregion

        #region "Protected Variables"
        /// <summary>
        /// The handle position for display, expressed in real horizontal coordinates.
        /// </summary>
        protected float handleRealX;
        /// <summary>
        /// The handle position for display, expressed in real vertical coordinates.
        /// </summary>
        protected float handleRealY;
        /// <summary>
        /// Array containing X positions of the corners of the control in
        /// real screen coordinates.
        /// </summary>
        protected float[] ucoord = new float[2];
        /// <summary>
        /// Array containing Y positions of the corners of the control in
        /// real screen coordinates.
        /// </summary>
        protected float[] vcoord = new float[2];
        /// <summary>
        /// Array containing X positions of the corners of the control in
        /// real screen coordinates.
        /// </summary>
        protected float[] xcorner = new float[4];
        /// <summary>
        /// Array containing Y positions of the corners of the control in
        /// real screen coordinates.
        /// </summary>
        protected float[] ycorner = new float[4];
        #endregion

        #region "Variables"
        /// <summary>
        /// Reference to the master design for the Gui (not this control).
        /// </summary>
        protected GuiDesign design;
        /// <summary>
        /// Current rotation angle of this control.
        /// </summary>
        private float angle;
        /// <summary>
        /// Current absolute rotation angle of this control.
        /// </summary>
        private float globalAngle;
        /// <summary>
        /// Tool tip that appears when you hover over this control.
        /// </summary>
        private string toolTip;
        /// <summary>
        /// Duration of tool tips in seconds.
        /// </summary>
        private float toolTipDelay;
        /// <summary>
        /// Font used to display tool tips for this control.
        /// </summary>
        private string toolTipFont;
        /// <summary>
        /// Font size.
        /// </summary>
        private float toolTipFontSize;
        /// <summary>
        /// Design used to display tool tips for this control.
        /// </summary>
        private string toolTipDesign;
        /// <summary>
        /// Font color override.
        /// </summary>
        private Color toolTipFontColor;

        /// <summary>
        /// True if this gadget is allowed to be enabled, taking into account
        /// parent relationships. If a gadget's parent is disabled, that gadget
        /// will be considered disabled and out of bounds.
        /// </summary>
        internal bool globalEnabled;
        /// <summary>
        /// True if the gui is drawn.
        /// </summary>
        internal bool visible = true;
        /// <summary>
        /// Alternate color scheme for the control.
        /// </summary>
        private Color[] stateColors = new Color[4];
        /// <summary>
        /// Is true if alternate state colors are to be used with
        /// this control.
        /// </summary>
        private bool stateColorsEnabled;
        /// <summary>
        /// Individual design texture for this control.
        /// </summary>
        private Texture texture;
        /// <summary>
        /// True if this control is not to get vertices in the master list.
        /// </summary>
        protected bool hollow;
        /// <summary>
        /// True if it is allowed for this control to change its image when
        /// hovering or pressing mouse over it.
        /// </summary>
        private bool allowImageChange;
        /// <summary>
        /// if true, the control behaves like a switch, with on and off states.
        /// </summary>
        private bool toggle;
        /// <summary>
        /// The current design element being used for this control.
        /// </summary>
        protected GuiDesignElement element;
        /// <summary>
        /// If true, this gadget will send events like hover, pressing, and releasing
        /// to its parent.
        /// </summary>
        private bool sendEventsToParent;
        /// <summary>
        /// This Gadget's Data
        /// </summary>
        private object data;
        #endregion

        #region "Constructors"
        /// <summary>
        /// Construct a gadget in the specified gui, parent, position, size, and color.
        /// </summary>
        /// <param name="gui">Gui that contains this control.</param>
        /// <param name="parent">Parent element (if there is one).</param>
        /// <param name="x">X center position of this control.</param>
        /// <param name="y">Y center position of this control.</param>
        /// <param name="width">Width size.</param>
        /// <param name="height">Height size.</param>
        /// <param name="color">Color Fitler.</param>
        internal Gadget(string design, Gui gui, Gadget parent, float x, float y, float width, float height, Color color)
        {
            this.gui = gui;
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
            this.color = color;
            this.Parent = parent;
            Init(design);
            needRefresh = true;
        }

        internal Gadget(string design, Gadget parent, float x, float y, float w, float h, Color color)
            : this(design, parent.gui, parent, x, y, w, h, color)
        {
        }

        internal Gadget(string design, Gui gui, float x, float y, float w, float h)
            : this(design, gui, null, x, y, w, h, new Color(255, 255, 255, 255))
        {
        }
        internal Gadget(string design, Gadget parent, float x, float y, float w, float h)
            : this(design, parent.gui, parent, x, y, w, h, new Color(255, 255, 255, 255))
        {
        }
        #endregion

        #region "Events and Initialization"
        /// <summary>
        /// Initialize the design of this control.
        /// </summary>
        private void Init(string designName)
        {
            design = gui.Design;
            designState = DesignState.Normal;
            SetDesign(designName);

            this.Pressing += new Event(Gadget_Pressing);
            this.Released += new Event(Gadget_Released);
            this.Enter += new Event(Gadget_Enter);
            this.Exit += new Event(Gadget_Exit);

            for (int i = 0; i < 4; i++)
            {
                stateColors[i] = new Color(255, 255, 255, 255);
            }

            toolTipDelay = gui.ToolTipDelay;
            toolTipFont = gui.ToolTipFont;
            toolTipFontSize = gui.ToolTipFontSize;
            toolTipDesign = gui.ToolTipDesign;
            toolTipFontColor = gui.ToolTipFontColor;

            allowImageChange = true;
        }
        /// <summary>
        /// Default control behavior for given event.
        /// </summary>
        /// <param name="source">Source control that is firing event.</param>
        /// <param name="x">Mouse X position.</param>
        /// <param name="y">Mouse X position</param>
        void Gadget_Released(Gadget source, float x, float y)
        {
            if (allowImageChange)
                SetState(DesignState.MouseOver);
        }
        /// <summary>
        /// Default control behavior for given event..
        /// </summary>
        /// <param name="source">Source control that is firing event.</param>
        /// <param name="x">Mouse X position.</param>
        /// <param name="y">Mouse X position</param>
        void Gadget_Pressing(Gadget source, float x, float y)
        {
            if (allowImageChange)
                SetState(DesignState.MouseDown);
        }
        /// <summary>
        /// Default control behavior for given event.
        /// </summary>
        /// <param name="source">Source control that is firing event.</param>
        /// <param name="x">Mouse X position.</param>
        /// <param name="y">Mouse X position</param>
        void Gadget_Exit(Gadget source, float x, float y)
        {
            if (allowImageChange)
                SetState(DesignState.Normal);
        }
        /// <summary>
        /// Default control behavior for given event.
        /// </summary>
        /// <param name="source">Source control that is firing event.</param>
        /// <param name="x">Mouse X position.</param>
        /// <param name="y">Mouse X position</param>
        void Gadget_Enter(Gadget source, float x, float y)
        {
            if (allowImageChange)
                SetState(DesignState.MouseOver);
        }
        #endregion

        /// <summary>
        /// Is this control allowed to change its background image when mouse hovers/clicks
        /// over it?
        /// </summary>
        public bool AllowImageChange
        {
            get { return allowImageChange; }
            set { allowImageChange = value; }
        }

        #region "Public Functions"
        /// <summary>
        /// Gets a reference to a child gadget based on its name in designer.
        /// </summary>
        /// <param name="name">Name of the child to find.</param>
        /// <returns>Reference to found child or null, if not found.</returns>
        public Gadget GetChild(string name)
        {
            foreach (Gadget child in children)
            {
                if (child.Name == name)
                    return child;
            }
            return null;
        }

        /// <summary>
        /// Called by gui.update for all components, controls whether
        /// this component and its children will have its coordinates refreshed.
        /// </summary>
        internal void Update()
        {
            if (needRefresh)
            {
                Refresh();
                needRefresh = false;
            }
        }

        /// <summary>
        /// (Re) calculates the screen position and color of the control and all
        /// vertex data for this control and all its children.
        /// </summary>
        internal virtual void Refresh()
        {
            // Calculate absolute x and y position
            if (visible || (parent != null && parent is Panel)) // don't refresh if gadget isn't visible
            {
                // Child placement rotates the local offset by the parent's global angle and adds
                // it to the parent's first corner. Example: parent angle 90°, x=10, y=0 gives
                // tempx≈0, tempy=10, so the child sits 10 units below the parent's corner 0.
                float sin, cos, tempx, tempy;
                if (parent == null)
                {
                    // This gadget has no parent, so it is position independent
                    globalX = x + offsetX;
                    globalY = y + offsetY;
                    globalEnabled = enabled;
                    globalAngle = angle;
                }
                else
                {
                    // Set position relative to parent
                    sin = (float)Math.Sin(parent.globalAngle);
                    cos = (float)Math.Cos(parent.globalAngle);
                    tempx = (x + offsetX) * cos - (y + offsetY) * sin;
                    tempy = (x + offsetX) * sin + (y + offsetY) * cos;
                    globalX = parent.xcorner[0] + tempx;
                    globalY = parent.ycorner[0] + tempy;
                    globalAngle = parent.globalAngle + angle;

                    // Set enable state
                    if (!parent.globalEnabled)
                    { // parent not enabled
                        if (globalEnabled != parent.globalEnabled) // globalEnabled changed state
                        {
                            if (gui.HoverGadget == this)
                            {
                                if (Exit != null)
                                {
                                    Exit(this, gui.MouseX, gui.MouseY);
                                }
                            }
                        }
                        globalEnabled = parent.globalEnabled; 
                    }
                    else 
                    {
                        // When the parent is enabled again and this gadget's own state differs
                        // from its global state, a hovered child gets Enter so its hover image
                        // comes back.
                        if (globalEnabled != enabled) // enabled changed state
                        {
                            if (gui.HoverGadget == this)
                            {
                                if (Enter != null)
                                {
                                    Enter(this, gui.MouseX, gui.MouseY);
                                }
                            }
                        }
                        globalEnabled = enabled; 
                    }                    
                }

                // Calculate width, height, and corners
                sin = (float)Math.Sin(globalAngle);
                cos = (float)Math.Cos(globalAngle);
                // The handle is rotated by the gadget's own global angle. Corner 0 is then the
                // global position minus that rotated handle, so the gadget turns around its
                // handle. Example: with angle 0 and handle (5,5), corner 0 = global position minus
                // (5,5).
                tempx = handleX * cos - handleY * sin;
                tempy = handleX * sin + handleY * cos;
                // (vx,vy) is the rotated width edge and (vx2,vy2) the rotated height edge. The
                // corners go 0 top-left, 1 top-right, 2 bottom-right, 3 bottom-left. Render,
                // HitTest and IsInRectangle all depend on this order.
                float vx = width * cos;
                float vy = width * sin;
                float vx2 = -height * sin;
                float vy2 = height * cos;

                xcorner[0] = globalX - tempx;
                ycorner[0] = globalY - tempy;
                xcorner[1] = xcorner[0] + vx;
                ycorner[1] = ycorner[0] + vy;
                xcorner[2] = xcorner[1] + vx2;
                ycorner[2] = ycorner[1] + vy2;
                xcorner[3] = xcorner[0] + vx2;
                ycorner[3] = ycorner[0] + vy2;

                // refresh layout
                if (layoutManager != null)
                {
                    layoutManager.SetLayout(this, children);
                }

                //Refresh all children
                foreach (Gadget child in children)
                    child.Refresh();
            }
        }

        public virtual void Remove()
        {
            GameUI.DragNDrop.getInstance().Unregister(this);
            
            if (parent != null)
            {
                parent.RemoveChild(this);
            }
            else
            {
                gui.RemoveChild(this);
            }        
        }

        public void ToBack()
        {
            if (parent != null)
            {
                parent.RemoveChild(this);
                parent.children.Insert(0, this);
            }
            else
            {
                gui.RemoveChild(this);
                gui.Children.Insert(0, this);
            }
        }

        public void ToFront()
        {
            if (parent != null)
            {
                parent.RemoveChild(this);
                parent.children.Insert(parent.children.Count, this);
            }
            else
            {
                gui.RemoveChild(this);
                gui.Children.Insert(gui.Children.Count, this);
            }
        }
        
        /// <summary>
        /// Returns true if the gui's ActiveControl is this control.
        /// </summary>
        public bool HasFocus
        {
            get
            {
                if (gui.ActiveGadget == this)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value == true)
                {
                    gui.ActiveGadget = this;
                }
                else
                {
                    if (gui.ActiveGadget == this)
                    {
                        gui.ActiveGadget = null;
                    }
                }
            }
        }

        /// <summary>
        /// (Re) calculates color, position, and other vertex data for this control and
        /// its children.
        /// </summary>
        /// <param name="vertices">Array containing vertices to update.</param>
        /// <param name="useThisTexture">Reference to the texture being used for the current draw call.</param>
        /// <param name="i">index into the master array to start changing data, which is moved forward the necessary amount.</param>
        /// <returns>Index after this control and all its children are rendered.</returns>
        internal virtual int Render(VPositionColorTexture[] vertices, ref Texture useThisTexture, int i)
        {
            if (visible) // don't render if this gadget is not visible
            {
                // Each quad needs four vertices. When fewer than five slots remain, this gadget
                // and all its children are dropped from the frame instead of writing past the
                // array.
                if (i >= vertices.Length - 4)
                {
                    return i;
                }

                // hollow containers send forth ONLY children for rendering
                if (!hollow)
                {
                    gui.AddToUpdateList(this);
                }

                // index in master vertex array where this control starts
                index = i;

                // Set vertex data
                if (element != null)
                {
                    // A new draw call starts whenever the texture changes from the previous quad.
                    // Sibling order therefore sets how many draw calls a frame needs.
                    if (useThisTexture != element.Texture)
                    {
                        useThisTexture = element.Texture;
                        gui.AddDrawCall(index, element.Texture);
                    }
                    if (design != null)
                    {
                        // set vertex positions
                        vertices[i].X = xcorner[0]; 
                        vertices[i].Y = ycorner[0];
                        vertices[i + 1].X = xcorner[1]; 
                        vertices[i + 1].Y = ycorner[1];
                        vertices[i + 2].X = xcorner[2]; 
                        vertices[i + 2].Y = ycorner[2];
                        vertices[i + 3].X = xcorner[3]; 
                        vertices[i + 3].Y = ycorner[3];

                        // set colors
                        vertices[i].Color = color;
                        vertices[i + 1].Color = color;
                        vertices[i + 2].Color = color;
                        vertices[i + 3].Color = color;

                        // set texture positions
                        vertices[i].U = ucoord[0];
                        vertices[i].V = vcoord[0];
                        vertices[i + 1].U = ucoord[1];
                        vertices[i + 1].V = vcoord[0];
                        vertices[i + 2].U = ucoord[1];
                        vertices[i + 2].V = vcoord[1];
                        vertices[i + 3].U = ucoord[0];
                        vertices[i + 3].V = vcoord[1];
                        // The index moves forward only when a quad was written. A gadget with no
                        // element or design takes no vertex slots but still renders its children.
                        i += 4;
                    }
                }

                // Render Children
                foreach (Gadget child in children)
                {
                    // Children are rendered after their parent, so they draw on top. Later
                    // children draw over earlier ones, which is why ToFront moves a gadget to the
                    // end of the list.
                    i = child.Render(vertices, ref useThisTexture, i);
                }
            }
            return i;
        }
        /// <summary>
        /// Gets or sets whether this control is a toggle switch.
        /// </summary>
        public bool Toggle
        {
            get
            {
                return toggle;
            }
            set
            {
                toggle = value;
                SetState(designState);
            }
        }
        /// <summary>
        /// Sets the design state of this gadget.
        /// </summary>
        /// <param name="state">Design state with which this control is to be set.</param>
        public void SetState(DesignState state)
        {
            // Reset the state
            designState = state;

            // Update color if this control has a secondary color scheme
            if (stateColorsEnabled)
            {
                color = stateColors[(int)state];
            }

            // If control is in toggle mode, set to mouse-down when state is
            // normal (up).
            if (Toggle && state == DesignState.Normal)
                state = DesignState.MouseDown;

            // Update coordinates of this control to image defined for new state.
            if (designPiece != null)
            {
                // ucoord/vcoord hold the element's texture rectangle as (x, x+w) and (y, y+h).
                // They are pushed into the gui's vertex data at this gadget's last rendered index.
                element = designPiece.GetDesignElement(state);
                ucoord[0] = element.x;
                vcoord[0] = element.y;
                ucoord[1] = element.x + element.w;
                vcoord[1] = element.y + element.h;

                gui.SetVertexData(index, ucoord, vcoord);
            }
        }
        /// <summary>
        /// Helper function for point in triangle test.
        /// </summary>
        /// <returns>True if point p1 is on the same side as reference point pA.</returns>
        private bool OnSameSide(float p1x, float p1y, float p2x, float p2y, float ax, float ay, float bx, float by)
        {
            // These are the signed 2D cross products of p1 and p2 relative to edge a→b. Equal
            // signs, or zero when a point lies on the line, mean the same side, so points on an
            // edge count as inside.
            float c1 = (bx - ax) * (p1y - ay) - (p1x - ax) * (by - ay);
            float c2 = (bx - ax) * (p2y - ay) - (p2x - ax) * (by - ay);
            return c1 * c2 >= 0;
        }
        /// <summary>
        /// 2d point in triangle test.
        /// </summary>
        /// <param name="px">X coordinate of test point p.</param>
        /// <param name="py">Y coordinate of test point p.</param>
        /// <param name="ax">X coordinate of triangle point a.</param>
        /// <param name="ay">Y coordinate of triangle point a.</param>
        /// <param name="bx">X coordinate of triangle point b.</param>
        /// <param name="by">Y coordinate of triangle point b.</param>
        /// <param name="cx">X coordinate of triangle point c.</param>
        /// <param name="cy">Y coordinate of triangle point c.</param>
        /// <returns>True if test point is in triangle, otherwise false.</returns>
        private bool PointInTriangle(float px, float py, float ax, float ay, float bx, float by, float cx, float cy)
        {
            if (OnSameSide(px, py, ax, ay, bx, by, cx, cy) // p is in same side as a with respect to bc
                && OnSameSide(px, py, bx, by, ax, ay, cx, cy) // p is in the same side as b..
                && OnSameSide(px, py, cx, cy, ax, ay, bx, by))  // p is in the same side as c..
                return true;
            return false;
        }

        /// <summary>
        /// Checks if the test point is  in this given control, usually the cursor.
        /// </summary>
        /// <param name="x">X coordinate of the test point.</param>
        /// <param name="y">Y coordinate of the test point.</param>
        /// <returns>True if test point is in the control, otherwise false.</returns>
        public bool HitTest(float x, float y)
        {
            // A rotated gadget is tested as two triangles: corners 0-1-2 and 0-2-3. Any angle
            // other than exactly zero takes this path. The Panel clipping below applies only when
            // the angle is zero.
            if (globalAngle != 0) // hit test rotated rectangle by breaking into two triangles
            {
                return PointInTriangle(x, y, xcorner[0], ycorner[0],
                    xcorner[1], ycorner[1], 
                    xcorner[2], ycorner[2]) 
                    || // or rect
                    PointInTriangle(x, y, xcorner[0], ycorner[0],
                    xcorner[2], ycorner[2], 
                    xcorner[3], ycorner[3]);
            }
            else
            {

                // Inside a Panel, a point outside the parent's bounds never hits the child, even
                // if it falls on the child's own quad.
                if ( // test mouse inside parent object, never test mouse outside parent
                    (parent != null) && 
                    (parent is Panel))
                {
                    if (!((x >= parent.xcorner[0])
                        && (x <= parent.xcorner[1])
                        && (y >= parent.ycorner[0])
                        && (y <= parent.ycorner[3])))
                    {
                        return false;
                    }
                }

                // normal test mouse without rotation
                if ((x >= xcorner[0])
                && (x <= xcorner[1])
                && (y >= ycorner[0])
                && (y <= ycorner[3]))
                {
                    return true;
                }
            }
            return false;
        }

        public bool HitTest(int mouseX, int mouseY)
        {
            // Integer mouse coordinates are scaled per axis by the gui's input scales into gui
            // space before testing.
            return HitTest(mouseX * gui.InputScales[0], mouseY * gui.InputScales[1]);
        }

        internal bool IsInRectangle(float x0, float y0, float x1, float y1)
        {
            // This is a bounds overlap test using corners 0 and 2 as the min/max pair. It is
            // accurate only for unrotated gadgets with positive size. Touching edges count as
            // overlapping.
            if (this.xcorner[0] > x1) // lower x1 must be greater than upper left x
            {
                return false;
            }

            if (this.xcorner[2] < x0) // upper x0 must be less than lower right x
            {
                return false;
            }

            if (this.ycorner[0] > y1) // lower y1 must be greater than upper left y
            {
                return false;
            }

            if (this.ycorner[2] < y0) // upper y0 must be less than lower right y
            {
                return false;
            }

            return true;
        }

        internal bool IsInRectangle(Gadget againstThis)
        {
            if (this.xcorner[0] > againstThis.xcorner[2]) // lower x1 must be greater than upper left x
            {
                return false;
            }

            if (this.xcorner[2] < againstThis.xcorner[0]) // upper x0 must be less than lower right x
            {
                return false;
            }

            if (this.ycorner[0] > againstThis.ycorner[2]) // lower y1 must be greater than upper left y
            {
                return false;
            }

            if (this.ycorner[2] < againstThis.ycorner[0]) // upper y0 must be less than lower right y
            {
                return false;
            }

            return true;
        }

        #endregion

        #region "Host Functions"
        /// <summary>
        /// Triggers a position refresh for the element and any child.
        /// </summary>
        protected void InvokeRefresh()
        {
            // needRefresh prevents adding the same gadget to the gui refresh list twice. The flag
            // is cleared in Update once Refresh has run.
            if (!needRefresh)
            {
                needRefresh = true;
                gui.AddToRefreshList(this);
            }
        }

        /// <summary>
        /// Fires the gui focus event for this control.
        /// </summary>
        /// <param name="x">X mouse coordinate.</param>
        /// <param name="y">Y mouse coordinate.</param>
        internal void InvokeFocus(float x, float y)
        {
            if (Focus != null)
            {
                Focus(this, x, y);
            }
        }
        /// <summary>
        /// Control buttons can choose to fire certain events when clicked.
        /// </summary>
        /// <param name="state">Event state being fired.</param>
        /// <param name="x">Mouse X position.</param>
        /// <param name="y">Mouse Y position.</param>
        internal void Interact(GuiState state, float x, float y)
        {
            // LostFocus and Changed fire even while the gadget is globally disabled. All other
            // events require globalEnabled.
            if (state == GuiState.LostFocus)
            {
                if (this.LostFocus != null)
                {
                    LostFocus(this, x, y);
                }
            }
            else if (state == GuiState.Changed)
            {
                if (Changed != null)
                {
                    Changed(this, x, y);
                }
            }
            else if (globalEnabled)
            {
                switch (state)
                {
                    case GuiState.Hover:
                        if (Hover != null)
                        {
                            Hover(this, x, y);
                        }
                        break;
                    case GuiState.Enter:
                        if (Enter != null)
                        {
                            Enter(this, x, y);
                        }
                        break;
                    case GuiState.Click:
                        if (Click != null)
                        {
                            Click(this, x, y);
                        }
                        break;
                    case GuiState.DblClick:
                        if (DblClick != null)
                        {
                            DblClick(this, x, y);
                        }
                        break;
                    case GuiState.Down:
                        if (Down != null)
                        {
                            Down(this, x, y);
                        }
                        break;
                    case GuiState.Exit:
                        if (Exit != null)
                        {
                            Exit(this, x, y);
                        }
                        break;
                    case GuiState.Pressing:
                        if (Pressing != null)
                        {
                            Pressing(this, x, y);
                        }
                        break;
                    case GuiState.Released:
                        if (Released != null)
                        {
                            Released(this, x, y);
                        }
                        break;
                    case GuiState.MouseUp:
                        if (MouseUp != null)
                        {
                            MouseUp(this, x, y);
                        }
                        break;
                    case GuiState.Active:
                        if (Active != null)
                        {
                            Active(this, x, y);
                        }
                        break;
                    case GuiState.Focus:
                        if (Focus != null)
                        {
                            Focus(this, x, y);
                        }
                        break;
                    case GuiState.RightClick:
                        if (RightClick != null)
                        {
                            RightClick(this, x, y);
                        }
                        break;
                }
            }
            // Only Enter, Exit, Focus, LostFocus and Hover are passed on to the parent. They are
            // passed even when this gadget is disabled, and the chain continues upward while each
            // ancestor also has sendEventsToParent set.
            if (state == GuiState.Enter || state == GuiState.Exit || state == GuiState.Focus || state == GuiState.LostFocus || state == GuiState.Hover)
            {
                if (sendEventsToParent)
                {
                    if (parent != null)
                    {
                        parent.Interact(state, x, y);
                    }
                }
            }            
        }

        /// <summary>
        /// Adds a child to this gadget and updates the layout.
        /// </summary>
        /// <param name="gadget">Child to add.</param>
        protected void AddChild(Gadget gadget)
        {
            // The layout is reapplied on every add and remove so the children's positions stay
            // consistent with the current child list.
            children.Add(gadget);
            if (layoutManager != null)
            {
                layoutManager.SetLayout(this, children);
            }
        }

        /// <summary>
        /// Removes a child from this gadget and updates the layout.
        /// </summary>
        /// <param name="gadget">Child to remove.</param>
        protected void RemoveChild(Gadget gadget)
        {
            children.Remove(gadget);
            if (layoutManager != null)
            {
                layoutManager.SetLayout(this, children);
            }
        }
        #endregion

        #region Gui File Input/Output
        //========================================================
        //================== FILE INPUT/OUTPUT OPTIONS ===========
        //========================================================
        internal float[] YCorner
        {
            get { return ycorner; }
        }
        internal float[] XCorner
        {
            get { return xcorner; }
        }
        public bool SendEventsToParent
        {
            get { return sendEventsToParent; }
            set { sendEventsToParent = value; }
        }

        public string DesignString
        {
            get { return designString; }
            set { SetDesign(value); }
        }
        /// <summary>
        /// Saves this control (and any child objects) to a Gui .gdef file.
        /// </summary>
        /// <param name="file">Text writer to which this gadget should write its gui data.</param>
        internal virtual void Save(XmlTextWriter file)
        {
            // Save control
            file.WriteStartElement("Gadget");
            SaveProperties(file);

            // Save all children of this control
            SaveChildren(file, null);

            file.WriteEndElement();
        }

        internal void SaveProperties(XmlTextWriter file)
        {
            // Save properties
            file.WriteStartAttribute("name");
            file.WriteString(name);
            file.WriteEndAttribute();

            file.WriteStartAttribute("x");
            file.WriteString(x.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("y");
            file.WriteString(y.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("width");
            file.WriteString(width.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("height");
            file.WriteString(height.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("handleX");
            file.WriteString(handleX.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("handleY");
            file.WriteString(handleY.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("colorR");
            file.WriteString(color.R.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("colorG");
            file.WriteString(color.G.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("colorB");
            file.WriteString(color.B.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("colorA");
            file.WriteString(color.A.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("enabled");
            file.WriteString(enabled.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("visible");
            file.WriteString(visible.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("design");
            file.WriteString(designString);
            file.WriteEndAttribute();

            // Tooltip settings are written only when a tooltip text exists, so gadgets without
            // tooltips take the gui defaults on load.
            if (toolTip != "")
            {
                file.WriteStartAttribute("toolTip");
                file.WriteString(toolTip);
                file.WriteEndAttribute();

                file.WriteStartAttribute("toolTipDelay");
                file.WriteString(toolTipDelay.ToString(CultureInfo.InvariantCulture));
                file.WriteEndAttribute();

                file.WriteStartAttribute("toolTipFont");
                file.WriteString(toolTipFont);
                file.WriteEndAttribute();

                file.WriteStartAttribute("toolTipFontSize");
                file.WriteString(toolTipFontSize.ToString(CultureInfo.InvariantCulture));
                file.WriteEndAttribute();

                file.WriteStartAttribute("toolTipFontColorR");
                file.WriteString(toolTipFontColor.R.ToString(CultureInfo.InvariantCulture));
                file.WriteEndAttribute();

                file.WriteStartAttribute("toolTipFontColorG");
                file.WriteString(toolTipFontColor.G.ToString(CultureInfo.InvariantCulture));
                file.WriteEndAttribute();

                file.WriteStartAttribute("toolTipFontColorB");
                file.WriteString(toolTipFontColor.B.ToString(CultureInfo.InvariantCulture));
                file.WriteEndAttribute();

                file.WriteStartAttribute("toolTipFontColorA");
                file.WriteString(toolTipFontColor.A.ToString(CultureInfo.InvariantCulture));
                file.WriteEndAttribute();
            }

            // Only state colors that differ from opaque white are saved. On load, the presence of
            // any state color attribute turns state colors back on.
            if (stateColorsEnabled)
            {
                string[] colorState = new string[] { "normal", "over", "down", "disabled" };

                // save state colors
                for (int i = 0; i < 4; i++)
                {
                    if (stateColors[i].R != 255 || stateColors[i].G != 255 || stateColors[i].B != 255 || stateColors[i].A != 255)
                    {
                        file.WriteStartAttribute(colorState[i] + "R");
                        file.WriteString(stateColors[i].R.ToString(CultureInfo.InvariantCulture));
                        file.WriteEndAttribute();

                        file.WriteStartAttribute(colorState[i] + "G");
                        file.WriteString(stateColors[i].G.ToString(CultureInfo.InvariantCulture));
                        file.WriteEndAttribute();

                        file.WriteStartAttribute(colorState[i] + "B");
                        file.WriteString(stateColors[i].B.ToString(CultureInfo.InvariantCulture));
                        file.WriteEndAttribute();

                        file.WriteStartAttribute(colorState[i] + "A");
                        file.WriteString(stateColors[i].A.ToString(CultureInfo.InvariantCulture));
                        file.WriteEndAttribute();
                    }
                }
            }
        }
        
        /// <summary>
        /// Save all the children of this gadget.
        /// </summary>
        /// <param name="file">Text file to write data to.</param>
        /// <param name="exceptThese">A list of Gadgets whose data will not be written out.</param>
        internal void SaveChildren(XmlTextWriter file, params Gadget[] exceptThese)
        {
            // This first pass counts children that will actually be written, so an empty Children
            // element is never emitted when every child is excluded or there are none.
            int unsavedChildCount = 0;
            foreach (Gadget child in children)
            {
                bool save = true;
                if (exceptThese != null)
                {
                    for (int i = 0; i < exceptThese.Length; i++)
                    {
                        if (child == exceptThese[i])
                        {
                            save = false;
                            break;
                        }
                    }
                }
                if (save)
                    unsavedChildCount++;
            }
            // save children
                if (unsavedChildCount > 0)
                {
                    file.WriteStartElement("Children");
                    foreach (Gadget child in children)
                    {
                        bool save = true;
                        if (exceptThese != null)
                        {
                            for (int i = 0; i < exceptThese.Length; i++)
                            {
                                if (child == exceptThese[i])
                                {
                                    save = false;
                                    break;
                                }
                            }
                        }
                        if (save)
                            child.Save(file);
                    }
                    file.WriteEndElement();
                }
        }
        /// <summary>
        /// Loads the properties of this gadget.
        /// </summary>
        /// <param name="file">File containing properties for this control.</param>
        internal virtual void LoadProperties(XmlTextReader file)
        {
            if (file.MoveToAttribute("name"))
            {
                Name = file.ReadContentAsString();
            }

            if (file.MoveToAttribute("x"))
            {
                // Numbers are parsed with the invariant culture to match how SaveProperties wrote
                // them, so files load the same under any locale.
                X = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            }
            if (file.MoveToAttribute("y"))
            {
                Y = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            }

            if (file.MoveToAttribute("width"))
            {
                Width = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            }
            if (file.MoveToAttribute("height"))
            {
                Height = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            }

            if (file.MoveToAttribute("handleX"))
            {
                HandleX = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            }
            if (file.MoveToAttribute("handleY"))
            {
                HandleY = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            }

            if (file.MoveToAttribute("colorR"))
            {
                // Convert.ToByte throws OverflowException for values outside 0–255.
                color.R = Convert.ToByte(file.ReadContentAsInt());
            }
            if (file.MoveToAttribute("colorG"))
            {
                color.G = Convert.ToByte(file.ReadContentAsInt());
            }
            if (file.MoveToAttribute("colorB"))
            {
                color.B = Convert.ToByte(file.ReadContentAsInt());
            }
            if (file.MoveToAttribute("colorA"))
            {
                color.A = Convert.ToByte(file.ReadContentAsInt());
            }

            if (file.MoveToAttribute("enabled"))
            {
                // Any value other than "false" (case-insensitive), including a malformed one,
                // loads as enabled. Visible below follows the same rule.
                if (file.ReadContentAsString().ToLower() == "false")
                {
                    Enabled = false;
                }
                else
                {
                    Enabled = true;
                }
            }
            if (file.MoveToAttribute("visible"))
            {
                if (file.ReadContentAsString().ToLower() == "false")
                {
                    Visible = false;
                }
                else
                {
                    Visible = true;
                }
            }
            if (file.MoveToAttribute("design"))
            {
                SetDesign(file.ReadContentAsString());
            }

            if (file.MoveToAttribute("toolTip"))
            {
                ToolTip = file.ReadContentAsString();
            }
            if (file.MoveToAttribute("toolTipDelay"))
            {
                ToolTipDelay = file.ReadContentAsFloat();
            }
            if (file.MoveToAttribute("toolTipFont"))
            {
                ToolTipFont = file.ReadContentAsString();
            }
            if (file.MoveToAttribute("toolTipFontSize"))
            {
                ToolTipFontSize = file.ReadContentAsFloat();
            }
            if (file.MoveToAttribute("toolTipFontColorR"))
            {
                toolTipFontColor.R = Convert.ToByte(file.ReadContentAsInt());
            }
            if (file.MoveToAttribute("toolTipFontColorG"))
            {
                toolTipFontColor.G = Convert.ToByte(file.ReadContentAsInt());
            }
            if (file.MoveToAttribute("toolTipFontColorB"))
            {
                toolTipFontColor.B = Convert.ToByte(file.ReadContentAsInt());
            }
            if (file.MoveToAttribute("toolTipFontColorA"))
            {
                toolTipFontColor.A = Convert.ToByte(file.ReadContentAsInt());
            }

            // Read state colors
            string[] colorState = new string[] { "normal", "over", "down", "disabled" };
            for (int i = 0; i < 4; i++)
            {
                if (file.MoveToAttribute(colorState[i] + "R"))
                {
                    stateColorsEnabled = true;
                    stateColors[i].R = Convert.ToByte(file.ReadContentAsInt());
                }
                if (file.MoveToAttribute(colorState[i] + "G"))
                {
                    stateColorsEnabled = true;
                    stateColors[i].G = Convert.ToByte(file.ReadContentAsInt());
                }
                if (file.MoveToAttribute(colorState[i] + "B"))
                {
                    stateColorsEnabled = true;
                    stateColors[i].B = Convert.ToByte(file.ReadContentAsInt());
                }
                if (file.MoveToAttribute(colorState[i] + "A"))
                {
                    stateColorsEnabled = true;
                    stateColors[i].A = Convert.ToByte(file.ReadContentAsInt());
                }
            }
            // One refresh is queued after all properties are set. Setters that already queued one
            // are not added again, because needRefresh is already set.
            InvokeRefresh();
        }
        /// <summary>
        /// Create an instance of gadget by reading its properties from a .gdef file.
        /// This is a little bit confusing because Load is static, but malleable
        /// when using subclasses of Gadget. Load performs the basic parent/child and
        /// property loading, but acts as an agent for the deriving subclass as well.
        /// </summary>
        /// <param name="file">File to read from.</param>
        /// <param name="gui">Gui that this gadget is being added to.</param>
        /// <param name="parent">Parent of this gadget (none if null).</param>
        /// <returns></returns>
        internal static Gadget Load(XmlTextReader file, Gui gui, Gadget parent)
        {
            // Load builds only a plain 1×1 gadget at the origin with an empty design. It is
            // attached to the given parent, or to the gui when the parent is null. Properties and
            // children are read elsewhere through LoadProperties.
            Gadget newGadget = null;

            // Load the parent for this element
            if (parent == null)
            {
                newGadget = new Gadget("", gui, 0, 0, 1, 1);
            }
            else
            {
                newGadget = new Gadget("", parent, 0, 0, 1, 1);
            }
            return newGadget;
        }
        #endregion

        #region Clone Functions
        /// <summary>
        /// Clone this gadget creates a duplicate without copying its name.
        /// </summary>
        /// <returns>A copy of this gadget.</returns>
        public virtual Gadget Clone()
        {
            return Clone(this.parent);
        }

        /// <summary>
        /// Copy the properties of this gadget to a new gadget. Cloning can't
        /// be left to the default constructors without making it very ugly
        /// in derived classes, because references don't propogate into actual/new
        /// objects from base constructors.
        /// </summary>
        /// <param name="source">Gadget to copy properties from.</param>
        internal virtual void CloneProperties(Gadget source)
        {
            // Setting Name here copies the source name onto the clone.
            this.X = source.X;
            this.Y = source.Y;
            this.Width = source.Width;
            this.Height = source.Height;
            this.Name = source.Name;
            this.HandleX = source.HandleX;
            this.HandleY = source.HandleY;
            this.Angle = source.Angle;
            // Colors are rebuilt component by component rather than assigned, so the clone gets
            // its own state color array. Setting Color also overwrites stateColors[0] on the
            // clone, which the later loop replaces again.
            this.Color = new Color(source.Color.R, source.Color.G, source.Color.B, source.Color.A);
            this.Enabled = source.Enabled;
            this.Visible = source.Visible;
            this.Hollow = source.Hollow;
            this.Design = source.Design;
            this.DesignString = source.DesignString;
            this.sendEventsToParent = source.sendEventsToParent;

            this.stateColorsEnabled = source.stateColorsEnabled;
            this.stateColors = new Color[4];
            for (int i = 0; i < 4; i++)
            {
                this.stateColors[i] = new Color(source.stateColors[i].R, source.stateColors[i].G, source.stateColors[i].B, source.stateColors[i].A);
            }

            this.toolTip = source.toolTip;
            this.toolTipDelay = source.toolTipDelay;
            this.toolTipFont = source.toolTipFont;
            this.toolTipFontSize = source.toolTipFontSize;
            this.toolTipFontColor = source.toolTipFontColor;

            this.allowImageChange = source.allowImageChange;

            // Data is a reference copy: the clone and the source share the same object.
            this.data = source.data;
        }

        /// <summary>
        /// Clone this gadget creates a duplicate without copying its name.
        /// </summary>
        /// <param name="newParent">Gadget to be the parent of this copy. Required because the original copy may have had a non-gadget parent.</param>
        /// <returns>A copy of this gadget.</returns>
        internal virtual Gadget Clone(Gadget parent)
        {
            Gadget newGadget;

            // Construct new gadget at same position
            if (parent == null)
            {
                // The constructor already attaches the new gadget to the parent or to the gui, so
                // the clone is live in the tree before its properties are copied.
                newGadget = new Gadget(this.designString, gui, this.X, this.Y, this.Width, this.Height);
            }
            else
            {
                newGadget = new Gadget(this.designString, parent, this.X, this.Y, this.Width, this.Height);
            }

            // Copy properties
            newGadget.CloneProperties(this);

            // Clone the children
            foreach (Gadget child in children)
            {
                // Each child clone attaches itself to newGadget through its constructor, so the
                // return value can be ignored here.
                child.Clone(newGadget);
            }

            return newGadget;
        }
        #endregion
        #region Properties

        #region Reflection properties
        /// <summary>
        /// Design used by this control. Setting null falls back to the gui's design.
        /// </summary>
        public GuiDesign Design
        {
            get { return design; }
            set
            {
                design = value;
                if (design == null)
                {
                    design = gui.Design;
                }
                if (designString != null || designString != "" || design.DesignPiece != null)
                {
                    SetDesign(designString);
                }
                RefreshDesign();
            }
        }

        /// <summary>
        /// Layout manager that arranges the children of this control.
        /// </summary>
        public virtual LayoutManager LayoutManager
        {
            set { layoutManager = value; }
        }

        /// <summary>
        /// Gui that contains this control.
        /// </summary>
        public virtual Gui GUI
        {
            get { return gui; }
        }

        /// <summary>
        /// Changes the design of this control. 
        /// </summary>
        public void SetDesign(string designName)
        {
            // designName must not be null, because ToLower would throw. Lookups are
            // case-insensitive because names are stored lowercase.
            designName = designName.ToLower(); // Design name are all lowercase by convention
            designString = designName;          
            if (design != null)
            {
                if (design.GuiDesignPieces != null)
                {
                    // When the name is not found, TryGetValue sets designPiece to null. The gadget
                    // is then left with no image until a valid design is set.
                    if (design.GuiDesignPieces.TryGetValue(designName, out designPiece))
                    {
                        designPiece = design.GuiDesignPieces[designName];
                        texture = designPiece.GetDesignElement(DesignState.Normal).Texture;
                    }
                }
                else
                {
                    designPiece = design.DesignPiece;
                }
            }

            // Reapplying the current state loads the new piece's texture rectangle for whatever
            // state the gadget is in.
            SetState(designState); // update design piece for new state
            RefreshDesign();
        }

        public void SetDesign(GuiDesign design)
        {
            this.Design = design;
        }

        /// <summary>
        /// Returns an array containing the 4 state colors. (0) is normal,
        /// 1 is moused over, 2 is mouse down, and 3 is disabled.
        /// </summary>
        public Color[] StateColors
        {
            get { return stateColors; }
            set { stateColors = value; }
        }
        /// <summary>
        /// Does the same thing as the property, but passes all 4 colors for convenience.
        /// </summary>
        /// <param name="normal">Normal color.</param>
        /// <param name="mouseOver">Moused over color.</param>
        /// <param name="mouseDown">Mouse up color.</param>
        /// <param name="disabled">Disabled color.</param>
        public void SetStateColors(Color normal, Color mouseOver, Color mouseDown, Color disabled)
        {
            this.stateColors[0] = normal;
            this.stateColors[1] = mouseOver;
            this.stateColors[2] = mouseDown;
            this.stateColors[3] = disabled;

            this.stateColorsEnabled = true;
            SetState(designState);
        }
        /// <summary>
        /// Redesigns this gadget and its children based on its design string.
        /// </summary>
        internal virtual void RefreshDesign()
        {
            // Nothing to do at gadget level
        }
        /// <summary>
        /// For design generation, gets the aspect ratio of this control.
        /// </summary>
        internal virtual float DesignAspectRatio
        {
            get
            {
                if (designPiece != null)
                    return (designPiece.GetDesignElement(DesignState.Normal).w / designPiece.GetDesignElement(DesignState.Normal).h);
                else
                    return 1.0f;
            }
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// The X center position of the control relative to its parent.
        /// </summary>
        public virtual float X
        {
            get { return x; }
            set
            {
                // A refresh is queued only when the value actually changes. Width, height, handle
                // and angle below queue one on every set.
                if (x != value)
                {
                    this.InvokeRefresh();
                }
                x = value;
            }
        }
        /// <summary>
        /// The Y center position of the control relative to its parent.
        /// </summary>
        public virtual float Y
        {
            get { return y; }
            set
            {
                if (y != value)
                {
                    this.InvokeRefresh();
                }
                y = value;
            }
        }
        /// <summary>
        /// Actual X position of the control.
        /// </summary>
        public virtual float GlobalX
        {
            get { return globalX; }
        }
        /// <summary>
        /// Actual Y position of the control.
        /// </summary>
        public virtual float GlobalY
        {
            get { return globalY; }
        }
        /// <summary>
        /// Width of the control.
        /// </summary>
        public virtual float Width
        {
            get { return width; }
            set
            {
                width = value;
                this.InvokeRefresh();
            }
        }
        /// <summary>
        /// Height of the control.
        /// </summary>
        public virtual float Height
        {
            get { return height; }
            set
            {
                height = value;
                this.InvokeRefresh();
            }
        }
        /// <summary>
        /// X handle position.
        /// </summary>
        public virtual float HandleX
        {
            get { return handleX; }
            set
            {
                handleX = value;
                InvokeRefresh();
            }
        }
        /// <summary>
        /// Y handle position.
        /// </summary>
        public virtual float HandleY
        {
            get { return handleY; }
            set
            {
                handleY = value;
                InvokeRefresh();
            }
        }
        /// <summary>
        /// Rotation angle for this control.
        /// </summary>
        public float Angle
        {
            get { return angle; }
            set
            {
                angle = value;
                InvokeRefresh();
            }
        }
        /// <summary>
        /// Absolute rotation angle for this control.
        /// </summary>
        public float GlobalAngle
        {
            set { globalAngle = value; }
            get { return globalAngle; }
        }
        /// <summary>
        /// Name for this Gadget.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Color property of the control, used to tint the control. Color value
        /// includes an opacity level as well.
        /// </summary>
        public virtual Color Color
        {
            get { return color; }
            // Setting Color also replaces the normal state color, so a later SetState(Normal) with
            // state colors enabled keeps this tint.
            set { color = value; stateColors[0] = color; }
        }

        /// <summary>
        /// Opacity of the control, can vary between 0.0 for fully transparent
        /// to 1.0 for fully opaque. Values outside of this range are truncated.
        /// This is the same as the Color.A component of the color property.
        /// </summary>
        public virtual float Opacity
        {
            get { return (float)color.A / (float)255; }
            set
            {
                if (value < 0.0f) value = 0;
                if (value > 1.0f) value = 1;
                // Example: Opacity 0.5 gives alpha (byte)127.5 = 127, so reading it back returns
                // about 0.498.
                color.A = (byte)(value * (float)255);
            }
        }

        /// <summary>
        /// Tooltip to appear when hovering over this control.
        /// </summary>
        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; }
        }
        /// <summary>
        /// Duration of tool tips in seconds.
        /// </summary>
        public float ToolTipDelay
        {
            get { return toolTipDelay; }
            set { toolTipDelay = value; }
        }
        /// <summary>
        /// Font name to use for tooltip display.
        /// </summary>
        public string ToolTipFont
        {
            get { return toolTipFont; }
            set { toolTipFont = value; }
        }
        /// <summary>
        /// Font text size to use for tooltip display.
        /// </summary>
        public float ToolTipFontSize
        {
            get { return toolTipFontSize; }
            set { toolTipFontSize = value; }
        }
        /// <summary>
        /// Design element for tooltip display.
        /// </summary>
        public string ToolTipDesign
        {
            get { return toolTipDesign; }
            set { toolTipDesign = value; }
        }
        /// <summary>
        /// Font color for tooltip display.
        /// </summary>
        public Color ToolTipFontColor
        {
            get { return toolTipFontColor; }
            set { toolTipFontColor = value; }
        }

        /// <summary>
        /// Reference to the parent of this control.
        /// </summary>
        public virtual Gadget Parent
        {
            get { return parent; }
            set
            {
                // Detaching from the old owner comes first, so the gadget never sits in two child
                // lists. Offsets from a previous Panel are cleared before the new parent applies
                // its own.
                if (parent != null)
                {
                    if (parent is Panel)
                    {
                        offsetX = 0;
                        offsetY = 0;
                    }
                    parent.RemoveChild(this);
                }
                else
                {
                    // With no previous parent, the gadget is removed from the gui's top-level
                    // list. This also runs during construction, before the gadget was ever added.
                    gui.RemoveChild(this);
                }

                parent = value;

                if (parent != null)
                {
                    parent.AddChild(this);
                }
                else
                {
                    gui.AddChild(this);
                }

                if (parent is Panel)
                {
                    // Inside a Panel, the child is shifted by the negative scroll display offset
                    // so its position follows the panel's scrolling.
                    offsetX = -((Panel)parent).DisplayX;
                    offsetY = -((Panel)parent).DisplayY;

                    Panel p = parent as Panel;
                    // The panel's own scrollbars are excluded so adding them does not trigger a
                    // child update while the panel is still being built.
                    if ((p.HScrollBar != this)
                        && (p.VScrollBar != this)
                        && (p.AutoUpdateChildren))
                    {
                        p.UpdateChildren();
                    }
                }

                InvokeRefresh();
            }
        }
        /// <summary>
        /// Enabled property for the gadget. If this gadget is disabled, all its children are disabled as well.
        /// </summary>
        public virtual bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                // Enabling resets the image to Normal and disabling selects Disabled. The global
                // state combines this flag with the parent's global state: a disabled parent
                // forces this gadget to be disabled.
                if (enabled != value)
                {
                    enabled = value;
                    if (enabled)
                        SetState(DesignState.Normal);
                    else
                        SetState(DesignState.Disabled);
                    if (parent == null)
                    { // no parent, use local enable state
                        globalEnabled = enabled;
                    }
                    else
                    {
                        if (!parent.globalEnabled)
                        {
                            globalEnabled = parent.globalEnabled;
                        }
                        else
                        {
                            globalEnabled = enabled;
                        }
                    }
                    InvokeRefresh();
                }
            }
        }
        /// <summary>
        /// If set to true, the position of this element will be relative to the top left
        /// corner of its parent. Otherwise, the position will be relative to the absolute
        /// top left corner of the gui window.
        /// </summary>
        public virtual bool PositionRelative
        {
            get { return positionRelative; }
            set { positionRelative = value; InvokeRefresh(); }
        }
        /// <summary>
        /// If set to true, the size of this object will be based on a ratio to
        /// the size of its parent. For example, a a subelement of a 100x100 parent
        /// may be 1/2 the width of its parent, so in this case it would draw SizeWidth/2
        /// where SizeWidth is the real x width of the parent.
        /// </summary>
        public virtual bool SizeRelative
        {
            get { return sizeRelative; }
            set { sizeRelative = value; InvokeRefresh(); }
        }
        /// <summary>
        /// The list of child controls for this control.
        /// </summary>
        public List<Gadget> Children
        {
            get { return children; }
        }
        /// <summary>
        /// Determines whether or not this control will be drawn.
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible != value)
                {
                    visible = value;
                    InvokeRefresh();
                }
            }
        }

        /// <summary>
        /// Gets a direct reference to this control's texture (overrides gui texture).
        /// </summary>
        public Texture Texture
        {
            get { return this.texture; }
            set
            {
                SetDesign(value);
            }
        }
        /// <summary>
        /// Creates and overrides an existing design for this control.
        /// </summary>
        /// <param name="texture">The new texture to render to create a new design.</param>
        public void SetDesign(Texture texture)
        {
            this.texture = texture;
            if (this.texture != null)
            {
                // A direct texture replaces the shared design with a private one built from that
                // texture. Setting null restores the gui design and looks the design string up
                // again.
                design = new GuiDesign(this.texture);
                designPiece = design.DesignPiece;
                SetState(designState);
            }
            else
            {
                design = gui.Design;
                SetDesign(designString);
            }

            RefreshDesign();
        }

        /// <summary>
        /// If set to false, this control is not added to render jobs at all, however
        /// its children will still be drawn if they are part.
        /// </summary>
        public bool Hollow
        {
            get { return hollow; }
            set { hollow = value; }
        }

        public object Data
        {
            get
            {
                return data;
            }
            set
            {
                this.data = value;
            }
        }
        #endregion
        #endregion
    }
}
