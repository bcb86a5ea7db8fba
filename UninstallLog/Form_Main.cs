/*
 * Records an uninstall through a one-shot timer tick. The tick checks that the first command-line
 * argument is the exact permit string, deletes a license file under the common application data
 * folder, then reads key=value lines from an info file in that same folder. For activation level 1
 * or 2 it derives a numeric code from the license number and installation code, writes a text
 * report beside the executable (or at the root of drive C if that fails) and opens it; any other
 * level writes nothing. Errors appear in message boxes, and the form closes itself at the end.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace UninstallLog
{
	/// <summary>
	/// Diese Klasse erstellt ein Deinstallations-Protokoll für EasyTime.
	/// </summary>
	public class Form_Main : System.Windows.Forms.Form
	{
		/// <summary>
		/// Fires once: the Load handler starts it and its tick handler stops it before doing any
		/// work, so the work begins about one second after Load.
		/// </summary>
		private System.Windows.Forms.Timer TimerStart;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The tick handler inspects only the first element, and a null or empty array counts as an
		/// empty string.
		/// </summary>
		private String[] pArgs;

		/// <summary>
		/// Konstruktor der Klasse.
		/// </summary>
		public Form_Main(String[] args)
		{
			InitializeComponent();
			pArgs = args;
		}

		/// <summary>
		/// Clean up resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Initialisierung des Forms
		/// <summary>
		/// Initialisierung der Windows-Komponenten.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.TimerStart = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();

			this.TimerStart.Interval = 1000;
			this.TimerStart.Tick += new System.EventHandler(this.TimerStart_Tick);

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(376, 149);
			this.Name = "Form_Main";
			this.Text = "Lizenzrückgabe";
			this.Load += new System.EventHandler(this.Form_Main_Load);
			this.ResumeLayout(false);
		}
		#endregion

		#region Programm-Startpunkt
		/// <summary>
		/// Programm-Startpunkt.
		/// </summary>
		[STAThread]
		private static void Main(String[] args)
		{
			// Runs the message loop until the tick handler closes the form, either after a
			// rejected argument or at the end of its work.
			System.Windows.Forms.Application.Run(new Form_Main(args));
		}
		#endregion

		#region Start des Timers
		/// <summary>
		/// Ereignisbehandlung für den Load-Event des Forms.
		/// </summary>
		private void Form_Main_Load(object sender, System.EventArgs e)
		{
			TimerStart.Enabled = true;
			TimerStart.Start();
		}
		#endregion

		#region Bearbeitung der wesentlichen Programmfunktionen
		/// <summary>
		/// Behandlung der wesentlichen Programmfunktionen.
		/// </summary>
		private void TimerStart_Tick(object sender, System.EventArgs e)
		{
			System.IO.StreamReader DatenLesen = null;
			System.IO.StreamWriter Deinstallationslog = null;

			// Stopping first keeps the handler from firing again every 1000 ms while a message box
			// is open, since modal boxes still pump timer messages.
			TimerStart.Stop();

			// ist dieses Programm darf nur während der Deinstallation aufgerufen werden
			String strPara;
			if ((pArgs != null) && (pArgs.Length > 0))
			{
				strPara = pArgs[0];
			}
			else
			{
				// Parameter leer
				strPara = "";
			}
			// The comparison is exact and case-sensitive; any other first argument, including
			// none, shows the stop message and closes the form before any file is touched.
			if (strPara != "Deinstallation_Erlaubt")
			{
				System.Windows.Forms.MessageBox.Show("Programm UninstallLog.exe kann nur innerhalb des Deinstallationsprozesses ausgeführt werden.", "Programm nicht ausführbar.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
				this.Close();
				return;
			}

			// alte Lizenzdatei löschen
			string LicenceFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
			// The second segment holds an embedded backslash, so the path goes two folder levels
			// below the common data folder; this deletion lies outside the try block below, so an
			// exception from it is not shown by that block's message box.
			LicenceFile = System.IO.Path.Combine(LicenceFile, "EasyTime\\Unterrichtsverteilung 5.0");
			LicenceFile = System.IO.Path.Combine(LicenceFile, "DS_Uzv.lic");
			FileInfo LicFileInfo = new FileInfo(LicenceFile);
			if (LicFileInfo.Exists)
			{
				LicFileInfo.Delete();
			}

			try
			{
				// die Deinstallationsinformationen wurden zu Beginn der Deinstallation in folgende Datei gespeichert:
				String strPfad = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\EasyTime\\Unterrichtsverteilung 5.0\\Uninstall.info";
				// ist diese Datei nicht vorhanden -> Fehlermeldung ausagaben und Programm beenden
				if (System.IO.File.Exists(strPfad) == false)
				{
					// The outer catch shows this message; by then the license file is already gone
					// and no report is written.
					throw new System.IO.FileNotFoundException("Die Datei '" + strPfad + "' mit den Deinstallations-Informationen ist nicht vorhanden. Es kann daher kein Deinstallationsprotokoll erstellt werden.", strPfad);
				}

				// Lese-Liste für die Daten
				System.Collections.Specialized.StringCollection Daten = new System.Collections.Specialized.StringCollection();
				// Leere Daten-Stringliste
				try
				{
					// Datei öffnen ...
					DatenLesen = new StreamReader(strPfad, Encoding.Default);

					String LineRead = DatenLesen.ReadLine();
					while (LineRead != null)
					{
						// Kommentare der Datei werden nicht in die Datenliste eingetragen
						if (LineRead.IndexOf('#', 0) != 0)
						{
							Daten.Add(LineRead);
						}
						LineRead = DatenLesen.ReadLine();
					}
				}
				catch
                {
					// The error is shown but not rethrown, so parsing continues with the lines
					// collected before the failure.
					System.Windows.Forms.MessageBox.Show("Die Datei '" + strPfad + "'\n mit den Deinstallations-Informationen konnte nicht oder nicht vollständig gelesen werden.\nEs kann daher sein, dass das Deinstallationsprotokoll falsch oder fehlerhaft ist.", "Fehler beim Erstellen des Deinstallations-Protokolls.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
				finally
				{
					// ... und Datei in jedem Falle wieder schliessen
					if (DatenLesen != null) 
					{
						DatenLesen.Close();
					}
				}

				// Standard-Texte: (Daten des Rückgebers)
				String name = "Nicht bestimmbar";
				String lizenz = "Nicht bestimmbar";
				String code = "Nicht bestimmbar";
				
				// Lizenzcode:
				String strKey = "";
				// This timestamp is taken once and printed as the uninstall date, using the
				// current culture's long date format.
				DateTime Treffpunkt = System.DateTime.Now;
				// This stays 0 unless an Aktivierung line parses; any value other than 1 or 2
				// skips the whole report.
				int Aktivierung = 0;

				// Interpretation der eingelesenen Daten 
				foreach (String sWert in Daten)
				{
					try
					{
						// A line with no '=' or with several gives a length other than 2 and is
						// ignored, so a value containing '=' is dropped; for repeated keys the
						// last line wins, and unknown keys fall through the switch.
						String[] wert = sWert.Split('=');
						if (wert.Length == 2)
						{
							switch (wert[0])
							{
								case "Lizenznummer":
									lizenz = wert[1];
									break;
								case "Nutzer":
									name = wert[1];
									break;
								case "Aktivierung":
									// A non-numeric value throws here; the empty catch swallows
									// it, Aktivierung keeps its earlier value and later lines are
									// still read.
									Aktivierung = System.Convert.ToInt32(wert[1]);
									break;
								case "Code":
									code = wert[1];
									break;
							}
						}
					}
					// Fehler abfangen und bei nachfolgenden Werten Lesevorgang fortsetzen
					catch (Exception) { }
				}
				{
					// den Code können wir nur ausrechnen, wenn es sich um einen Kaufpreis-Code der Aktivierungsstufen 1 bzw. 2 handelt
					if ((Aktivierung == 1) || (Aktivierung == 2))
					{
						char[] zLizenz = lizenz.ToCharArray();
						// The key loop reads license indexes up to 5*6+4 = 34 and the first six
						// code characters, so these checks keep it in range; a failed check
						// appends a marker to the printed value and sets the key to the
						// placeholder.
						if (zLizenz.Length != 35)
						{
							lizenz += "  |  Ungültige Lizenznummer!!";
							strKey = "Nicht bestimmbar";
						}
						else if (code.Length != 8)
						{
							code += "  |  Ungültiger Installationscode!!";
							strKey = "Nicht bestimmbar";
						}
						else
						{
							int i_Summe;
							String s_Zahl;

							// Each of six rounds sums the digits among five license characters
							// starting at i*6, skipping index i*6+5, adds the i-th code character
							// if it is a digit, and appends the sum in decimal. Example: block
							// "12A45" with code character '7' gives 1+2+4+5+7 = 19, so "19" is
							// appended; each sum lies between 0 and 54, so the key has 6 to 12
							// digits with no separators.
							for (int i = 0; i < 6; i++)
							{
								i_Summe = 0;
								for (int j = 0; j < 5; j++)
								{
									if (Char.IsDigit(zLizenz[i * 6 + j]))
									{
										s_Zahl = zLizenz[i * 6 + j].ToString();
										i_Summe = i_Summe + System.Convert.ToInt32(s_Zahl);
									}
								}
								if (Char.IsDigit(code[i]))
								{
									s_Zahl = code[i].ToString();
									i_Summe = i_Summe + System.Convert.ToInt32(s_Zahl);
								}
								strKey += i_Summe.ToString();
							}
						}

						// im Installationspfad von #EasyTime# kann noch eine Datei liegen, in die wir den Rückgabetext schreiben können
						String strLogDatei = System.Windows.Forms.Application.StartupPath;
						// The report lands next to the running executable, and any existing file
						// is overwritten because append is false.
						String strLogFile = System.IO.Path.Combine(strLogDatei, "deinstallationslog.txt");
						// und ein Pfad für weitere Daten
						String Sonderdaten = System.Windows.Forms.Application.StartupPath.Substring(0, System.Windows.Forms.Application.StartupPath.Length - 4);
						// bei Problemen soll die Datei auf C:\ entstehen
						try
						{
							Deinstallationslog = new System.IO.StreamWriter(strLogFile, false, Encoding.Default);
						}
						catch
						{
							// This fallback is used when the executable's folder cannot be
							// written; if it also throws, the outer catch reports the error and no
							// report exists.
							strLogFile = @"c:\deinstallationslog.txt";
							Deinstallationslog = new System.IO.StreamWriter(strLogFile, false, Encoding.Default);
						}

						// Standard-Texte
						Deinstallationslog.WriteLine("Deinstallations-Protokoll");
						Deinstallationslog.WriteLine("-------------------------");
						Deinstallationslog.WriteLine();
						string strText = "Wenn Sie von Ihrem 30-Tage-Rückgaberecht Gebrauch machen möchten, benötigen wir einen Nachweis, dass Sie die Aktivierung des Programms durch eine Deinstallation aufgehoben haben. Bitte schicken Sie uns dazu die folgenden Daten zu:";
						Deinstallationslog.WriteLine(strText);
						Deinstallationslog.WriteLine();

						// 'Rückgabe-Log' für das Programm und die Nutzer grafisch aufbereiten
						Deinstallationslog.WriteLine("-------------------------------------------------------------");
						Deinstallationslog.WriteLine("EasyTime Unterrichtsverteilung 5.0 - Deinstallations-Nachweis");
						// Each field shows the placeholder text when its key was missing, and the
						// license and code may carry the invalid marker appended above.
						Deinstallationslog.WriteLine("Name:                " + name);
						Deinstallationslog.WriteLine("Lizenznummer:        " + lizenz);
						Deinstallationslog.WriteLine("Installationscode:   " + code);
						Deinstallationslog.WriteLine();
						Deinstallationslog.WriteLine("Deinstalliert am:    " + Treffpunkt.ToLongDateString());
						Deinstallationslog.WriteLine("Deinstallationscode: " + strKey);
						Deinstallationslog.WriteLine("-------------------------------------------------------------");
						Deinstallationslog.WriteLine();

						// weitere Hinweise zur Datei
						Deinstallationslog.WriteLine("Sie können uns diese Daten per Fax, Brief oder Email zuschicken.");
						Deinstallationslog.WriteLine("Email:      support@vendor.example");
						Deinstallationslog.WriteLine("Fax:        0000 / 0000 0000");
						Deinstallationslog.WriteLine("Anschrift:  BririTra GmbH");
						Deinstallationslog.WriteLine("            EasyTime Unterrichtsverteilung Service");
						Deinstallationslog.WriteLine("            Musterstraße 1");
						Deinstallationslog.WriteLine("            12345 Musterstadt");
						Deinstallationslog.WriteLine();
						Deinstallationslog.WriteLine("Sie finden diese Informationen auch in der Datei 'deinstallationslog.txt' im Verzeichnis:");
						Deinstallationslog.WriteLine(strLogDatei);
						Deinstallationslog.WriteLine();

						// Extra-Hinweise
						strText = "In Verzeichnis "+ Sonderdaten + " finden Sie möglicherweise noch Dateien, die das Deinstallationsprogramm nicht löschen konnte. Sobald Sie die Informationen in diesem Verzeichnis nicht mehr benötigen, können Sie den Ordner löschen.";
						// Sonderdaten is the startup path with its last four characters cut off.
						Deinstallationslog.WriteLine(strText);

						// Stream schließen
						Deinstallationslog.Close();

						// und das erzeugte Deinstallations-Log anzeigen
						System.Diagnostics.Process.Start(strLogFile);
					}
				}
			}
			catch (System.Exception ex)
			{
				// This catches every exception from the try block, including the missing info file
				// and a failed report write; the form still closes after the box is dismissed.
				System.Windows.Forms.MessageBox.Show(ex.Message, "Fehler beim Erstellen des Deinstallations-Protokolls.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}

			// Anwendung beenden
			this.Close();
		}
		#endregion
	}
}
