using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorleTix;
using NorviRio;
using Xunit;
using static Tests.MainFormFixture;

namespace Tests
{
	/// <summary>
	/// Das Menü Berichte: jeder Bericht zeigt seine Zahlen, speichert sie als Text und gibt über "Drucken..."
	/// die Druckauswahl, deren Wahl das PrintDocument des Berichts erreicht. Unter Mono endet der Druck dann in
	/// Drucken.CalculatePrintAreaPosition (CreateMeasurementGraphics fehlt); die Meldung darüber wird bestätigt.
	/// </summary>
	[Collection("WinForms")]
	public class BerichteTests
	{
		#region Hilfen
		/// <summary>
		/// Das zweite Beispiel (zwei Schuljahre, acht Lehrkräfte, sechs Klassen) mit zwei Stundenkorrekturen, wie die
		/// Tabelle sie nach einer Eingabe setzt (5a D 6 statt 5 Stunden, 10a M 3 statt 4), und der Kopplung von 10a WP
		/// mit 9a über das Menü.
		/// </summary>
		static Form_Main StarteMitKorrekturen()
		{
			Form_Main form = Starte();
			Oeffne(form, Programmordner + "Vorlagen/beispiel-zweites-jahr.lzv");
			Schuljahr schuljahr = Feld<Schuljahr>(form, "SchuljahrAkt");
			schuljahr.SetUZVStundenKorrektur(schuljahr.UZVliste.GetUZV("5aD"), 1);
			schuljahr.SetUZVStundenKorrektur(schuljahr.UZVliste.GetUZV("10aM"), -1);
			WaehleZelle(form, "10a", "WP");
			Assert.True(MitDialog<Form_Kopplung>(() => Feld<MenuItem>(form, "MItem_KopplungenErstellen").PerformClick(), d =>
			{
				ComboBox klassen = Feld<ComboBox>(d, "CmbBox_Klassen");
				klassen.SelectedIndex = klassen.Items.Cast<string>().ToList().FindIndex(k => k.StartsWith("9a"));
				Feld<Button>(d, "But_OK").PerformClick();
			}));
			return form;
		}

		/// <summary>Wählt eine Zelle der Tabelle wie ein Klick mit der rechten Maustaste (ohne Eingabefeld).</summary>
		static void WaehleZelle(Form_Main form, string klasse, string fach)
		{
			Control tabelle = Feld<Control>(form, "cntrl_UZVTable1");
			UZVCell[,] zellen = Feld<UZVCell[,]>(tabelle, "pCells");
			for (int z = 0; z < zellen.GetLength(0); z++)
				for (int s = 0; s < zellen.GetLength(1); s++)
					if (zellen[z, s].Klasse == klasse && zellen[z, s].Fach == fach)
					{
						int x = (int)Feld<List<UZVCol>>(tabelle, "pCols")[s].XPos + 3, y = (int)Feld<List<UZVRow>>(tabelle, "pRows")[z].YPos + 3;
						typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
							.Invoke(tabelle, new object[] { new MouseEventArgs(MouseButtons.Right, 1, x, y, 0) });
						return;
					}
		}

		/// <summary>
		/// Öffnet den Bericht über seinen Menüeintrag und lässt aktion in ihm laufen, bevor er geschlossen wird.
		/// Vorher wird er einmal gezeichnet; ein Fehler dabei lässt den Test scheitern.
		/// </summary>
		static void MitBericht<T>(Form_Main form, string eintrag, Action<T> aktion) where T : Form
		{
			Assert.True(MitDialog<T>(() => Feld<MenuItem>(form, eintrag).PerformClick(), bericht =>
			{
				Feld<Panel>(bericht, "Panel_Info").Refresh();
				aktion(bericht);
				bericht.Close();
			}));
		}

		/// <summary>Drückt "Speichern...", gibt einen Dateinamen ein und liefert die geschriebenen Zeilen, Leerraum zusammengefasst.</summary>
		static List<string> Speichere(Form_BerichtsBasis bericht)
		{
			string datei = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
			SaveFileDialog dialog = Feld<SaveFileDialog>(bericht, "saveFileDialog1");
			MitStandardDialog(dialog, () => Feld<Button>(bericht, "But_Speichern").PerformClick(), () => WaehleDatei(dialog, datei));
			List<string> zeilen = File.ReadAllLines(datei).Select(z => string.Join(" ", z.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))).ToList();
			File.Delete(datei);
			return zeilen;
		}

