/*
 * Shows who owns the thing the local player is looking at. It displays the owner's name and race
 * picture and, for other players, their attitude toward the local player, plus a button that sends
 * a contact request to the contact window. The picture is reloaded only when a different owner is
 * shown. While the window is visible, its labels are refreshed at the start of each turn
 * calculation. The contact message comes from the diplomacy handler for AI and human players and
 * from the minor race handler for minor races.
 */
using System.Collections.Generic;
using GameUI;

using DiplomacyHandler = LostEmpire.GameLogic.Diplomacy.DiploMessageHandler;
using LostEmpire.NewForms.Contact;
using ExcelLoader;
using LostEmpire.GameLogic;
using Microsoft.DirectX.Direct3D;
using MinorRaceHandler = LostEmpire.GameLogic.MinorRaces.MinorRaceMessageHandler;


namespace LostEmpire.NewForms.OwnerWindowInfo
{
    class OwnerWindow : Window
    {
        #region Fields
        private GameUI.Image    frame;

        private GameUI.Image    imgRace;

        private GameUI.Label    lblOwnerHeading;
        private GameUI.Label    lblOwner;

        private GameUI.Label    lblAttitudeHeading;
        private GameUI.Label    lblAttitude;

        private GameUI.Button   button;

        /// <summary>
        /// Owner shown last; it stays null until the first ShowOwnerData call with an owner.
        /// </summary>
        public Player playerShowed;
        public ContactWindow contactWindow;
        #endregion

        private void ReadControls()
        {
            frame = (GameUI.Image)controls["Frame"];

            imgRace = (GameUI.Image)controls["imgRace"];

            lblOwnerHeading = (GameUI.Label)controls["lblOwnerHeading"];
            lblOwner = (GameUI.Label)controls["lblOwner"];

            lblAttitudeHeading = (GameUI.Label)controls["lblAttitudeHeading"];
            lblAttitude = (GameUI.Label)controls["lblAttitude"];

            button = (GameUI.Button)controls["Button"];
        }

        /// <summary>
        /// Reads the controls and the "text" section of the "LANG_OWNER" sheet, keeps the contact
        /// window that receives messages, and registers TurnEnded for the turn-calculation start
        /// event.
        /// </summary>
        public OwnerWindow(Player player, GameUI.Gui gui, ContactWindow contactWindow)
            : base(player, gui, "Configuration\\Interface\\ownerwindow.xml")
        {
            ReadControls();

            Dictionary<string, SheetSectionLanguage> sheets = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.FormSheets["LANG_OWNER"], GameData.Language);
            Dictionary<string, string> text = sheets["text"].LanguageList;

            lblAttitudeHeading.Text = text["attitude"];
            lblOwnerHeading.Text = text["Owner"];

            this.contactWindow = contactWindow;

            button.Label.WordWrap = true;
            button.Released += new Gadget.Event(button_Released);

            GameData.gameEventsManager.Register(GameEvents.turnCalc_Begin, new GameEvent(TurnEnded));

            Quiet = true;
        }

        private void TurnEnded(GameEvents gameEvent, object data)
        {
            // Refreshes with the same owner, so the image stays and only the name and attitude are
            // updated.
            if(Visible == true)
            {
                ShowOwnerData(playerShowed);
            }
        }

        void button_Released(Gadget source, float x, float y)
        {
            // Player types other than AI, human and minor race produce no message.
            if (this.playerShowed.Active == PlayerType.AI || this.playerShowed.Active == PlayerType.Human)
            {
                contactWindow.SetContactMessage(DiplomacyHandler.CreatePlayerAskMessage(player, playerShowed));
            }
            else if (this.playerShowed.Active == PlayerType.MinorRace)
            {
                contactWindow.SetContactMessage(MinorRaceHandler.CreatePlayerAskMessage(player, playerShowed));
            }
        }

        /// <summary>
        /// A null owner hides the window. When the owner is the local player, the attitude and the
        /// contact button are hidden.
        /// </summary>
        public void ShowOwnerData(Player owner)
        {
            if (owner != null)
            {
                lblOwner.Text = owner.Name;
                lblAttitude.Text = owner.GetAttitudeText(player);


                if (owner == player)
                {
                    button.Visible = false;
                    lblAttitude.Visible = false;
                    lblAttitudeHeading.Visible = false;
                }
                else
                {
                    lblAttitude.Visible = true;
                    lblAttitudeHeading.Visible = true;
                    button.Visible = true;
                }

                frame.Visible = true;
                Visible = true;

                //Update image
                if (owner != this.playerShowed)
                {
                    // The image is reloaded only when the owner differs from the one already
                    // shown. Human and AI owners get their race name as the design after the
                    // texture is cleared, while minor races load a .jpg named after their
                    // description from the MinorRaces resource group.
                    if (owner.Active == PlayerType.Human || owner.Active == PlayerType.AI)
                    {
                        imgRace.SetDesign((Texture)null);
                        imgRace.SetDesign(owner.Race.ToString());
                    }
                    else if (owner.Active == PlayerType.MinorRace)
                    {
                        imgRace.SetDesign(modBattleVars.dxResources.GetTexture(ResourceGroup.MinorRaces, owner.RaceDescription.ImageDesingName + ".jpg"));
                    }
                }

                // Stored only after the comparison above, so that check sees the previously shown
                // owner.
                this.playerShowed = owner;

                this.Visible = true;
            }
            else
            {
                Visible = false;
            }
        }

        public void HideOwnerData()
        {
            Visible = false;
        }


        #region implementation of overriden methods

        public override string GadgetAdressPrefix
        {
            get 
            {
                return "Owner Window";
            }
        }

        #endregion
    }
}
