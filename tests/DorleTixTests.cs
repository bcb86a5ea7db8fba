/*
 * Tests the data model by building a two-year school in memory, saving and loading it through
 * DataIO, and comparing the results as text. NeueSchule supplies the same school on every call,
 * and Abbild renders a year list to a string so that whole states can be compared with one
 * Assert.Equal. Old file formats are produced by filling the legacy per-version classes through
 * reflection in Fuellen and writing them with BinaryFormatter in SchreibeDatei. Every temporary
 * path comes from Datei and is deleted in Dispose, which xUnit calls after each test on that
 * test's own instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using DorleTix;
using FennoTec;
using Xunit;
using DataIO = DorleTix.DataIO;

/// <summary>
/// Das Datenmodell (DorleTix): Projektdateien aller Formate über DataIO, Vorlagen, Demo-Grenze,
/// Lehrerstunden und Umbenennen. Die Dateien entstehen im Test. In der Sammlung "WinForms",
/// weil UZV_Environment.Demo und DataIO.bKLassenVerworfen statisch sind.
/// </summary>
[Collection("WinForms")]
public class DorleTixTests : IDisposable
{
	/// <summary>
	/// Collects every path handed out by Datei so that Dispose can delete it, including paths that
	/// were never written.
	/// </summary>
	readonly List<string> pDateien = new List<string>();

	#region Projektdateien
	/// <summary>
	/// A file written by SaveFileBin must load back into an equal year list with the same school
	/// fields and the current format version.
	/// </summary>
	[Fact]
	public void SpeichernUndLadenGebenDieSchuleGleichZurueck()
	{
		Schule schule = new Schule { Name = "Testschule", Typ = "Gymnasium", TypWinLD = "GY", IDKultmin = "0815", Bearbeiter = "Bär", Bundesland = "Bayern" };
		SchuljahrListe liste = NeueSchule();
		string datei = Datei(".lzv");
		// The current school year is passed separately, and the call reports success as a bool.
		Assert.True(DataIO.SaveFileBin(datei, schule, liste, liste.GetAktuellesSchuljahr()));

		Schule geladeneSchule = new Schule();
		SchuljahrListe geladen = DataIO.LoadFileBin(datei, geladeneSchule, new SchuljahrListe());
		// wie Form_Main.LoadDataFile nach dem Laden
		foreach (Schuljahr stufe in geladen)
		{
			// UZVs are rebuilt first from subjects, then from hour lists, because the teachers'
			// hours and the coupled UZVs are both computed from UZVliste; without these steps
			// StundenVergeben in Abbild would differ from the saved list.
			stufe.UZVliste.aktualisiereUZV(stufe.Klassenliste, stufe.Faecherliste);
			stufe.UZVliste.aktualisiereUZV(stufe.Klassenliste, stufe.Stundenlistenliste);
			stufe.Lehrerliste.aktualisiereStundenzahl(stufe.UZVliste);
			stufe.Kopplungsuzvliste.AkualisiereKopplungsUZV(stufe.UZVliste);
		}
		Assert.Equal(Abbild(liste), Abbild(geladen));
		Assert.Equal("Testschule|GY|0815|Bayern", $"{geladeneSchule.Name}|{geladeneSchule.TypWinLD}|{geladeneSchule.IDKultmin}|{geladeneSchule.Bundesland}");
		// The loaded file reports the version string that the current SaveFileBin writes.
		Assert.Equal("5.00", geladen.DateiInfo.Version_Datei_Str);

		Schuljahr sj = geladen.GetAktuellesSchuljahr();
		// The link to the previous year's class is restored as the same object from the loaded
		// list, not as a separate copy.
		Assert.Same(geladen.GetSchuljahr("2023/24", true).Klassenliste.GetKlasse("5a", true), sj.Klassenliste.GetKlasse("5a", true).Vorgaenger);
		// Die Stundentafel hat die ID 2 an der Stelle 0: die Klasse findet sie über die gespeicherte ID.
		Klasse klasse = sj.Klassenliste.GetKlasse("5a", true);
		klasse.Stundenliste = "";
		klasse.AktualisiereJahrgangsstufe(sj.Stundentafelliste);
		// The rebuilt name is the table name followed by the grade, the same form as the "G9::5"
		// hour list built in the old-format test.
		Assert.Equal("G9::5", klasse.Stundenliste);
	}

	/// <summary>
	/// A DeepCopy(true) must match the original, yet changing the copy must leave the original
	/// untouched.
	/// </summary>
	[Fact]
	public void KopieFuerUndoIstVonDerSchuleGetrennt()
	{
		SchuljahrListe liste = NeueSchule();
		SchuljahrListe kopie = liste.DeepCopy(true);
		Assert.Equal(Abbild(liste), Abbild(kopie));

		Schuljahr sj = kopie.GetAktuellesSchuljahr();
		// References inside the copy point to the copy's own teacher objects.
		Assert.Same(sj.Lehrerliste.GetLehrer("MÜ", true), sj.Klassenliste.GetKlasse("5a", true).Lehrer);
		sj.SetUZVLehrer(sj.UZVliste.GetUZV("5aD"), "BÄ", 0);
		sj.Fachgruppenliste.Remove(sj.UZVliste.GetUZV("5bD").Gruppierung);
		// Both changes are made only to the copy, so its text must now differ.
		Assert.NotEqual(Abbild(liste), Abbild(kopie));
		// Comparing against a freshly built school proves that the original kept none of the
		// copy's changes.
		Assert.Equal(Abbild(NeueSchule()), Abbild(liste));
	}

	[Fact]
	public void DateienDerAeltestenFormateWerdenGeladen()
	{
		// The three arrays run in parallel: index v selects the version string, the school-year
		// class and the list class of one legacy format.
		string[] versionen = { "2.00", "2.01", "3.00", "3.01", "4.00" };
		Type[] jahre = { typeof(Schuljahr_200), typeof(Schuljahr_201), typeof(Schuljahr_300), typeof(Schuljahr_301), typeof(Schuljahr_400) };
		Type[] listen = { typeof(SchuljahrListe_200), typeof(SchuljahrListe_201), typeof(SchuljahrListe_300), typeof(SchuljahrListe_301), typeof(SchuljahrListe_400) };
		DateTime geburt = new DateTime(1970, 5, 3);
		for (int v = 0; v < versionen.Length; v++)
		{
			Hashtable impex = new Hashtable();
			// Only the element at index v is used; all elements are assignable to Lehrer_200, so
			// each can share the pFaecher step that follows.
			Lehrer_200 lehrer = new[] {
				new Lehrer_200("MÜ", "Müller", 25, 2, 0.5f, 4, 0, impex),
				new Lehrer_201("MÜ", "Müller", 25, 1, 2, 0.5f, 4, 0, impex),
				new Lehrer_300("MÜ", "Müller", "Jörg", "Müller", "Herr", "Dr.", "StR", "männlich", geburt, "123", 25, 1, 2, 0.5f, 4, 0, impex),
				new Lehrer_301("MÜ", "Müller", "Jörg", "Müller", "Herr", "Dr.", "StR", "männlich", geburt, "123", 25, 1, "A", 2, "E", 0.5f, "S", 4, 0, impex),
				new Lehrer_400("MÜ", "MUEL", "Müller", "MU", "Jörg", "Müller", "Herr", "Dr.", "StR", "männlich", geburt, "123", 25, 1, "A", 2, "E", 0.5f, "S", 4, 0, impex) }[v];
			lehrer.pFaecher.Add("M");
			// Formats 2.00 and 2.01 use the _200 hour-list types; from 3.00 on, FachStunden also
			// carry a teacher count (2) and a type ("P").
			Stundenliste_200 stdliste = v < 2 ? new Stundenliste_200("G9::5", "G9", 5, 4, 4) : new Stundenliste_300("G9::5", "G9", 5, 4, 4);
			stdliste.pFachstunden.Add(v < 2 ? new FachStunden_200("M", 4) : new FachStunden_300("M", 4, 2, "P"));
			// Before 3.00 the teacher is given in the UZV constructor; from 3.00 on it goes into
			// slot 0 of the pLehrer array.
			object uzv = new UZV_200("5a", "M", "MÜ", "");
			if (v >= 2)
			{
				UZV_300 uzv3 = new UZV_300("5a", "M");
				uzv3.pLehrer[0] = "MÜ";
				uzv = uzv3;
			}
			object jahr = Activator.CreateInstance(jahre[v], "2024/25", "", true, false, "", 0);
			// The entries must follow the field order in Fuellen: subject, teacher, table, hour
			// list, class, UZV. The _400 subject and class types are used only for version 4.00.
			Fuellen(jahr,
				v < 4 ? new Fach_200("M", "Mathematik", 0, impex) : new Fach_400("M", "MATH", "Mathematik", "MA", 0, impex),
				lehrer,
				new Stundentafel_200("G9", 7, "", 5, 10),
				stdliste,
				v < 4 ? new Klasse_200("5a", "", "MÜ", "", 5, 7, "G9::5", "", 0, impex)
					: new Klasse_400("5a", "05", "", "MÜ", "", "5.", 5, 7, "G9::5", "", 0, impex),
				uzv);
			IList liste = (IList)Activator.CreateInstance(listen[v]);
			liste.Add(jahr);
			object schule = v < 2 ? (object)new Schule_200("Alt", "Gymnasium", "", "Bayern", "Bayern", "BY")
				: new Schule_300("Alt", "Gymnasium", "GY", "", "", "Bayern", "Bayern", "BY");
			string datei = Datei(".lzv");
			SchreibeDatei(datei, versionen[v], schule, liste);

			Schule geladeneSchule = new Schule();
			Schuljahr sj = DataIO.LoadFileBin(datei, geladeneSchule, new SchuljahrListe()).GetAktuellesSchuljahr();
			Assert.Equal("Alt|Bayern", geladeneSchule.Name + "|" + geladeneSchule.Bundesland);
			Lehrer mue = sj.Lehrerliste.GetLehrer("MÜ", true);
			// The expected "0,5" assumes a culture with a decimal comma, because string
			// interpolation formats the float with the current culture.
			Assert.Equal("Müller 25-2-0,5 4 [M]", $"{mue.Name} {mue.StundenGesamt}-{mue.StundenAbzug1}-{mue.StundenAbzug2} {mue.StundenVergeben} [{string.Join(",", mue.Faecher.Cast<string>())}]");
			// The carry-over hours exist only from 2.01 on (the extra 1 in the Lehrer_201
			// constructor), so 2.00 loads with 0.
			Assert.Equal(v >= 1 ? 1 : 0, mue.StundenAusgleich);
			// First name, gender and birth date appear from 3.00 on; older formats load them
			// empty.
			Assert.Equal(v >= 2 ? "Jörg|männlich|" + geburt : "|", v >= 2 ? mue.Vorname + "|" + mue.Geschlecht + "|" + mue.GebdatNatuerlich : "|");
			// The explanation strings ("A", "E", "S") first exist in 3.01.
			Assert.Equal(v >= 3 ? "A|E|S" : "||", mue.StundenAusgleichErl + "|" + mue.StundenAbzug1Erl + "|" + mue.StundenAbzug2Erl);
			// Original abbreviations of teacher and subject exist only in 4.00.
			Assert.Equal(v >= 4 ? "MUEL|MATH" : "|", mue.KuerzelOriginal + "|" + sj.Faecherliste.GetFach(0).KuerzelOriginal);
			Klasse klasse = sj.Klassenliste.GetKlasse("5a", true);
			Assert.Same(mue, klasse.Lehrer);
			// The class's table reference resolves to the single table at position 0.
			Assert.Same(sj.Stundentafelliste.GetTafel(klasse.Stundentafel, SelneLin.SearchType.REFERENZ), sj.Stundentafelliste.GetTafel(0));
			// Version 3.00 and later store two teachers for M in FachStunden_300; older files load
			// with 1.
			Assert.Equal(v >= 2 ? 2 : 1, sj.GetAnzahlLehrer("M"));
			UZV geladenerUzv = sj.UZVliste.GetUZV("5aM");
			// The UZV keeps teacher MÜ and takes its 4 hours from the hour list.
			Assert.Equal("MÜ 4", geladenerUzv.GetLehrer(0) + " " + sj.GetUZVStundenzahl(geladenerUzv));
		}
	}

	/// <summary>
	/// In demo mode, loading keeps only the first MaxKlassen classes and sets
	/// DataIO.bKLassenVerworfen.
	/// </summary>
	[Fact]
	public void DemoVersionLaedtNurMaxKlassenUndMeldetEs()
	{
		UZV_Environment.Demo = true;
		SchuljahrListe liste = new SchuljahrListe();
		Schuljahr sj = new Schuljahr("2024/25") { IstAktuelles = true };
		// The loop runs up to and including MaxKlassen, so it adds one class more than the limit,
		// K0 through K{MaxKlassen}.
		for (int i = 0; i <= UZV_Environment.MaxKlassen; i++)
			sj.Klassenliste.Add(new Klasse("K" + i));
		liste.Add(sj);
		string datei = Datei(".lzv");
		DataIO.SaveFileBin(datei, new Schule(), liste, sj);

		SchuljahrListe geladen = DataIO.LoadFileBin(datei, new Schule(), new SchuljahrListe());
		Assert.True(DataIO.bKLassenVerworfen);
		Assert.Equal(UZV_Environment.MaxKlassen, geladen.GetSchuljahr(0).Klassenliste.Count);
		// The class that is dropped is the last one, because K0 is still first.
		Assert.Equal("K0", geladen.GetSchuljahr(0).Klassenliste.GetKlasse(0).Name);
	}
	#endregion

	#region Vorlagen
	[Fact]
	public void VorlagenWerdenAusVluUndBayernXmuGelesen()
	{
		// Eine .vlu ist eine Projektdatei: die Schule trägt das Bundesland, je Schultyp ein Schuljahr.
		SchuljahrListe typen = NeueSchule();
		string vlu = Datei(".vlu");
		// A preset file is saved with null as the current year.
		DataIO.SaveFileBin(vlu, new Schule { Bundesland = "Bayern" }, typen, null);
		List<StartErrorInformation> fehler = new List<StartErrorInformation>();
		VorlagenListe vorlagen = new VorlagenListe();
		// LoadPresetFileBin returns the preset and reports problems into fehler instead of
		// throwing.
		vorlagen.Add(DataIO.LoadPresetFileBin(vlu, fehler));
		Assert.Empty(fehler);
		Assert.Equal(new[] { "Bayern" }, vorlagen.GetLaender());
		Assert.Equal(new[] { "2023/24", "2024/25" }, vorlagen.GetVorlage("Bayern").GetSchultypen());
		Assert.Equal(3, vorlagen.GetVorlage(0).Schultypenliste.GetSchuljahr("2024/25", false).Faecherliste.Count);

		string xmu = Datei(".xmu");
		File.WriteAllText(xmu, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Schultypen>\n" +
			"  <Schultyp>\n    <Name>Realschule</Name>\n    <Typ>RS</Typ>\n  </Schultyp>\n" +
			"  <Schultyp>\n    <Name>Gymnasium</Name>\n    <Typ>GY</Typ>\n  </Schultyp>\n</Schultypen>\n");
		vorlagen.GetVorlage("Bayern").Schultypen = DataIO.LoadPresetFileXml(xmu, "Bayern");
		// The XML lists RS before GY, yet the keys come back as GY, RS, so the result does not
		// keep file order.
		Assert.Equal(new[] { "GY", "RS" }, vorlagen.GetVorlage("Bayern").Schultypen.Keys.Cast<string>());
		Assert.Equal("Gymnasium", vorlagen.GetVorlage("Bayern").Schultypen["GY"]);

		// Datei only reserves a name, so this file does not exist; loading returns null and
		// records exactly one error of level 3.
		Assert.Null(DataIO.LoadPresetFileBin(Datei(".vlu"), fehler));
		Assert.Equal(3, fehler.Single().Level);
	}
	#endregion

	#region Stunden und Umbenennen
	[Fact]
	public void LehrerstundenFolgenDenUZVs()
	{
		Schuljahr sj = NeueSchule().GetAktuellesSchuljahr();
		// The lookup with false finds BÄ from the lowercase "bä"; bae is used later on.
		Lehrer mue = sj.Lehrerliste.GetLehrer("MÜ", true), bae = sj.Lehrerliste.GetLehrer("bä", false);
		// zu halten = Gesamt + Vorjahresausgleich - Ermäßigung - sonstige Anrechnung
		Assert.Equal(25 + 1 - 2 - 0.5f, mue.StundenZuHalten);
		// MÜ: 5aD 4 + 5aM 4,5 + 5bM 4,5; BÄ: 5aM 4,5 + 5aSP 3+1 + 5bD 4 (5bSP ist an 5a gekoppelt)
		Assert.Equal("13 12,5", mue.StundenVergeben + " " + bae.StundenVergeben);

		// Adding BÄ to the second slot of 5bM gives BÄ the full 4.5 hours (12.5 + 4.5 = 17) while
		// MÜ keeps 13.
		sj.SetUZVLehrer(sj.UZVliste.GetUZV("5bM"), "BÄ", 1);
		Assert.Equal("13 17", mue.StundenVergeben + " " + bae.StundenVergeben);
		// Die Korrektur am gekoppelten UZV gilt für beide Klassen, die Stunden zählen einmal.
		sj.SetUZVStundenKorrektur(sj.UZVliste.GetUZV("5bSP"), 2);
		// SP becomes 3 + 2 = 5 in place of the earlier 3 + 1, so BÄ goes from 17 − 4 + 5 = 18.
		Assert.Equal("5 5 18", sj.GetUZVStundenzahl(sj.UZVliste.GetUZV("5aSP")) + " " + sj.GetUZVStundenzahl(sj.UZVliste.GetUZV("5bSP")) + " " + bae.StundenVergeben);
		sj.SetUZVStundenKorrektur(sj.UZVliste.GetUZV("5aD"), -1);
		// 5aD drops from 4 to 3 hours, so MÜ goes from 13 to 12.
		Assert.Equal(12, mue.StundenVergeben);

		// Neues Schuljahr: der Rest des Vorjahres wird Ausgleich, ohne Vorjahreslehrer 0.
		LehrerListe neu = sj.Lehrerliste.DeepCopy(new LehrerListe(new Schuljahr()), false);
		neu.Add(new Lehrer("NEU", "Neu") { StundenAusgleich = 3 });
		neu.FehlstundenAusVorjahr(sj.Lehrerliste);
		// Rest = hours to teach minus hours given: MÜ 23.5 − 12 = 11.5 and BÄ 12.5 − 18 = −5.5.
		// NEU has no entry in the previous year, so its 3 is replaced by 0.
		Assert.Equal("11,5 -5,5 0", string.Join(" ", neu.Cast<Lehrer>().Select(l => l.StundenAusgleich)));
	}

	[Fact]
	public void UmbenennenHaeltAlleVerweise()
	{
		Schuljahr sj = NeueSchule().GetAktuellesSchuljahr();
		// The group number is saved so the test can check that renaming keeps the UZV in the same
		// group.
		int gruppe = sj.UZVliste.GetUZV("5bM").Gruppierung;
		sj.ItemUmbenennen(sj.Faecherliste.GetFach("M", true), "MA");
		sj.ItemUmbenennen(sj.Lehrerliste.GetLehrer("MÜ", true), "MÖ");
		sj.ItemUmbenennen(sj.Klassenliste.GetKlasse("5a", true), "5c");

		// UZV keys are class plus subject, so renaming 5a and M changes both parts; ordinal
		// sorting makes the order fixed.
		Assert.Equal("5bD 5bMA 5bSP 5cD 5cMA 5cSP", string.Join(" ", sj.UZVliste.Keys.Cast<string>().OrderBy(k => k, StringComparer.Ordinal)));
		Assert.All(sj.UZVliste.Keys.Cast<string>(), k => Assert.Equal(k, sj.UZVliste.GetUZV(k).Id));
		Assert.Equal("MÖ,BÄ", sj.UZVliste.GetUZV("5cMA").GetLehrer(0) + "," + sj.UZVliste.GetUZV("5cMA").GetLehrer(1));
		Assert.Equal("D,MA", string.Join(",", sj.Lehrerliste.GetLehrer("MÖ", true).Faecher.Cast<string>()));
		Assert.Equal(4.5f, sj.Stundenlistenliste.GetListe("G9::5").Fachstunden.GetFachStunden("MA").Stunden);
		Assert.Equal("MÖ", sj.Klassenliste.GetKlasse("5c", true).Lehrer.Kuerzel);
		UZV gekoppelt = sj.UZVliste.GetUZV("5bSP");
		// The coupling target follows the rename to 5c, the correction of 1 stays, and 5cSP still
		// has 3 + 1 = 4 hours.
		Assert.Equal("5c 1 4", gekoppelt.Kopplung + " " + gekoppelt.StundenKorrektur + " " + sj.GetUZVStundenzahl(sj.UZVliste.GetUZV("5cSP")));
		Assert.True(sj.Kopplungsuzvliste.ContainsKey("5cSP"));
		Assert.Equal(gruppe, sj.UZVliste.GetUZV("5bMA").Gruppierung);
		sj.Fachgruppenliste.Remove(gruppe);
		// Removing the group resets the membership of its UZVs to 0.
		Assert.Equal(0, sj.UZVliste.GetUZV("5bMA").Gruppierung);
		sj.Lehrerliste.aktualisiereStundenzahl(sj.UZVliste);
		// Recounting gives 4 + 4.5 + 4.5 = 13, the same as before the renames.
		Assert.Equal(13, sj.Lehrerliste.GetLehrer("MÖ", true).StundenVergeben);
	}
	#endregion

	#region Hilfen
	/// <summary>
	/// Zwei Schuljahre mit Fächern D, M, SP, den Lehrern MÜ und BÄ, der Stundentafel G9 (ID 2 an der Stelle 0),
	/// den Klassen 5a und 5b (5a mit Vorgänger im Vorjahr), UZVs mit Lehrern, einer Kopplung (5bSP an 5a),
	/// einer Stundenkorrektur und einer Fachgruppe (5bD, 5bM).
	/// </summary>
	static SchuljahrListe NeueSchule()
	{
		SchuljahrListe liste = new SchuljahrListe();
		Schuljahr vorjahr = null;
		foreach (string name in new[] { "2023/24", "2024/25" })
		{
			// Only the first year has no predecessor and is marked as closed; the second year
			// links back to it.
			Schuljahr sj = new Schuljahr(name) { Beschreibung = "Jahr " + name, Vorgaenger = vorjahr, IstAbgeschlossen = vorjahr == null };
			foreach (string f in new[] { "D", "M", "SP" })
				sj.Faecherliste.Add(new Fach(f, "Fach " + f) { StatistikKuerzel = f });
			Lehrer mue = new Lehrer("MÜ", "Müller") { Vorname = "Jörg", Geschlecht = "männlich", GebdatNatuerlich = new DateTime(1970, 5, 3),
				StundenGesamt = 25, StundenAusgleich = 1, StundenAbzug1 = 2, StundenAbzug1Erl = "Alter", StundenAbzug2 = 0.5f };
			mue.Faecher.AddRange(new[] { "D", "M" });
			mue.ImpExStrings.Add("SchiLD", "x");
			Lehrer bae = new Lehrer("BÄ", "Bär") { StundenGesamt = 12.5f, KuerzelOriginal = "BAER" };
			bae.Faecher.AddRange(new[] { "SP", "D" });
			sj.Lehrerliste.Add(mue);
			sj.Lehrerliste.Add(bae);

			sj.Stundentafelliste.Add(new Stundentafel { Name = "X" });
			Stundentafel g9 = new Stundentafel { Name = "G9", JahrgangsstufeVon = 5, JahrgangsstufeBis = 6 };
			sj.Stundentafelliste.Add(g9);
			// Adding "X" and then removing it leaves G9 at position 0 with an ID different from
			// its index, so the tests notice if ID and position are mixed up.
			sj.Stundentafelliste.RemoveAt(0, false);
			// The hour lists must be created before the hours of grade 5 can be set below.
			g9.ListenNeu(sj.Stundenlistenliste, sj.Faecherliste);
			FachStundenListe fs = sj.Stundenlistenliste.GetListe("G9", 5).Fachstunden;
			fs.GetFachStunden("D").Stunden = 4;
			fs.GetFachStunden("M").Stunden = 4.5f;
			fs.GetFachStunden("M").AnzahlLehrer = 2;
			fs.GetFachStunden("SP").Stunden = 3;
			fs.GetFachStunden("SP").Art = "P";

			foreach (string k in new[] { "5a", "5b" })
			{
				// Classes store the table's ID, not its position in the list.
				Klasse klasse = new Klasse(k) { Stundentafel = g9.ID, Jahrgangsstufe = 5, Lehrer = mue, KoLehrer = bae };
				klasse.AktualisiereJahrgangsstufe(sj.Stundentafelliste);
				if (vorjahr != null)
					klasse.Vorgaenger = vorjahr.Klassenliste.GetKlasse(k, true);
				sj.Klassenliste.Add(klasse);
			}
			// This creates one UZV for each class and subject, such as 5aD and 5bSP, which the
			// SetUZVLehrer calls below need.
			sj.UZVliste.aktualisiereUZV(sj.Klassenliste, sj.Faecherliste);
			sj.UZVliste.aktualisiereUZV(sj.Klassenliste, sj.Stundenlistenliste);
			sj.SetUZVLehrer(sj.UZVliste.GetUZV("5aD"), "MÜ", 0);
			sj.SetUZVLehrer(sj.UZVliste.GetUZV("5aM"), "MÜ", 0);
			sj.SetUZVLehrer(sj.UZVliste.GetUZV("5aM"), "BÄ", 1);
			sj.SetUZVLehrer(sj.UZVliste.GetUZV("5aSP"), "BÄ", 0);
			sj.SetUZVLehrer(sj.UZVliste.GetUZV("5bD"), "BÄ", 0);
			sj.SetUZVLehrer(sj.UZVliste.GetUZV("5bM"), "MÜ", 0);
			// wie Form_Main.OpenBindDialog: 5bSP wird an 5a gekoppelt
			sj.UZVliste.GetUZV("5bSP").Kopplung = "5a";
			// The target UZV 5aSP is registered as coupled, which Abbild reports.
			sj.Kopplungsuzvliste.Add("5aSP");
			// The correction on the target raises SP for both classes from 3 to 4 hours.
			sj.SetUZVStundenKorrektur(sj.UZVliste.GetUZV("5aSP"), 1);
			FachGruppierung gruppe = sj.Fachgruppenliste.Add("Kern");
			gruppe.Add(sj.UZVliste.GetUZV("5bD"));
			gruppe.Add(sj.UZVliste.GetUZV("5bM"));
			liste.Add(sj);
			vorjahr = sj;
		}
		// The second year becomes the current one.
		liste.SetAktuellesSchuljahr(vorjahr);
		return liste;
	}

	/// <summary>
	/// Die Schuljahre als Text, mit allem, was eine Datei hält.
	/// </summary>
	static string Abbild(SchuljahrListe liste)
	{
		List<string> zeilen = new List<string>();
		foreach (Schuljahr sj in liste)
		{
			zeilen.Add($"{sj.Name}|{sj.Beschreibung}|{sj.IstAktuelles}|{sj.IstAbgeschlossen}|{sj.Vorgaenger?.Name}|{sj.Referenz}");
			foreach (Fach f in sj.Faecherliste)
				zeilen.Add($" F {f.Kuerzel}|{f.Name}|{f.KuerzelOriginal}|{f.StatistikKuerzel}|{f.Referenz}");
			foreach (Lehrer l in sj.Lehrerliste)
				zeilen.Add($" L {l.Kuerzel}|{l.KuerzelOriginal}|{l.Name}|{l.StatistikKuerzel}|{l.Vorname}|{l.Familienname}|{l.Anrede}|{l.Titel}|{l.Amtsbezeichnung}|{l.Geschlecht}|{l.GebdatNatuerlich:d}|{l.Personalnummer}|" +
					$"{l.StundenGesamt}|{l.StundenAusgleich}|{l.StundenAusgleichErl}|{l.StundenAbzug1}|{l.StundenAbzug1Erl}|{l.StundenAbzug2}|{l.StundenAbzug2Erl}|{l.StundenVergeben}|" +
					$"{string.Join(",", l.Faecher.Cast<string>())}|{string.Join(",", l.ImpExStrings.Keys.Cast<string>().Select(k => k + "=" + l.ImpExStrings[k]))}");
			foreach (Stundentafel t in sj.Stundentafelliste)
				zeilen.Add($" T {t.ID}|{t.Name}|{t.Beschreibung}|{t.JahrgangsstufeVon}|{t.JahrgangsstufeBis}");
			foreach (Stundenliste s in sj.Stundenlistenliste)
				zeilen.Add($" S {s.ID}|{s.Name}|{s.Jahrgangsstufe}|{s.StundenGesamt}|" +
					string.Join(",", s.Fachstunden.Cast<FachStunden>().Select(fs => $"{fs.Fachname}={fs.Stunden}/{fs.AnzahlLehrer}/{fs.Art}")));
			foreach (Klasse k in sj.Klassenliste)
				zeilen.Add($" K {k.Name}|{k.StatistikKuerzel}|{k.Beschreibung}|{k.Lehrer?.Kuerzel}|{k.KoLehrer?.Kuerzel}|{k.Stundentafel}|{k.Jahrgangsstufe}|{k.Stundenliste}|{k.JahrgangsBezeichnung}|{k.Vorgaenger?.Name}");
			// UZVs are sorted so the text does not depend on key order.
			foreach (string id in sj.UZVliste.Keys.Cast<string>().OrderBy(k => k, StringComparer.Ordinal))
			{
				UZV u = sj.UZVliste.GetUZV(id);
				// Teachers are listed up to AnzahlLehrer; a group name is added only for group
				// numbers above 0.
				zeilen.Add($" U {id}|{u.Id}|{u.Klasse}|{u.Fach}|{string.Join(",", Enumerable.Range(0, u.AnzahlLehrer).Select(u.GetLehrer))}|{u.Kopplung}|{u.StundenKorrektur}|" +
					(u.Gruppierung > 0 ? u.Gruppierung + "=" + sj.Fachgruppenliste[u.Gruppierung].Name : ""));
			}
			// Only whether 5aSP is registered as coupled is recorded.
			zeilen.Add(" Kopplungen " + sj.Kopplungsuzvliste.ContainsKey("5aSP"));
		}
		return string.Join("\n", zeilen);
	}

	/// <summary>
	/// Trägt je einen Eintrag in die sechs Listen eines Schuljahres einer alten Version ein.
	/// </summary>
	static void Fuellen(object jahr, params object[] eintraege)
	{
		// These public field names of the legacy year classes set the order that the callers'
		// arguments must follow.
		string[] felder = { "pFaecherListe", "pLehrerListe", "pStundentafelListe", "pStundenlistenListe", "pKlassenListe", "pUZVListe" };
		for (int i = 0; i < felder.Length; i++)
			((IList)jahr.GetType().GetField(felder[i]).GetValue(jahr)).Add(eintraege[i]);
	}

	/// <summary>
	/// Schreibt eine Datei wie das alte Programm: sechs Kopfwerte, die Schule, die Liste der Schuljahre.
	/// </summary>
	static void SchreibeDatei(string datei, string version, object schule, object schuljahre)
	{
		using (FileStream stream = new FileStream(datei, FileMode.Create))
		{
			BinaryFormatter bf = new BinaryFormatter();
			// Eight values are written: a label, the version × 100 as an int (for example "4.00"
			// gives 400), the version string, three empty strings, the school and the list of
			// years.
			foreach (object wert in new object[] { "Alt " + version, (int)(double.Parse(version, System.Globalization.CultureInfo.InvariantCulture) * 100), version, "", "", "", schule, schuljahre })
				bf.Serialize(stream, wert);
		}
	}

	/// <summary>
	/// Returns a unique temporary path and registers it for deletion; the file itself is not
	/// created here.
	/// </summary>
	string Datei(string endung)
	{
		string datei = Path.Combine(Path.GetTempPath(), "DorleTix-" + Guid.NewGuid().ToString("N") + endung);
		pDateien.Add(datei);
		return datei;
	}

	/// <summary>
	/// Deleting a path that was never written is harmless, because File.Delete ignores files that
	/// do not exist.
	/// </summary>
	public void Dispose()
	{
		foreach (string datei in pDateien)
			File.Delete(datei);
	}
	#endregion
}
