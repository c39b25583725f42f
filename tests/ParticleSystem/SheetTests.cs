/*
 * Adds two images of known sizes and checks their cells in pixels first, then after the graphics
 * load as fractions of the packed sheet. The same fractions are checked again after an unload and
 * a second full load.
 */
using System.Linq;
using global::ParticleSystem;
using Xunit;
using PSystem = global::ParticleSystem.ParticleSystem;

namespace Tests.ParticleSystem
{
    public class SheetTests
    {
        /// <summary>
        /// This is the width of the packed sheet; both axes of every cell are divided by it, so the
        /// tests expect a square sheet.
        /// </summary>
        const float Sheet = 2048;

        // "fire" is one 64x32 cell; "anim" holds cells 1 to 5 of a 256x128 sheet of 64x64 cells.
        static PSystem TwoImages()
        {
            string folder = Particles.Folder();
            PSystem system = new PSystem();
            system.AddImage("fire", Particles.Image(folder, "fire", 64, 32));
            // These are cells 1 to 5 of a 4 by 2 grid: three on the top row starting at x 64, then
            // two on the second row starting at x 0.
            system.AddImage("anim", Particles.Image(folder, "anim", 256, 128), 64, 64, 1, 5);
            return system;
        }

        static float[] Cell(ParticleImage.ImageCell cell)
        {
            return new[] { cell.X, cell.Y, cell.Width, cell.Height };
        }

        static void AssertPacked(PSystem system)
        {
            Assert.Equal(new[] { 0, 0, 64 / Sheet, 32 / Sheet }, Cell(system.Images["fire"].Cells[0]));
            ParticleImage.ImageCell[] anim = system.Images["anim"].Cells;
            // The packed anim cells are compared after sorting by X, so only their places matter
            // and not their order; they sit on the top row right after fire's 64 pixels.
            Assert.Equal(new[] { 64 / Sheet, 128 / Sheet, 192 / Sheet, 256 / Sheet, 320 / Sheet }, anim.Select(c => c.X).OrderBy(x => x));
            Assert.All(anim, c => Assert.Equal(new[] { 0, 64 / Sheet, 64 / Sheet }, new[] { c.Y, c.Width, c.Height }));
        }

        // Job: AddImage and the graphics load pack images into the sheet with their cells.
        [Fact]
        public void AddImageAndLoad_PackTheCellsIntoTheSheet()
        {
            PSystem system = TwoImages();

            Assert.Equal(new[] { "fire", "anim" }, system.ImageKeys);
            Assert.Equal(new[] { 0f, 0, 64, 32 }, Cell(system.Images["fire"].Cells[0]));
            Assert.Equal(new[] { new[] { 64f, 0, 64, 64 }, new[] { 128f, 0, 64, 64 }, new[] { 192f, 0, 64, 64 }, new[] { 0f, 64, 64, 64 }, new[] { 64f, 64, 64, 64 } },
                system.Images["anim"].Cells.Select(Cell));

            system.LoadGraphicsContent(Particles.Device(), true);

            Assert.Equal(2048, system.Texture.GetLevelDescription(0).Width);
            AssertPacked(system);
        }

        // A second full load (the device made again) packs the same sheet.
        [Fact]
        public void SecondFullLoad_KeepsTheCells()
        {
            PSystem system = TwoImages();
            system.LoadGraphicsContent(Particles.Device(), true);
            system.UnloadGraphicsContent(true);

            // The second load must pack from the same pixel cells rather than scale the already
            // scaled ones again.
            system.LoadGraphicsContent(Particles.Device(), true);

            AssertPacked(system);
        }
    }
}
