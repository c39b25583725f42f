/*
 * Builds a GenerationParameters from the window's numeric inputs and the player-type grid, then
 * raises Generate with it; whoever handles that event can call ShowResult to put a bitmap and text
 * on the form. The constructor fills one grid row per GenerationPlayerTypes value, and the click
 * handler reads each row back by cell index. Cell order must therefore match the grid's column
 * order: type, players, centered, circle radius, distance from center, random distance, minimum
 * player distance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Oblato.GalaxyGeneration
{
    /// <summary>
    /// The generator window: its inputs make the GenerationParameters, the Generate button hands
    /// them to Program, and ShowResult shows the galaxy picture and the text that comes back.
    /// </summary>
    public partial class Form1 : Form
    {
        public delegate void GenerateEvent(GenerationParameters parameters);

        public event GenerateEvent Generate;

        public Form1()
        {
            InitializeComponent();

            // One row per player type, in GenerationPlayerTypes order: the generator reads
            // playerParameters[(int)OwnerType].
            foreach (GenerationPlayerTypes type in Enum.GetValues(typeof(GenerationPlayerTypes)))
            {
                // Player and Immortal get their own counts and radii; every other type gets one
                // player, a 2000 radius and a 1000 minimum distance.
                switch (type)
                {
                    case GenerationPlayerTypes.Player:
                        this.players.Rows.Add(type, 4u, false, 3000f, 0f, 300f, 1500f);
                        break;
                    case GenerationPlayerTypes.Immortal:
                        this.players.Rows.Add(type, 2u, false, 4000f, 0f, 300f, 1500f);
                        break;
                    default:
                        this.players.Rows.Add(type, 1u, false, 2000f, 0f, 300f, 1000f);
                        break;
                }
            }
        }

        public void ShowResult(Bitmap image, string text)
        {
            this.galaxyPicture.Image = image;
            this.resultText.Text = text;
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // Rows.Count equals the rows added in the constructor, since the grid doesn't let
            // users add or delete rows.
            PlayerPositioningParameters[] playerPositioning = new PlayerPositioningParameters[this.players.Rows.Count];
            for (int i = 0; i < playerPositioning.Length; i++)
            {
                DataGridViewCellCollection cells = this.players.Rows[i].Cells;
                PlayerPositioningParameters pp = new PlayerPositioningParameters();
                // The direct cast works because cell 0 holds the enum value stored by the
                // constructor, and that column is read-only.
                pp.playerType = (GenerationPlayerTypes)cells[0].Value;
                pp.numberOfPlayers = Convert.ToUInt32(cells[1].Value);
                pp.playerCentered = Convert.ToBoolean(cells[2].Value);
                pp.playerCircleRadius = Convert.ToSingle(cells[3].Value);
                pp.playerDistanceFromCenter = Convert.ToSingle(cells[4].Value);
                pp.playerRandomDistance = Convert.ToSingle(cells[5].Value);
                pp.minimumPlayerDistance = Convert.ToSingle(cells[6].Value);
                playerPositioning[i] = pp;
            }

            // Arguments are positional: height comes before width, and distance narrowing before
            // density narrowing. Any reordering must follow the GenerationParameters constructor.
            GenerationParameters parameters = new GenerationParameters((uint)this.height.Value, (uint)this.width.Value,
                (uint)this.numberOfSpirals.Value, (float)this.spiralA.Value, (float)this.spiralB.Value, (float)this.shift.Value,
                (float)this.distanceNarrowing.Value, (float)this.densityNarrowing.Value, (float)this.spiralRotation.Value,
                (uint)this.numberOfSystems.Value, (float)this.fractionInCenter.Value, (float)this.minimumSystemDistance.Value,
                (float)this.randomSystemDistance.Value, playerPositioning, (float)this.attractionMaxDistance.Value,
                (float)this.attractionAmountAtZeroDistance.Value, new GalaxyDescription(), this.bitmapFile.Text,
                (uint)this.bitmapWidth.Value, (uint)this.bitmapHeight.Value);

            // With no subscriber, the built parameters are dropped and nothing is generated.
            if (Generate != null)
            {
                Generate(parameters);
            }
        }
    }
}
