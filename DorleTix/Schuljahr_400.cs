/*
 * Holds one Schuljahr whose pFaecherListe, pLehrerListe and pKlassenListe use the _400 list types.
 * pStundentafelListe keeps StundentafelListe_200, and pStundenlistenListe and pUZVListe keep the
 * _300 types. As in the other Schuljahr classes, the parameterless constructor creates all six
 * lists empty, and the full constructor runs it before copying its arguments.
 */
using System;

namespace DorleTix
{
    /// <summary>
    /// Marks the class below for runtime serialization, which covers the scalar fields and all six
    /// nested lists.
    /// </summary>
    [Serializable()]

    /// <summary>
    ///  Datenstruktur,die das aktuelle Schuljahr enthält
    /// </summary>
    /// 

    public class Schuljahr_400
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
        public UZVListe_300 pUZVListe;


        public Schuljahr_400()
        {
            pFaecherListe =new   FaecherListe_400();
            pLehrerListe =new LehrerListe_400();
            pStundentafelListe = new StundentafelListe_200();
            pStundenlistenListe = new StundenlistenListe_300();

            pKlassenListe = new KlassenListe_400() ;
            pUZVListe = new UZVListe_300();

        }

        public Schuljahr_400(string name, string beschreibung, bool aktuell, bool abgeschlossen, string vorgaenger, int referenz)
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
