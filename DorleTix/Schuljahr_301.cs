/*
 * Holds one Schuljahr and differs from Schuljahr_300 only in pLehrerListe, which is a
 * LehrerListe_301. The other five lists and all scalar fields match. The parameterless constructor
 * fills all six lists with empty instances, and the full constructor chains to it first, then
 * stores its six arguments unchecked.
 */
using System;

namespace DorleTix
{
    /// <summary>
    /// Marks the class below for runtime serialization, so each list type it references must also
    /// be serializable.
    /// </summary>
    [Serializable()]

    /// <summary>
    ///  Datenstruktur,die das aktuelle Schuljahr enthält
    /// </summary>
    /// 

    public class Schuljahr_301
    {
        public string pName;
        public string pBeschreibung;
        public bool pAktuell;
        public bool pAbgeschlossen;
        public string pVorgaenger;
        public int pReferenz;

        //Datenkatalog gibt eine Unterteilung der Arten von Daten vor

        public FaecherListe_200 pFaecherListe;
        public LehrerListe_301 pLehrerListe;
        public StundentafelListe_200 pStundentafelListe;
        public StundenlistenListe_300 pStundenlistenListe;

        public KlassenListe_200 pKlassenListe;
        public UZVListe_300 pUZVListe;


        public Schuljahr_301()
        {
            pFaecherListe = new FaecherListe_200();
            pLehrerListe = new LehrerListe_301();
            pStundentafelListe = new StundentafelListe_200();
            pStundenlistenListe = new StundenlistenListe_300();

            pKlassenListe = new KlassenListe_200();
            pUZVListe = new UZVListe_300();

        }

        public Schuljahr_301(string name, string beschreibung, bool aktuell, bool abgeschlossen, string vorgaenger, int referenz)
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
