/*
 * Edits the master data of the example project through its dialogs (school, subjects, teachers,
 * timetables, classes, renaming) and then checks the school year objects, the main grid and the
 * teacher list. The helpers imitate a user: the focus moves before typing and clicking, so each
 * field is checked when it is left, and grid cells are clicked with raw mouse messages. Bediene
 * runs each dialog's steps inside its modal loop and turns an error there into a closed dialog and
 * a failed test. Raster, Zeile and Lehrerliste read the main window's private controls to compare
 * the texts shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using DorleTix;
using LorreTia;
using NorviRio;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The same collection as the other UI tests, so xUnit runs these one after another, never in
	/// parallel.
	/// </summary>
	[Collection("WinForms")]
	public class StammdatenTests
	{
		#region Hilfen
		static T Feld<T>(object ziel, string name) { return MainFormFixture.Feld<T>(ziel, name); }

		static void Menue(Form_Main form, string eintrag) { Feld<MenuItem>(form, eintrag).PerformClick(); }

		/// <summary>Gibt dem Feld den Fokus und schreibt wie ein Benutzer; geprüft wird beim Verlassen.</summary>
		static void Tippe(Control feld, string text) { Assert.True(feld.Focus(), feld.Name + " nimmt keinen Fokus"); feld.Text = text; }

		/// <summary>
		/// The last assertion fails when the entry is not in the list, so a renamed item shows up
		/// at the step that chose it.
		/// </summary>
		static void Waehle(ComboBox box, string eintrag) { Assert.True(box.Focus(), box.Name + " nimmt keinen Fokus"); box.SelectedItem = eintrag; Assert.Equal(eintrag, box.SelectedItem); }

		/// <summary>
		/// Klickt eine Schaltfläche mit der Maus: sie bekommt den Fokus, das prüft das verlassene Feld;
		/// weist die Prüfung es ab, bleibt der Fokus dort und der Klick verfällt.
		/// </summary>
		static void Druecke(Button knopf) { if (knopf.Focus()) knopf.PerformClick(); Application.DoEvents(); }

		/// <summary>Klickt mit der Maus in eine Zelle eines Gitters.</summary>
		static void KlickeZelle(DSGridViewBase gitter, int spalte, int zeile)
		{
			// The x position is the centre of the column: border plus the widths of all columns to
			// its left plus half its own width, e.g. border 1 and widths 40, 60 give 1 + 40 + 30 =
			// 71 for column 1.
			int x = gitter.BorderWidth + Enumerable.Range(0, spalte).Sum(i => gitter.getColumnWidth(i)) + gitter.getColumnWidth(spalte) / 2;
			// wie ein Benutzer: erst so weit blättern, dass die Zeile zu sehen ist
			ScrollBar bild = Feld<ScrollBar>(gitter, "vScrollBar");
			// Scrolls when the row lies above the first row shown, or when header rows plus the
			// rows down to it don't fit: with RowHeight 20, HeaderRows 1, Value 0 and row 9, (9 +
			// 1 + 1) * 20 = 220 exceeds a height of 200, so Value becomes 9.
			if (zeile < bild.Value || (zeile - bild.Value + gitter.HeaderRows + 1) * gitter.RowHeight > gitter.Height)
				bild.Value = zeile;
			// The y position is the centre of the row below the headers: with Value 9, row 9, one
			// header and RowHeight 20 it is 1 * 20 + 10 = 30; Math.Max keeps a negative scroll
			// value from shifting the row.
			int y = (zeile - Math.Max(bild.Value, 0) + gitter.HeaderRows) * gitter.RowHeight + gitter.RowHeight / 2;
			// die Nachrichten der Maustaste: Mono gibt dem Gitter dabei den Fokus wie bei einem echten Klick
			MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
			// Button down sends wParam 1, the left button held, and button up sends 0; lParam
			// packs y into the high 16 bits and x into the low ones, as Windows mouse messages do.
			foreach (int nachricht in new[] { 0x0201, 0x0202 })
				wndProc.Invoke(gitter, new object[] { Message.Create(gitter.Handle, nachricht, (IntPtr)(nachricht == 0x0201 ? 1 : 0), (IntPtr)((y << 16) | x)) });
		}

		/// <summary>Bedient den Dialog T, der bei aufruf erscheint; ein Fehler darin schließt ihn und schlägt fehl.</summary>
		static void Bediene<T>(Action aufruf, Action<T> aktion) where T : Form
		{
			Exception fehler = null;
			Timer zu = null;
			bool erschienen = MainFormFixture.MitDialog<T>(aufruf, d =>
			{
				// Each step runs in the dialog's modal loop, where an exception would never reach
				// the test directly, so it is caught and kept.
				try { aktion(d); }
				catch (Exception e)
				{
					// schließt den Dialog und beantwortet jede Rückfrage, die das Schließen stellt
					fehler = e;
					zu = new Timer { Interval = 50 };
					// Without this timer, a question raised by closing the dialog would wait for
					// an answer and ShowDialog would never return.
					zu.Tick += (s, a) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && f != d).ToList()) f.DialogResult = DialogResult.OK; };
					zu.Start();
					// Abort ends the modal loop, so MitDialog returns and the stored error can be
					// thrown below.
					d.DialogResult = DialogResult.Abort;
				}
			});
			// Disposed only after the modal loop has ended, when no question can still be open.
			if (zu != null)
				zu.Dispose();
			if (fehler != null)
				throw new Exception("Fehler im Dialog " + typeof(T).Name + ": " + fehler.Message, fehler);
			// Checked after the error, so a step that failed inside the dialog is reported before
			// a missing dialog.
			Assert.True(erschienen, typeof(T).Name + " erschien nicht");
		}

		/// <summary>Die Texte aller Zellen des Rasters im Hauptfenster.</summary>
		static List<string> Raster(Form_Main form)
		{
			UZVCell[,] zellen = Feld<UZVCell[,]>(Feld<Cntrl_UZVTable>(form, "cntrl_UZVTable1"), "pCells");
			// Casting the two-dimensional array lists the cells row by row, left to right.
			return zellen.Cast<UZVCell>().Select(z => z.Text1).ToList();
		}

		/// <summary>Eine Zeile des Rasters: das Fach, die offenen Stunden, dann je Klasse Zeit und Lehrkraft.</summary>
		static List<string> Zeile(Form_Main form, string fach)
		{
			UZVCell[,] zellen = Feld<UZVCell[,]>(Feld<Cntrl_UZVTable>(form, "cntrl_UZVTable1"), "pCells");
			// The subject must occur exactly once in column 0; Single throws otherwise.
			int zeile = Enumerable.Range(0, zellen.GetLength(0)).Single(z => zellen[z, 0].Text1 == fach);
			return Enumerable.Range(0, zellen.GetLength(1)).Select(s => zellen[zeile, s].Text1).ToList();
		}

		/// <summary>Die Lehrerliste des Hauptfensters als "Kürzel offene Stunden".</summary>
		static List<string> Lehrerliste(Form_Main form)
		{
			DSGridView1 gitter = Feld<DSGridView1>(form, "GridV1_Lehrer");
			// Takes one row per line of the grid, joining the abbreviation from column 0 with the
			// open hours from column 1.
			return Enumerable.Range(0, gitter.GridSize.Height).Select(z => gitter.getValue(0, z) + " " + gitter.getValue(1, z)).ToList();
		}

		/// <summary>Schließt den Hinweis, der über der Liste eines Dialogs liegt.</summary>
		static void SchliesseHinweis(Form dialog)
		{
			// The warning panel covers the list only sometimes, so the button is pressed only
			// while it is visible.
			if (Feld<Panel>(dialog, "pnlWarning").Visible)
				Druecke(Feld<Button>(dialog, "But_SB_Schliessen"));
		}

		/// <summary>Schreibt wie ein Benutzer in eine Zelle eines bearbeitbaren Gitters: anklicken, tippen, weiterklicken.</summary>
		static void TippeInZelle(DSGridView1 gitter, int spalte, int zeile, string wert)
		{
			KlickeZelle(gitter, spalte, zeile);
			Feld<TextBox>(gitter, "Txt_EditBox").Text = wert;
			// Clicking column 0 of the same row moves editing out of the box so the grid takes the
			// typed value.
			KlickeZelle(gitter, 0, zeile);
		}

		/// <summary>Benennt über den Dialog Umbenennen ein Fach (0), eine Lehrkraft (1) oder eine Klasse (2) um.</summary>
		static void Umbenennen(Form_Main form, int art, string alt, string neu)
		{
			Bediene<Form_Umbenennen>(() => Menue(form, "MItem_StammUmbenennen"), d =>
			{
				ComboBox typ = Feld<ComboBox>(d, "cmbBox_ItemType");
				// art selects by position in the type list, as the summary gives: 0 subject, 1
				// teacher, 2 class.
				Waehle(typ, typ.Items[art].ToString());
				Waehle(Feld<ComboBox>(d, "cmbBox_NameAlt"), alt);
				Tippe(Feld<TextBox>(d, "txt_WertNeu"), neu);
				Druecke(Feld<Button>(d, "But_OK"));
			});
		}

		/// <summary>Stellt die Schule über den Dialog Schule auf Bayern um (andere Zusatzangaben in den Dialogen).</summary>
		static void NachBayern(Form_Main form)
		{
			Bediene<Form_Schule>(() => Menue(form, "MItem_StammSchule"), d =>
			{
				Waehle(Feld<ComboBox>(d, "CmbBox_Bundesland"), "Bayern");
				Druecke(Feld<Button>(d, "But_OK"));
			});
		}
		#endregion

		[Fact]
		public void SchuleCancelKeepsDataOkTakesStateAndBavarianType()
		{
			using (Form_Main form = MainFormFixture.StarteMitBeispiel())
			{
				Bediene<Form_Schule>(() => Menue(form, "MItem_StammSchule"), d =>
				{
					Tippe(Feld<TextBox>(d, "Txt_Schulname"), "Falsch");
					Druecke(Feld<Button>(d, "But_Abbrechen"));
				});
				// Cancel drops the typed name, and the school keeps the example's name.
				Assert.Equal("Realschule am Stadtpark", Feld<Schule>(form, "pSchuldaten").Name);

				Bediene<Form_Schule>(() => Menue(form, "MItem_StammSchule"), d =>
				{
					Tippe(Feld<TextBox>(d, "Txt_Bearbeitername"), "Berg");
					Waehle(Feld<ComboBox>(d, "CmbBox_Bundesland"), "Bayern");
					Waehle(Feld<ComboBox>(d, "CmbBox_Schultyp"), "Gymnasium");
					ComboBox bayern = Feld<ComboBox>(d, "CmbBox_Schultyp_Bayern");
					// The list of Bavarian school types appears only after Bavaria is chosen as
					// the state.
					Assert.Equal(new[] { "- Keiner -", "GY", "MS", "RS" }, bayern.Items.Cast<string>());
					Waehle(bayern, "GY");
					Tippe(Feld<TextBox>(d, "Txt_Schulnummer"), "0815");
					Druecke(Feld<Button>(d, "But_OK"));
				});
				Schule schule = Feld<Schule>(form, "pSchuldaten");
				// All six values typed or chosen are expected in the school object after OK.
				Assert.Equal(new[] { "Realschule am Stadtpark", "Berg", "Bayern", "Gymnasium", "GY", "0815" },
					new[] { schule.Name, schule.Bearbeiter, schule.Bundesland, schule.Typ, schule.TypWinLD, schule.IDKultmin });
				// Changing the school marks the project as changed.
				Assert.True(Feld<bool>(form, "bChanged"));
			}
		}

		[Fact]
		public void FaecherAddChangeOrderDeleteReachGrid()
		{
			using (Form_Main form = MainFormFixture.StarteMitBeispiel())
			{
				Bediene<Form_Faecher2>(() => Menue(form, "MItem_StammFaecher"), d =>
				{
					DSGridView1 liste = Feld<DSGridView1>(d, "GridV1");
					Control fach = Feld<Control>(d, "cntrl_FachNRW1");
					// Row 2 is selected before a new subject is added; in the final order IF ends
					// up third, after D and E.
					KlickeZelle(liste, 0, 2);
					Druecke(Feld<Button>(d, "But_Neu"));
					// der Fokus steht schon im Kürzel
					TextBox kuerzel = Feld<TextBox>(fach, "Txt_Kuerzel");
					Assert.True(kuerzel.Focused);
					kuerzel.Text = "IF";
					Tippe(Feld<TextBox>(fach, "Txt_Langname"), "Informatik");
					Tippe(Feld<TextBox>(fach, "Txt_KuerzelStat"), "IF");
					Druecke(Feld<Button>(d, "But_Hoch"));
					KlickeZelle(liste, 0, 14);
					Tippe(Feld<TextBox>(fach, "Txt_Langname"), "Wahlpflicht I");
					KlickeZelle(liste, 1, 11);
					// Row 11 must hold MU, the subject deleted next; afterwards the grid shows no
					// MU.
					Assert.Equal("MU", liste.getValue(0, 11));
					Druecke(Feld<Button>(d, "But_Loeschen"));
					Druecke(Feld<Button>(d, "But_Schliessen"));
				});
				FaecherListe faecher = Feld<Schuljahr>(form, "SchuljahrAkt").Faecherliste;
				Assert.Equal("D E IF M BI PH CH EK GE PK KU SP RE WP", string.Join(" ", faecher.Cast<Fach>().Select(f => f.Kuerzel)));
				Assert.Equal("Informatik IF", faecher.GetFach(2).Name + " " + faecher.GetFach(2).StatistikKuerzel);
				Assert.Equal("Wahlpflicht I", faecher.GetFach("WP", true).Name);
				List<string> raster = Raster(form);
				Assert.Contains("IF", raster);
				Assert.DoesNotContain("MU", raster);
				// Lange gab Musik in allen Klassen: 7 Stunden werden frei
				Assert.Contains("LAN 8", Lehrerliste(form));
			}
		}

		[Fact]
		public void LehrerAddChangeHoursAndSubjectsDeleteReachTeacherList()
		{
			using (Form_Main form = MainFormFixture.StarteMitBeispiel())
			{
				Bediene<Form_Lehrer2>(() => Menue(form, "MItem_StammLehrer"), d =>
				{
					SchliesseHinweis(d);
					Feld<CheckBox>(d, "ChkBox_Ausfuehrlich").Checked = true;
					DSGridView1 liste = Feld<DSGridView1>(d, "GridV1");
					ListView faecher = Feld<ListView>(d, "LstV_Faecherliste");
					Control person = Feld<Control>(d, "cntrl_LehrerNRW1");
					KlickeZelle(liste, 0, 1);
					// Row 1 is the teacher KOC, whose subjects are checked below, and who now
					// holds 20 hours in total.
					Tippe(Feld<TextBox>(d, "Txt_StundenGesamt"), "20");
					// The list view takes the focus first, so the hours field is left and checked
					// before an item is ticked.
					Assert.True(faecher.Focus());
					faecher.Items[5].Checked = true;
					Druecke(Feld<Button>(d, "But_Neu"));
					TextBox kuerzel = Feld<TextBox>(d, "Txt_Kuerzel");
					Assert.True(kuerzel.Focused);
					kuerzel.Text = "NEU";
					Tippe(Feld<TextBox>(d, "Txt_Langname"), "Neumann");
					Tippe(Feld<TextBox>(d, "Txt_StundenGesamt"), "24");
					// ein einzelnes Minus zählt als 0
					Tippe(Feld<TextBox>(d, "Txt_StundenAusgleich"), "-");
					Tippe(Feld<TextBox>(d, "Txt_StundenAbzug1"), "2");
					Assert.True(faecher.Focus());
					faecher.Items[0].Checked = true;
					faecher.Items[2].Checked = true;
					Tippe(Feld<TextBox>(person, "Txt_Vorname"), "Nina");
					Tippe(Feld<TextBox>(person, "Txt_KuerzelStat"), "NEUM");
					KlickeZelle(liste, 0, 7);
					Assert.Equal("LAN", liste.getValue(0, 7));
					Druecke(Feld<Button>(d, "But_Loeschen"));
					Druecke(Feld<Button>(d, "But_Schliessen"));
				});
				LehrerListe lehrer = Feld<Schuljahr>(form, "SchuljahrAkt").Lehrerliste;
				Lehrer neu = lehrer.GetLehrer("NEU", true);
				// 22 hours to hold are the 24 in total minus the 2 deducted, and the single minus
				// adds a balance of 0.
				Assert.Equal("Neumann Nina NEUM D M 22", string.Join(" ", neu.Name, neu.Vorname, neu.StatistikKuerzel, neu.Faecher[0], neu.Faecher[1], neu.StundenZuHalten));
				Assert.Equal(new[] { "M", "PH", "CH" }, lehrer.GetLehrer("KOC", true).Faecher.Cast<string>());
				// Koch hält nun 20 - 9 = 11 Stunden und hat 16 vergeben
				Assert.Equal(new[] { "BRA 3", "KOC -5", "NEU 22", "WEB 1", "SCT 0,5", "HOF 2", "DEM 1,5", "KRU 1,5" }, Lehrerliste(form));
				// Column 3 is the teacher of the first class; with LAN deleted, that MU entry
				// shows ?.
				Assert.Equal("?", Zeile(form, "MU")[3]);
			}
		}

		[Fact]
		public void StundentafelnAddRangeEditHoursNarrowWithConfirmDelete()
		{
			using (Form_Main form = MainFormFixture.StarteMitBeispiel())
			{
				Bediene<Form_Stundentafeln3>(() => Menue(form, "MItem_StammSttafeln"), d =>
				{
					DSGridView1 liste = Feld<DSGridView1>(d, "GridV1");
					DSGridView1 tafel = Feld<DSGridView1>(d, "GridV1_Tafel");
					// Realschule: Wahlpflicht in Jahrgang 5 (Zeile 13, Spalte 1) von 0 auf 2 Stunden
					TippeInZelle(tafel, 1, 13, "2");
					Druecke(Feld<Button>(d, "But_Neu"));
					Assert.True(Feld<TextBox>(d, "Txt_Name").Focused);
					Feld<TextBox>(d, "Txt_Name").Text = "Förder";
					Waehle(Feld<ComboBox>(d, "CmbBox_JahrgangsstufeVon"), "5");
					Waehle(Feld<ComboBox>(d, "CmbBox_JahrgangsstufeBis"), "6");
					// With the range 5 to 6 the table gets a column headed Jgs 6.
					Assert.Equal(" Jgs 6", tafel.getHeader(4));
					TippeInZelle(tafel, 1, 0, "4");
					TippeInZelle(tafel, 1, 1, "-");
					// Jahrgang 5 hat Stunden: die Rückfrage erscheint, "Löschen" nimmt ihn heraus
					Assert.True(MainFormFixture.MitDialog<Form_StundentafelnMsg_1>(() => Waehle(Feld<ComboBox>(d, "CmbBox_JahrgangsstufeVon"), "6"),
						m => Feld<Button>(m, "But_OK").PerformClick()));
					Druecke(Feld<Button>(d, "But_Neu"));
					Feld<TextBox>(d, "Txt_Name").Text = "Alt";
					Druecke(Feld<Button>(d, "But_Loeschen"));
					// After Alt is deleted the list holds RS and Förder again.
					Assert.Equal(2, liste.GridSize.Height);
					Druecke(Feld<Button>(d, "But_Schliessen"));
				});
				Schuljahr jahr = Feld<Schuljahr>(form, "SchuljahrAkt");
				Assert.Equal(new[] { "RS", "Förder" }, jahr.Stundentafelliste.Cast<Stundentafel>().Select(t => t.Name));
				Assert.Equal("RS::5 RS::6 RS::7 RS::8 RS::9 RS::10 Förder::6", string.Join(" ", jahr.Stundenlistenliste.Cast<Stundenliste>().Select(l => l.ID)));
				// Once the range is narrowed to 6, only the list for Jahrgang 6 remains for
				// Förder, and it holds no hours.
				Assert.Equal(0, jahr.Stundenlistenliste.GetListe("Förder::6").StundenGesamt);
				// im Raster: 2 Stunden Wahlpflicht in der 5a, offen nun 8 statt 6
				List<string> wp = Zeile(form, "WP");
				Assert.Equal(new[] { "8,00", "2" }, new[] { wp[1], wp[2] });
			}
		}

		[Fact]
		public void RenamedTableOfTheExampleKeepsItsHoursAndTeachers()
		{
			using (Form_Main form = MainFormFixture.StarteMitBeispiel())
			{
				List<string> raster = Raster(form);
				Bediene<Form_Stundentafeln3>(() => Menue(form, "MItem_StammSttafeln"), d =>
				{
					// The new name changes every list ID of the table to Real::<Jahrgang>.
					Tippe(Feld<TextBox>(d, "Txt_Name"), "Real");
					Druecke(Feld<Button>(d, "But_Schliessen"));
				});
				Schuljahr jahr = Feld<Schuljahr>(form, "SchuljahrAkt");
				Assert.Equal("Real::5 Real::6 Real::7 Real::8 Real::9 Real::10", string.Join(" ", jahr.Stundenlistenliste.Cast<Stundenliste>().Select(l => l.ID)));
				// The renamed table must leave every grid text unchanged, hours and teachers
				// included.
				Assert.Equal(raster, Raster(form));
			}
		}

		[Fact]
		public void KlassenAddWithTableAndTeachersChangeDeleteReachGrid()
		{
			using (Form_Main form = MainFormFixture.StarteMitBeispiel())
			{
				Bediene<Form_KLassen2>(() => Menue(form, "MItem_StammKlassen"), d =>
				{
					SchliesseHinweis(d);
					Feld<CheckBox>(d, "ChkBox_Ausfuehrlich").Checked = true;
					DSGridView1 liste = Feld<DSGridView1>(d, "GridV1");
					// Row 5 is selected before a new class is added.
					KlickeZelle(liste, 0, 5);
					Druecke(Feld<Button>(d, "But_Neu"));
					TextBox name = Feld<TextBox>(d, "Txt_Name");
					Assert.True(name.Focused);
					name.Text = "10b";
					Waehle(Feld<ComboBox>(d, "CmbBox_Stundentafel"), "RS");
					Waehle(Feld<ComboBox>(d, "CmbBox_Jahrgangsstufe"), "10");
					Waehle(Feld<ComboBox>(d, "CmbBox_Lehrer1"), "KOC");
					Waehle(Feld<ComboBox>(d, "CmbBox_Lehrer2"), "WEB");
					Tippe(Feld<TextBox>(Feld<Control>(d, "cntrl_KlasseNRW1"), "Txt_KuerzelStat"), "10B");
					// Switches to the class in row 0 and gives it HOF as second teacher, which the
					// grid later shows as 5a (BRA / HOF).
					KlickeZelle(liste, 0, 0);
					Waehle(Feld<ComboBox>(d, "CmbBox_Lehrer2"), "HOF");
					KlickeZelle(liste, 0, 4);
					// Row 4 must be 9a, the class deleted next; it is missing from the grid
					// afterwards.
					Assert.Equal("9a", liste.getValue(0, 4));
					Druecke(Feld<Button>(d, "But_Loeschen"));
					Druecke(Feld<Button>(d, "But_Schliessen"));
				});
				KlassenListe klassen = Feld<Schuljahr>(form, "SchuljahrAkt").Klassenliste;
				Klasse neu = klassen.GetKlasse("10b", true);
				// The class stores the list ID built from table name and Jahrgang, here RS::10.
				Assert.Equal("RS::10 KOC WEB 10B", string.Join(" ", neu.Stundenliste, neu.Lehrer.Kuerzel, neu.KoLehrer.Kuerzel, neu.StatistikKuerzel));
				List<string> raster = Raster(form);
				Assert.Equal(new[] { "5a  (BRA / HOF)", "6a  (WEB / ---)", "7a  (HOF / ---)", "8a  (LAN / ---)", "10a  (SCT / ---)", "10b  (KOC / WEB)" },
					raster.Where(t => t != null && t.Contains("(")));
				// die 10b braucht 4 Stunden Deutsch, die noch niemand gibt; die Stunden der 9a werden frei
				Assert.Equal(new[] { "4", "?" }, Zeile(form, "D").Skip(12).Take(2));
				Assert.Contains("BRA 9", Lehrerliste(form));
				Assert.Contains("DEM 5,5", Lehrerliste(form));
			}
		}

		[Fact]
		public void UmbenennenSubjectTeacherClassFollowsEverywhere()
		{
			using (Form_Main form = MainFormFixture.StarteMitBeispiel())
			{
				Umbenennen(form, 0, "D (Deutsch)", "DE");
				Umbenennen(form, 1, "BRA (Brandt)", "BRT");
				Umbenennen(form, 2, "5a", "5b");
				Schuljahr jahr = Feld<Schuljahr>(form, "SchuljahrAkt");
				// BRA taught D and GE; the renamed subject follows in the renamed teacher's list.
				Assert.Equal(new[] { "DE", "GE" }, jahr.Lehrerliste.GetLehrer("BRT", true).Faecher.Cast<string>());
				Assert.NotNull(jahr.Stundenlistenliste.GetListe("RS::5").Fachstunden.GetFachStunden("DE"));
				Assert.Equal("BRT", jahr.Klassenliste.GetKlasse("5b", true).Lehrer.Kuerzel);
				Assert.Contains("5b  (BRT / KRU)", Raster(form));
				// Deutsch in der 5b: 5 Stunden bei Brandt
				Assert.Equal(new[] { "5", "BRT" }, Zeile(form, "DE").Skip(2).Take(2));
				// BRT stays in the first row of the teacher list with 3 open hours.
				Assert.Equal("BRT 3", Lehrerliste(form)[0]);
			}
		}

		[Fact]
		public void DuplicateAbbreviationGivesMessageAndKeepsEditing()
		{
			using (Form_Main form = MainFormFixture.StarteMitBeispiel())
			{
				NachBayern(form);
				Bediene<Form_Faecher2>(() => Menue(form, "MItem_StammFaecher"), d =>
				{
					TextBox kuerzel = Feld<TextBox>(Feld<Control>(d, "cntrl_FachBayern1"), "Txt_Kuerzel");
					// Row 1 is selected, then its abbreviation is changed to D, which the first
					// subject already uses.
					KlickeZelle(Feld<DSGridView1>(d, "GridV1"), 0, 1);
					Assert.Equal(new[] { "Doppelte Bezeichnung vergeben: Ein Fach mit diesem Kürzel existiert bereits.\nBitte geben Sie eine andere Bezeichnung ein." },
						MainFormFixture.Meldungen(() => { Tippe(kuerzel, "D"); Druecke(Feld<Button>(d, "But_Schliessen")); }));
					// The refusal leaves the dialog open for a corrected entry.
					Assert.True(d.Visible);
					Tippe(kuerzel, "EN");
					Druecke(Feld<Button>(d, "But_Schliessen"));
				});
				Assert.Equal("EN", Feld<Schuljahr>(form, "SchuljahrAkt").Faecherliste.GetFach(1).Kuerzel);

				Bediene<Form_Stundentafeln3>(() => Menue(form, "MItem_StammSttafeln"), d =>
				{
					Druecke(Feld<Button>(d, "But_Neu"));
					// Bayern: je Jahrgang auch die Art des Fachs
					Assert.Equal(5, Feld<DSGridView1>(d, "GridV1_Tafel").GridSize.Width);
					// ein Leerzeichen am Ende macht den Namen nicht neu
					Assert.Equal(new[] { "Doppelte Bezeichnung vergeben: Eine Stundentafel mit diesem Namen existiert bereits.\nBitte geben Sie eine andere Bezeichnung ein." },
						MainFormFixture.Meldungen(() => { Tippe(Feld<TextBox>(d, "Txt_Name"), "RS "); Druecke(Feld<Button>(d, "But_Schliessen")); }));
					List<string> meldungen = MainFormFixture.Meldungen(() => { Tippe(Feld<TextBox>(d, "Txt_Name"), "rs"); Druecke(Feld<Button>(d, "But_Schliessen")); });
					// A name that differs only in case gets a message that goes on in parentheses,
					// so only its start is compared.
					Assert.StartsWith("Doppelte Bezeichnung vergeben: Eine Stundentafel mit diesem Namen existiert bereits (", meldungen.Single());
					Feld<TextBox>(d, "Txt_Name").Text = "Förder";
					Druecke(Feld<Button>(d, "But_Schliessen"));
				});
				// Only Förder is added, so the school year has two tables.
				Assert.Equal(2, Feld<Schuljahr>(form, "SchuljahrAkt").Stundentafelliste.Count);

				Bediene<Form_Lehrer2>(() => Menue(form, "MItem_StammLehrer"), d =>
				{
					SchliesseHinweis(d);
					Druecke(Feld<Button>(d, "But_Neu"));
					Assert.Equal(new[] { "Doppelte Bezeichnung vergeben: Eine Lehrkraft mit diesem Kürzel existiert bereits.\nBitte geben Sie eine andere Bezeichnung ein." },
						MainFormFixture.Meldungen(() => { Tippe(Feld<TextBox>(d, "Txt_Kuerzel"), "BRA "); Druecke(Feld<Button>(d, "But_Schliessen")); }));
					Tippe(Feld<TextBox>(d, "Txt_Kuerzel"), "BRB");
					Druecke(Feld<Button>(d, "But_Schliessen"));
				});
				Bediene<Form_KLassen2>(() => Menue(form, "MItem_StammKlassen"), d =>
				{
					SchliesseHinweis(d);
					Druecke(Feld<Button>(d, "But_Neu"));
					Assert.Equal(new[] { "Doppelte Bezeichnung vergeben: Eine Klasse mit diesem Namen existiert bereits.\nBitte geben Sie eine andere Bezeichnung ein." },
						MainFormFixture.Meldungen(() => { Tippe(Feld<TextBox>(d, "Txt_Name"), "5a "); Druecke(Feld<Button>(d, "But_Schliessen")); }));
					Tippe(Feld<TextBox>(d, "Txt_Name"), "5b");
					Druecke(Feld<Button>(d, "But_Schliessen"));
				});
				Assert.NotNull(Feld<Schuljahr>(form, "SchuljahrAkt").Lehrerliste.GetLehrer("BRB", true));
				Assert.NotNull(Feld<Schuljahr>(form, "SchuljahrAkt").Klassenliste.GetKlasse("5b", true));

				Bediene<Form_Umbenennen>(() => Menue(form, "MItem_StammUmbenennen"), d =>
				{
					Assert.Equal(new[] { "Falsche Eingabe: Es gibt bereits ein Fach mit diesem Kürzel. Wählen Sie bitte ein anderes." },
						MainFormFixture.Meldungen(() => { Tippe(Feld<TextBox>(d, "txt_WertNeu"), "EN"); Druecke(Feld<Button>(d, "But_OK")); }));
					Assert.True(d.Visible);
					Druecke(Feld<Button>(d, "OK_Abbrechen"));
				});
				// The refused and cancelled rename leaves the first subject as D.
				Assert.Equal("D", Feld<Schuljahr>(form, "SchuljahrAkt").Faecherliste.GetFach(0).Kuerzel);
			}
		}

		[Fact]
		public void EmptyAbbreviationWithDataAsksBeforeClosing()
		{
			using (Form_Main form = MainFormFixture.StarteMitBeispiel())
			{
				NachBayern(form);
				Bediene<Form_Lehrer2>(() => Menue(form, "MItem_StammLehrer"), d =>
				{
					SchliesseHinweis(d);
					Feld<CheckBox>(d, "ChkBox_Ausfuehrlich").Checked = true;
					Druecke(Feld<Button>(d, "But_Neu"));
					// Bayern: die allgemeinen Angaben zur Person
					Tippe(Feld<TextBox>(Feld<Control>(d, "cntrl_LehrerStandard1"), "Txt_Familienname"), "Ohnekürzel");
					Form frage = null;
					MainFormFixture.MitDialog<DSDialogLeaveMsg>(() => Druecke(Feld<Button>(d, "But_Schliessen")),
						m => { frage = m; Feld<Button>(m, "But_Cancel").PerformClick(); });
					// The teacher dialog asks with its own subclass of the leave question.
					Assert.IsType<Form_LehrerLeaveMag>(frage);
					Assert.True(d.Visible);
					Tippe(Feld<TextBox>(d, "Txt_Kuerzel"), "OHN");
					Druecke(Feld<Button>(d, "But_Schliessen"));
				});
				// The new teacher is expected at position 1 of the teacher list.
				Lehrer neu = Feld<Schuljahr>(form, "SchuljahrAkt").Lehrerliste.GetLehrer(1);
				// The family name typed also becomes the teacher's name.
				Assert.Equal("OHN Ohnekürzel Ohnekürzel", string.Join(" ", neu.Kuerzel, neu.Name, neu.Familienname));

				Bediene<Form_KLassen2>(() => Menue(form, "MItem_StammKlassen"), d =>
				{
					SchliesseHinweis(d);
					Druecke(Feld<Button>(d, "But_Neu"));
					Waehle(Feld<ComboBox>(d, "CmbBox_Stundentafel"), "RS");
					// "Löschen" verwirft die Klasse ohne Namen
					Form frage = null;
					MainFormFixture.MitDialog<DSDialogLeaveMsg>(() => Druecke(Feld<Button>(d, "But_Schliessen")),
						m => { frage = m; Feld<Button>(m, "But_OK").PerformClick(); });
					Assert.IsType<Form_KlassenLeaveMsg>(frage);
				});
				Assert.Equal(6, Feld<Schuljahr>(form, "SchuljahrAkt").Klassenliste.Count);

				Bediene<Form_Umbenennen>(() => Menue(form, "MItem_StammUmbenennen"), d =>
				{
					Assert.Equal(new[] { "Fehlende Eingabe: Sie haben keine neue Bezeichnung angegeben." },
						MainFormFixture.Meldungen(() => Druecke(Feld<Button>(d, "But_OK"))));
					Druecke(Feld<Button>(d, "OK_Abbrechen"));
				});
				Assert.Equal("D", Feld<Schuljahr>(form, "SchuljahrAkt").Faecherliste.GetFach(0).Kuerzel);
			}
		}
	}
}
