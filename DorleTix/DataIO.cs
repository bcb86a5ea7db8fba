/*
 * Writes a project (a Schule plus every Schuljahr in a SchuljahrListe with its Faecherliste,
 * Lehrerliste, Stundentafelliste, Stundenlistenliste, Klassenliste and UZVliste) as one
 * BinaryFormatter stream, and rebuilds such projects from project and preset files. SaveFileBin
 * copies each live object into a snapshot type (Schule_300, Schuljahr_500, Fach_400 and so on),
 * then writes six header values, the school snapshot and an ArrayList of year snapshots, in that
 * order. LoadFileBin and LoadPresetFileBin read the same six header values, choose a converter by
 * the file version string, and the chosen LoadFileBin_ variant clears the target SchuljahrListe
 * and refills it with live objects built from the snapshots. Every binary read goes through
 * DateiBinder. The static flag bKLassenVerworfen reports whether the most recent conversion left
 * out classes because of the demo limit, and LoadPresetFileXml separately reads key and value
 * pairs from an XML file into a SortedList.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using FennoTec;
using LorreTia;
using SelneLin;

namespace DorleTix
{
	public class DataIO
	{

        /// <summary>
        /// Each LoadFileBin_ converter sets this to false before reading and to true when the demo
        /// limit keeps a class out of a year, so it describes only the most recent load. Because it
        /// is static, every caller and every DataIO instance sees the same value.
        /// </summary>
        public static bool bKLassenVerworfen;

		public DataIO()
		{
            // Constructing an instance clears the shared flag, even though every method of the
            // class is static.
            bKLassenVerworfen = false;
		}

        //--------------------------------------------
        // Export der Datensätze im Binärformat des Programms
        // in die angegebene Projektdatei.   
        // aktuell ist die aktuell im Programm bearbeitete Liste
        //--------------------------------------------
        public static bool SaveFileBin(string filename, Schule schule, SchuljahrListe liste, Schuljahr aktjahr)
        {
            // Predecessors of years and classes are stored by name; an empty name marks a missing
            // predecessor, and the loaders turn an empty pVorgaenger back into null.
            string vorgaeng1, vorgaeng2;
            // The school snapshot is built before the first try block, so an exception here is
            // caught by neither handler in this method.
            Schule_300 sch = new Schule_300(schule.Name,schule.Typ, schule.TypWinLD, schule.IDKultmin,
                                            schule.Bearbeiter, schule.Bundesland, schule.LandName, schule.LandKuerzel);
            // Holds one Schuljahr_500 per year and is written as a plain ArrayList, the same
            // container that LoadFileBin_500 casts back when reading.
            ArrayList schlList= new ArrayList();

            //auszuschreibende Werte werden in eine Liste gepackt. 
            //Die liste wird um Platzhalter für null-Objecte angepasst
            try
            {
                // Each year snapshot goes into schlList before its child lists are filled. If a
                // conversion throws midway, schlList holds the earlier years in full and the
                // current year in part, and the catch below may still write that partial list.
                foreach (Schuljahr schj in liste)
                {
                    if (schj.Vorgaenger != null)
                        vorgaeng1 = schj.Vorgaenger.Name;
                    else
                        vorgaeng1 = "";

                    Schuljahr_500 schjvor = new Schuljahr_500(schj.Name, schj.Beschreibung, schj.IstAktuelles, schj.IstAbgeschlossen, 
                                                        vorgaeng1,schj.Referenz);
                    schlList.Add(schjvor);

                    foreach (Fach fach in schj.Faecherliste)
                    {
                        // Fach_400 is also the subject type that LoadFileBin_400 and
                        // LoadFileBin_500 cast to, so its constructor fields must stay readable by
                        // those converters.
                        Fach_400 facht = new Fach_400(fach.Kuerzel, fach.KuerzelOriginal, 
                            fach.Name,fach.StatistikKuerzel, fach.Referenz, fach.ImpExStrings);
                        schjvor.pFaecherListe.Add(facht);
                    }
                    foreach (Lehrer lehrer in schj.Lehrerliste)
                    {
                        Lehrer_400 lehrert = new Lehrer_400(lehrer.Kuerzel, lehrer.KuerzelOriginal, lehrer.Name,
                            lehrer.StatistikKuerzel, lehrer.Vorname, lehrer.Familienname, lehrer.Anrede, lehrer.Titel, lehrer.Amtsbezeichnung, 
                            lehrer.Geschlecht, lehrer.GebdatNatuerlich, lehrer.Personalnummer, lehrer.StundenGesamt, lehrer.StundenAusgleich, 
                            lehrer.StundenAusgleichErl, lehrer.StundenAbzug1, lehrer.StundenAbzug1Erl, lehrer.StundenAbzug2,
                            lehrer.StundenAbzug2Erl, lehrer.StundenVergeben, 0, lehrer.ImpExStrings);
                        lehrert.pFaecher = lehrer.Faecher;
                        schjvor.pLehrerListe.Add(lehrert);
                    }
                    foreach (Stundentafel stufel in schj.Stundentafelliste)
                    {
                        // The snapshot list keeps the live list's order; the loaders add the
                        // timetables back in that same order.
                        Stundentafel_200 stufelt = new Stundentafel_200(stufel.Name, stufel.ID, 
                            stufel.Beschreibung, stufel.JahrgangsstufeVon, stufel.JahrgangsstufeBis);
                        schjvor.pStundentafelListe.Add(stufelt);
                    }
                    foreach (Stundenliste stl in schj.Stundenlistenliste)
                    {
                        Stundenliste_300 stlt = new Stundenliste_300(stl.ID, stl.Name, stl.Jahrgangsstufe, stl.StundenGesamt, stl.StundenVergeben);
                        foreach (FachStunden stlfach in stl.Fachstunden)
                        {
                            // Each FachStunden entry of an hour list is copied into the
                            // Stundenliste_300 snapshot before that snapshot joins the year, so
                            // the year holds only complete hour lists.
                            FachStunden_300 stlfacht = new FachStunden_300(stlfach.Fachname, stlfach.Stunden, 
                                stlfach.AnzahlLehrer, stlfach.Art);
                            stlt.pFachstunden.Add(stlfacht);
                        }
                        schjvor.pStundenlistenListe.Add(stlt);
                    }
                    foreach (Klasse klasse in schj.Klassenliste)
                    {
                        // References from a class to other objects are stored as strings: the
                        // predecessor by Name and both teachers by Kuerzel, each empty when unset.
                        if (klasse.Vorgaenger != null)
                            vorgaeng2 = klasse.Vorgaenger.Name;
                        else
                            vorgaeng2 = "";
                        string lehr;
                        if (klasse.Lehrer != null)
                            lehr = klasse.Lehrer.Kuerzel;
                        else
                            lehr = "";
                        string kolehr;
                        if (klasse.KoLehrer != null)
                            kolehr = klasse.KoLehrer.Kuerzel;
                        else
                            kolehr = "";
                        Klasse_400 klassel = new Klasse_400(klasse.Name, klasse.StatistikKuerzel, klasse.Beschreibung, lehr, 
                                                kolehr, klasse.JahrgangsBezeichnung, klasse.Jahrgangsstufe,klasse.Stundentafel, 
                                                klasse.Stundenliste, vorgaeng2, 
                                                0, klasse.ImpExStrings);
                        schjvor.pKlassenListe.Add(klassel);
                    }
                    // Only the values of UZVliste are written; the loaders rebuild the key from
                    // each entry's Id.
                    foreach (UZV uzv in schj.UZVliste.Values)
                    {
                        UZV_500 uzvt = new UZV_500(uzv.Klasse, uzv.Fach);
                        // The teacher array is sized to AnzahlLehrer and filled by index. For
                        // AnzahlLehrer 2 it holds GetLehrer(0) and GetLehrer(1), and the count is
                        // stored again in mAnzahlLehrer.
                        uzvt.mLehrer = new string[uzv.AnzahlLehrer];
                        for(int l = 0; l < uzv.AnzahlLehrer; l++)
                            uzvt.mLehrer[l] = uzv.GetLehrer(l);
                        uzvt.mAnzahlLehrer = uzv.AnzahlLehrer;
                        uzvt.mKopplung = uzv.Kopplung;
                        uzvt.mStundenKorrektur = uzv.StundenKorrektur;
                        // A grouping is stored only when Gruppierung is above zero, as its ID plus
                        // the name found under that ID in Fachgruppenliste; otherwise both fields
                        // keep their defaults. LoadFileBin_500 re-adds an entry to
                        // Fachgruppenliste only under the same condition.
                        if (uzv.Gruppierung > 0)
                        {
                            uzvt.mGruppierungID = uzv.Gruppierung;
                            uzvt.mGruppierungName = schj.Fachgruppenliste[uzv.Gruppierung].Name;
                        }
                        schjvor.pUZVListe.Add(uzvt);
                    }
                }
            }
            catch
            {
                // IndexOf finds the first ".lzv", so the test holds when that first occurrence
                // ends the name. For "plan.lzv" (length 8) IndexOf returns 4, which equals 8 - 4,
                // and the name becomes "plan_err_sic.lzv".
                if (filename.IndexOf(".lzv") == filename.Length - 4)
                {
                    // The new name replaces filename for the write step below, so the partial data
                    // goes to the _err_sic file and the file that was asked for is not opened.
                    filename = filename.Remove(filename.Length - 4, 4);
                    filename += "_err_sic.lzv";
                    MessageBox.Show("Beim Speichern der Datei kam es zu einem Fehler. Ihre Daten\nkonnten daher nicht vollständig gesichert werden.\n\n" +
                      "Um Ihre Originaldatei nicht zu beschädigen, wurde der Teil der Daten,\nder gespeichert werden konnte, " +
                      "in die Datei\n" + filename + "\ngeschrieben.\n\nHilfe für das weitere Vorgehen finden Sie in der Dokumentation.",
                      "Fehler beim Speichern der Datei", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
                }
                else
                {
                    // For any other name nothing is written and the method returns false, so
                    // partly converted data is never written there.
                    MessageBox.Show("Beim Speichern der Datei\n" + filename + "\nkam es zu einem Fehler. Ihre Daten\nkönnen daher nicht gesichert werden.",
                        "Fehler beim Speichern einer Datei", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // The write order is a contract with LoadFileBin and LoadPresetFileBin: program
            // version string, file version int, file version string, two date strings and the info
            // string, then the school, then the list of years. A change in order or type here
            // makes the readers' casts fail.
            try
            {

                // A fresh DataInfo supplies the version values of the running program, while the
                // dates and the info text come from the project's own DateiInfo.
                DataInfo dataInfo = new DataInfo();
                FileStream binarydata = new FileStream(filename, System.IO.FileMode.OpenOrCreate);
                BinaryFormatter Formatter = new BinaryFormatter();
                Formatter.Serialize(binarydata, dataInfo.Version_Programm);
                Formatter.Serialize(binarydata, dataInfo.Version_Datei);
                Formatter.Serialize(binarydata, dataInfo.Version_Datei_Str);
                Formatter.Serialize(binarydata, liste.DateiInfo.Datum_Erstellung);
                Formatter.Serialize(binarydata, liste.DateiInfo.Datum_Aenderung);
                Formatter.Serialize(binarydata, liste.DateiInfo.Info);
                Formatter.Serialize(binarydata, sch);
                Formatter.Serialize(binarydata, schlList);
                binarydata.Close();
                // The project takes on the new version values only after every Serialize call and
                // Close have succeeded; on an exception the catch returns false before these lines
                // run.
                liste.DateiInfo.Version_Programm = dataInfo.Version_Programm;
                liste.DateiInfo.Version_Datei = dataInfo.Version_Datei;
                liste.DateiInfo.Version_Datei_Str = dataInfo.Version_Datei_Str;
            }
            catch (Exception ea)
            {
                string infotext = "Die Datei\n" + filename + "\nkann nicht gespeichert werden. Dies kann folgende Ursachen haben:\n" +
                    ".- Die Datei ist schreibgeschützt.\n" +
                    "- Sie haben für das Verzeichnis, in dem Sie die Datei speichern möchten, keine Schreibrechte.\n\n" +
                    "Versuchen Sie, die Datei unter einem andeen Namen und/oder in einem anderen Verzeichnis zu speichern.";
                string logtext = "Eine ausführliche Fehlermeldung finden Sie auch in der Logdatei\n" +
                    UZV_Environment.GetLogPath() + "EasyTime.log\n" + 
                    "Sollte der Fehler trotz ausreichender Schreibrechte wiederholt auftreten, senden Sie diese Datei mit einer entsprechenden Fehlermeldung bitte an den EasyTime-Support.";
                // The dialog carries the exception, and the method returns false so that the
                // caller knows the file was not written.
                Messages.ShowAndLogMsg("EasyTime Unterrichtsverteilung Fehlermeldung", infotext, logtext, ea, 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // true is also returned after a partial save to an _err_sic file, because that path
            // leaves the first catch without returning.
            return true;
        }

		//--------------------------------------------
		// Import-Methode für das Binärformat des Programms. 
        // Es wird geprüft, welche Versionsnummer die Datein hat, ob die Daten gelesen werden können.
        // A refused or unreadable file (wrong or too new format, read error) gives null, so the caller keeps its project.
		//--------------------------------------------
        public static SchuljahrListe LoadFileBin(String filename, Schule schule, SchuljahrListe liste)
        {
            FileStream datei;
            try{ 
                // When the file cannot be opened, the catch shows the error and returns the
                // passed-in liste unchanged rather than null. Of all the failure paths, this is
                // the only one with a non-null result.
                datei = new FileStream(filename, FileMode.Open, FileAccess.Read);
            }
            catch(Exception exc)
            {
                string txt = "Beim Öffnen der Datei '" + filename + "' ist ein unerwarteter Fehler aufgetreten.\n" +
                    "Die Daten der Datei konnten nicht gelesen werden.";
                string logtext = "Sie finden diese Fehlermeldung mit genaueren Angaben zum Fehler auch in der Logdatei\n" +
                UZV_Environment.GetLogPath() + "EasyTime.log\n" + 
                "Bitte senden Sie die Logdatei mit der Fehlermeldung, sowie die nicht zu öffnende Projektdatei an den EasyTime-Support.";
                string logInfo = "Dateiinformationen:\nFehler trat auf beim Lesen des DataStreams. Keine Dateiinformationen verfügbar.\n" +
                "Fehlermeldung:\n" + exc.ToString();
                Messages.ShowAndLogMsg(UZV_Environment.GetErrorMsgCaption(3), 
                    txt, logtext, logInfo, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return liste;
            }

            BinaryFormatter bf = new BinaryFormatter();
            // The binder is set before the first Deserialize, so the header values also pass
            // through DateiBinder.
            bf.Binder = new DateiBinder();

            //dataInfo als erstes einlesen
            DataInfo dataInfo = new DataInfo();
          
            // The read order mirrors SaveFileBin. A stream not written that way, or a value of
            // another type, throws here or fails a cast, and the catch closes the file and returns
            // null before schule or liste are touched.
            try
            {    
                dataInfo.Version_Programm   = (string)bf.Deserialize(datei);
                dataInfo.Version_Datei      = (int)bf.Deserialize(datei);
                dataInfo.Version_Datei_Str  = (string)bf.Deserialize(datei);
                dataInfo.Datum_Erstellung   = (string)bf.Deserialize(datei);
                dataInfo.Datum_Aenderung    = (string)bf.Deserialize(datei);
                dataInfo.Info               = (string)bf.Deserialize(datei);
            }
            catch
            {
                datei.Close();
                MessageBox.Show("Diese Datei kann von diesem Programm nicht gelesen werden. Prüfen Sie bitte, ob es sich tatsächlich um eine Datei für EasyTime Unterrichtsverteilung handelt.",
                    "Fehlerhaftes oder falsches Datenformat", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            //tatsächliches Einlesen der Daten
            try
            {
                // The format is chosen by the string Version_Datei_Str, not the int Version_Datei.
                // Versions 2.00 and 2.01 carry a Schule_200, which has no TypWinLD or IDKultmin,
                // so those two fields of schule keep whatever they held before.
                if (dataInfo.Version_Datei_Str == "2.00")
                {
                    Schule_200 sch = new Schule_200();
                    sch = (Schule_200)bf.Deserialize(datei);
                    schule.Name = sch.pName;
                    schule.Typ = sch.pTyp;
                    schule.Bearbeiter = sch.pBearbeiterName;
                    schule.Bundesland = sch.pBLand;
                    schule.LandName = sch.pLandName;
                    schule.LandKuerzel = sch.pLandKuerzel;

                    liste = LoadFileBin_200(bf, datei, liste);
                    // DateiInfo is replaced by the header just read, so the project keeps the
                    // file's own version strings and dates until the next save.
                    liste.DateiInfo = dataInfo;
                }
                else if (dataInfo.Version_Datei_Str == "2.01")
                {
                    Schule_200 sch = new Schule_200();
                    sch = (Schule_200)bf.Deserialize(datei);
                    schule.Name = sch.pName;
                    schule.Typ = sch.pTyp;
                    schule.Bearbeiter = sch.pBearbeiterName;
                    schule.Bundesland = sch.pBLand;
                    schule.LandName = sch.pLandName;
                    schule.LandKuerzel = sch.pLandKuerzel;

                    liste = LoadFileBin_201(bf, datei, liste);
                    liste.DateiInfo = dataInfo;
                }
                else if (dataInfo.Version_Datei_Str == "3.00")
                {
                    // From 3.00 on, the school is read with DeserializeSchule_300, which also sets
                    // TypWinLD and IDKultmin; the stream then stands at the list of years.
                    DeserializeSchule_300(bf, datei, schule);
                    liste = LoadFileBin_300(bf, datei, liste);
                    liste.DateiInfo = dataInfo;
                }
                else if (dataInfo.Version_Datei_Str == "3.01")
                {
                    DeserializeSchule_300(bf, datei, schule);
                    liste = LoadFileBin_301(bf, datei, liste);
                    liste.DateiInfo = dataInfo;
                }
                else if (dataInfo.Version_Datei_Str == "4.00")
                {
                    DeserializeSchule_300(bf, datei, schule);
                    liste = LoadFileBin_400(bf, datei, liste);
                    liste.DateiInfo = dataInfo;
                }
                else if (dataInfo.Version_Datei_Str == "5.00")
                {
                    DeserializeSchule_300(bf, datei, schule);
                    liste = LoadFileBin_500(bf, datei, liste);
                    liste.DateiInfo = dataInfo;
                }
                else
                {
                    // The version is not one of the six known strings. Only the header has been
                    // read, so schule and liste are unchanged when null is returned.
                    datei.Close();
                    MessageBox.Show("Sie versuchen eine Datei zu lesen, die mit einem Programm\n" +
                        "der Version " + dataInfo.Version_Programm + " gespeichert wurde.\n\n" +
                        "Dieses Dateiformat kann mit Ihrer Programmversion nicht gelesen werden.",
                        "Zu neues Datenformat",	MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            catch(Exception exc)
            {
                // By this point schule may already hold values from the file, and liste may have
                // been cleared and partly refilled by a LoadFileBin_ converter; the method still
                // returns null.
                string txt = "Beim Lesen der Datei '" + filename + "' ist ein unerwarteter Fehler aufgetreten.\n" +
                    "Die Daten der Datei konnten nicht gelesen werden.";
                string logtext = "Sie finden diese Fehlermeldung mit genaueren Angaben zum Fehler auch in der Logdatei\n" +
                    UZV_Environment.GetLogPath() + "EasyTime.log\n" + 
                    "Bitte senden Sie die Logdatei mit der Fehlermeldung, sowie die nicht zu öffnende Projektdatei an den EasyTime-Support.";
                // The header was read successfully to get here, so its versions and dates can go
                // into the log text.
                string logInfo = "Dateiinformationen:\nProgrammversion " + dataInfo.Version_Programm + ", " +
                    "Dateiversion " + dataInfo.Version_Datei_Str + ",\n" +
                    "Erstellungsdatum " + dataInfo.Datum_Erstellung + ", " +
                    "Änderungsdatum " + dataInfo.Datum_Aenderung + "\n" +
                    "Fehlermeldung:\n" + exc.ToString();
                Messages.ShowAndLogMsg(UZV_Environment.GetErrorMsgCaption(3), 
                    txt, logtext, logInfo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            return liste;
        }

        /// <summary>
        /// Reads the next object as a Schule_300 and copies all eight of its fields onto the given
        /// schule in place; an object of another type throws InvalidCastException. LoadFileBin uses
        /// it for every version from 3.00 on.
        /// </summary>
        private static void DeserializeSchule_300(BinaryFormatter binform, FileStream datei, Schule schule)
        {
            Schule_300 schuleA = new Schule_300();
            schuleA = (Schule_300)binform.Deserialize(datei);
            schule.Name = schuleA.pName;
            schule.Typ = schuleA.pTyp;
            schule.TypWinLD = schuleA.pTypWinLD;
            schule.IDKultmin = schuleA.pIDKultmin;
            schule.Bearbeiter = schuleA.pBearbeiterName;
            schule.Bundesland = schuleA.pBLand;
            schule.LandName = schuleA.pLandName;
            schule.LandKuerzel = schuleA.pLandKuerzel;
        }

        /// <summary>
        /// Reads the last object of the stream, closes the file, then clears liste and rebuilds it
        /// year by year. The LoadFileBin_ variants differ only in the snapshot and container types
        /// they cast to and, for 5.00, in restoring Fachgruppenliste, so a change to one usually
        /// belongs in the others.
        /// </summary>
        private static SchuljahrListe LoadFileBin_200(BinaryFormatter binform, FileStream datei, SchuljahrListe liste)
        {
            SchuljahrListe_200 schjL = new SchuljahrListe_200();

            // The flag is reset before reading, so a load that fails later leaves it false.
            bKLassenVerworfen = false;
            schjL = (SchuljahrListe_200)binform.Deserialize(datei);
            // The list of years is the last object in the stream, so the file is closed as soon as
            // it has been read, and the conversion below works only on memory.
            datei.Close();
            // liste is emptied in place, so the caller's object is reused rather than replaced;
            // what it held is gone even if a conversion below throws.
            liste.Clear();

            foreach (Schuljahr_200 schj in schjL)
            {
                Schuljahr schjn = new Schuljahr(schj.pName);
                schjn.Beschreibung = schj.pBeschreibung;
                schjn.IstAbgeschlossen = schj.pAbgeschlossen;
                schjn.IstAktuelles = schj.pAktuell;
                schjn.Referenz = schj.pReferenz;
                // liste was cleared above and receives each year only after this lookup, so a
                // predecessor is found only among years that come earlier in the file.
                if (schj.pVorgaenger == "")
                    schjn.Vorgaenger = null;
                else
                    schjn.Vorgaenger = liste.GetSchuljahr(schj.pVorgaenger, true);
                liste.Add(schjn,false);

                foreach (Fach_200 fachL in schj.pFaecherListe)
                {
                    schjn.Faecherliste.Add(fachL.FachFromCopy());
                }
                foreach (Lehrer_200 lehrerL in schj.pLehrerListe)
                {
                    schjn.Lehrerliste.Add(lehrerL.LehrerFromCopy());
                }
                foreach (Stundentafel_200 stufelL in schj.pStundentafelListe)
                {
                    schjn.Stundentafelliste.Add(stufelL.TafelFromCopy());
                }
                foreach (Stundenliste_200 stL in schj.pStundenlistenListe)
                {
                    schjn.Stundenlistenliste.Add(stL.ListeFromCopy());
                }
                foreach (Klasse_200 klasL in schj.pKlassenListe)
                {
                    // By this point schjn already holds the subjects, teachers, timetables and
                    // hour lists read above. KlasseFromCopy receives that year, so moving this
                    // loop earlier would change what the year contains when it runs.
                    Klasse kl = klasL.KlasseFromCopy(schjn);
                    // The limit applies per year, because each schjn starts with an empty
                    // Klassenliste. With Demo on and MaxKlassen 5, a year with 7 classes keeps the
                    // first five, leaves out the sixth and seventh, and sets the flag.
                    if (!UZV_Environment.Demo || (schjn.Klassenliste.Count < UZV_Environment.MaxKlassen))
                        schjn.Klassenliste.Add(kl);
                    else
                        bKLassenVerworfen = true;
                }
                foreach (UZV_200 uzvL in schj.pUZVListe)
                {
                    UZV uzv = uzvL.UZVFromCopy();
                    // Entries are keyed by the Id of the rebuilt UZV, the same key the loaded
                    // project uses from then on.
                    schjn.UZVliste.Add(uzv.Id,uzv);
                }
            }
            return liste;
        }

        /// <summary>
        /// Same as LoadFileBin_200, except that teachers are read as Lehrer_201.
        /// </summary>
        private static SchuljahrListe LoadFileBin_201(BinaryFormatter binform, FileStream datei, SchuljahrListe liste)
        {
            SchuljahrListe_201 schjL = new SchuljahrListe_201();

            bKLassenVerworfen = false;
            schjL = (SchuljahrListe_201)binform.Deserialize(datei);
            datei.Close();
            liste.Clear();

            foreach (Schuljahr_201 schj in schjL)
            {
                Schuljahr schjn = new Schuljahr(schj.pName);
                schjn.Beschreibung = schj.pBeschreibung;
                schjn.IstAbgeschlossen = schj.pAbgeschlossen;
                schjn.IstAktuelles = schj.pAktuell;
                schjn.Referenz = schj.pReferenz;
                if (schj.pVorgaenger == "")
                    schjn.Vorgaenger = null;
                else
                    schjn.Vorgaenger = liste.GetSchuljahr(schj.pVorgaenger, true);
                liste.Add(schjn,false);

                foreach (Fach_200 fachL in schj.pFaecherListe)
                {
                    schjn.Faecherliste.Add(fachL.FachFromCopy());
                }
                foreach (Lehrer_201 lehrerL in schj.pLehrerListe)
                {
                    schjn.Lehrerliste.Add(lehrerL.LehrerFromCopy());
                }
                foreach (Stundentafel_200 stufelL in schj.pStundentafelListe)
                {
                    schjn.Stundentafelliste.Add(stufelL.TafelFromCopy());
                }
                foreach (Stundenliste_200 stL in schj.pStundenlistenListe)
                {
                    schjn.Stundenlistenliste.Add(stL.ListeFromCopy());
                }
                foreach (Klasse_200 klasL in schj.pKlassenListe)
                {
                    Klasse kl = klasL.KlasseFromCopy(schjn);
                    if (!UZV_Environment.Demo || (schjn.Klassenliste.Count < UZV_Environment.MaxKlassen))
                        schjn.Klassenliste.Add(kl);
                    else
                        bKLassenVerworfen = true;
                }
                foreach (UZV_200 uzvL in schj.pUZVListe)
                {
                    UZV uzv = uzvL.UZVFromCopy();
                    schjn.UZVliste.Add(uzv.Id, uzv);
                }
            }
            return liste;
        }

        /// <summary>
        /// Teachers are read as Lehrer_300, hour lists as Stundenliste_300 and UZV entries as
        /// UZV_300; subjects, timetables and classes keep their _200 types.
        /// </summary>
        private static SchuljahrListe LoadFileBin_300(BinaryFormatter binform, FileStream datei, SchuljahrListe liste)
        {
            SchuljahrListe_300 schjL = new SchuljahrListe_300();

            bKLassenVerworfen = false;
            schjL = (SchuljahrListe_300)binform.Deserialize(datei);
            datei.Close();
            liste.Clear();

            foreach (Schuljahr_300 schj in schjL)
            {
                Schuljahr schjn = new Schuljahr(schj.pName);
                schjn.Beschreibung = schj.pBeschreibung;
                schjn.IstAbgeschlossen = schj.pAbgeschlossen;
                schjn.IstAktuelles = schj.pAktuell;
                schjn.Referenz = schj.pReferenz;
                if (schj.pVorgaenger == "")
                    schjn.Vorgaenger = null;
                else
                    schjn.Vorgaenger = liste.GetSchuljahr(schj.pVorgaenger, true);
                liste.Add(schjn,false);

                foreach (Fach_200 fachL in schj.pFaecherListe)
                {
                    schjn.Faecherliste.Add(fachL.FachFromCopy());
                }
                foreach (Lehrer_300 lehrerL in schj.pLehrerListe)
                {
                    schjn.Lehrerliste.Add(lehrerL.LehrerFromCopy());
                }
                foreach (Stundentafel_200 stufelL in schj.pStundentafelListe)
                {
                    schjn.Stundentafelliste.Add(stufelL.TafelFromCopy());
                }
                foreach (Stundenliste_300 stL in schj.pStundenlistenListe)
                {
                    schjn.Stundenlistenliste.Add(stL.ListeFromCopy());
                }
                foreach (Klasse_200 klasL in schj.pKlassenListe)
                {
                    Klasse kl = klasL.KlasseFromCopy(schjn);
                    if (!UZV_Environment.Demo || (schjn.Klassenliste.Count < UZV_Environment.MaxKlassen))
                        schjn.Klassenliste.Add(kl);
                    else
                        bKLassenVerworfen = true;
                }
                foreach (UZV_300 uzvL in schj.pUZVListe)
                {
                    UZV uzv = uzvL.UZVFromCopy();
                    schjn.UZVliste.Add(uzv.Id, uzv);
                }
            }
            return liste;
        }

        /// <summary>
        /// Same as LoadFileBin_300, except that teachers are read as Lehrer_301.
        /// </summary>
        private static SchuljahrListe LoadFileBin_301(BinaryFormatter binform, FileStream datei, SchuljahrListe liste)
        {
            SchuljahrListe_301 schjL = new SchuljahrListe_301();

            bKLassenVerworfen = false;
            schjL = (SchuljahrListe_301)binform.Deserialize(datei);
            datei.Close();
            liste.Clear();

            foreach (Schuljahr_301 schj in schjL)
            {
                Schuljahr schjn = new Schuljahr(schj.pName);
                schjn.Beschreibung = schj.pBeschreibung;
                schjn.IstAbgeschlossen = schj.pAbgeschlossen;
                schjn.IstAktuelles = schj.pAktuell;
                schjn.Referenz = schj.pReferenz;
                if (schj.pVorgaenger == "")
                    schjn.Vorgaenger = null;
                else
                    schjn.Vorgaenger = liste.GetSchuljahr(schj.pVorgaenger, true);
                liste.Add(schjn,false);

                foreach (Fach_200 fachL in schj.pFaecherListe)
                {
                    schjn.Faecherliste.Add(fachL.FachFromCopy());
                }
                foreach (Lehrer_301 lehrerL in schj.pLehrerListe)
                {
                    schjn.Lehrerliste.Add(lehrerL.LehrerFromCopy());
                }
                foreach (Stundentafel_200 stufelL in schj.pStundentafelListe)
                {
                    schjn.Stundentafelliste.Add(stufelL.TafelFromCopy());
                }
                foreach (Stundenliste_300 stL in schj.pStundenlistenListe)
                {
                    schjn.Stundenlistenliste.Add(stL.ListeFromCopy());
                }
                foreach (Klasse_200 klasL in schj.pKlassenListe)
                {
                    Klasse kl = klasL.KlasseFromCopy(schjn);
                    if (!UZV_Environment.Demo || (schjn.Klassenliste.Count < UZV_Environment.MaxKlassen))
                        schjn.Klassenliste.Add(kl);
                    else
                        bKLassenVerworfen = true;
                }
                foreach (UZV_300 uzvL in schj.pUZVListe)
                {
                    UZV uzv = uzvL.UZVFromCopy();
                    schjn.UZVliste.Add(uzv.Id, uzv);
                }
            }
            return liste;
        }

        /// <summary>
        /// Subjects, teachers and classes are read as _400 types. LoadPresetFileBin also calls this
        /// for 4.00 presets, passing a new, empty SchuljahrListe.
        /// </summary>
        private static SchuljahrListe LoadFileBin_400(BinaryFormatter binform, FileStream datei, SchuljahrListe liste)
        {
            SchuljahrListe_400 schjL = new SchuljahrListe_400();

            bKLassenVerworfen = false;
            schjL = (SchuljahrListe_400)binform.Deserialize(datei);
            datei.Close();
            liste.Clear();

            foreach (Schuljahr_400 schj in schjL)
            {
                Schuljahr schjn = new Schuljahr(schj.pName);
                schjn.Beschreibung = schj.pBeschreibung;
                schjn.IstAbgeschlossen = schj.pAbgeschlossen;
                schjn.IstAktuelles = schj.pAktuell;
                schjn.Referenz = schj.pReferenz;
                if (schj.pVorgaenger == "")
                    schjn.Vorgaenger = null;
                else
                    schjn.Vorgaenger = liste.GetSchuljahr(schj.pVorgaenger, true);
                liste.Add(schjn, false);

                foreach (Fach_400 fachL in schj.pFaecherListe)
                {
                    schjn.Faecherliste.Add(fachL.FachFromCopy());
                }
                foreach (Lehrer_400 lehrerL in schj.pLehrerListe)
                {
                    schjn.Lehrerliste.Add(lehrerL.LehrerFromCopy());
                }
                foreach (Stundentafel_200 stufelL in schj.pStundentafelListe)
                {
                    schjn.Stundentafelliste.Add(stufelL.TafelFromCopy());
                }
                foreach (Stundenliste_300 stL in schj.pStundenlistenListe)
                {
                    schjn.Stundenlistenliste.Add(stL.ListeFromCopy());
                }
                foreach (Klasse_400 klasL in schj.pKlassenListe)
                {
                    Klasse kl = klasL.KlasseFromCopy(schjn);
                    if (!UZV_Environment.Demo || (schjn.Klassenliste.Count < UZV_Environment.MaxKlassen))
                        schjn.Klassenliste.Add(kl);
                    else
                        bKLassenVerworfen = true;
                }
                foreach (UZV_300 uzvL in schj.pUZVListe)
                {
                    UZV uzv = uzvL.UZVFromCopy();
                    schjn.UZVliste.Add(uzv.Id, uzv);
                }
            }
            return liste;
        }


        /// <summary>
        /// Reads the shape SaveFileBin writes: a plain ArrayList of Schuljahr_500.
        /// </summary>
        private static SchuljahrListe LoadFileBin_500(BinaryFormatter binform, FileStream datei, SchuljahrListe liste)
        {
            ArrayList schjL = new ArrayList();

            bKLassenVerworfen = false;
            schjL = (ArrayList)binform.Deserialize(datei);
            datei.Close();
            datei = null;
            liste.Clear();

            // The foreach casts each element to Schuljahr_500, so an element of any other type
            // throws InvalidCastException, which reaches the caller.
            foreach (Schuljahr_500 schj in schjL)
            {
                Schuljahr schjn = new Schuljahr(schj.pName);
                schjn.Beschreibung = schj.pBeschreibung;
                schjn.IstAbgeschlossen = schj.pAbgeschlossen;
                schjn.IstAktuelles = schj.pAktuell;
                schjn.Referenz = schj.pReferenz;
                if (schj.pVorgaenger == "")
                    schjn.Vorgaenger = null;
                else
                    schjn.Vorgaenger = liste.GetSchuljahr(schj.pVorgaenger, true);
                liste.Add(schjn, false);

                foreach (Fach_400 fachL in schj.pFaecherListe)
                {
                    schjn.Faecherliste.Add(fachL.FachFromCopy());
                }
                foreach (Lehrer_400 lehrerL in schj.pLehrerListe)
                {
                    schjn.Lehrerliste.Add(lehrerL.LehrerFromCopy());
                }
                foreach (Stundentafel_200 stufelL in schj.pStundentafelListe)
                {
                    schjn.Stundentafelliste.Add(stufelL.TafelFromCopy());
                }
                foreach (Stundenliste_300 stL in schj.pStundenlistenListe)
                {
                    schjn.Stundenlistenliste.Add(stL.ListeFromCopy());
                }
                foreach (Klasse_400 klasL in schj.pKlassenListe)
                {
                    Klasse kl = klasL.KlasseFromCopy(schjn);
                    if (!UZV_Environment.Demo || (schjn.Klassenliste.Count < UZV_Environment.MaxKlassen))
                        schjn.Klassenliste.Add(kl);
                    else
                        bKLassenVerworfen = true;
                }
                foreach (UZV_500 uzvL in schj.pUZVListe)
                {
                    UZV uzv = uzvL.UZVFromCopy();
                    schjn.UZVliste.Add(uzv.Id, uzv);
                    // Mirrors the save side: only entries whose Gruppierung is above zero are
                    // added to Fachgruppenliste again, together with the group name stored in
                    // mGruppierungName.
                    if (uzv.Gruppierung > 0)
                        schjn.Fachgruppenliste.Add(uzv, uzvL.mGruppierungName);
                }
            }
            return liste;
        }


        //--------------------------------------------
		// Methoden für das Lesen der Vorlagen
		//--------------------------------------------
        public static Vorlage LoadPresetFileBin(string filename, List<StartErrorInformation> errorInformation)
        {
            // Errors are not shown in a dialog. Each one appends a StartErrorInformation with
            // Level 3 to the caller's list, and the method returns null; only 4.00 and 5.00
            // presets produce a Vorlage.
            FileStream datei;

            try
            {
                //zunächst die Versionsnummer auslesen
                datei = new FileStream(filename, FileMode.Open, FileAccess.Read);
            }
            catch (Exception exc)
            {
                StartErrorInformation errorinformation = new StartErrorInformation();
                errorinformation.Message = "Beim Laden der Vorlage\n" + filename + "\nkam es zu einem Fehler.\n" +
                    "Die Vorlage konnte nicht geladen werden.";
                // The exception's type, message and stack trace are kept as text, so the caller
                // can report them later without holding on to the exception.
                errorinformation.ExceptionString = exc.GetType().ToString() + "\n" + exc.Message + "\n" + exc.StackTrace;
                errorinformation.Level = 3;
                errorInformation.Add(errorinformation);
                return null;
            }

            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new DateiBinder();

            //dataInfo als erstes einlesen
            DataInfo dataInfo = new DataInfo();
            // The header is read in the same order SaveFileBin writes it; a failure here is
            // recorded as an invalid preset file.
            try
            {
                dataInfo.Version_Programm   = (string)bf.Deserialize(datei);
                dataInfo.Version_Datei      = (int)bf.Deserialize(datei);
                dataInfo.Version_Datei_Str  = (string)bf.Deserialize(datei);
                dataInfo.Datum_Erstellung   = (string)bf.Deserialize(datei);
                dataInfo.Datum_Aenderung    = (string)bf.Deserialize(datei);
                dataInfo.Info               = (string)bf.Deserialize(datei);
            }
            catch (Exception exc)
            {
                StartErrorInformation errorinformation = new StartErrorInformation();
                errorinformation.Message = "Die Datei " + filename + " kann von diesem Programm nicht gelesen werden.\n" +
                    "Sie ist keine gültige EasyTime-Vorlagedatei.";
                errorinformation.ExceptionString = exc.GetType().ToString() + "\n" + exc.Message + "\n" + exc.StackTrace;
                errorinformation.Level = 3;
                errorInformation.Add(errorinformation);
                return null;
            }

            Vorlage v;
            Schule schule = new Schule();
            // The 4.00 branch copies six school fields by hand, so TypWinLD and IDKultmin stay as
            // new Schule() left them, unlike the 5.00 branch, which uses DeserializeSchule_300.
            // Exceptions from the reads in either branch are not caught in this method.
            if (dataInfo.Version_Datei_Str == "4.00")
            {
                Schule_300 schuleA = new Schule_300();
                schuleA = (Schule_300)bf.Deserialize(datei);
                schule.Name = schuleA.pName;
                schule.Typ = schuleA.pTyp;
                schule.Bearbeiter = schuleA.pBearbeiterName;
                schule.Bundesland = schuleA.pBLand;
                schule.LandName = schuleA.pLandName;
                schule.LandKuerzel = schuleA.pLandKuerzel;

                // A new SchuljahrListe is passed in, so the converter's Clear and refill affect
                // only the preset and not any project the caller holds.
                SchuljahrListe ss = new SchuljahrListe();
                ss = LoadFileBin_400(bf, datei, ss);

                v = new Vorlage(schule, ss);

            }
            else if (dataInfo.Version_Datei_Str == "5.00")
            {
                DeserializeSchule_300(bf, datei, schule);
                SchuljahrListe schl = new SchuljahrListe();
                schl = LoadFileBin_500(bf, datei, schl);
                v = new Vorlage(schule, schl);
            }
            else
            {
                // An unknown version adds no ExceptionString, because no exception occurred, and v
                // becomes null.
                StartErrorInformation errorinformation = new StartErrorInformation();
                errorinformation.Message = "Die Datei " + filename + " kann von dieser Programmversion nicht gelesen werden. Sie wurde mit " + 
                    "EasyTime Unterrichtsverteilung Version " + dataInfo.Version_Programm + " erstellt.";
                errorinformation.Level = 3;
                errorInformation.Add(errorinformation);
                v = null;
            }
            return v;
        }

        //lesen einer XML-Datei zum Erstellen eines Schultyps
        //-als Parameter kann das Bundesland übergeben werden, wird dieses angegeben,
        //so wird nur die bundeslandspezifische Datei ausgewertet.
        public static SortedList LoadPresetFileXml(string filename, string bundesland)
		{
			// Maps key to content. Any bundesland other than exactly "Bayern" (compared
			// case-sensitively) matches no case, and the list comes back empty.
			SortedList newlist	= new SortedList();
			string inhalt;

            //Beispieldatei einlesen
            XmlTextReader xmlreader = new XmlTextReader(filename);
			// With Significant, whitespace between elements that carries no meaning is not
			// returned as a node, so the Read calls below step from element to element.
			xmlreader.WhitespaceHandling = WhitespaceHandling.Significant;
            // Without a resolver, external DTDs and entities referenced by the file are not
            // fetched.
            xmlreader.XmlResolver = null;

            //hier nur lesen, wenn es sich um die bundeslandspezifische Datei handelt
            switch (bundesland)
            { 
                case "Bayern" :
                    //die erste kurze Datei hat als Tag "Schultypen"
                    while (xmlreader.Read())
                    {
                        // The outer loop visits every node of the file, and only a node whose
                        // local name is Schultypen starts collecting entries.
                        switch (xmlreader.LocalName)
                        {
                            case "Schultypen":
                                xmlreader.Read();
                                // Collecting continues until the reader stands on a node named
                                // Schultypen again, normally the closing tag of the block opened
                                // above.
                                while (xmlreader.Name != "Schultypen")
                                {
                                    xmlreader.Read();
                                    // ReadInnerXml returns the markup inside the current element
                                    // and moves past its end. Two calls in a row therefore consume
                                    // two consecutive elements: the first gives the value and the
                                    // second the key.
                                    inhalt = xmlreader.ReadInnerXml();
                                    string key = xmlreader.ReadInnerXml();
                                    // SortedList keeps entries ordered by key and throws
                                    // ArgumentException on a duplicate key, which leaves this
                                    // method.
                                    newlist.Add(key, inhalt);
                                    xmlreader.Read();
                                }
                                break;
                        }
                    }
                    xmlreader.Close();
                    break;
            }
            return newlist;
        }

        //--------------------------------------------
        // Lässt beim Lesen der Projekt- und Vorlagedateien nur die Typen des Datenmodells
        // (DorleTix, SelneLin) und die einfachen Typen und Listen zu, aus denen sie bestehen;
        // jeder andere Typ bricht das Lesen ab.
        //--------------------------------------------
        private class DateiBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Decides for each type name found in the stream. Types from the assemblies named
            /// DorleTix or SelneLin get null, which lets BinaryFormatter resolve them itself. From
            /// mscorlib only primitive types, ArrayList and Hashtable are resolved here, and any
            /// other type throws SerializationException, which ends the Deserialize call.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // AssemblyName reduces a full assembly name with version, culture and key token to
                // its simple name, so the comparisons below ignore everything after the first
                // comma.
                string assembly = new System.Reflection.AssemblyName(assemblyName).Name;
                if (assembly == "DorleTix" || assembly == "SelneLin")
                    return null;
                // typeof(object).Assembly is the core library, so GetType returns null for any
                // name not defined there.
                Type typ = typeof(object).Assembly.GetType(typeName);
                // IsPrimitive covers the built-in integer and floating-point types, bool and char,
                // but not types such as decimal or DateTime, so those fall through to the
                // exception.
                if (assembly == "mscorlib" && typ != null && (typ.IsPrimitive || typ == typeof(ArrayList) || typ == typeof(Hashtable)))
                    return typ;
                throw new System.Runtime.Serialization.SerializationException("Der Typ " + typeName + " gehört nicht in eine Projektdatei.");
            }
        }
    }
}
