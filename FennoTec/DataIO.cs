/*
 * Reads and writes whole text files line by line in the system's default ANSI encoding, with a
 * flag choosing between showing a message box and rethrowing on failure.
 */
using System;
using System.IO;
using System.Collections.Specialized;

namespace FennoTec
{
	public class DataIO
	{
		public static StringCollection LoadFileText(string path, bool showerror)
		{
			StreamReader sr = null;
			StringCollection retSC = new StringCollection();

			try
			{
				sr = new StreamReader(path, System.Text.Encoding.Default);

				string line = sr.ReadLine();
				while(line != null)
				{
					retSC.Add(line);
					line = sr.ReadLine();
				}
			}
			catch (Exception ex)
			{
				// With showerror true the error is swallowed after the box, and the lines read
				// before the failure are returned, possibly none.
				if(showerror)
				{
					System.Windows.Forms.MessageBox.Show(
						"Die Datei "+path+" konnte nicht oder nicht vollständig gelesen werden.\n\n"+
						ex.Message, "Fehler beim Lesen",
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error);
				}
				else
				{
					throw ex;
				}
			}
			finally
			{
				if(sr != null)
					sr.Close();
			}
			return retSC;
		}

		public static StringCollection SaveFileText(string path, StringCollection text, 
			bool showerror)
		{
			StreamWriter sw = null;

			try
			{
				// false means overwrite: afterwards the file holds exactly the lines of text.
				sw = new StreamWriter(path, false, System.Text.Encoding.Default);

				foreach(string line in text)
				{
					sw.WriteLine(line);
				}
			}
			catch (Exception ex)
			{
				if(showerror)
				{
					System.Windows.Forms.MessageBox.Show(
						"Die Datei "+path+" konnte nicht gespeichert werden.\n\n"+ex.Message,
						"Fehler beim Speichern",
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error);
				}
				else
				{
					throw ex;
				}
			}
			finally
			{
				if(sw != null)
					sw.Close();
			}
			// Returns the same collection it was given, not a reloaded copy.
			return text;

		}
	}
}
