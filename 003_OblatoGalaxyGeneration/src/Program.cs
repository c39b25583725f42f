/*
 * Opens a form whose Generate requests are timed and passed to one shared galaxy generator, and
 * each result is shown as a bitmap with the elapsed seconds and the system count.
 */
using System;
using System.Windows.Forms;

namespace Oblato.GalaxyGeneration
{
    static class Program
    {
        private static Form1 form1;
        private static GalaxyGenerator generator;

        private static void form1_Generate(GenerationParameters parameters)
        {
            var start = DateTime.Now;
            Galaxy result = generator.Generate(parameters, true);
            // The interval spans only the Generate call, so the time spent on ToBitmap and
            // ShowResult is not counted.
            var second = DateTime.Now - start;
            double seconds = second.TotalSeconds;
            string debug = "seconds: " + seconds + "\n";
            string s = debug + "numberOfSystems: " + result.systems.Count + "\n";
            form1.ShowResult(result.ToBitmap(), s);
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            form1 = new Form1();
            generator = new GalaxyGenerator();
            // This is wired before Application.Run because Run blocks until the form closes.
            form1.Generate += form1_Generate;
            Application.Run(form1);
        }
    }
}
