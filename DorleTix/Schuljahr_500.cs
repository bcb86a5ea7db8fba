using System;
using System.Collections;

namespace DorleTix
{
    /// <summary>
    ///  Datenstruktur eines Schuljahres im Dateiformat 5.00 (SaveFileBin schreibt eine ArrayList davon);
    ///  wie Schuljahr_400, die UZVs sind UZV_500.
    ///  Namen und Typen der Felder dürfen sich nicht ändern, sonst lassen sich gespeicherte Dateien nicht mehr lesen.
    /// </summary>
    [Serializable()]
    public class Schuljahr_500
    {
        public string pName;
        public string pBeschreibung;
        public bool pAktuell;
        public bool pAbgeschlossen;
        public string pVorgaenger;
        public int pReferenz;

        //Datenkatalog gibt eine Unterteilung der Arten von Daten vor

        public FaecherListe_400 pFaecherListe;
        public LehrerListe_400 pLehrerListe;
        public StundentafelListe_200 pStundentafelListe;
        public StundenlistenListe_300 pStundenlistenListe;

        public KlassenListe_400 pKlassenListe;
        public ArrayList pUZVListe;


        /// <summary>
        /// Alle Listen werden leer angelegt.
        /// </summary>
        public Schuljahr_500()
        {
            pFaecherListe = new FaecherListe_400();
            pLehrerListe = new LehrerListe_400();
            pStundentafelListe = new StundentafelListe_200();
            pStundenlistenListe = new StundenlistenListe_300();

            pKlassenListe = new KlassenListe_400();
            pUZVListe = new ArrayList();
        }

        public Schuljahr_500(string name, string beschreibung, bool aktuell, bool abgeschlossen, string vorgaenger, int referenz)
            : this()
        {
            pName = name;
            pBeschreibung = beschreibung;
            pAktuell = aktuell;
            pAbgeschlossen = abgeschlossen;
            pVorgaenger = vorgaenger;
            pReferenz = referenz;
        }
    }
}
