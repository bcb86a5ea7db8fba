/*
 * Runs the Untis, SchiLD and WinLD import and export routines against sample files and checks that
 * they round-trip. Each import helper reads files with DataIO and runs the format's Import on a
 * fresh German-culture Schuljahr inside Dialoge, which closes any modal window and asserts that
 * none appeared. Nachfuehren then recomputes derived data. Results are rendered as compact
 * strings, and Abbild joins them, so exporting and re-importing must reproduce the same Abbild.
 * Folders come from NeuerOrdner and are deleted in Dispose; two tests drive the real import and
 * export forms to check which files land where.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DorleTix;
using DraraVio;
using Xunit;
using DataIO = FennoTec.DataIO;
using Timer = System.Windows.Forms.Timer;

/// <summary>
/// Import und Export (DraraVio) mit den Beispieldateien in Data/DraraVio, aufgerufen wie die Dialoge es tun,
/// unter der deutschen Kultur, in der das Programm läuft.
/// </summary>
[Collection("WinForms")]
public class DraraVioTests : IDisposable
{
	/// <summary>Dateien in der Reihenfolge der Parameter von ImportExportUntisDif.Import und Export.</summary>
	static readonly string[] UntisDateien = { "gpu006.txt", "gpu004.txt", "gpu008.txt", "gpu003.txt", "gpu011.txt", "gpu002.txt" };
	/// <summary>Die Standardnamen von Form_Export_Untis.</summary>
	static readonly string[] UntisExportDateien = { "GPU006.txt", "GPU004.txt", "GPU008.txt", "GPU003.txt", "GPU011.txt", "GPU002.txt" };
	/// <summary>
	/// Every temporary folder created by NeuerOrdner during one test; Dispose deletes each one
	/// recursively, so a folder not added here would stay on disk.
	/// </summary>
	readonly List<string> pOrdner = new List<string>();

	#region Untis und SchILDplan
	[Fact]
	public void UntisImportUndExportLesenDieBeispieldateienUndSichSelbst()
	{
		// The six files in UntisDateien order map one-to-one onto the six collection parameters of
		// ImportExportUntisDif.Import.
		Schuljahr sj = ImportUntis(Pfade(Beispiele("Untis"), UntisDateien), ',');
		Assert.Equal("D=Deutsch/; M=Mathematik/; SP=Sport/", Faecher(sj));
		Assert.Equal("MÜL=Jörg Müller (Dr./männlich) 24,5-0-0 [D,M]; BÄR=Sünje Bär (/weiblich) 12,5-0-0 [SP,D]", Lehrer(sj));
		Assert.Equal("5a|Klasse 5a|5||Sek1::5|/; 5b|Klasse 5b|5||Sek1::5|/", Klassen(sj));
		// Hours are formatted under de-DE, so the 4.5 maths hours render as "4,5".
		Assert.Equal("Sek1::5 D=4 M=4,5 SP=3", Stundenlisten(sj));
		// Gleiche Unterrichtsnummer, Lehrkraft und Fach in zwei Klassen: 5b ist an 5a gekoppelt.
		Assert.Equal("5aD:MÜL; 5aM:MÜL; 5aSP:BÄR; 5bD:BÄR; 5bM:MÜL; 5bSP:---<5a", Unterricht(sj));

		// Form_Export_Untis: Standardnamen, ',' und lusdi.txt mit ';'
		string ordner = NeuerOrdner();
		// The six filled collections are kept because Export_Lusd below receives them again by
		// ref.
		StringCollection[] daten = ExportUntis(sj, "untis", ',', Pfade(ordner, UntisExportDateien));
		Assert.Equal(Abbild(sj), Abbild(ImportUntis(Pfade(ordner, UntisExportDateien), ',')));
		// Only the sixth collection, filled by Export_Lusd with ';', is saved afterwards as
		// lusdi.txt; the other five were already written by ExportUntis.
		ImportExport.Export_Lusd(sj, ref daten[0], ref daten[1], ref daten[2], ref daten[3], ref daten[4], ref daten[5], ';');
		DataIO.SaveFileText(Path.Combine(ordner, "lusdi.txt"), daten[5], true);
		// Keeps fields 4 to 7 (zero-based 3 to 6) of each line, i.e. class, teacher, subject and
		// hours; e.g. "5a;MÜL;M;4.5", where hours use a point rather than the German comma.
		List<string> lusd = DataIO.LoadFileText(Path.Combine(ordner, "lusdi.txt"), false).Cast<string>()
			.Select(z => string.Join(";", z.Split(';').Skip(3).Take(4))).ToList();
		// Ordinal sorting compares the set of lines independently of the order in which the export
		// wrote them.
		Assert.Equal(new[] { "5a;BÄR;SP;3", "5a;MÜL;D;4", "5a;MÜL;M;4.5", "5b;BÄR;D;4", "5b;BÄR;SP;3", "5b;MÜL;M;4.5" },
			lusd.OrderBy(z => z, StringComparer.Ordinal));
		// The coupled 5b SP line must directly follow its partner 5a SP, checked through their
		// positions in the unsorted list.
		Assert.Equal(lusd.IndexOf("5a;BÄR;SP;3") + 1, lusd.IndexOf("5b;BÄR;SP;3"));
		// Ohne Lehrkraft für 5a M und 5b D können die Zeilen des Kopplungspartners zuletzt stehen; die Kopplung behält ihre Richtung.
		sj.UZVliste.GetUZV("5aM").SetLehrer(0, "?");
		sj.UZVliste.GetUZV("5bD").SetLehrer(0, "?");
		ExportUntis(sj, "untis", ',', Pfade(ordner, UntisExportDateien));
		// The round trip must still give the same Abbild after the teacher changes, including the
		// coupling "5bSP:---<5a".
		Assert.Equal(Abbild(sj), Abbild(ImportUntis(Pfade(ordner, UntisExportDateien), ',')));

		// Form_Export_SchILDplan: feste Namen, ';' und Exportkürzel
		ordner = NeuerOrdner();
		// SchILDplan uses the lowercase names and ';', so the re-import must be given the same
		// separator.
		ExportUntis(sj, "schildplan", ';', Pfade(ordner, UntisDateien));
		Assert.Equal(Abbild(sj), Abbild(ImportUntis(Pfade(ordner, UntisDateien), ';')));
	}
	#endregion

	[Fact]
	public void UntisExportSchreibtInDenGewaehltenOrdnerUndLusdiNebenDenUnterricht()
	{
		Schuljahr sj = ImportUntis(Pfade(Beispiele("Untis"), UntisDateien), ',');
		string gewaehlt = NeuerOrdner(), getippt = NeuerOrdner();
		// The first pass picks the lesson file through the file dialog, the second types its path;
		// each pass gets its own DXC_AktuellerPfad folder, so files written there are not counted
		// below.
		foreach (bool durchsuchen in new[] { true, false })
			using (Form_Export_Untis dialog = new Form_Export_Untis { DXC_Schuljahr = sj, DXC_AktuellerPfad = NeuerOrdner() })
			{
				dialog.Show();
				// "Durchsuchen": der Dateidialog liefert den Pfad mit '/'; sonst wird er so eingetippt
				Ctrl_DateiAuswahl unterricht = Feld(dialog, "ctrlDaw_Unterricht");
				SaveFileDialog speichern = Tests.MainFormFixture.Feld<SaveFileDialog>(dialog, "saveFileDialog1");
				if (durchsuchen)
					Tests.MainFormFixture.MitStandardDialog(speichern, Tests.MainFormFixture.Feld<Button>(unterricht, "But_DateiSuchen").PerformClick,
						() => Tests.MainFormFixture.WaehleDatei(speichern, gewaehlt + "/GPU002.txt"));
				else
					unterricht.Path = getippt + "/GPU002.txt";
				// Pressing the export button must finish without any modal window; Dialoge returns
				// every window it had to close.
				Assert.Empty(Dialoge(((Button)dialog.Controls.Find("But_ImportExport", true)[0]).PerformClick));
			}
		// After the file-dialog pass the chosen folder holds all six standard names plus
		// lusdi.txt.
		Assert.Equal(UntisExportDateien.Concat(new[] { "lusdi.txt" }).OrderBy(n => n), Directory.GetFiles(gewaehlt).Select(Path.GetFileName).OrderBy(n => n));
		// After the typed path, that folder holds only the lesson file and lusdi.txt.
		Assert.Equal(new[] { "GPU002.txt", "lusdi.txt" }, Directory.GetFiles(getippt).Select(Path.GetFileName).OrderBy(n => n));
	}

	#region SchiLD
	[Fact]
	public void SchiLDImportUndExportLesenDieBeispieldateienUndSichSelbst()
	{
		string beispiele = Beispiele("SchiLD");
		// SchiLD import takes five files with '|' as separator, which is fixed inside
		// ImportSchiLD.
		Schuljahr sj = ImportSchiLD(Pfade(beispiele, "Faecher.dat", "lehrkraefte.dat", "LehrkraefteLehraemter.dat", "LehrkraefteSonderzeiten.dat", "Klassen.dat"));
		// Ein Kürzel über fünf Zeichen wird gekürzt, auch das einer Lehrkraft, deren Lehrbefähigungen unter dem alten
		// Kürzel stehen; sie kommen über das Statistikkürzel.
		Assert.Equal("D=Deutsch/D; M=Mathematik/M; SP=Sport/SP; Info_1=Informatik/IF", Faecher(sj));
		// Pflichtstunden mit Punkt oder Komma; Minder- minus Mehrleistung als Ermäßigung, Anrechnung als Abzug 2
		Assert.Equal("MÜL=Jörg Müller (Dr./männlich) 25,5-1-0 [D,M]; BÄR=Sünje Bär (/weiblich) 12,5-0-2 [SP,D,Info_1]; SCHM_1=Eva Schmidt (/weiblich) 20-0-0 [M]", Lehrer(sj));
		// The birth date is checked separately because the Lehrer rendering does not include it.
		Assert.Equal(new DateTime(1970, 5, 3), sj.Lehrerliste.GetLehrer(0).GebdatNatuerlich);
		Assert.Equal("5a||0|05||MÜL/; 5b||0|05||BÄR/", Klassen(sj));

		// Form_Export_SchiLD schreibt Fächer, Lehrkräfte und Klassen; Lehrbefähigungen und Sonderzeiten kommen wieder aus SchiLD.
		string ordner = NeuerOrdner();
		// The SchiLD export fills only three collections: subjects, teachers and classes.
		StringCollection[] daten = Sammlungen(3);
		Assert.Empty(Dialoge(() => ImportExportSchiLD.Export(sj, daten[0], daten[1], daten[2], '|')));
		Speichern(Pfade(ordner, "Faecher.dat", "Lehrkraefte.dat", "Klassen.dat"), daten);
		// The re-import combines the three exported files with the sample's qualification and
		// special-time files, because the export does not write those two.
		Schuljahr zurueck = ImportSchiLD(new[] { Path.Combine(ordner, "Faecher.dat"), Path.Combine(ordner, "Lehrkraefte.dat"),
			Path.Combine(beispiele, "LehrkraefteLehraemter.dat"), Path.Combine(beispiele, "LehrkraefteSonderzeiten.dat"), Path.Combine(ordner, "Klassen.dat") });
		Assert.Equal(Abbild(sj), Abbild(zurueck));
		// Abbild has no birth dates, so they are compared teacher by teacher in list order.
		Assert.Equal(sj.Lehrerliste.Cast<Lehrer>().Select(l => l.GebdatNatuerlich), zurueck.Lehrerliste.Cast<Lehrer>().Select(l => l.GebdatNatuerlich));
	}
	#endregion

	#region WinLD
	[Fact]
	public void WinLDImportUndExportLesenDieBeispieldateienUndSichSelbst()
	{
		// WinLD files are read with ',' as separator, as ImportWinLD passes it.
		Schuljahr sj = ImportWinLD(Pfade(Beispiele("WinLD"), "Stdfach.txt", "Stdlehr.txt", "Stdklas.txt"));
		Assert.Equal("D=Deutsch/0100; M=Mathematik/0200; SP=Sport/0900", Faecher(sj));
		// Stunden mit Punkt oder Komma; Ermäßigung = Gesamtstunden − zu haltende Stunden
		Assert.Equal("MÜL=Jörg Müller (Dr./männlich) 25,5-2,5-0 []; BÄR=Sünje Bär (/weiblich) 12,5-0-0 []", Lehrer(sj));
		Assert.Equal("5a||0|||MÜL/BÄR; 5b||0|||BÄR/", Klassen(sj));

		// Form_Export_WinLD mit seinen Standardnamen, Schulnummer und WinLD-Schultyp der Schule
		Schule schule = new Schule { IDKultmin = "1234", TypWinLD = "GY" };
		string[] namen = { "stdfach.txt", "stdlehr.txt", "stdklas.txt", "stdplan.txt" };
		string ordner = NeuerOrdner();
		// ExportWinLD returns four collections written to the four names; only the first three are
		// read back, since stdplan.txt is not an import file.
		Speichern(Pfade(ordner, namen), ExportWinLD(sj, schule));
		Assert.Equal(Abbild(sj), Abbild(ImportWinLD(Pfade(ordner, namen.Take(3).ToArray()))));

		// Ergänzen: vorhandene Kürzel werden aktualisiert, nicht verdoppelt; die Lehrbefähigungen aus Untis bleiben.
		Schuljahr untis = ImportUntis(Pfade(Beispiele("Untis"), UntisDateien), ',');
		// Import_Ergaenzen merges into the given Untis Schuljahr instead of a new one, and that
		// Schuljahr is not passed through Neu.
		ImportWinLD(Pfade(Beispiele("WinLD"), "Stdfach.txt", "Stdlehr.txt", "Stdklas.txt"), Aktionen.Import_Ergaenzen, untis);
		Assert.Equal(Faecher(sj), Faecher(untis));
		// WinLD supplies 25,5 total and 2,5 reduction hours for MÜL, while the qualifications D,M
		// from Untis remain.
		Assert.Equal("MÜL=Jörg Müller (Dr./männlich) 25,5-2,5-0 [D,M]; BÄR=Sünje Bär (/weiblich) 12,5-0-0 [SP,D]", Lehrer(untis));

		// stdplan.txt des Untis-Beispiels: eine Zeile je Lehrkraft, das gekoppelte Paar mit gemeinsamem Kopplungskürzel
		untis = ImportUntis(Pfade(Beispiele("Untis"), UntisDateien), ',');
		Speichern(Pfade(ordner, namen), ExportWinLD(untis, schule));
		// The sixth field is the coupling key: the coupled SP pair shares "A00" and uncoupled
		// lessons have none; the twelfth field gives hours with two decimals and a point.
		Assert.Equal(new[] {
			"\"000001\",\"5a\",\"D\",\"MÜL\",\"4\",\"\",\"\",\"\",\"05\",\"1234\",\"GY\",\"4.00\",\"\",\"\"",
			"\"000002\",\"5a\",\"M\",\"MÜL\",\"4\",\"\",\"\",\"\",\"05\",\"1234\",\"GY\",\"4.50\",\"\",\"\"",
			"\"000003\",\"5a\",\"SP\",\"BÄR\",\"3\",\"A00\",\"\",\"\",\"05\",\"1234\",\"GY\",\"3.00\",\"\",\"\"",
			"\"000004\",\"5b\",\"D\",\"BÄR\",\"4\",\"\",\"\",\"\",\"05\",\"1234\",\"GY\",\"4.00\",\"\",\"\"",
			"\"000005\",\"5b\",\"M\",\"MÜL\",\"4\",\"\",\"\",\"\",\"05\",\"1234\",\"GY\",\"4.50\",\"\",\"\"",
			"\"000006\",\"5b\",\"SP\",\"BÄR\",\"3\",\"A00\",\"\",\"\",\"05\",\"1234\",\"GY\",\"3.00\",\"\",\"\"" },
			DataIO.LoadFileText(Path.Combine(ordner, "stdplan.txt"), false).Cast<string>());
		// 5b D an 5a gekoppelt und mit 5b M in einer Fachgruppe: Partner, Kopplung und Gruppe unter einem Kürzel
		untis.UZVliste.GetUZV("5bD").Kopplung = "5a";
		// Nachfuehren runs again inside Kopplungskuerzel's call so the coupling list is rebuilt
		// from the changed Kopplung and Gruppierung values before export.
		untis.UZVliste.GetUZV("5bD").Gruppierung = untis.UZVliste.GetUZV("5bM").Gruppierung = 1;
		Assert.Equal(new[] { "5aD 5bD 5bM", "5aM", "5aSP 5bSP" }, Kopplungskuerzel(Nachfuehren(untis), schule));
		// 5bM und 5cM an 5a gekoppelt, 5aM mit 5aD in einer Fachgruppe: auch die nach 5aM gelesene 5cM erhält das Kürzel der Gruppe
		untis = ImportUntis(Pfade(Beispiele("Untis"), UntisDateien), ',');
		untis.Klassenliste.Add(new Klasse("5c"));
		// Nachfuehren runs before 5cM is looked up, so the lessons of the new class exist when its
		// Kopplung is set.
		Nachfuehren(untis);
		untis.UZVliste.GetUZV("5bM").Kopplung = untis.UZVliste.GetUZV("5cM").Kopplung = "5a";
		untis.UZVliste.GetUZV("5aD").Gruppierung = untis.UZVliste.GetUZV("5aM").Gruppierung = 1;
		Assert.Equal(new[] { "5aD 5aM 5bM 5cM", "5aSP 5bSP", "5bD" }, Kopplungskuerzel(Nachfuehren(untis), schule));
	}

	/// <summary>Die UZVs aus stdplan.txt, zusammengefasst nach ihrem Kopplungskürzel.</summary>
	static IEnumerable<string> Kopplungskuerzel(Schuljahr sj, Schule schule) =>
		ExportWinLD(sj, schule)[3].Cast<string>().Select(z => z.Replace("\"", "").Split(',')).ToDictionary(f => f[1] + f[2], f => f[5])
			.GroupBy(p => p.Value).Select(g => string.Join(" ", g.Select(p => p.Key).OrderBy(k => k, StringComparer.Ordinal))).OrderBy(k => k, StringComparer.Ordinal);
	#endregion

	#region Unterrichtsverteilung als Tabelle
	[Fact]
	public void UnterrichtsverteilungAlsTabelleMitGewaehltenTrennzeichen()
	{
		Schuljahr sj = ImportUntis(Pfade(Beispiele("Untis"), UntisDateien), ',');
		// Form_Export_Uzv: Trennzeichen und Textbegrenzung wie eingegeben, Kopplungen immer mit
		StringCollection csv = null;
		// csv is assigned inside the lambda because Dialoge only accepts an Action.
		Assert.Empty(Dialoge(() => csv = ImportExport.Export_UZVTabelle(sj, ",", "\"", true, false)));
		string datei = Path.Combine(NeuerOrdner(), "Unterrichtsverteilung.csv");
		DataIO.SaveFileText(datei, csv, true);
		// The coupled 5b SP cell shows "<--- 5a" instead of a teacher, and maths hours use the
		// German "4,5".
		Assert.Equal(new[] {
			"\"Klasse\",\"5a  (--- / ---)\",,\"5b  (--- / ---)\",",
			"\"Fächer\",\"Zeit\",\"Lehrkraft\",\"Zeit\",\"Lehrkraft\"",
			"\"D\",\"4\",\"MÜL\",\"4\",\"BÄR\"",
			"\"M\",\"4,5\",\"MÜL\",\"4,5\",\"MÜL\"",
			"\"SP\",\"3\",\"BÄR\",\"3\",\"<--- 5a\"" }, DataIO.LoadFileText(datei, false).Cast<string>());
		// Unterrichtsverteilung.dat von Form_Export_SchiLD: ';' ohne Textbegrenzung, hier ohne Kopplungen, mit Fachgruppen
		Assert.Equal("SP;3;BÄR;;3;?;", ImportExport.Export_UZVTabelle(sj, ";", "", false, true)[4]);
	}
	#endregion

	#region Dialoge
	[Fact]
	public void DialogeLadenIhreTexte()
	{
		// The using statement disposes each dialog after its info label's text has been checked to
		// be non-empty.
		foreach (Form dialog in new Form[] { new Form_ImportExport2(), new Form_Export_Uzv(), new Form_Export_SchiLD() })
			using (dialog)
				Assert.NotEmpty(dialog.Controls.Find("Lbl_Info_1", true)[0].Text);
	}

	[Fact]
	public void ImportUeberspringtDieDateienLeererFelder()
	{
		string beispiele = Beispiele("SchiLD");
		Schuljahr sj = ImportSchiLD(Pfade(beispiele, "Faecher.dat", "lehrkraefte.dat", "LehrkraefteLehraemter.dat", "LehrkraefteSonderzeiten.dat", "Klassen.dat"));
		// Kunst is added beforehand so that replacing the subjects becomes visible: it is gone
		// after the import.
		sj.Faecherliste.Add(new Fach("KU", "Kunst"));
		// The teacher rendering is captured to prove that teachers are left unchanged when no
		// teacher file is selected.
		string lehrkraefte = Lehrer(sj);
		string[] bericht;
		using (Form_Import_SchiLD dialog = new Form_Import_SchiLD())
		{
			dialog.DXC_Schuljahr = sj;
			dialog.DXC_AktuellerPfad = beispiele;
			dialog.Show();
			Feld(dialog, "ctrlDaw_Faecher").Path = Path.Combine(beispiele, "Faecher.dat");
			Feld(dialog, "ctrlDaw_Klassen").Path = Path.Combine(beispiele, "Klassen.dat");
			((CheckBox)dialog.Controls.Find("ChkBoxDatenLoeschen", true)[0]).Checked = true;
			// Exactly one modal window is expected, the log message; Single throws on none or
			// several.
			Form meldung = Dialoge(((Button)dialog.Controls.Find("But_ImportExport", true)[0]).PerformClick).Single();
			// The report lines are read through reflection from the private pLogtext field of that
			// message window.
			bericht = (string[])typeof(Form_Logmeldung).GetField("pLogtext", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(meldung);
			Assert.Equal(Aktionen.Import_Ersetzen, dialog.DXC_Aktion);
		}
		Assert.Contains("Sie haben keine Lehrer-Datei ausgewählt.", bericht);
		Assert.Contains("Sie haben keine Sonderzeiten-Datei ausgewählt.", bericht);
		// Ersetzt werden nur Fächer und Klassen; die Lehrkräfte bleiben mit ihren Ermäßigungen und Anrechnungen.
		Assert.Equal("D=Deutsch/D; M=Mathematik/M; SP=Sport/SP; Info_1=Informatik/IF", Faecher(sj));
		Assert.Equal(lehrkraefte, Lehrer(sj));
		Assert.Equal("5a||0|05||MÜL/; 5b||0|05||BÄR/", Klassen(sj));
	}
	#endregion

	#region Hilfen
	/// <summary>Ordner der Beispieldateien eines Formats, neben dieser Quelldatei.</summary>
	static string Beispiele(string format, [CallerFilePath] string quelle = "") =>
		Path.Combine(Path.GetDirectoryName(quelle), "Data", "DraraVio", format);

	/// <summary>
	/// Joins each name to the folder, keeping the order of the names, which the import and export
	/// parameters rely on.
	/// </summary>
	static string[] Pfade(string ordner, params string[] namen) => namen.Select(n => Path.Combine(ordner, n)).ToArray();

	/// <summary>
	/// One empty collection per output file, for an export call to fill.
	/// </summary>
	static StringCollection[] Sammlungen(int anzahl) => Enumerable.Range(0, anzahl).Select(i => new StringCollection()).ToArray();

	/// <summary>
	/// Controls.Find searches nested controls; indexing [0] throws if no control has that name.
	/// </summary>
	static Ctrl_DateiAuswahl Feld(Form dialog, string name) => (Ctrl_DateiAuswahl)dialog.Controls.Find(name, true)[0];

	string NeuerOrdner()
	{
		// The GUID in "N" format gives 32 hex digits without hyphens, so every call yields a new
		// folder name.
		string ordner = Path.Combine(Path.GetTempPath(), "DraraVio-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(ordner);
		pOrdner.Add(ordner);
		return ordner;
	}

	/// <summary>
	/// xUnit creates a new instance per test and disposes it afterwards, so each test removes
	/// exactly its own folders.
	/// </summary>
	public void Dispose()
	{
		foreach (string ordner in pOrdner)
			Directory.Delete(ordner, true);
	}

	/// <summary>Ein neues Schuljahr unter der deutschen Kultur.</summary>
	static Schuljahr Neu()
	{
		// The culture is set on the current thread before the Schuljahr is created, so German
		// number formatting such as "4,5" holds for import, export and rendering.
		Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
		return new Schuljahr("2024/25");
	}

	/// <summary>Liest die Dateien wie die Importdialoge.</summary>
	static StringCollection[] Lies(string[] pfade) => pfade.Select(p => DataIO.LoadFileText(p, false)).ToArray();

	/// <summary>Schreibt wie die Exportdialoge je eine Datei.</summary>
	static void Speichern(string[] pfade, StringCollection[] daten)
	{
		// The loop runs over the paths, so daten needs at least as many entries; any extra
		// collections are not written.
		for (int i = 0; i < pfade.Length; i++)
			DataIO.SaveFileText(pfade[i], daten[i], true);
	}

	/// <summary>Was Form_Main nach einem Import nachführt (OpenImporExportDialog).</summary>
	static Schuljahr Nachfuehren(Schuljahr sj)
	{
		// The order matters: lessons are first aligned with classes and subjects, then teacher
		// hours are summed from them, then subject hours updated, and coupling lessons rebuilt
		// last from the finished lesson list.
		sj.UZVliste.aktualisiereUZV(sj.Klassenliste, sj.Faecherliste);
		sj.Lehrerliste.aktualisiereStundenzahl(sj.UZVliste);
		sj.Stundenlistenliste.aktualisiereFachstunden(sj.Faecherliste);
		sj.Kopplungsuzvliste.AkualisiereKopplungsUZV(sj.UZVliste);
		return sj;
	}

	/// <summary>
	/// Führt die Aktion aus; jedes modale Fenster, das dabei aufgeht, wird geschlossen und geliefert.
	/// </summary>
	static List<Form> Dialoge(Action aktion)
	{
		// Each closed window is collected here, so a caller can assert none appeared or inspect
		// the one that did.
		List<Form> geschlossen = new List<Form>();
		using (Timer timer = new Timer { Interval = 100 })
		{
			// A WinForms timer ticks through the message loop, which a modal window keeps running,
			// so ticks fire while the action is still blocked.
			timer.Tick += delegate
			{
				// ToList copies the open modal forms first, because closing one changes
				// Application.OpenForms during the loop.
				foreach (Form offen in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
				{
					geschlossen.Add(offen);
					offen.Close();
				}
			};
			// The timer stops when it is disposed after the action returns, so windows opened
			// later are not caught.
			timer.Start();
			aktion();
		}
		return geschlossen;
	}

	static Schuljahr ImportUntis(string[] pfade, char ftz)
	{
		Schuljahr sj = Neu();
		StringCollection[] d = Lies(pfade);
		string log = "";
		// Runs as replace import; the log text is passed by ref but not checked here.
		Assert.Empty(Dialoge(() => ImportExportUntisDif.Import(d[0], d[1], d[2], d[3], d[4], d[5], Aktionen.Import_Ersetzen, sj, ftz, ref log, 0, 0)));
		return Nachfuehren(sj);
	}

	static StringCollection[] ExportUntis(Schuljahr sj, string kennung, char ftz, string[] pfade)
	{
		StringCollection[] d = Sammlungen(6);
		// kennung is "untis" or "schildplan", matching the two export dialogs that use this
		// routine.
		Assert.Empty(Dialoge(() => ImportExportUntisDif.Export(sj, kennung, d[0], d[1], d[2], d[3], d[4], d[5], ftz)));
		Speichern(pfade, d);
		return d;
	}

	static Schuljahr ImportSchiLD(string[] pfade)
	{
		Schuljahr sj = Neu();
		StringCollection[] d = Lies(pfade);
		string log = "";
		Assert.Empty(Dialoge(() => ImportExportSchiLD.Import(d[0], d[1], d[2], d[3], d[4], Aktionen.Import_Ersetzen, sj, '|', ref log, 0, 0)));
		return Nachfuehren(sj);
	}

	static Schuljahr ImportWinLD(string[] pfade, Aktionen modus = Aktionen.Import_Ersetzen, Schuljahr sj = null)
	{
		// With a given Schuljahr the data merges into it and Neu is skipped, so the culture is not
		// set again.
		sj = sj ?? Neu();
		StringCollection[] d = Lies(pfade);
		string log = "";
		Assert.Empty(Dialoge(() => ImportExportWinLD.Import(d[0], d[1], d[2], modus, sj, ',', ref log, 0, 0)));
		return Nachfuehren(sj);
	}

	static StringCollection[] ExportWinLD(Schuljahr sj, Schule schule)
	{
		StringCollection[] d = Sammlungen(4);
		// The school number and WinLD school type are passed as the strings taken from Schule.
		Assert.Empty(Dialoge(() => ImportExportWinLD.Export(sj, d[0], d[1], d[2], d[3], ',', schule.IDKultmin, schule.TypWinLD)));
		return d;
	}

	/// <summary>
	/// Renders every subject as code=name/statistics code, in list order.
	/// </summary>
	static string Faecher(Schuljahr sj) =>
		string.Join("; ", sj.Faecherliste.Cast<Fach>().Select(f => $"{f.Kuerzel}={f.Name}/{f.StatistikKuerzel}"));

	/// <summary>
	/// Renders teachers as code=name (title/gender) total-reduction-deduction [qualifications];
	/// e.g. "25,5-1-0" for MÜL in the SchiLD test.
	/// </summary>
	static string Lehrer(Schuljahr sj) =>
		string.Join("; ", sj.Lehrerliste.Cast<Lehrer>().Select(l => $"{l.Kuerzel}={l.Vorname} {l.Familienname} ({l.Titel}/{l.Geschlecht}) " +
			$"{l.StundenGesamt}-{l.StundenAbzug1}-{l.StundenAbzug2} [{string.Join(",", l.Faecher.Cast<string>())}]"));

	/// <summary>
	/// Null-conditional access leaves the teacher slots empty when a class has no teacher or
	/// co-teacher.
	/// </summary>
	static string Klassen(Schuljahr sj) =>
		string.Join("; ", sj.Klassenliste.Cast<Klasse>().Select(k =>
			$"{k.Name}|{k.Beschreibung}|{k.Jahrgangsstufe}|{k.JahrgangsBezeichnung}|{k.Stundenliste}|{k.Lehrer?.Kuerzel}/{k.KoLehrer?.Kuerzel}"));

	/// <summary>
	/// Each hour list renders as its ID followed by " subject=hours" entries.
	/// </summary>
	static string Stundenlisten(Schuljahr sj) =>
		string.Join("; ", sj.Stundenlistenliste.Cast<Stundenliste>().Select(s =>
			s.ID + string.Concat(s.Fachstunden.Cast<FachStunden>().Select(f => $" {f.Fachname}={f.Stunden}"))));

	/// <summary>
	/// Lessons are sorted by Id ordinally, so the rendering does not depend on the UZV list's
	/// internal order; a coupling appends "&lt;partner".
	/// </summary>
	static string Unterricht(Schuljahr sj) =>
		string.Join("; ", sj.UZVliste.Values.Cast<UZV>().OrderBy(u => u.Id, StringComparer.Ordinal).Select(u =>
			u.Id + ":" + string.Join(",", Enumerable.Range(0, u.AnzahlLehrer).Select(u.GetLehrer)) + (u.Kopplung == "" ? "" : "<" + u.Kopplung)));

	/// <summary>
	/// The five renderings joined by newlines form the snapshot that the round trips compare.
	/// </summary>
	static string Abbild(Schuljahr sj) =>
		string.Join(Environment.NewLine, Faecher(sj), Lehrer(sj), Klassen(sj), Stundenlisten(sj), Unterricht(sj));
	#endregion
}
