using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DorleTix;
using FennoTec;
using Microsoft.Win32;
using NorviRio;
using Timer = System.Windows.Forms.Timer;

namespace Tests
{
	/// <summary>
	/// Startet das Hauptfenster so, wie ProgramMainFrame es hinter der Lizenzprüfung tut, öffnet Projekte
	/// und bedient die Dialoge, die dabei aufgehen. Die Vorlagen, die Konfiguration und die Beispiele
	/// liegen im Ordner Vorlagen neben den Tests (DS_Uzv.csproj kopiert ihn mit).
	/// </summary>
	public static class MainFormFixture
	{
		/// <summary>Der Programmordner: hier liegen DS_Uzv.exe, die RTF-Texte und der Ordner Vorlagen.</summary>
		public static readonly string Programmordner = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";

		#region Start
		/// <summary>
		/// Trägt die Ordner in HKLM ein wie start.sh, liest wie ProgramMainFrame
		/// Konfiguration, Registry und Vorlagen (InitProgram, LadeKonfiguration, LadeVorlagen), zeigt
		/// Form_Main und ruft Form_Main_Start. Meldet der Start etwas (Form_StartMessages), schlägt er fehl.
		/// Der Startbildschirm erscheint, solange "MainWindowEntry" nicht abgeschaltet ist (und der Testprozess
		/// nicht genau ein Argument hat: das öffnete Form_Main_Start als Projektdatei).
		/// </summary>
		public static Form_Main Starte()
		{
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(UZV_Environment.RegSubKey + "Folders"))
			{
				key.SetValue("Preset_Std", Programmordner + "Vorlagen/");
				key.SetValue("Help_Std", Programmordner);
				key.SetValue("Data_Std", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/EasyTime-Unterrichtsverteilungen/");
			}

			object programm = FormatterServices.GetUninitializedObject(typeof(Form_Main).Assembly.GetType("NorviRio.ProgramMainFrame"));
			List<StartErrorInformation> meldungen = new List<StartErrorInformation>();
			Aufruf(programm, "InitProgram");
			Aufruf(programm, "LadeKonfiguration", meldungen);
			VorlagenListe vorlagen = (VorlagenListe)Aufruf(programm, "LadeVorlagen", meldungen);
			if (meldungen.Count > 0)
				throw new InvalidOperationException(string.Join("\n", meldungen.Select(m => m.Message + " " + m.ExceptionString)));

			Form_Main form = new Form_Main();
			form.Show();
			form.Form_Main_Start(vorlagen);
			Application.DoEvents();
			return form;
		}

		/// <summary>
		/// Öffnet eine Projektdatei wie ein Eintrag "zuletzt geöffnet" des Startbildschirms:
		/// Startbildschirm schließen, dann LoadDataFile.
		/// </summary>
		public static void Oeffne(Form_Main form, string datei)
		{
			Aufruf(form, "StartbildschirmSchliessen");
			Aufruf(form, "LoadDataFile", datei);
			Application.DoEvents();
		}

		/// <summary>Startet und öffnet das mitgelieferte Beispiel über sein Bild im Startbildschirm.</summary>
		public static Form_Main StarteMitBeispiel()
		{
			Form_Main form = Starte();
			Klicke(Feld<Control>(form, "PBox_SB_BeispielProjekt"));
			Application.DoEvents();
			return form;
		}
		#endregion

		#region Zugriff
		/// <summary>Ruft eine nicht öffentliche Methode auf (Handler und Methoden des Hauptfensters).</summary>
		public static object Aufruf(object ziel, string methode, params object[] argumente)
		{
			MethodInfo info = ziel.GetType().GetMethod(methode, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
				argumente.Select(a => a.GetType()).ToArray(), null);
			try
			{
				return info.Invoke(ziel, argumente);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		/// <summary>Liefert ein Feld (Steuerelement, Daten) eines Objekts, auch aus seiner Basisklasse.</summary>
		public static T Feld<T>(object ziel, string name)
		{
			for (Type typ = ziel.GetType(); typ != null; typ = typ.BaseType)
			{
				FieldInfo info = typ.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (info != null)
					return (T)info.GetValue(ziel);
			}
			throw new MissingFieldException(ziel.GetType().Name, name);
		}

		/// <summary>Klickt ein Steuerelement wie die Maus (Click-Ereignis), auch eine PictureBox.</summary>
		public static void Klicke(Control steuerelement)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(steuerelement, new object[] { EventArgs.Empty });
		}
		#endregion

