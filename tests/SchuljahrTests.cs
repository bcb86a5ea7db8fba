/*
 * Drives the Schuljahre menu of a running main window as a user would. Each test starts the
 * program through MainFormFixture, clicks a menu item and lets timers act inside each modal loop:
 * they confirm the notice, fill in the input dialog and answer message boxes. Afterwards it reads
 * the main window's private fields (SchuljahrAkt, alstSchuljahre, comboBox1, bChanged) to check
 * the result. Messages that appear on the way are collected as "title: text" and compared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DorleTix;
using NorviRio;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Das Menü Schuljahre im laufenden Programm: neues Schuljahr, neue Unterrichtsperiode (mit der
	/// Klassenhistorie über beide Perioden) und Name ändern, jeweils über die Dialoge wie ein Benutzer.
	/// </summary>
	[Collection("WinForms")]
	public class SchuljahrTests
	{
		static T Steuerelement<T>(Form form, string name) where T : Control
		{
			// Searches child controls at every depth, and Single fails when the name is missing or
			// occurs twice.
			return (T)form.Controls.Find(name, true).Single();
		}

		/// <summary>
		/// Klickt einen Menüpunkt; bestätigt den Hinweis H mit "Anlegen" und füllt dann den Dialog D aus.
		/// Liefert die Meldungen, die dabei erscheinen.
		/// </summary>
		static List<string> Anlegen<H, D>(Form_Main form, string menuepunkt, Action<D> eingabe) where H : Form where D : Form
		{
			// Three timers are started from the outside in: Meldungen answers every message box,
			// MitDialog<D> waits for the input dialog, and the inner MitDialog<H> clicks OK on the
			// notice; the menu click that opens the notice runs last, and the others keep polling
			// inside its modal loop.
			return MainFormFixture.Meldungen(() =>
				MainFormFixture.MitDialog<D>(() =>
					MainFormFixture.MitDialog<H>(() => MainFormFixture.Feld<MenuItem>(form, menuepunkt).PerformClick(),
						hinweis => Steuerelement<Button>(hinweis, "But_OK").PerformClick()),
					eingabe));
		}

		/// <summary>
		/// Klickt OK wie die Maus: der Fokus verlässt das Feld (es prüft sich dabei), und nur wenn OK ihn
		/// bekommt, löst der Klick aus.
		/// </summary>
		static void KlickeOK(Form dialog)
		{
			Button ok = Steuerelement<Button>(dialog, "But_OK");
			ok.Focus();
			// Without this check PerformClick would also run when validation keeps the focus in
			// the field, and a refused name would close the dialog anyway.
			if (ok.Focused)
				ok.PerformClick();
		}

		/// <summary>Tippt einen Namen in das Namensfeld (es hat den Fokus) und klickt OK.</summary>
		static void NameUndOK(Form dialog, string name)
		{
			// Setting Text types no keys; the name is checked only when KlickeOK moves the focus
			// away from the box.
			Steuerelement<ComboBox>(dialog, "CmbBox_Name").Text = name;
			KlickeOK(dialog);
		}

		/// <summary>Klickt in der Tabelle auf die erste Zelle der Klasse.</summary>
		static void KlickeKlasse(Form_Main form, string klasse)
		{
			Control tabelle = MainFormFixture.Feld<Control>(form, "cntrl_UZVTable1");
			UZVCell[,] zellen = MainFormFixture.Feld<UZVCell[,]>(tabelle, "pCells");
			for (int z = 0; z < zellen.GetLength(0); z++)
				for (int s = 0; s < zellen.GetLength(1); s++)
					if (zellen[z, s].Klasse == klasse)
					{
						// Clicks 2 pixels inside the top left corner of the cell, taken from XPos
						// of column s and YPos of row z; if no cell matches, the method returns
						// without clicking.
						int x = (int)MainFormFixture.Feld<IList>(tabelle, "pCols").Cast<UZVCol>().ElementAt(s).XPos + 2;
						int y = (int)MainFormFixture.Feld<IList>(tabelle, "pRows").Cast<UZVRow>().ElementAt(z).YPos + 2;
						// OnMouseDown is protected on Control, so reflection raises it as a real
						// click would.
						typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
							.Invoke(tabelle, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
						return;
					}
		}

		[Fact]
		public void NewSchoolYearTakesChosenListsWithBalanceAndLocksPreviousYear()
		{
			List<Exception> fehler = new List<Exception>();
			ThreadExceptionEventHandler merken = (s, e) => fehler.Add(e.Exception);
			// Unhandled exceptions in the message loop go to this event instead of reaching the
			// test; collecting them lets Assert.Empty fail on them.
			Application.ThreadException += merken;
			try
			{
				using (Form_Main form = MainFormFixture.StarteMitBeispiel())
				{
					Schuljahr alt = MainFormFixture.Feld<Schuljahr>(form, "SchuljahrAkt");
					Lehrer bra = alt.Lehrerliste.GetLehrer("BRA", true);
					// What BRA still has to teach in the old year, hours to hold minus hours
					// assigned; this amount must come back as balance in the new year.
					float rest = bra.StundenZuHalten - bra.StundenVergeben;
					Anlegen<Form_SchuljahrNeuEnterMsg, Form_SchuljahrNeu2>(form, "MItem_SchuljahreNeu", d =>
					{
						Steuerelement<ComboBox>(d, "CmbBox_Name").Text = "2025/26";
						// The description gets the focus before its text is set, so the name box
						// is left, and checked, while it already holds the new name.
						Steuerelement<TextBox>(d, "Txt_Beschreibung").Focus();
						Steuerelement<TextBox>(d, "Txt_Beschreibung").Text = "Neues Jahr";
						// Left unchecked, so the new year is expected to start with no timetable
						// while its subjects are carried over.
						Steuerelement<CheckBox>(d, "ChkBox_Stundentafelliste").Checked = false;
						KlickeOK(d);
					});
					// Handles the messages still pending after the dialogs closed, before the main
					// window's state is read.
					Application.DoEvents();

					Schuljahr neu = MainFormFixture.Feld<Schuljahr>(form, "SchuljahrAkt");
					Assert.Equal(new[] { "2024/25", "2025/26" }, MainFormFixture.Feld<ComboBox>(form, "comboBox1").Items.Cast<string>());
					Assert.Equal("Neues Jahr", neu.Beschreibung);
					Assert.Same(alt, neu.Vorgaenger);
					Assert.True(alt.IstAbgeschlossen);
					Assert.Equal(alt.Faecherliste.Count, neu.Faecherliste.Count);
					Assert.Equal(0, neu.Stundentafelliste.Count);
					Assert.Equal(0, neu.Klassenliste.Count);
					// der Rest des Vorjahrs kommt als Ausgleich ins neue Jahr
					Assert.Equal(rest, neu.Lehrerliste.GetLehrer("BRA", true).StundenAusgleich);
					// The balance is added only to the new year's copy of BRA; the old object
					// keeps 0.
					Assert.Equal(0, bra.StundenAusgleich);
					// die leere Klassenliste zeigt die Bedienhinweise, ohne dass Mono dabei abbricht
					Assert.True(MainFormFixture.Feld<Panel>(form, "Panel_Info").Visible);
					Assert.Empty(fehler);
				}
			}
			finally
			{
				// Removed in finally so that later tests don't add their errors to this list.
				Application.ThreadException -= merken;
			}
		}

		[Fact]
		public void NewPeriodCopiesClassesAndDistributionAndHistoryFollowsClass()
		{
			using (Form_Main form = MainFormFixture.StarteMitBeispiel())
			{
				Schuljahr alt = MainFormFixture.Feld<Schuljahr>(form, "SchuljahrAkt");
				Anlegen<Form_PeriodeNeuEnterMsg, Form_PeriodeNeu>(form, "MItem_SchuljahreNeuPeriode", d => NameUndOK(d, "2. Halbjahr"));

				Schuljahr neu = MainFormFixture.Feld<Schuljahr>(form, "SchuljahrAkt");
				Assert.Equal("2. Halbjahr", neu.Name);
				Assert.True(alt.IstAbgeschlossen);
				// Each class of the new period points to its counterpart in the old one, in the
				// same order as the old list.
				Assert.Equal(alt.Klassenliste.Cast<Klasse>().Select(k => k.Name), neu.Klassenliste.Cast<Klasse>().Select(k => k.Vorgaenger.Name));
				Assert.Same(alt.Klassenliste.GetKlasse("5a", true), neu.Klassenliste.GetKlasse("5a", true).Vorgaenger);
				Assert.Equal(alt.UZVliste.Count, neu.UZVliste.Count);
				Assert.Equal("BRA", neu.UZVliste.GetUZV("5aD").GetLehrer(0));
				Assert.Equal(alt.Lehrerliste.GetLehrer("BRA", true).StundenVergeben, neu.Lehrerliste.GetLehrer("BRA", true).StundenVergeben);

				// Berichte > Klassenhistorie für die angeklickte Klasse
				KlickeKlasse(form, "5a");
				MenuItem berichte = MainFormFixture.Feld<MenuItem>(form, "Menu_Berichte");
				// Raises the menu's Popup event, as a real opening of the menu would, before one
				// of its items is clicked.
				MainFormFixture.Aufruf(berichte, "OnPopup", EventArgs.Empty);
				List<string> zeilen = new List<string>();
				Assert.True(MainFormFixture.MitDialog<Form_Klassenhistorie2>(() => MainFormFixture.Feld<MenuItem>(form, "MItem_BerichteKlasseHistorie").PerformClick(), d =>
				{
					foreach (Form_Klassenhistorie2.KlassenlehrerInfo k in MainFormFixture.Feld<ArrayList>(d, "mKlassenlehrerInfo"))
						zeilen.Add(k.Schuljahr + " " + k.Klasse + " " + k.Lehrer);
					d.Close();
				}));
				// After the header row the history lists the newest period first, with BRA as
				// class teacher in both.
				Assert.Equal(new[] { "Schuljahr Klasse Klassenlehrer", "2. Halbjahr 5a BRA", "2024/25 5a BRA" }, zeilen);
			}
		}

		[Fact]
		public void RenameSchoolYearSetsNameAndDescription()
		{
			using (Form_Main form = MainFormFixture.StarteMitBeispiel())
			{
				MainFormFixture.MitDialog<Form_SchuljahrUmbenennen>(() => MainFormFixture.Feld<MenuItem>(form, "MItem_SchuljahreName").PerformClick(), d =>
				{
					Steuerelement<TextBox>(d, "Txt_NameSchuljahr").Text = "Schuljahr 2024/25";
					Steuerelement<TextBox>(d, "Txt_Beschreibung").Focus();
					Steuerelement<TextBox>(d, "Txt_Beschreibung").Text = "erstes Jahr";
					KlickeOK(d);
				});
				Schuljahr sj = MainFormFixture.Feld<Schuljahr>(form, "SchuljahrAkt");
				Assert.Equal("Schuljahr 2024/25", sj.Name);
				Assert.Equal("erstes Jahr", sj.Beschreibung);
				Assert.Equal("Schuljahr 2024/25", MainFormFixture.Feld<ComboBox>(form, "comboBox1").Text);
				Assert.True(MainFormFixture.Feld<bool>(form, "bChanged"));
			}
		}

		[Fact]
		public void EmptyOrExistingYearNameIsRefusedWithMessage()
		{
			using (Form_Main form = MainFormFixture.Starte())
			{
				// Opens a sample with the two years 2024/25 and 2025/26, the names the last
				// assertion checks.
				MainFormFixture.Oeffne(form, MainFormFixture.Programmordner + "Vorlagen/beispiel-zweites-jahr.lzv");
				SchuljahrListe jahre = MainFormFixture.Feld<SchuljahrListe>(form, "alstSchuljahre");
				bool offen = false;
				List<string> meldungen = Anlegen<Form_SchuljahrNeuEnterMsg, Form_SchuljahrNeu2>(form, "MItem_SchuljahreNeu", d =>
				{
					// An empty name, then an existing one: each OK must be refused with one
					// message while the dialog stays open.
					NameUndOK(d, "");
					NameUndOK(d, "2024/25");
					offen = d.Visible;
					Steuerelement<Button>(d, "But_Abbrechen").PerformClick();
				});
				Assert.True(offen);
				Assert.Equal(2, meldungen.Count);
				Assert.StartsWith("Keine Bezeichnung vergeben:", meldungen[0]);
				Assert.StartsWith("Doppelte Bezeichnung vergeben:", meldungen[1]);
				// The refused attempts add no year; the list still holds two.
				Assert.Equal(2, jahre.Count);

				// Name ändern: der Name des anderen Jahres wird abgewiesen, das Feld zeigt wieder den alten
				string zurueck = null;
				meldungen = MainFormFixture.Meldungen(() =>
					MainFormFixture.MitDialog<Form_SchuljahrUmbenennen>(() => MainFormFixture.Feld<MenuItem>(form, "MItem_SchuljahreName").PerformClick(), d =>
					{
						Steuerelement<TextBox>(d, "Txt_NameSchuljahr").Text = "2024/25";
						KlickeOK(d);
						// Read between the two clicks: after the refusal the field is expected to
						// show the current name 2025/26 again, so the second OK produces no
						// further message.
						zurueck = Steuerelement<TextBox>(d, "Txt_NameSchuljahr").Text;
						KlickeOK(d);
					}));
				Assert.Equal("2025/26", zurueck);
				Assert.Single(meldungen);
				Assert.StartsWith("Doppelte Bezeichnung vergeben:", meldungen[0]);
				Assert.Equal(new[] { "2024/25", "2025/26" }, jahre.Cast<Schuljahr>().Select(s => s.Name));
			}
		}
	}
}
