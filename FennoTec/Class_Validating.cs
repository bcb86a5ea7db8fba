/*
 * Checks, before licensing, whether the current user can write what licensing needs: PruefeRechte
 * probes two files in the license info directory and then a registry key under HKEY_CURRENT_USER,
 * rethrowing any failure as a plain Exception that carries a German user message and the original
 * as inner exception. PruefeRechteMsg wraps that probe, shows the composed message in a box titled
 * by its argument and turns the outcome into a bool. The registry probe only runs once both file
 * probes have passed.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace FennoTec
{
	public class Class_Validating
	{
		public Class_Validating()
		{
		}

		/// <summary>
		/// Prüft, ob die Rechte für das Arbeiten mit der Benutzerverwaltung auf diesem Computer ausreichend sind.
		/// </summary>
		/// <param name="msg">Die Überschrift für die eventuell ausgegebene Fehlermeldungsbox</param>
		/// <returns>true, wenn die Rechte ok sind, sonst false.</returns>
		public static bool PruefeRechteMsg(string msg)
		{
			// ein paar Probezugriffe machen, um zu testen, ob der Benutzer alle nötigen Rechte hat.
			try
			{
				// Any exception arriving here carries the message composed by PruefeRechte, and
				// that text is what the user sees.
				PruefeRechte();
			}
			catch(Exception ex) 
			{ 
				System.Windows.Forms.MessageBox.Show(
					ex.Message, msg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand
					);
				return false;
			}
			return true;
		}


		/// <summary>
		/// Prüft, ob die Rechte für das Arbeiten mit der Benutzerverwaltung auf diesem Computer ausreichend sind.
		/// </summary>
		public static void PruefeRechte()
		{
			string mess = "";
			FileInfo file = null;
			FileStream stream = null;
			RegistryKey key;

			try
			{
				// FileInfo.OpenWrite opens with OpenOrCreate, so the probe creates the file empty
				// when it is missing and leaves the content of an existing file untouched.
				file = new FileInfo( Path.Combine(UZV_Environment.LicenceInfoDir, "DS_Uzv.lic") );
				stream = file.OpenWrite();
				stream.Close();

				file = new FileInfo( Path.Combine(UZV_Environment.LicenceInfoDir, UZV_Environment.UninstallInfoFile) );
				stream = file.OpenWrite();
				stream.Close();
			}
			catch(UnauthorizedAccessException ex1)
			{
				mess= "Sie haben keine Schreibrechte für die benötigten Dateien.\n" +
					"Vermutlich sind Sie nicht als Administrator angemeldet.\n";
				mess += "Bitte melden Sie sich als Administrator an und versuchen Sie es dann erneut.";
				string log = mess + "\nZurückgegebene Fehlermeldung:\n";
				log += ex1.GetType().ToString() + "\n";
				// file holds whichever of the two FileInfo objects was assigned last, so this
				// names the file whose open failed.
				log += "Betroffene Datei: "+file.FullName+"\n";
				log += ex1.Message + "\n";
				if(ex1.InnerException != null)
				{
					log += "InnerException:\n";
					log += ex1.InnerException.GetType().ToString() + "\n";
					log += ex1.InnerException.Message;
				}
				UZV_Log.Log(log);
				// Only the short user text goes into the new exception; the longer text with
				// exception type and file name goes to the log alone.
				Exception ex2 = new Exception(mess,ex1);
				if(stream != null)
					stream.Close();

				throw ex2;
			}
			catch(Exception ex1)
			{
				mess= "Es gibt einen Fehler beim Zugriff auf benötigte Dateien.\n" +
					"Zurückgegebene Fehlermeldung:\n";
				mess += ex1.GetType().ToString() + "\n";
				mess += "Betroffene Datei: "+file.FullName+"\n";
				mess += ex1.Message + "\n";

				mess += "Bitte melden Sie sich als Administrator an und versuchen Sie es dann erneut.\n";
				mess += "Besteht die Fehlermeldung weiterhin, setzen Sie sich bitte unter Angabe der angezeigten Fehlermeldung mit dem Support in Vrbindung.";

				UZV_Log.Log(mess);

				Exception ex2 = new Exception(mess,ex1);
				if(stream != null)
					stream.Close();

				throw ex2;
			}

			try
			{
				// CreateSubKey opens the key if it exists and creates it otherwise; writing and
				// then deleting a throwaway value proves write access without leaving the value
				// behind.
				key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(UZV_Environment.RegSubKey + "Uninstall");
				if(key != null)
				{
					key.SetValue("test","ja");
					// Passing false keeps DeleteValue from throwing if the value is already gone.
					key.DeleteValue("test", false);
				}
			}
			catch(System.Security.SecurityException ex1)
			{
				mess= "Sie haben keine Schreibrechte für die Registierungsdatenbank.\n" +
					"Vermutlich sind Sie nicht als Administrator angemeldet.\n";
				mess += "Bitte melden Sie sich als Administrator an und versuchen Sie es dann erneut.";
				Exception ex2 = new Exception(mess,ex1);
				throw ex2;
			}
			catch(UnauthorizedAccessException ex1)
			{
				mess= "Sie haben keine Schreibrechte für die Registierungsdatenbank.\n" +
					"Vermutlich sind Sie nicht als Administrator angemeldet.\n";
				mess += "Bitte melden Sie sich als Administrator an und versuchen Sie es dann erneut.";
				Exception ex2 = new Exception(mess,ex1);
				throw ex2;
			}
			catch(Exception ex1)
			{
				mess= "Es gibt einen Fehler in der Registierungsdatenbank.\n" +
					"Zurückgegebene Fehlermeldung:\n";
				mess += ex1.GetType().ToString() + "\n";
				mess += ex1.Message + "\n";

				mess += "Bitte melden Sie sich als Administrator an und versuchen Sie es dann erneut.\n";
				mess += "Besteht die Fehlermeldung weiterhin, setzen Sie sich bitte unter Angabe der angezeigten Fehlermeldung mit dem Support in Vrbindung.";

				UZV_Log.Log(mess);

				Exception ex2 = new Exception(mess,ex1);
				throw ex2;
			}
		}
	}
}
