using System.Collections.Generic;

namespace GameUI
{
	/// <summary>
	/// Drag and drop between gadgets. Gadgets with DragEnable or DragTarget set are registered
	/// here; each Gui.Update hands over the mouse. A press on a DragEnable gadget raises its
	/// DragStart (the handler sets the object dragged), moving over a DragTarget gadget raises
	/// DragEnter/DragLeave, and releasing over it raises DragDrop with the object.
	/// </summary>
	public class DragNDrop
	{
		static DragNDrop instance;

		List<Gadget> gadgets = new List<Gadget>();
		bool buttonDown;
		Gadget source;
		Gadget target;
		object dragObject;

		private DragNDrop()
		{
		}

		public static DragNDrop getInstance()
		{
			if (instance == null)
			{
				instance = new DragNDrop();
			}
			return instance;
		}

		public void Register(Gadget gadget)
		{
			if (!gadgets.Contains(gadget))
			{
				gadgets.Add(gadget);
			}
		}

		public void Unregister(Gadget gadget)
		{
			gadgets.Remove(gadget);
			if (source == gadget) source = null;
			if (target == gadget) target = null;
		}

		/// <summary>
		/// The top-most registered gadget under the pixel position that takes part in the given role.
		/// </summary>
		Gadget GadgetAt(int x, int y, bool asTarget)
		{
			for (int i = gadgets.Count - 1; i >= 0; i--)
			{
				Gadget g = gadgets[i];
				if ((asTarget ? g.DragTarget : g.DragEnable) && g.visible && g.globalEnabled && g.HitTest(x, y))
				{
					return g;
				}
			}
			return null;
		}

		public void SetMouseState(MouseState mouseState)
		{
			bool down = mouseState.LeftButton == ButtonState.Pressed;
			if (down && !buttonDown)
			{
				source = GadgetAt(mouseState.X, mouseState.Y, false);
				dragObject = null;
				if (source != null)
				{
					Invoke(source, Gadget.dragEventType.start, mouseState);
				}
			}
			else if (down && source != null)
			{
				Gadget over = GadgetAt(mouseState.X, mouseState.Y, true);
				if (over == source) over = null;
				if (over != target)
				{
					if (target != null) Invoke(target, Gadget.dragEventType.leave, mouseState);
					target = over;
					if (target != null) Invoke(target, Gadget.dragEventType.enter, mouseState);
				}
			}
			else if (!down && buttonDown)
			{
				if (source != null && target != null)
				{
					Invoke(target, Gadget.dragEventType.drop, mouseState);
				}
				source = null;
				target = null;
				dragObject = null;
			}
			buttonDown = down;
		}

		void Invoke(Gadget gadget, Gadget.dragEventType type, MouseState mouseState)
		{
			float[] scales = gadget.GUI.InputScales;
			gadget.InvokeDragEvent(type, mouseState.X * scales[0], mouseState.Y * scales[1], ref dragObject);
		}
	}
}
