using System;
using System.IO;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using global::ParticleSystem;
using PSystem = global::ParticleSystem.ParticleSystem;

namespace Tests.ParticleSystem
{
    // Makes what the particle system reads: blank images and templates in a folder of their own,
    // and a stand-in device for the graphics loads.
    internal static class Particles
    {
        // One folder for this run's files, removed when the tests' app domain unloads.
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "particle-tests", Guid.NewGuid().ToString("N"));

        static Particles()
        {
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => { try { Directory.Delete(Root, true); } catch (IOException) { } };
        }

        public static string Folder()
        {
            string folder = Path.Combine(Root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string Image(string folder, string name, int width, int height)
        {
            string file = Path.Combine(folder, name + ".png");
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height))
                bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            return file;
        }

        public static string File(string folder, string name, string text)
        {
            string file = Path.Combine(folder, name);
            System.IO.File.WriteAllText(file, text);
            return file;
        }

        // The images the tests' templates name: "fire" one 8x8 cell, "anim" four 8x8 cells.
        public static PSystem WithImages()
        {
            string folder = Folder();
            PSystem system = new PSystem();
            system.AddImage("fire", Image(folder, "fire", 8, 8));
            system.AddImage("anim", Image(folder, "anim", 32, 8), 8, 8, 0, 4);
            return system;
        }

        public static ParticleTemplate Template(params ParticleEffect[] effects)
        {
            ParticleTemplate template = new ParticleTemplate();
            foreach (ParticleEffect effect in effects)
                template.AddEffect(effect);
            return template;
        }

        public static Device Device()
        {
            PresentParameters parameters = new PresentParameters();
            parameters.Windowed = true;
            parameters.BackBufferWidth = 64;
            parameters.BackBufferHeight = 64;
            return new Device(0, DeviceType.Hardware, null, CreateFlags.HardwareVertexProcessing, parameters);
        }
    }
}
