/*
 * Moves school-year data between a Schuljahr and Untis DIF text lines, with one StringCollection
 * per category: subjects, teachers, teaching qualifications, timetables (Stundentafeln), classes
 * and lessons. Import runs the category importers in a fixed order so that each later importer can
 * look up the records the earlier ones created. Every importer appends a German summary to a
 * shared StringBuilder, which is handed back through a ref string. Each imported line is kept in
 * its record's ImpExStrings under "Untis-DIF", and the exporters use it as a template, so fields
 * this code does not manage are written back unchanged. Lesson export rebuilds lesson numbers from
 * the UZV list and inserts grouped and coupled lessons next to the lines they belong to.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

using DorleTix;
using SelneLin;
using LorreTia;

namespace DraraVio
{
    /// <summary>
    /// All members are static, so the progress dialog field is the only state kept between calls.
    /// </summary>
    public class ImportExportUntisDif
    {
        #region FortschrittsanzeigeControl

        /// <summary>
        /// Created anew by each Import call and shown and closed by the lesson importers, so a
        /// lesson import that does not go through Import would find it missing or already closed.
        /// </summary>
        private static DSProgressInfo DlgFortschrittsAnzeige;

        #endregion

        #region ImportFunktionen - Untis-DIF - Datei

        /// <summary>
        /// Each StringCollection holds the raw lines of one category, and every line is split on
        /// feldtrennzeichen. progbarx and progbary give the screen point the progress dialog is
        /// centred on. The log built here is appended to whatever logtextstr already holds, so the
        /// caller can collect the messages of several runs.
        /// </summary>
        public static void Import(StringCollection datenf, StringCollection datenl, StringCollection datenlb, StringCollection datenk, StringCollection datenst, StringCollection datenu, Aktionen insertmodus, Schuljahr sj, char feldtrennzeichen, ref string logtextstr, int progbarx, int progbary)
        {
            StringBuilder logtext = new StringBuilder();

            // Must exist before ImportUnterricht_Neu runs, because that method sets its properties
            // without checking.
            DlgFortschrittsAnzeige = new DSProgressInfo();

            // Liste löschen
            if (insertmodus == Aktionen.Import_Ersetzen)
            {
                // Only categories that have incoming lines are cleared, so a replace import with
                // an empty teacher file keeps the existing teachers. Teaching qualifications are
                // never cleared here.
                if (datenf.Count > 0)
                {
                    sj.Faecherliste.Clear();
                }
                if (datenl.Count > 0)
                {
                    sj.Lehrerliste.Clear();
                }
                if (datenst.Count > 0)
                {
                    // Hour lists are cleared together with the timetables because
                    // ImportStundentafeln rebuilds them through ListenNeu and later looks them up
                    // by timetable name and grade.
                    sj.Stundentafelliste.Clear();
                    sj.Stundenlistenliste.Clear();
                }
                if (datenk.Count > 0)
                {
                    sj.Klassenliste.Clear();
                }
                if (datenu.Count > 0)
                {
                    sj.UZVliste.Clear();
                }
            }

            // The order matters: qualifications check subjects and teachers, classes look up
            // timetables, and lessons need subjects, teachers, classes and the classes' hour
            // lists, so each category must be imported after the ones it refers to.
            ImportFaecher(datenf, insertmodus, sj, feldtrennzeichen, logtext);
            ImportLehrer(datenl, insertmodus, sj, feldtrennzeichen, logtext);
            ImportLehrbefaehigungen(datenlb, insertmodus, sj, feldtrennzeichen, logtext);
            ImportStundentafeln(datenst, insertmodus, sj, feldtrennzeichen, logtext);
            ImportKlassen(datenk, insertmodus, sj, feldtrennzeichen, logtext);
            // insertmodus is handed to every importer, but the replace handling happens only in
            // the clearing block above; the importers themselves add or update records.
            ImportUnterricht_Neu(datenu, insertmodus, sj, feldtrennzeichen, logtext, progbarx, progbary);

            // The summary texts end in blank lines, so appending keeps the sections of different
            // runs apart.
            logtextstr = logtextstr + logtext.ToString();
        }

        /// <summary>
        /// Field 0 is the subject short name and field 1 its long name. Existing subjects are
        /// updated in place and unknown ones are added, so importing the same file twice creates no
        /// duplicates.
        /// </summary>
        private static void ImportFaecher(StringCollection daten, Aktionen insertmodus, Schuljahr sj, char feldtrennzeichen, StringBuilder logtext)
        {
            // Counts every line, blank lines included, so the number handed to HandleError matches
            // the position of the failing line in the file.
            int zeile = 0;
            if (daten.Count == 0)
            {
                return;
            }

            // One bad line, for example one with a single field, throws here and ends the whole
            // subject import. Lines already processed stay in the list, and only the error text is
            // logged instead of the success message.
            try
            {
                // Die Fächer
                string[] items;
                Fach fach;
                foreach (String zeilentext in daten)
                {
                    zeile++;
                    // falls beim Export mehr als 100 Lehrkraefte vorhanden waren nur Null-Werte
                    if (zeilentext == "")
                    {
                        continue;
                    }
                    items = ImportExport.Split(zeilentext, feldtrennzeichen);
                    // Hochkommas am Anfang und Ende entfernen
                    items[0] = items[0].Trim('"');
                    items[1] = items[1].Trim('"');

                    // Looks up the subject by its short name; a hit means the name and the stored
                    // raw line are overwritten instead of a second subject being added.
                    fach = sj.Faecherliste.GetFach(items[0], true);
                    if (fach == null)
                    {
                        fach = new Fach();
                        fach.Kuerzel = items[0];
                        // The key is added empty first, so the indexer assignment below works for
                        // new and existing subjects alike.
                        fach.ImpExStrings.Add("Untis-DIF", "");
                        sj.Faecherliste.Add(fach);
                    }
                    fach.Name = items[1];
                    // The whole raw line is stored, so ExportFaecher can write back every field,
                    // including those this import ignores.
                    fach.ImpExStrings["Untis-DIF"] = zeilentext;
                }
                logtext.Append("Die Fächerinformationen wurden vollständig importiert.");
                logtext.Append(Environment.NewLine + Environment.NewLine);

            }
            catch (Exception ex)
            {
                ImportExport.HandleError(logtext, "Untis-DIF", "Fächerinformationen", zeile, ex);
            }
        }

        /// <summary>
        /// Reads fields 0, 1, 3, 14 and 28 to 30 of each teacher line: short name, name, personnel
        /// number, total hours, first name, title and gender. A line with fewer than 31 fields
        /// throws and ends the teacher import.
        /// </summary>
        private static void ImportLehrer(StringCollection daten, Aktionen insertmodus, Schuljahr sj, char feldtrennzeichen, StringBuilder logtext)
        {
            int zeile = 0;
            if (daten.Count == 0)
            {
                return;
            }

            try
            {
                // Die Lehrer
                string[] items;
                Lehrer lehrer;
                foreach (string zeilentext in daten)
                {
                    zeile++;
                    // falls beim Export mehr als 100 Lehrkraefte vorhanden waren nur Null-Werte
                    if (zeilentext == "")
                    {
                        continue;
                    }
                    items = ImportExport.Split(zeilentext, feldtrennzeichen);
                    // Hochkommas am Anfang und Ende entfernen
                    items[0] = items[0].Trim('"');
                    // Lehrerliste nur unfertige Unterrichtsverteilungen ohne Lehrer
                    if (items[0] == "?")
                    {
                        continue;
                    }

                    items[1] = items[1].Trim('"');
                    items[3] = items[3].Trim('"');

                    // Nachkommastellen von Untis mit Punkt geliefert
                    items[14] = items[14].Replace(".", ",");

                    items[28] = items[28].Trim('"');
                    items[29] = items[29].Trim('"');
                    items[30] = items[30].Trim('"');

                    // Existing teachers are updated in place, so their hour adjustments
                    // (StundenAusgleich, StundenAbzug1/2) survive the import and feed into the
                    // calculation below.
                    lehrer = sj.Lehrerliste.GetLehrer(items[0], false);
                    if (lehrer == null)
                    {
                        lehrer = new Lehrer();
                        lehrer.Kuerzel = items[0];
                        lehrer.ImpExStrings.Add("Untis-DIF", "");
                        sj.Lehrerliste.Add(lehrer);
                    }
                    // Name is filled only for new or unnamed teachers, so a name set by hand is
                    // kept, while Familienname always takes the value from the file.
                    if (lehrer.Name == "")
                    {
                        lehrer.Name = items[1];
                    }
                    lehrer.Familienname = items[1];
                    lehrer.Personalnummer = items[3];
                    // die Stunden, die der Lehrer in Untis maximal halten kann
                    // Ausgleich und Abzüge werden verrechnet
                    if (items[14] != "")
                    {
                        // Reverses the export formula in ExportLehrer. Example: file value 25.5,
                        // Ausgleich 1, Abzug1 2, Abzug2 0 gives 25.5 - 1 + 2 + 0 = 26.5; on export
                        // 26.5 + 1 - 2 - 0 writes 25.5 back.
                        lehrer.StundenGesamt = (float)Convert.ToDouble(items[14]) - lehrer.StundenAusgleich + lehrer.StundenAbzug1 + lehrer.StundenAbzug2;
                    }
                    else
                    {
                        lehrer.StundenGesamt = 0;
                    }

                    lehrer.Vorname = items[28];
                    lehrer.Titel = items[29];
                    // Only the codes "1" and "2" are mapped; any other value leaves the teacher's
                    // previous Geschlecht unchanged.
                    if (items[30] == "1")
                    {
                        lehrer.Geschlecht = "weiblich";
                    }
                    else if (items[30] == "2")
                    {
                        lehrer.Geschlecht = "männlich";
                    }
                    // Stores the raw line only after all fields have been read, so the export
                    // template always matches the last successfully processed line for this
                    // teacher.
                    lehrer.ImpExStrings["Untis-DIF"] = zeilentext;
                }
                logtext.Append("Die Lehrerinformationen wurden vollständig importiert.");
                logtext.Append(Environment.NewLine + Environment.NewLine);
            }
            catch (Exception ex)
            {
                ImportExport.HandleError(logtext, "Untis-DIF", "Lehrerinformationen", zeile, ex);
            }
        }

        /// <summary>
        /// Each line pairs a teacher short name (field 0) with a subject short name (field 1) and
        /// adds the subject to that teacher's Faecher list. Lines whose teacher or subject is
        /// unknown are only counted, so the teacher and subject imports must have run first.
        /// </summary>
        private static void ImportLehrbefaehigungen(StringCollection daten, Aktionen insertmodus, Schuljahr sj, char feldtrennzeichen, StringBuilder logtext)
        {
            int zeile = 0;
            int lehrerfehler = 0;
            int fachfehler = 0;

            if (daten.Count == 0)
            {
                return;
            }

            try
            {
                Lehrer lehrer;
                string[] items;
                // LehrBefähigungen
                foreach (string zeilentext in daten)
                {
                    zeile++;
                    // falls beim Export mehr als 100 Lehrkraefte vorhanden waren nur Null-Werte
                    if (zeilentext == "")
                    {
                        continue;
                    }
                    items = ImportExport.Split(zeilentext, feldtrennzeichen);
                    // Hochkommas am Anfang und Ende entfernen
                    items[0] = items[0].Trim('"');
                    items[1] = items[1].Trim('"');

                    // The checks form a chain: an unknown teacher is counted as a teacher error
                    // without checking the subject, and a subject is added only when both exist
                    // and it is not yet in the teacher's list, so repeated lines add nothing.
                    lehrer = sj.Lehrerliste.GetLehrer(items[0], false);
                    if (lehrer == null)
                    {
                        lehrerfehler++;
                    }
                    else if (sj.Faecherliste.GetFach(items[1], true) == null)
                    {
                        fachfehler++;
                    }
                    else if (!lehrer.Faecher.Contains(items[1]))
                    {
                        lehrer.Faecher.Add(items[1]);
                    }
                }
                // A single unknown teacher or subject switches the log to the detailed text. The
                // counts themselves are not written, only one message per kind of error.
                if (fachfehler == 0 && lehrerfehler == 0)
                {
                    logtext.Append("Die Lehrbefähigungen wurden vollständig importiert und zugeordnet.");
                    logtext.Append(Environment.NewLine + Environment.NewLine);
                }
                else
                {
                    // Each error text ends without a line break, so both messages may run together
                    // before the closing blank lines.
                    logtext.Append("Die Lehrbefähigungen wurden importiert und zugeordnet." + Environment.NewLine);
                    if (lehrerfehler > 0)
                    {
                        logtext.Append("In den Lehrbefaehigungen wurden Lehrkräfte gefunden, die in der Lehrerliste nicht vorhanden sind." + Environment.NewLine);
                        logtext.Append("Diese Lehrkräfte wurden beim Importieren ignoriert.");
                    }
                    if (fachfehler > 0)
                    {
                        logtext.Append("In den Lehrbefaehigungen wurden Fächer gefunden, die in der Fächerliste nicht vorhanden sind." + Environment.NewLine);
                        logtext.Append("Diese Fächer wurden beim Importieren ignoriert.");
                    }
                    logtext.Append(Environment.NewLine + Environment.NewLine);
                }

            }
            catch (Exception ex)
            {
                ImportExport.HandleError(logtext, "Untis-DIF", "Lehrbefähigungen", zeile, ex);
            }

        }

        /// <summary>
        /// Each line carries a timetable name with its grade in field 0, a description in field 1,
        /// a subject in field 2 and hours in fields 3 and 4. The method creates or widens a
        /// Stundentafel per name, regenerates its hour lists and then sets the hours of one subject
        /// in the list for that grade.
        /// </summary>
        private static void ImportStundentafeln(StringCollection daten, Aktionen insertmodus, Schuljahr sj, char feldtrennzeichen, StringBuilder logtext)
        {
            int zeile = 0;
            int jahrgangsstufe;
            int semikolonposition1;
            int semikolonposition2;
            string[] items;
            string stname;

            // Logtext
            StringBuilder logstdtafel = new StringBuilder();

            if (daten.Count == 0)
            {
                return;
            }

            try
            {
                // Stundentafeln
                Stundentafel stdtafel;
                Stundenliste stdliste;
                foreach (string zeilentext in daten)
                {
                    zeile++;
                    // falls beim Export mehr als 100 Lehrkraefte vorhanden waren nur Null-Werte
                    if (zeilentext == "")
                    {
                        continue;
                    }
                    stname = "";
                    jahrgangsstufe = 0;
                    items = ImportExport.Split(zeilentext, feldtrennzeichen);
                    // Hochkommas am Anfang und Ende entfernen
                    items[0] = items[0].Trim('"');
                    items[1] = items[1].Trim('"');
                    items[2] = items[2].Trim('"');
                    items[3] = items[3].Trim('"');
                    items[4] = items[4].Trim('"');

                    // Stundentafelname in Name und Jahrgangsstufe zerlegen
                    semikolonposition1 = items[0].IndexOf("::");
                    semikolonposition2 = semikolonposition1 + 2;
                    // für alte DB, wenn nur ein Bindestrich als Trennzeichen benutzt worden ist
                    if (semikolonposition1 < 0)
                    {
                        // Without "::" the last "-" is used, so "Gym-7" gives the name "Gym" and
                        // grade 7, while "A-B-7" gives "A-B" and 7.
                        semikolonposition1 = items[0].LastIndexOf("-");
                        semikolonposition2 = semikolonposition1 + 1;
                    }
                    if (semikolonposition1 > 0)
                    {
                        stname = items[0].Substring(0, semikolonposition1);
                        try
                        {
                            // The grade must be an integer; a non-numeric or empty rest throws
                            // FormatException and is handled below.
                            jahrgangsstufe = Convert.ToInt32(items[0].Substring(semikolonposition2, items[0].Length - semikolonposition2));
                        }
                        catch (FormatException)
                        {
                            // Example: "Gym-A" cannot be split, so the timetable is named "Gym-A"
                            // with grade 1 and a warning is logged.
                            stname = stname + "-" + items[0].Substring(semikolonposition2, items[0].Length - semikolonposition2);
                            jahrgangsstufe = 1;
                            // Logtext
                            logstdtafel.Append("Der Name der Untis-Stundentafel " + items[0] + " konnte nicht in Name und Jahrgangsstufe" + Environment.NewLine +
                            "einer EasyTime-Stundentafel zerlegt werden." + Environment.NewLine + "Es wurde eine Stundentafel mit Namen " + stname + " und einer Jahrgangsstufe erstellt." + Environment.NewLine);
                        }
                        // A grade of 0 is stored as 1, so every timetable built here covers grade
                        // 1 or higher.
                        if (jahrgangsstufe == 0)
                        {
                            jahrgangsstufe = 1;
                        }
                    }
                    else if (semikolonposition1 == 0)
                    {
                        // Reached when the separator is the first character, for example "::7" or
                        // "-7": the text after the separator becomes the name and the grade is set
                        // to 1.
                        stname = items[0].Substring(semikolonposition2, items[0].Length - semikolonposition2);
                        jahrgangsstufe = 1;
                        // Logtext
                        logstdtafel.Append("Der Name der Untis-Stundentafel " + items[0] + " konnte nicht in Name und Jahrgangsstufe" + Environment.NewLine +
                            "einer EasyTime-Stundentafel zerlegt werden." + Environment.NewLine + "Es wurde eine Stundentafel mit Namen " + stname + " und einer Jahrgangsstufe erstellt." + Environment.NewLine);
                    }
                    else
                    {
                        // Reached when neither separator occurs; the whole field becomes the name
                        // with grade 1.
                        stname = items[0];
                        jahrgangsstufe = 1;
                        // Logtext
                        logstdtafel.Append("Der Name der Untis-Stundentafel " + items[0] + " konnte nicht in Name und Jahrgangsstufe" + Environment.NewLine +
                            "einer EasyTime-Stundentafel zerlegt werden." + Environment.NewLine + "Es wurde eine Stundentafel mit Namen " + stname + " und einer Jahrgangsstufe erstellt." + Environment.NewLine);
                    }

                    // Stundentafel aus Liste holen
                    stdtafel = sj.Stundentafelliste.GetTafel(stname, false);
                    // falls nicht vorhanden - erzeugen
                    if (stdtafel == null)
                    {
                        // NameAlt starts equal to Name, and the grade range starts as the single
                        // grade from this line.
                        stdtafel = new Stundentafel();
                        stdtafel.Name = stname;
                        stdtafel.NameAlt = stname;
                        stdtafel.Beschreibung = items[1];
                        stdtafel.JahrgangsstufeVon = jahrgangsstufe;
                        stdtafel.JahrgangsstufeBis = jahrgangsstufe;
                        // Stundentafelliste neu generieren
                        stdtafel.ListenNeu(sj.Stundenlistenliste, sj.Faecherliste);
                        sj.Stundentafelliste.Add(stdtafel);
                    }
                    else
                    {
                        // For a timetable already seen the range only grows: lines for grades 7, 5
                        // and 9 end with JahrgangsstufeVon 5 and JahrgangsstufeBis 9.
                        if (stdtafel.JahrgangsstufeVon > jahrgangsstufe)
                        {
                            stdtafel.JahrgangsstufeVon = jahrgangsstufe;
                        }
                        if (stdtafel.JahrgangsstufeBis < jahrgangsstufe)
                        {
                            stdtafel.JahrgangsstufeBis = jahrgangsstufe;
                        }
                        // Stundentafelliste neu generieren
                        stdtafel.ListenNeu(sj.Stundenlistenliste, sj.Faecherliste);
                    }

                    // Stundenliste aus Liste holen
                    stdliste = sj.Stundenlistenliste.GetListe(stname + "::" + jahrgangsstufe.ToString());

                    // Stunden eintragen -- items[2] : Fach
                    // falls Fach in Fachliste vorhanden
                    if (stdliste.Fachstunden.GetFachStunden(items[2]) != null)
                    {
                        // falls es sich um einen Stundenausgleich (Resturunden / Betreuungsstunden) handelt (items[3])
                        // ansonsten normale Stundenzuweisung im Feld "Normal" (items[4])
                        if (items[3] != "")
                        {
                            // Dot replaced by comma for the culture-dependent conversion, as in
                            // ImportLehrer.
                            items[3] = items[3].Replace(".", ",");
                            stdliste.Fachstunden.GetFachStunden(items[2]).Stunden = (float)Convert.ToDouble(items[3]);
                        }
                        else if (items[4] != "")
                        {
                            items[4] = items[4].Replace(".", ",");
                            stdliste.Fachstunden.GetFachStunden(items[2]).Stunden = (float)Convert.ToDouble(items[4]);
                        }
                        else
                        {
                            stdliste.Fachstunden.GetFachStunden(items[2]).Stunden = 0;
                        }
                    }
                    else
                    {
                        // Logtext
                        logstdtafel.Append("Das Fach " + items[2] + " existiert nicht. Die entsprechende Information aus Untis-Stundentafel" + Environment.NewLine +
                            items[0] + " wurde verworfen." + Environment.NewLine);
                    }
                }
                // Warning texts already end in line breaks, so only one more is added after them.
                if (logstdtafel.Length == 0)
                {
                    logtext.Append("Die Stundentafeln wurden vollständig importiert." + Environment.NewLine + Environment.NewLine);
                }
                else
                {
                    logtext.Append("Die Stundentafeln wurden importiert." + Environment.NewLine);
                    logtext.Append(logstdtafel);
                    logtext.Append(Environment.NewLine);
                }

            }
            catch (Exception ex)
            {
                ImportExport.HandleError(logtext, "Untis-DIF", "Stundentafeln", zeile, ex);
            }
        }

        /// <summary>
        /// Uses field 0 as class name, 1 as description, 13 as grade and 18 as timetable reference.
        /// Each class gets its timetable ID, a grade clamped to the timetable's range and, when
        /// both are set, the key of its hour list, which the lesson import needs.
        /// </summary>
        private static void ImportKlassen(StringCollection daten, Aktionen insertmodus, Schuljahr sj, char feldtrennzeichen, StringBuilder logtext)
        {
            int zeile = 0;

            // Logtext
            StringBuilder logstdtafel = new StringBuilder();

            if (daten.Count == 0)
            {
                return;
            }

            try
            {
                string[] items;
                int semikolonposition1, semikolonposition2;
                int jahrgangsstufe;
                string stname;
                Stundentafel stdtafel;
                bool jgstufeok;

                // Klassen
                Klasse klasse;
                foreach (string zeilentext in daten)
                {
                    zeile++;
                    // falls beim Export mehr als 100 Lehrkraefte vorhanden waren nur Null-Werte
                    if (zeilentext == "")
                    {
                        continue;
                    }
                    items = ImportExport.Split(zeilentext, feldtrennzeichen);
                    // Hochkommas am Anfang und Ende entfernen
                    items[0] = items[0].Trim('"');
                    items[1] = items[1].Trim('"');
                    // Field 26 is trimmed but not read afterwards; ExportKlassen writes the
                    // predecessor class there.
                    items[13] = items[13].Trim('"');
                    items[18] = items[18].Trim('"');
                    items[26] = items[26].Trim('"');
                    // hinter dem Namen der Stundentafel wird ebenfalls die Jahrgangsstufe erwartet
                    if (items[18] != "")
                    {
                        // Only the timetable name is taken from field 18 with the same "::" and
                        // "-" rules as in ImportStundentafeln; the grade after the separator is
                        // ignored because the class grade comes from field 13.
                        semikolonposition1 = items[18].IndexOf("::");
                        semikolonposition2 = semikolonposition1 + 2;
                        if (semikolonposition1 < 0)
                        {
                            semikolonposition1 = items[18].LastIndexOf("-");
                            semikolonposition2 = semikolonposition1 + 1;
                        }
                        if (semikolonposition1 > 0)
                        {
                            stname = items[18].Substring(0, semikolonposition1);
                        }
                        else if (semikolonposition1 == 0)
                        {
                            // For a reference such as "::7" the part after the separator becomes
                            // the timetable name.
                            stname = items[18].Substring(semikolonposition2, items[18].Length - semikolonposition2);
                            logstdtafel.Append("- Der Name der Untis-Stundentafel " + items[18] + " konnte nicht in Name und Jahrgangsstufe einer" + Environment.NewLine +
                                "  EasyTime-Stundentafel zerlegt werden. Der Name wurde in " + stname + " geändert." + Environment.NewLine);
                        }
                        else
                        {
                            stname = items[18];
                            logstdtafel.Append("- Der Name der Untis-Stundentafel " + items[18] + " konnte nicht in Name und Jahrgangsstufe einer" + Environment.NewLine +
                                "  EasyTime-Stundentafel zerlegt werden. Der Name " + stname + " wurde beibehalten." + Environment.NewLine);
                        }
                    }
                    else
                    {
                        // An empty reference leaves stname empty; the later missing-timetable
                        // message is suppressed for an empty name, so only this message appears.
                        stname = items[18];
                        logstdtafel.Append("- Bei der Klasse " + items[0] + " fehlt die Angabe der Stundentafel." + Environment.NewLine +
                                "  Bitte ergänzen Sie diese Angabe." + Environment.NewLine);
                    }

                    // Klasse aus Liste holen
                    klasse = sj.Klassenliste.GetKlasse(items[0], false);
                    // falls nicht vorhanden - erzeugen
                    if (klasse == null)
                    {
                        klasse = new Klasse();
                        klasse.Name = items[0];
                        klasse.ImpExStrings.Add("Untis-DIF", "");
                        sj.Klassenliste.Add(klasse);
                    }
                    klasse.Beschreibung = items[1];

                    // Stundentafel aus Liste holen
                    stdtafel = sj.Stundentafelliste.GetTafel(stname, false);

                    // falls Stundentafel vorhanden
                    if (stdtafel != null)
                    {
                        // dann Stundentafel zuweisen
                        klasse.Stundentafel = stdtafel.ID;

                        // Jahrgangsstufe der Klasse
                        if (items[13] != "")
                        {
                            // TryParse sets the grade to 0 on failure, and the 0 is assigned
                            // before the warning, so the range check below moves an invalid grade
                            // to JahrgangsstufeVon.
                            jgstufeok = int.TryParse(items[13], out jahrgangsstufe);
                            klasse.Jahrgangsstufe = jahrgangsstufe;
                            if (!jgstufeok)
                            {
                                logstdtafel.Append("- Für die Klasse " + klasse.Name +
                                                    " wurde für die Jahrgangsstufe ein ungültiger Wert gefunden: " + items[13] + Environment.NewLine +
                                    "  Es sind nur Zahlen erlaubt." + Environment.NewLine +
                                    "  Bitte ergänzen Sie die Jahrgangsstufe nach dem Import der Daten von Hand." + Environment.NewLine);
                            }

                            // Depends on the timetable ID being nonzero, since 0 stands for "no
                            // timetable" in this method.
                            if (klasse.Stundentafel != 0)
                            {
                                // Clamps the grade into the timetable's range. Example: range 5 to
                                // 7 and grade 9 gives 7; grade 3 gives 5. Either change is logged.
                                if (klasse.Jahrgangsstufe < stdtafel.JahrgangsstufeVon)
                                {
                                    klasse.Jahrgangsstufe = stdtafel.JahrgangsstufeVon;
                                    logstdtafel.Append("- Für die Klasse " + klasse.Name +
                                        " fehlt in der Stundentafel die angegebene Jahrgangsstufe." + Environment.NewLine +
                                        "  Die Jahrgangsstufe der Klasse wurde angepasst." + Environment.NewLine);
                                }
                                else if (klasse.Jahrgangsstufe > stdtafel.JahrgangsstufeBis)
                                {
                                    klasse.Jahrgangsstufe = stdtafel.JahrgangsstufeBis;
                                    logstdtafel.Append("- Für die Klasse " + klasse.Name +
                                        " fehlt in der Stundentafel die angegebene Jahrgangsstufe." + Environment.NewLine +
                                        "  Die Jahrgangsstufe der Klasse wurde angepasst." + Environment.NewLine);
                                }
                            }
                        }
                        else
                        {
                            // Grade 0 keeps the hour-list assignment below from running, so the
                            // class ends up with no hour list of its own.
                            klasse.Jahrgangsstufe = 0;
                            logstdtafel.Append("- Bei der Klasse " + klasse.Name +
                                        " fehlt die Angabe der Jahrgangsstufe." + Environment.NewLine +
                                        "  Bitte ergänzen Sie diese Angabe nach dem Import der Daten von Hand." + Environment.NewLine);
                        }
                    }
                    else
                    {
                        // All three values are reset, so a class imported earlier with a timetable
                        // loses its old hour list when the new reference cannot be found.
                        klasse.Stundentafel = 0;
                        klasse.Jahrgangsstufe = 0;
                        klasse.Stundenliste = string.Empty;

                        if (stname != "")
                        {
                            logstdtafel.Append("- Für die Klasse " + klasse.Name +
                                " wurde die angegebene Stundentafel " + stname + " nicht gefunden." + Environment.NewLine +
                                "  Der Klasse konnte daher keine Stundentafel zugewiesen werden." + Environment.NewLine +
                                "  Bitte ergänzen Sie die Stundentafel von Hand." + Environment.NewLine);
                        }
                    }

                    // wenn Stundentafel und Jahrgangsstufe vorhanden - Stundenliste eintragen
                    if (klasse.Stundentafel != 0 && klasse.Jahrgangsstufe != 0)
                    {
                        // Builds the key "Name::grade", for example "Gym::6", which
                        // ImportUnterricht_Neu later passes to Stundenlistenliste.GetListe.
                        klasse.Stundenliste = sj.Stundentafelliste.GetTafel(klasse.Stundentafel, SearchType.ID).Name + "::" + klasse.Jahrgangsstufe_Str;
                    }

                    // letzte Import Zeile einfügen
                    klasse.ImpExStrings["Untis-DIF"] = zeilentext;
                }
                if (logstdtafel.Length == 0)
                {
                    logtext.Append("Die Klasseninformationen wurden vollständig importiert." + Environment.NewLine + Environment.NewLine);
                }
                else
                {
                    logtext.Append("Die Klasseninformationen wurden importiert." + Environment.NewLine);
                    logtext.Append(logstdtafel);
                    logtext.Append(Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                ImportExport.HandleError(logtext, "Untis-DIF", "Klasseninformationen", zeile, ex);
            }
        }

        /// <summary>
        /// Works in two passes: the first normalises the lesson lines into neueliste, renumbering
        /// parallel lessons and marking coupled classes in field 1; the second walks every class
        /// and subject, creates missing UZVs and places teachers or couplings. Requires existing
        /// hour lists and the dialog created by Import.
        /// </summary>
        private static void ImportUnterricht(StringCollection daten, Aktionen insertmodus, Schuljahr sj, char feldtrennzeichen, StringBuilder logtext, int progbarx, int progbary)
        {
            int zeile = 0;
            string[] items;
            int nr, oldnr, offset, nrklasse;
            string oldlehrer, lehrer;
            string[] olditems;
            StringCollection neueliste;

            // Logtext
            StringBuilder logunterricht = new StringBuilder();

            if (daten.Count == 0)
            {
                return;
            }

            string neuezeile;
            int s;
            int y;
            UZV uzv;
            string eintrag;
            Stundenliste stdliste;
            bool eingetragen;
            int k;

            // Without hour lists no UZV could get its teacher count, so the import is refused with
            // a message and nothing is changed.
            if ((sj.Stundenlistenliste == null) || (sj.Stundenlistenliste.Count == 0))
            {
                logtext.Append("Die Informationen zur Unterrichtsverteilung konnten NICHT importiert werden." + Environment.NewLine +
                "Die Unterrichtsverteilung enthält keine Stundentafeln." + Environment.NewLine +
                "Legen Sie die benötigten Stundentafeln an und wiederholen Sie dann den Import"
                + Environment.NewLine + "der Unterrichtsdaten." + Environment.NewLine + Environment.NewLine);
                return;
            }

            try
            {
                // Progress runs from 0 to 10 during the first pass and from 10 to 100 during the
                // second.
                DlgFortschrittsAnzeige.DlgTitle = "Import der Untis-Daten";
                DlgFortschrittsAnzeige.DlgInfo = "Unterrichtsdaten werden importiert." + "\n" + "Daten werden analysiert.";
                DlgFortschrittsAnzeige.DlgMaximum = 100;
                DlgFortschrittsAnzeige.DlgProgress = 0;
                DlgFortschrittsAnzeige.Visible = false;
                // Show muss vor dem Positionieren und Sichtbarmachen aufgerufen werden, sonst wird die Fortschrittsanzeige nicht dargestellt
                DlgFortschrittsAnzeige.Show();
                DlgFortschrittsAnzeige.Left = progbarx - (DlgFortschrittsAnzeige.Width / 2);
                DlgFortschrittsAnzeige.Top = progbary - (DlgFortschrittsAnzeige.Height / 2);
                DlgFortschrittsAnzeige.Visible = true;
                DlgFortschrittsAnzeige.Refresh();

                // oldnr, offset, olditems and oldlehrer describe the last accepted lesson and
                // decide whether the current line belongs to the same lesson number.
                oldnr = 0;
                offset = 0;
                oldlehrer = "";
                neueliste = new StringCollection();
                olditems = new string[42];
                foreach (string zeilentext in (daten))
                {
                    zeile++;

                    DlgFortschrittsAnzeige.DlgProgress = (10 * zeile) / daten.Count;

                    // falls beim Export mehr als 100 Lehrkräfte vorhanden waren nur Null-Werte
                    if (zeilentext == "")
                    {
                        continue;
                    }
                    items = ImportExport.Split(zeilentext, feldtrennzeichen);
                    // A non-numeric lesson number throws and ends the whole lesson import through
                    // the catch block.
                    nr = Convert.ToInt32(items[0]);
                    // ", ausfiltern
                    items[4] = items[4].Trim('"');
                    items[5] = items[5].Trim('"');
                    items[6] = items[6].Trim('"');

                    // prüfen auf gültige Werte
                    // leere Einträge
                    if (items[4] == "" || items[5] == "" || items[6] == "")
                    {
                        if (items[4] == "")
                        {
                            items[4] = "---";
                        }
                        if (items[5] == "")
                        {
                            items[5] = "---";
                        }
                        if (items[6] == "")
                        {
                            items[6] = "---";
                        }
                        logunterricht.Append("- Für den Unterricht '" + items[5] + " unterrichtet " + items[6] + " in der Klasse " + items[4] + "'" + Environment.NewLine +
                            "  sind die Daten unvollständig." + Environment.NewLine + "  Die entsprechende Information wurde verworfen." + Environment.NewLine);

                        // LehrerNr zurücksetzen
                        oldlehrer = "";
                    }
                    // Fach exisitiert nicht - dann weiter
                    else if (sj.Faecherliste.GetFach(items[6], true) == null)
                    {
                        logunterricht.Append("- Für den Unterricht '" + items[5] + " unterrichtet " + items[6] + " in der Klasse " + items[4] + "'" + Environment.NewLine +
                            "  ist das Fach '" + items[6] + "' nicht in der Fächerliste enthalten.\n" + Environment.NewLine +
                            "  Die entsprechende Information wurde verworfen." + Environment.NewLine);

                        // LehrerNr zurücksetzen
                        oldlehrer = "";
                    }
                    // Lehrer exisitiert nicht - dann weiter
                    else if (sj.Lehrerliste.GetLehrer(items[5], false) == null)
                    {
                        logunterricht.Append("- Für den Unterricht '" + items[5] + " unterrichtet " + items[6] + " in der Klasse " + items[4] + "'" + Environment.NewLine +
                            "  ist der Lehrer '" + items[5] + "' nicht in der Lehrerliste enthalten." + Environment.NewLine +
                            "  Die entsprechende Information wurde verworfen." + Environment.NewLine);

                        // LehrerNr zurücksetzen
                        oldlehrer = "";
                    }
                    // Klasse exisitiert nicht - dann weiter
                    else if (sj.Klassenliste.GetKlasse(items[4], false) == null)
                    {
                        logunterricht.Append("- Für den Unterricht '" + items[5] + " unterrichtet " + items[6] + " in der Klasse " + items[4] + "'" + Environment.NewLine +
                            "  ist die Klasse '" + items[4] + "' nicht in der Klassenliste enthalten." + Environment.NewLine +
                            "  Die entsprechende Information wurde verworfen." + Environment.NewLine);

                        // LehrerNr zurücksetzen
                        oldlehrer = "";
                    }
                    // gleiche Unterrichtsnummer wie die vorherige Zeile
                    else if (nr + offset == oldnr)
                    {
                        // falls Klassen und Fach gleich, Lehrer ungleich - neuer Bezugsunterricht
                        if (items[4] == olditems[4] && items[5] != olditems[5] && items[6] == olditems[6])
                        {
                            neueliste.Add(zeilentext);
                            offset = 0;
                            olditems = zeilentext.Split(feldtrennzeichen);
                            oldnr = Convert.ToInt32(olditems[0]);
                            olditems[4] = olditems[4].Trim('"');
                            olditems[5] = olditems[5].Trim('"');
                            olditems[6] = olditems[6].Trim('"');
                            oldlehrer = olditems[5];
                        }
                        // paralleler Unterricht
                        if ((items[5] != olditems[5] && items[6] != olditems[6] && items[5] != oldlehrer) ||
                            (items[4] != olditems[4] && items[5] != olditems[5] && items[6] == olditems[6] && items[5] != oldlehrer))
                        {
                            logunterricht.Append("- Der Unterricht '" + items[5] + " unterrichtet " + items[6] + " in der Klasse " + items[4] + "' wird parallel zum Unterricht" + Environment.NewLine +
                                "  '" + olditems[5] + " unterrichtet " + olditems[6] + " in der Klasse " + olditems[4] + "' gehalten." + Environment.NewLine +
                                "  EasyTime Unterrichtsverteilung kann diese Information nicht verwalten. Bitte beachten Sie" + Environment.NewLine +
                                "  dies beim Rückimport der Daten in gp-Untis und korrigieren Sie diese Information von Hand." + Environment.NewLine);

                            offset = offset + 1000;
                            items[0] = (Convert.ToInt32(items[0]) + offset).ToString();
                            items[4] = "\"" + items[4] + "\"";
                            items[5] = "\"" + items[5] + "\"";
                            items[6] = "\"" + items[6] + "\"";
                            neuezeile = items[0];
                            // The rebuilt line is joined with commas and then split again on
                            // feldtrennzeichen, as are all lines in neueliste.
                            for (s = 1; s < items.Length; s++)
                            {
                                neuezeile = neuezeile + "," + items[s];
                            }
                            neueliste.Add(neuezeile);

                            olditems = neuezeile.Split(feldtrennzeichen);
                            oldnr = Convert.ToInt32(olditems[0]);
                            olditems[4] = olditems[4].Trim('"');
                            olditems[5] = olditems[5].Trim('"');
                            olditems[6] = olditems[6].Trim('"');
                        }
                        // Klasse über Kopplung: die Bezugsklasse wird in items[1] vermerkt
                        else if (items[5] == olditems[5] && items[6] == olditems[6] && items[5] != oldlehrer)
                        {
                            items[0] = (Convert.ToInt32(items[0]) + offset).ToString();
                            items[1] = olditems[4];
                            items[4] = "\"" + items[4] + "\"";
                            items[5] = "\"" + items[5] + "\"";
                            items[6] = "\"" + items[6] + "\"";
                            neuezeile = items[0];
                            for (s = 1; s < items.Length; s++)
                            {
                                neuezeile = neuezeile + "," + items[s];
                            }
                            neueliste.Add(neuezeile);
                        }
                    }
                    else
                    {
                        // neue Unterrichtsnummer
                        neueliste.Add(zeilentext);
                        offset = 0;
                        olditems = zeilentext.Split(feldtrennzeichen);
                        oldnr = Convert.ToInt32(olditems[0]);
                        olditems[4] = olditems[4].Trim('"');
                        olditems[5] = olditems[5].Trim('"');
                        olditems[6] = olditems[6].Trim('"');

                        // LehrerNr zurücksetzen
                        oldlehrer = "";
                    }
                }

                DlgFortschrittsAnzeige.DlgInfo = "Unterricht wird importiert." + "\n" + "Daten werden eingetragen.";
                DlgFortschrittsAnzeige.Refresh();
                // Jetzt die UZVs erstellen
                nrklasse = 0;
                // Nested over classes and subjects, so UZVs are created in class-list order and,
                // within a class, in subject-list order.
                foreach (Klasse klass in sj.Klassenliste)
                {
                    nrklasse++;
                    DlgFortschrittsAnzeige.DlgInfo = "Unterricht wird importiert." + "\n" + "Daten werden eingetragen für Klasse " + klass.Name;
                    // Example: class 3 of 30 shows 10 + 90 * 3 / 30 = 19.
                    DlgFortschrittsAnzeige.DlgProgress = 10 + ((90 * nrklasse) / sj.Klassenliste.Count);
                    DlgFortschrittsAnzeige.Refresh();
                    foreach (Fach fach in sj.Faecherliste)
                    {
                        y = 0;
                        // y is advanced only when an entry does not match; a matching entry is
                        // removed, so the next one moves into position y.
                        while (y < neueliste.Count)
                        {
                            eintrag = neueliste[y];
                            items = eintrag.Split(feldtrennzeichen);
                            items[4] = items[4].Trim('"');
                            if (items[4] != klass.Name)
                            {
                                y++;
                                continue;
                            }
                            items[6] = items[6].Trim('"');
                            if (items[6] != fach.Kuerzel)
                            {
                                y++;
                                continue;
                            }
                            items[5] = items[5].Trim('"');

                            // The UZV key is class name and subject short name joined without a
                            // separator, for example "5a" and "D" give "5aD".
                            uzv = sj.UZVliste.GetUZV(items[4] + items[6]);
                            if (uzv == null)
                            {
                                uzv = new UZV(items[4], items[6]);
                                // A new UZV takes its number of teacher slots from the class's
                                // hour list for this subject.
                                stdliste = sj.Stundenlistenliste.GetListe(klass.Stundenliste);
                                uzv.SetAnzahlLehrer(stdliste.Fachstunden.GetFachStunden(fach.Kuerzel).AnzahlLehrer);
                                sj.UZVliste.Add(uzv.Id, uzv);
                            }

                            // Field 1 holds a class name only for lines marked as coupled in the
                            // first pass; such lines set the coupling and place no teacher.
                            if (sj.Klassenliste.GetKlasse(items[1], false) == null)
                            {
                                // Lehrer an der ersten freien Stelle eintragen
                                eingetragen = false;
                                for (k = 0; k < uzv.AnzahlLehrer; k++)
                                {
                                    lehrer = uzv.GetLehrer(k);
                                    // Empty, "?" and "---" count as free slots; the first free one
                                    // is filled and any coupling is cleared.
                                    if (lehrer == "" || lehrer == "?" || lehrer == "---")
                                    {
                                        uzv.SetLehrer(k, items[5]);
                                        uzv.Kopplung = "";
                                        eingetragen = true;
                                        break;
                                    }
                                }
                                if (!eingetragen)
                                {
                                    logunterricht.Append("- Dem Unterricht " + items[6] + " in der Klasse " + items[4] + " soll als " + (uzv.AnzahlLehrer + 1).ToString() + ". Lehrer '" + items[5] + "' zugewiesen werden." + Environment.NewLine +
                                        "  In den Stundentafeln sind für diesen Unterricht aber nur " + uzv.AnzahlLehrer.ToString() + " Lehrkräfte eingetragen." + Environment.NewLine +
                                        "  Die entsprechende Information wurde verworfen." + Environment.NewLine +
                                        "  Bitte korrigieren Sie die Unterrichtsverteilung nach dem Datenimport von Hand." + Environment.NewLine);
                                }
                            }
                            else
                            {
                                uzv.Kopplung = items[1];
                            }
                            // Remove deletes the first equal string, which for identical duplicate
                            // lines may be an earlier copy; either way one entry disappears per
                            // processed line.
                            neueliste.Remove(eintrag);
                        }
                    }
                }

                if (logunterricht.Length == 0)
                {
                    logtext.Append("Die Informationen zur Unterrichtsverteilung wurden vollständig importiert." +
                    Environment.NewLine + Environment.NewLine);
                }
                else
                {
                    logtext.Append("Die Informationen zur Unterrichtsverteilung wurden importiert." + Environment.NewLine);
                    logtext.Append(logunterricht);
                    logtext.Append(Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                ImportExport.HandleError(logtext, "Untis-DIF", "Informationen zur Unterrichtsverteilung", zeile, ex);
            }
            // Dialog schließen
            DlgFortschrittsAnzeige.Close();
        }

        /// <summary>
        /// Assigns teachers, couplings and subject groupings to UZVs that already exist; it never
        /// creates a UZV. Lines with the same lesson number are read as one lesson: the first sets
        /// teacher 0, later ones fill further slots of the same UZV or link other UZVs as couplings
        /// or groupings.
        /// </summary>
        private static void ImportUnterricht_Neu(StringCollection daten, Aktionen insertmodus, Schuljahr sj, char feldtrennzeichen, StringBuilder logtext,
            int progbarx, int progbary)
        {
            int zeile = 0;
            StringBuilder log = new StringBuilder();
            string[] items;
            int nr;
            int oldnr;
            int offset;
            int nrneu = 0;
            // Reset for every line; it decides whether the line's UZV joins uzvliste, the set of
            // UZVs belonging to the current lesson number.
            bool mitkopplung = false;
            // Holds classes already reported as lacking a timetable, so the message appears once
            // per class rather than once per line.
            StringCollection fehlendeklassen = new StringCollection();
            Fach fach;
            Lehrer lehrer;
            Klasse klasse;
            Stundenliste stundenliste;
            UZV uzv = null;
            List<UZV> uzvliste = null;

            if (daten.Count == 0)
            {
                return;
            }

            if ((sj.Stundenlistenliste == null) || (sj.Stundenlistenliste.Count == 0))
            {
                logtext.Append("Die Informationen zur Unterrichtsverteilung konnten NICHT importiert werden." + Environment.NewLine +
                "Die Unterrichtsverteilung enthält keine Stundentafeln." + Environment.NewLine +
                "Legen Sie die benötigten Stundentafeln an und wiederholen Sie dann den Import"
                + Environment.NewLine + "der Unterrichtsdaten." + Environment.NewLine + Environment.NewLine);
                return;
            }
            try
            {
                DlgFortschrittsAnzeige.DlgTitle = "Import der Untis-Daten";
                DlgFortschrittsAnzeige.DlgInfo = "Unterrichtsdaten werden importiert." + "\n" + "Daten werden analysiert.";
                DlgFortschrittsAnzeige.DlgMaximum = 100;
                DlgFortschrittsAnzeige.DlgProgress = 0;
                DlgFortschrittsAnzeige.Visible = false;
                DlgFortschrittsAnzeige.Show();
                DlgFortschrittsAnzeige.Left = progbarx - (DlgFortschrittsAnzeige.Width / 2);
                DlgFortschrittsAnzeige.Top = progbary - (DlgFortschrittsAnzeige.Height / 2);
                DlgFortschrittsAnzeige.Visible = true;
                DlgFortschrittsAnzeige.Refresh();

                oldnr = 0;
                offset = 0;
                fehlendeklassen = new StringCollection();
                uzvliste = new List<UZV>();

                // The UZV list and the teachers' hour totals are brought up to date against the
                // freshly imported classes, subjects, hour lists and teachers before any line is
                // read.
                sj.UZVliste.aktualisiereUZV(sj.Klassenliste, sj.Faecherliste);
                sj.UZVliste.aktualisiereUZV(sj.Klassenliste, sj.Stundenlistenliste);
                sj.UZVliste.aktualisiereUZV(sj.Lehrerliste);
                sj.Lehrerliste.aktualisiereStundenzahl(sj.UZVliste);
                foreach (string zeilentext in (daten))
                {
                    zeile++;

                    DlgFortschrittsAnzeige.DlgProgress = (10 * zeile) / daten.Count;

                    // falls beim Export mehr als 100 Lehrkräfte vorhanden waren nur Null-Werte
                    if (zeilentext == "")
                    {
                        continue;
                    }

                    mitkopplung = false;
                    items = ImportExport.Split(zeilentext, feldtrennzeichen);
                    nr = Convert.ToInt32(items[0]);

                    // ", ausfiltern
                    items[4] = items[4].Trim('"');
                    items[5] = items[5].Trim('"');
                    items[6] = items[6].Trim('"');

                    // prüfen auf gültige Werte
                    // leere Einträge
                    if (items[4] == "" || items[5] == "" || items[6] == "")
                    {
                        if (items[4] == "")
                        {
                            items[4] = "---";
                        }
                        if (items[5] == "")
                        {
                            items[5] = "---";
                        }
                        if (items[6] == "")
                        {
                            items[6] = "---";
                        }
                        log.Append("- Für den Unterricht '" + items[5] + " unterrichtet " + items[6] + " in der Klasse " + items[4] + "'" + Environment.NewLine +
                            "  sind die Daten unvollständig." + Environment.NewLine + "  Die entsprechende Information wurde verworfen." + Environment.NewLine);
                    }
                    // Fach exisitiert nicht - dann weiter
                    else if ((fach = sj.Faecherliste.GetFach(items[6], true)) == null)
                    {
                        log.Append("- Für den Unterricht '" + items[5] + " unterrichtet " + items[6] + " in der Klasse " + items[4] + "'" + Environment.NewLine +
                            "  ist das Fach '" + items[6] + "' nicht in der Fächerliste enthalten.\n" + Environment.NewLine +
                            "  Die entsprechende Information wurde verworfen." + Environment.NewLine);
                    }
                    // Lehrer exisitiert nicht - dann weiter
                    else if ((lehrer = sj.Lehrerliste.GetLehrer(items[5], false)) == null)
                    {
                        log.Append("- Für den Unterricht '" + items[5] + " unterrichtet " + items[6] + " in der Klasse " + items[4] + "'" + Environment.NewLine +
                            "  ist der Lehrer '" + items[5] + "' nicht in der Lehrerliste enthalten." + Environment.NewLine +
                            "  Die entsprechende Information wurde verworfen." + Environment.NewLine);
                    }
                    // Klasse exisitiert nicht - dann weiter
                    else if ((klasse = sj.Klassenliste.GetKlasse(items[4], false)) == null)
                    {
                        log.Append("- Für den Unterricht '" + items[5] + " unterrichtet " + items[6] + " in der Klasse " + items[4] + "'" + Environment.NewLine +
                            "  ist die Klasse '" + items[4] + "' nicht in der Klassenliste enthalten." + Environment.NewLine +
                            "  Die entsprechende Information wurde verworfen." + Environment.NewLine);
                    }
                    // keine Stundentafel zugewisen
                    else if ((stundenliste = sj.Stundenlistenliste.GetListe(klasse.Stundenliste)) == null)
                    {
                        if (!fehlendeklassen.Contains(klasse.Name))
                        {
                            log.Append("- Der Klasse '" + items[4] + "' ist keine Stundentafel zugewiesen. " + Environment.NewLine +
                                "  Für diese Klasse konnte daher kein Unterricht importiert werden." + Environment.NewLine +
                                "  Die entsprechende Information wurde verworfen." + Environment.NewLine +
                                "  Weisen Sie der Klasse eine Stundentafel zu und wiederholen Sie dann" + Environment.NewLine +
                                "  den Import der Unterrichtsdaten." + Environment.NewLine);
                            fehlendeklassen.Add(klasse.Name);
                        }
                    }
                    // Lehrer & Klasse richtig -> uzv feststellen
                    else if ((uzv = sj.UZVliste.GetUZV(klasse.Name + fach.Kuerzel)) == null)
                    {
                        log.Append("- Klasse '" + items[4] + "', Fach '" + items[6] + "': Keine UZV vorhanden." + Environment.NewLine);
                    }
                    else if (nr + offset == oldnr)
                    {
                        // Only the first branch ends the scan; the coupling and grouping branches
                        // let it continue, so one line can link the UZV to several entries of
                        // uzvliste.
                        foreach (UZV akt in uzvliste)
                        {
                            // find the standard uzv
                            if (akt.Kopplung == "" && klasse.Name == akt.Klasse && fach.Kuerzel == akt.Fach)
                            {
                                // ein Lehrer mehr als in der Stundentafel vorgesehen
                                if (nrneu >= akt.AnzahlLehrer)
                                {
                                    log.Append("- Für den Unterricht '" + items[6] + " in der Klasse " + items[4] + "'" + Environment.NewLine +
                                        "  sind mehr Lehrkräfte vorgesehen, als in der Stundentafel eingetragen sind." + Environment.NewLine +
                                        "  (Vorgesehen: " + akt.AnzahlLehrer + "  eingetragen: " + ((nrneu) + 1) + ")" +
                                        Environment.NewLine +
                                        "  Die entsprechende Information wurde verworfen." + Environment.NewLine +
                                        "  Ändern Sie die Stundentafel und wiederholen Sie dann" + Environment.NewLine + "  den Import der Unterrichtsdaten." + Environment.NewLine);
                                }
                                else
                                {
                                    akt.SetLehrer(nrneu, lehrer.Kuerzel);
                                }
                                nrneu++;
                                break;
                            }
                            // find the coupled uzv with an other class
                            else if (klasse.Name != akt.Klasse && akt.LehrerUnterrichtet(lehrer.Kuerzel) > 0 && fach.Kuerzel == akt.Fach)
                            {
                                uzv.Kopplung = akt.Klasse;
                                mitkopplung = true;
                            }
                            // find the coupled uzv with an other subject
                            else if (klasse.Name == akt.Klasse && fach.Kuerzel != akt.Fach)
                            {
                                // Fachgruppierung in der gleichen Klasse: erster Lehrer fest, gleiche Gruppierung übernehmen
                                uzv.SetLehrer(0, lehrer.Kuerzel);
                                sj.Fachgruppenliste.Add(akt, akt.Fach + "-" + akt.Klasse);
                                uzv.Gruppierung = akt.Gruppierung;
                                sj.Fachgruppenliste.Add(uzv, akt.Fach + "-" + akt.Klasse);
                                mitkopplung = true;
                                // After a grouping, nrneu is set back to 1 as if the current
                                // lesson had just been started.
                                nrneu = 1;
                            }
                        }
                        if (mitkopplung && !uzvliste.Contains(uzv))
                        {
                            uzvliste.Add(uzv);
                        }
                    }
                    else
                    {
                        // neue Unterrichtsnummer merken
                        oldnr = Convert.ToInt32(items[0]);
                        offset = 0;
                        uzv.SetLehrer(0, lehrer.Kuerzel);
                        uzvliste.Clear();
                        uzvliste.Add(uzv);
                        nrneu = 1;
                    }
                }

                DlgFortschrittsAnzeige.DlgInfo = "Unterricht wird importiert." + "\n" + "Daten werden eingetragen.";
                DlgFortschrittsAnzeige.Refresh();
                // The summary is written after the loop, so an exception earlier leaves only the
                // HandleError text in logtext.
                if (log.Length == 0)
                {
                    logtext.Append("Die Informationen zur Unterrichtsverteilung wurden vollständig importiert." +
                    Environment.NewLine + Environment.NewLine);
                }
                else
                {
                    logtext.Append("Die Informationen zur Unterrichtsverteilung wurden importiert." + Environment.NewLine);
                    logtext.Append(log);
                    logtext.Append(Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                ImportExport.HandleError(logtext, "Untis-DIF", "Informationen zur Unterrichtsverteilung", zeile, ex);
            }
            // Dialog schließen
            DlgFortschrittsAnzeige.Close();
        }
        #endregion

        #region ExportFunktionen - Untis-DIF - Datei

        /// <summary>
        /// Every category is written to its own collection; a failing exporter empties only its own
        /// collection, and the others are still produced.
        /// </summary>
        public static void Export(Schuljahr sj, string identifier, StringCollection datenf, StringCollection datenl, StringCollection datenlb, StringCollection datenk, StringCollection datenst, StringCollection datenu, char feldtrennzeichen)
        {
            ExportFaecher(sj, identifier, datenf, feldtrennzeichen);
            ExportLehrer(sj, identifier, datenl, feldtrennzeichen);
            ExportLehrbefaehigungen(sj, identifier, datenlb, feldtrennzeichen);
            ExportKlassen(sj, identifier, datenk, feldtrennzeichen);
            ExportStundentafeln(sj, datenst, feldtrennzeichen);
            ExportUnterrichtsverteilung(sj, identifier, datenu, feldtrennzeichen);
        }

        /// <summary>
        /// Writes one line per subject. Fields 0 and 1 are replaced by short name and name; all
        /// other fields come from the stored import line or from a blank template.
        /// </summary>
        private static void ExportFaecher(Schuljahr sj, string identifier, StringCollection daten, char feldtrennzeichen)
        {
            string id = "";
            try
            {
                string zeilentext;
                string[] items;
                foreach (Fach item in sj.Faecherliste)
                {
                    id = item.Kuerzel;
                    // Importierte Zeile holen
                    if (item.ImpExStrings.ContainsKey("Untis-DIF"))
                    {
                        zeilentext = (string)item.ImpExStrings["Untis-DIF"];
                    }
                    else
                    {
                        zeilentext = ImportExport.CreateEmptyLine(feldtrennzeichen, 21);
                    }
                    // Stored import lines are split on a comma and newly created template lines on
                    // feldtrennzeichen, while the output is joined with feldtrennzeichen.
                    items = ImportExport.Split(zeilentext, item.ImpExStrings.ContainsKey("Untis-DIF") ? ',' : feldtrennzeichen);
                    // With the identifier "schildplan" the export short name (KuerzelExport) is
                    // written instead of Kuerzel.
                    if (identifier == "schildplan")
                    {
                        items[0] = "\"" + item.KuerzelExport + "\"";
                    }
                    else
                    {
                        items[0] = "\"" + item.Kuerzel + "\"";
                    }
                    items[1] = "\"" + item.Name + "\"";
                    zeilentext = items[0];
                    for (int i = 1; i < items.Length; i++)
                    {
                        zeilentext = zeilentext + feldtrennzeichen + items[i];
                    }
                    daten.Add(zeilentext);
                }
            }
            catch (Exception ex)
            {
                // On failure the partially filled collection is emptied, so the caller receives
                // all subjects or none.
                ImportExport.HandleError("Untis-DIF", "Fächerinformationen", "", id, ex);
                daten.Clear();
            }
        }

        /// <summary>
        /// Writes one line per teacher on the stored import line or a blank template, replacing
        /// short name, name, personnel number, total and assigned hours, first name, title and
        /// gender.
        /// </summary>
        private static void ExportLehrer(Schuljahr sj, string identifier, StringCollection daten, char feldtrennzeichen)
        {
            string id = "";
            try
            {
                string zeilentext, stundengesamt, stundenvergeben;
                string[] items;
                foreach (Lehrer item in sj.Lehrerliste)
                {
                    id = item.Kuerzel;
                    // Importierte Zeile holen
                    if (item.ImpExStrings.ContainsKey("Untis-DIF"))
                    {
                        zeilentext = (string)item.ImpExStrings["Untis-DIF"];
                    }
                    else
                    {
                        zeilentext = ImportExport.CreateEmptyLine(feldtrennzeichen, 32);
                    }
                    // Inverse of the calculation in ImportLehrer, so an unchanged teacher writes
                    // the original Untis total back.
                    stundengesamt = ((float)(item.StundenGesamt + item.StundenAusgleich - item.StundenAbzug1 - item.StundenAbzug2)).ToString("0.00");
                    // Nachkommastellen mit . statt , wie bei Untis angegeben
                    stundengesamt = stundengesamt.Replace(",", ".");
                    // StundenVergeben goes to field 15, which ImportLehrer does not read.
                    stundenvergeben = item.StundenVergeben.ToString("0.00");
                    stundenvergeben = stundenvergeben.Replace(",", ".");
                    items = ImportExport.Split(zeilentext, item.ImpExStrings.ContainsKey("Untis-DIF") ? ',' : feldtrennzeichen);
                    if (identifier == "schildplan")
                    {
                        items[0] = "\"" + item.KuerzelExport + "\"";
                    }
                    else
                    {
                        items[0] = "\"" + item.Kuerzel + "\"";
                    }
                    items[1] = "\"" + item.Name + "\"";
                    items[3] = "\"" + item.Personalnummer + "\"";
                    items[14] = stundengesamt;
                    items[15] = stundenvergeben;
                    items[28] = "\"" + item.Vorname + "\"";
                    items[29] = "\"" + item.Titel + "\"";
                    // Genders other than "weiblich" and "männlich" keep whatever field 30 holds in
                    // the template.
                    if (item.Geschlecht == "weiblich")
                    {
                        items[30] = "1";
                    }
                    else if (item.Geschlecht == "männlich")
                    {
                        items[30] = "2";
                    }
                    zeilentext = items[0];
                    for (int i = 1; i < items.Length; i++)
                    {
                        zeilentext = zeilentext + feldtrennzeichen + items[i];
                    }
                    daten.Add(zeilentext);
                }
            }
            catch (Exception ex)
            {
                ImportExport.HandleError("Untis-DIF", "Lehrerinformationen", "", id, ex);
                daten.Clear();
            }
        }

        /// <summary>
        /// Writes one line per teacher and subject pair: quoted teacher, quoted subject and two
        /// further empty fields, for example "MUE","D",,, with a comma as separator.
        /// </summary>
        private static void ExportLehrbefaehigungen(Schuljahr sj, string identifier, StringCollection daten, char feldtrennzeichen)
        {
            string id = "";
            try
            {
                foreach (Lehrer lehrer in sj.Lehrerliste)
                {
                    id = lehrer.Kuerzel;
                    foreach (string item in lehrer.Faecher)
                    {
                        if (identifier == "schildplan")
                        {
                            // Looks the subject up again to get its export short name; with
                            // "schildplan" a subject name missing from the subject list throws and
                            // empties the whole qualification export.
                            daten.Add("\"" + lehrer.KuerzelExport + "\"" + feldtrennzeichen + "\"" + sj.Faecherliste.GetFach(item, true).KuerzelExport + "\"" + feldtrennzeichen +
                                feldtrennzeichen + feldtrennzeichen);
                        }
                        else
                        {
                            daten.Add("\"" + lehrer.Kuerzel + "\"" + feldtrennzeichen + "\"" + item + "\"" + feldtrennzeichen +
                                feldtrennzeichen + feldtrennzeichen);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ImportExport.HandleError("Untis-DIF", "LehrBefähigungen", "", id, ex);
                daten.Clear();
            }
        }

        /// <summary>
        /// Writes one line per class. The stored import line or a blank template supplies fields
        /// not set here.
        /// </summary>
        private static void ExportKlassen(Schuljahr sj, string identifier, StringCollection daten, char feldtrennzeichen)
        {
            string id = "";
            try
            {
                string zeilentext;
                string[] items;
                foreach (Klasse item in sj.Klassenliste)
                {
                    // Importierte Zeile holen
                    if (item.ImpExStrings.ContainsKey("Untis-DIF"))
                    {
                        zeilentext = (string)item.ImpExStrings["Untis-DIF"];
                    }
                    else
                    {
                        zeilentext = ImportExport.CreateEmptyLine(feldtrennzeichen, 31);
                    }
                    items = ImportExport.Split(zeilentext, item.ImpExStrings.ContainsKey("Untis-DIF") ? ',' : feldtrennzeichen);
                    items[0] = "\"" + item.Name + "\"";
                    // The description falls back to "Name (class teacher name)" and, without a
                    // class teacher, to the quoted class name.
                    if (item.Beschreibung != "")
                    {
                        items[1] = "\"" + item.Beschreibung + "\"";
                    }
                    else if (item.Lehrer != null)
                    {
                        items[1] = "\"" + item.Name + " (" + item.Lehrer.Name + ")\"";
                    }
                    else
                    {
                        items[1] = items[0];
                    }
                    // The grade is written quoted; ImportKlassen trims the quotes before parsing.
                    items[13] = "\"" + item.Jahrgangsstufe.ToString() + "\"";
                    // The hour-list key has the form "Name::grade", which ImportKlassen splits at
                    // "::" to find the timetable again.
                    items[18] = "\"" + item.Stundenliste + "\"";
                    // Fields 26 and 29 keep their template values when there is no predecessor
                    // class or no class teacher.
                    if (item.Vorgaenger != null)
                    {
                        items[26] = "\"" + item.Vorgaenger.Name + "\"";
                    }
                    if (item.Lehrer != null)
                    {
                        if (identifier == "schildplan")
                        {
                            items[29] = "\"" + item.Lehrer.KuerzelExport + "\"";
                        }
                        else
                        {
                            items[29] = "\"" + item.Lehrer.Kuerzel + "\"";
                        }
                    }
                    zeilentext = items[0];
                    for (int i = 1; i < items.Length; i++)
                    {
                        zeilentext = zeilentext + feldtrennzeichen + items[i];
                    }
                    daten.Add(zeilentext);
                }
            }
            catch (Exception ex)
            {
                ImportExport.HandleError("Untis-DIF", "Klasseninformationen", "", id, ex);
                daten.Clear();
            }
        }

        /// <summary>
        /// Writes one line per subject entry of every hour list, with the list ID in fields 0 and
        /// 1, the subject in field 2 and the hours in fields 3 and 4.
        /// </summary>
        private static void ExportStundentafeln(Schuljahr sj, StringCollection daten, char feldtrennzeichen)
        {
            string id = "";
            string zeilentext;
            // One array is reused for every line; all five fields are overwritten each time, so no
            // value carries over.
            string[] items = new string[5];
            try
            {
                foreach (Stundenliste stdliste in sj.Stundenlistenliste)
                {
                    foreach (FachStunden item in stdliste.Fachstunden)
                    {
                        items[0] = "\"" + stdliste.ID + "\"";
                        items[1] = "\"" + stdliste.ID + "\"";
                        items[2] = "\"" + item.Fachname + "\"";
                        items[3] = item.Stunden.ToString("0.00");
                        // Nachkommastellen mit . statt , wie bei Untis angegeben
                        items[3] = items[3].Replace(",", ".");
                        // Field 4 repeats the hours of field 3; on import field 3 is read first.
                        items[4] = items[3];
                        zeilentext = items[0];
                        for (int i = 1; i < items.Length; i++)
                        {
                            zeilentext = zeilentext + feldtrennzeichen + items[i];
                        }
                        daten.Add(zeilentext);
                    }
                }
            }
            catch (Exception ex)
            {
                ImportExport.HandleError("Untis-DIF", "Stundentafeln", "", id, ex);
                daten.Clear();
            }
        }

        /// <summary>
        /// Works in three passes. Uncoupled UZVs are appended with new lesson numbers; further
        /// members of a subject grouping are then inserted behind their group's lines with the same
        /// number; last, coupled UZVs are inserted behind the lines of the class they are coupled
        /// to.
        /// </summary>
        public static void ExportUnterrichtsverteilung(Schuljahr sj, string identifier, StringCollection daten, char feldtrennzeichen)
        {
            string hashkey = "";
            string anzeigetext = "";
            string item;
            string[] items, akt2;
            int untnr, i;
            bool teilungmitlehrertausch;
            UZVListe mitkopplung = new UZVListe();
            UZVListe teilung = new UZVListe();
            // Maps each Gruppierung to the lesson number, as text, given to its first uncoupled
            // member.
            SortedList<int, string> gruppierungen = new SortedList<int, string>();

            // untnr is the last lesson number handed out; UZVEintragen raises it before writing a
            // new lesson.
            untnr = 0; teilungmitlehrertausch = true;
            try
            {
                anzeigetext = "Eintragen der ungekoppelten UZVs";
                UZV uzv;
                Lehrer lehrer;
                foreach (UZV akt in (sj.UZVliste.Values))
                {
                    hashkey = akt.Id;
                    // für Teilungen
                    if (akt.Gruppierung != 0)
                    {
                        if (gruppierungen.ContainsKey(akt.Gruppierung))
                        {
                            teilung.Add(akt.Id, akt);
                            if (akt.Kopplung != "")
                            {
                                mitkopplung.Add(akt.Id, akt);
                            }
                        }
                        else
                        {
                            if (akt.Kopplung != "")
                            {
                                mitkopplung.Add(akt.Id, akt);
                            }
                            else
                            {
                                // The number is recorded after UZVEintragen has raised untnr, so
                                // the group maps to the lesson just written; if the UZV has no
                                // planned teacher, the previous number is recorded.
                                UZVEintragen(daten, -1, sj, identifier, akt, ref untnr, feldtrennzeichen);
                                gruppierungen.Add(akt.Gruppierung, untnr.ToString());
                            }
                        }
                    }
                    else
                    {
                        if (akt.Kopplung != "")
                        {
                            mitkopplung.Add(akt.Id, akt);
                        }
                        else
                        {
                            UZVEintragen(daten, -1, sj, identifier, akt, ref untnr, feldtrennzeichen);
                        }
                    }
                }

                // Coupled members of a group were also put into mitkopplung in the first pass and
                // are handled in the third.
                anzeigetext = "Eintragen der Fachgruppierungen";
                // alle Teilungen in die Liste eintragen
                foreach (UZV akt in (teilung.Values))
                {
                    hashkey = akt.Id;
                    if (akt.Kopplung == "")
                    {
                        // Teilungsstunden eintragen (mit allen dazugehörigen Lehrern) und danach weiter mit der nächsten UZV
                        for (int z = 0; z < daten.Count; z++)
                        {
                            items = ImportExport.Split(daten[z], feldtrennzeichen);

                            // Field 0 of an exported lesson line is the unquoted number, so it can
                            // be compared with the stored number text directly.
                            if (items[0] == gruppierungen[akt.Gruppierung])
                            {
                                untnr = Convert.ToInt32(gruppierungen[akt.Gruppierung]);
                                // hinter die letzte Zeile dieser Unterrichtsnummer springen
                                for (i = z; i < daten.Count && (items[0] == daten[i].Substring(0, daten[i].IndexOf(feldtrennzeichen))); i++)
                                {
                                }
                                // A non-negative position makes UZVEintragen insert at i and keep
                                // untnr, so the group member shares the lesson number of its
                                // group.
                                UZVEintragen(daten, i, sj, identifier, akt, ref untnr, feldtrennzeichen);
                                break;
                            }
                        }
                    }
                }

                anzeigetext = "Eintragen der Kopplungen";
                int j;
                foreach (UZV akt in (mitkopplung.Values))
                {
                    hashkey = akt.Id;
                    for (int zeile = 0; zeile < daten.Count; zeile++)
                    {
                        items = ImportExport.Split(daten[zeile], feldtrennzeichen);

                        // Finds the first line of the reference class and subject; the fields are
                        // compared with their quotes because exported lines carry them.
                        if (items[4] == "\"" + akt.Kopplung + "\"" && items[6] == "\"" + akt.Fach + "\"")
                        {
                            untnr = Convert.ToInt32(items[0]);

                            // Ende der Zeilen des gekoppelten Unterrichts suchen
                            for (i = zeile, akt2 = items; i < (daten.Count - 1) && (items[0] == akt2[0] && items[6] == akt2[6]); i++, akt2 = ImportExport.Split(daten[i], feldtrennzeichen))
                            {
                            }
                            if (items[0] == akt2[0] && items[6] == akt2[6]) i++;

                            // The teachers written for the coupled class are those of the
                            // reference UZV, so both classes appear with the same teachers in one
                            // lesson.
                            uzv = sj.UZVliste.GetUZV(akt.Kopplung + akt.Fach);
                            teilungmitlehrertausch = true;
                            // Field 3 is set to 0 in every inserted coupling line.
                            items[3] = "0";

                            items[4] = "\"" + akt.Klasse + "\"";
                            for (j = 0; j < uzv.AnzahlLehrer; j++)
                            {
                                if (uzv.LehrerVerplant(j))
                                {
                                    lehrer = sj.Lehrerliste.GetLehrer(uzv.GetLehrer(j), true);
                                    // The first inserted line keeps field 2 of the reference line;
                                    // every further line gets 0 there.
                                    if (teilungmitlehrertausch == false)
                                    {
                                        items[2] = "0";
                                    }
                                    if (identifier == "schildplan")
                                    {
                                        items[5] = "\"" + lehrer.KuerzelExport + "\"";
                                    }
                                    else
                                    {
                                        items[5] = "\"" + lehrer.Kuerzel + "\"";
                                    }
                                    item = items[0];
                                    for (int k = 1; k < items.Length; k++)
                                    {
                                        item = item + feldtrennzeichen + items[k];
                                    }
                                    // Inserting and then raising i keeps the lines in the order of
                                    // the teacher slots.
                                    daten.Insert(i, item);
                                    teilungmitlehrertausch = false;
                                    i++;
                                }
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ImportExport.HandleError("Untis-DIF", "Informationen zur Unterrichtsverteilung", anzeigetext, hashkey, ex);
                daten.Clear();
            }
        }

        /// <summary>
        /// Writes one lesson line per planned teacher slot of the UZV. With zeile below 0 the lines
        /// are appended under a new lesson number; otherwise they are inserted from position zeile
        /// on under the current untnr.
        /// </summary>
        private static void UZVEintragen(StringCollection daten, int zeile, Schuljahr sj, string identifier, UZV item, ref int untnr, char feldtrennzeichen)
        {
            int i;
            Fach fach;
            float stunden;
            string zeilentext;
            string[] itemtrim;
            bool wulehrer;
            Lehrer lehrer;

            fach = sj.Faecherliste.GetFach(item.Fach, true);
            // wulehrer is true until the first planned teacher has been written; slots without a
            // planned teacher produce no line.
            for (i = 0, stunden = sj.GetUZVStundenzahl(item), wulehrer = true; i < item.AnzahlLehrer; i++)
            {
                if (item.LehrerVerplant(i))
                {
                    lehrer = sj.Lehrerliste.GetLehrer(item.GetLehrer(i), true);
                    // The lesson number is raised once per UZV, so all its teacher lines share one
                    // number.
                    if (wulehrer && zeile < 0)
                    {
                        untnr = untnr + 1;
                    }

                    // EasyTime - UZV in einem temporären string zusammenfügen
                    zeilentext = ImportExport.CreateEmptyLine(feldtrennzeichen, 39);

                    // DIF splitten und im Format wie Untis anlegen
                    itemtrim = ImportExport.Split(zeilentext, feldtrennzeichen);
                    // Field 1 carries the weekly hours. ToString follows the current culture,
                    // which the replace below turns into a dot, so 2,5 is written as 2.5.
                    itemtrim[0] = untnr.ToString();
                    itemtrim[1] = stunden.ToString();
                    // Nachkommastellen mit . statt , wie bei Untis angegeben
                    itemtrim[1] = itemtrim[1].Replace(",", ".");
                    // nur der erste Lehrer erhält die Stunden
                    if (wulehrer)
                    {
                        // Only the first teacher's line carries the hours in field 2; the others
                        // write 0.
                        itemtrim[2] = stunden.ToString();
                        // Nachkommastellen mit . statt , wie bei Untis angegeben
                        itemtrim[2] = itemtrim[2].Replace(",", ".");
                    }
                    else
                    {
                        itemtrim[2] = "0";
                    }
                    itemtrim[3] = stunden.ToString();
                    // Nachkommastellen mit . statt , wie bei Untis angegeben
                    itemtrim[3] = itemtrim[3].Replace(",", ".");
                    itemtrim[4] = "\"" + item.Klasse + "\"";
                    if (identifier == "schildplan")
                    {
                        itemtrim[5] = "\"" + lehrer.KuerzelExport + "\"";
                        itemtrim[6] = "\"" + fach.KuerzelExport + "\"";
                    }
                    else
                    {
                        itemtrim[5] = "\"" + lehrer.Kuerzel + "\"";
                        itemtrim[6] = "\"" + fach.Kuerzel + "\"";
                    }
                    // Field 10 always has two decimals, for example 2.50.
                    itemtrim[10] = stunden.ToString("0.00");
                    // Nachkommastellen mit . statt , wie bei Untis angegeben
                    itemtrim[10] = itemtrim[10].Replace(",", ".");

                    // Stunden in Minuten
                    itemtrim[16] = (48f * stunden).ToString("0.00");
                    itemtrim[16] = itemtrim[16].Replace(",", ".");
                    zeilentext = itemtrim[0];
                    for (int k = 1; k < itemtrim.Length; k++)
                    {
                        zeilentext = zeilentext + feldtrennzeichen + itemtrim[k];
                    }
                    // When inserting, zeile is advanced after each line so that the following
                    // teachers come after the earlier ones.
                    if (zeile < 0)
                    {
                        daten.Add(zeilentext);
                    }
                    else
                    {
                        daten.Insert(zeile, zeilentext);
                        zeile++;
                    }
                    wulehrer = false;
                }
            }
        }
        #endregion
    }

}
