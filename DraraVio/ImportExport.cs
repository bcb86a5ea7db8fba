/*
 * Static helpers for reading and writing UZV data as delimited text. Split and CreateEmptyLine
 * handle single lines, and the Kuerze methods shorten abbreviations until they are unique within a
 * list. Export_Lusd fills datenu with semicolon records, placing uncoupled UZV first and then
 * copying each coupled UZV behind its partner's row. Export_UZVTabelle builds a spreadsheet table
 * with two header rows, one column group per class and one row per subject and teacher slot. Both
 * exports route exceptions through the export HandleError overload and then return or leave an
 * empty collection.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Windows.Forms;
using FennoTec;
using DorleTix;
using SelneLin;

namespace DraraVio
{
	/// <summary>
	///		Stellt statische Funktionen für den Im- und Export von UZV-Daten bereit.
	/// </summary>
	public class ImportExport
	{
		/// <summary>
		/// Delimiters inside double quotes are protected by temporarily replacing them with the
		/// marker \ftz, and the quotes stay in the result. For a;"b;c";d with ';' the result is a,
		/// "b;c" and d. Any literal \ftz in the input also comes back as the delimiter.
		/// </summary>
		public static string[] Split(string str, char feldtrennzeichen)
		{
			string[] fields;

			fields = str.Split('"');
			for (int i = 1; i < fields.Length; i += 2)
			{
				fields[i] = fields[i].Replace(feldtrennzeichen.ToString(), @"\ftz");
			}
			str = String.Join("\"", fields);
			fields = str.Split(feldtrennzeichen);
			for (int i = 0; i < fields.Length; i++)
			{
				fields[i] = fields[i].Replace(@"\ftz", feldtrennzeichen.ToString());
			}
			return fields;
		}

		public static string CreateEmptyLine(char feldtrennzeichen, int anzfelder)
		{
			StringBuilder feldname = new StringBuilder();
			// Writes anzfelder-1 delimiters, so ';' with 4 gives ";;;", which is four empty
			// fields; 0 or 1 gives an empty string.
			for (int i = 0; i < anzfelder - 1; i++)
			{
				feldname.Append(feldtrennzeichen);
			}
			return feldname.ToString();
		}

		public static string KuerzeFaecherKuerzel(string kuerzel, FaecherListe faecher)
		{
			string kurz;
			int j = 1;

			// Abbreviations of up to 5 characters are returned unchanged and are not checked
			// against the list. Longer ones become their first 4 characters, trimmed, plus "_n"
			// with the smallest n from 1 upward that GetFach does not find. For example,
			// "Mathematik" gives "Math_1", or "Math_2" if "Math_1" exists.
			if (kuerzel.Length > 5)
			{
				kuerzel = kuerzel.Substring(0, 4);
				kurz = kuerzel.Trim() + "_" + j.ToString();
				while (faecher.GetFach(kurz, true) != null)
				{
					j++;
					kurz = kuerzel.Trim() + "_" + j.ToString();
				}
			}
			else
			{
				kurz = kuerzel;
			}
			return kurz;
		}

		public static string KuerzeLehrerKuerzel(string kuerzel, LehrerListe lehrer)
		{
			string kurz;
			int j = 1;

			// Same scheme as KuerzeFaecherKuerzel, checked against the teacher list.
			if (kuerzel.Length > 5)
			{
				kuerzel = kuerzel.Substring(0, 4);
				kurz = kuerzel.Trim() + "_" + j.ToString();
				while (lehrer.GetLehrer(kurz, true) != null)
				{
					j++;
					kurz = kuerzel.Trim() + "_" + j.ToString();
				}
			}
			else
			{
				kurz = kuerzel;
			}
			return kurz;
		}

		// Unerwartete Fehler nach denselben Regeln behandeln.
		public static void HandleError(StringBuilder logtext, string importtyp, string infotyp,
			int zeile, Exception ex)
		{
			// Adds a user-facing paragraph to logtext ending in a blank line, while the detailed
			// message with the full exception goes only to UZV_Log.
			logtext.Append($"Aus einem nicht bekannten Grund konnten die {infotyp}{Environment.NewLine}");
			logtext.Append($"nicht oder nicht vollständig importiert werden.{Environment.NewLine}");
			logtext.Append($"Der Fehler trat in Zeile {zeile} der Importdatei auf.{Environment.NewLine}");
			logtext.Append($"Bitte prüfen Sie, ob die Datei mit den {infotyp} das richtige Format besitzt.{Environment.NewLine}{Environment.NewLine}");

			string msg = $"Fehler beim {importtyp}-Import von {infotyp}.\n" +
						 $"Fehler aufgetreten in Zeile {zeile} der Importdatei.";
			msg += "\nException:\n" + ex.ToString();
			UZV_Log.Log(msg);
		}

		public static void HandleError(string exporttyp, string infotyp, string step,
			string itemName, Exception ex)
		{
			string msg = $"Unerwarteter Fehler beim {exporttyp}-Export der {infotyp}.";
			// The step is included only when it is non-empty; the message is both shown and logged
			// through Messages.ShowAndLogMsg.
			if (!string.IsNullOrEmpty(step))
			{
				msg += $"\nArbeitsschritt: {step}.";
			}
			msg += $"\nFehler aufgetreten bei Listenelement '{itemName}'.";
			msg += $"\nDie {infotyp} konnten nicht exportiert werden.";

			Messages.ShowAndLogMsg(UZV_Environment.GetErrorMsgCaption(3), msg,
				UZV_Environment.ErrorMsgLogHint, ex, 
				MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		public static void Export_Lusd(Schuljahr sj, 
			ref StringCollection datenf, 
			ref StringCollection datenl,
			ref StringCollection datenlb,
			ref StringCollection datenk,
			ref StringCollection datenst,
			ref StringCollection datenu,
			char feldtrennzeichen)
		{
			// str holds the current UZV id and listname the current step, so HandleError can
			// report where the failure happened.
			string str = "";
			string listname = "";

			try
			{
				listname = "Ungekoppelte UZV in Liste eintragen.";
				// Zwei Schritte: erst alle ungekoppelten UZV exportieren, dabei die 
				// andern in Liste eintragen. Dann die gekoppelten UZV exportieren.
				string feldname;
				string[] feldarray;
				int maxuzv;
				float anzst;
				UZVListe uzvgkoppelt = new UZVListe();
				maxuzv = 0;
				// Only datenu is cleared and filled here.
				datenu.Clear();
				foreach (UZV u in sj.UZVliste.Values)
				{
					str = u.Id;
					// A UZV with a non-empty Kopplung is held back until all uncoupled rows exist,
					// because it is placed relative to its partner's row.
					if (u.Kopplung != "")		// gekoppelt - Liste fuer spaeter
					{
						uzvgkoppelt.Add(u.Id, u);
					}
					else  // nicht gekoppelt
					{
						if (u.GetLehrer(0) != "?")	// Export nur fuer erfolgreich verteilte UZV
						{
							// The template has 11 fields: 0 "UN", 1 running number, 2 "K", 3
							// class, 4 teacher, 5 subject, 6 hours, and 9 the running number
							// again; the remaining fields stay empty.
							feldname = "UN;;K;;;;;;;;";
							feldarray = feldname.Split(';');
							anzst = 0;
							maxuzv++;

							anzst = sj.GetUZVStundenzahl(u);

							feldarray[1] = maxuzv.ToString();
							feldarray[3] = u.Klasse;
							feldarray[4] = u.GetLehrer(0);
							feldarray[5] = u.Fach;
							feldarray[6] = anzst.ToString();
							// The decimal comma becomes a dot, e.g. 2,5 hours is written as 2.5.
							feldarray[6] = feldarray[6].Replace(",", ".");
							feldarray[9] = maxuzv.ToString();

							feldname = feldarray[0];
							for (int j = 1; j < feldarray.Length; j++)
							{
								feldname += ";" + feldarray[j];
							}
							datenu.Add(feldname);
						}
					}
				}
				listname = "Gekoppelte UZV in Liste eintragen.";
				// Liste der gekoppelten UZV abarbeiten
				foreach (UZV u in uzvgkoppelt.Values)
				{
					str = u.Id;
					// The first row whose class equals the coupling partner and whose subject
					// matches is copied with this UZV's class and inserted right after it. The
					// copy keeps the partner's number, teacher and hours. A coupled UZV without
					// such a row is not exported, and a later coupled UZV can match an inserted
					// copy.
					for (int j = 0; j < datenu.Count; j++)
					{
						feldname = datenu[j];
						feldarray = feldname.Split(';');
						if (feldarray[3] == u.Kopplung &&
							feldarray[5] == u.Fach)
						{
							// Gekoppelten UZV gleich hinter UZV mit dem Namen des Kopplungspartners
							// einsetzen.
							feldarray[3] = u.Klasse;
							feldname = feldarray[0];
							for (int k = 1; k < feldarray.Length; k++)
							{
								feldname += ";" + feldarray[k];
							}
							datenu.Insert(j + 1, feldname);
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				HandleError("LUSD", "Daten zur Unterrichtsverteilung", listname, str, ex);
				// On failure no partial list is left for the caller.
				datenu.Clear();
			}
		}

		// Unterricht aus dem Schuljahr sj im Format für Tabellenkalkulationsexport exportieren.
		public static StringCollection Export_UZVTabelle(Schuljahr sj,
			string ftz, string tgz, bool mitKopplungen, bool mitGruppierungen)
		{
			string quelle = "";        // Quelle für Fehlermeldungen 
			string schritt = "";       // Letzter Arbeitsschrittt/Listenschritt für Fehlermeldungen bei Exception
			int anzst;           // Anzahl der Lehrer einer Klasse für das Fach
			float stzahl;        // Anzahl der Unterrichtsstunden in Stunden
			string personenkuerzel;
			string ausgabe;      // Aufzuzählende Elemente getrennt durch ',' im Feld mit Text

			// Missing input yields null, while an exception yields an empty collection.
			if (sj == null)
				return null;

			StringCollection exportdaten = new StringCollection();     //Rückgabestring-Collection

			try
			{
				UZVListe uzvListe = sj.UZVliste;
				UZV uzv;
				KlassenListe klassenliste = sj.Klassenliste;
				FaecherListe faecherliste = sj.Faecherliste;
				StundenlistenListe stundenlistenliste = sj.Stundenlistenliste;
				Stundenliste stdliste;
				FachStundenListe stundenlisteDesFachs;

				if (uzvListe == null || klassenliste == null || faecherliste == null)
					return null;

				int i;
				int j;
				int k;
				StringBuilder zeile;

				schritt = "Kopfzeilen erstellen.";
				quelle = "<keins>";
				// ftz separates fields and tgz wraps text. Each class gets a header such as "5a
				// (MUE / ---)", with "---" for a missing teacher or co-teacher. It spans 2
				// columns, or 3 with groupings.
				zeile = new StringBuilder($"{tgz}Klasse{tgz}");
				for (i = 0; i < klassenliste.Count; i++)
				{
					// Klassenname und Lehrer hinzufügen.
					ausgabe = $"{klassenliste.GetKlasse(i).Name}  (";
					if (klassenliste.GetKlasse(i).Lehrer == null)
					{
						ausgabe += "--- / ";
					}
					else
					{
						ausgabe += $"{klassenliste.GetKlasse(i).Lehrer.Kuerzel} / ";
					}
					if (klassenliste.GetKlasse(i).KoLehrer == null)
					{
						ausgabe += "---)";
					}
					else
					{
						ausgabe += klassenliste.GetKlasse(i).KoLehrer.Kuerzel + ")";
					}

					// Klassenname mit Lehrer (bei Kopplung auch Zweitlehrer)
					zeile.Append($"{ftz}{tgz}{ausgabe}{tgz}");
					zeile.Append($"{ftz}");
					if (mitGruppierungen)
						zeile.Append($"{ftz}");
				}
				exportdaten.Add(zeile.ToString());     // erste Zeile eintragen
				                                       // 2. Zeile mit "Fach    Zeit   Lehrkraft"
				if (faecherliste.Count > 0)
				{
					// The row label "Fächer" is written only when subjects exist; each class then
					// gets "Zeit", "Lehrkraft" and optionally "Fachgruppe".
					ausgabe = $"{tgz}Fächer{tgz}";
				}
				else
				{
					ausgabe = "";
				}
				zeile = new StringBuilder(ausgabe);
				for (i = 0; i < klassenliste.Count; i++)
				{
					zeile.Append($"{ftz}{tgz}Zeit{tgz}{ftz}{tgz}Lehrkraft{tgz}");
					if (mitGruppierungen)
						zeile.Append($"{ftz}{tgz}Fachgruppe{tgz}");
				}
				exportdaten.Add(zeile.ToString());

				schritt = "Inhalt erstellen.";
				// String zusammensetzen, pro Zeile ein Fach: "Kuerzel ;; ;; ;; ... ;"
				for (i = 0; i < faecherliste.Count; i++)
				{
					quelle = faecherliste.GetFach(i).Kuerzel;
					// One row is written per teacher slot k of the subject, so a subject taught by
					// two teachers gets two rows.
					anzst = stundenlistenliste.GetAnzahlLehrer(faecherliste.GetFach(i).Kuerzel);
					for (k = 0; k < anzst; k++)
					{
						zeile = new StringBuilder();
						zeile.Append($"{tgz}{faecherliste.GetFach(i).Kuerzel}{tgz}");

						for (j = 0; j < klassenliste.Count; j++)
						{
							// A class whose hour list is not found gets the placeholders "--" and
							// "---".
							stdliste = stundenlistenliste.GetListe(klassenliste.GetKlasse(j).Stundenliste);
							if (stdliste != null)
							{
								stundenlisteDesFachs = stdliste.Fachstunden;
								// The hour list entry is taken by the subject's index i, and the
								// UZV key is the class name joined with that entry's subject name.
								personenkuerzel = klassenliste.GetKlasse(j).Name + stundenlisteDesFachs.GetFachStunden(i).Fachname;
								uzv = uzvListe.GetUZV(personenkuerzel);
								stzahl = stundenlisteDesFachs.GetFachStunden(i).Stunden;
								if (uzv != null)
								{
									stzahl += uzv.StundenKorrektur;
								}

								// The hours cell is empty when the UZV has no teacher in slot k,
								// shows "--" for zero hours and otherwise shows the planned hours
								// plus the correction.
								if (uzv != null && uzv.GetLehrer(k) == "")
								{
									ausgabe = "";
								}
								else if (stzahl == 0)
								{
									ausgabe = "--";
								}
								else
								{
									ausgabe = stzahl.ToString();
								}
								zeile.Append($"{ftz}{tgz}{ausgabe}{tgz}");       // Stunden

								if (uzv != null)
								{
									// The teacher cell shows "---" for zero hours with a teacher,
									// the coupling partner (or "?" when couplings are not wanted)
									// for coupled UZV, and otherwise teacher k. Without a UZV it
									// shows "---" or "?".
									if (stzahl == 0 && uzv.GetLehrer(k) != "")
									{
										ausgabe = "---";
									}
									else if (uzv.Kopplung != "")
									{
										if (mitKopplungen)
										{
											ausgabe = $"<--- {uzv.Kopplung}";
										}
										else
										{
											ausgabe = "?";
										}
									}
									else
									{
										ausgabe = uzv.GetLehrer(k);
									}
								}
								else
								{
									if (stzahl == 0)
									{
										ausgabe = "---";
									}
									else
									{
										ausgabe = "?";
                                    }
								}
								zeile.Append($"{ftz}{tgz}{ausgabe}{tgz}");       // Lehrkraft

								if (mitGruppierungen)
								{
									if (uzv != null)
									{
										// Only positive groupings are written, without text
										// quotes.
										if (uzv.Gruppierung > 0)
										{
											ausgabe = uzv.Gruppierung.ToString();
										}
										else
										{
											ausgabe = "";
										}
									}
									else
									{
										ausgabe = "";
									}
									zeile.Append($"{ftz}{ausgabe}");       // Gruppierung
								}
							}
							else
							{
								zeile.Append($"{ftz}{tgz}--{tgz}{ftz}{tgz}---{tgz}");
								if (mitGruppierungen)
									zeile.Append($"{ftz}");
							}
						}
						exportdaten.Add(zeile.ToString());
					}
				}
			}
			catch (Exception ex)      // Unerwarteter Programmfehler beim Export
			{
				HandleError("Unterrichtsverteilung als CSV", "Daten zur Unterrichtsverteilung", schritt, quelle, ex);
				// After the error message the collection is emptied, and the caller receives an
				// empty table.
				exportdaten.Clear();
				// Export-Abbruch
			}
			return exportdaten;
		}
	}
}
