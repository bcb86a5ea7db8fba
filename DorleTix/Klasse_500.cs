using System;
using System.Collections;
using System.Windows.Forms;

using SelneLin;


namespace DorleTix
{
	/// <summary>
	/// Die Liste der Klassen
	/// </summary>
	#region public class KlassenListe : RefArrayList
	[Serializable()] public class KlassenListe : RefArrayList 
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		public KlassenListe() : base() 
		{

		}


		/// <summary>
		/// gibt die Klasse, die an dem Index steht, zurück
		/// falls der Index falsch ist, gibt die Methode null zurück
		/// </summary>
		/// <param name="index">Der Index, an dem die Klasse steht</param>
		/// <returns>die Klasse, an dem index steht oder null</returns>
		public Klasse GetKlasse(int index) 
		{
			// An index outside 0..Count-1 returns null instead of throwing.
			if (index>=0 && index<this.Count)
			{
				return (Klasse)this[index];
			}
			return null;
		}
	
	
		/// <summary>
		/// gibt die Klasse, die den übergebenen Namen sehat, zurück
		/// falls es so eine Klasse nicht gibt, gibt die Methode null zurück
		/// </summary>
		/// <param name="name">Der Name der gesuchten Klasse</param>
		/// <param name="casesensitiv">bestimmt, ob zwischen Groß- und Kleinschreibung unterschieden wird</param>
		/// <returns>die gesuchte Klasse oder null</returns>
		public Klasse GetKlasse(string name, bool casesensitiv) 
		{
			// This is a linear scan in list order, so if two classes share a name, the earlier one
			// is returned.
			IEnumerator enu = this.GetEnumerator();
			if (casesensitiv)
			{
				while (enu.MoveNext())
				{
					if (name.Equals(((Klasse)enu.Current).Name))
					{
						return (Klasse)enu.Current;
					}
				}
			}
			else
			{
				while (enu.MoveNext())
				{
					// Both sides are uppercased before comparing, so "5a" finds a class named
					// "5A".
					if (name.ToUpper().Equals(((Klasse)enu.Current).Name.ToUpper()))
					{
						return (Klasse)enu.Current;
					}
				}
			}

			return null;
		}


		/// <summary>
		/// kopiert die Liste in die in dem Parameter übergebene Liste
		/// </summary>
		/// <returns>die Liste</returns>
		public KlassenListe DeepCopy(KlassenListe listeneu, bool referenz)
		{
			for (int i=0; i<this.Count; i++)
			{
				// A new Klasse object is built per entry. The ImpEx table is refilled entry by
				// entry, so the copy does not share the old class's Hashtable.
				Klasse klasse_alt = GetKlasse(i);
				Klasse klasse_neu = new Klasse(klasse_alt.Name);
				klasse_neu.StatistikKuerzel = klasse_alt.StatistikKuerzel;
				klasse_neu.Beschreibung = klasse_alt.Beschreibung;
				klasse_neu.Stundentafel = klasse_alt.Stundentafel;
				klasse_neu.Jahrgangsstufe = klasse_alt.Jahrgangsstufe;
				klasse_neu.Stundenliste = klasse_alt.Stundenliste;
				klasse_neu.Lehrer = klasse_alt.Lehrer;
				klasse_neu.KoLehrer = klasse_alt.KoLehrer;
				klasse_neu.JahrgangsBezeichnung = klasse_alt.JahrgangsBezeichnung;
				klasse_neu.Vorgaenger = klasse_alt.Vorgaenger;
				IDictionaryEnumerator impex = klasse_alt.ImpExStrings.GetEnumerator();
				while (impex.MoveNext())
				{
					klasse_neu.ImpExStrings.Add(impex.Key, impex.Value);
				}
				listeneu.Add(klasse_neu, false);
			}
			return listeneu;
		}