		#region Dialoge
		/// <summary>
		/// Führt aufruf aus; sobald dabei ein Fenster vom Typ T offen ist, läuft aktion auf ihm (in seiner
		/// modalen Schleife). Die Aktion schließt es, etwa mit PerformClick auf OK. Liefert, ob es erschien.
		/// </summary>
		public static bool MitDialog<T>(Action aufruf, Action<T> aktion) where T : Form
		{
			bool erschienen = false;
			using (Timer timer = new Timer { Interval = 50 })
			{
				timer.Tick += (s, e) =>
				{
					T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
					if (dialog == null)
						return;
					timer.Stop();
					erschienen = true;
					aktion(dialog);
				};
				timer.Start();
				aufruf();
			}
			return erschienen;
		}

		/// <summary>
		/// Führt aufruf aus und beantwortet jede Meldung (MessageBox), die dabei erscheint, mit antwort.
		/// Liefert die Meldungen als "Titel: Text".
		/// </summary>
		public static List<string> Meldungen(Action aufruf, DialogResult antwort = DialogResult.OK)
		{
			List<string> meldungen = new List<string>();
			using (Timer timer = new Timer { Interval = 50 })
			{
				timer.Tick += (s, e) =>
				{
					foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
					{
						meldungen.Add(box.Text + ": " + Feld<string>(box, "msgbox_text"));
						box.DialogResult = antwort;
					}
				};
				timer.Start();
				aufruf();
			}
			return meldungen;
		}
		#endregion

		#region Standarddialoge und Programmordner
		/// <summary>
		/// Führt aufruf aus; sobald dabei der Standarddialog (Datei- oder Farbauswahl) offen ist, läuft aktion
		/// in seiner modalen Schleife. Mono zeigt ihn in einem eigenen Fenster (Feld form des CommonDialog).
		/// </summary>
		public static void MitStandardDialog(CommonDialog dialog, Action aufruf, Action aktion)
		{
			using (Timer timer = new Timer { Interval = 50 })
			{
				timer.Tick += (s, e) =>
				{
					if (!Feld<Form>(dialog, "form").Visible)
						return;
					timer.Stop();
					aktion();
				};
				timer.Start();
				aufruf();
			}
		}

		/// <summary>Wählt im offenen Dateidialog die Datei und drückt "Öffnen".</summary>
		public static void WaehleDatei(FileDialog dialog, string datei)
		{
			Feld<ComboBox>(dialog, "fileNameComboBox").Text = datei;
			Feld<Button>(dialog, "openSaveButton").PerformClick();
		}

		[System.Runtime.InteropServices.DllImport("__Internal")]
		static extern int mono_runtime_set_main_args(int argc, string[] argv);

		/// <summary>
		/// Führt aufruf mit der Befehlszeile aus, die DS_Uzv.exe ohne Argument hat: Application.StartupPath ist
		/// dann der Programmordner, wo die RTF-Texte der Hinweisdialoge liegen (sonst der Ordner des Testhosts).
		/// </summary>
		public static void AlsProgramm(Action aufruf)
		{
			string[] befehlszeile = Environment.GetCommandLineArgs();
			mono_runtime_set_main_args(1, new[] { Programmordner + "DS_Uzv.exe" });
			try
			{
				aufruf();
			}
			finally
			{
				mono_runtime_set_main_args(befehlszeile.Length, befehlszeile);
			}
		}
		#endregion
	}
}
