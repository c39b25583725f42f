/*
 * Loading window that the game event system shows and hides. The constructor binds its named
 * controls, hooks language loading and show/hide, and registers two event handlers. Loading and
 * wait-for-host events make the window visible with a localized status text, and loadDone hides
 * it. While the window is visible, update steps the progress bar in a timed loop that is not tied
 * to any loaded amount.
 */
using System;
using System.Collections.Generic;
using Pollux.MDXEngine;
using PolluxNet.Gamelevel;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.DirectX.Direct3D;
using GameUI;
using ExcelLoader;
using LostEmpire.Network;



namespace LostEmpire.NewForms.LoadingScreenWindow
{
	class LoadingScreen : Window
	{
		#region Constructors

		private Panel panel;
		private Label lblstatus;
		private Label lblLostEmpireImmortals;
		private ProgressBar prgLoadingBar;
		private float lastUpdateTime = 0;
		private float progress = 0;

		private string lang_Loading;
		private string lang_WaitForHostLoad;

		private Sheet languageSheet;

		/// <summary>
		/// Each cast throws if the controls dictionary lacks that key or holds another control
		/// type.
		/// </summary>
		private void ReadControls()
		{
			panel = (Panel)controls["Panel"];
			lblstatus = (Label)controls["lblstatus"];
			lblLostEmpireImmortals = (Label)controls["lblLostEmpireImmortals"];
			prgLoadingBar = (ProgressBar)controls["prgLoadingBar"];
		}

		public LoadingScreen(GameUI.Gui gui, string fileMenu, Sheet languageSheet, Framework framework)
			: base(null, gui, fileMenu)
		{
			this.languageSheet = languageSheet;
			// Must run before the lines below, which use the fields it fills.
			ReadControls();
			loadLanguage += new WindowEventString(LoadingScreen_loadLanguage);
			lblLostEmpireImmortals.Visible = false;
			WindowHidden += new WindowEventWithSender(LoadingScreen_WindowHidden);
			WindowShown += new WindowEventWithSender(LoadingScreen_WindowShown);

			GameEventsManager.Instance.RegisterNoReset(GameEvents.loading_NewLoadingEvent, new GameEvent(gameEventsManager_NewLoadingEvent));
			GameEventsManager.Instance.RegisterNoReset(GameEvents.client_WaitForHostLoad, new GameEvent(gameEventsManager_NewEvent));
		}

		private void LoadingScreen_loadLanguage(string language)
		{
			// A missing "strings" section or a missing key throws KeyNotFoundException from the
			// dictionary indexer.
			Dictionary<string, SheetSectionLanguage> dicSections = SheetSectionLanguage.LoadAllSectionsLanguage(languageSheet, language);
			Dictionary<string, string> dic;

			dic = dicSections["strings"].LanguageList;
			lang_Loading = dic["loadingpleasewait"];
			lang_WaitForHostLoad = dic["waitforhost"];
		}

		private void gameEventsManager_NewEvent(GameEvents gameEvent, object data)
		{
			switch (gameEvent)
			{
				// Other events routed here are ignored.
				case GameEvents.client_WaitForHostLoad:
					Visible = true;
					lblstatus.Text = lang_WaitForHostLoad;
					break;
			}
		}

		private void gameEventsManager_NewLoadingEvent(GameEvents gameEvent, object data)
		{
			// Data that is not a loadingEvents value, and any unlisted value, leave the window
			// unchanged.
			if (data is loadingEvents)
			{
				switch ((loadingEvents)data)
				{
					case loadingEvents.loadDone:
						Visible = false;
						break;
					case loadingEvents.networkLoading:
						lblstatus.Text = lang_Loading;
						Visible = true;
						break;
					case loadingEvents.singlePlayerLoadStarted:
						lblstatus.Text = lang_Loading;
						Visible = true;
						break;
				}
			}
		}

		#endregion
		#region Class stuff

		public void update(GameTime gameTime)
		{
			if (Visible)
			{
				// Advances at most one step per 0.01 of TotalTime. progress is a float, so 50
				// shows as 0.5. After 100 it becomes 101, resets to 0, and the bar restarts.
				if (gameTime.TotalTime > lastUpdateTime + 0.01f)
				{
					lastUpdateTime = gameTime.TotalTime;
					progress++;
					if (progress > 100)
						progress = 0;
					prgLoadingBar.Progress = progress / 100;
				}
			}
		}

		#endregion

		#region Events

		private void LoadingScreen_WindowShown(Window sender)
		{
			// Centers each label horizontally in the panel. For example, a panel 800 wide and a
			// label 200 wide give X = 300.
			lblLostEmpireImmortals.X = panel.Width / 2f - lblLostEmpireImmortals.Width / 2f;

			lblstatus.X = panel.Width / 2f - lblstatus.Width / 2f;
			
			//set last in render order
			toFront();
		}

		private void LoadingScreen_WindowHidden(Window sender)
		{
		}

		public override string GadgetAdressPrefix
		{
			get { return "LoadingWindow"; }
		}
		#endregion
	}
}
