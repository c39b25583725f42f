/*
 * Runs a Windows Forms window whose Generate event triggers galaxy generation; the handler times
 * the generator call and passes the form a bitmap plus a text summary.
 */
using System;
using System.Windows.Forms;

namespace Oblato.GalaxyGeneration
{
	static class Program
	{
		private static Form1 form1;
		private static GalaxyGenerator generator;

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

			// Subscribe before Application.Run, which blocks until the form closes.
			form1.Generate += new Form1.GenerateEvent(form1_Generate);

			Application.Run(form1);
		}

		private static void form1_Generate(GenerationParameters parameters)
		{
			// The timing covers only the Generate call, not the later bitmap rendering.
			DateTime start = DateTime.Now;
			Galaxy galaxy = generator.Generate(parameters, true);
			DateTime finish = DateTime.Now;
			double seconds = (finish - start).TotalSeconds;
			
			string result = "seconds: " + seconds + "\n";
			result += "numberOfSystems: " + galaxy.systems.Count + "\n";

			form1.ShowResult(galaxy.ToBitmap(), result);
		}
	}
}