		/// <summary>
		/// Öffnet mit oeffne die Druckauswahl, trifft dort die Wahl, drückt "Drucken..." und im Druckdialog "OK".
		/// Liefert das PrintDocument, das gedruckt wurde.
		/// </summary>
		static PrintDocument Drucke(Action oeffne, Action<Form_Druckauswahl> wahl)
		{
			PrintDocument dokument = null;
			Meldungen(() => Assert.True(MitDialog<Form_Druckauswahl>(oeffne, d =>
			{
				wahl(d);
				PrintDialog druckdialog = Feld<PrintDialog>(d, "PrintDlg");
				MitStandardDialog(druckdialog, () => Feld<Button>(d, "But_Drucken").PerformClick(),
					() => Feld<Button>(druckdialog, "accept_button").PerformClick());
				dokument = Feld<PrintDocument>(d, "Prt_Document");
			})));
			Assert.Equal("PDF", dokument.PrinterSettings.PrinterName);
			return dokument;
		}

		/// <summary>"Drucken..." im Bericht: die Druckauswahl kommt mit diesem Bericht gewählt.</summary>
		static PrintDocument DruckeBericht(Form bericht, Action<Form_Druckauswahl> wahl = null)
		{
			return Drucke(() => Feld<Button>(bericht, "But_Drucken").PerformClick(), d => wahl?.Invoke(d));
		}

		/// <summary>Der Bericht, dessen PrintPage das Dokument druckt.</summary>
		static object Bericht(PrintDocument dokument)
		{
			return Feld<Delegate>(dokument, "PrintPage").Target;
		}

		static void Hake(Control auswahl, params string[] namen)
		{
			foreach (ListViewItem eintrag in Feld<ListView>(auswahl, "LstV_Liste").Items)
				eintrag.Checked = namen.Contains(eintrag.SubItems[1].Text);
		}
		#endregion

		[Fact]
		public void StundentafelnShowHoursPerGradeAndPrintTheList()
		{
			using (Form_Main form = StarteMitKorrekturen())
				MitBericht<Form_StundentafelInfo>(form, "MItem_BerichteStundentafeln", bericht =>
				{
					Form_StundentafelInfo.StundentafelInfo tafel = Feld<List<Form_StundentafelInfo.StundentafelInfo>>(bericht, "mStundentafelInfoListe").Single();
					Assert.Equal("RS", tafel.Name);
					// Zeile D über die Jahrgänge 5 bis 10: die Stunden der Tafel, ohne Korrektur der Klasse 5a
					Assert.Equal(new float[] { 5, 4, 4, 4, 4, 4 }, Enumerable.Range(0, 6).Select(j => tafel.TabInhalt[0, j].Stunden));
					Assert.Equal(new[] { "D", "WP" }, new[] { tafel.TabInhalt[0, 5].Fachname, tafel.TabInhalt[13, 5].Fachname });
					Assert.Equal(new float[] { 0, 0, 3, 3, 3, 3 }, Enumerable.Range(0, 6).Select(j => tafel.TabInhalt[13, j].Stunden));

					PrintDocument druck = DruckeBericht(bericht);
					Assert.Equal("Stundentafelliste", druck.DocumentName);
					Assert.Equal(6, Feld<List<Form_StundentafelInfo.StundentafelInfo>>(Bericht(druck), "mStundentafelInfoListe").Single().TabInhalt.GetLength(1));
				});
		}

		[Fact]
		public void LehreruebersichtCompactAndDetailedShowHoursPerSubjectAndPrintTheChosenTeachers()
		{
			using (Form_Main form = StarteMitKorrekturen())
			{
				foreach (string eintrag in new[] { "MItem_BerichteLehrer", "MItem_BerichteLehrerAusf" })
					MitBericht<Form_LehrerInfo>(form, eintrag, bericht =>
					{
						// je Lehrkraft zwei Listen: Ausgleich und Ermäßigungen, dann die Fächer (rückwärts)
						ArrayList info = Feld<ArrayList>(bericht, "pLehrerinfo");
						Assert.Equal(16, info.Count);
						Assert.Equal(new[] { "3", "0", "0" }, ((ArrayList)info[0]).Cast<Form_LehrerInfo.FachInfo>().Select(f => f.stunden_s));
						List<Form_LehrerInfo.FachInfo> brandt = ((ArrayList)info[1]).Cast<Form_LehrerInfo.FachInfo>().ToList();
						Assert.Equal(new[] { "GE 7", "D 14" }, brandt.Select(f => f.fach_s + " " + f.stunden_s));
						bool ausfuehrlich = eintrag.EndsWith("Ausf");
						Assert.Equal(ausfuehrlich ? "5a 6,0 St.   6a 4,0 St.   10a 4,0 St.   " : "", brandt[1].klassen_s);
						Assert.Equal(ausfuehrlich ? "Erläuterungen:\nSchulleitung" : "", ((ArrayList)info[2]).Cast<Form_LehrerInfo.FachInfo>().ElementAt(1).klassen_s);

						PrintDocument druck = DruckeBericht(bericht, d => Hake(Feld<Control>(d, "Control_LehrerAuswahl_1"), "BRA", "KOC"));
						Assert.Equal(ausfuehrlich ? "Lehrerübersicht ausführlich" : "Lehrerübersicht kompakt", druck.DocumentName);
						Assert.Equal(new[] { "BRA", "KOC" }, Feld<LehrerListe>(Bericht(druck), "pLehrer").Cast<Lehrer>().Select(l => l.Kuerzel));
					});
			}
		}

