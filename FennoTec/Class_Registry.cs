/*
 * Records uninstall information: WriteUninstallInfo reads the existing uninstall info file, keeps
 * only its lines that start with '#', appends key=value lines for user, license number, code and
 * activation type, and writes the file back. Read and write failures are each shown and logged on
 * their own, so a failed read still lets the write go ahead.
 */
using System;

namespace FennoTec
{
	public class Class_Registry
	{
		public Class_Registry()
		{
		}

		/// <summary>
		/// Maps the stored text form back to an activation type; any string other than the three
		/// known ones, including "keine", yields Keine, so "keine" round-trips through
		/// AktivierungsartStr.
		/// </summary>
		private static Aktivierungsarten Aktivierungsart(string artstr)
		{
			Aktivierungsarten retval = Aktivierungsarten.Keine;
			switch(artstr)
			{
				case "online":
					retval = Aktivierungsarten.AktOnline;
					break;
				case "lokal":
					retval = Aktivierungsarten.AktLokal;
					break;
				case "lizenz":
					retval = Aktivierungsarten.Lizenzierung;
					break;
			}
			return retval;
		}	
		
		/// <summary>
		/// Inverse of Aktivierungsart; Keine and any value not listed here, such as Keine_Rechte,
		/// become "keine".
		/// </summary>
		private static string AktivierungsartStr(Aktivierungsarten art)
		{
			string retval = "keine";
			switch(art)
			{
				case Aktivierungsarten.AktOnline:
					retval = "online";
					break;
				case Aktivierungsarten.AktLokal:
					retval = "lokal";
					break;
				case Aktivierungsarten.Lizenzierung:
					retval = "lizenz";
					break;
			}
			return retval;
		}

		public static void WriteUninstallInfo(string name, string licnummer, 
			string installKey, Aktivierungsarten aktart)
		{
			string dir = UZV_Environment.LicenceInfoDir;
			string file = UZV_Environment.UninstallInfoFile;
			string path = System.IO.Path.Combine(dir, file);
			// Activation code written to the file: 1 for online, 2 for local, 3 for everything
			// else, so Lizenzierung and Keine both end up as 3.
			int iAkt = 3;

			System.Collections.Specialized.StringCollection conc = 
				new System.Collections.Specialized.StringCollection();
			try
			{
				// If loading throws, conc stays the empty collection created above, and the write
				// below replaces the file with only the new lines.
				conc = DataIO.LoadFileText(path, false);
				// nur Infozeilen in die Collection einlesen
				for(int cou=conc.Count-1; cou>=0; cou--)
				{
					if(conc[cou].IndexOf('#',0) != 0)
						conc.RemoveAt(cou);
				}

			}
			catch(Exception ex)
			{
				SelneLin.Messages.ShowAndLogMsg(UZV_Environment.GetErrorMsgCaption(3),
					"Fehler beim Lesen der Datei mit den Deinstallationsinformationen.",
					UZV_Environment.ErrorMsgLogHint, ex,
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
			try
			{
				if(name != "")
					conc.Add("Nutzer="+name);
				if(licnummer != "")
					conc.Add("Lizenznummer="+licnummer);
				if(installKey != "")
					conc.Add("Code="+installKey);

				switch (aktart)
				{
					case Aktivierungsarten.AktOnline:
						iAkt = 1;
						break;
					case Aktivierungsarten.AktLokal:
						iAkt = 2;
						break;
					default:
						iAkt = 3;
						break;
				}
				conc.Add("Aktivierung="+iAkt);


				DataIO.SaveFileText(path, conc, false);
			}
			catch(Exception ex)
			{
				SelneLin.Messages.ShowAndLogMsg(UZV_Environment.GetErrorMsgCaption(3),
					"Fehler beim Schreiben der Datei mit den Deinstallationsinformationen.",
					UZV_Environment.ErrorMsgLogHint, ex,
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}
	}
}
