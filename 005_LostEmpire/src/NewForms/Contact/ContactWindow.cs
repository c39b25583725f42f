/*
 * Runs the diplomacy panel that slides in from the screen's right edge, where the player answers
 * messages from other races. Callers supply a queue of diplomatic messages with
 * SetDiplomaticMessages, or one direct contact with SetContactMessage. ShowMessage then fills the
 * race video, shield, intel labels, dialogue text and reply list for one message. The ignore and
 * send buttons settle the displayed message, then either show the next one or slide the panel
 * away; Update moves the panel each frame and blinks the contact tab while messages wait unseen.
 * The amount box, its step buttons and the reply list share playerResources, and each change to it
 * rewrites the reply texts through UpdateMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;

using GameUI;

using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Contact;
using LostEmpire.NewStarmapStuff;

using Pollux.MDXEngine;
using Oblato.VideoPlayback;

namespace LostEmpire.NewForms.Contact
{
    internal class ContactWindow : Window
    {
        /// <summary>
        /// Queue supplied by SetDiplomaticMessages; it stays null until then, which is why the
        /// button handlers test it for null.
        /// </summary>
        Queue<ContactMessage> messages;
        /// <summary>
        /// Direct contact set by SetContactMessage; while it is not null it is shown ahead of the
        /// queue and OkToContactPlayer is false.
        /// </summary>
        ContactMessage contactMessage;
        /// <summary>
        /// Message whose content is on the controls; it is null before anything is shown and after
        /// the last message is settled, which makes OpenWindow pick a new message instead of only
        /// restarting the video.
        /// </summary>
        ContactMessage currentMessage;

        /// <summary>
        /// Set when a race video is started, so hiding stops playback only when a video runs.
        /// </summary>
        bool playingVideo = false;

        public enum State
        {
            Hiding, Normal, Showing, Hidden
        }

        // Position Variables
        private readonly int hiddenX,
        shownX;

        /// <summary>
        /// Mineral amount offered with the reply; it is shown in amountResources, passed to every
        /// reply text, and stored on the message when the reply is sent.
        /// </summary>
        public int playerResources = 0;
        /// <summary>
        /// Re-entrancy guard: amountResources_Changed writes amountResources.Text, and that write
        /// raises Changed again.
        /// </summary>
        bool updating = false;

        /// <summary>
        /// Slide state: Showing and Hiding animate in Update until they reach Normal or Hidden; the
        /// ignore and send buttons act only in Normal.
        /// </summary>
        public State state = State.Hidden;

        #region UI Components

        Image background;

        public Button contact;
        Image raceImage;
        Image shield;
        public ListBox responses;
        Button ignore,
        sendMessage;

        private Frame frameIntel;
        public Label intel, intelHName, intelName, intelHRace, intelRace, intelHAttitude,
        intelAttitude;
        public Image resources;
        private Button increaseResource,
        reduceResource;
        public TextBox amountResources;
        private ListBox dialogueListBox;

        #endregion

        public ContactWindow(Player player, Gui gui)
            : base(player, gui, @"Configuration\Interface\contact.xml")
        {
            // Control fields are bound first, because every following line uses them.
            ReadControls();

            contact.Label.WordWrap = true;
            contact.Label.FontSize = 19;
            contact.Enabled = false;
            contact.Released += new Gadget.Event(contact_Click);

            ignore.Released += new Gadget.Event(ignore_Released);
            sendMessage.Released += new Gadget.Event(sendMessage_Released);

            // When closed, the panel's left edge leaves a strip 0.9 times the tab's width on
            // screen; e.g. a 1024-wide screen with a 40-wide tab gives hiddenX 988, 36 pixels
            // visible, while shownX = 1024 minus the background width brings the whole panel in.
            hiddenX = (int)(gui.ScreenWidth - contact.Width * 0.9f);
            background.X = hiddenX;
            shownX = (int)(gui.ScreenWidth - background.Width);
            resources.Visible = false;
            amountResources.Label.HAlign = GameUI.Label.HAlignment.Right;
            amountResources.Changed += new Gadget.Event(amountResources_Changed);
            increaseResource.Released += new Gadget.Event(increaseResource_Released);
            reduceResource.Released += new Gadget.Event(reduceResource_Released);
            responses.SetTextStateColors(new GameUI.Color(255, 255, 255), new GameUI.Color(86, 182, 255), new GameUI.Color(76, 147, 255), new GameUI.Color(127, 127, 127));
            responses.Changed += new Gadget.Event(responses_Changed);
            responses.ScrollBarWidth = 14;
            dialogueListBox.ScrollBarWidth = 14;
            dialogueListBox.ItemsShowed = 0;

            // Victory or defeat removes the panel at once, without the slide animation.
            GameData.gameEventsManager.Register(GameEvents.gameVictory, new GameEvent(VictoryOrLoseEvent));
            GameData.gameEventsManager.Register(GameEvents.gameLose, new GameEvent(VictoryOrLoseEvent));

            this.player = player;

            InitializeText();
        }

        private void VictoryOrLoseEvent(GameEvents gameEvent, Object data)
        {
            InstaHide();
        }

        void responses_Changed(Gadget source, float x, float y)
        {
            // This runs only while the amount box is shown: choosing a reply that restricts
            // resources caps the amount at the player's mineral stock and refreshes the reply
            // texts.
            if ((resources.Visible == true) && (responses.SelectedItem != null))
            {
                if (currentMessage.RestrictResources(responses.SelectedItem.Data as IContactResponse) == true)
                {
                    playerResources = Math.Min(player.MineralStock, playerResources);
                    amountResources.Text = playerResources.ToString();
                    UpdateMessage();
                }
            }
        }

        private void InitializeText()
        {
            // A space is put after each character and the final one trimmed, e.g. "ABC" becomes "A
            // B C", so the word-wrapped tab label can break between any two letters.
            string contactText = GameData.FormSheets["LANG_CONTACT"].Sections["ContactWindow"][GameData.Language, "contact_tap"];
            char[] contactTextCharArray = contactText.ToCharArray();
            string finalContactText = "";
            foreach (char c in contactTextCharArray)
            {
                finalContactText += c.ToString();
                finalContactText += " ";
            }
            finalContactText = finalContactText.Trim();
            this.contact.Text = finalContactText.ToString();
            intelHName.Text = GameData.FormSheets["LANG_CONTACT"].Sections["ContactWindow"][GameData.Language, "Name"];
            intelHAttitude.Text = GameData.FormSheets["LANG_CONTACT"].Sections["ContactWindow"][GameData.Language, "Attitude"];
            intelHRace.Text = GameData.FormSheets["LANG_CONTACT"].Sections["ContactWindow"][GameData.Language, "Race"];

            ignore.Text = GameData.FormSheets["LANG_CONTACT"].Sections["ContactWindow"][GameData.Language, "Ignore"];
            sendMessage.Text = GameData.FormSheets["LANG_CONTACT"].Sections["ContactWindow"][GameData.Language, "SendMessage"];
        }

        /// <summary>
        /// Sanitises a typed amount: it strips non-digits, parses, clamps to 100..214748364, then
        /// to the mineral stock when the selected reply restricts resources, and writes the result
        /// back; e.g. "12a5" becomes 125 and "50" becomes 100.
        /// </summary>
        void amountResources_Changed(Gadget source, float x, float y)
        {
            if (responses.SelectedItem == null)
                return;

            if (updating == true)
                return;

            updating = true;

            // Non-digit text is stripped first; the updating flag keeps that Text change from
            // re-entering this handler, so the stripped text is parsed below.
            if ((IsNumeric(amountResources.Text) == false) || (amountResources.Text.Length == 0))
            {
                amountResources.Text = ForceNumeric(amountResources.Text);
            }
            {
                try
                {
                    playerResources = Int32.Parse(amountResources.Text);
                    playerResources = Math.Max(100, playerResources);
                    playerResources = Math.Min(playerResources, 214748364);

                    if (currentMessage.RestrictResources(responses.SelectedItem.Data as IContactResponse) == true)
                    {
                        playerResources = Math.Min(player.MineralStock, playerResources);
                    }
                }
                catch (Exception)
                {
                    // Any parse failure, such as a digit string too long for Int32, falls back to
                    // the upper limit before the same stock cap.
                    playerResources = 214748364;
                    playerResources = Math.Max(100, playerResources);
                    
                    if (currentMessage.RestrictResources(responses.SelectedItem.Data as IContactResponse) == true)
                    {
                        playerResources = Math.Min(player.MineralStock, playerResources);
                    }
                }

                amountResources.Text = playerResources.ToString();
                UpdateMessage();
            }

            updating = false;
        }

        private bool IsNumeric(string input)
        {
            char[] charArray = input.ToCharArray();
            foreach (char c in charArray)
            {
                // Empty input passes this loop and returns true, which is why the caller also
                // tests for zero length.
                if (char.IsNumber(c) == false)
                    return false;
            }
            return true;
        }

        private string ForceNumeric(string input)
        {
            StringBuilder builder = new StringBuilder();

            char[] charArray = input.ToCharArray();
            for (int i = 0; i < charArray.Length; i++)
            {
                if (char.IsNumber(charArray[i]) == true)
                    builder.Append(charArray[i]);
            }

            // An empty result becomes "0", which is then parsed and clamped up to 100.
            if (builder.Length == 0)
                builder.Append('0');

            return builder.ToString();
        }

        void reduceResource_Released(Gadget source, float x, float y)
        {
            // Steps down by 100 but not below 100; e.g. 150 becomes 100.
            playerResources -= 100;
            playerResources = Math.Max(100, playerResources);
            amountResources.Text = playerResources.ToString();
            UpdateMessage();
        }

        void increaseResource_Released(Gadget source, float x, float y)
        {
            // Steps up by 100, capped at the player's mineral stock without checking for a
            // restricting reply; e.g. 950 with a stock of 1000 becomes 1000.
            playerResources += 100;
            playerResources = Math.Min(player.MineralStock, playerResources);
            amountResources.Text = playerResources.ToString();
            UpdateMessage();
        }

        void ignore_Released(Gadget source, float x, float y)
        {
            // The button acts only once the panel has fully slid in.
            if (state == State.Normal)
            {
                currentMessage.Ignore();
                // The head of the queue is the message on display; it is removed only after being
                // handled, and the next one is shown in its place. A direct contact is shown in
                // front of the queue: after it, the head, still unanswered, comes back.
                if (contactMessage != null && messages != null && messages.Count > 0)
                {
                    ShowMessage(messages.Peek());
                }
                else if (messages != null && messages.Count > 1)
                {
                    messages.Dequeue();
                    ShowMessage(messages.Peek());
                    currentMessage = messages.Peek();
                }
                else
                {
                    if (messages != null && messages.Count > 0)
                        messages.Dequeue();
                    contact.Enabled = false;
                    state = State.Hiding;
                    currentMessage = null;
                }

                contactMessage = null;
            }
        }

        void sendMessage_Released(Gadget source, float x, float y)
        {
            if (state == State.Normal)
            {
                // The offered amount is stored on the message before the selected reply runs; the
                // queue then advances as in ignore_Released.
                currentMessage.ResourcesInvolved = playerResources;
                if (responses.SelectedItem != null)
                    (responses.SelectedItem.Data as IContactResponse).Reply();

                if (contactMessage != null && messages != null && messages.Count > 0)
                {
                    ShowMessage(messages.Peek());
                }
                else if (messages != null && messages.Count > 1)
                {
                    messages.Dequeue();
                    ShowMessage(messages.Peek());
                    currentMessage = messages.Peek();
                }
                else
                {
                    if (messages != null && messages.Count > 0)
                        messages.Dequeue();
                    contact.Enabled = false;
                    state = State.Hiding;
                    currentMessage = null;
                }

                contactMessage = null;

            }
        }

        /// <summary>
        /// False while a direct contact is pending; SetContactMessage would replace it.
        /// </summary>
        public bool OkToContactPlayer
        {
            get
            {
                return (contactMessage == null);
            }
        }

        /// <summary>
        /// Eases the panel toward a point 15 pixels beyond its end position, so it arrives in
        /// finite time, then snaps once within a pixel; e.g. hiddenX 988, X 700 and a 0.05 s frame
        /// move X by (15+288)*0.1 = 30.3.
        /// </summary>
        public void Update(GameTime time)
        {
            // Position            
            if (state == State.Hiding)
                background.X += (15 + hiddenX - background.X) * (float)time.ElapsedTime * 2;
            else if (state == State.Showing)
                background.X -= (background.X - shownX + 15) * (float)time.ElapsedTime * 2;

            if (state == State.Hiding && background.X + 1 > hiddenX)
            {
                state = State.Hidden;
                background.X = hiddenX;

                // The race video keeps running until the panel is fully hidden.
                if (playingVideo == true)
                    modBattleVars.dxResources.StopPlayback();
                playingVideo = false;
            }
            else if (state == State.Showing && background.X - 1 < shownX)
            {
                state = State.Normal;
                background.X = shownX;
            }

            // The race image takes the current video frame on every update, whether or not the
            // panel is open.
            raceImage.SetDesign(modBattleVars.dxResources.VideoTexture);

            // With messages waiting and the panel closed, the tab switches between the pressed and
            // the normal look every half second; e.g. TotalTime 3.2 shows pressed and 3.7 shows
            // normal.
            if (((messages != null && messages.Count > 0) || currentMessage != null) && this.state == State.Hidden)
            {
                if ((time.TotalTime % 1) < 0.5)
                {
                    contact.SetState(GameUI.Gadget.DesignState.MouseDown);
                }
                else
                {
                    contact.SetState(GameUI.Gadget.DesignState.Normal);
                }
            }
        }

        public void InstaHide()
        {
            state = State.Hidden;
            // The panel is placed one pixel past hiddenX and set straight to Hidden, skipping the
            // slide.
            background.X = hiddenX + 1;

            if (playingVideo == true)
                modBattleVars.dxResources.StopPlayback();
            playingVideo = false;
        }

        private void UpdateMessage()
        {
            // Index i equals the number ShowMessage gave each reply, because both count only the
            // listed replies.
            for (int i = 0; i < responses.Items.Count; i++)
            {
                (responses.Items[i] as Label).Text = (responses.Items[i].Data as IContactResponse).GetReplyText(i, playerResources);
            }
        }

        void contact_Click(Gadget source, float x, float y)
        {
            OpenWindow();
        }

        /// <summary>
        /// Toggles the panel. When it opens with no current message, it shows the direct contact if
        /// there is one, otherwise the queue head, so the queue must then be non-empty; with a
        /// current message, its controls are still filled and only the video restarts.
        /// </summary>
        private void OpenWindow()
        {
            if (state == State.Hiding || state == State.Hidden)
            {
                if (currentMessage == null)
                {
                    if (contactMessage != null)
                    {
                        ShowMessage(contactMessage);
                    }
                    else
                    {
                        ShowMessage(messages.Peek());
                    }
                }
                else
                {
                    playingVideo = true;
                    modBattleVars.dxResources.PlayFile(@"Pictures\Video\" + currentMessage.Sender.RaceDescription.ImageDesingName + ".wmv", VideoOptions.Repeat);
                }
                state = State.Showing;
            }
            else if (state == State.Showing || state == State.Normal)
            {
                state = State.Hiding;
            }
        }

        private void ShowMessage(ContactMessage message)
        {
            // Every control is filled from message, which becomes current; the ignore and send
            // handlers act on currentMessage.
            currentMessage = message;

            playingVideo = true;
            modBattleVars.dxResources.PlayFile(@"Pictures\Video\" + message.Sender.RaceDescription.ImageDesingName + ".wmv", VideoOptions.Repeat);

            shield.SetDesign(modBattleVars.dxResources.GetPlayerShield(message.Sender));

            // A minor race tints the shield with a colour from the icon renderer's table, indexed
            // by SenderID minus 10; all other senders get white.
            if (message.Sender.Active == PlayerType.MinorRace)
            {
                Colour colour = NewStarmapStuff.Icons.IconRenderer.minorRaceColours[message.SenderID - 10];
                shield.Color = new GameUI.Color(colour.R, colour.G, colour.B);
            }
            else
            {
                shield.Color = new GameUI.Color(255, 255, 255);
            }

            CreateMessage(message.GetDialogText(message.ResourcesInvolved));
            intelName.Text = message.Sender.Name;
            intelRace.Text = message.Sender.RaceDescription.Name;
            intelAttitude.Text = message.GetAttitude();

            responses.ClearItems();
            responses.ItemsShowed = 0;
            responses.FontSize = 18;

            // When resources are involved, the offer starts at the requested amount capped at the
            // receiver's stock; otherwise it is the message's amount unchanged.
            if (message.ResourcesInvoled() == true)
            {
                resources.Visible = true;
                playerResources = Math.Min(message.Reciever.MineralStock, message.ResourcesInvolved);
            }
            else
            {
                resources.Visible = false;
                playerResources = message.ResourcesInvolved;
            }

            int num = 0;

            // Replies hidden for this amount are skipped, and num counts only the listed ones, so
            // reply numbers match list positions.
            foreach (IContactResponse response in message.Responses)
            {
                if (response.ShowReply(message.ResourcesInvolved) == false)
                    continue;

                Gadget gadget = responses.AddItem(response.GetReplyText(num, playerResources));
                gadget.Data = response;
                (gadget as Label).HAlign = Label.HAlignment.Left;
                num++;
            }

            // The message's default reply is preselected by reference comparison; if none matches,
            // nothing is selected and send only stores the amount.
            foreach (Gadget gadget in responses.Items)
            {
                if (gadget.Data == message.DefaultResponse())
                {
                    responses.SelectedItem = gadget;
                    break;
                }
            }

            if (resources.Visible == true)
            {
                amountResources.Text = playerResources.ToString();
            }
        }

        private void CreateMessage(string message)
        {
            dialogueListBox.ClearItems();

            // The dialogue becomes a single word-wrapped label that sizes its height to the text
            // and replaces any earlier dialogue.
            Label messageLabel = new Label(gui, "tahoma", 18, message, 0, 0);
            messageLabel.WordWrap = true;
            messageLabel.Width = 80;
            messageLabel.AdjustHeightToTextHeight = true;
            messageLabel.Text = message;

            dialogueListBox.AddItem(messageLabel);
        }

        public void SetContactMessage(ContactMessage message)
        {
            // The panel hides at once; clearing currentMessage then makes the simulated tab click
            // show this contact and start the slide in.
            InstaHide();

            contactMessage = message;
            currentMessage = null;
            contact.Enabled = true;
            contact_Click(null, 0, 0);
        }

        public void SetDiplomaticMessages(Queue<ContactMessage> messages)
        {
            // Replaces the queue and drops any pending contact; a non-empty queue opens on its
            // head, while an empty one disables the tab and slides the panel out.
            this.messages = messages;

            contactMessage = null;
            currentMessage = null;
            if (messages.Count > 0)
            {
                contact.Enabled = true;

                OpenWindow();
            }
            else
            {
                contact.Enabled = false;
                state = State.Hiding;
            }
        }

        public override string GadgetAdressPrefix
        {
            get { return "Contact"; }
        }

        private void ReadControls()
        {
            // Fields are bound by name to controls loaded from contact.xml; a control of a
            // different type makes the cast throw.
            background = (Image)controls["Background"];
            contact = (Button)controls["Contact"];
            raceImage = (Image)controls["RaceImage"];
            shield = (Image)controls["Shield"];
            responses = (ListBox)controls["Responses"];
            ignore = (Button)controls["Ignore"];
            sendMessage = (Button)controls["SendMessage"];

            frameIntel = (Frame)controls["FrameIntel"];
            intel = (Label)controls["Intel"];
            intelHName = (Label)controls["intelHName"];
            intelName = (Label)controls["intelName"];
            intelHRace = (Label)controls["intelHRace"];
            intelRace = (Label)controls["intelRace"];
            intelHAttitude = (Label)controls["intelHAttitude"];
            intelAttitude = (Label)controls["intelAttitude"];

            resources = (Image)controls["Resources"];
            increaseResource = (Button)controls["increaseResource"];
            reduceResource = (Button)controls["reduceResource"];
            amountResources = (TextBox)controls["amountResources"];

            dialogueListBox = (ListBox)controls["dialogueListbox"];
        }
    }
}