		[Fact]
		public void LehrerlisteSavesHoursGivenAndRemainingPerTeacher()
		{
			using (Form_Main form = StarteMitKorrekturen())
				MitBericht<Form_StundenInfo>(form, "MItem_BerichteStunden", bericht =>
				{
					List<string> text = Speichere(bericht);
					Assert.Equal("Kürzel Langname Gesamt Vorjahr Ermäßig. Verpfl. Verplant zu Halten", text[6]);
					// Gesamt, Ausgleich, Ermäßigung, sonstige, verplant (mit Korrektur +1), noch zu halten
					Assert.Equal("BRA Brandt 22 3 0 0 21 4", text[8]);
					Assert.Equal("KOC Koch 25,5 0,5 9 0 16 1", text[9]);

					PrintDocument druck = DruckeBericht(bericht);
					Assert.Equal("Lehrerliste", druck.DocumentName);
					Assert.Equal(8, Feld<Hashtable>(Bericht(druck), "mLehrerInfo").Count);
				});
		}

		[Fact]
		public void FaecheruebersichtSavesOpenGivenAndCoupledHoursPerSubject()
		{
			using (Form_Main form = StarteMitKorrekturen())
				MitBericht<Form_FaecherInfo>(form, "MItem_BerichteFaecher", bericht =>
				{
					List<string> text = Speichere(bericht);
					// offen, vergeben, gekoppelt, gesamt ohne Kopplungen; darunter die Zeile der zweiten Lehrkräfte
					Assert.Equal(new[] { "D (Deutsch) 0 26 0 26", "0 0 0 0" }, text.SkipWhile(z => !z.StartsWith("D (")).Take(2));
					Assert.Contains("M (Mathematik) 3 20 0 23", text);
					Assert.Contains("WP (Wahlpflichtfach) 0 9 3 9", text);

					PrintDocument druck = DruckeBericht(bericht);
					Assert.Equal("Fächerübersicht", druck.DocumentName);
					Assert.Equal(14, Feld<Hashtable>(Bericht(druck), "mFaecherinfo").Count);
				});
		}

		[Fact]
		public void StundenkorrekturenSavesEachCorrectionWithItsTeachers()
		{
			using (Form_Main form = StarteMitKorrekturen())
				MitBericht<Form_StundenKorrekturInfo>(form, "MItem_BerichteKorrekturen", bericht =>
				{
					List<string> text = Speichere(bericht);
					Assert.Equal(new[] { "5a D (Deutsch) 1 BRA", "10a M (Mathematik) -1", "" }, text.Skip(7));

					PrintDocument druck = DruckeBericht(bericht);
					Assert.Equal("Stundenkorrekturen", druck.DocumentName);
					Assert.Equal(2, Feld<IDictionary>(Bericht(druck), "mKorrekturListe").Count);
				});
		}

		[Fact]
		public void KlassenuebersichtSavesHoursGivenAndOpenPerClassCountingCouplingsAsGiven()
		{
			using (Form_Main form = StarteMitKorrekturen())
				MitBericht<Form_KlassenListe>(form, "MItem_BerichteKlassenListe", bericht =>
				{
					List<string> text = Speichere(bericht);
					// Stunden, verplant, offen; 10a: M -1 Stunde und offen, WP mit 9a gekoppelt
					Assert.Equal("5a SCT / KRU 30 30 0", text[7]);
					Assert.Equal("10a DEM / --- 29 26 3", text[12]);

					PrintDocument druck = DruckeBericht(bericht);
					Assert.Equal("Klassenübersicht", druck.DocumentName);
					Assert.Equal(6, Feld<IList>(Bericht(druck), "mKlassenInfo").Count);
				});
		}

