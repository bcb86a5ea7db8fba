/*
 * Moves school-year data between a Schuljahr and delimited text lines, with one StringCollection
 * per kind of record. Import clears the target lists in replace mode and then runs the per-kind
 * importers in a fixed order. Subjects and teachers come first, because the qualification,
 * special-time and class steps look up teachers and subjects that those two steps have filled.
 * Each importer stores the raw source line on the object it fills. Each exporter later splits that
 * stored line, overwrites only the fields it manages and joins it again, so columns the program
 * does not model survive a round trip.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using FennoTec;
using DorleTix;
using LorreTia;

namespace DraraVio
{
	/// <summary>
	/// Holds only static members; the private constructor keeps it from being instantiated.
	/// </summary>
	public class ImportExportSchiLD
	{
		/// <summary>
		/// Replaced by a new instance at the start of each Import call; being static, it is shared
		/// by all callers.
		/// </summary>
		private static DSProgressInfo DlgFortschrittsAnzeige;

		private ImportExportSchiLD() {}

		/// <summary>
		/// Importiert Daten aus SchiLD-Dateien.
		/// </summary>
		/// <param name="datenf">Fächerdaten</param>
		/// <param name="datenl">Lehrerdaten</param>
		/// <param name="datenlb">Lehrerlehrbefähigungsdaten</param>
		/// <param name="datensz">Sonderzeitenliste</param>
		/// <param name="datenk">Klasseninformationen</param>
		/// <param name="insertmodus">Einfüge-/Ersetzenmodus</param>
		/// <param name="sj">Zieldatenstruktur Schuljahr (wird verändert)</param>
		/// <param name="feldtrennzeichen">Das Feldtrennzeichen</param>
		/// <param name="logtextstr">proganhängender Log-Text (wird verändert)</param>
		public static void Import(StringCollection datenf, StringCollection datenl, StringCollection datenlb, StringCollection datensz, 
			StringCollection datenk, Aktionen insertmodus, Schuljahr sj, char feldtrennzeichen, ref string logtextstr, int progbarx, int progbary)
		{
			// Collects the messages of every step locally, so the caller's string is extended only
			// once, after all steps have run.
			StringBuilder logtext = new StringBuilder();
			DlgFortschrittsAnzeige = new DSProgressInfo();

			// In replace mode a list is emptied only when its input is non-empty, so an empty
			// subject collection leaves the existing subjects untouched. The counts include header
			// and blank lines, so a collection holding only a header still clears its list.
			if (insertmodus == Aktionen.Import_Ersetzen) 
			{
				if (datenf.Count > 0) sj.Faecherliste.Clear();
				if (datenl.Count > 0) sj.Lehrerliste.Clear();
				if (datenk.Count > 0) sj.Klassenliste.Clear();
			}
			// Order matters: ImportLehrerLehraemter matches teachers and subjects created by the
			// two preceding calls, and ImportSonderzeiten and ImportKlassen look teachers up in
			// the list ImportLehrer filled.
			ImportFaecher(datenf, insertmodus, sj, feldtrennzeichen, logtext);
			ImportLehrer(datenl, insertmodus, sj, feldtrennzeichen, logtext);
			ImportLehrerLehraemter(datenlb, insertmodus, sj, feldtrennzeichen, logtext);
			ImportSonderzeiten(datensz, insertmodus, sj, feldtrennzeichen, logtext);
			ImportKlassen(datenk, insertmodus, sj, feldtrennzeichen, logtext);
			// Bestehende Logausgaben anhängen
			logtextstr += logtext.ToString();
		}

		/// <summary>Importiert Fächer</summary>
		private static void ImportFaecher(StringCollection daten, Aktionen insertmodus, Schuljahr sj,
			 char feldtrennzeichen, StringBuilder logtext)
		{
			// Counted before the header check, so the number passed to HandleError is the 1-based
			// position in the collection, header and blank lines included.
			int lineNo = 0;
			try 
			{
				string[] felder;
				Fach currFach;
				string intern;
				string karCand, kar;
				StringBuilder logtxt1 = new StringBuilder();
				StringBuilder logtxt2 = new StringBuilder();

				foreach (string line in daten)
				{
					lineNo++;
					// ggf. Header-Zeile überspringen
					if (line == "" || line.StartsWith("InternKrz")) continue;

					// Zeile trennen
					felder = ImportExport.Split(line, feldtrennzeichen);
					intern = felder[0];
					// intern keeps the code exactly as read, while kar is the one measured against
					// the length limit below.
					kar = felder[0];

					// gesamte Fächerliste durchsuchen
					karCand = ImportExport.KuerzeFaecherKuerzel(kar, sj.Faecherliste);
					// Looks the subject up by the shortened candidate and the original code. Only
					// when nothing is returned is a new subject created; otherwise the returned
					// subject's fields are overwritten below.
					currFach = sj.Faecherliste.GetFach(karCand, intern, true);
					// Neuen Datensatz erstellen
					if (currFach == null)
					{
						// Codes longer than five characters keep the shortened candidate and are
						// logged; shorter codes are used unchanged and the candidate is discarded.
						// For example, an eight-character code is stored under whatever
						// KuerzeFaecherKuerzel returned, while KuerzelOriginal still holds all
						// eight characters.
						if (kar.Length > 5) 
						{
							logtxt1.Append("- Das Kürzel '").Append(kar).Append("' des Faches '").Append(felder[2]).Append("' ist zu lang.").Append(Environment.NewLine);
							logtxt1.Append("  Es wurde zu '").Append(karCand).Append("' gekürzt.").Append(Environment.NewLine);
						}
						else karCand = kar;
						currFach = new Fach();
						currFach.Kuerzel = karCand;
						// ImpExStrings-Element immer anlegen, um anzugeben, dass importiert werden kann.
						// Der eigentliche Inhalt wird am Schluss der Methode erstellt.
						currFach.ImpExStrings.Add("SchiLD","");
						sj.Faecherliste.Add(currFach);
					}

					// Die Felder zuweisen
					currFach.KuerzelOriginal = intern;
					// Subjects found by the lookup are overwritten as well, so when two lines
					// resolve to the same subject, the later line wins.
					currFach.StatistikKuerzel = felder[1];
					currFach.Name = felder[2];
					// Den Zeilenstring in der RefObject-Collection speichern
					currFach.ImpExStrings["SchiLD"] = line;
				} // foreach
				// A summary is written whenever the input had any lines at all. If shortening
				// notes were collected, they follow the heading.
				if (daten.Count > 0) 
				{
					if (logtxt1.Length == 0)
						logtxt2.Append("Die Fächerinformationen wurden vollständig importiert.").Append(Environment.NewLine).Append(Environment.NewLine);
					else
						logtxt2.Append("Die Fächerinformationen wurden importiert.").Append(Environment.NewLine).Append(logtxt1).Append(Environment.NewLine);
					logtext.Append(logtxt2);
				}
			} //try
			catch (Exception e) 
			{
				// An exception ends only the remaining subject lines. Subjects added before the
				// failing line stay in the list, and the later import steps still run.
				ImportExport.HandleError(logtext, "SchiLD", "Fächerinformationen", lineNo, e);
			}
		}


		/// <summary>Importiert Lehrer</summary>
		private static void ImportLehrer(StringCollection daten, Aktionen insertmodus, Schuljahr sj, 
			char feldtrennzeichen, StringBuilder logtext)
		{
			int lineNo = 0;
			try 
			{
				string[] felder;
				Lehrer currLehrer;
				string intern;
				string karCand, kar;
				StringBuilder logtxt1 = new StringBuilder();
				StringBuilder logtxt2 = new StringBuilder();

				foreach (string line in daten)
				{
					lineNo++;
					// ggf. Header-Zeile überspringen
					if (line == "" || line.StartsWith("InternKrz")) continue;

					// Zeile trennen
					felder = ImportExport.Split(line, feldtrennzeichen);
					intern = felder[0];
					kar = felder[0];

					// gesamte Lehrerliste durchsuchen
					karCand = ImportExport.KuerzeLehrerKuerzel(kar, sj.Lehrerliste);
					// Same lookup as for subjects: the shortened candidate or the original code
					// selects an existing teacher to update.
					currLehrer = sj.Lehrerliste.GetLehrer(karCand, intern, true);
					// Neuen Datensatz erstellen
					if (currLehrer == null)
					{
						// Same five-character rule as for subjects; field 4, the family name,
						// identifies the teacher in the message.
						if (kar.Length > 5) 
						{
							logtxt1.Append("- Das Kürzel '").Append(kar).Append("' der Lehrkraft '").Append(felder[4]).Append("' ist zu lang.").Append(Environment.NewLine);
							logtxt1.Append("  Es wurde zu '").Append(karCand).Append("' gekürzt.").Append(Environment.NewLine);
						}
						else karCand = kar;
						currLehrer = new Lehrer();
						currLehrer.Kuerzel = karCand;
						// ImpExStrings-Element immer anlegen, um anzugeben, dass importiert werden kann.
						// Der eigentliche Inhalt wird am Schluss der Methode erstellt.
						currLehrer.ImpExStrings.Add("SchiLD","");
						sj.Lehrerliste.Add(currLehrer);
					}

					// Die Felder zuweisen
					currLehrer.KuerzelOriginal = intern;
					currLehrer.StatistikKuerzel = felder[1];
					currLehrer.Anrede = felder[2];
					currLehrer.Titel = felder[3];
					currLehrer.Familienname = felder[4];
					// Name is filled from the family name only while it is empty, so a name
					// already set on an existing teacher is kept.
					if (currLehrer.Name == "") currLehrer.Name = felder[4];
					currLehrer.Vorname = felder[5];
					// Gender is first derived from the salutation in field 2, then overridden by
					// field 6 when that field holds m or w. For example, salutation 'Herr' with
					// field 6 'w' ends as weiblich. If neither field matches, the existing value
					// stays.
					if (felder[2].ToLower() == "herr" || felder[2].ToLower() == "hr.") currLehrer.Geschlecht = "männlich";
					else if (felder[2].ToLower() == "frau" || felder[2].ToLower() == "fr.") currLehrer.Geschlecht = "weiblich";
					if (felder[6].ToLower() == "m") currLehrer.Geschlecht = "männlich";
					else if (felder[6].ToLower() == "w") currLehrer.Geschlecht = "weiblich";
					if (felder[7] != "")
					{
						// DateTime.Parse uses the current culture; a value it cannot read throws
						// and ends the teacher import for all remaining lines.
						DateTime DummyTime = DateTime.Parse(felder[7]);
						currLehrer.GebdatNatuerlich = DummyTime;
					}
					// Pflichtstunden
					if (felder[18] != "") 
					{
						felder[18] = felder[18].Replace(".",",");
						currLehrer.StundenGesamt = (float)Convert.ToDouble(felder[18]);
					}
					else currLehrer.StundenGesamt = 0;

					// Den Zeilenstring in der RefObject-Collection speichern
					currLehrer.ImpExStrings["SchiLD"] = line;
				} // foreach
				if (daten.Count > 0) 
				{
					if (logtxt1.Length == 0)
						logtxt2.Append("Die Lehrerinformationen wurden vollständig importiert.").Append(Environment.NewLine).Append(Environment.NewLine);
					else
						logtxt2.Append("Die Lehrerinformationen wurden importiert.").Append(Environment.NewLine).Append(logtxt1).Append(Environment.NewLine);
					logtext.Append(logtxt2);
				}
			} //try
			catch (Exception e) 
			{
				ImportExport.HandleError(logtext, "SchiLD", "Lehrerinformationen", lineNo, e);
			}
		}


		/// <summary>
		/// Assigns teaching qualifications to teachers that already exist: field 0 names the
		/// teacher, and field 3 lists subject statistics codes separated by '-'. Each code is
		/// resolved to the first subject with that StatistikKuerzel, and that subject's Kuerzel is
		/// added to the teacher's Faecher once. Nothing is created here: lines naming no known
		/// teacher are skipped without a note, and unresolved codes are only counted.
		/// </summary>
		private static void ImportLehrerLehraemter(StringCollection daten, Aktionen insertmodus, Schuljahr sj,
			char feldtrennzeichen, StringBuilder logtext)
		{
			int lineNo = 0;
			try 
			{
				string[] felder, lehrbef;
				// Counts qualification parts that matched no subject; only whether it ends above
				// zero affects the log.
				int logntfndanz = 0;
				bool found;
				string intern;
				Lehrer currLehrer;

				foreach (string line in daten)
				{
					lineNo++;
					// ggf. Header-Zeile überspringen
					if (line == "" || line.StartsWith("Lehrkraft")) continue;

					// Zeile in die einzelnen Felder trennen
					felder = ImportExport.Split(line, feldtrennzeichen);

					// Every teacher is checked, so a line applies to each teacher whose Kuerzel or
					// KuerzelOriginal equals field 0.
					foreach (Lehrer DummyLehrer in sj.Lehrerliste)
					{
						// The teacher is matched on the possibly shortened Kuerzel or on the
						// original internal code.
						if (felder[0] == DummyLehrer.Kuerzel || felder[0] == DummyLehrer.KuerzelOriginal) 
						{
							// Aufteilen der Lehramt-Komponenten in ein Array
							intern = felder[3];
							// For example, 'A-B' splits into 'A' and 'B', and each part is looked
							// up on its own.
							lehrbef = intern.Split('-');
							foreach (string lb in lehrbef)
							{
								found = false;
								foreach (Fach lbfach in sj.Faecherliste)
								{
									// An empty part, as from a doubled or trailing '-', never sets
									// found, so it is counted as not found too.
									if (lb != "")
									{
										if (lb == lbfach.StatistikKuerzel)
										{
											found = true;
											// Lehrbefähigung zuweisen, falls nicht schon vorhanden (Doppelte)
											if (DummyLehrer.Faecher.Contains(lbfach.Kuerzel)) break;
											else DummyLehrer.Faecher.Add(lbfach.Kuerzel);
											break;
										} //if Kürzel vergleich
									} //if lb =="" 
								} //foreach Fach
								// The count rises once per unresolved part per matching teacher,
								// including when the subject list is empty.
								if (!found) logntfndanz = logntfndanz + 1;
							} //foreach string lb in lehrbef()
						} //if Lehrername		
					} //foreach Lehrer
				} //foreach string line in daten
				if (daten.Count > 0) 
				{
					if (logntfndanz > 0)
					{
						logtext.Append("Die Lehrbefähigungen wurden importiert und zugeordnet.").Append(Environment.NewLine);
						logtext.Append("In den Lehrbefaehigungen wurden Fächer gefunden, die in der Fächerliste nicht vorhanden sind.").Append(Environment.NewLine); 
						logtext.Append("Diese Fächer wurden beim Importieren ignoriert.").Append(Environment.NewLine).Append(Environment.NewLine);
					}
					else
						logtext.Append("Die Lehrbefähigungen wurden vollständig importiert und zugeordnet.").Append(Environment.NewLine).Append(Environment.NewLine);
				}
			} //try
			catch (Exception e) 
			{
				ImportExport.HandleError(logtext, "SchiLD", "Informationen zu den Lehrbefähigungen", lineNo, e);
			}
		}

		/// <summary>Importiert Sonderzeiten</summary>
		private static void ImportSonderzeiten(StringCollection daten, Aktionen insertmodus, Schuljahr sj, 
			char feldtrennzeichen, StringBuilder logtext)
		{
			int lineNo = 0;
			string[] felder;

			// In replace mode with input present, both deduction values and their notes are reset
			// for every teacher before any line is read. This is needed because the switch below
			// adds to these values rather than setting them.
			if (insertmodus == Aktionen.Import_Ersetzen && daten.Count > 0)
			{
				foreach (Lehrer DummyLehrer in sj.Lehrerliste)
				{
					DummyLehrer.StundenAbzug1 = 0;
					DummyLehrer.StundenAbzug1Erl = "";
					DummyLehrer.StundenAbzug2 = 0;
					DummyLehrer.StundenAbzug2Erl = "";
				}
			}

			try 
			{
				Lehrer DummyLehrer;
				StringBuilder logtxt1 = new StringBuilder();
				StringBuilder logtxt2 = new StringBuilder();
				foreach (string line in daten)
				{
					lineNo++;
					// ggf. Header-Zeile überspringen
					if (line == "" || line.StartsWith("Lehrkraft")) continue;

					// Zeile in die einzelnen Felder trennen
					felder = ImportExport.Split(line, feldtrennzeichen);

					// lehrerliste durchsuchen
					DummyLehrer = sj.Lehrerliste.GetLehrer("", felder[0], false);
					// Teachers are looked up by field 0 with an empty first argument; a line
					// naming no known teacher is logged and skipped.
					if (DummyLehrer == null) 
					{
						logtxt1.Append("- Der Lehrer '").Append(felder[0]).Append("' konnte nicht gefunden werden.").Append(Environment.NewLine);
						logtxt1.Append("  Die entsprechende Sonderzeiten-Information wurde verworfen.").Append(Environment.NewLine);
					}
					else
					{
						// An empty amount becomes '0,0', so the line still adds its note but
						// changes the hours by nothing.
						if (felder[3] != "")
						{
							felder[3] = felder[3].Replace(".",",");
						}
						else felder[3] = "0,0";
						// The type is compared upper-cased, so letter case in the file does not
						// matter. Mehrleistung subtracts from StundenAbzug1 and Minderleistung
						// adds to it, so both share one running value; Anrechnung goes to
						// StundenAbzug2. For example, Minderleistung 2 and Mehrleistung 0.5 leave
						// StundenAbzug1 at 1.5, with both notes joined by '; '.
						switch (felder[1].ToUpper())
						{
							case "MEHRLEISTUNG": 
								DummyLehrer.StundenAbzug1 -= (float)Convert.ToDouble(felder[3]);
								// Anschließender Kommentar Sonderstunden
								if (DummyLehrer.StundenAbzug1Erl != "") DummyLehrer.StundenAbzug1Erl += "; ";
								DummyLehrer.StundenAbzug1Erl += felder[2];
								break;
							case "MINDERLEISTUNG": 
								DummyLehrer.StundenAbzug1 += (float)Convert.ToDouble(felder[3]);
								// Anschließender Kommentar Sonderstunden
								if (DummyLehrer.StundenAbzug1Erl != "") DummyLehrer.StundenAbzug1Erl += "; ";
								DummyLehrer.StundenAbzug1Erl += felder[2];
								break;
							case "ANRECHNUNG":
								DummyLehrer.StundenAbzug2 += (float)Convert.ToDouble(felder[3]);
								// Anschließender Kommentar Sonderstunden
								if (DummyLehrer.StundenAbzug2Erl != "") DummyLehrer.StundenAbzug2Erl += "; ";
								DummyLehrer.StundenAbzug2Erl += felder[2];
								break;
							default:
								logtxt1.Append("- Die Sonderzeiten-Art '").Append(felder[1]).Append("' ist unbekannt.").Append(Environment.NewLine);
								logtxt1.Append("  Die entsprechende Sonderzeiten-Information wurde verworfen.").Append(Environment.NewLine);
								break;
						}
					}
				} //foreach
				
				if (daten.Count > 0) 
				{
					if (logtxt1.Length == 0)
						logtxt2.Append("Die Informationen zu den Sonderzeiten wurden vollständig importiert.").Append(Environment.NewLine).Append(Environment.NewLine);
					else
						logtxt2.Append("Die Informationen zu den Sonderzeiten wurden importiert.").Append(Environment.NewLine).Append(logtxt1).Append(Environment.NewLine);
					logtext.Append(logtxt2);
				}
			} //try
			catch (Exception e) 
			{
				ImportExport.HandleError(logtext, "SchiLD", "Informationen zu den Sonderzeiten der Lehrkräfte", lineNo, e);
			}
		}

		/// <summary>Importiert Klassen</summary>
		private static void ImportKlassen(StringCollection daten, Aktionen insertmodus, Schuljahr sj, 
			char feldtrennzeichen, StringBuilder logtext)
		{
			int lineNo = 0;
			try 
			{
				string[] felder;
				Klasse currKlasse;
				string kuerzel;
				Lehrer klav;
				StringBuilder logtxt1 = new StringBuilder();
				StringBuilder logtxt2 = new StringBuilder();

				foreach (string line in daten)
				{
					lineNo++;
					// ggf. Header-Zeile überspringen
					if (line == "" || line.StartsWith("InternBez")) continue;

					// Zeile trennen
					felder = ImportExport.Split(line, feldtrennzeichen);

					// gesamte Klassenliste durchsuchen
					currKlasse = sj.Klassenliste.GetKlasse(felder[0], false);
					// Neuen Datensatz erstellen
					if (currKlasse == null)
					{
						// Classes are matched by the name in field 0 and are used as read, with no
						// shortening as for subjects and teachers.
						currKlasse = new Klasse();
						currKlasse.Name = felder[0];
						// ImpExStrings-Element immer anlegen, um anzugeben, dass importiert werden kann.
						// Der eigentliche Inhalt wird am Schluss der Methode erstellt.
						currKlasse.ImpExStrings.Add("SchiLD","");
						sj.Klassenliste.Add(currKlasse);
					}

					// Die Felder zuweisen
					currKlasse.StatistikKuerzel = felder[1];
					// Field 3 is the year group, per the export header. Fields 2 and 4 are not
					// read and survive only inside the stored line.
					currKlasse.JahrgangsBezeichnung = felder[3];
					kuerzel = felder[5];
					// The class teacher in field 5 is resolved against the teachers imported
					// earlier. The result, even null, replaces any previous teacher, and only a
					// non-empty code that is not found gets logged.
					klav = sj.Lehrerliste.GetLehrer("", kuerzel, false);
					currKlasse.Lehrer = klav;
					if (klav == null && kuerzel != "") 
					{
						logtxt1.Append("- Für die Klasse '").Append(felder[0]).Append("' konnte der angegebene Klassenlehrer '").Append(felder[5]).Append("'").Append(Environment.NewLine);
						logtxt1.Append("  nicht gefunden werden.").Append(Environment.NewLine);
						logtxt1.Append("  Die entsprechende Information wurde verworfen.").Append(Environment.NewLine);
					}

					// Den Zeilenstring in der RefObject-Collection speichern
					currKlasse.ImpExStrings["SchiLD"] = line;
				} // foreach
				if (daten.Count > 0) 
				{
					if (logtxt1.Length == 0)
						logtxt2.Append("Die Klasseninformationen wurden vollständig importiert.").Append(Environment.NewLine).Append(Environment.NewLine);
					else
						logtxt2.Append("Die Klasseninformationen wurden importiert.").Append(Environment.NewLine).Append(logtxt1).Append(Environment.NewLine);
					logtext.Append(logtxt2);
					// This note is appended whenever class input existed, whether or not any class
					// teacher was missing.
					logtext.Append("Hinweis:").Append(Environment.NewLine);
					logtext.Append("SchiLD-Daten enthalten keine Informationen über Stundentafeln.").Append(Environment.NewLine);
					logtext.Append("Bitte legen Sie die Stundentafeln nach dem Import der Daten von Hand an,").Append(Environment.NewLine);
					logtext.Append("und weisen Sie dann den Klassen die passenden Stundentafeln und Jahrgangsstufen zu.").Append(Environment.NewLine).Append(Environment.NewLine);
				}
			} //try
			catch (Exception e) 
			{
				ImportExport.HandleError(logtext, "SchiLD", "Klasseninformationen", lineNo, e);
			}
		}
		
		/// <summary>Exportiert Daten in SchiLD-Stringcollections</summary>
		/// <param name="datenf">Fächerdaten</param>
		/// <param name="datenl">Lehrerdaten</param>
		/// <param name="datenk">Klasseninformationen</param>
		/// <param name="feldtrennzeichen">das Trennzeichen zwischen den Datenfeldern</param>
		public static void Export(Schuljahr sj, StringCollection datenf, StringCollection datenl, 
			StringCollection datenk, char feldtrennzeichen)
		{
			// Unlike Import, no log is built. Each exporter reports its own failure through
			// HandleError and leaves its collection empty.
			ExportFaecher(sj, datenf, feldtrennzeichen);
			ExportLehrer(sj, datenl, feldtrennzeichen);
			ExportKlassen(sj, datenk, feldtrennzeichen);
		}

		/// <summary>Exportiert Fächer</summary>
		private static void ExportFaecher(Schuljahr sj, StringCollection daten, char feldtrennzeichen)
		{
			string currKrzl = "";
			try
			{
				// The header goes first; Import skips lines starting with InternKrz, so an
				// exported collection can be read back in.
				daten.Add("InternKrz|StatistikKrz|Bezeichnung|BezeichnungZeugnis|BezeichnungÜZeugnis|Unterrichtsprache|Sortierung S1|Sortierung S2|Gewichtung");
				string zeile;
				string[] felder;
				foreach (Fach Df in sj.Faecherliste) 
				{
					currKrzl = Df.Kuerzel;
					// Subjects imported earlier start from their original line, so unmodelled
					// columns are kept. All others start from nine empty fields, one per header
					// column.
					if (Df.ImpExStrings.ContainsKey("SchiLD"))
						zeile = (string)Df.ImpExStrings["SchiLD"];
					else
						zeile = ImportExport.CreateEmptyLine(feldtrennzeichen, 9);
                    felder = ImportExport.Split(zeile, feldtrennzeichen);
					felder[0] = Df.KuerzelExport;
					felder[1] = Df.StatistikKuerzel;
					felder[2] = Df.Name;
					zeile = string.Join(feldtrennzeichen.ToString(),felder);
					daten.Add(zeile);
				}
			}
			catch(Exception e)
			{
				// Clearing means a failed export leaves an empty collection, header included,
				// rather than a partial one.
				ImportExport.HandleError("SchiLD", "Fächerinformationen", "", currKrzl, e);
				daten.Clear();
			}
		}

		/// <summary>Exportiert Lehrer</summary>
		private static void ExportLehrer(Schuljahr sj, StringCollection daten, char feldtrennzeichen)
		{
			string currKrzl = "";
			try
			{
				daten.Add("InternKrz|StatistikKrz|Anrede|Titel|Nachname|Vorname|Geschlecht|Geburtsdatum|Staatsang|PLZ|Ort|Straße|Tel. Festnetz|Tel. mobil|E-Mail|Rechtsverhältnis|Beschäftigungsart|Einsatzstatus|Pflichtstunden-Soll|Schulleitung|statistik-relevant|Stammschulnr.");
				string zeile;
				string[] felder;
				foreach (Lehrer Dl in sj.Lehrerliste) 
				{
					currKrzl = Dl.Kuerzel;
					// Teachers without a stored line start from 22 empty fields, one per header
					// column, so field 18 exists if the output is imported again.
					if (Dl.ImpExStrings.ContainsKey("SchiLD"))
						zeile = (string)Dl.ImpExStrings["SchiLD"];
					else
						zeile = ImportExport.CreateEmptyLine(feldtrennzeichen, 22);
					felder = ImportExport.Split(zeile, feldtrennzeichen);
					felder[0] = Dl.KuerzelExport;
					felder[1] = Dl.StatistikKuerzel;
					felder[2] = Dl.Anrede;
					felder[3] = Dl.Titel;
					if (Dl.Familienname != "") felder[4] = Dl.Familienname;
					else felder[4] = Dl.Name;
					felder[5] = Dl.Vorname;
					// Any other gender value leaves field 6 as it was in the stored line.
					if (Dl.Geschlecht == "weiblich") felder[6] = "w";
					else if (Dl.Geschlecht == "männlich") felder[6] = "m";
					// 1 January 1900 is treated as no birth date and leaves field 7 unchanged; any
					// other date is written as day.month.four-digit year.
					if (Dl.GebdatNatuerlich != new DateTime(1900,1,1)) felder[7] = Dl.GebdatNatuerlich.ToString("dd.MM.yyyy");
					zeile = string.Join(feldtrennzeichen.ToString(),felder);
					daten.Add(zeile);
				}
			}
			catch(Exception e)
			{
				ImportExport.HandleError("SchiLD", "Lehrerinformationen", "", currKrzl, e);
				daten.Clear();
			}
		}				

		/// <summary>Exportiert Klasseninformationen</summary>							
		private static void ExportKlassen(Schuljahr sj, StringCollection daten, char feldtrennzeichen)
		{
			string currName = "";
			try
			{
				daten.Add("InternBez|StatistikBez|SonstigeBez|Jahrgang|Folgeklasse|Klassenlehrer|OrgForm|Klassenart|Gliederung|Fachklasse");
				string zeile;
				string[] felder;

				// Produktive Klassen
				foreach (Klasse klasse in sj.Klassenliste)
				{
					currName = klasse.Name;
					// Classes without a stored line start from ten empty fields, one per header
					// column.
					if (klasse.ImpExStrings.ContainsKey("SchiLD"))
						zeile = (string)klasse.ImpExStrings["SchiLD"];
					else
						zeile = ImportExport.CreateEmptyLine(feldtrennzeichen, 10);
					felder = ImportExport.Split(zeile, feldtrennzeichen);
					felder[0] = klasse.Name;
					felder[1] = klasse.StatistikKuerzel;
					felder[3] = klasse.JahrgangsBezeichnung;
					// Without a class teacher, field 5 keeps whatever the stored line held.
					if (klasse.Lehrer != null) felder[5] = klasse.Lehrer.KuerzelExport;
					zeile = string.Join(feldtrennzeichen.ToString(),felder);
					daten.Add(zeile);
				}
			}
			catch(Exception e)
			{
				ImportExport.HandleError("SchiLD", "Klaseninformationen", "", currName, e);
				daten.Clear();
			}
		}
	}
}
