/*
 * Base class for in-game windows, each built from a GUI menu file loaded onto its own layer.
 * Showing and hiding go through Visible, which checks whether the window may open now, raises
 * styled windows to the front and fires both the window's own shown and hidden events and the
 * global game events. Subclasses hook protected events to receive data and language changes, and
 * register addressable gadgets by local address.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX.Direct3D;
using GameUI;
using LostEmpire.GameLogic;
using LostEmpire.Sound;
using LostEmpire.LoadSave;
using LostEmpire.LoadSave.DataElements;
using LostEmpire.NewForms.WindowManagment;

namespace LostEmpire.NewForms
{
	abstract class Window : IGadgetAdressor
	{
		#region delegates

		protected delegate void NewData(object data);
		
		public delegate void WindowEventWithSender(Window sender);
		public delegate void WindowEvent();
		protected delegate void WindowEventString(string data);
		
		#endregion


		#region events	

		protected event NewData newDataReceived;
		
		public event WindowEventWithSender FindFleetOnStarMap;
		public event WindowEventWithSender FindSystemOnStarMap;	
		public event WindowEventWithSender WindowShown;
		public event WindowEventWithSender WindowHidden;
		
		protected event WindowEventString loadLanguage;
		#endregion
		

		#region protected variables

		protected Player player;
		protected Layer layer;
		protected Gui gui;
		
		protected String menuFile;
		/// <summary>
		/// Gadgets loaded from menuFile, keyed by name as returned by gui.Load.
		/// </summary>
		protected Dictionary<String, Gadget> controls;
		#endregion
		

		#region public variables
		
		public bool Quiet;
		
		#endregion
		
		#region private variables

		private Dictionary<String, GadgetAdress> gadgetAdresses;
		/// <summary>
		/// Set only around the hide in FindFleet and FindSystem, so that hiding to jump to the star
		/// map raises no hidden events.
		/// </summary>
		private bool disableWindowHiddenEvent;
		private WindowStyles windowStyle = WindowStyles.style_default;
		private WindowTypes windowType;
		private ViewModes viewMode = ViewModes.nonModal;
		#endregion

		#region abstract
		public abstract String GadgetAdressPrefix
		{
			get;
		}
		#endregion
		

		public Window(Player player, Gui gui, String menuFile)
		{
			this.player = player;
			this.gui = gui;
			
			this.menuFile = menuFile;
			
			layer = new Layer(gui);
			controls = gui.Load(menuFile, layer);
			// Goes through the Visible setter rather than the layer, so a layer that starts
			// visible fires the hidden events.
			this.Visible = false;
			
			Quiet = false;
			
			gadgetAdresses = new Dictionary<string, GadgetAdress>();
		}


		/// <summary>
		/// Returns the gadget called name among the children of source's parent (the list row that
		/// source sits in), or null when the row has none.
		/// </summary>
		protected T GetControlInParent<T>(String name, Gadget source) where T : Gadget
		{
			// Only direct siblings are searched and the first name match wins; a match of another
			// type yields null through the as cast.
			foreach (Gadget gadget in source.Parent.Children)
			{
				if (gadget.Name == name)
				{
					return gadget as T;
				}
			}
			return null;
		}

		protected void CenterStarMap(float x, float y, bool closeWindow)
		{
			CenterStarMapData centerStarMapData = new CenterStarMapData(x, y);
			GameEventsManager.Instance.RaiseEvent(GameEvents.request_centerStarMap, centerStarMapData);

			if (closeWindow)
			{
				this.Visible = false;
			}
		}

		public virtual bool Visible
		{
			get
			{				
				return layer.Visible;
			}
			set
			{
				// The allowance check applies only when opening a currently hidden window, so
				// hiding or re-showing an open window is never blocked.
				if (value && (value != layer.Visible && !WindowVisibilityAllowed(this)))
				{// dont open a window if there is a more important window open
					return;
				}
				
				// No change means no events, so repeated sets are harmless.
				if (layer.Visible == value)
				{
					return;
				}
				
				// Only style_window windows are raised to the front, on both show and hide.
				if (WindowStyle == WindowStyles.style_window)
				{
					this.toFront();
				}
				
				layer.Visible = value;
				
				if (value)
				{
					if (WindowShown != null)
					{
						WindowShown(this);
					}
					
					GameData.gameEventsManager.RaiseEvent(GameEvents.windowShown, this);
				}
				else
				{
					if (!disableWindowHiddenEvent)
					{
						if (WindowHidden != null)
						{
							WindowHidden(this);
						}
						
						GameData.gameEventsManager.RaiseEvent(GameEvents.windowHidden, this);
					}
				}

			}
		}
		
		/// <summary>
		/// tells wether a window can be shown at the moment
		/// </summary>
		private bool WindowVisibilityAllowed(Window window)
		{
			// if the victory screen is visible, only allow dialogs and victory screen
			if (modInitiate.VictoryScreenIsVisible && !(window is LostEmpire.NewForms.Dialog.DialogWindow) && !(window is LostEmpire.NewForms.Victory.VictoryWindow))
			{
				return false;
			}

			// in initial tutorial, only allow some windows
			if (modInitiate.InitialTutorialRunning)
			{
				// While the initial tutorial runs, only these five window types pass; the
				// victory-screen check above still runs first.
				return window is LostEmpire.NewForms.InGameMenu.InGameMenuWindow
					||window is LostEmpire.NewForms.FleetPanelForm.FleetPanel
					|| window is LostEmpire.NewForms.SystemPanelForm.SystemPanel
					|| window is LostEmpire.NewForms.Dialog.DialogWindow
					|| window is ChangeSystemType;
			}

			return true;
		}

		public virtual bool Enabled
		{
			get
			{
				return layer.Enabled;
			}
			set
			{
				layer.Enabled = value;
			}
		}

		public void LoadLanguage(string language)
		{
			if (loadLanguage != null)
			{
				loadLanguage(language);
			}			
		}
		
		
		protected void OpenNewWindow(WindowTypes type, object optionalData)
		{
			// Hides this window before requesting the new one, so its hide events fire first.
			this.Visible = false;
			OpenWindowData openWindowData = new OpenWindowData();
			openWindowData.windowType = type;
			openWindowData.optionalData = optionalData;
			
			GameEventsManager.Instance.RaiseEvent(GameEvents.request_passDataToWindow, openWindowData);
		}
		
		public WindowStyles WindowStyle
		{
			get
			{
				return windowStyle;
			}
			set
			{
				windowStyle = value;
			}
		}

		public WindowTypes WindowType
		{
			get
			{
				return windowType;
			}
			set
			{
				windowType = value;
			}
		}
		

		public ViewModes ViewMode
		{
			get
			{
				return viewMode;
			}
			set
			{
				viewMode = value;
			}
		}
		
		protected void playButtonSound(Sound.SoundManager.InterfaceSoundTypes soundType)
		{
			SoundSystem.SoundManager.PlayInterfaceSound(soundType);
		}
		
		protected void changeMusic(MusicType musicType)
		{
			// Music changes are scheduled only while the sound manager is active; otherwise the
			// request is dropped.
			if (SoundSystem.SoundManager.Active)
			{
				SoundSystem.MusicManager.ScheduleMusicTypeChange(musicType);
			}			
		}			
			
		public void newData(object data)
		{
			// Null data is ignored, so newDataReceived handlers never see null.
			if ((data != null) && (this.newDataReceived != null))
			{
				newDataReceived(data);
			}
		}
		
		protected void FindFleet()
		{
			// Suppresses the hidden events for this hide, then restores the flag before notifying
			// star map listeners.
			disableWindowHiddenEvent = true;
			Visible=false;
			disableWindowHiddenEvent = false;
			if (this.FindFleetOnStarMap != null)
			{
				FindFleetOnStarMap(this);
			}
		}
		
		protected void FindSystem()
		{
			disableWindowHiddenEvent = true;
			Visible=false;
			disableWindowHiddenEvent = false;
			if (this.FindSystemOnStarMap != null)
			{
				FindSystemOnStarMap(this);
			}
		}
		
		public void toFront()
		{
			layer.ToFront();
		}
		
		public void toBack()
		{
			layer.ToBack();
		}
		
		public Gadget MainGadget
		{
			get
			{
				// Falls back to the layer itself when it has no children.
				if(layer.Children.Count > 0)
				{
					return layer.Children[0];	
				}
			
				return layer;
			}
		}

		#region gadget adresssing
		protected void addGadgetAdress(GadgetAdress gadgetAdress)
		{
			// Throws on a duplicate LocalAdress, since Dictionary.Add rejects existing keys.
			gadgetAdresses.Add(gadgetAdress.LocalAdress, gadgetAdress);
		}
		
		public Dictionary<string, GadgetAdress> getGadgetAdresses()
		{
			// Returns the live dictionary, not a copy, so callers see later additions.
			return gadgetAdresses;
		}
		#endregion


	}
}
