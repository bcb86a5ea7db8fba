using System;
using System.Collections;

namespace DorleTix
{
    /// <summary>
    ///  Datenstruktur eines Schuljahres im Dateiformat 2.00;
    ///  Namen und Typen der Felder dürfen sich nicht ändern, sonst lassen sich alte Dateien nicht mehr lesen.
    /// </summary>
    [Serializable()]
    public class Schuljahr_200
    {
        public string pName;
        public string pBeschreibung;
        public bool pAktuell;
        public bool pAbgeschlossen;
        public string pVorgaenger;
        public int pReferenz;

        //Datenkatalog gibt eine Unterteilung der Arten von Daten vor

        public FaecherListe_200 pFaecherListe;
        public LehrerListe_200 pLehrerListe;
        public StundentafelListe_200 pStundentafelListe;
        public StundenlistenListe_200 pStundenlistenListe;

        public KlassenListe_200 pKlassenListe;
        public UZVListe_200 pUZVListe;


        /// <summary>
        /// Alle Listen werden leer angelegt.
        /// </summary>
        public Schuljahr_200()
        {
            pFaecherListe = new FaecherListe_200();
            pLehrerListe = new LehrerListe_200();
            pStundentafelListe = new StundentafelListe_200();
            pStundenlistenListe = new StundenlistenListe_200();

            pKlassenListe = new KlassenListe_200();
            pUZVListe = new UZVListe_200();
        }

        public Schuljahr_200(string name, string beschreibung, bool aktuell, bool abgeschlossen, string vorgaenger, int referenz)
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


    #region Listen der Schuljahre in den Dateiformaten 2.00 bis 4.00
    /// <summary>
    /// enthält Schuljahr_200
    /// </summary>
    [Serializable()]
    public class SchuljahrListe_200 : ArrayList
    {
        public SchuljahrListe_200() : base()
        {
        }
    }

    /// <summary>
    /// enthält Schuljahr_201
    /// </summary>
    [Serializable()]
    public class SchuljahrListe_201 : ArrayList
    {
        public SchuljahrListe_201() : base()
        {
        }
    }

    /// <summary>
    /// enthält Schuljahr_300
    /// </summary>
    [Serializable()]
    public class SchuljahrListe_300 : ArrayList
    {
        public SchuljahrListe_300() : base()
        {
        }
    }

    /// <summary>
    /// enthält Schuljahr_301
    /// </summary>
    [Serializable()]
    public class SchuljahrListe_301 : ArrayList
    {
        public SchuljahrListe_301() : base()
        {
        }
    }

    /// <summary>
    /// enthält Schuljahr_400
    /// </summary>
    [Serializable()]
    public class SchuljahrListe_400 : ArrayList
    {
        public SchuljahrListe_400() : base()
        {
        }
    }
    #endregion
}
