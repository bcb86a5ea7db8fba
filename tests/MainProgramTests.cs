/*
 * Tests three dialogs of the main program on their own, without starting the main window: the file
 * info dialog, the colour dialog and the class list report. Each test builds its input objects in
 * code and hands them to the form through its DXC_ properties or ErstelleAusgabe. It then checks
 * the texts, returned values or rows the form produces.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DorleTix;
using FennoTec;
using NorviRio;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Shares the "WinForms" collection with the other UI test classes, so xUnit runs them one
	/// after another and never in parallel.
	/// </summary>
	[Collection("WinForms")]
	public class MainProgramTests
	{
		/// <summary>Gibt die Zeilen, die "Speichern" schreiben würde.</summary>
		class KlassenListe : Form_KlassenListe
		{
			/// <summary>
			/// Reaches GetDatenFuerSpeichern through this subclass, so the test can read the rows
			/// that saving would write without touching the disk.
			/// </summary>
			public StringCollection Daten() { return GetDatenFuerSpeichern(""); }
		}

		static T Steuerelement<T>(Form form, string name) where T : Control
		{
			// Searches child controls at every depth; Single throws when the name is missing or
			// occurs twice, so a renamed control fails the test at once.
			return (T)form.Controls.Find(name, true).Single();
		}

		[Fact]
		public void DateiInfoShowsNameAndDates()
		{
			DataInfo info = new DataInfo();
			info.Datum_Erstellung = "01.08.2023";
			info.Datum_Aenderung = "15.09.2024";
			using (Form_DateiInfo form = new Form_DateiInfo())
			{
				form.DXC_DateiName = "schule.lzv";
				form.DXC_DateiInfo = info;
				// Only controls placed directly on the form are joined, so the name and both dates
				// must each appear in one of those.
				string texte = string.Join("|", form.Controls.Cast<Control>().Select(c => c.Text));
				Assert.Contains("schule.lzv", texte);
				Assert.Contains("01.08.2023", texte);
				Assert.Contains("15.09.2024", texte);
			}
		}

		[Fact]
		public void FarbenHandsBackChangedUserColourAndWidth()
		{
			var std = new Dictionary<UZV_Environment.ProgColorTypes, Color> { { UZV_Environment.ProgColorTypes.Kopplung_BG, Color.Lavender } };
			var usr = new Dictionary<UZV_Environment.ProgColorTypes, Color> { { UZV_Environment.ProgColorTypes.Kopplung_BG, Color.Yellow } };
			using (Form_Farben form = new Form_Farben())
			{
				form.DXC_ColorsStd = std;
				form.DXC_ColorsUsr = usr;
				form.DXC_TeacherColumnsWidth = 80;
				// The handler removes itself first and so runs only on the first idle of the modal
				// loop that ShowDialog starts; otherwise the clicks would repeat on every idle.
				EventHandler idle = null;
				idle = (s, e) =>
				{
					Application.Idle -= idle;
					Steuerelement<ListBox>(form, "LstBox_Farben").SelectedIndex = 0;
					Steuerelement<Button>(form, "But_Standard").PerformClick();
					Steuerelement<NumericUpDown>(form, "Num_Spaltenbreite").Value = 120;
					Steuerelement<Button>(form, "But_OK").PerformClick();
				};
				Application.Idle += idle;
				Assert.Equal(DialogResult.OK, form.ShowDialog());
				// The user colour is reset to the standard Lavender in the returned dictionary,
				// while the dictionary handed in keeps Yellow.
				Assert.Equal(Color.Lavender, form.DXC_ColorsUsr[UZV_Environment.ProgColorTypes.Kopplung_BG]);
				Assert.Equal(Color.Yellow, usr[UZV_Environment.ProgColorTypes.Kopplung_BG]);
				Assert.Equal(120, form.DXC_TeacherColumnsWidth);
			}
		}

		[Fact]
		public void KlassenListeListsClassesWithTeachersAndHours()
		{
			Schuljahr sj = new Schuljahr("2024/25");
			sj.Faecherliste.Add(new Fach("M", "Mathematik"));
			sj.Faecherliste.Add(new Fach("D", "Deutsch"));
			Lehrer mue = new Lehrer("MUE", "Müller");
			sj.Lehrerliste.Add(mue);
			Stundenliste sl = new Stundenliste("Gym", 5, sj.Faecherliste);
			sl.Fachstunden.GetFachStunden("M").Stunden = 4;
			sl.Fachstunden.GetFachStunden("D").Stunden = 5;
			sj.Stundenlistenliste.Add(sl);
			foreach (string name in new[] { "5a", "5b" })
			{
				Klasse klasse = new Klasse(name);
				klasse.Stundenliste = sl.ID;
				sj.Klassenliste.Add(klasse);
			}
			sj.Klassenliste.GetKlasse(0).Lehrer = mue;
			sj.UZVliste.aktualisiereUZV(sj.Klassenliste, sj.Faecherliste);
			// Gives MUE the first teacher slot of the entry found under the key 5aM, which is the
			// class name followed by the subject abbreviation.
			sj.SetUZVLehrer(sj.UZVliste.GetUZV("5aM"), "MUE", 0);

			using (KlassenListe form = new KlassenListe())
			{
				form.ErstelleAusgabe(null, sj, new Schule(), null);
				StringCollection daten = form.Daten();
				// Both classes have 9 hours, from M 4 plus D 5; in 5a the 4 maths hours belong to
				// MUE, leaving 5, and in 5b none of the 9 are assigned.
				Assert.Contains("5a\tMUE / ---\t9\t4\t5", daten.Cast<string>());
				Assert.Contains("5b\t--- / ---\t9\t0\t9", daten.Cast<string>());
			}
		}
	}
}
