/*
 * These tests drive the main form's teaching-distribution table with an example project open. They
 * simulate mouse clicks and context-menu choices on its cells, then check the data model and the
 * rest hours shown in the teacher list. The helpers at the top turn a class and subject into a
 * cell position and that position into pixel coordinates. They call the control's protected mouse
 * handlers through reflection and pump the message loop so the form reacts before each assertion.
 * An edit counts only once another cell is clicked, so every edit is a type-then-click-elsewhere
 * pair. The undo-limit test changes the static MaxUndoSteps and restores it in finally, because
 * every test sees that value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorleTix;
using FennoTec;
using LorreTia;
using NorviRio;
using Xunit;
using F = Tests.MainFormFixture;
using Timer = System.Windows.Forms.Timer;

namespace Tests
{
	/// <summary>
	/// Die Unterrichtsverteilung im Hauptfenster: Zellen der Tabelle, Kopplungen, Gruppierungen,
	/// Kontextmenü, Schuljahreswahl, Rückgängig und automatische Sicherung, mit geöffnetem Beispiel.
	/// </summary>
	[Collection("WinForms")]
	public class UZVTableTests
	{
		#region Hilfen
		static Cntrl_UZVTable Tabelle(Form_Main form) { return F.Feld<Cntrl_UZVTable>(form, "cntrl_UZVTable1"); }
		static Schuljahr Jahr(Form_Main form) { return F.Feld<Schuljahr>(form, "SchuljahrAkt"); }
		static UZV Uzv(Form_Main form, string id) { return Jahr(form).UZVliste.GetUZV(id); }
		/// <summary>
		/// The grid is indexed as [row, column], matching the order Position returns.
		/// </summary>
		static UZVCell Zelle(Form_Main form, int zeile, int spalte) { return F.Feld<UZVCell[,]>(Tabelle(form), "pCells")[zeile, spalte]; }

		/// <summary>Zeile und Spalte der Zelle einer Klasse und eines Fachs: Stunden- oder Lehrerspalte.</summary>
		static int[] Position(Form_Main form, string klasse, string fach, bool lehrer)
		{
			UZVCell[,] zellen = F.Feld<UZVCell[,]>(Tabelle(form), "pCells");
			// The search starts at row 3 because the first three rows are headers, and it compares
			// column 0's Text1 with the subject abbreviation. First throws if no row matches, so a
			// wrong subject fails loudly instead of clicking the wrong cell.
			int zeile = Enumerable.Range(3, zellen.GetLength(0) - 3).First(z => zellen[z, 0].Text1 == fach);
			// Each class owns two adjacent columns starting at column 2: hours first, then
			// teacher. For example, the class at list index 1 has its hours in column 4 and its
			// teacher in column 5.
			int spalte = 2 + 2 * Jahr(form).Klassenliste.IndexOf(Jahr(form).Klassenliste.GetKlasse(klasse, true)) + (lehrer ? 1 : 0);
			return new[] { zeile, spalte };
		}

		/// <summary>Klickt mit der Maus in eine Zelle der Tabelle (Drücken und Loslassen).</summary>
		static void Klicke(Form_Main form, int[] zelle, MouseButtons taste = MouseButtons.Left)
		{
			Cntrl_UZVTable tabelle = Tabelle(form);
			// The pixel position comes from the column's XPos and the row's YPos, which are the
			// cell's top-left corner.
			float x = F.Feld<List<UZVCol>>(tabelle, "pCols")[zelle[1]].XPos, y = F.Feld<List<UZVRow>>(tabelle, "pRows")[zelle[0]].YPos;
			// The 3-pixel offset puts the point inside the cell rather than on its corner, so the
			// hit test finds this cell and not a neighbour.
			MouseEventArgs e = new MouseEventArgs(taste, 1, (int)x + 3, (int)y + 3, 0);
			// Both the down and up handlers run, in that order, so the control sees a full click
			// whichever of the two it reacts to; they are protected, hence the reflection call.
			foreach (string methode in new[] { "OnMouseDown", "OnMouseUp" })
				typeof(Cntrl_UZVTable).GetMethod(methode, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tabelle, new object[] { e });
			// Pumping pending messages lets the control's resulting UI changes, such as opening an
			// editor, happen before the caller asserts.
			Application.DoEvents();
		}

		static void Klicke(Form_Main form, string klasse, string fach, bool lehrer, MouseButtons taste = MouseButtons.Left)
		{
			Klicke(form, Position(form, klasse, fach, lehrer), taste);
		}

		/// <summary>Rechtsklick auf eine Zelle und Klick auf einen Eintrag des Kontextmenüs (der frei sein muss).</summary>
		static void Kontextmenue(Form_Main form, string klasse, string fach, bool lehrer, string eintrag)
		{
			Klicke(form, klasse, fach, lehrer, MouseButtons.Right);
			ContextMenu menue = F.Feld<ContextMenu>(form, "ContextMenu_UZV");
			// Opening the menu through the right-click alone does not raise its Popup event here,
			// so OnPopup is invoked directly, as it would be when the menu appears.
			typeof(Menu).Assembly.GetType("System.Windows.Forms.ContextMenu").GetMethod("OnPopup", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menue, new object[] { EventArgs.Empty });
			MenuItem item = F.Feld<MenuItem>(form, eintrag);
			// Passing the item name as the message means a failing assertion names the menu entry
			// that was disabled.
			Assert.True(item.Enabled, eintrag);
			item.PerformClick();
			Application.DoEvents();
		}

		/// <summary>Die Reststunden eines Lehrers, wie die Lehrerliste neben der Tabelle sie zeigt.</summary>
		static string Rest(Form_Main form, string kuerzel)
		{
			DSGridView1 liste = F.Feld<DSGridView1>(form, "GridV1_Lehrer");
			// Column 0 of the teacher list holds the abbreviation and column 1 the rest hours,
			// returned as shown text with a comma decimal, such as "1,5".
			int zeile = Enumerable.Range(0, liste.GridSize.Height).First(z => liste.getValue(0, z) == kuerzel);
			return liste.getValue(1, zeile);
		}

		static Form_Main StarteMit(string datei)
		{
			Form_Main form = F.Starte();
			F.Oeffne(form, F.Programmordner + "Vorlagen/" + datei);
			return form;
		}
		#endregion

		[Fact]
		public void TeacherComboAndHourCorrectionUpdateTeacherHours()
		{
			using (Form_Main form = StarteMit("beispiel.lzv"))
			{
				Cntrl_UZVTable tabelle = Tabelle(form);
				// These are the baseline rest hours from the example file; the later values are
				// checked against them.
				Assert.Equal("1,5", Rest(form, "DEM"));
				Assert.Equal("0,5", Rest(form, "KOC"));
				// Mathematik in 5a: DEM durch KOC ersetzen, dann in eine andere Zelle klicken
				Klicke(form, "5a", "M", true);
				Assert.True(tabelle.CmbBox_EditBox.Visible);
				Assert.Contains("KOC", tabelle.CmbBox_EditBox.Items.Cast<string>());
				// The abbreviation is typed in lower case; the assertion after the commit expects
				// the stored value in upper case.
				tabelle.CmbBox_EditBox.Text = "koc";
				// Clicking another cell commits the teacher edit, and it also opens the hours
				// editor used below.
				Klicke(form, "6a", "D", false);
				Assert.Equal("KOC", Uzv(form, "5aM").GetLehrer(0));
				int[] zelle = Position(form, "5a", "M", true);
				Assert.Equal("KOC", Zelle(form, zelle[0], zelle[1]).Text1);
				// The 5a maths lesson has 4 hours, which move from one teacher to the other: DEM
				// goes from 1,5 to 5,5 and KOC from 0,5 to -3,5.
				Assert.Equal("5,5", Rest(form, "DEM"));
				Assert.Equal("-3,5", Rest(form, "KOC"));
				// Stunden Deutsch 6a (HOF, 4): 5 eintippen ist eine Korrektur um 1
				Assert.True(F.Feld<TextBox>(tabelle, "TxtBox_EditBox").Visible);
				F.Feld<TextBox>(tabelle, "TxtBox_EditBox").Text = "5";
				Klicke(form, "7a", "M", false);
				// German 6a has 4 planned hours, so typing 5 stores a correction of 5 - 4 = 1, and
				// HOF's rest drops from 2 to 1.
				Assert.Equal(1f, Uzv(form, "6aD").StundenKorrektur);
				Assert.Equal("1", Rest(form, "HOF"));
				Assert.True(F.Feld<bool>(form, "bChanged"));
				// ein einzelnes Minus zählt als 0 Stunden
				F.Feld<TextBox>(tabelle, "TxtBox_EditBox").Text = "-";
				// The lone minus sign is committed on this click and then shown as 0 in the 7a
				// maths hours cell.
				Klicke(form, "8a", "M", false);
				zelle = Position(form, "7a", "M", false);
				Assert.Equal("0", Zelle(form, zelle[0], zelle[1]).Text1);
				// im kleineren Fenster 3 Stunden eintippen, die Zeile unter die Kopfzeilen blättern, weiterklicken: die Eingabe zählt
				F.Feld<TextBox>(tabelle, "TxtBox_EditBox").Text = "3";
				// Shrinking the window makes the table short enough that vertical scrolling is
				// possible.
				form.Height -= 300;
				Application.DoEvents();
				tabelle.VScrollbarValue = 4;
				// Setting the scroll value does not raise the Scroll event, so the handler is
				// called directly with a matching ThumbPosition event.
				F.Aufruf(tabelle, "VScrollBar_Scroll", F.Feld<VScrollBar>(tabelle, "VScrollBar"), new ScrollEventArgs(ScrollEventType.ThumbPosition, 4));
				// Scrolling hides the open text box even though its typed value has not been
				// committed yet.
				Assert.False(F.Feld<TextBox>(tabelle, "TxtBox_EditBox").Visible);
				Klicke(form, "5a", "SP", false);
				// The 3 typed before scrolling is still applied to 8a maths when the next cell is
				// clicked, so the hidden editor kept its pending input.
				Assert.Equal(3f, Jahr(form).GetUZVStundenzahl(Uzv(form, "8aM")));
			}
		}

		[Fact]
		public void UnknownTeacherIsRefusedWithMessage()
		{
			using (Form_Main form = StarteMit("beispiel.lzv"))
			{
				Cntrl_UZVTable tabelle = Tabelle(form);
				Klicke(form, "5a", "M", true);
				tabelle.CmbBox_EditBox.Text = "XYZ";
				// The click that should commit the unknown abbreviation is wrapped so the message
				// boxes it raises are collected and not shown.
				List<string> meldungen = F.Meldungen(() => Klicke(form, "6a", "M", true));
				Assert.Equal(new[] { "Unzulässige Eingabe: Die von Ihnen eingegebene Lehrkraft konnte in der Lehrerliste nicht gefunden werden\n.Bitte korrigieren Sie die Eingabe" }, meldungen);
				// After the refusal the teacher editor stays open and the model still holds the
				// old teacher.
				Assert.True(tabelle.CmbBox_EditBox.Visible);
				Assert.Equal("DEM", Uzv(form, "5aM").GetLehrer(0));
				// zurück zu DEM: unverändert, der Editor schließt ohne Meldung
				tabelle.CmbBox_EditBox.Text = "DEM";
				// Typing back the unchanged teacher closes the editor without any message.
				Assert.Empty(F.Meldungen(() => Klicke(form, "6a", "M", false)));
				Assert.False(tabelle.CmbBox_EditBox.Visible);
			}
		}

		[Fact]
		public void CouplingIsCreatedAndReleased()
		{
			using (Form_Main form = StarteMit("beispiel.lzv"))
			{
				// Mathematik 6a (DEM, 4 Stunden) an 8a (KOC) koppeln: 6a hat dann keinen eigenen Lehrer mehr
				List<string> klassen = null;
				Assert.True(F.MitDialog<Form_Kopplung>(() => Kontextmenue(form, "6a", "M", true, "CMItem_UZV_KopplungErstellen"), dialog =>
				{
					ComboBox auswahl = F.Feld<ComboBox>(dialog, "CmbBox_Klassen");
					klassen = auswahl.Items.Cast<string>().ToList();
					// Index 2 selects "8a  (KOC)" from the list checked below; the list offers
					// every other class but not 6a itself.
					auswahl.SelectedIndex = 2;
					F.Feld<Button>(dialog, "But_OK").PerformClick();
				}));
				Assert.Equal(new[] { "5a  (DEM)", "7a  (DEM)", "8a  (KOC)", "9a  (DEM)", "10a  (KOC)" }, klassen);
				Assert.Equal("8a", Uzv(form, "6aM").Kopplung);
				Assert.True(Jahr(form).Kopplungsuzvliste.ContainsKey("8aM"));
				int[] zelle = Position(form, "6a", "M", true);
				// The coupled teacher cell shows an arrow to the target class instead of a teacher
				// abbreviation.
				Assert.Equal("<--- 8a", Zelle(form, zelle[0], zelle[1]).Text1);
				// Coupling frees the 4 hours DEM taught in 6a, so DEM's rest rises from 1,5 to
				// 5,5.
				Assert.Equal("5,5", Rest(form, "DEM"));

				Kontextmenue(form, "6a", "M", true, "CMItem_UZV_KopplungAufheben");
				Assert.Equal("", Uzv(form, "6aM").Kopplung);
				Assert.False(Jahr(form).Kopplungsuzvliste.ContainsKey("8aM"));
				// Releasing the coupling does not restore DEM; the cell shows "?" as an open
				// teacher slot.
				Assert.Equal("?", Zelle(form, zelle[0], zelle[1]).Text1);
			}
		}

		[Fact]
		public void CouplingFromMenuClosesTheOpenTeacherEditorFirst()
		{
			using (Form_Main form = StarteMit("beispiel.lzv"))
			{
				Klicke(form, "7a", "D", true);
				Assert.Equal("HOF", Tabelle(form).CmbBox_EditBox.Text);
				Assert.True(F.MitDialog<Form_Kopplung>(() => F.Feld<MenuItem>(form, "MItem_KopplungenErstellen").PerformClick(), dialog =>
				{
					ComboBox auswahl = F.Feld<ComboBox>(dialog, "CmbBox_Klassen");
					// The entry is looked up by its "8a " prefix, so the test does not depend on
					// the order of the list.
					auswahl.SelectedIndex = auswahl.Items.Cast<string>().ToList().FindIndex(k => k.StartsWith("8a "));
					F.Feld<Button>(dialog, "But_OK").PerformClick();
				}));
				// Clicking another cell after the dialog shows that the teacher editor did not
				// write HOF back over the coupling.
				Klicke(form, "5a", "M", false);
				Assert.Equal("8a", Uzv(form, "7aD").Kopplung);
				Assert.Equal("---", Uzv(form, "7aD").GetLehrer(0));
				// HOF's rest goes from 2 to 6 because the 4 German hours of 7a are now covered by
				// the coupling.
				Assert.Equal("6", Rest(form, "HOF"));
			}
		}

		[Fact]
		public void SubjectGroupIsCreatedEditedAndReleased()
		{
			using (Form_Main form = StarteMit("beispiel.lzv"))
			{
				// Deutsch und Englisch haben in 5a je 5 Stunden: gruppieren, umbenennen, aufheben
				string[] angeboten = null;
				Assert.True(F.MitDialog<Form_Gruppierung>(() => Kontextmenue(form, "5a", "D", true, "CMItem_UZV_FaecherGruppieren"), dialog =>
				{
					ListView liste = F.Feld<ListView>(dialog, "LV_Faecher");
					// Each offered subject is recorded as its text, with "+" appended when it is
					// already checked.
					angeboten = liste.Items.Cast<ListViewItem>().Select(i => i.Text + (i.Checked ? "+" : "")).ToArray();
					// Item 1 is English; German is the subject the menu was opened on and is
					// checked already.
					liste.Items[1].Checked = true;
					F.Feld<TextBox>(dialog, "Txt_GroupName").Text = "Spr";
					F.Feld<Button>(dialog, "But_OK").PerformClick();
				}));
				Assert.Equal(new[] { "D+", "E" }, angeboten);
				int gruppe = Uzv(form, "5aD").Gruppierung;
				// A group id above zero marks grouped lessons, and both subjects must share the
				// same id; zero means ungrouped, as the release checks below show.
				Assert.True(gruppe > 0);
				Assert.Equal(gruppe, Uzv(form, "5aE").Gruppierung);
				int[] zelle = Position(form, "5a", "E", true);
				Assert.Equal("Spr", Zelle(form, zelle[0], zelle[1]).Text2);

				Assert.True(F.MitDialog<Form_Gruppierung>(() => Kontextmenue(form, "5a", "E", true, "CMItem_UZV_FaecherGruppieren"), dialog =>
				{
					ListView liste = F.Feld<ListView>(dialog, "LV_Faecher");
					angeboten = liste.Items.Cast<ListViewItem>().Select(i => i.Text + (i.Checked ? "+" : "")).ToArray();
					// Reopening the dialog from English shows the existing group's name, so the
					// dialog edits the group rather than creating a new one.
					Assert.Equal("Spr", F.Feld<TextBox>(dialog, "Txt_GroupName").Text);
					F.Feld<TextBox>(dialog, "Txt_GroupName").Text = "DE";
					F.Feld<Button>(dialog, "But_OK").PerformClick();
				}));
				Assert.Equal(new[] { "D+", "E+" }, angeboten);
				Assert.Equal("DE", Zelle(form, zelle[0], zelle[1]).Text2);

				Kontextmenue(form, "5a", "E", true, "CMItem_UZV_GruppierungAufheben");
				Assert.Equal(0, Uzv(form, "5aD").Gruppierung);
				Assert.Equal(0, Uzv(form, "5aE").Gruppierung);
				Assert.Equal("", Zelle(form, zelle[0], zelle[1]).Text2);
			}
		}

		[Fact]
		public void PreviousYearTeacherAndReleaseOfHourCorrection()
		{
			using (Form_Main form = StarteMit("beispiel-zweites-jahr.lzv"))
			{
				// 10a hat in Mathematik noch keine Lehrkraft; ihre Vorgängerklasse 9a hatte DEM
				Assert.Equal("2025/26", Jahr(form).Name);
				Assert.Equal("?", Uzv(form, "10aM").GetLehrer(0));
				// This menu entry copies the teacher that the predecessor class had in the same
				// subject.
				Kontextmenue(form, "10a", "M", true, "CMItem_UZV_Vorjahr");
				Assert.Equal("DEM", Uzv(form, "10aM").GetLehrer(0));
				// Taking on the 4 maths hours of 10a takes DEM to -4.
				Assert.Equal("-4", Rest(form, "DEM"));

				// eine Korrektur von 4 auf 6 Stunden, dann über das Kontextmenü der Stundenzelle aufheben
				Klicke(form, "10a", "M", false);
				F.Feld<TextBox>(Tabelle(form), "TxtBox_EditBox").Text = "6";
				Klicke(form, "10a", "D", true);
				// Typing 6 for a 4-hour lesson stores a correction of 6 - 4 = 2, which lowers
				// DEM's rest by another 2, to -6.
				Assert.Equal(2f, Uzv(form, "10aM").StundenKorrektur);
				Assert.Equal("-6", Rest(form, "DEM"));
				Kontextmenue(form, "10a", "M", false, "CMItem_UZV_StundenKorrAufheben");
				Assert.Equal(0f, Uzv(form, "10aM").StundenKorrektur);
				int[] zelle = Position(form, "10a", "M", false);
				Assert.Equal("4", Zelle(form, zelle[0], zelle[1]).Text1);
				Assert.Equal("-4", Rest(form, "DEM"));
			}
		}

		[Fact]
		public void TeacherHighlightQuestionMarkButtonAndColumnWidths()
		{
			using (Form_Main form = StarteMit("beispiel.lzv"))
			{
				UZVCell[,] zellen;
				// A cell counts as highlighted when its text matches, it carries the highlight
				// content type and its background is the teacher highlight colour.
				Func<string, int> markiert = text =>
				{
					zellen = F.Feld<UZVCell[,]>(Tabelle(form), "pCells");
					return zellen.Cast<UZVCell>().Count(z => z.Text1 == text && z.IsType(UZVContentType.Hervorhebung)
						&& z.BackColor1 == UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.LehrerHervorh_BG]);
				};
				// Kontextmenü "Hervorheben" auf einer Zelle mit DEM: seine sieben Zellen
				Kontextmenue(form, "5a", "M", true, "CMItem_UZV_Hervorheben");
				Assert.Equal(7, markiert("DEM"));
				// Klick auf KOC in der Lehrerliste
				DSGridView1 liste = F.Feld<DSGridView1>(form, "GridV1_Lehrer");
				int zeile = Enumerable.Range(0, liste.GridSize.Height).First(z => liste.getValue(0, z) == "KOC");
				// The list is clicked at a y of row times row height plus 5, which lands inside
				// KOC's row; this moves the highlight from DEM to KOC.
				typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(liste, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, zeile * liste.RowHeight + 5, 0) });
				Assert.Equal(0, markiert("DEM"));
				Assert.Equal(7, markiert("KOC"));

				// "?  rot" färbt die offenen Zellen, ein zweiter Klick nimmt es zurück
				Button knopf = F.Feld<Button>(form, "But_Hervorheben");
				Color rot = UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.ZelleHervorh_BG];
				// The first press colours every "?" cell red, and the button's text then offers
				// the way back.
				knopf.PerformClick();
				Assert.Equal("?  schwarz", knopf.Text);
				zellen = F.Feld<UZVCell[,]>(Tabelle(form), "pCells");
				Assert.All(zellen.Cast<UZVCell>().Where(z => z.Text1 == "?"), z => Assert.Equal(rot, z.BackColor1));
				knopf.PerformClick();
				zellen = F.Feld<UZVCell[,]>(Tabelle(form), "pCells");
				Assert.DoesNotContain(zellen.Cast<UZVCell>(), z => z.Text1 == "?" && z.IsType(UZVContentType.Hervorhebung));

				// das Symbol über der Stundenspalte klappt die Lehrerspalte zu und auf; die Knöpfe alle
				List<UZVCol> spalten = F.Feld<List<UZVCol>>(Tabelle(form), "pCols");
				// Cell [2, 4] is the header cell above the hours column of the class at index 1;
				// each click toggles the width of its teacher column, column 5.
				Klicke(form, new[] { 2, 4 });
				Assert.Equal(15, spalten[5].Width);
				Klicke(form, new[] { 2, 4 });
				Assert.Equal(80, spalten[5].Width);
				F.Feld<Button>(Tabelle(form), "But_CloseAll").PerformClick();
				// With six classes, the teacher columns are 3, 5, up to 13, and all of them are
				// collapsed or expanded at once.
				Assert.All(Enumerable.Range(1, 6), k => Assert.Equal(15, spalten[1 + 2 * k].Width));
				F.Feld<Button>(Tabelle(form), "But_OpenAll").PerformClick();
				Assert.All(Enumerable.Range(1, 6), k => Assert.Equal(80, spalten[1 + 2 * k].Width));
			}
		}

		[Fact]
		public void SwitchingToLockedSchoolYearWarnsAndBlocksEditing()
		{
			using (Form_Main form = StarteMit("beispiel-zweites-jahr.lzv"))
			{
				ComboBox jahre = F.Feld<ComboBox>(form, "comboBox1");
				Assert.Equal(new[] { "2024/25", "2025/26" }, jahre.Items.Cast<string>());
				Assert.Equal(1, jahre.SelectedIndex);
				// The combo box gets focus and the message loop runs first, so the focus move to
				// the table further down is a real change of focus.
				jahre.Focus();
				Application.DoEvents();
				jahre.SelectedIndex = 0;
				Assert.Equal("2024/25", Jahr(form).Name);
				Assert.Equal("2", Rest(form, "HOF"));
				// The lock warning appears once the table gains focus, so that focus change is
				// wrapped to collect the message.
				List<string> meldungen = F.Meldungen(() => { Tabelle(form).Focus(); Application.DoEvents(); });
				Assert.Equal(new[] { "Schuljahr für Bearbeitung gesperrt: Andere Schuljahre nehmen mit ihren Daten bereits Bezug auf dieses Schuljahr. Daher ist eine Bearbeitung dieses Schuljahres nicht mehr möglich. Sie können sich jedoch alle Berichte über dieses Schuljahr ausgeben lassen." }, meldungen);
				// im gesperrten Jahr öffnet keine Zelle einen Editor
				Klicke(form, "5a", "M", true);
				Assert.False(Tabelle(form).CmbBox_EditBox.Visible);
				// The master-data teacher menu is disabled in the locked year as well.
				Assert.False(F.Feld<MenuItem>(form, "MItem_StammLehrer").Enabled);
			}
		}

		/// <summary>Lehrer, Korrekturen, Kopplungen und Gruppen aller UZVs und die Reststunden der Lehrer.</summary>
		static string Stand(Form_Main form)
		{
			Schuljahr jahr = Jahr(form);
			// Sorting by id makes the snapshot independent of dictionary order. The rest hours
			// come from the on-screen list, so a snapshot also checks that the display matches the
			// model.
			return string.Join(";", jahr.UZVliste.Values.Cast<UZV>().OrderBy(u => u.Id).Select(u => u.Id + ":" + u.GetLehrer(0) + "/" + u.StundenKorrektur + "/" + u.Kopplung + "/" + u.Gruppierung))
				+ "|" + string.Join(";", jahr.Lehrerliste.Cast<Lehrer>().Select(l => l.Kuerzel + ":" + Rest(form, l.Kuerzel)));
		}

		[Fact]
		public void EachGridJobIsUndoneAndRedone()
		{
			using (Form_Main form = StarteMit("beispiel-zweites-jahr.lzv"))
			{
				// The first snapshot is the state before any change; each later one follows one
				// undoable action.
				List<string> staende = new List<string> { Stand(form) };
				Klicke(form, "5a", "M", true);
				Tabelle(form).CmbBox_EditBox.Text = "KOC";
				Klicke(form, "6a", "D", false);
				staende.Add(Stand(form));
				F.Feld<TextBox>(Tabelle(form), "TxtBox_EditBox").Text = "5";
				Klicke(form, "7a", "D", true);
				staende.Add(Stand(form));
				// The coupling dialog is confirmed with its default selection.
				F.MitDialog<Form_Kopplung>(() => Kontextmenue(form, "9a", "M", true, "CMItem_UZV_KopplungErstellen"), d => F.Feld<Button>(d, "But_OK").PerformClick());
				staende.Add(Stand(form));
				F.MitDialog<Form_Gruppierung>(() => Kontextmenue(form, "5a", "D", true, "CMItem_UZV_FaecherGruppieren"), d =>
				{
					F.Feld<ListView>(d, "LV_Faecher").Items[1].Checked = true;
					F.Feld<Button>(d, "But_OK").PerformClick();
				});
				staende.Add(Stand(form));
				Kontextmenue(form, "10a", "M", true, "CMItem_UZV_Vorjahr");
				staende.Add(Stand(form));
				Kontextmenue(form, "6a", "D", false, "CMItem_UZV_StundenKorrAufheben");
				staende.Add(Stand(form));
				// Seven distinct snapshots show that each of the six actions changed something
				// that can be seen.
				Assert.Equal(7, staende.Distinct().Count());

				MenuItem rueck = F.Feld<MenuItem>(form, "MItem_BearbeitenUndo"), wieder = F.Feld<MenuItem>(form, "MItem_BearbeitenRedo");
				// The undo menu text names the most recent action, the removal of an hour
				// correction.
				Assert.Equal("Rückgängig: Stundenkorrektur löschen", rueck.Text);
				// Undo walks back from the second-to-last snapshot to the first, checking every
				// step against the recorded state.
				for (int i = staende.Count - 2; i >= 0; i--)
				{
					rueck.PerformClick();
					Assert.Equal(staende[i], Stand(form));
				}
				Assert.False(rueck.Enabled);
				for (int i = 1; i < staende.Count; i++)
				{
					wieder.PerformClick();
					Assert.Equal(staende[i], Stand(form));
				}
				// Redo replays every step up to the newest state, after which nothing is left to
				// redo.
				Assert.False(wieder.Enabled);
				// nach dem Wiederherstellen rechnet die Tabelle mit dem neuen Stand weiter: KOC gibt 4 Stunden ab
				Assert.Equal("1", Rest(form, "KOC"));
				Klicke(form, "5a", "M", true);
				Tabelle(form).CmbBox_EditBox.Text = "DEM";
				Klicke(form, "5a", "D", true);
				// Switching 5a maths back to DEM returns its 4 hours to KOC, so KOC goes from 1 to
				// 5; the table keeps working from the redone state.
				Assert.Equal("5", Rest(form, "KOC"));
			}
		}

		[Fact]
		public void UndoHistoryKeepsTheSetNumberOfStates()
		{
			int vorher = UZV_Environment.MaxUndoSteps;
			try
			{
				using (Form_Main form = StarteMit("beispiel.lzv"))
				{
					// The limit is set after the file is opened, so the loading and any earlier
					// history are not what is being tested.
					UZV_Environment.MaxUndoSteps = 10;
					for (int i = 0; i < 12; i++)
					{
						Klicke(form, "5a", "M", true);
						// Twelve changes alternate between KOC (even i) and DEM (odd i), so every
						// change differs from the one before.
						Tabelle(form).CmbBox_EditBox.Text = i % 2 == 0 ? "KOC" : "DEM";
						Klicke(form, "5a", "D", true);
					}
					MenuItem rueck = F.Feld<MenuItem>(form, "MItem_BearbeitenUndo");
					int schritte = 0;
					for (; rueck.Enabled; schritte++)
						rueck.PerformClick();
					// zehn Stände: der jetzige und neun zurück, der älteste nach der dritten Änderung (KOC)
					Assert.Equal(9, schritte);
					Assert.Equal("KOC", Uzv(form, "5aM").GetLehrer(0));
				}
			}
			finally
			{
				UZV_Environment.MaxUndoSteps = vorher;
			}
		}

		[Fact]
		public void AutosaveTimerWritesTheProjectToTheAutosaveFile()
		{
			string datei;
			using (Form_Main form = StarteMit("beispiel.lzv"))
			{
				datei = UZV_Environment.GetConfigPath() + "Unterrichtsverteilung.autosave";
				// The file is deleted first so that its appearance proves a fresh write by the
				// timer.
				File.Delete(datei);
				Klicke(form, "5a", "M", true);
				Tabelle(form).CmbBox_EditBox.Text = "KOC";
				Klicke(form, "5a", "D", true);
				// der Zeitgeber läuft nach dem Start; hier mit 100 ms statt der eingestellten Minuten
				Timer uhr = F.Feld<Timer>(form, "Timer_Autosave");
				Assert.True(uhr.Enabled);
				// The loop pumps messages for up to 10 seconds, because the timer only fires while
				// the message loop runs.
				uhr.Interval = 100;
				DateTime ende = DateTime.Now.AddSeconds(10);
				while (!File.Exists(datei) && DateTime.Now < ende)
					Application.DoEvents();
				uhr.Stop();
				// The timer is stopped and the thread waits a second, so the write can finish
				// before the file is read after the form is disposed.
				System.Threading.Thread.Sleep(1000);
			}
			// The file is loaded into new school and year-list objects, independent of the
			// disposed form, and must contain the teacher change made before the autosave.
			SchuljahrListe jahre = (SchuljahrListe)DorleTix.DataIO.LoadFileBin(datei, new Schule(), new SchuljahrListe());
			Assert.Equal("KOC", jahre.GetAktuellesSchuljahr().UZVliste.GetUZV("5aM").GetLehrer(0));
		}
	}
}
