using System;
using System.IO;
namespace LostEmpire
{
	/// <summary>
	/// Kümmert sich um das Logging, also das Erstellen von Einträgen in der Log-Datei
	/// </summary>
	class LogSystem
	{
		/// <summary>
		/// Der StreamWriter, den der LogSystem zum Reinschreiben benutzt
		/// </summary>
		private StreamWriter writer;
		/// <summary>
		/// Erstellt ein neues LogSystem-Objekt und schreibt in das Logbuch, dass eine neue Sitzung
		/// gestartet wurde
		/// </summary>
		/// <param name="file">Name/Pfad der Logdatei</param>
		public LogSystem(string file)
		{
			// Each session starts a fresh log; if deleting fails, the new session is appended to
			// the old file.
			if(File.Exists(file))
			{
				try
				{
					File.Delete(file);
				}
				catch{ }
			}
			try
			{
				this.writer = new StreamWriter(file,true);
				// Flushes every line so the log is complete even if the game stops abruptly.
				this.writer.AutoFlush = true;
				this.writer.WriteLine("Log opened: " + DateTime.Now.ToString());

				// Registered only when the file opened, so log requests are ignored otherwise.
				GameEventsManager.Instance.RegisterNoReset(GameEvents.request_writeMainLog, new GameEvent(this.gameEventsManager_Event));
			}
			catch(System.IO.IOException)
			{
				//don't log if the log file cannot be appended, because this would result in an infinite loop
			}
		}
		~LogSystem()
		{
			try
			{
				this.writer.Close();
			}
			catch{}
		}
		private void gameEventsManager_Event(GameEvents eventRaised, object optionalData)
		{
			if(eventRaised != GameEvents.request_writeMainLog)
				return;
			
			//else
			if(optionalData is string)
				this.Write((optionalData as string));
		}
		/// <summary>
		/// Schreibt einen neuen Eintrag in die Logdatei
		/// </summary>
		/// <param name="text">Der Text, der eingetragen werden soll</param>
		public void Write(string text)
		{
			// Null when the file could not be opened; logging then does nothing.
			if(this.writer == null)
				return;
			this.writer.WriteLine(text);
		}
	}

}