		[Fact]
		public void KlassenhistorieOfSelectedClassSavesTeachersOverBothYearsAndPrintsThatClass()
		{
			using (Form_Main form = StarteMitKorrekturen())
			{
				WaehleZelle(form, "6a", "E");
				MitBericht<Form_Klassenhistorie2>(form, "MItem_BerichteKlasseHistorie", bericht =>
				{
					List<string> text = Speichere(bericht);
					Assert.Equal(new[] { "Klasse 6a", "Klassenlehrer: BRA", "Vertreter: KRU", "Stundentafel: RS", "Jahrgangsstufe: 6" }, text.Skip(5).Take(5));
					Assert.Equal(new[] { "2025/26 6a BRA KRU", "2024/25 5a BRA KRU" }, text.Skip(14).Take(2));
					Assert.Equal(new[] { "Schuljahr Klasse D E M BI PH CH EK", "--------------------------------------------------------------------------------",
						"2025/26 6a BRA HOF DEM SCT KOC --- WEB", "2024/25 5a BRA WEB DEM SCT --- --- WEB" }, text.Skip(18).Take(4));

					PrintDocument druck = DruckeBericht(bericht);
					Assert.Equal("Klassenhistorie", druck.DocumentName);
					Assert.Equal("6a", Feld<Klasse>(Bericht(druck), "mKlasse").Name);
				});
			}
		}

		[Fact]
		public void BerichteDruckenHandsTheChosenClassesAndTeachersToTheReportsPrintDocument()
		{
			using (Form_Main form = StarteMitKorrekturen())
			{
				Action menue = () => Feld<MenuItem>(form, "MItem_BerichteDrucken").PerformClick();
				foreach (string wahl in new[] { "RBut_Uzv", "RBut_Uzv_Kompakt" })
				{
					PrintDocument uzv = Drucke(menue, d =>
					{
						Feld<RadioButton>(d, wahl).Checked = true;
						Hake(Feld<Control>(d, "Control_KlassenAuswahl_1"), "6a", "9a");
					});
					Assert.Equal(wahl == "RBut_Uzv" ? "Unterrichtsverteilung" : "Unterrichtsverteilung kompakt", uzv.DocumentName);
					Assert.Equal(new[] { "6a", "9a" }, Feld<KlassenListe>(Bericht(uzv), "pAuswahlKlassen").Cast<Klasse>().Select(k => k.Name));
				}

				// eine Lehrkraft pro Seite
				PrintDocument lehrer = Drucke(menue, d =>
				{
					Feld<RadioButton>(d, "RBut_Lehrer_Ausfuehrlich2").Checked = true;
					Hake(Feld<Control>(d, "Control_LehrerAuswahl_1"), "HOF");
				});
				Assert.Equal("Lehrerübersicht ausführlich", lehrer.DocumentName);
				Assert.False(Feld<bool>(Bericht(lehrer), "Prt_bFortlaufend"));
				Assert.Equal("HOF", Feld<LehrerListe>(Bericht(lehrer), "pLehrer").GetLehrer(0).Kuerzel);

				// ohne Auswahl bleibt die Druckauswahl offen und sagt es
				List<string> meldungen = Meldungen(() => MitDialog<Form_Druckauswahl>(menue, d =>
				{
					Feld<Button>(d, "But_Drucken").PerformClick();
					Assert.True(d.Visible);
					d.Close();
				}));
				Assert.Contains("keine Auswahl", Assert.Single(meldungen));
			}
			// ein neues Projekt ohne Klassen: die Unterrichtsverteilung hat nichts zu drucken und sagt es
			using (Form_Main form = Starte())
			{
				MitDialog<Form_ProjektNeu>(() => Klicke(Feld<Control>(form, "PBox_SB_NeuesProjekt")), d => Feld<Button>(d, "But_OK").PerformClick());
				List<string> meldungen = Meldungen(() => MitDialog<Form_Druckauswahl>(() => Feld<MenuItem>(form, "MItem_BerichteDrucken").PerformClick(), d =>
				{
					Feld<RadioButton>(d, "RBut_Uzv").Checked = true;
					Feld<Button>(d, "But_Drucken").PerformClick();
					d.Close();
				}));
				Assert.Contains("keine Auswahl", Assert.Single(meldungen));
			}
		}
	}
}
