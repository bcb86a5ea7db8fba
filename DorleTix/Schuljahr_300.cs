/*
 * Holds one Schuljahr with the same six scalar fields and constructor pair as Schuljahr_201. Here
 * pLehrerListe, pStundenlistenListe and pUZVListe use the _300 list types, while the other three
 * lists stay _200. Both constructors leave every list non-null, because the full one runs this()
 * before assigning its arguments.
 */
using System;

namespace DorleTix
{
    /// <summary>
    /// The attribute applies to the class below despite the doc comment in between, and it covers
    /// every public field, including the lists.
    /// </summary>
    [Serializable()]

    /// <summary>
    ///  Datenstruktur,die das aktuelle Schuljahr enthält
    ///  ,Standardbearbeitung über diese Klasse
    ///  Diese Klasse ist v3.0.0 kompatibel
    /// </summary>
    /// 

    public class Schuljahr_300
    {
        public string pName;
        public string pBeschreibung;
        public bool pAktuell;
        public bool pAbgeschlossen;
        public string pVorgaenger;
        public int pReferenz;

        //Datenkatalog gibt eine Unterteilung der Arten von Daten vor

        public FaecherListe_200 pFaecherListe;
        public LehrerListe_300 pLehrerListe;
        public StundentafelListe_200 pStundentafelListe;
        public StundenlistenListe_300 pStundenlistenListe;

        public KlassenListe_200 pKlassenListe;
        public UZVListe_300 pUZVListe;


        public Schuljahr_300()
        {
            pFaecherListe = new FaecherListe_200();
            pLehrerListe = new LehrerListe_300();
            pStundentafelListe = new StundentafelListe_200();
            pStundenlistenListe = new StundenlistenListe_300();

            pKlassenListe = new KlassenListe_200();
            pUZVListe = new UZVListe_300();

        }

        /// <summary>
        /// Arguments are stored as given without checks, so null strings stay null.
        /// </summary>
        public Schuljahr_300(string name, string beschreibung, bool aktuell, bool abgeschlossen, string vorgaenger, int referenz)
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
