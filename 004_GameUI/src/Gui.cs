/*
 * Holds a tree of gadgets, turns each frame's mouse and keyboard input into gadget interactions,
 * batches the gadgets' quads into one vertex array for an IGuiRenderer, and saves or loads the
 * layout as XML. CalcScreenScales maps screen pixels into a gui coordinate space. Update
 * multiplies the mouse position by inputScales and hit-tests the gadgets that the previous Render
 * registered through AddToUpdateList. Render clears that list, lets each top-level child write
 * vertices and draw calls, and hands the batch to the renderer, so hit testing reflects the last
 * rendered frame. LoadGui must run before Render, because it sets the scales, allocates the vertex
 * array and hooks the Shift and Control tracking.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using GameUI.Rendering;

namespace GameUI
{
	/// <summary>
	/// Represents composite user interface.
	/// </summary>
	public class Gui
	{
		/// <summary>
		/// Batch capacity in quads. Initialize allocates four vertices per quad, 40000 in all, and
		/// Render passes that single array to every child.
		/// </summary>
		internal const int MaxQuadsPerBatch = 10000;
		private IGuiRenderer guiRenderer;

		// Variables /////////////////////////////////////////////////////////////////


		#region Variables
		internal int screenWidth;
		internal int screenHeight;
		/// <summary>
		/// Render scales handed to the renderer as XScale and YScale: index 0 is X and index 1 is
		/// Y. For an 800x600 screen they become 0.0015 and 0.002.
		/// </summary>
		private float[] scales = new float[2];
		/// <summary>
		/// Multipliers from mouse pixels to gui units, index 0 for X and 1 for Y. Update,
		/// GetGadgetFromMouse, DrawQuad and the ScreenWidth and ScreenHeight properties all read
		/// them.
		/// </summary>
		private float[] inputScales = new float[2];

		private GuiDesign design;
		private VPositionColorTexture[] vertices;

		/// <summary>
		/// Gadgets that can be hit. The list is cleared in every Render and refilled through
		/// AddToUpdateList. Searches run from the end, so where several gadgets overlap, the one
		/// added last wins.
		/// </summary>
		private List<Gadget> updateList = new List<Gadget>();
		/// <summary>
		/// Gadgets queued by AddToRefreshList. Update calls Update on each of them once and then
		/// empties the list.
		/// </summary>
		private List<Gadget> refreshList = new List<Gadget>();
		/// <summary>
		/// Snapshot of refreshList taken in each Update, so a gadget can queue more refreshes while
		/// the snapshot is walked without changing the list being enumerated.
		/// </summary>
		private List<Gadget> tempRefreshList = new List<Gadget>();
		private List<Gadget> children = new List<Gadget>();

		/// <summary>
		/// The gadget under the mouse this frame and the one tracked from the previous frame.
		/// Comparing the two drives the Enter and Exit interactions.
		/// </summary>
		private Gadget hoverGadget;
		private Gadget hoverGadgetLast;
		/// <summary>
		/// The gadget that received the left-button press. It keeps receiving Down until release,
		/// even after the mouse leaves it.
		/// </summary>
		private Gadget pressingGadget;
		/// <summary>
		/// The focused gadget and its previous value. Focus and LostFocus are sent when the two
		/// differ.
		/// </summary>
		private Gadget activeGadget;
		private Gadget activeGadgetLast;
		/// <summary>
		/// The last gadget that got a Click, compared with the next pressed gadget to detect a
		/// double click.
		/// </summary>
		private Gadget clickGadgetLast;

		/// <summary>
		/// Seconds since the last click on a gadget. Update adds elapsedTime every frame, and a
		/// click on a gadget resets it.
		/// </summary>
		private float doubleClickTimer;

		/// <summary>
		/// Previous values of IsActive and IsHit, kept so the Gui-level Focus, UnFocus, Enter and
		/// Exit events fire only on a change.
		/// </summary>
		private bool activeLast;
		private bool hitLast;

		/// <summary>
		/// Latches that make the buttons edge-triggered: a press is handled once and then ignored
		/// until the button is released.
		/// </summary>
		private bool mouseButtonPressed;
		private bool rightMousePressed;

		public event Event Enter;
		public event Event Exit;
		public event Event Focus;
		public event Event UnFocus;

		/// <summary>
		/// Seconds of hovering counted toward the tooltip delay, whether a tooltip is up, the Image
		/// that shows it, and the gadget the tooltip state belongs to.
		/// </summary>
		private float toolTipTimer;
		private bool toolTipShown;
		private Image toolTipGadget;
		private Gadget toolTipHoverLast;

		/// <summary>
		/// When this is false, Update still tracks the mouse, hit-tests, runs queued refreshes and
		/// feeds DragNDrop, but it sends no interactions and raises no events.
		/// </summary>
		private bool enabled = true;
		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		public float[] InputScales
		{
			get { return inputScales; }
		}

		public List<Gadget> Children
		{
			get { return children; }
		}

		public GuiDesign Design
		{
			get { return design; }
			set { design = value; }
		}

		public Gadget ActiveGadget
		{
			get { return activeGadget; }
			// Sends LostFocus to the old gadget before Focus to the new one, both at position 0,0.
			// Assigning the current gadget again does nothing. Setting activeGadgetLast as well
			// means a later click on the same gadget sends no second Focus.
			set
			{
				if (activeGadget != value)
				{
					if (activeGadget != null) { activeGadget.Interact(Gadget.GuiState.LostFocus, 0.0f, 0.0f); }
					activeGadget = value;
					activeGadgetLast = value;
					if (activeGadget != null) { activeGadget.Interact(Gadget.GuiState.Focus, 0.0f, 0.0f); }
				}
			}
		}
				
		private float toolTipDelay = 1.0f;
		public float ToolTipDelay
		{
			get { return toolTipDelay; }
			set { toolTipDelay = value; }
		}

		string toolTipFont = "font";
		public string ToolTipFont
		{
			get { return toolTipFont; }
			set { toolTipFont = value; }
		}

		float toolTipFontSize = 16.0f;
		public float ToolTipFontSize
		{
			get { return toolTipFontSize; }
			set { toolTipFontSize = value; }
		}

		string toolTipDesign = "tooltip";
		public string ToolTipDesign
		{
			get { return toolTipDesign; }
			set { toolTipDesign = value; }
		}

		Color toolTipFontColor = new Color(255, 255, 255);
		public Color ToolTipFontColor
		{
			get { return toolTipFontColor; }
			set { toolTipFontColor = value; }
		}

		DragNDrop dragNDrop = DragNDrop.getInstance();

		private float doubleClickTime = 0.45f;
		public float DoubleClickTime
		{
			get { return doubleClickTime; }
			set { doubleClickTime = value; }
		}

		public bool IsActive
		{
			get { return (activeGadget != null); }
		}

		public bool IsTextBoxActive
		{
			get { return (activeGadget != null && activeGadget is TextBox); }
		}		

		public Gadget HoverGadget
		{
			get { return hoverGadget; }
			set { hoverGadget = value; }
		}

		internal Gadget HoverGadgetLast
		{
			get { return hoverGadgetLast; }
			set { hoverGadgetLast = value; }
		}

		public bool IsHit
		{
			get { return (hoverGadget != null); }
		}

		/// <summary>
		/// Key code to text tables for plain, Shift and Alt input, 255 entries each. Codes without
		/// an entry hold null, and KeyCodeToString returns that null.
		/// </summary>
		string[] KeyName = new string[255];
		string[] KeyNameShift = new string[255];
		string[] KeyNameAlt = new string[255];

		/// <summary>
		/// Draw calls for the current frame. Render starts the list with one entry, and gadgets
		/// append to it through AddDrawCall.
		/// </summary>
		List<DrawCall> drawCallList = new List<DrawCall>();

		private GuiRectangle screenRectangle;
		internal GuiRectangle ScreenRectangle
		{
			get { return screenRectangle; }
		}
		#endregion

		public Gui(IGuiRenderer guiRenderer)
		{
			this.guiRenderer = guiRenderer;
		}

		/// <summary>
		/// Sets the design, computes the scales from the screen size with aspect snapping, then
		/// allocates the vertex array and the key tables. Render depends on all three.
		/// </summary>
		public void LoadGui(GuiDesign guiDesign, int width, int height)
		{
			design = guiDesign;
			CalcScreenScales(width, height, false, -1.0f);
			Initialize();
		}

		/// <summary>
		/// Swaps only the design. The scales and the vertex array stay as they are.
		/// </summary>
		public void SetNewGuiDesign(GuiDesign guiDesign)
		{
			design = guiDesign;
		}

		/// <summary>
		/// Maps the screen into gui units: the shorter side is 1000 units and the aspect decides
		/// the longer one. A negative aspect means derive it, and unless ignoreAspect is set it
		/// snaps to 0.75 when the short/long ratio is at least 0.75, else to 0.5625. A non-negative
		/// aspect is used unchanged, and ignoreAspect is then not consulted.
		/// </summary>
		private void CalcScreenScales(int width, int height, bool ignoreAspect, float aspect)
		{
			screenWidth = width;
			screenHeight = height;

			if (screenWidth >= screenHeight)
			{
				// Gui units per pixel along Y, with 1000 units across the height. At 600 pixels
				// high this is 1.667.
				float newYScale = 1000.0f / height;
				if (aspect < 0.0f)
				{
					aspect = (float)height / (float)width;
					if (!ignoreAspect)
					{
						aspect = (float)height / (float)width;
						if (aspect >= 0.75f)
						{
							aspect = 0.75f;
						}
						else
						{
							aspect = 0.5625f;
						}
					}
				}

				scales[0] = 0.002f * aspect;
				scales[1] = 0.002f;

				// Ratio of the real width to the width the aspect implies. For 1440x900 the aspect
				// snaps to 0.5625, which gives 1440 / 1600 = 0.9, so inputScales become 1.235 and
				// 1.111 and the screen is 1777.8 units wide. With ignoreAspect the ratio is always
				// 1.
				float uiWidthInPixels = width / (height / aspect);
				inputScales[0] = newYScale / uiWidthInPixels;
				inputScales[1] = newYScale;

			}
			else
			{
				// Portrait screens take this branch. The mapping is mirrored: the layout is 1000
				// units wide, and the aspect snaps to 0.75 or 0.5625 from width/height.
				float newXScale = 1000.0f / width;
				if (aspect < 0.0f)
				{
					aspect = (float)width / (float)height;
					if (!ignoreAspect)
					{
						aspect = (float)width / (float)height;
						if (aspect >= 0.75f)
						{
							aspect = 0.75f;
						}
						else
						{
							aspect = 0.5625f;
						}
					}
				}

				scales[0] = 0.002f;
				scales[1] = 0.002f * aspect;

				// This mirrors the landscape case. For 600x800 with aspect 0.75 it gives 800 / 800
				// = 1, so the Y input scale equals the X input scale, 1.667.
				float uiHeightInPixels = height / (width / aspect);

				inputScales[0] = newXScale;
				inputScales[1] = newXScale / uiHeightInPixels;
			}
			// The renderer gets the new scales at once, so the next Render draws at the new size.
			guiRenderer.XScale = scales[0];
			guiRenderer.YScale = scales[1];
			// The screen rectangle is in pixels and is given to the first and last draw call of
			// each Render.
			screenRectangle = new GuiRectangle(0, 0, screenWidth, screenHeight);
		}

		private void Initialize()
		{
			// Allocates MaxQuadsPerBatch quads of four vertices each, all white with zero position
			// and UV. DrawQuad and SetVertexData then overwrite these entries in place.
			vertices = new VPositionColorTexture[Gui.MaxQuadsPerBatch * 4]; ;
			int polyOffset = 0;
			for (int loop = 0; loop < Gui.MaxQuadsPerBatch; loop++)
			{
				vertices[polyOffset] = new VPositionColorTexture(0, 0, new Color(255, 255, 255, 255), 0, 0);
				vertices[polyOffset + 1] = new VPositionColorTexture(0, 0, new Color(255, 255, 255, 255), 0, 0);
				vertices[polyOffset + 2] = new VPositionColorTexture(0, 0, new Color(255, 255, 255, 255), 0, 0);
				vertices[polyOffset + 3] = new VPositionColorTexture(0, 0, new Color(255, 255, 255, 255), 0, 0);
                polyOffset += 4;
            }

			KeyName[110] = ",";
			KeyName[109] = "-";
			KeyName[0] = ";";
			KeyName[190] = ".";
			KeyName[11] = "0";
			KeyName[2] = "1";
			KeyName[3] = "2";
			KeyName[4] = "3";
			KeyName[5] = "4";
			KeyName[6] = "5";
			KeyName[7] = "6";
			KeyName[8] = "7";
			KeyName[9] = "8";
			KeyName[10] = "9";

			KeyNameShift[11] = "=";
			KeyNameShift[2] = "!";
			KeyNameShift[3] = "\"";
			KeyNameShift[4] = "#";
			KeyNameShift[5] = "¤";
			KeyNameShift[6] = "%";
			KeyNameShift[7] = "&";
			KeyNameShift[8] = "/";
			KeyNameShift[9] = "(";
			KeyNameShift[10] = ")";

			KeyNameAlt[11] = "}";
			KeyNameAlt[2] = "";
			KeyNameAlt[3] = "@";
			KeyNameAlt[4] = "£";
			KeyNameAlt[5] = "$";
			KeyNameAlt[6] = "€";
			KeyNameAlt[7] = "";
			KeyNameAlt[8] = "{";
			KeyNameAlt[9] = "[";
			KeyNameAlt[10] = "]";

			KeyNameShift[110] = ",";
			KeyNameShift[109] = "-";
			KeyNameShift[0] = ";";
			KeyNameShift[190] = ":";
			// Hooks the handlers that keep ShiftPressed and CtrlPressed current from the KeyDown
			// and KeyUp calls.
			KeyDownEvent += new KeyEvent(Gui_KeyDownEvent);
			KeyUpEvent += new KeyEvent(Gui_KeyUpEvent);
		}

		#region KeyEvents

		private bool isShiftPressed = false;
		internal bool ShiftPressed
		{
			get { return isShiftPressed; }
			set { isShiftPressed = value; }
		}

		private bool isCtrlPressed = false;
		internal bool CtrlPressed
		{
			get { return isCtrlPressed; }
			set { isCtrlPressed = value; }
		}

		/// <summary>
		/// Either Control key or either Shift key sets its flag. All other keys are ignored here.
		/// </summary>
		void Gui_KeyDownEvent(Keys key)
		{
			switch (key)
			{
				case Keys.LeftControl:
				case Keys.RightControl:
					isCtrlPressed = true;
					break;

				case Keys.LeftShift:
				case Keys.RightShift:
					isShiftPressed = true;
					break;
			}
		}

		/// <summary>
		/// Releasing either key of a left/right pair clears the flag, whether or not the other key
		/// is still held.
		/// </summary>
		void Gui_KeyUpEvent(Keys key)
		{
			switch (key)
			{
				case Keys.LeftControl:
				case Keys.RightControl:
					isCtrlPressed = false;
					break;

				case Keys.LeftShift:
				case Keys.RightShift:
					isShiftPressed = false;
					break;
			}
		}

		#endregion

		internal void AddChild(Gadget gadget)
		{
			children.Add(gadget);
		}

		internal void RemoveChild(Gadget gadget)
		{
			children.Remove(gadget);
		}

		/// <summary>
		/// Rebuilds the frame. It opens a draw call at vertex 0 with the design's first texture,
		/// then lets each top-level child write its quads. Each child gets the running index and
		/// the current texture by reference and returns the next free index. A closing draw call at
		/// the final index ends the batch.
		/// </summary>
		public void Render()
		{
			// Because the list is cleared here, gadgets must register again through
			// AddToUpdateList as they render. An Update between two Renders hit-tests what the
			// last Render registered.
			updateList.Clear();
			drawCallList.Clear();
			
			Texture lastTexture = design.Textures[0];
			drawCallList.Add(new DrawCall(0, this.screenRectangle, lastTexture));

			int arrayIndex = 0;
			foreach(Gadget gadget in children)
			{
				arrayIndex = gadget.Render(vertices, ref lastTexture, arrayIndex);                
			}
			
			// Finish of the last texture
			drawCallList.Add(new DrawCall(arrayIndex, screenRectangle, lastTexture));   

			// Nothing is drawn when no vertex was written, for example when there are no children.
			if (arrayIndex > 0)
			{
				guiRenderer.DrawVertices(vertices, drawCallList);
			}
		}		

		internal event KeyEvent KeyDownEvent = null;
		internal event KeyEvent KeyUpEvent = null;		
		internal event KeyEvent KeyPressedEvent = null;
		internal event MouseWheelEvent MouseWheelScrolled = null;

		/// <summary>
		/// Casts the raw code to Keys and forwards it to every subscriber, including the Shift and
		/// Control tracking hooked in Initialize.
		/// </summary>
		public void KeyDown(int keyCode)
		{
			if (KeyDownEvent != null)
			{				
				KeyDownEvent((Keys)keyCode);
			}
		}

		public void KeyUp(int keyCode)
		{
			if (KeyUpEvent != null)
			{
				KeyUpEvent((Keys)keyCode);
			}
		}

		public void KeyPressed(int keyCode)
		{
			if (KeyPressedEvent != null)
			{
				KeyPressedEvent((Keys)keyCode);
			}
		}

		/// <summary>
		/// Forwards wheel input unscaled. With no subscriber the input is dropped.
		/// </summary>
		public void MouseWheel(int deltaValue, int value)
		{
			if (MouseWheelScrolled != null)
			{
				MouseWheelScrolled(deltaValue, value);
			}
		}

		private float elapsedTime;
		internal float ElapsedTime
		{
			get { return elapsedTime; }
		}

		private float mouseX = 0.0f;
		public float MouseX
		{
			get { return mouseX; }
			set { mouseX = value; }
		}

		private float mouseY = 0.0f;
		public float MouseY
		{
			get { return mouseY; }
			set { mouseY = value; }
		}

		/// <summary>
		/// Screen width in gui units, for example 1777.8 for 1440x900 with the snapped aspect.
		/// </summary>
		public float ScreenWidth
		{
			get { return screenWidth * inputScales[0]; }
		}

		public float ScreenHeight
		{
			get { return screenHeight * inputScales[1]; }
		}

		/// <summary>
		/// Rescales only. The vertex array and the key tables from Initialize are kept.
		/// </summary>
		public void SetScreenSize(int width, int height, bool ignoreAspect)
		{
			CalcScreenScales(width, height, ignoreAspect, -1.0f);
		}

		/// <summary>
		/// Uses the given aspect as it is. A negative value falls back to the snapped aspect.
		/// </summary>
		public void SetScreenSize(int width, int height, float aspect)
		{
			CalcScreenScales(width, height, false, aspect);
		}

		/// <summary>
		/// Runs once per frame with the raw mouse state. The steps are: map the position into gui
		/// units, hit-test, run the left-button state machine, then focus and events, the tooltip,
		/// right-click, queued refreshes and DragNDrop. Which interactions are sent depends on this
		/// order and on the state kept from the previous call.
		/// </summary>
		public void Update(MouseState mousestate, float elapsedTime)
		{
			this.elapsedTime = elapsedTime;
			float inputX = (float)mousestate.X * inputScales[0];
			float inputY = (float)mousestate.Y * inputScales[1];

			mouseX = inputX;
			mouseY = inputY;

			doubleClickTimer += elapsedTime;

			hoverGadget = null;
			// Walks from the end so the last registered gadget under the cursor wins.
			for (int loop = updateList.Count - 1; loop >= 0; loop--)
			{
				if (updateList[loop].HitTest(inputX, inputY))
				{
					hoverGadget = updateList[loop];
					break;
				}
			}
			
			// The left button has three states: not held (hover, and possibly a new press), held
			// (Down and Pressing on the pressed gadget), and just released.
			if (enabled)
			{
			// If the mouse button is released
			if (!mouseButtonPressed)
                {
                    // And new hovering gadget isn't the same as the last one
                    if (hoverGadget != hoverGadgetLast && hoverGadgetLast != null)
                    {
                        // Call the exit Interact on the old gadget
                        hoverGadgetLast.Interact(Gadget.GuiState.Exit, inputX, inputY);
                    }
                    // If we are hovering a gadget
                    if (hoverGadget != null)
                    {
                        // Call the hover Interact on the new gadget
                        hoverGadget.Interact(Gadget.GuiState.Hover, inputX, inputY);
                        // And if new hovering gadget isn't the same as the last one
                        if (hoverGadget != hoverGadgetLast)
                        {
                            // Call the enter Interact on the new gadget
                            hoverGadget.Interact(Gadget.GuiState.Enter, inputX, inputY);
                        }
                    }
                    hoverGadgetLast = hoverGadget;
					// A new press makes the gadget under the mouse both pressingGadget and the
					// focused gadget. Pressing empty space sets both to null, which takes the
					// focus away.
					if (mousestate.LeftButton == ButtonState.Pressed)
                    {
                        pressingGadget = hoverGadget;
                        // If we are hovering a gadget (and pressing the button)
                        if (pressingGadget != null)
                        {
                            // Call the click Interact on the new gadget
                            pressingGadget.Interact(Gadget.GuiState.Click, inputX, inputY);
                            // If the new gadget was pressed around the same time as the last one
                            if (clickGadgetLast == pressingGadget && doubleClickTimer <= doubleClickTime)
                            {
                                // Call the double click Interact on the new gadget
                                pressingGadget.Interact(Gadget.GuiState.DblClick, inputX, inputY);
                            }
                            // Reset on every click on a gadget. With DoubleClickTime 0.45, two
                            // clicks on one gadget 0.3 s apart send Click, then Click and
                            // DblClick. A third click 0.3 s later sends DblClick again.
                            doubleClickTimer = 0.0f;
                            clickGadgetLast = pressingGadget;
                        }
                        // Unlike the ActiveGadget setter, this path sends Focus to the new gadget
                        // before LostFocus reaches the old one.
                        activeGadget = pressingGadget;
                        // If the new gadget went active
                        if (activeGadget != activeGadgetLast && activeGadget != null)
                        {
                            // Call the focus Interact on the new gadget
                            activeGadget.Interact(Gadget.GuiState.Focus, inputX, inputY);
                        }
                        // If the last gadget lost active
                        if (activeGadget != activeGadgetLast && activeGadgetLast != null)
                        {
                            // Call the lost focus Interact on the old gadget
                            activeGadgetLast.Interact(Gadget.GuiState.LostFocus, inputX, inputY);
                        }
                        activeGadgetLast = activeGadget;
                        // Stays latched until a frame sees the button up, so holding the button
                        // does not click again.
                        mouseButtonPressed = true;
                    }
                }
				else if (mousestate.LeftButton == ButtonState.Pressed)
                {
                    // While the button is held, only the pressed gadget gets interactions. It gets
                    // Exit when the mouse leaves it, Hover and Enter when the mouse is over it
                    // again, Down every frame, and Pressing only while it is under the mouse.
                    // Other gadgets under the mouse get nothing.
                    if (pressingGadget != null)
                    {
                        // If new hovering gadget isn't the same as the last one (and old is the same as pressing)
                        if (hoverGadget != hoverGadgetLast && hoverGadgetLast == pressingGadget && hoverGadgetLast != null)
                        {
                            // Then call the exit Interact on the old gadget
                            hoverGadgetLast.Interact(Gadget.GuiState.Exit, inputX, inputY);
                        }
                        // If hovering gadget is the one that was pressed
                        if (hoverGadget != null && hoverGadget == pressingGadget)
                        {
                            hoverGadget.Interact(Gadget.GuiState.Hover, inputX, inputY);
                            // If new hovering gadget isn't the same as the last one (and last is hovering, never pressing)
                            if (hoverGadget != hoverGadgetLast)
                            {
                                // Then call the enter Interact on the new gadget
                                hoverGadget.Interact(Gadget.GuiState.Enter, inputX, inputY);
                            }
                        }
                        // Call the down Interact on the new gadget
                        pressingGadget.Interact(Gadget.GuiState.Down, inputX, inputY);
                        // And if the pressing gadget is the same as the hovering gadget
                        if (pressingGadget == hoverGadget)
                        {
                            // Call the pressing Interact
                            pressingGadget.Interact(Gadget.GuiState.Pressing, inputX, inputY);
                        }
                    }
                    // Tracks the hovered gadget even when it is not the pressed one, so leaving
                    // and re-entering the pressed gadget is detected.
                    hoverGadgetLast = hoverGadget;
                } else
                {          
                    // On release, Released goes to the pressed gadget only if the mouse is still
                    // over it; otherwise MouseUp goes to the gadget under the mouse, if any.
                    // hoverGadgetLast ends as the pressed gadget or null, so the next frame sends
                    // Enter to any other gadget under the mouse.
                    hoverGadgetLast = null;
                    // If hover is the same as the pressing
                    if (hoverGadget == pressingGadget)
                    {
                        // Call the release Interact on the new gadget
                        if (pressingGadget != null) { pressingGadget.Interact(Gadget.GuiState.Released, inputX, inputY); }
                        hoverGadgetLast = pressingGadget;
                    }
                    else if (hoverGadget != null)
                    {
                        hoverGadget.Interact(Gadget.GuiState.MouseUp, inputX, inputY);
                    }
                    mouseButtonPressed = false;
                    pressingGadget = null;
                }
				
                // The focused gadget gets Active on every enabled frame, not only when focus
                // changes.
                if (activeGadget != null)
                {
                    activeGadget.Interact(Gadget.GuiState.Active, inputX, inputY);
                }
                // Gui-level events fire only when IsActive or IsHit flips compared with the value
                // stored last time.
                if (activeLast != IsActive)
                {
                    if (IsActive)
                    {
                        if (Focus != null) { Focus(); }
                    }
                    else
                    {
                        if (UnFocus != null) { UnFocus(); }
                    }
                    activeLast = IsActive;
                }

                if (hitLast != IsHit)
                {
                    if (IsHit)
                    {
                        if (Enter != null) { Enter(); }
                    }
                    else
                    {
                        if (Exit != null) { Exit(); }
                    }
                    hitLast = IsHit;
                }

                // When the hovered gadget changes, any tooltip is removed. The timer restarts only
                // if the previously hovered gadget had no tooltip text. Moving from one tooltip
                // gadget to another keeps the time already counted, so the next tooltip can appear
                // at once.
                if (hoverGadget != toolTipHoverLast)
                {
                    if (toolTipHoverLast == null || toolTipHoverLast.ToolTip == null || toolTipHoverLast.ToolTip == "")
                    {
                        toolTipTimer = 0.0f;
                    }
                    toolTipShown = false;
                    if (toolTipGadget != null)
                    {
                        toolTipGadget.Remove();
                        toolTipGadget = null;
                    }
                    toolTipHoverLast = hoverGadget;
                }

                // The timer grows only while no tooltip is shown. A tooltip appears once the timer
                // passes the hovered gadget's ToolTipDelay and that gadget has non-empty ToolTip
                // text, using that gadget's design, font, size and color.
                if (!toolTipShown)
                {
                    toolTipTimer += elapsedTime;
                    if (hoverGadget != null && hoverGadget.ToolTip != null && hoverGadget.ToolTip != "" && toolTipTimer > hoverGadget.ToolTipDelay)
                    {
                        toolTipShown = true;
                        // The image is placed 25 units below the cursor at a provisional 100x60.
                        // The label is refreshed first so its TextWidth and TextHeight are known.
                        // The image is then sized to the text plus 5 units of padding on each
                        // side.
                        toolTipGadget = new Image(this, inputX, inputY + 25.0f, 100.0f, 60.0f, hoverGadget.ToolTipDesign);
                        Label toolTipLabel = new Label(toolTipGadget, hoverGadget.ToolTipFont, hoverGadget.ToolTipFontSize, hoverGadget.ToolTip, 5.0f, 5.0f);
                        toolTipLabel.Refresh();
                        toolTipLabel.Color = hoverGadget.ToolTipFontColor;

                        toolTipGadget.Width = toolTipLabel.TextWidth + 10.0f;
                        toolTipGadget.Height = toolTipLabel.TextHeight + 10.0f;

                        float maxWidth = this.screenWidth * inputScales[0];
                        float maxHeight = this.screenHeight * inputScales[1];

                        // Keeps the tooltip on screen. Past the right edge it is moved left to end
                        // at the edge; past the bottom it flips above the cursor. For example, on
                        // a screen 1333 units wide, a 200-wide tooltip at x 1250 moves to 1133.
                        if (toolTipGadget.X + toolTipGadget.Width > maxWidth)
                        {
                            toolTipGadget.X = maxWidth - toolTipGadget.Width;
                        }
                        if (toolTipGadget.Y + toolTipGadget.Height > maxHeight)
                        {
                            toolTipGadget.Y = inputY - toolTipGadget.Height;
                        }
                        toolTipGadget.Refresh();
                    }
                }
                else
                {
                    // A shown tooltip follows the mouse each frame with the same offset and edge
                    // rules.
                    toolTipGadget.X = inputX;
                    toolTipGadget.Y = inputY + 25.0f;

                    float maxWidth = this.screenWidth * inputScales[0];
                    float maxHeight = this.screenHeight * inputScales[1];

                    if (toolTipGadget.X + toolTipGadget.Width > maxWidth)
                    {
                        toolTipGadget.X = maxWidth - toolTipGadget.Width;
                    }
                    if (toolTipGadget.Y + toolTipGadget.Height > maxHeight)
                    {
                        toolTipGadget.Y = inputY - toolTipGadget.Height;
                    }
                }

				// Right click is edge-triggered: RightClick goes once per press to the gadget
				// under the mouse, and nothing more happens until the button is released.
				if (!rightMousePressed)
				{
					if (mousestate.RightButton == ButtonState.Pressed)
					{
						rightMousePressed = true;
						if (hoverGadget != null)
						{
							hoverGadget.Interact(Gadget.GuiState.RightClick, inputX, inputY);
						}
					}
				}
				else if (mousestate.RightButton == ButtonState.Released)
				{
					rightMousePressed = false;
				}
			}
			tempRefreshList.Clear();
			foreach (Gadget gadget in refreshList)
			{
				tempRefreshList.Add(gadget);
			}
			foreach (Gadget gadget in tempRefreshList)
			{
				gadget.Update();
			}
			refreshList.Clear();

			// DragNDrop gets the raw state in pixels, not the scaled position.
			dragNDrop.SetMouseState(mousestate);
		}

		/// <summary>
		/// Alt takes priority over Shift. The key's integer value indexes the 255-entry tables, so
		/// it must be below 255, and unset entries give null.
		/// </summary>
		internal string KeyCodeToString(Keys key, bool isShiftPressed, bool isAltPressed)
		{
			int intKey = (int)key;
			if (!isAltPressed)
			{
				if (!isShiftPressed)
				{
					return KeyName[intKey];
				}
				else
				{
					return KeyNameShift[intKey];
				}
			}
			else
			{
				return KeyNameAlt[intKey];
			}
		}

		/// <summary>
		/// Same topmost-first search as Update, but for any pixel position. Returns null when
		/// nothing registered in the last Render is hit.
		/// </summary>
		public Gadget GetGadgetFromMouse(int mouseX, int mouseY)
		{
			// As in Update, the pixel position is scaled by inputScales into gui units.
			float inputX = (float)mouseX * inputScales[0];
			float inputY = (float)mouseY * inputScales[1];
			for (int loop = updateList.Count - 1; loop >= 0; loop--)
			{
				if (updateList[loop].HitTest(inputX, inputY))
				{
					return updateList[loop];
				}
			}
			return null;
		}

		internal void AddToUpdateList(Gadget gadget)
		{
			updateList.Add(gadget);
		}

		internal void AddToRefreshList(Gadget gadget)
		{
			refreshList.Add(gadget);
		}

		/// <summary>
		/// Sets the UVs of the quad starting at index to (u0,v0), (u1,v0), (u1,v1), (u0,v1), the
		/// same corner order DrawQuad uses for positions.
		/// </summary>
		internal void SetVertexData(int index, float[] uCoords, float[] vCoords)
		{
			vertices[index].U = uCoords[0];
			vertices[index].V = vCoords[0];
            vertices[index + 1].U = uCoords[1];
			vertices[index + 1].V = vCoords[0];
            vertices[index + 2].U = uCoords[1];
			vertices[index + 2].V = vCoords[1];
            vertices[index + 3].U = uCoords[0];
			vertices[index + 3].V = vCoords[1];
		}
		
		/// <summary>
		/// Starts a new draw call at the given vertex index with its own rectangle and texture.
		/// </summary>
		internal void AddDrawCall(int index, GuiRectangle rectangle, Texture texture)
		{
			drawCallList.Add(new DrawCall(index, rectangle, texture));
		}

		/// <summary>
		/// Reuses the rectangle of the latest draw call. This needs at least one entry, which
		/// Render adds before any child renders.
		/// </summary>
		internal void AddDrawCall(int index, Texture texture)
		{
			drawCallList.Add(new DrawCall(index, drawCallList[drawCallList.Count-1].rectangle, texture));
		}		

		/// <summary>
		/// Tiles element e, ew by eh gui units, over a width by height area starting at xPos,yPos.
		/// It writes four vertices per tile from index i and returns the next free index. Tiles go
		/// row by row, and the last column and last row are cut to fit, with their UVs cut by the
		/// same fraction.
		/// </summary>
		internal int DrawQuad(GuiDesignElement e, VPositionColorTexture[] vertices, int i,
							  float xPos, float yPos,
							  float width, float height,
							  float ew, float eh,
							  Color color)
		{
			// For example, width 250 with ew 100 gives 3 columns, and height 40 with eh 40 gives 1
			// row, so 3 quads and 12 vertices. A width of 0 gives no quads.
			int wloop = (int)Math.Ceiling(width / ew);
			int hloop = (int)Math.Ceiling(height / eh);
			float px = xPos;
			float py = yPos;

			// Each tile is grown by xmod and ymod on every side so neighbours overlap. With
			// inputScales of 1.667 the growth is 0.3 units.
			float xmod = 0.5f / this.InputScales[0];
			float ymod = 0.5f / this.InputScales[1];

			for (int loop = 0; loop < hloop; loop++)
			{
				for (int loop2 = 0; loop2 < wloop; loop2++)
				{
					if (loop2 < wloop - 1)
					{
						vertices[i].X = px - xmod;
						vertices[i + 1].X = px + ew + xmod;
						vertices[i + 2].X = px + ew + xmod;
						vertices[i + 3].X = px - xmod;

						vertices[i].U = e.x;
						vertices[i + 1].U = e.x + e.w;
						vertices[i + 2].U = vertices[i + 1].U;
						vertices[i + 3].U = e.x;
					}
					else
					{
						// The part of the last tile that is needed. For width 250 and ew 100 it is
						// 1 - (300 - 250) / 100 = 0.5, so the tile reaches 50 units plus half the
						// overlap past its start and samples half the element's U range.
						float fraction = 1.0f - ((wloop * ew - width) / ew);
						vertices[i].X = px - xmod;
						vertices[i + 1].X = px + (ew + xmod) * fraction;
						vertices[i + 2].X = px + (ew + xmod) * fraction;
						vertices[i + 3].X = px - xmod;

						vertices[i].U = e.x;
						vertices[i + 1].U = e.x + e.w * fraction;
						vertices[i + 2].U = vertices[i + 1].U;
						vertices[i + 3].U = e.x;
					}
					if (loop < hloop - 1)
					{
						vertices[i].Y = py - ymod;
						vertices[i + 1].Y = py - ymod;
						vertices[i + 2].Y = py + eh + ymod;
						vertices[i + 3].Y = py + eh + ymod;

						vertices[i].V = e.y;
						vertices[i + 1].V = vertices[i].V;
						vertices[i + 2].V = e.y + e.h;
						vertices[i + 3].V = vertices[i + 2].V;
					}
					else
					{
						// The same cut applies to the last row. For example, height 130 with eh
						// 100 gives 2 rows, with 0.3 of the last one used.
						float fraction = 1.0f - ((hloop * eh - height) / eh);
						vertices[i].Y = py - ymod;
						vertices[i + 1].Y = py - ymod;
						vertices[i + 2].Y = py + (eh + ymod) * fraction;
						vertices[i + 3].Y = py + (eh + ymod) * fraction;

						vertices[i].V = e.y;
						vertices[i + 1].V = vertices[i].V;
						vertices[i + 2].V = e.y + e.h * fraction;
						vertices[i + 3].V = vertices[i + 2].V;
					}

					vertices[i].Color = color;
					vertices[i + 1].Color = color;
					vertices[i + 2].Color = color;
					vertices[i + 3].Color = color;

					i += 4;
					px += ew;
				}
				px = xPos;
				py += eh;
			}
			return i;
		}

		/// <summary>
		/// Writes all top-level children to an XML file.
		/// </summary>
		public bool Save(string fileName)
		{
			return Save(fileName, null);
		}

		public bool Save(string fileName, Gadget gadget)
		{
			// The file uses the system default encoding and three-space indentation, and the
			// writer is closed after writing.
			XmlTextWriter WriteXml = new XmlTextWriter(fileName, System.Text.Encoding.Default);
			WriteXml.Formatting = Formatting.Indented;
			WriteXml.Indentation = 3;
			bool returnVal = SaveGui(WriteXml, gadget);
			WriteXml.Close();
			return returnVal;
		}

		public bool Save(MemoryStream stream)
		{
			return Save(stream, null);
		}

		/// <summary>
		/// Writes UTF-8, flushes, and rewinds the stream to 0 so the caller can read it at once.
		/// The writer is left open, which keeps the stream open too.
		/// </summary>
		public bool Save(MemoryStream stream, Gadget gadget)
		{
			XmlTextWriter WriteXml = new XmlTextWriter(stream, System.Text.Encoding.UTF8);
			bool returnVal = SaveGui(WriteXml, gadget);
			WriteXml.Flush();
			stream.Position = 0;
			return returnVal;
		}

		/// <summary>
		/// Wraps the output in a GameUI root element that holds either every top-level child or
		/// only the given gadget. It returns true whenever it finishes; writer errors surface as
		/// exceptions.
		/// </summary>
		private bool SaveGui(XmlTextWriter file, Gadget gadget)
		{
			file.WriteStartDocument();
			file.WriteStartElement("GameUI");
			// then add all the gadgets
			if (gadget == null)
			{
				foreach (Gadget g in children)
				{
					g.Save(file);
				}
			}
			else
			{
				gadget.Save(file);
			}

			file.WriteEndElement();
			file.WriteEndDocument();
			return true;
		}

		public Dictionary<string, Gadget> Load(string fileName)
		{
			return Load(fileName, null);
		}

		/// <summary>
		/// Reads gadgets from a file and returns them by name. When parent is given, it is passed
		/// as the parent to each top-level gadget's Load.
		/// </summary>
		public Dictionary<string, Gadget> Load(string fileName, Gadget parent)
		{
			XmlTextReader xmlFile = new XmlTextReader(fileName);
			// A null XmlResolver stops the reader from resolving external DTDs or entities.
			xmlFile.XmlResolver = null;
			Dictionary<string, Gadget> gadgets = LoadGui(xmlFile, parent);
			xmlFile.Close();
			return gadgets;
		}

		public Dictionary<string, Gadget> Load(MemoryStream stream)
		{
			return Load(stream, null);
		}
		public Dictionary<string, Gadget> Load(MemoryStream stream, Gadget parent)
		{
			// Rewinds first, so a stream just written by Save can be loaded directly.
			stream.Position = 0;
			XmlTextReader xmlFile = new XmlTextReader(stream);
			xmlFile.XmlResolver = null;
			return LoadGui(xmlFile, parent);
		}

		private Dictionary<string, Gadget> LoadGui(XmlTextReader file, Gadget parent)
		{
			Dictionary<string, Gadget> gadgets = new Dictionary<string, Gadget>();
			bool isItem = false;
			LoadGadget(file, this, parent, gadgets, isItem);
			return gadgets;
		}

		/// <summary>
		/// Reads one level of the XML recursively. Each gadget element is created with the parent
		/// given to this level. A nested children element recurses with the gadget just read as the
		/// parent, and an items element does the same with isItem set. The level ends at the
		/// closing items or children tag, or at the end of input, and returns the last gadget read.
		/// </summary>
		private Gadget LoadGadget(XmlTextReader file, Gui gui, Gadget parent, Dictionary<string, Gadget> dictionary, bool isItem)
		{
			Gadget gadget = null;		
			bool loop = true;
			while (loop != false && file.Read())
			{
				switch (file.NodeType)
				{
					case XmlNodeType.Element:
						// Tag names match without regard to case, and unknown tags leave the
						// current gadget unchanged.
						switch(file.Name.ToLower())
						{
							case "children":
								// The gadget just loaded becomes the parent of the nested
								// elements, and stays the current gadget afterwards.
								LoadGadget(file, gui, gadget, dictionary, isItem);
								break;

							// Items are attached through AddItem when their parent is a ListBox or
							// DropDown, and they are left out of the returned dictionary. isItem
							// is also passed on into any children nested inside an item.
							case "items":
								LoadGadget(file, gui, gadget, dictionary, true);
								break;

							#region Gadgets

							case "label":
								gadget = Label.Load(file, gui, parent);
								break;

							case "button":
								gadget = Button.Load(file, gui, parent);
								break;

							case "checkbox":
								gadget = CheckBox.Load(file, gui, parent);
								break;

                            case "dropdown":
                                gadget = DropDown.Load(file, gui, parent);
                                break;

							case "hscrollbar":
								gadget = HScrollBar.Load(file, gui, parent);
								break;

							case "hslider":
								gadget = HSlider.Load(file, gui, parent);
								break;
							
							case "vscrollbar":
								gadget = VScrollBar.Load(file, gui, parent);
								break;

							case "vslider":
								gadget = VSlider.Load(file, gui, parent);
								break;

							case "image":
								gadget = Image.Load(file, gui, parent);
								break;

							case "layer":
								gadget = Layer.Load(file, gui, parent);
								break;

							case "listbox":
								gadget = ListBox.Load(file, gui, parent);
								break;

							case "panel":
								gadget = Panel.Load(file, gui, parent);
								break;

							case "progressbar":
								gadget = ProgressBar.Load(file, gui, parent);
								break;							

							case "textbox":
								gadget = TextBox.Load(file, gui, parent);               
								break;
							
							case "window":
								gadget = Window.Load(file, gui, parent);
								break;

							case "levelbar":
								gadget = LevelBar.Load(file, gui, parent);
								break;

							case "frame":
								gadget = Frame.Load(file, gui, parent);
								break;

                            case "gadget":
                                gadget = Gadget.Load(file, gui, parent);
                                break;
							#endregion
						}
						if (gadget != null)
						{
							if (isItem)
							{
								if (gadget.Parent is ListBox)
								{
									(gadget.Parent as ListBox).AddItem(gadget);
								}
                                else if (gadget.Parent is DropDown)
                                {
                                    (gadget.Parent as DropDown).AddItem(gadget);
                                }
							}
						}
						break;

					// A closing items or children tag ends this recursion level and returns to the
					// caller's loop. Other closing tags are skipped.
					case XmlNodeType.EndElement:
						switch(file.Name.ToLower())
						{
							case "items":
								loop = false;
								break;

							case "children":
								loop = false;
								break;
						}
						break;

					case XmlNodeType.SignificantWhitespace:
						break;
				}
				// This runs after every node read at this level while a gadget is current, not
				// once per element, so LoadProperties is called repeatedly on the same gadget. The
				// ContainsValue check keeps the gadget from being registered twice.
				if (gadget != null)            
				{
					gadget.LoadProperties(file);
					// Gadgets are registered in the dictionary once their properties are read.
					// When a name is already taken, a counter is added to it and the gadget is
					// renamed: "ok", "ok1", "ok2".
					if(!isItem && !dictionary.ContainsValue(gadget))
					{
						int number = 0;
						string originalName = gadget.Name;
						while(dictionary.ContainsKey(gadget.Name))
						{
							number ++;
							// The invariant culture keeps the appended digits the same in every
							// locale.
							gadget.Name = originalName + number.ToString(CultureInfo.InvariantCulture);
						}

						dictionary.Add(gadget.Name, gadget);
					}
				}
			}
			return gadget;
		}

		/// <summary>
		/// Handler types for key and wheel input. Keys arrive already cast from the int codes
		/// passed to KeyDown, KeyUp and KeyPressed.
		/// </summary>
		internal delegate void KeyEvent(Keys key);
		internal delegate void MouseWheelEvent(int deltaValue, int value);
        #region lol
		/// <summary>
		/// Parameterless handler for the Gui-level Enter, Exit, Focus and UnFocus events.
		/// </summary>
		public delegate void Event();        
		#endregion
	}
}
