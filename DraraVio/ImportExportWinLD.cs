/*
 * Moves subject, teacher and class data between the in-memory school year and delimited text
 * records, where every field may be wrapped in double quotes. On import, each record is split,
 * unquoted and written onto a matching or newly created object. The raw record is kept under the
 * "WinLD" key of ImpExStrings. On export that stored record is split again and only the known
 * fields are overwritten, so fields this class does not interpret are written back unchanged.
 * Export also produces teaching-allocation rows, with shared coupling codes for coupled or grouped
 * allocations.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using DorleTix;
using FennoTec;

namespace DraraVio
{
	/// <summary>
	/// Import und Export von Daten im WinLD-Format.
	/// </summary>
	public class ImportExportWinLD
	{
		/// <summary>
		/// Stellt Informationen über den Fortschritt des Datenimports zur Verfügung.
		/// </summary>
		private static LorreTia.DSProgressInfo DlgFortschrittsAnzeige;


		/// <summary>
		/// Konstruktor.
		/// </summary>
		public ImportExportWinLD()
		{
		}

		/// <summary>
		/// Ermöglicht den Import der Daten des übergebenen Schuljahres im WinLD-Format.
		/// </summary>
		/// <param name="datenf">Die im WinLD-Format vorliegenden Daten zu den Fächern.</param>
		/// <param name="datenl">Die im WinLD-Format vorliegenden Daten zu den Lehrern.</param>
		/// <param name="datenk">Die im WinLD-Format vorliegenden Daten zu den Klassen.</param>
		/// <param name="insertmodus">Die gewählte Art des Datenimports.</param>
		/// <param name="sj">Das Schuljahr, in welches die Daten importiert werden sollen.</param>
		/// <param name="feldtrennzeichen">Das in den Daten verwendete Feldtrennzeichen.</param>
		/// <param name="logtextstr">Hier wird der Text des Importprotokolls eingetragen.</param>
		/// <param name="progbarx">Die X-Koordinate der unteren linken Ecke der ProgressBar.</param>
		/// <param name="progbary">Die Y-Koordinate der unteren linken Ecke der ProgressBar.</param>
		public static void Import(StringCollection datenf, StringCollection datenl, StringCollection datenk, 
			Aktionen insertmodus, Schuljahr sj, char feldtrennzeichen, ref string logtextstr, 
			int progbarx, int progbary)
		{
			// Collects the import log for all three sections; it is appended to the caller's text
			// only at the end.
			StringBuilder logtext = new StringBuilder();

			DlgFortschrittsAnzeige = new LorreTia.DSProgressInfo();

			// In replace mode, only a list whose input is non-empty is cleared, so importing just
			// teachers leaves subjects and classes in place.
			if (insertmodus == Aktionen.Import_Ersetzen)
			{
				// Fächer-, Lehrer- und/oder Klassendaten löschen.
				if (datenf.Count > 0)
					sj.Faecherliste.Clear();

				if (datenl.Count > 0)
					sj.Lehrerliste.Clear();

				if (datenk.Count > 0)
					sj.Klassenliste.Clear();
			}

			// The order matters: classes resolve their class teacher and deputy through
			// Lehrerliste, so teachers must be imported before classes.
			ImportFaecher(datenf, insertmodus, sj, feldtrennzeichen, logtext);

			ImportLehrer(datenl, insertmodus, sj, feldtrennzeichen, logtext);
	
			ImportKlassen(datenk, insertmodus, sj, feldtrennzeichen, logtext);

			// Appends to, rather than overwrites, the caller's log, so earlier log text survives.
			logtextstr += logtext.ToString();
		}

		private static void ImportFaecher(StringCollection daten, Aktionen insertmodus, 
			Schuljahr sj, char feldtrennzeichen, StringBuilder logtext)
		{
			// Counts every record, including empty ones, so the number passed to HandleError is
			// the 1-based position of the failing record in the input.
			int zlzae = 0;

			try
			{
				foreach (string datensatz in daten)
				{
					zlzae++;

					Fach fach;
					
					// Empty lines are skipped but still counted in zlzae.
					if (datensatz == "")
						continue;

					// Fields 0 to 2 are abbreviation, name and statistics abbreviation; a record
					// with fewer than three fields throws, and the catch below ends the whole
					// subject import.
					string [] sfelder = ImportExport.Split(datensatz, feldtrennzeichen);
					sfelder[0] = sfelder[0].Trim('"');
					sfelder[1] = sfelder[1].Trim('"');
					sfelder[2] = sfelder[2].Trim('"');

					// Unlike the teacher and class lookups, this lookup passes true as its second
					// argument.
					fach = sj.Faecherliste.GetFach(sfelder[0], true);
					if (fach == null)
					{
						fach = new Fach();
						fach.Kuerzel = sfelder[0];
						// A new object gets the "WinLD" key first, so the indexer assignment below
						// updates an existing entry in both cases.
						fach.ImpExStrings.Add("WinLD", "");
						sj.Faecherliste.Add(fach);
					}
					fach.Name = sfelder[1];
					fach.StatistikKuerzel = sfelder[2];
					// Stores the unmodified record; ExportFaecher later splits it again to keep
					// any extra fields.
					fach.ImpExStrings["WinLD"] = datensatz;
				}

				// The success message is written only when input was given and no exception
				// occurred; after a failure, the records before the failing one stay imported.
				if (daten.Count > 0)
				{
					logtext.Append("Die Fächerinformationen wurden vollständig importiert.");
					logtext.Append(Environment.NewLine).Append(Environment.NewLine);
				}
			}
			catch (Exception error)
			{
				// The log reports the position of the record that failed.
				ImportExport.HandleError(logtext, "WinLD", "Fächerinformationen", zlzae, error);
			}
		}

		private static void ImportLehrer(StringCollection daten, Aktionen insertmodus, Schuljahr sj, 
			char feldtrennzeichen, StringBuilder logtext)
		{
			int zlzae = 0;

			try
			{
				foreach (string datensatz in daten)
				{
					zlzae++;

					if (datensatz == "")
						continue;

					float stunden = 0;
					float abstunden1 = 0;

					string [] sfelder = ImportExport.Split(datensatz, feldtrennzeichen);

					sfelder[0] = sfelder[0].Trim('"');

					// A record whose abbreviation is "?" is skipped entirely and creates no
					// teacher.
					if (sfelder[0] == "?")
						continue;
					
					sfelder[1] = sfelder[1].Trim('"');
					sfelder[2] = sfelder[2].Trim('"');
					sfelder[3] = sfelder[3].Trim('"');
					sfelder[4] = sfelder[4].Trim('"');

					sfelder[5] = sfelder[5].Trim('"');
					// Hours fields 6 and 7 are read only when the record has more than six fields;
					// otherwise both hour values stay 0.
					if (sfelder.Length > 6)
					{
						sfelder[6] = sfelder[6].Trim('"');
						if (sfelder[6] != "")
						{
							// A decimal comma becomes a point before parsing with the invariant
							// culture, so "12,5" is read as 12.5 whatever the current culture is.
							sfelder[6] = sfelder[6].Replace(',', '.');
							stunden = (float) Convert.ToDouble(sfelder[6], CultureInfo.InvariantCulture);
						}

						sfelder[7] = sfelder[7].Trim('"');
						if (sfelder[7] != "")
						{
							sfelder[7] = sfelder[7].Replace(',', '.');
							// The deduction is total hours minus field 7; for example, fields
							// "25,5" and "23" give StundenGesamt 25.5 and StundenAbzug1 2.5. If
							// field 6 is empty, the total is 0 and the result is negative.
							abstunden1 = (float) (stunden - Convert.ToDouble(sfelder[7], CultureInfo.InvariantCulture));
						}
					}

					Lehrer lehrer = sj.Lehrerliste.GetLehrer(sfelder[0], false);
					if (lehrer == null)
					{
						lehrer = new Lehrer();
						lehrer.Kuerzel = sfelder[0];
						lehrer.ImpExStrings.Add("WinLD", "");
						sj.Lehrerliste.Add(lehrer);
					}

					lehrer.Familienname = sfelder[1];
					// Familienname is always replaced, but Name is only filled when it is empty,
					// so an existing display name is kept.
					if (lehrer.Name == "")
						lehrer.Name = sfelder[1];

					lehrer.Vorname = sfelder[2];
					lehrer.Amtsbezeichnung = sfelder[3];
					lehrer.Titel = sfelder[4];

					// Only "m" and "w" are mapped; any other value leaves the existing Geschlecht
					// unchanged.
					if (sfelder[5] == "m")
						lehrer.Geschlecht = "männlich";
					else if (sfelder[5] == "w")
						lehrer.Geschlecht = "weiblich";

					// Both hour values are always assigned, so a record without hours fields
					// resets an existing teacher's hours to 0.
					lehrer.StundenGesamt = stunden;
					lehrer.StundenAbzug1 = abstunden1;

					lehrer.ImpExStrings["WinLD"] = datensatz;
				}

				if (daten.Count > 0)
				{
					logtext.Append("Die Lehrerinformationen wurden vollständig importiert.");
					logtext.Append(Environment.NewLine).Append(Environment.NewLine);
				}
			}
			catch (Exception error)
			{
				ImportExport.HandleError(logtext, "WinLD", "Lehrerinformationen", zlzae, error);
			}
		}

		private static void ImportKlassen(StringCollection daten, Aktionen insertmodus, Schuljahr sj, char feldtrennzeichen, StringBuilder logtext)
		{
			int zlzae = 0;

			try
			{
				string [] sfelder;
				string lehrer;
				Klasse klasse;
				Lehrer flehrer;
				StringBuilder warnungstext = new StringBuilder();
				StringBuilder teilstext = new StringBuilder();

				foreach (string datensatz in daten)
				{
					zlzae++;

					if (datensatz == "")
						continue;

					sfelder = ImportExport.Split(datensatz, feldtrennzeichen);
					sfelder[0] = sfelder[0].Trim('"');
					sfelder[1] = sfelder[1].Trim('"');
					sfelder[2] = sfelder[2].Trim('"');

					// Classes are matched by name, which is field 0.
					klasse = sj.Klassenliste.GetKlasse(sfelder[0], false);
					if (klasse == null)
					{
						klasse = new Klasse();
						klasse.Name = sfelder[0];
						klasse.ImpExStrings.Add("WinLD", "");
						sj.Klassenliste.Add(klasse);
					}

					// Field 1 is the class teacher's abbreviation and field 2 the deputy's; both
					// are resolved against the already imported Lehrerliste.
					lehrer = sfelder[1];
					flehrer = sj.Lehrerliste.GetLehrer(lehrer, false);
					// The reference is assigned even when the lookup fails, so an unknown or empty
					// abbreviation clears any previous class teacher.
					klasse.Lehrer = flehrer;
					if (flehrer == null	&& lehrer != "")
					{
						warnungstext.Append("- Für die Klasse '").Append(sfelder[0]).Append("' konnte der angegebene Klassenlehrer '");
						warnungstext.Append(sfelder[1]).Append("'").Append(Environment.NewLine);
						warnungstext.Append("  nicht gefunden werden.").Append(Environment.NewLine);
						warnungstext.Append("  Die entsprechende Information wurde verworfen.").Append(Environment.NewLine);
					}

					lehrer = sfelder[2];
					flehrer = sj.Lehrerliste.GetLehrer(lehrer, false);
					klasse.KoLehrer = flehrer;
					if (flehrer == null && lehrer != "")
					{
						warnungstext.Append("- Für die Klasse '").Append(sfelder[0]).Append("' konnte der angegebene stellv. Klassenlehrer '");
						warnungstext.Append(sfelder[2]).Append("'").Append(Environment.NewLine);
						warnungstext.Append("  nicht gefunden werden.").Append(Environment.NewLine);
						warnungstext.Append("  Die entsprechende Information wurde verworfen.").Append(Environment.NewLine);
					}

					klasse.ImpExStrings["WinLD"] = datensatz;
				}

				// The result message depends on whether any teacher reference could not be
				// resolved; the warnings are listed after it.
				if (daten.Count > 0)
				{
					if (warnungstext.Length == 0)
					{
						teilstext.Append("Die Klasseninformationen wurden vollständig importiert.");
						teilstext.Append(Environment.NewLine).Append(Environment.NewLine);
					}
					else
					{
						teilstext.Append("Die Klasseninformationen wurden importiert.");
						teilstext.Append(Environment.NewLine).Append(warnungstext);
						teilstext.Append(Environment.NewLine);
					}

					// The note about missing timetables is added after every non-empty class
					// import, with or without warnings.
					logtext.Append(teilstext);

					// Hinweis und Warnung auf jeden Fall ausgeben
					logtext.Append("Hinweis:").Append(Environment.NewLine);
					logtext.Append("WinLD-Daten enthalten keine Informationen über Stundentafeln.").Append(Environment.NewLine);
					logtext.Append("Bitte legen Sie die Stundentafeln nach dem Import der Daten von Hand an,");
					logtext.Append(Environment.NewLine).Append("und weisen Sie dann den Klassen die passenden Stundentafeln und Jahrgangsstufen zu.");
					logtext.Append(Environment.NewLine).Append(Environment.NewLine);
				}
			}
			catch(Exception error)
			{
				// On failure, neither the summary nor the note is written.
				ImportExport.HandleError(logtext, "WinLD", "Klasseninformationen", zlzae, error);
			}
		}

		/// <summary>
		/// Ermöglicht den Export der Daten des übergebenen Schuljahres im WinLD-Format.
		/// </summary>
		/// <param name="sj">Das Schuljahr, aus welchem die Daten exportiert werden sollen.</param>
		/// <param name="datenf">Die im WinLD-Format vorliegenden Daten zu den Fächern.</param>
		/// <param name="datenl">Die im WinLD-Format vorliegenden Daten zu den Lehrern.</param>
		/// <param name="datenk">Die im WinLD-Format vorliegenden Daten zu den Klassen.</param>
		/// <param name="datenu">Die im WinLD-Format vorliegenden Daten zur Unterrichtsverteilung.</param>
		/// <param name="feldtrennzeichen">Das in den Daten verwendete Feldtrennzeichen.</param>
		/// <param name="schulnummer">Die Schulnummer</param>
		/// <param name="schultyp">Der Schultyp.</param>
		public static void Export(Schuljahr sj, StringCollection datenf, StringCollection datenl, 
			StringCollection datenk, StringCollection datenu, char feldtrennzeichen, 
			string schulnummer, string schultyp)
		{
			// Each exporter catches its own errors and clears only its own collection, so one
			// failing section leaves the others filled.
			ExportFaecher(sj, schultyp, datenf, feldtrennzeichen);

			ExportLehrer(sj, datenl, feldtrennzeichen);

			ExportKlassen(sj, schulnummer, datenk, feldtrennzeichen);

			ExportUnterrichtsverteilung(sj, schulnummer, schultyp, datenu, feldtrennzeichen);
		}

		private static void ExportFaecher(Schuljahr sj, string schultyp, StringCollection daten, 
			char feldtrennzeichen)
		{
			// Holds the abbreviation of the subject being written, so the error message can name
			// it.
			string zlwert = "";

			try
			{
				foreach (Fach fach in sj.Faecherliste)
				{
					zlwert = fach.Kuerzel;

					// With a stored record, its extra fields are kept and fields 0 to 3 are
					// overwritten; field 3 receives the school type.
					if (fach.ImpExStrings.ContainsKey("WinLD"))
					{
						string [] sfelder = ImportExport.Split((string) fach.ImpExStrings["WinLD"], feldtrennzeichen);
						sfelder[0] = "\"" + fach.Kuerzel + "\"";
						sfelder[1] = "\"" + fach.Name + "\"";
						sfelder[2] = "\"" + fach.StatistikKuerzel + "\"";
						sfelder[3] = "\"" + schultyp + "\"";

						// Daten zusammenfassen
						string satz = sfelder[0];
						// Fields are rejoined with commas, and each field keeps the quotes added
						// above.
						for (int i = 1; i < sfelder.Length; i++)
						{
							satz = satz + "," + sfelder[i];
						}

						daten.Add(satz);
					}
					else
					{
						// Without a stored record, exactly four quoted fields are written.
						daten.Add("\"" + fach.Kuerzel + "\",\"" + fach.Name + "\",\"" 
							+ fach.StatistikKuerzel + "\",\"" + schultyp + "\"");
					}
				}
			}
			catch(Exception error)
			{
				ImportExport.HandleError("WinLD", "Fächerinformationen", "", zlwert, error);
				// A failure discards everything collected for subjects, so no partial subject list
				// is returned.
				daten.Clear();
			}
		}

		private static void ExportLehrer(Schuljahr sj, StringCollection daten, char feldtrennzeichen)
		{
			string zlwert = "";

			try
			{
				string satz;
				string[] sfelder;

				foreach (Lehrer lehrer in sj.Lehrerliste)
				{
					zlwert = lehrer.Kuerzel;

					// Teachers without a stored record start from eight empty quoted fields, so
					// indices 0 to 7 exist for the assignments below.
					if (lehrer.ImpExStrings.ContainsKey("WinLD"))
						satz = (string) lehrer.ImpExStrings["WinLD"];
					else
						satz = "\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"";

					sfelder = ImportExport.Split(satz, feldtrennzeichen);
					sfelder[0] = "\"" + lehrer.Kuerzel + "\"";
					sfelder[1] = "\"" + lehrer.Familienname + "\"";
					sfelder[2] = "\"" + lehrer.Vorname + "\"";
					sfelder[3] = "\"" + lehrer.Amtsbezeichnung + "\"";
					sfelder[4] = "\"" + lehrer.Titel + "\"";

					// The first letter of the stored gender is written, so "männlich" becomes "m"
					// and "weiblich" becomes "w", matching the import mapping; with an empty
					// gender, field 5 keeps its stored value.
					if (lehrer.Geschlecht.Length > 0)
						sfelder[5] = "\"" + lehrer.Geschlecht.Substring(0,1) + "\"";
					
					sfelder[6] = "\"" + lehrer.StundenGesamt.ToString() + "\"";
					// Field 7 is filled from StundenZuHalten.
					sfelder[7] = "\"" + lehrer.StundenZuHalten.ToString() + "\"";

					// Daten zusammenfassen
					satz = sfelder[0];
					for (int i = 1; i < sfelder.Length; i++)
					{
						satz = satz + "," + sfelder[i];
					}

					daten.Add(satz);
				}
			}
			catch(Exception error)
			{
				ImportExport.HandleError("WinLD", "Lehrerinformationen", "", zlwert, error);
				daten.Clear();
			}
		}

		private static void ExportKlassen(Schuljahr sj, string schulnummer, StringCollection daten, 
			char feldtrennzeichen)
		{
			string zlwert = "";

			try
			{
				string satz;
				string[] sfelder;

				foreach (Klasse klasse in sj.Klassenliste)
				{
					zlwert = klasse.Name;

					// Classes without a stored record start from six empty quoted fields.
					if (klasse.ImpExStrings.ContainsKey("WinLD"))
						satz = (string) klasse.ImpExStrings["WinLD"];
					else
						satz = "\"\",\"\",\"\",\"\",\"\",\"\"";

					sfelder = ImportExport.Split(satz, feldtrennzeichen);
					sfelder[0] = "\"" + klasse.Name + "\"";

					// Teacher fields are only overwritten when a teacher is set; otherwise the
					// stored abbreviation remains.
					if (klasse.Lehrer != null)
						sfelder[1] = "\"" + ((Lehrer) klasse.Lehrer).Kuerzel + "\"";
					
					if (klasse.KoLehrer != null)
						sfelder[2] = "\"" + ((Lehrer) klasse.KoLehrer).Kuerzel + "\"";

					// Field 3 of a class record carries the school number.
					sfelder[3] = "\"" + schulnummer + "\"";
					
					// Daten zusammenfassen
					satz = sfelder[0];
					for (int i = 1; i < sfelder.Length; i++)
					{
						satz = satz + "," + sfelder[i];
					}

					daten.Add(satz);
				}
			}
			catch(Exception error)
			{
				ImportExport.HandleError("WinLD", "Klassenrinformationen", "", zlwert, error);
				daten.Clear();
			}
		}

		/// <summary>
		/// Ermöglicht den Export der Unterrichtsverteilung im WinLD-Format.
		/// </summary>
		/// <param name="sj">Das Schuljahr, aus welchem die Daten exportiert werden sollen.</param>
		/// <param name="schulnummer">Die Schulnummer</param>
		/// <param name="daten">Die ggf. im WinLD-Format vorliegenden Daten zur Unterrichtsverteilung.</param>
		/// <param name="feldtrennzeichen">Das in den Daten verwendete Feldtrennzeichen.</param>
		/// <param name="schultyp">Der Schultyp.</param>
		public static void ExportUnterrichtsverteilung(Schuljahr sj, string schulnummer, string schultyp, StringCollection daten, char feldtrennzeichen)
		{
			string zlwert = "";
			// Names the current phase for the error message; zlwert names the UZV or class and
			// subject being processed.
			string zlschritt = "";
			string satz;
			string[] sfelder;
			int koppelung = 0;
			int nummer = 1;

			float stunden;
			string koppelstr;

			string aktschulnr = "";

			UZV uzv;
			UZV fuzv;
			// Maps a coupling key (a UZV Id or Kopplung + Fach) to the coupling code assigned to
			// it.
			Hashtable ht = new Hashtable();
			// Maps a Gruppierung value to the single coupling code shared by all of its UZVs.
			Hashtable grhash = new Hashtable();
			// Pairs of UZV Id and coupling code, in processing order; ReplaceKoppelString can
			// later rewrite codes in it.
			System.Collections.Generic.List<string[]> uzvliste =
				new System.Collections.Generic.List<string[]>();

			try
			{
				// First phase: assign a coupling code to every UZV. Hashtable enumeration order is
				// not defined, so which code a UZV receives first depends on that order.
				zlschritt = "Datenu analysieren und sortieren.";
				// Datenu in Hash eintragen und Gruppen festlegen
				foreach (UZV tuzv in ((Hashtable)sj.UZVliste).Values)
				{
					zlwert = tuzv.Id;
					koppelstr = "";

					aktschulnr = "";

					// UZV gehört zu einer Gruppierung
					if (tuzv.Gruppierung != 0)
					{
						// A group that already has a code passes it on to this UZV's coupling
						// keys. If such a key already had another code, every earlier UZV with
						// that code is relabelled, merging both sets under the group's code.
						if (grhash.ContainsKey(tuzv.Gruppierung))
						{
							// Gruppierung besitzt bereits einen Koppelstring
							koppelstr = (string) grhash[tuzv.Gruppierung];

							if (sj.Kopplungsuzvliste.ContainsKey(tuzv.Id))
							{
								if (ht.ContainsKey(tuzv.Id))
								{
									ReplaceKoppelString(uzvliste, (string) ht[tuzv.Id], koppelstr);
									ht[tuzv.Id] = koppelstr;
								}
								else
								{
									ht.Add(tuzv.Id, koppelstr);
								}

							}
							if (tuzv.Kopplung != "")
							{
								// Kopplung + Fach has the same key form that the second phase uses
								// to fetch the coupled UZV.
								aktschulnr = tuzv.Kopplung + tuzv.Fach;
								if (ht.ContainsKey(aktschulnr))
								{
									ReplaceKoppelString(uzvliste, (string) ht[aktschulnr], koppelstr);
									ht[aktschulnr] = koppelstr;
								}
								else
								{
									ht.Add(aktschulnr, koppelstr);
								}
							}
						}
						else
						{
							// Gruppierung besitzt noch keinen Koppelstring
							if (sj.Kopplungsuzvliste.ContainsKey(tuzv.Id))
							{
								aktschulnr = tuzv.Id;
							}
							else if (tuzv.Kopplung != "")
							{
								aktschulnr = tuzv.Kopplung + tuzv.Fach;								
							}

							// For the first UZV of a group, an existing code for its coupling key
							// is reused; otherwise a new code is drawn. The result becomes the
							// group's code either way.
							if (aktschulnr != "")
							{
								if(ht.ContainsKey(aktschulnr))
								{
									koppelstr = (string) ht[aktschulnr];
								}
								else
								{
									koppelstr = GetKoppelstring(ref koppelung);
									ht.Add(aktschulnr, koppelstr);
								}
								
							}
							else
							{
								koppelstr = GetKoppelstring(ref koppelung);
							}
							grhash.Add(tuzv.Gruppierung, koppelstr);
						}
					}
					else
					{
						// An ungrouped UZV uses its own Id as the key when it appears in
						// Kopplungsuzvliste, and otherwise Kopplung + Fach when Kopplung is set.
						if (sj.Kopplungsuzvliste.ContainsKey(tuzv.Id))
						{
							aktschulnr = tuzv.Id;
						}
						else if (tuzv.Kopplung != "")
						{
							aktschulnr = tuzv.Kopplung + tuzv.Fach;
						}

						if (aktschulnr != "")
						{
							if(ht.ContainsKey(aktschulnr))
							{
								koppelstr = (string) ht[aktschulnr];
							}
							else
							{
								koppelstr = GetKoppelstring(ref koppelung);
								ht.Add(aktschulnr, koppelstr);
							}
						}
						else if (tuzv.AnzahlLehrerVerplant > 1)
						{
							// An uncoupled UZV with more than one planned teacher gets a code of
							// its own, so its rows are marked as belonging together; otherwise
							// koppelstr stays empty.
							koppelstr = GetKoppelstring(ref koppelung);
						}
					}

					uzvliste.Add(new string[] { tuzv.Id, koppelstr});
				}

				// Second phase: for each class and subject, write one row per planned teacher.
				zlschritt = "Daten in Liste eintragen.";
				// Daten aus Hash in Liste eintragen
				foreach (Klasse klasse in sj.Klassenliste)
				{
					foreach (Fach fach in sj.Faecherliste)
					{
						zlwert = klasse.Name + " + " + fach.Kuerzel;
						// The UZV is looked up by class name followed directly by the subject
						// abbreviation; combinations without a UZV produce no rows.
						uzv = sj.UZVliste.GetUZV(klasse.Name + fach.Kuerzel);
	
						if (uzv != null)
						{
							// A coupled UZV takes its teachers from the UZV it is coupled to,
							// while class, subject and hours come from its own UZV.
							if (uzv.Kopplung != "")
							{
								fuzv = sj.UZVliste.GetUZV(uzv.Kopplung + uzv.Fach);
							}
							else
							{
								fuzv = uzv;
							}

							sfelder = new string [14];
							// The grade is padded to two digits, so 7 becomes "07".
							string neujgstr = klasse.Jahrgangsstufe.ToString("00");
							stunden = sj.GetUZVStundenzahl(uzv);
							koppelstr = ListGetValue(uzvliste, uzv.Id);

							sfelder[1] = "\"" + uzv.Klasse + "\"";
							sfelder[2] = "\"" + uzv.Fach + "\"";
							// Field 4 holds the hours truncated to an integer, and field 11 holds
							// them with two decimals and a point; 2.5 hours give "2" and "2.50".
							sfelder[4] = "\"" + ((int)stunden).ToString() + "\"";
							sfelder[5] = "\"" + koppelstr +"\"";
							sfelder[6] = "\"\"";
							sfelder[7] = "\"\"";
							
							sfelder[8] = "\"" + neujgstr + "\"";
							sfelder[9] = "\"" + schulnummer + "\"";
							sfelder[10] = "\"" + schultyp + "\"";

							sfelder[11] = "\"" + stunden.ToString("0.00") + "\"";
							sfelder[11] = sfelder[11].Replace(",",".");

							//Teildauer beginnt am
							sfelder[12] = "\"\"";
							//Teildauer endet am
							sfelder[13] = "\"\"";

							// Only teachers for which LehrerVerplant(i) is true produce rows; all
							// rows of one UZV share every field except 0 and 3.
							for (int i = 0;i < fuzv.AnzahlLehrer; i++ )
							{
								if (fuzv.LehrerVerplant(i))
								{
									// The row number runs across the whole export and is padded to
									// six digits, so the first row is "000001".
									sfelder[0] = "\"" + nummer.ToString("000000") + "\"";
									sfelder[3] = "\"" + fuzv.GetLehrer(i) + "\"";

									// Daten zusammenfassen
									satz = sfelder[0];
									for (int j = 1; j < sfelder.Length; j++)
									{
										satz = satz + "," + sfelder[j];
									}

									daten.Add(satz);
									nummer++;
								}
							}
						}
					}
				}
			}
			catch(Exception error)
			{
				ImportExport.HandleError("WinLD", "Daten zur Unterrichtsverteilung", zlschritt, zlwert, error);
				// On any failure, all rows collected so far are discarded.
				daten.Clear();
			}
		}

		/// <summary>
		/// Turns the counter into a code of one letter and two digits, then increments it; 0 gives
		/// "A00" and 105 gives "B05", because the letter is 'A' plus counter / 100 and the digits
		/// are counter % 100.
		/// </summary>
		private static string GetKoppelstring(ref int zaehler)
		{
			int koppelung1 = zaehler / 100 + 65;
			int koppelung2 = zaehler % 100;
			zaehler++;

			return Convert.ToChar(koppelung1) + koppelung2.ToString("00");
		}

		/// <summary>
		/// Scans the list linearly and compares only the Id in element 0.
		/// </summary>
		private static bool ListContainsKey(System.Collections.Generic.List<string[]> list, string key)
		{
			foreach (string[] s in list)
			{
				if (s[0] == key)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the code of the first entry with the given Id; a UZV missing from the list
		/// yields an empty coupling field.
		/// </summary>
		private static string ListGetValue(System.Collections.Generic.List<string[]> list, string key)
		{
			foreach (string[] s in list)
			{
				if (s[0] == key)
					return s[1];
			}

			return "";
		}

		/// <summary>
		/// Rewrites every entry whose code equals oldStr, so all UZVs that shared the old code move
		/// to the new one together.
		/// </summary>
		private static void ReplaceKoppelString(System.Collections.Generic.List<string[]> list, string oldStr, string newStr)
		{
			foreach (string[] s in list)
			{
				if (s[1] == oldStr)
					s[1] = newStr;
			}
		}
	}
}
