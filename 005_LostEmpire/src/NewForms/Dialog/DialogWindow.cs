/*
 * Shows a modal dialog with a headline, an optional description and a chosen set of yes/no/ok
 * buttons, then passes the clicked answer to a callback the caller supplies. Each constructor
 * stores the new window in a static slot, in-game or main-menu, so getInstance returns the window
 * of that kind that was built last. showDialogWindow centers the frame and labels, stores the
 * callback, places the buttons through setDialogButtons, sizes the frame through setDialogType,
 * sets the localized button texts and makes the window visible. Each button handler hides the
 * window and clears the stored callback before it invokes it.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX.DirectInput;
using ExcelLoader;
using LostEmpire.GameLogic;
using GameUI;

namespace LostEmpire.NewForms.Dialog
{
    class DialogWindow : Window
    {
        private GameUI.Frame frame;
        private GameUI.Button btnNo;
        private GameUI.Button btnYes;
        private GameUI.Label lblHeadline;
        private GameUI.Button btnOK;
        private GameUI.Label lblText;

        /// <summary>
        /// The casts assume each named gadget has the matching GameUI type; this must run before
        /// the constructor attaches the Released handlers, because those lines dereference these
        /// fields.
        /// </summary>
        private void ReadControls()
        {
            frame = (GameUI.Frame)controls["frmDialogWindow"];
            btnNo = (GameUI.Button)controls["btnNo"];
            btnYes = (GameUI.Button)controls["btnYes"];
            lblHeadline = (GameUI.Label)controls["lblHeadline"];
            btnOK  = (GameUI.Button)controls["btnOK"];
            lblText= (GameUI.Label)controls["lblText"];
            
        }

        public override string GadgetAdressPrefix
        {
            get { return "DialogWindow"; }
        }


        /// <summary>
        /// defines the possible answers on a dialogWindow
        /// </summary>
        public enum dialogAnswer
        {
            yes,
            no,
            ok
        };

        /// <summary>
        /// delegate for the callBack-function, if user has chosen the answer on the dialogWindow
        /// </summary>
        /// <param name="answer">the chosen answer</param>
        public delegate void dialogAnswerCallBack(dialogAnswer answer);

        /// <summary>
        /// the possible button-configurations of a dialog
        /// </summary>
        public enum dialogButtons
        {
            yesNo,yesNoOk,ok,none
        };


        /// <summary>
        /// the possible dialog-types
        /// </summary>
        private enum dialogType
        {
            /// <summary>
            /// showDialogWindow picks description when the description is non-null and
            /// noDescription otherwise; the choice decides whether button positions and frame
            /// height are measured from lblText or from lblHeadline.
            /// </summary>
            description,noDescription
        }

        public enum instanceType
        {
            /// <summary>
            /// Selects which static slot a constructor fills and which one getInstance(type) reads.
            /// </summary>
            inGame, mainmenu
        }
        

        //actual DialogWindow instance
        private static DialogWindow instance;
        //actual DialogWindow instance within the MainMenu
        private static DialogWindow menuInstance;
        //callback function
        protected dialogAnswerCallBack callBackAnswer;

        //Konstruktor
        public DialogWindow(Player player, GameUI.Gui gui, string fileMenu)
            : this(player, gui, fileMenu, instanceType.inGame)
        {
           
        }



        /// <summary>
        /// The switch overwrites the static slot, so building a second window of the same type
        /// replaces the first as the one getInstance returns.
        /// </summary>
        public DialogWindow(Player player, GameUI.Gui gui, string fileMenu, DialogWindow.instanceType type)
            : base(player,gui, fileMenu)
        {

            switch (type)
            {
                case instanceType.inGame:
                    instance = this;
                    break;
                case instanceType.mainmenu:
                    menuInstance = this;
                    break;
            }

            ReadControls();

            // Attached only after ReadControls, since the button fields are null until it runs.
            btnNo.Released += new GameUI.Gadget.Event(btnNo_Click);
            btnYes.Released += new GameUI.Gadget.Event(btnYes_Click);
            btnOK.Released += new GameUI.Gadget.Event(btnOK_Click);

            this.ViewMode = ViewModes.modal;
        }

        /// <summary>
        /// This overload reads only the in-game slot, which is null until an in-game window has
        /// been constructed.
        /// </summary>
        public static DialogWindow getInstance()
        {
            return instance;
        }

        public static DialogWindow getInstance(instanceType type)
        {
            switch (type)
            {
                case instanceType.inGame:
                    return instance;
                case instanceType.mainmenu:
                    return menuInstance;
                // Reachable only for a value cast to instanceType outside its named members.
                default:
                    return null;
            }
        }


        #region eventhandling

        //eventhandling for ok-button
        void btnOK_Click(GameUI.Gadget source, float x, float y)
        {
            // The dialog is hidden and the callback is cleared before it runs, so each answer
            // reaches the caller at most once.
            this.Visible = false;
            dialogAnswerCallBack callback = callBackAnswer;
            this.callBackAnswer = null;
            if (callback != null)
            {
                // The field was cleared before this call, so a callback that calls
                // showDialogWindow again on this window keeps its new callback and the window
                // stays visible for the next dialog.
                callback(dialogAnswer.ok);
            }
        }

        //eventhandling for yes-button
        void btnYes_Click(GameUI.Gadget source, float x, float y)
        {
            // Same hide, clear, then invoke order as the OK handler.
            this.Visible = false;
            dialogAnswerCallBack callback = callBackAnswer;
            this.callBackAnswer = null;
            if (callback != null)
            {
                callback(dialogAnswer.yes);
            }
        }

        //eventhandling for no-button
        void btnNo_Click(GameUI.Gadget source, float x, float y)
        {
            this.Visible = false;
            dialogAnswerCallBack callback = callBackAnswer;
            this.callBackAnswer = null;
            if (callback != null)
            {
                callback(dialogAnswer.no);
            }
        }
        #endregion

        #region showDialog

        /// <summary>
        /// shows a dialogWindow
        /// </summary>
        /// <param name="headline">the headline of the dialogWindow</param>
        /// <param name="description">the description of the dialogWindow (optional)</param>
        /// <param name="buttonsToShow">the buttonconfiguration (callback function will only get called for this buttons)</param>
        /// <param name="callback">the callback function</param>
        public void showDialogWindow(String headline, String description, dialogButtons buttonsToShow,
            dialogAnswerCallBack callback)
        {

            //center Window
            this.frame.X = this.gui.ScreenWidth / 2 - this.frame.Width / 2;
            // Example: ScreenHeight 600 and frame height 200 give Y = 300 - 100 = 200; X uses the
            // same formula with widths.
            this.frame.Y = this.gui.ScreenHeight / 2 - this.frame.Height / 2;

            //center Headline
            this.lblHeadline.X = this.lblHeadline.Parent.Width / 2 - 0.5f * lblHeadline.Width;


            //center Description to the frame
            this.lblText.X = this.lblText.Parent.Width / 2 - 0.5f * lblText.Width;

            // Replaces any callback still pending from a dialog that was never answered, so that
            // earlier caller is not called back.
            this.callBackAnswer = callback;

            //set text of headline
            lblHeadline.Text = headline;

            //set text and Button-configuration
            if (description != null)    //with description
            {
                // Only null selects the no-description layout; an empty string still counts as a
                // description and keeps lblText's height in the layout.
                lblText.Text = description;
                setDialogButtons(buttonsToShow, dialogType.description);
                setDialogType(dialogType.description, buttonsToShow);
            }
            else //no description
            {
                // Cleared so that text from an earlier dialog does not stay on screen.
                lblText.Text = "";
                setDialogButtons(buttonsToShow, dialogType.noDescription);
                setDialogType(dialogType.noDescription,buttonsToShow);
            }

            //set text for Buttons
            btnYes.Text = LanguageData.GetYesText(GameData.Language);
            // Read for the current GameData.Language on every call, so a language change shows up
            // on the next dialog.
            btnNo.Text = LanguageData.GetNoText(GameData.Language);
            btnOK.Text = LanguageData.GetOkText(GameData.Language);

            //set Window visible
            this.Visible = true;

            this.toFront();
        }



        /// <summary>
        /// sets the visibility of the buttons
        /// </summary>
        private void setDialogButtons(dialogButtons buttons, dialogType type)
        {
            switch (buttons)
            {
                case dialogButtons.yesNo:
                    btnOK.Visible = false;
                    btnYes.Visible = true;
                    btnNo.Visible = true;                    
                    //center
                    btnYes.X = btnOK.Parent.Width / 2 - 1.5f * btnYes.Width;   
                    // Example: parent width 300 and button width 80 give yes at X = 150 - 120 = 30
                    // and no at X = 150 + 40 = 190, so the pair sits centered with one button
                    // width of gap between them.
                    btnNo.X = btnOK.Parent.Width / 2 + 0.5f * btnNo.Width;
                    
                    //set position of buttons
                    switch (type)
                    {
                        case dialogType.description:                            
                            // Buttons go one OK-button height below the text's bottom edge; with
                            // lblText at Y 40, height 60 and btnOK height 30, Y = 130.
                            btnYes.Y = lblText.Y + lblText.Height + btnOK.Height;
                            btnNo.Y = lblText.Y + lblText.Height + btnOK.Height;
                            break;
                        case dialogType.noDescription:
                            btnYes.Y = lblHeadline.Y + lblHeadline.Height + btnOK.Height;
                            btnNo.Y = lblHeadline.Y + lblHeadline.Height + btnOK.Height; 
                            break;
                    }
                        
                    break;
                case dialogButtons.yesNoOk:
                    break;
                case dialogButtons.ok:
                    btnOK.Visible = true;
                    btnYes.Visible = false;
                    btnNo.Visible = false;
                    //center
                    btnOK.X = btnOK.Parent.Width / 2 - 0.5f * btnOK.Width;          
                    
                    //set position of buttons
                    switch (type)
                    {
                        case dialogType.description:
                            // Uses the same vertical rule as the yes/no pair, with lblHeadline
                            // taking the place of lblText when there is no description.
                            btnOK.Y = lblText.Y + lblText.Height + btnOK.Height;
                            break;
                        case dialogType.noDescription:
                            btnOK.Y = lblHeadline.Y + lblHeadline.Height + btnOK.Height;
                            break;
                    }

                    break;
                case dialogButtons.none:
                    // With all three hidden, no handler can deliver an answer, so the stored
                    // callback stays until another showDialogWindow replaces it.
                    btnOK.Visible = false;
                    btnYes.Visible = false;
                    btnNo.Visible = false;
                    break;
            }
        }




        private void setDialogType(dialogType type,dialogButtons buttons)
        {
            switch (type)
            {
                // Example: headline height 20, text height 60 and button height 30 give 50 + 60 +
                // 75 = 185; without a description the same values give 50 + 75 = 125.
                case dialogType.description:
                    //set height of dialog
                    frame.Height = 2.5f * lblHeadline.Height + lblText.Height;

                    // The button row's space is added only when some button is shown.
                    if (buttons != dialogButtons.none)                    
                        frame.Height += 2.5f * btnOK.Height;
                    break;
                case dialogType.noDescription:
                    //set height of dialog
                    frame.Height = 2.5f * lblHeadline.Height;

                    if (buttons != dialogButtons.none)
                        frame.Height += 2.5f * btnOK.Height;
                    break;
            }
        }


        #endregion

    }
}
