/*
 * Drives the Extras and help menus of the running main form from start to end. Each test opens a
 * menu item and lets a callback act on the modal dialog that appears. It then checks the main
 * form, the configuration file, the registry or the static settings in UZV_Environment. These
 * settings are static and shared with the other test classes of the same collection, so most tests
 * keep the old values and restore them in finally blocks. The static constructor runs once before
 * the first test and points LicenceInfoDir at a folder that exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DorleTix;
using FennoTec;
using LicProtector;
using Microsoft.Win32;
using NorviRio;
using Xunit;
using static Tests.MainFormFixture;

namespace Tests
{
	/// <summary>
	/// Die Menüs Extras und "?" des laufenden Programms: Meldungen, Farben, Wiederherstellungsoptionen,
	/// Vorlagen erstellen (nur in der internen Ausgabe), Hilfe, Hinweisdialoge, Info und die Lizenzdialoge,
	/// die der verweigernde Ersatz der Lizenzbibliothek beantwortet.
	/// </summary>
	[Collection("WinForms")]
	public class ExtrasTests
	{
		static ExtrasTests()
		{
			// Die Lizenzdialoge prüfen ihre Schreibrechte im Ordner der Lizenzdatei, den sonst das Setup anlegt.
			string ordner = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Lizenz") + "/";
			// CreateDirectory does nothing when the folder already exists, so FennoTecTests can
			// prepare the same folder without conflict.
			Directory.CreateDirectory(ordner);
			typeof(UZV_Environment).GetField("LicenceInfoDir").SetValue(null, ordner);
		}

		static void Menue(Form_Main form, string eintrag)
		{
			// Fetches the MenuItem named eintrag from the form through Feld and clicks it, as a
			// user choosing it would; the name must match the field name exactly.
			Feld<MenuItem>(form, eintrag).PerformClick();
		}

		static T In<T>(Control behaelter, string name) where T : Control
		{
			// Searches the whole control tree below behaelter, because the second argument of Find
			// is true. Single throws when the name is missing or appears more than once, so a
			// renamed or duplicated control fails the test instead of acting on the wrong one.
			return (T)behaelter.Controls.Find(name, true).Single();
		}

		/// <summary>Beendet das Programm wie Datei > Beenden und gibt den Text des Demo-Hinweises, der dabei erscheint.</summary>
		static string Beende(Form_Main form)
		{
			string hinweis = null;
			// Closing the form is expected to bring up Form_EndeNachricht1. The callback reads the
			// second info label before pressing close, because after that click the dialog is
			// gone.
			Assert.True(MitDialog<Form_EndeNachricht1>(form.Close, d =>
			{
				hinweis = In<Label>(d, "Lbl_Info_2").Text;
				In<Button>(d, "But_Schliessen").PerformClick();
			}));
			return hinweis;
		}

		[Fact]
		public void MeldungenAbgeschaltetGeltenBeimNaechstenStart()
		{
			// Starts from an empty registry key; passing false keeps DeleteSubKeyTree from
			// throwing when the key is already missing.
			Registry.CurrentUser.DeleteSubKeyTree(UZV_Environment.RegSubKey, false);
			// ohne Startbildschirm öffnete der zweite Start sonst die zuletzt geöffnete Datei früherer Tests
			string[] zuletzt = UZV_Environment.GetRecentFiles();
			for (int i = 0; i < zuletzt.Length; i++)
				zuletzt[i] = "";
			Form_Main form = Starte();
			try
			{
				Aufruf(form, "StartbildschirmSchliessen");
				Assert.True(MitDialog<Form_MeldungenAnzeigeEdit>(() => Menue(form, "MItem_ExtrasMeldungen"), d =>
				{
					// With the key just deleted, the main-window message starts switched on; both
					// check boxes are then cleared and confirmed with OK.
					Assert.True(In<CheckBox>(d, "ChkBox_MainWindowEntry").Checked);
					In<CheckBox>(d, "ChkBox_MainWindowEntry").Checked = false;
					In<CheckBox>(d, "ChkBox_ClassEnterMsg").Checked = false;
					In<Button>(d, "But_OK").PerformClick();
				}));
				Beende(form);

				// ein neuer Programmlauf liest die Zustände aus der Registry
				UZV_Environment.SetNachrichtenAnzeige("MainWindowEntry", true);
				// Both flags are switched back on in memory first. The assertions below can then
				// only pass if the second start reads the cleared values from the registry,
				// written when the first form closed.
				UZV_Environment.SetNachrichtenAnzeige("ClassEnterMsg", true);
				using (form = Starte())
				{
					// MainWindowEntry read back as off means the second start shows no start
					// screen.
					Assert.False(Feld<Panel>(form, "Panel_Startbildschirm").Visible);
					Assert.Equal(UZV_Environment.Anzeige.Nein, UZV_Environment.GetNachrichtenAnzeige("ClassEnterMsg"));
					// TeacherEnterMsg was never touched and keeps Ja, so the untouched entries
					// keep their default.
					Assert.Equal(UZV_Environment.Anzeige.Ja, UZV_Environment.GetNachrichtenAnzeige("TeacherEnterMsg"));
				}
			}
			finally
			{
				// die anderen Tests erwarten Startbildschirm und Hinweise
				UZV_Environment.SetNachrichtenAnzeige("MainWindowEntry", true);
				UZV_Environment.SetNachrichtenAnzeige("ClassEnterMsg", true);
				// Also writes the restored flags to the registry, so the next start in another
				// test does not read the switched-off state.
				new UZV_Environment().WriteToRegistry();
			}
		}

		[Fact]
		public void FarbeAendertDasRasterUndStehtInDerKonfiguration()
		{
			// The finally block assigns this reference back and rewrites the configuration file.
			Dictionary<UZV_Environment.ProgColorTypes, Color> vorher = UZV_Environment.ProgColorsUsr;
			// Fully opaque, so ToArgb comparisons against rendered pixels and against the config
			// entry can match exactly.
			Color neu = Color.FromArgb(255, 12, 200, 34);
			try
			{
				Form_Main form = StarteMitBeispiel();
				Assert.True(MitDialog<Form_Farben>(() => Menue(form, "MItem_ExtrasFarben"), d =>
				{
					// Setting SelectedItem only selects an entry equal to this enum value, so the
					// list must hold the colour types themselves.
					In<ListBox>(d, "LstBox_Farben").SelectedItem = UZV_Environment.ProgColorTypes.StdZelle_1_BG;
					ColorDialog auswahl = Feld<ColorDialog>(d, "colorDialog1");
					// MitStandardDialog runs the Aendern click that opens the colour dialog; its
					// callback sets the colour and presses the dialog's okButton field as a user
					// would.
					MitStandardDialog(auswahl, In<Button>(d, "But_Aendern").PerformClick, () =>
					{
						auswahl.Color = neu;
						Feld<Button>(auswahl, "okButton").PerformClick();
					});
					In<Button>(d, "But_OK").PerformClick();
				}));

				Control raster = Feld<Control>(form, "cntrl_UZVTable1");
				using (Bitmap bild = new Bitmap(raster.Width, raster.Height))
				{
					raster.DrawToBitmap(bild, new Rectangle(Point.Empty, raster.Size));
					// Renders the timetable grid into a bitmap and scans the column at a quarter
					// of its width from top to bottom. The test passes if any pixel there has
					// exactly the new colour, so that column must cross at least one standard
					// cell.
					Assert.Contains(Enumerable.Range(0, bild.Height), y => bild.GetPixel(bild.Width / 4, y).ToArgb() == neu.ToArgb());
				}
				Beende(form);
				// Checked only after the program has closed. The colour is stored as its signed
				// ARGB integer inside an element named after the colour type: 255,12,200,34 is
				// 0xFF0CC822, written as -15939550.
				Assert.Contains("<StdZelle_1_BG>" + neu.ToArgb() + "</StdZelle_1_BG>", File.ReadAllText(UZV_Environment.GetConfigPath() + "EasyTime.config"));
			}
			finally
			{
				UZV_Environment.ProgColorsUsr = vorher;
				// Rewrites the file with the old colours so later tests that read EasyTime.config
				// see them.
				UZV_Environment.WriteConfigFile();
			}
		}

		[Fact]
		public void WiederherstellungsoptionenStellenAutosaveUndUndoSchritteUm()
		{
			// The autosave interval and the undo limit are static and outlive the test, so both
			// are kept here for the finally block.
			int intervall = UZV_Environment.AutosaveIntervall, schritte = UZV_Environment.MaxUndoSteps;
			List<string> meldungen = null;
			try
			{
				using (Form_Main form = StarteMitBeispiel())
				{
					Assert.True(MitDialog<Form_Einstellungen>(() => Menue(form, "MItem_ExtrasEinstellungen"), d =>
					{
						// 30 is in minutes; the assertion below expects a timer interval of 30 *
						// 60 * 1000 = 1,800,000 ms.
						In<TrackBar>(d, "Trackbar_AutosaveInterval").Value = 30;
						TextBox undo = In<TextBox>(d, "Txt_MaxUndoSteps");
						undo.Text = "3";
						// 3 is below the minimum: validating shows exactly one message and sets
						// the text to 10, the smallest accepted value.
						meldungen = Meldungen(() => d.ValidateChildren());
						Assert.Equal("10", undo.Text);
						undo.Text = "50";
						In<Button>(d, "But_OK").PerformClick();
					}));
					Assert.Equal(new[] { "Falsche Eingabe: Sie müssen mindestens 10 Undo-Schritte angeben." }, meldungen);
					// Fully qualified because System.Threading is imported as well, which makes
					// the plain name Timer ambiguous.
					System.Windows.Forms.Timer autosave = Feld<System.Windows.Forms.Timer>(form, "Timer_Autosave");
					Assert.True(autosave.Enabled);
					Assert.Equal(30 * 60 * 1000, autosave.Interval);
					Assert.Equal(50, UZV_Environment.MaxUndoSteps);
				}
			}
			finally
			{
				UZV_Environment.AutosaveIntervall = intervall;
				UZV_Environment.MaxUndoSteps = schritte;
			}
		}

		[Fact]
		public void VorlagenErstellenInDerInternenAusgabe()
		{
			// A unique temp name keeps repeated runs from reading each other's files.
			string faecher = Path.Combine(Path.GetTempPath(), "faecher-" + Guid.NewGuid() + ".txt");
			// A header line, two valid subjects and one line without a tab; all lines end in \n.
			File.WriteAllText(faecher, "Kürzel\tBezeichnung\nM\tMathematik\nohne Tabulator\nD\tDeutsch\n");
			using (Form_Main form = StarteMitBeispiel())
			{
				// nur die interne Ausgabe zeigt das Menü (InitProgram setzt Intern = false); hier wie in einer internen Ausgabe
				Assert.False(Feld<MenuItem>(form, "Menu_ExtrasVorlagen").Visible);
				// Set after the start, so the menu changes only once updateMenu runs; the finally
				// block resets it so later starts see the normal edition.
				UZV_Environment.Intern = true;
				try
				{
					Aufruf(form, "updateMenu");
					Assert.True(Feld<MenuItem>(form, "Menu_ExtrasVorlagen").Visible);
					SchuljahrListe typen = Feld<SchuljahrListe>(form, "alstSchuljahre");
					// The last school type before the test; its name provokes the duplicate
					// message and its subject count is compared with the new type.
					Schuljahr letzter = typen.GetSchuljahr(typen.Count - 1);
					List<string> meldungen = null;

					// Neuer Schultyp: ein vorhandener Name wird abgewiesen, dann übernimmt der neue die Fächer des letzten
					Assert.True(MitDialog<Form_Vorl_SchultypNeu>(() => Menue(form, "MItem_ExtrasVorlagenSchultyp"), d =>
					{
						ComboBox name = In<ComboBox>(d, "CmbBox_Name");
						name.Text = letzter.Name;
						// Meldungen records the message boxes raised during validation; the
						// existing name must raise exactly the duplicate message.
						meldungen = Meldungen(() => d.ValidateChildren());
						name.Text = "Gymnasium";
						d.ValidateChildren();
						In<Button>(d, "But_OK").PerformClick();
					}));
					Assert.Equal(new[] { "Doppelte Bezeichnung vergeben: Dieser Schultyp existiert bereits.\nSie können ihn nicht noch einmal anlegen." }, meldungen);
					// The new type is appended at the end of the list and becomes the form's
					// current school type.
					Schuljahr neu = typen.GetSchuljahr(typen.Count - 1);
					Assert.Equal("Gymnasium", neu.Name);
					Assert.Same(neu, Feld<Schuljahr>(form, "SchuljahrAkt"));
					Assert.Equal(letzter.Faecherliste.Count, neu.Faecherliste.Count);

					// Schultypen sortieren: den neuen eine Zeile nach oben
					Assert.True(MitDialog<Form_Schultypen>(() => Menue(form, "MItem_ExtrasVorlagenSortieren"), d =>
					{
						// Selects the last row, the new type; one But_Hoch click moves it up one
						// row, so it ends at Count - 2.
						Feld<LorreTia.DSGridView1>(d, "GridV1").SelectedRow = typen.Count - 1;
						In<Button>(d, "But_Hoch").PerformClick();
						In<Button>(d, "But_Schliessen").PerformClick();
					}));
					Assert.Same(neu, typen.GetSchuljahr(typen.Count - 2));

					// Fächer aus einer Textdatei mit Tabulatoren: Kopfzeile und Zeilen ohne Tabulator zählen nicht
					MitStandardDialog(Feld<OpenFileDialog>(form, "openFileDialog1"), () => Menue(form, "MItem_ExtrasVorlagenFaecher"),
						() => WaehleDatei(Feld<OpenFileDialog>(form, "openFileDialog1"), faecher));
					// Of the four lines in the file, only M and D become subjects, in file order;
					// afterwards the new type holds exactly these two.
					Assert.Equal(new[] { "M", "D" }, Enumerable.Range(0, neu.Faecherliste.Count).Select(i => neu.Faecherliste.GetFach(i).Kuerzel));

					// Landesinfo
					Assert.True(MitDialog<Form_Vorl_Landesinfo>(() => Menue(form, "MItem_ExtrasVorlagenLand"), d =>
					{
						In<TextBox>(d, "Txt_LandName").Text = "Freistaat Bayern";
						In<TextBox>(d, "Txt_LandKuerzel").Text = "BY";
						In<Button>(d, "But_OK").PerformClick();
					}));
					Schule schule = Feld<Schule>(form, "pSchuldaten");
					Assert.Equal("Freistaat Bayern", schule.LandName);
					Assert.Equal("BY", schule.LandKuerzel);
				}
				finally
				{
					UZV_Environment.Intern = false;
					// Deleting the temp file sits in finally, so it also runs when an assertion
					// fails.
					File.Delete(faecher);
				}
			}
		}

		[Fact]
		public void GeaenderteLandesinfoFragtBeimSchliessen()
		{
			using (Form_Main form = StarteMitBeispiel())
			{
				UZV_Environment.Intern = true;
				try
				{
					Aufruf(form, "updateMenu");
					Assert.True(MitDialog<Form_Vorl_Landesinfo>(() => Menue(form, "MItem_ExtrasVorlagenLand"), d =>
					{
						// Focus is asserted so the text changes in a focused box, as when a user
						// types.
						Assert.True(In<TextBox>(d, "Txt_LandKuerzel").Focus());
						In<TextBox>(d, "Txt_LandKuerzel").Text = "BY";
						In<Button>(d, "But_OK").PerformClick();
					}));
					// Closing the file after the change must ask exactly one question that
					// contains "Änderungen speichern?"; the answer is No.
					Assert.Contains("Änderungen speichern?", Meldungen(() => Menue(form, "MItem_DateiSchliessen"), DialogResult.No).Single());
				}
				finally
				{
					UZV_Environment.Intern = false;
				}
			}
		}

		[Fact]
		public void HilfeGibtDateiUndThemaAnDenBetrachter()
		{
			string ordner = Path.Combine(Path.GetTempPath(), "hilfe-" + Guid.NewGuid());
			Directory.CreateDirectory(ordner);
			string betrachter = Path.Combine(ordner, "betrachter.sh"), protokoll = Path.Combine(ordner, "aufruf.txt");
			// A shell script appends its arguments to aufruf.txt, one line per call;
			// MONO_HELP_VIEWER sends help requests to it, so the test can read which file and
			// topic each request passed.
			File.WriteAllText(betrachter, "#!/bin/sh\necho \"$@\" >> " + protokoll + "\n");
			// Without the execute bit the script could not run; WaitForExit makes sure the bit is
			// set before the first help call.
			System.Diagnostics.Process.Start("chmod", "+x " + betrachter).WaitForExit();
			Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", betrachter);
			try
			{
				using (Form_Main form = Starte())
				{
					// Calls the start screen's online-help link handler directly, with a click
					// argument whose link is null; this is the first of the two expected help
					// calls.
					Aufruf(form, "Link_OnlineHilfe_1_LinkClicked", form, new LinkLabelLinkClickedEventArgs(null));
					Aufruf(form, "StartbildschirmSchliessen");
					MitDialog<Form_Einstellungen>(() => Menue(form, "MItem_ExtrasEinstellungen"), d =>
					{
						In<Button>(d, "But_Hilfe").PerformClick();
						In<Button>(d, "But_Abbrechen").PerformClick();
					});
				}
				// The viewer runs as its own process, so its log may appear late. The loop polls
				// every 100 ms for at most 50 rounds, about five seconds, until the log has two
				// lines.
				for (int i = 0; i < 50 && (!File.Exists(protokoll) || File.ReadAllLines(protokoll).Length < 2); i++)
					Thread.Sleep(100);
				// Each line is the help file in the program folder, then :: and the topic path
				// inside it: first the overview, then the autosave page of the settings dialog.
				Assert.Equal(new[] {
					Programmordner + "EasyTime_URV.chm::/05-programm-hilfe/easy-time-schulsoftware-ubersicht.htm",
					Programmordner + "EasyTime_URV.chm::/05-programm-hilfe/Dialoge/autosave.htm" }, File.ReadAllLines(protokoll));
			}
			finally
			{
				// Clearing the variable and deleting the folder with its contents leave no viewer
				// set for later tests.
				Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null);
				Directory.Delete(ordner, true);
			}
		}

		[Fact]
		public void HinweisdialogeUndInfoZeigenIhreTexte()
		{
			using (Form_Main form = Starte())
			{
				Dictionary<string, string> texte = new Dictionary<string, string>();
				// Each callback reads the dialog's rich text box and then closes the dialog with
				// Close rather than a button.
				AlsProgramm(() =>
				{
					MitDialog<Form_FehlerMelden>(() => Menue(form, "MItem_HilfeFehler"), d => { texte["Fehler"] = In<RichTextBox>(d, "RTxt_Info").Text; d.Close(); });
					MitDialog<Form_WunschMelden>(() => Menue(form, "MItem_HilfeWunsch"), d => { texte["Wunsch"] = In<RichTextBox>(d, "RTxt_Info").Text; d.Close(); });
					MitDialog<Form_Empfehlung>(() => Menue(form, "MItem_HilfeEmpfehlung"), d => { texte["Empfehlung"] = In<RichTextBox>(d, "RTxt_Info").Text; d.Close(); });
				});
				Assert.StartsWith("Sie haben ein Problem oder einen Fehler gefunden?", texte["Fehler"]);
				Assert.StartsWith("Ihnen fehlt eine Funktion?", texte["Wunsch"]);
				Assert.StartsWith("Das Programm hat Ihnen geholfen?", texte["Empfehlung"]);

				Assert.True(MitDialog<Form_About>(() => Menue(form, "MItem_HilfeInfo"), d =>
				{
					// Joins the four labels with | so one comparison checks them all; an empty
					// licence-number label leaves two bars in a row.
					texte["Info"] = string.Join("|", new[] { "Label_Vesion", "Lbl_Registrierungsname", "Lbl_Lizenznummer", "Lbl_Aktivierung" }.Select(n => In<Label>(d, n).Text));
					d.Close();
				}));
				Assert.Equal("Version 5.22|Demo-Version||Laufzeit noch 1 Tage.", texte["Info"]);
			}
		}

		[Fact]
		public void KaufenLizenznummerUndAktivierenVerweigertDieLizenzbibliothek()
		{
			using (Form_Main form = StarteMitBeispiel())
			{
				string kaufen = null;
				AlsProgramm(() => MitDialog<Form_Kaufen>(() => Menue(form, "MItem_HilfeKaufen"), d =>
				{
					// Joins both rich text boxes with |; only the start of the first one is
					// checked.
					kaufen = In<RichTextBox>(d, "RTxt_Info_1").Text + "|" + In<RichTextBox>(d, "RTxt_Info_2").Text;
					In<Button>(d, "But_Schliessen").PerformClick();
				}));
				Assert.StartsWith("Sie können die Vollversion auf zwei Wegen bestellen", kaufen);

				List<string> meldungen = new List<string>();
				Assert.True(MitDialog<Form_LizenzEingeben>(() => Menue(form, "MItem_HilfeLizenznummer"), d =>
				{
					meldungen.AddRange(Meldungen(In<Button>(d, "But_Lizenz").PerformClick));
					In<TextBox>(d, "Txt_Lizenznummer").Text = "ABCDE-12345-FGHIJ";
					meldungen.AddRange(Meldungen(In<Button>(d, "But_Lizenz").PerformClick));
					In<Button>(d, "But_Schliessen").PerformClick();
				}));
				Assert.True(MitDialog<Form_Aktivierung>(() => Menue(form, "MItem_HilfeAktivieren"), d =>
				{
					meldungen.AddRange(Meldungen(In<Button>(d, "But_Online").PerformClick));
					In<Button>(d, "But_Schliessen").PerformClick();
				}));
				// Only the text before the first colon is compared, so these are the message
				// titles in click order: empty input, wrong number, and activation without a
				// stored number.
				Assert.Equal(new[] { "Fehlende Eingabe", "Falsche Lizenznummer", "Fehlende Lizenznummer" }, meldungen.Select(m => m.Split(':')[0]));
				Assert.True(UZV_Environment.Demo);
				// After all refusals the program still runs as a demo, which the window title
				// shows as well.
				Assert.Contains("D e m o", form.Text);
			}
		}

		[Fact]
		public void AbgelaufeneLizenzBeendetMitIhremDialogUndDemoErinnertBeimBeenden()
		{
			// Each case pairs a refused status with the date-changed flag; Abgelaufen.Erwartet
			// gives the dialog type and title expected for it.
			foreach (Abgelaufen lizenz in new[] {
				new Abgelaufen(LPStatusDLL310.lpe_LFE_DATE_EXP, false), new Abgelaufen(LPStatusDLL310.lpe_LFE_EST_TOTAL_EXPIRED, false),
				new Abgelaufen(LPStatusDLL310.lpe_LFE_INVALID_STATUS, true) })
			{
				// A new main form for each case, because a failed check disposes the form, as the
				// assertion below requires.
				Form_Main form = new Form_Main();
				form.Show();
				string titel = null;
				bool ergebnis = true;
				// Accepts any dialog derived from Form_LizenzDialogBase. The callback records its
				// concrete type and title, then presses But_Schliessen on Form_Abgelaufen1 and
				// But_Spaeter on the other two.
				Assert.True(MitDialog<Form_LizenzDialogBase>(() => ergebnis = form.Form_Main_CheckLicence(lizenz), d =>
				{
					titel = d.GetType().Name + ": " + In<Label>(d, "Lbl_Titel").Text;
					In<Button>(d, d is Form_Abgelaufen1 ? "But_Schliessen" : "But_Spaeter").PerformClick();
				}));
				Assert.False(ergebnis);
				Assert.True(form.IsDisposed);
				Assert.Equal(lizenz.Erwartet, titel);
			}

			// Der Ersatz verweigert: das Programm läuft als Demo-Version und erinnert beim Beenden daran.
			Form_Main demo = Starte();
			// The plain library object refuses as well, yet the check returns true and the program
			// goes on as a demo.
			Assert.True(demo.Form_Main_CheckLicence(new LicProtectorDLL310Class()));
			Assert.Equal("Sie haben noch 1 Tage für weitere Tests.", Beende(demo));
		}

		/// <summary>
		/// Lizenzbibliothek, die wie der Ersatz verweigert und dazu einen abgelaufenen Zeitraum oder ein
		/// verstelltes Datum meldet.
		/// </summary>
		class Abgelaufen : LicProtectorDLL310Class, LicProtectorDLL310
		{
			readonly LPStatusDLL310 pStatus;
			readonly bool pDatumVerstellt;
			public Abgelaufen(LPStatusDLL310 status, bool datumVerstellt) { pStatus = status; pDatumVerstellt = datumVerstellt; }
			/// <summary>
			/// The class lists LicProtectorDLL310 again, so calls through that interface reach
			/// these new members. Calls through the LicProtectorDLL310Class type still reach the
			/// base members.
			/// </summary>
			public new LPStatusDLL310 Validate(string modul, string kennwort, bool pruefen) => pStatus;
			public new bool SysdateChanged => pDatumVerstellt;
			/// <summary>
			/// The date flag is checked first. lpe_LFE_DATE_EXP with false gives Form_Abgelaufen1;
			/// lpe_LFE_INVALID_STATUS with true gives Form_Abgelaufen3.
			/// </summary>
			public string Erwartet => pDatumVerstellt ? "Form_Abgelaufen3: Datum manipuliert"
				: pStatus == LPStatusDLL310.lpe_LFE_DATE_EXP ? "Form_Abgelaufen1: EasyTime Unterrichtsverteilung Demo-Version"
				: "Form_Abgelaufen2: Aktivierungszeitraum abgelaufen";
		}
	}
}
