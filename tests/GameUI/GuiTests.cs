/*
 * Drives the gui library end to end on a real Direct3D device and checks the gadgets' state,
 * events and the quads they draw. The Screen helper builds the renderer, skin, Gui and a layout
 * inside a layer. It then runs frames with made-up mouse states and key presses. Mouse points are
 * given in gui units and turned into pixels through Gui.InputScales before each Update, so gadget
 * coordinates can be used as they are. For drawing checks the Gui is built on a Recorder, which
 * passes each draw on to the MDXRenderer and keeps a copy of the last vertex array and draw calls.
 * Each test builds its own Screen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using GameUI;
using GameUI.GuiDesigner;
using GameUI.Rendering;
using Microsoft.DirectX.Direct3D;
using Xunit;

namespace Tests.GameUI
{
    /// <summary>
    /// Sets the gui up as the game does (DXresources, MainMenuState, NewForms.Window): the renderer
    /// on a device, the skin from a folder, a Gui on a 1280x720 screen and a layout in a layer.
    /// One frame is Update then Render.
    /// </summary>
    class Screen
    {
        /// <summary>
        /// The GameUI folder under the test assembly's base directory; the skin is read from its
        /// Skin subfolder and layouts from its Layouts subfolder.
        /// </summary>
        public static readonly string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GameUI");

        public Device Device;
        public MDXRenderer Renderer = new MDXRenderer();
        public GuiDesign Design;
        public Gui Gui;
        public Layer Layer;
        /// <summary>
        /// Names mapped to gadgets, exactly as Gui.Load returned them for the layout.
        /// </summary>
        public Dictionary<string, Gadget> Controls;

        /// <summary>
        /// Stays null unless the constructor was called with record set.
        /// </summary>
        public Recorder Recorder;

        /// <summary>
        /// The renderer loads its graphics content on the device before the skin is restored on
        /// that same device. The Gui gets its design before any layout is loaded into a layer on
        /// it.
        /// </summary>
        public Screen(string layout = "TestWindow.xml", bool record = false)
        {
            // The back buffer is 1280x720, the same size later given to LoadGui.
            PresentParameters pp = new PresentParameters { BackBufferWidth = 1280, BackBufferHeight = 720, Windowed = true };
            Device = new Device(0, DeviceType.Hardware, null, CreateFlags.HardwareVertexProcessing, pp);
            Renderer.LoadGraphicsContent(Device, true);
            // The skin folder is passed as a path that ends in a directory separator.
            Design = GuiDesignStored.RestoreGuiDesign(Path.Combine(Folder, "Skin") + Path.DirectorySeparatorChar, Device);
            if (record) Recorder = new Recorder { Renderer = Renderer };
            // When recording, the Gui draws through the Recorder, which forwards to this same
            // Renderer; otherwise it draws straight to the Renderer.
            Gui = new Gui(record ? (IGuiRenderer)Recorder : Renderer);
            Gui.LoadGui(Design, 1280, 720);
            Layer = new Layer(Gui);
            Controls = Gui.Load(Path.Combine(Folder, "Layouts", layout), Layer);
            // One idle frame with no button down and the mouse at the origin, so the layout has
            // been updated and drawn once before a test looks at it. When recording, this already
            // fills Recorder.Vertices and DrawCalls.
            Frame(false, 0, 0);
        }

        /// <summary>One frame with the mouse at a point given in gui units.</summary>
        public void Frame(bool left, float x, float y)
        {
            // Gui units divided by InputScales and rounded give the pixel position that MouseState
            // takes. For example, with a scale of 1.4, x = 100 becomes 71.43, which rounds to
            // pixel 71. The frame time passed to Update is 0.02.
            Gui.Update(new MouseState(left, false, false, (int)Math.Round(x / Gui.InputScales[0]), (int)Math.Round(y / Gui.InputScales[1]), 0), 0.02f);
            Gui.Render();
        }

        /// <summary>Press and release the left button over the middle of a gadget.</summary>
        public void ClickOn(Gadget g)
        {
            // The middle of the gadget in gui units, from its global position plus half its size.
            float x = g.GlobalX + g.Width / 2, y = g.GlobalY + g.Height / 2;
            // The mouse first moves onto the gadget with no button down, then presses in a frame
            // of its own, then releases in a third. So press and release reach the gadget as
            // separate updates at the same point.
            Frame(false, x, y);
            Frame(true, x, y);
            Frame(false, x, y);
        }

        /// <summary>
        /// A key goes down and up again with no frame in between. To hold a modifier such as Shift,
        /// the tests call Gui.KeyDown and KeyUp around this call themselves.
        /// </summary>
        public void Key(Keys key)
        {
            Gui.KeyDown((int)key);
            Gui.KeyUp((int)key);
        }
    }

    /// <summary>Hands what the gui draws to the real renderer and keeps a copy.</summary>
    class Recorder : IGuiRenderer
    {
        /// <summary>
        /// Must be set before any draw or scale is set, since every member forwards to it.
        /// </summary>
        public MDXRenderer Renderer;
        public VPositionColorTexture[] Vertices;
        public List<DrawCall> DrawCalls;
        /// <summary>
        /// The scale setters only forward to the renderer; the Recorder keeps nothing of them.
        /// </summary>
        public float XScale { set { Renderer.XScale = value; } }
        public float YScale { set { Renderer.YScale = value; } }

        public void DrawVertices(VPositionColorTexture[] verticesToDraw, List<DrawCall> drawCalls)
        {
            // The copy is an array of its own, so what the gui does with the array it passed in
            // later does not change the one the test reads.
            Vertices = (VPositionColorTexture[])verticesToDraw.Clone();
            // A new list, so the recorded draw calls keep their count even if the gui changes its
            // own list later.
            DrawCalls = new List<DrawCall>(drawCalls);
            // Forwarded after copying, so the device still gets everything drawn.
            Renderer.DrawVertices(verticesToDraw, drawCalls);
        }
    }

    public class GuiTests
    {
        [Fact]
        public void LoadedLayoutGivesEveryGadgetByNameWithTheGameCastType()
        {
            Screen s = new Screen();
            Dictionary<string, Gadget> c = s.Controls;

            Assert.IsType<Window>(c["window"]);
            Assert.Equal("OK", ((Label)c["title"]).Text);
            Assert.Equal("OK", ((Button)c["ok"]).Text);
            Assert.IsType<CheckBox>(c["check"]);
            Assert.IsType<TextBox>(c["edit"]);
            // The layout starts the volume slider at 5; the slider test depends on this value.
            Assert.Equal(5f, ((HSlider)c["volume"]).Value);
            Assert.IsType<VSlider>(c["zoom"]);
            Assert.IsType<HScrollBar>(c["hscroll"]);
            Assert.IsType<VScrollBar>(c["vscroll"]);
            Assert.IsType<Image>(c["icon"]);
            Assert.IsType<Frame>(c["frame"]);
            Assert.IsType<Panel>(c["panel"]);
            Assert.Equal(0.5f, ((ProgressBar)c["progress"]).Progress);
            Assert.IsType<LevelBar>(c["level"]);
            Assert.IsType<Layer>(c["sublayer"]);
            // Five items in the list; the scrolling test depends on this with three of them shown.
            Assert.Equal(5, ((ListBox)c["list"]).Items.Count);
            Assert.Equal(3, ((DropDown)c["drop"]).Items.Count);
            // 17 is the number of names checked above, so the layout names no other gadget.
            Assert.Equal(17, c.Count);
            // NewForms.Window takes layer.Children[0] as its main gadget.
            Assert.Same(c["window"], s.Layer.Children[0]);
            Assert.Same(c["ok"], c["window"].GetChild("ok"));
        }

        // A portrait screen is laid out as a landscape one turned: 1000 units across, and as many
        // down as its 3:4 aspect gives, in square units.
        [Fact]
        public void PortraitScreenKeepsSquareUnits()
        {
            // For 600x800 pixels, the 600-pixel side gets 1000 units, which is 1.6667 units per
            // pixel. The 800-pixel side then gets 800 × 1.6667 = 1333.3 units. The ranges below
            // allow for float rounding.
            Screen s = new Screen();
            s.Gui.SetScreenSize(600, 800, false);
            // Both scales must agree to four decimal places, which is what square units means
            // here.
            Assert.Equal(s.Gui.InputScales[0], s.Gui.InputScales[1], 4);
            Assert.InRange(s.Gui.ScreenWidth, 999.9f, 1000.1f);
            Assert.InRange(s.Gui.ScreenHeight, 1333.2f, 1333.4f);
        }

        [Fact]
        public void ChildrenAfterItemsBelongToTheListBox()
        {
            // In this layout the list holds two items, then a child gadget "inList", then a gadget
            // "after" that comes after the list and belongs to the layer.
            Screen s = new Screen("ItemsThenChildren.xml");
            ListBox list = (ListBox)s.Controls["list"];
            Assert.Equal(2, list.Items.Count);
            Assert.Same(list, s.Controls["inList"].Parent);
            Assert.Same(s.Layer, s.Controls["after"].Parent);

            // The same layout with no whitespace between its tags: each end of Items and Children
            // is followed straight by the next element.
            string oneLine = Regex.Replace(File.ReadAllText(Path.Combine(Screen.Folder, "Layouts", "ItemsThenChildren.xml")), @">\s+<", "><");
            // Collapsing every run of whitespace between tags into "><" gives the same layout with
            // nothing between elements. It is loaded from a stream into a fresh layer on the same
            // Gui, and must give the same parents and item count.
            Layer layer = new Layer(s.Gui);
            Dictionary<string, Gadget> c = s.Gui.Load(new MemoryStream(Encoding.UTF8.GetBytes(oneLine)), layer);
            Assert.Equal(2, ((ListBox)c["list"]).Items.Count);
            Assert.Same(c["list"], c["inList"].Parent);
            Assert.Same(layer, c["after"].Parent);
        }

        [Fact]
        public void PressAndReleaseOverButtonFireItsEventsAndCheckBoxToggles()
        {
            Screen s = new Screen();
            Button ok = (Button)s.Controls["ok"];
            List<string> events = new List<string>();
            // After a full click the order is Click then Released. The second half of the test
            // shows Click comes with the press and Released with the release.
            ok.Click += (g, x, y) => events.Add("Click");
            ok.Released += (g, x, y) => events.Add("Released");

            s.ClickOn(ok);
            Assert.Equal(new[] { "Click", "Released" }, events);

            // Released is the game's click: pressing, moving off and releasing is no click.
            events.Clear();
            // This press is 5 units inside the button's corner. The mouse then moves to (5, 5)
            // with the button still down and releases there, away from the button.
            s.Frame(true, ok.GlobalX + 5, ok.GlobalY + 5);
            s.Frame(true, 5, 5);
            s.Frame(false, 5, 5);
            Assert.Equal(new[] { "Click" }, events);

            CheckBox check = (CheckBox)s.Controls["check"];
            // The check box starts unchecked, and each full click flips it.
            Assert.False(check.Checked);
            s.ClickOn(check);
            Assert.True(check.Checked);
            s.ClickOn(check);
            Assert.False(check.Checked);
        }

        [Fact]
        public void GadgetFromMouseTakesAPixelPosition()
        {
            Screen s = new Screen();
            Gadget ok = s.Controls["ok"];
            // GetGadgetFromMouse takes pixels, so the button's middle is divided by InputScales.
            // Here the cast truncates the value, unlike the rounding in Frame.
            int x = (int)((ok.GlobalX + ok.Width / 2) / s.Gui.InputScales[0]), y = (int)((ok.GlobalY + ok.Height / 2) / s.Gui.InputScales[1]);
            Assert.Same(ok, s.Gui.GetGadgetFromMouse(x, y));
        }

        [Fact]
        public void TypingIntoFocusedTextBoxEditsItsText()
        {
            Screen s = new Screen();
            TextBox edit = (TextBox)s.Controls["edit"];

            s.Key(Keys.A);  // not focused yet: ignored
            s.ClickOn(edit);
            // Clicking the text box makes it the active one.
            Assert.True(s.Gui.IsTextBoxActive);
            s.Key(Keys.A);
            s.Key(Keys.B);
            // Shift is held only around C, so only C comes out upper case.
            s.Gui.KeyDown((int)Keys.LeftShift);
            s.Key(Keys.C);
            s.Gui.KeyUp((int)Keys.LeftShift);
            // D1 types "1", Space types " ", and Insert adds nothing, which gives "abC1 ".
            s.Key(Keys.D1);
            s.Key(Keys.Space);
            s.Key(Keys.Insert);
            Assert.Equal("abC1 ", edit.Text);

            // BackSpace removes the trailing space, leaving "abC1". Left moves the caret in front
            // of "1", and Delete removes that "1", leaving "abC".
            s.Key(Keys.BackSpace);
            s.Key(Keys.Left);
            s.Key(Keys.Delete);
            Assert.Equal("abC", edit.Text);

            bool entered = false;
            // Return raises EnterHit and leaves the text box inactive, so the A typed afterwards
            // changes nothing.
            edit.EnterHit += (g, x, y) => entered = true;
            s.Key(Keys.Return);
            Assert.True(entered);
            Assert.False(s.Gui.IsTextBoxActive);
            s.Key(Keys.A);
            Assert.Equal("abC", edit.Text);
        }

        [Fact]
        public void ListBoxSelectsAndScrollsItsItems()
        {
            Screen s = new Screen();
            ListBox list = (ListBox)s.Controls["list"];
            int changed = 0;
            list.Changed += (g, x, y) => changed++;

            // Clicking item 1 selects it. Changed may be raised more than once, so the test only
            // checks that it was raised at all.
            s.ClickOn(list.Items[1]);
            Assert.Equal(1, list.SelectedIndex);
            Assert.Same(list.Items[1], list.SelectedItem);
            Assert.True(changed > 0);

            // 5 items, 3 showed: the list's scroll bar scrolls the items up under the list.
            float y1 = list.Items[1].GlobalY;
            // The list's own scroll bar sits on its panel. Twenty clicks on the down arrow go past
            // the end, and Scroll stops at 1.
            VScrollBar bar = list.Panel.VScrollBar;
            for (int i = 0; i < 20; i++) s.ClickOn(bar.DownArrow);
            Assert.Equal(1f, list.Scroll);
            Assert.True(list.Items[4].Visible);
            Assert.False(list.Items[0].Visible);
            // With 5 items and 3 shown, scrolling all the way moves each item up by 5 − 3 = 2
            // rows. This is compared to two decimals.
            Assert.Equal(y1 - 2 * list.Items[1].Height, list.Items[1].GlobalY, 2);  // two rows up

            s.ClickOn(list.Items[4]);
            Assert.Equal(4, list.SelectedIndex);
            // Item 4 is a label whose text is "OO".
            Assert.Equal("OO", ((Label)list.SelectedItem).Text);
        }

        [Fact]
        public void RemovingItemsKeepsTheListBoxSelectionOnItsItem()
        {
            Screen s = new Screen();
            ListBox list = (ListBox)s.Controls["list"];
            // Item 2 is selected. Removing item 0 moves that item to index 1 while it stays the
            // selected item.
            Gadget ok = list.Items[2];
            list.SelectedIndex = 2;
            list.RemoveItem(0);
            Assert.Same(ok, list.SelectedItem);
            Assert.Equal(1, list.SelectedIndex);
            // Removing the selected item itself clears the selection, giving null and index −1.
            list.RemoveItem(ok);
            Assert.Null(list.SelectedItem);
            Assert.Equal(-1, list.SelectedIndex);

            // The Shift anchor follows too: a Shift-click after the anchor's item went stays in the list.
            list.MultiSelect = true;
            // Three items are left. Clicking index 2 sets the Shift anchor, then removing indices
            // 2 and 1 leaves a single item. The Shift-click on item 0 must then select just that
            // item.
            s.ClickOn(list.Items[2]);
            list.RemoveItem(2);
            list.RemoveItem(1);
            s.Gui.KeyDown((int)Keys.LeftShift);
            s.ClickOn(list.Items[0]);
            s.Gui.KeyUp((int)Keys.LeftShift);
            Assert.Equal(new[] { list.Items[0] }, list.SelectedItems);
        }

        [Fact]
        public void SavedAndReloadedLabelKeepsItsTextWrap()
        {
            Screen s = new Screen();
            Label title = (Label)s.Controls["title"];
            title.TextWrap = true;
            MemoryStream saved = new MemoryStream();
            // The label is saved into a memory stream and loaded from it into the same layer.
            // TextWrap, set before saving, must come back on the reloaded "title".
            s.Gui.Save(saved, title);
            Label reloaded = (Label)s.Gui.Load(saved, s.Layer)["title"];
            Assert.True(reloaded.TextWrap);
        }

        [Fact]
        public void SlidersAndScrollBarsChangeValueAndRaiseChanged()
        {
            Screen s = new Screen();
            HSlider volume = (HSlider)s.Controls["volume"];
            VSlider zoom = (VSlider)s.Controls["zoom"];
            HScrollBar hscroll = (HScrollBar)s.Controls["hscroll"];
            VScrollBar vscroll = (VScrollBar)s.Controls["vscroll"];
            List<string> changed = new List<string>();
            // Each handler records the sender's Name, so the Contains checks at the end show which
            // gadgets raised Changed.
            foreach (Gadget g in new Gadget[] { volume, zoom, hscroll, vscroll })
                g.Changed += (src, x, y) => changed.Add(src.Name);

            // A click right of the knob steps up; left of it steps down.
            s.ClickOn(volume);
            // The click in the middle of the slider leaves the value at 5.
            Assert.Equal(5f, volume.Value);
            // Move, press, release, 2 units in from the right end: one step up, to 6. The next
            // press comes at the left end with no separate move frame and steps back down to 5.
            s.Frame(false, volume.GlobalX + volume.Width - 2, volume.GlobalY + 5);
            s.Frame(true, volume.GlobalX + volume.Width - 2, volume.GlobalY + 5);
            s.Frame(false, volume.GlobalX + volume.Width - 2, volume.GlobalY + 5);
            Assert.Equal(6f, volume.Value);
            s.Frame(true, volume.GlobalX + 2, volume.GlobalY + 5);
            s.Frame(false, volume.GlobalX + 2, volume.GlobalY + 5);
            Assert.Equal(5f, volume.Value);

            // Dragging the knob to the right end gives the maximum.
            Gadget knob = volume.Knob;
            // The knob is pressed at its middle, dragged to 50 units past the slider's right end,
            // and released there. The value stops at 10.
            s.Frame(true, knob.GlobalX + knob.Width / 2, knob.GlobalY + 5);
            s.Frame(true, volume.GlobalX + volume.Width + 50, knob.GlobalY + 5);
            s.Frame(false, volume.GlobalX + volume.Width + 50, knob.GlobalY + 5);
            Assert.Equal(10f, volume.Value);

            // A press 2 units above the vertical slider's bottom end leaves zoom at 0.6, compared
            // to three decimals.
            s.Frame(true, zoom.GlobalX + 5, zoom.GlobalY + zoom.Height - 2);
            s.Frame(false, zoom.GlobalX + 5, zoom.GlobalY + zoom.Height - 2);
            Assert.Equal(0.6f, zoom.Value, 3);

            // One click on each scroll bar's forward arrow takes its value to 0.1, compared to
            // three decimals.
            s.ClickOn(hscroll.RightArrow);
            Assert.Equal(0.1f, hscroll.Value, 3);
            s.ClickOn(vscroll.DownArrow);
            Assert.Equal(0.1f, vscroll.Value, 3);

            Assert.Contains("volume", changed);
            Assert.Contains("zoom", changed);
            Assert.Contains("hscroll", changed);
            Assert.Contains("vscroll", changed);
        }

        [Fact]
        public void DropDownOpensAndPicksAnItem()
        {
            Screen s = new Screen();
            DropDown drop = (DropDown)s.Controls["drop"];
            int changed = 0;
            drop.Changed += (g, x, y) => changed++;

            // Clicking the drop-down's button makes its ListBox visible.
            s.ClickOn(drop.Button);
            Assert.True(drop.ListBox.Visible);
            // itemsShowed="2" of 3 items: the open list shows two rows and scrolls.
            Assert.Equal(2, drop.ItemsShowed);
            Assert.Equal(2, drop.ListBox.ItemsShowed);

            // Clicking item 1 in the open list selects it and shows its label, "K".
            s.ClickOn(drop.Items[1]);
            Assert.Equal(1, drop.SelectedIndex);
            Assert.Equal("K", ((Label)drop.ShowedItem).Text);
            Assert.True(changed > 0);

            // A press elsewhere closes the list.
            s.ClickOn(s.Controls["icon"]);
            Assert.False(drop.ListBox.Visible);
        }

        [Fact]
        public void HiddenGadgetsTakeNoInputAndWindowShowsHidesAndDrags()
        {
            Screen s = new Screen();
            Window window = (Window)s.Controls["window"];
            Button ok = (Button)s.Controls["ok"];
            int released = 0;
            ok.Released += (g, x, y) => released++;

            // A hidden button gets no Released from a full click over it.
            ok.Visible = false;
            s.ClickOn(ok);
            Assert.Equal(0, released);
            ok.Visible = true;
            // An idle frame at the origin comes between each change of Visible and the next click.
            s.Frame(false, 0, 0);
            s.ClickOn(ok);
            Assert.Equal(1, released);

            // The game shows and hides its windows through the layer.
            s.Layer.Visible = false;
            s.Frame(false, 0, 0);
            s.ClickOn(ok);
            Assert.Equal(1, released);
            // With the layer hidden, the click also leaves IsHit false.
            Assert.False(s.Gui.IsHit);
            s.Layer.Visible = true;
            s.Frame(false, 0, 0);
            s.ClickOn(ok);
            Assert.Equal(2, released);

            // Dragging the bar moves the window and its children with it.
            float okX = ok.GlobalX;
            // The press is 50 units along the bar and 5 down. The drag moves by (100, 40) units
            // and releases there. The window should end near (200, 140), that is 100 and 40 on
            // from where it started, and ok moves by the same 100 across.
            Gadget bar = window.Bar;
            s.Frame(false, bar.GlobalX + 50, bar.GlobalY + 5);
            s.Frame(true, bar.GlobalX + 50, bar.GlobalY + 5);
            s.Frame(true, bar.GlobalX + 150, bar.GlobalY + 45);
            s.Frame(false, bar.GlobalX + 150, bar.GlobalY + 45);
            // (within the 1.4 units of one pixel)
            Assert.InRange(window.X, 198.5f, 201.5f);
            Assert.InRange(window.Y, 138.5f, 141.5f);
            Assert.InRange(ok.GlobalX - okX, 98.5f, 101.5f);
        }

        [Fact]
        public void RenderSendsVisibleGadgetsQuadsThroughMDXRenderer()
        {
            // OneLine.xml has no whitespace between its tags: its gadgets are still named.
            Screen s = new Screen("OneLine.xml", true);
            Recorder recorder = s.Recorder;

            Button ok = (Button)s.Controls["ok"];
            Texture atlas = s.Design.Textures[0];
            // Every draw call uses the skin's first texture, the atlas.
            Assert.All(recorder.DrawCalls, d => Assert.Same(atlas, d.texture));
            // The last draw call's vertex value is taken as the end of the used vertices. At 4
            // vertices per quad, 24 is 6 quads.
            int end = recorder.DrawCalls[recorder.DrawCalls.Count - 1].vertex;
            // panel (image) + button + its label "OK" (2 glyphs) + label "OK" (2 glyphs) = 6 quads.
            Assert.Equal(24, end);

            // The button's quad sits on the button, with the skin's "button" piece (0,0,16,8 of 64x64).
            int q = FindQuad(recorder.Vertices, end, ok.GlobalX, ok.GlobalY);
            // FindQuad matches the quad whose first vertex is the button's top-left. Vertex q + 2
            // is the opposite corner. The piece 16x8 of a 64x64 atlas gives U = 16/64 = 0.25 and V
            // = 8/64 = 0.125.
            Assert.Equal(ok.GlobalX + ok.Width, recorder.Vertices[q + 2].X, 3);
            Assert.Equal(ok.GlobalY + ok.Height, recorder.Vertices[q + 2].Y, 3);
            Assert.Equal(0f, recorder.Vertices[q].U);
            Assert.Equal(0.25f, recorder.Vertices[q + 2].U);
            Assert.Equal(0.125f, recorder.Vertices[q + 2].V);

            // The label asks for "verdanaBold": its 'O' is that font's glyph (16,48 of the atlas).
            int o = FindQuad(recorder.Vertices, end, s.Controls["text"].GlobalX, s.Controls["text"].GlobalY);
            // The glyph at (16, 48) of the 64x64 atlas gives U = 16/64 = 0.25 and V = 48/64 =
            // 0.75.
            Assert.Equal(0.25f, recorder.Vertices[o].U);
            Assert.Equal(0.75f, recorder.Vertices[o].V);

            // Hovering switches it to the "over" state: the next 16 pixels of the atlas.
            s.Frame(false, ok.GlobalX + 5, ok.GlobalY + 5);
            // The check reads the vertices of the second frame with the mouse over the button. Its
            // first vertex then starts at U = 16/64 = 0.25.
            s.Frame(false, ok.GlobalX + 5, ok.GlobalY + 5);
            Assert.Equal(0.25f, recorder.Vertices[q].U);

            // Hidden gadgets send no quads.
            ok.Visible = false;
            // Hiding the button removes its quad and its label's 2 glyph quads, so 6 − 3 = 3
            // quads, or 12 vertices, are left.
            s.Frame(false, 0, 0);
            Assert.Equal(12, recorder.DrawCalls[recorder.DrawCalls.Count - 1].vertex);

            // The device got the scissor of the last draw and the gui's render states back.
            Assert.Equal(new System.Drawing.Rectangle(0, 0, 1280, 720), s.Device.ScissorRectangle);
            Assert.False(s.Device.RenderState.ScissorTestEnable);
            Assert.NotNull(s.Device.VertexDeclaration);
        }

        /// <summary>
        /// Walks the vertices 4 at a time up to end and compares each quad's first vertex to (x, y)
        /// within 0.01. Returns that quad's first index, or throws when no quad matches.
        /// </summary>
        static int FindQuad(VPositionColorTexture[] v, int end, float x, float y)
        {
            for (int i = 0; i < end; i += 4)
            {
                if (Math.Abs(v[i].X - x) < 0.01f && Math.Abs(v[i].Y - y) < 0.01f) return i;
            }
            throw new Exception("no quad at " + x + "," + y);
        }
    }
}
