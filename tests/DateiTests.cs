/*
 * Drives the main window's file menu and start screen the way a user would, through the
 * MainFormFixture helpers, which start the form, read private fields, answer dialogs and message
 * boxes, and call handlers. xUnit builds a new instance for each test, so the constructor gives
 * every test its own temporary folder with a copy of the example project and removes the program's
 * registry subtree. Each test then checks the window title, the current school year, the
 * recent-file list from UZV_Environment, or the saved file reloaded with DataIO.LoadFileBin. Older
 * or refused formats are built by writing header values and objects one after another with
 * BinaryFormatter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DorleTix;
using FennoTec;
using Microsoft.Win32;
using NorviRio;
using Xunit;
using static Tests.MainFormFixture;

namespace Tests
{
	/// <summary>
	/// Die Aufgaben des Datei-Menüs und des Startbildschirms, wie ein Benutzer sie im Hauptfenster ausführt:
	/// neu, öffnen, speichern, speichern unter, schließen, zuletzt geöffnete Dateien, Datei-Informationen, beenden.
	/// Die Projektdateien liegen in einem eigenen Ordner des Tests; das Beispiel wird dorthin kopiert.
	/// </summary>
	[Collection("WinForms")]
	public class DateiTests : IDisposable
	{
		/// <summary>
		/// The trailing "/" lets file names be appended directly, as in pOrdner + "neu". The GUID
		/// in "N" format keeps parallel or repeated runs apart.
		/// </summary>
		readonly string pOrdner = Path.Combine(Path.GetTempPath(), "DateiTests-" + Guid.NewGuid().ToString("N")) + "/";
		readonly string pBeispiel;

		public DateiTests()
		{
			Directory.CreateDirectory(pOrdner);
			pBeispiel = pOrdner + "beispiel.lzv";
			File.Copy(Programmordner + "Vorlagen/beispiel.lzv", pBeispiel);
			// With false, a missing key is not an error. Clearing the subtree empties the recent
			// files, folders and message state, so each test starts from the start screen with an
			// empty list.
			Registry.CurrentUser.DeleteSubKeyTree(UZV_Environment.RegSubKey, false);
		}

		public void Dispose()
		{
			// Recursive, so it also removes the files that tests write, such as neu.lzv,
			// kopie.lzv, alt.lzv and the refused files.
			Directory.Delete(pOrdner, true);
		}

		/// <summary>
		/// The third case unchecks both list boxes, so the project must come out with no subjects,
		/// tables or hour lists (expected new int[3], all zero). Only the Bavarian case picks a
		/// sub-type, which ends up in TypWinLD; the others expect "".
		/// </summary>
		[Theory]
		[InlineData("Nordrhein-Westfalen", "Realschule", "")]
		[InlineData("Bayern", "Gymnasium", "GY")]
		[InlineData("Nordrhein-Westfalen", "", "")]
		public void NewProjectFromStartScreenIsEmptyOrTakesSubjectsAndTablesFromPreset(string land, string typ, string typBayern)
		{
			using (Form_Main form = Starte())
			{
				MitDialog<Form_ProjektNeu>(() => Klicke(Feld<Control>(form, "PBox_SB_NeuesProjekt")), d =>
				{
					Waehle(d, "CmbBox_Bundesland", land);
					if (typ != "")
						Waehle(d, "CmbBox_Schultyp", typ);
					else
						foreach (string name in new[] { "ChkBox_Faecherliste", "ChkBox_Jgsliste" })
							Feld<CheckBox>(d, name).Checked = false;
					if (typBayern != "")
						Waehle(d, "CmbBox_Schultyp_Bayern", typBayern);
					// Focus moves to OK before the click, so the last combo box is left as a user
					// would leave it, completing the selection Waehle started.
					Feld<Button>(d, "But_OK").Select();
					Feld<Button>(d, "But_OK").PerformClick();
				});

				Schule schule = Feld<Schule>(form, "pSchuldaten");
				Schuljahr sj = Feld<Schuljahr>(form, "SchuljahrAkt");
				// The expected counts come from the preset of the chosen state for the type the
				// dialog stored, not from fixed numbers.
				Schuljahr vorlage = Feld<VorlagenListe>(form, "mVorlagen").GetVorlage(land).Schultypenliste.GetSchuljahr(schule.Typ, false);
				Assert.Equal(land + "|" + typBayern, schule.Bundesland + "|" + schule.TypWinLD);
				int[] erwartet = typ == "" ? new int[3] : new[] { vorlage.Faecherliste.Count, vorlage.Stundentafelliste.Count, vorlage.Stundenlistenliste.Count };
				Assert.Equal(erwartet, new[] { sj.Faecherliste.Count, sj.Stundentafelliste.Count, sj.Stundenlistenliste.Count });
				Assert.Contains("(Nicht gespeichert)", form.Text);
			}
		}

		/// <summary>
		/// The current example has file version 5.00 and six classes. AlteDatei writes a 4.00 file
		/// with the requested two classes.
		/// </summary>
		[Theory]
		[InlineData("beispiel.lzv", "5.00", 6)]
		[InlineData("alt.lzv", "4.00", 2)]
		public void SearchFileOpensCurrentAndOlderFormat(string name, string version, int klassen)
		{
			string datei = name == "alt.lzv" ? AlteDatei(klassen) : pBeispiel;
			using (Form_Main form = Starte())
			{
				OpenFileDialog dialog = Feld<OpenFileDialog>(form, "openFileDialog1");
				// The start-screen picture box opens the open dialog, and WaehleDatei answers it
				// with the file path.
				MitStandardDialog(dialog, () => Klicke(Feld<Control>(form, "PBox_SB_VorhProjekt_4")), () => WaehleDatei(dialog, datei));

				Assert.Contains(name, form.Text);
				Assert.Equal(klassen, Feld<Schuljahr>(form, "SchuljahrAkt").Klassenliste.Count);
				Assert.Equal(version, Feld<SchuljahrListe>(form, "alstSchuljahre").DateiInfo.Version_Datei_Str);
				// A successfully opened file becomes the first recent file.
				Assert.Equal(datei, UZV_Environment.GetRecentFiles()[0]);
			}
		}

		[Fact]
		public void DemoVersionOpensOnlyMaxClassesAndWarns()
		{
			// One class more than MaxKlassen, so loading is cut short.
			string datei = AlteDatei(UZV_Environment.MaxKlassen + 1);
			using (Form_Main form = Starte())
			{
				List<string> meldungen = Meldungen(() => Oeffne(form, datei));

				// Only the caption before the first ':' is compared; the rest of the message is
				// not fixed here.
				Assert.Equal(new[] { "Unterrichtsverteilung nur teilweise eingelesen" }, meldungen.Select(m => m.Substring(0, m.IndexOf(':'))));
				Assert.Equal(UZV_Environment.MaxKlassen, Feld<Schuljahr>(form, "SchuljahrAkt").Klassenliste.Count);
			}
		}

		[Fact]
		public void FileInfoShowsNameVersionAndDatesOfOpenProject()
		{
			using (Form_Main form = Starte())
			{
				Oeffne(form, pBeispiel);
				string texte = "";
				MitDialog<Form_DateiInfo>(() => Menue(form, "MItem_DateiInformationen"), d =>
				{
					// Joining the control texts with "|" lets the regex at 755 require a non-empty
					// value after "Erstellt am: " up to the next control.
					texte = string.Join("|", d.Controls.Cast<Control>().Select(c => c.Text));
					d.Close();
				});

				Assert.Contains("Datei: " + pBeispiel, texte);
				Assert.Contains("Dateiversion: 5.00", texte);
				Assert.Matches("Erstellt am: [^|]+", texte);
			}
		}

		[Fact]
		public void SaveAsksForNameOfNewProjectAndSaveAsWritesCopy()
		{
			using (Form_Main form = Starte())
			{
				// A new project has no file name yet, so the Save toolbar button must open the
				// save dialog. The name "neu" is given without an extension, and the title must
				// then show neu.lzv.
				NeuesProjekt(() => Klicke(Feld<Control>(form, "PBox_SB_NeuesProjekt")));
				SaveFileDialog dialog = Feld<SaveFileDialog>(form, "saveFileDialog1");
				MitStandardDialog(dialog, () => Aufruf(form, "ToolBar_1_ButtonClick",
					form, new ToolBarButtonClickEventArgs(Feld<ToolBarButton>(form, "TB1_Save"))), () => WaehleDatei(dialog, pOrdner + "neu"));
				Assert.Contains("neu.lzv", form.Text);
				// Right after saving nothing is changed, so Save is disabled.
				Assert.False(Feld<ToolBarButton>(form, "TB1_Save").Enabled);

				MitStandardDialog(dialog, () => Menue(form, "MItem_DateiSpeichernUnter"), () => WaehleDatei(dialog, pOrdner + "kopie"));
				Assert.Contains("kopie.lzv", form.Text);
				// Save As puts the copy at the top of the list, and the earlier file moves to
				// second.
				Assert.Equal(new[] { pOrdner + "kopie.lzv", pOrdner + "neu.lzv" }, UZV_Environment.GetRecentFiles().Take(2));
				foreach (string datei in new[] { "neu.lzv", "kopie.lzv" })
					Assert.NotEqual("", DorleTix.DataIO.LoadFileBin(pOrdner + datei, new Schule(), new SchuljahrListe()).DateiInfo.Datum_Aenderung);
			}
		}

		[Fact]
		public void SaveWritesChangesIntoOpenedProject()
		{
			using (Form_Main form = Starte())
			{
				Oeffne(form, pBeispiel);
				// The change date is taken before saving; the reloaded file must carry a different
				// one.
				string geaendert = Feld<SchuljahrListe>(form, "alstSchuljahre").DateiInfo.Datum_Aenderung;
				BeschreibeSchuljahr(form, "Speichern");
				Menue(form, "MItem_DateiSpeichern");

				SchuljahrListe gespeichert = DorleTix.DataIO.LoadFileBin(pBeispiel, new Schule(), new SchuljahrListe());
				Assert.Equal("Speichern", gespeichert.GetAktuellesSchuljahr().Beschreibung);
				Assert.NotEqual(geaendert, gespeichert.DateiInfo.Datum_Aenderung);
			}
		}

		[Fact]
		public void CloseAsksToSaveChangesAndCancelKeepsProjectOpen()
		{
			using (Form_Main form = Starte())
			{
				Oeffne(form, pBeispiel);
				BeschreibeSchuljahr(form, "Schließen");
				// Cancel on the save question must keep the project open and the file unchanged.
				List<string> meldungen = Meldungen(() => Menue(form, "MItem_DateiSchliessen"), DialogResult.Cancel);
				Assert.Contains("Änderungen speichern?", meldungen.Single());
				Assert.Contains("beispiel.lzv", form.Text);

				// The second close answers Yes, so the change is written before closing; the
				// reload at 808 proves it.
				Meldungen(() => Menue(form, "MItem_DateiSchliessen"), DialogResult.Yes);
				Assert.Contains("(kein Projekt)", form.Text);
				Assert.Equal("Schließen", DorleTix.DataIO.LoadFileBin(pBeispiel, new Schule(), new SchuljahrListe()).GetAktuellesSchuljahr().Beschreibung);
			}
		}

		[Fact]
		public void YearBoxIsEmptyAfterClose()
		{
			using (Form_Main form = Starte())
			{
				Oeffne(form, pBeispiel);
				Menue(form, "MItem_DateiSchliessen");
				// Once the project is closed, the year box must hold no entries.
				ComboBox jahre = Feld<ComboBox>(form, "comboBox1");
				Assert.Empty(jahre.Items);
				// hinein und wieder hinaus: nichts geschieht
				jahre.Focus();
				// DoEvents lets the focus changes and their Enter/Leave handlers run; leaving the
				// empty box must not select a year.
				Application.DoEvents();
				Feld<Control>(form, "cntrl_UZVTable1").Focus();
				Application.DoEvents();
				Assert.Null(Feld<Schuljahr>(form, "SchuljahrAkt"));
			}
		}

		[Fact]
		public void RefusedFileLeavesTheOpenProjectAndItsFile()
		{
			// Three files the program must refuse: plain text, a header claiming a newer format,
			// and a real project carrying a foreign type.
			string text = pOrdner + "text.lzv", neuer = pOrdner + "neuer.lzv", fremd = pOrdner + "fremd.lzv";
			File.WriteAllText(text, "kein Projekt");
			// Same header shape as AlteDatei: two version strings, a number, then three empty
			// strings, but with 900 and "9.00" instead of 400 and "4.00".
			using (FileStream stream = File.Create(neuer))
				foreach (object wert in new object[] { "9.00", 900, "9.00", "", "", "" })
					new BinaryFormatter().Serialize(stream, wert);
			// ein Projekt, das neben dem Datenmodell einen fremden Typ trägt
			Schule schule = new Schule();
			SchuljahrListe liste = DorleTix.DataIO.LoadFileBin(pBeispiel, schule, new SchuljahrListe());
			// System.Version is stored inside the subject's ImpExStrings. It is outside the data
			// model, and its expected caption is GetErrorMsgCaption(3).
			liste.GetAktuellesSchuljahr().Faecherliste.GetFach(0).ImpExStrings["Fremd"] = new Version(1, 0);
			DorleTix.DataIO.SaveFileBin(fremd, schule, liste, liste.GetAktuellesSchuljahr());
			using (Form_Main form = Starte())
			{
				Oeffne(form, pBeispiel);
				string titel = form.Text;
				OpenFileDialog dialog = Feld<OpenFileDialog>(form, "openFileDialog1");
				foreach (string datei in new[] { text, neuer, fremd })
				{
					List<string> meldungen = Meldungen(() => MitStandardDialog(dialog, () => Menue(form, "MItem_DateiOeffnen"), () => WaehleDatei(dialog, datei)));
					Assert.Equal(datei == text ? "Fehlerhaftes oder falsches Datenformat" : datei == neuer ? "Zu neues Datenformat"
						: UZV_Environment.GetErrorMsgCaption(3), meldungen.Single().Split(':')[0]);
					// After each refusal the example stays open and first in the recent list, and
					// the refused file is never added.
					Assert.Equal(titel, form.Text);
					Assert.Equal(pBeispiel, UZV_Environment.GetRecentFiles()[0]);
					Assert.DoesNotContain(datei, UZV_Environment.GetRecentFiles());
				}
				BeschreibeSchuljahr(form, "Abgewiesen");
				// The save goes to the still-open example, not to any refused file, so the text
				// file keeps its content.
				Menue(form, "MItem_DateiSpeichern");
				Assert.Equal("kein Projekt", File.ReadAllText(text));
				Assert.Equal("Abgewiesen", DorleTix.DataIO.LoadFileBin(pBeispiel, new Schule(), new SchuljahrListe()).GetAktuellesSchuljahr().Beschreibung);
			}
		}

		[Fact]
		public void RecentFilesOnStartScreenAndInMenuOpenTheirProject()
		{
			string alt = AlteDatei(2);
			// Slot 1 holds the example, slot 2 the old file, and slots 3 and 4 stay empty, so link
			// 3 is hidden.
			ZuletztGeoeffnet(pBeispiel, alt);
			using (Form_Main form = Starte())
			{
				Assert.True(Feld<LinkLabel>(form, "Link_SB_VorhProjekt_2").Visible);
				Assert.False(Feld<LinkLabel>(form, "Link_SB_VorhProjekt_3").Visible);
				Klicke(Feld<Control>(form, "PBox_SB_VorhProjekt_2"));
				Assert.Contains("alt.lzv", form.Text);
				// Opening the old file moved it to first place, so the second menu entry now shows
				// the example.
				Assert.Equal(pBeispiel, Feld<MenuItem>(form, "MItem_DateiRecentFile2").Text);

				Menue(form, "MItem_DateiRecentFile2");
				Assert.Contains("beispiel.lzv", form.Text);
				Assert.Equal(new[] { pBeispiel, alt }, UZV_Environment.GetRecentFiles().Take(2));
			}
		}

		[Fact]
		public void MissingRecentFileGivesMessageAndDropsOutOfTheList()
		{
			// This file is never created, so its recent-file entry must fail.
			string fehlt = pOrdner + "fehlt.lzv";
			ZuletztGeoeffnet(fehlt);
			using (Form_Main form = Starte())
			{
				List<string> meldungen = Meldungen(() => Klicke(Feld<Control>(form, "PBox_SB_VorhProjekt_1")));

				Assert.Equal(new[] { "Datei nicht gefunden: Die Datei " + fehlt + " konnte nicht gefunden werden." }, meldungen);
				// The missing entry is cleared to "", and its menu item is hidden.
				Assert.Equal("", UZV_Environment.GetRecentFiles()[0]);
				Assert.False(Feld<MenuItem>(form, "MItem_DateiRecentFile1").Visible);
			}
		}

		[Fact]
		public void ExitAsksToSaveThenWritesRegistryAndUserConfig()
		{
			// GetConfigPath returns backslashes; they are swapped for '/' on this system. Deleting
			// the file first proves that exit writes it again.
			string konfiguration = UZV_Environment.GetConfigPath().Replace('\\', '/') + "EasyTime.config";
			File.Delete(konfiguration);
			using (Form_Main form = Starte())
			{
				Oeffne(form, pBeispiel);
				// Opening the example first makes it recent File1. The new, unsaved project then
				// makes exit ask to save, and No discards it.
				NeuesProjekt(() => Menue(form, "MItem_DateiNeu"));
				List<string> meldungen = null;
				// The exit call runs inside MitDialog so the closing message Form_EndeNachricht1
				// can be dismissed; true means it appeared.
				bool endeNachricht = MitDialog<Form_EndeNachricht1>(
					() => meldungen = Meldungen(() => Menue(form, "MItem_DateiBeenden"), DialogResult.No),
					d => Feld<Button>(d, "But_Schliessen").PerformClick());

				Assert.Contains("Änderungen speichern?", meldungen.Single());
				Assert.True(endeNachricht);
				Assert.False(form.Visible);
			}
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(UZV_Environment.RegSubKey + "RecentFiles"))
				Assert.Equal(pBeispiel, key.GetValue("File1"));
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(UZV_Environment.RegSubKey + "Folders"))
				Assert.Equal(pOrdner.TrimEnd('/'), key.GetValue("Data_Usr"));
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(UZV_Environment.RegSubKey + "MessageState"))
				Assert.Equal(1, key.GetValue("MainWindowEntry"));
			Assert.Contains("<Autosave_Intervall>", File.ReadAllText(konfiguration));
			// die nächsten Starts sollen wieder den Startbildschirm zeigen
			Registry.CurrentUser.DeleteSubKeyTree(UZV_Environment.RegSubKey, false);
		}

		#region Hilfen
		/// <summary>Ruft den Handler eines Menüeintrags auf, wie ein Klick darauf.</summary>
		static void Menue(Form_Main form, string eintrag)
		{
			// Handlers are called by their name "<entry>_Click". DoEvents then processes what the
			// handler queued before the test checks the result.
			Aufruf(form, eintrag + "_Click", form, EventArgs.Empty);
			Application.DoEvents();
		}

		/// <summary>Wählt in einem Auswahlfeld einen Eintrag, wie ein Benutzer: hinein, auswählen (verlassen beim nächsten).</summary>
		static void Waehle(Form dialog, string name, string eintrag)
		{
			ComboBox box = Feld<ComboBox>(dialog, name);
			box.Select();
			// If the entry is not in the box, IndexOf gives -1 and nothing is selected.
			box.SelectedIndex = box.Items.IndexOf(eintrag);
		}

		/// <summary>Legt mit aufruf (Datei &gt; Neu, Startbildschirm) ein Projekt mit den Vorgaben des Dialogs an.</summary>
		static void NeuesProjekt(Action aufruf)
		{
			MitDialog<Form_ProjektNeu>(aufruf, d => Feld<Button>(d, "But_OK").PerformClick());
		}

		/// <summary>Ändert über Schuljahre &gt; Name ändern die Beschreibung des aktuellen Schuljahrs.</summary>
		static void BeschreibeSchuljahr(Form_Main form, string beschreibung)
		{
			MitDialog<Form_SchuljahrUmbenennen>(() => Menue(form, "MItem_SchuljahreName"), d =>
			{
				// The text box gets focus before its text is set, and OK gets focus before the
				// click, so the box is entered and left as with a user.
				Feld<TextBox>(d, "Txt_Beschreibung").Select();
				Feld<TextBox>(d, "Txt_Beschreibung").Text = beschreibung;
				Feld<Button>(d, "But_OK").Select();
				Feld<Button>(d, "But_OK").PerformClick();
			});
		}

		/// <summary>Trägt die zuletzt geöffneten Dateien in die Registry ein, wie das Programm beim Beenden.</summary>
		static void ZuletztGeoeffnet(params string[] dateien)
		{
			// Always writes exactly four values, File1 to File4, filling unused slots with "".
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(UZV_Environment.RegSubKey + "RecentFiles"))
				for (int i = 0; i < 4; i++)
					key.SetValue("File" + (i + 1), i < dateien.Length ? dateien[i] : "");
		}

		/// <summary>
		/// Schreibt eine Projektdatei im Format 4.00, wie ältere Programmversionen sie schrieben: sechs Kopfwerte,
		/// die Schule, die Liste der Schuljahre; ein Schuljahr mit einem Fach und so vielen Klassen.
		/// </summary>
		string AlteDatei(int klassen)
		{
			// One year holding one subject and the requested number of classes, named "K0", "K1"
			// and so on.
			Schuljahr_400 jahr = new Schuljahr_400("2009/10", "", true, false, "", 0);
			jahr.pFaecherListe.Add(new Fach_400("M", "M", "Mathematik", "M", 0, new Hashtable()));
			for (int i = 0; i < klassen; i++)
				jahr.pKlassenListe.Add(new Klasse_400("K" + i, "", "", "", "", "", 5, 0, "", "", 0, new Hashtable()));
			SchuljahrListe_400 liste = new SchuljahrListe_400 { jahr };
			string datei = pOrdner + "alt.lzv";
			// Each object is written as its own serialized entry in a fixed order: "4.10", 400,
			// "4.00", three empty strings, the Schule_300, then the year list.
			using (FileStream stream = File.Create(datei))
				foreach (object wert in new object[] { "4.10", 400, "4.00", "", "", "", new Schule_300("Alte Schule", "", "", "", "", "", "", ""), liste })
					new BinaryFormatter().Serialize(stream, wert);
			return datei;
		}
		#endregion
	}
}