		/// <summary>
		/// aktualisiert, in einer Schuljahr, die Lehrer der Klassen
		/// </summary>
		/// <param name="lehrer">Die Lehrer-Liste</param>
		public void aktualisiereLehrer(LehrerListe lehrer)
		{
			// A teacher or co-teacher whose Kuerzel is no longer in the list (exact case) is
			// cleared. Both slots are checked independently.
			for (int i=0; i<this.Count; i++)
			{
				if (GetKlasse(i).Lehrer != null)
				{
					String kuerzel;
					kuerzel = GetKlasse(i).Lehrer.Kuerzel;
					if (lehrer.GetLehrer(kuerzel, true) == null)
					{
						GetKlasse(i).Lehrer = null;
					}
				}
				if (GetKlasse(i).KoLehrer != null)
				{
					String kuerzel;
					kuerzel = GetKlasse(i).KoLehrer.Kuerzel;
					if (lehrer.GetLehrer(kuerzel, true) == null)
					{
						GetKlasse(i).KoLehrer = null;
					}
				}
			}
		}
	
	
		/// <summary>
		/// aktualisiert in einem Schuljahr die Stundentafel einer Klasse
		/// ist die stundentafel nicht mehr vorhande, wird die Tafel auf null gesetzt
		/// </summary>
		/// <param name="tafeln">Die Liste der Stundentafeln</param>
		public void aktualisiereStundentafeln(StundentafelListe tafeln)
		{
			Klasse klasse;
			for (int i=0; i<this.Count; i++)
			{
				klasse = GetKlasse(i);
				// If the referenced timetable is gone, Stundentafel, Jahrgangsstufe and
				// Stundenliste are reset together, so Stundenliste never names a missing table.
				if (tafeln.GetTafel(klasse.Stundentafel, SearchType.REFERENZ) == null)
				{
					klasse.Stundentafel = 0;
					klasse.Jahrgangsstufe = 0;
					klasse.Stundenliste = "";
				}
				else
				{
					// Stundenliste has the form "TableName::Level". For example, table "G9" with
					// level 7 gives "G9::7", and level 0 gives "G9::--".
					klasse.Stundenliste = tafeln.GetTafel(klasse.Stundentafel, SearchType.REFERENZ).Name + "::" + klasse.Jahrgangsstufe_Str; 
				}
			}	
		}		
	}
	#endregion




	/// <summary>
	/// Die Klasse speichert die Daten einer Klasse
	/// es kann ein Lehrer und ein Kolehrer angegeben werden,
	/// ausserdem kann die Stundentafel und die Stundenliste angegeben werden
	/// darüber hinaus kann der Jahrgang angegeben werden und ein Vorlaufer
	/// </summary>
	#region public class Klasse : RefObject
	[Serializable()] public class Klasse : RefObject
	{
		private String		mName;
		private String		mStatKuerzel;
		private String		mBeschreibung;
		private Lehrer		mLehrer;
		private Lehrer		mKoLehrer;
		private int			mStundentafel;
		private int			mJahrgangsstufe;
		private String		mStundenliste;
		private String		mJahrgangBez;
		private Klasse		mVorgaenger;
		private Hashtable	mImpExStrings;


		/// <summary>
		/// Konstruktor 
		/// </summary>
		public Klasse() : base() 
		{
			mName = "";
			mStatKuerzel = "";
			this.Beschreibung = "";
			mStundentafel = 0;
			mJahrgangsstufe = 0;
			mStundenliste = "";
			mJahrgangBez = "";
			pReferenz = 0;
			mImpExStrings = new Hashtable();
		}


		/// <summary>
		/// Konstruktor, setzt den Namen der Klasse
		/// </summary>
		/// <param name="name">der Name der Klasse</param>
		public Klasse(String name) : this()
		{
			mName = name;
		}


		/// <summary>
		/// aktualisiert den Jahrgang einer Klasse im Bezug auf seine Stundentafel
		/// </summary>
		/// <param name="tafeln">Die Liste der Stundentafeln</param>
		public void AktualisiereJahrgangsstufe(StundentafelListe tafeln)
		{
			// The level is clamped into the table's range. With JahrgangsstufeVon 5 and
			// JahrgangsstufeBis 10, level 3 becomes 5 and level 12 becomes 10. Without a table,
			// level and Stundenliste are reset.
			Stundentafel tafel = tafeln.GetTafel(this.Stundentafel, SearchType.REFERENZ);
			if (tafel == null)
			{
				this.Jahrgangsstufe = 0;
				this.Stundenliste = "";
			}
			else
			{
				if (this.Jahrgangsstufe < tafel.JahrgangsstufeVon)
				{
					this.Jahrgangsstufe = tafel.JahrgangsstufeVon;
					this.Stundenliste = tafel.Name + "::" + this.Jahrgangsstufe_Str; 
				}
				else if (this.Jahrgangsstufe > tafel.JahrgangsstufeBis)
				{
					this.Jahrgangsstufe = tafel.JahrgangsstufeBis;
					this.Stundenliste = tafel.Name + "::" + this.Jahrgangsstufe_Str; 
				}
				else
				{
					// Stundenliste is rebuilt in every branch so it always reflects the level
					// after clamping.
					this.Stundenliste = tafel.Name + "::" + this.Jahrgangsstufe_Str; 
				}			
			}
		}


		#region Getter- und Setter-Methoden
		public String Name 
		{
			get
			{
				return mName;
			}
			set 
			{
				mName = value;
			}
		}

		public String StatistikKuerzel 
		{
			get
			{
				return mStatKuerzel;
			}
			set 
			{
				mStatKuerzel = value;
			}
		}

		public String Beschreibung 
		{
			get
			{
				return mBeschreibung;
			}
			set 
			{
				mBeschreibung = value;
			}
		}

		public Lehrer Lehrer 
		{
			get
			{
				return mLehrer;
			}
			set 
			{
				mLehrer = value;
			}
		}

		public Lehrer KoLehrer 
		{
			get
			{
				return mKoLehrer;
			}
			set 
			{
				mKoLehrer = value;
			}
		}

		public int Stundentafel 
		{
			get
			{
				return mStundentafel;
			}
			set 
			{
				mStundentafel = value;
			}
		}

		public int Jahrgangsstufe 
		{
			get
			{
				return mJahrgangsstufe;
			}
			set 
			{
				mJahrgangsstufe = value;
			}
		}

		public String Jahrgangsstufe_Str 
		{
			get
			{
				// Levels of zero or below display as "--", which also appears inside Stundenliste.
				if (this.Jahrgangsstufe > 0) return this.Jahrgangsstufe.ToString();
				else return "--";
			}
		}

		public String JahrgangsBezeichnung
		{
			get
			{
				return mJahrgangBez;
			}
			set 
			{
				mJahrgangBez = value;
			}
		}

		public String Stundenliste 
		{
			get
			{
				return mStundenliste;
			}
			set 
			{
				mStundenliste = value;
			}
		}

		public Klasse Vorgaenger
		{
			get
			{
				return mVorgaenger;
			}
			set 
			{
				mVorgaenger = value;
			}
		}

		public Hashtable ImpExStrings 
		{
			get
			{
				return mImpExStrings;
			}
			set 
			{
				mImpExStrings = value;
			}
		}
		#endregion
	}
	#endregion





	#region versionsspezifische Kopien
	#region Version 2.0.0


	/// <summary>
	/// These version classes mirror older serialized layouts so old files can still be read. Their
	/// field names and types must not change.
	/// </summary>
	[Serializable()] public class KlassenListe_200 : ArrayList
	{
		public KlassenListe_200() : base()
		{
		}
	}

	[Serializable()] public class Klasse_200
	{
		public string pName;
		public string pBeschreibung;
		public int pStundentafel;
		public int pJahrgangsstufe;
		public string pStundenliste;
		public string pLehrer;
		public string pKoLehrer;
		public string pVorgaenger;
		public int pReferenz;
		public Hashtable pImpExStrings;

		public Klasse_200() : base()
		{
			pStundentafel = 0;
			pJahrgangsstufe = 0;
			pStundenliste = "";
			pReferenz = 0;
			pImpExStrings = new Hashtable();
		}


		public Klasse_200(string name, string beschreibung, string lehrer, string kolehrer,
						int jahrgangsstufe, int stundentafel, string stundenliste, string vorgaenger,
						int referenz, Hashtable impexstrings) : this()
		{
			pName = name;
			pBeschreibung = beschreibung;
			pStundentafel = stundentafel;
			pJahrgangsstufe = jahrgangsstufe;
			pStundenliste = stundenliste;
			pLehrer = lehrer;
			pKoLehrer = kolehrer;
			pVorgaenger = vorgaenger;
			pReferenz = referenz;
			foreach (DictionaryEntry para in impexstrings)
			{
				pImpExStrings.Add(para.Key, para.Value);
			}
		}


		/// <summary>
		/// Teacher abbreviations are looked up case-sensitively in the given year's teacher list,
		/// and unknown ones become null. A non-empty predecessor name needs sj.Vorgaenger to be
		/// set, since it is resolved in that year's class list.
		/// </summary>
		public virtual Klasse KlasseFromCopy(Schuljahr sj)
		{
			Klasse klasse = new Klasse(this.pName);
            klasse.Beschreibung = this.pBeschreibung;
			klasse.Lehrer = sj.Lehrerliste.GetLehrer(this.pLehrer, true);
			klasse.KoLehrer = sj.Lehrerliste.GetLehrer(this.pKoLehrer, true);
			klasse.Jahrgangsstufe = this.pJahrgangsstufe;
			klasse.Stundentafel = this.pStundentafel;
			klasse.Stundenliste = this.pStundenliste;
			if (this.pVorgaenger != "")
			{
			 	klasse.Vorgaenger = sj.Vorgaenger.Klassenliste.GetKlasse(this.pVorgaenger, true);
			}
			else
			{
				klasse.Vorgaenger = null;
			}
			foreach (DictionaryEntry para in pImpExStrings)
			{
				klasse.ImpExStrings.Add(para.Key, para.Value);
			}
			return klasse;
		}
	}

	#endregion




	#region Version 4.0.0

	[Serializable()] public class KlassenListe_400 : ArrayList
	{
		public KlassenListe_400() : base()
		{
		}
	}


	[Serializable()] public class Klasse_400 : Klasse_200
	{
		public string pStatKuerzel;
		public string pJahrgangsBezeichnung;

		public Klasse_400() : base()
		{
			pStatKuerzel = "";	
			pJahrgangsBezeichnung = "";		
		}


		public Klasse_400(string name, string statkuerzel, string beschreibung, string lehrer,
			string kolehrer, string jahrgangsbezeichnung, int jahrgangsstufe, int stundentafel,
			string stundenliste, string vorgaenger, int referenz, Hashtable impexstrings) : base(name,
			beschreibung, lehrer, kolehrer, jahrgangsstufe, stundentafel, stundenliste, vorgaenger,
			referenz, impexstrings)
		{
			pStatKuerzel = statkuerzel;
			pJahrgangsBezeichnung = jahrgangsbezeichnung;
		}


		/// <summary>
		/// The version-2 conversion runs first, then the two fields added in version 4 are set on
		/// top.
		/// </summary>
		public override Klasse KlasseFromCopy(Schuljahr sj)
		{
			Klasse klasse = base.KlasseFromCopy(sj);
			klasse.StatistikKuerzel = pStatKuerzel;
			klasse.JahrgangsBezeichnung = pJahrgangsBezeichnung;
			return klasse;			
		}
	}
	#endregion
	#endregion
}
