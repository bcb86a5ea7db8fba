/*
 * Holds one Schuljahr as a serializable record made of six scalar public fields and six list
 * objects. The parameterless constructor creates every list empty. The full constructor chains to
 * it before copying its six arguments, so a freshly constructed instance starts with no null list.
 */
using System;

namespace DorleTix
{
    /// <summary>
    /// The attribute lets runtime serialization store all public fields, so each list type assigned
    /// below must be serializable as well.
    /// </summary>
    [Serializable()]
    public class Schuljahr_201
    {
        public string pName;
        public string pBeschreibung;
        public bool pAktuell;
        public bool pAbgeschlossen;
        public string  pVorgaenger;
        public int pReferenz;

        //Datenkatalog gibt eine Unterteilung der Arten von Daten vor

        public FaecherListe_200 pFaecherListe;
        public LehrerListe_201 pLehrerListe;
        public StundentafelListe_200 pStundentafelListe;
        public StundenlistenListe_200 pStundenlistenListe;

        public KlassenListe_200 pKlassenListe;
        public UZVListe_200 pUZVListe;

        
        public Schuljahr_201()
        {
            pFaecherListe = new FaecherListe_200();
            pLehrerListe = new LehrerListe_201();
            pStundentafelListe = new StundentafelListe_200();
            pStundenlistenListe = new StundenlistenListe_200();
            
            pKlassenListe = new KlassenListe_200();
            pUZVListe = new UZVListe_200();

        }

        public Schuljahr_201(string name,string beschreibung,bool aktuell,bool abgeschlossen, string vorgaenger, int referenz)
            :this()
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
