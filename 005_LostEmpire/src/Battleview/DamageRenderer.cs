/*
 * Shows floating damage numbers as GUI labels anchored at 3D positions. AddDamage creates a label
 * only while Enabled is set; each Update projects every label's world position to screen space,
 * lifts it and fades it as it ages, and removes it once its lifetime has passed.
 * LoadGraphicsContent must supply the device before Update, since projection uses its viewport.
 */
using System.Collections.Generic;
using GameUI;
using System.Drawing.Text;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;

namespace LostEmpire.Battleview
{
    class DamageRenderer
    {
        private class DamageText
        {
            private float age;
            private float lifeTime;
            private Label label;
            private Vector3 position;

            public DamageText(Gui gui, Vector3 position, float lifeTime, string text)
            {
                this.position = position;
                age = 0;
                this.lifeTime = lifeTime;
                label = new Label(gui, "arial", 30, text, 0, 0);
                // Zero size with centred alignment places the text centred on the label's X and Y
                // point.
                label.Width = 0;
                label.Height = 0;
                label.HAlign = Label.HAlignment.Center;
                label.VAlign = Label.VAlignment.Center;
            }

            public float Age
            {
                get { return age; }
                set { age = value; }
            }

            public float LifeTime
            {
                get { return lifeTime; }
                set { lifeTime = value; }
            }

            public Label Label
            {
                get { return label; }
                set { label = value; }
            }

            public Vector3 Position
            {
                get { return position; }
                set { position = value; }
            }
        }

        private Gui gui;
        private List<DamageText> damageTexts;
        private List<DamageText> textToDelete;
        private Device device;
        private bool enabled;

        public Gui Gui
        {
            get { return gui; }
            set { gui = value; }
        }

        public DamageRenderer(Gui gui)
        {
            this.gui = gui;
            damageTexts = new List<DamageText>();
            textToDelete = new List<DamageText>();
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public void Update(Pollux.MDXEngine.GameTime gameTime, ICamera camera)
        {
            textToDelete.Clear();
            float percent;
            Vector3 projectedPos;

            // Each label uses its age from before this frame's increment.
            foreach (DamageText text in damageTexts)
            {
                // With the 1.3 second lifetime from AddDamage, age 0.65 gives percent 0.5: the
                // label rises 50 units and is at half opacity.
                percent = text.Age/text.LifeTime;
                projectedPos = Vector3.Project(text.Position, device.Viewport, camera.Projection, camera.View, Matrix.Identity);
                // Projection gives device pixels, and the GUI input scales convert them to GUI
                // coordinates.
                text.Label.X = projectedPos.X*gui.InputScales[0];
                text.Label.Y = projectedPos.Y*gui.InputScales[1] - percent*100;
                text.Label.Opacity = 1.0f - percent;
                text.Age += gameTime.ElapsedTime;

                // Disabling hides labels that already exist but still lets them age out.
                text.Label.Visible = enabled;

                if (text.Age > text.LifeTime)
                {
                    textToDelete.Add(text);
                }
            }

            // Removal is deferred to this loop because removing from damageTexts inside its own
            // foreach would throw.
            foreach (DamageText text in textToDelete)
            {
                text.Label.Remove();
                damageTexts.Remove(text);
            }
        }

        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            this.device = device;
        }

        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            if (unloadAllContent)
            {
                // Labels must be removed from the GUI as well as from the list, or they would stay
                // on screen.
                foreach (DamageText text in damageTexts)
                {
                    text.Label.Remove();
                }
                damageTexts.Clear();
            }
        }

        public void AddDamage(Vector3 position, string text)
        {
            if (enabled)
            {
                damageTexts.Add(new DamageText(gui, position, 1.3f, text));
            }
        }
    }
}
