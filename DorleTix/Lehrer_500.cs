using System;
using System.Collections;

using SelneLin;


namespace DorleTix
{
	/// <summary>
	/// Die Liste der Lehrer eines Schuljahres.
	/// </summary>
	#region public class LehrerListe : RefArrayList
	[Serializable()] public class LehrerListe : RefArrayList 
	{
		private Schuljahr mSchuljahr;


		/// <summary>
		/// der Konstruktor der Lehrerliste
		/// </summary>
		/// <param name="schuljahr">das Schuljahr, zu dem die Liste gehört</param>
		public LehrerListe(Schuljahr schuljahr) : base() 
		{
			mSchuljahr = schuljahr;
		}	


		/// <summary>
		/// gibt den Lehrer, der an der Stelle index steht, zurück
		/// falls der Index falsch ist, wird null zurückgegeben
		/// </summary>
		/// <param name="index">der Index</param>
		public Lehrer GetLehrer(int index) 
		{
			if (index>=0 && index<this.Count)
			{
				return (Lehrer)this[index];
			}
			return null;
		}


		/// <summary>
		/// gibt den Lehrer, der ein bestimmtes Kuerzel hat, zurück
		/// falls es so einen Lehrer nicht gibt, gibt die Methode null zurück
		/// </summary>
		/// <param name="kuerzel">das gesuchte Kuerzel</param>
		/// <param name="casesensitiv">bestimmt, ob zwischen Groß- und Kleinschreibung unterschieden wird</param>
		/// <returns>der gesuchte Lehrer oder null</returns>
		public Lehrer GetLehrer(string kuerzel, bool casesensitiv) 
		{
			IEnumerator enu = this.GetEnumerator();
			if (casesensitiv)
			{
				while (enu.MoveNext())
				{
					if (kuerzel.Equals(((Lehrer)enu.Current).Kuerzel))
					{
						return (Lehrer)enu.Current;
					}
				}
			}
			else
			{
				while (enu.MoveNext())
				{
					if (kuerzel.ToUpper().Equals(((Lehrer)enu.Current).Kuerzel.ToUpper()))
					{
						return (Lehrer)enu.Current;
					}
				}
			}

			return null;
		}


		/// <summary>
		/// gibt den Lehrer, der ein bestimmtes Kuerzel hat, zurück;
		/// ist ein abweichendes originales Kuerzel angegeben, wird nach diesem gesucht
		/// </summary>
		/// <param name="kuerzel">das gesuchte Kuerzel</param>
		/// <param name="kuerzelorig">das originale Kuerzel</param>
		/// <param name="casesensitiv">bestimmt, ob zwischen Groß- und Kleinschreibung unterschieden wird</param>
		/// <returns>der gesuchte Lehrer oder null</returns>
		public Lehrer GetLehrer(string kuerzel, string kuerzelorig, bool casesensitiv)
		{
			// Wie FaecherListe.GetFach: bei false wird beides klein geschrieben verglichen.
			if (casesensitiv == false)
			{
				kuerzel = kuerzel.ToLower();
				kuerzelorig = kuerzelorig.ToLower();
			}

			if (kuerzel == kuerzelorig || kuerzelorig == "")
			{
				foreach (Lehrer l in this)
				{
					if ((casesensitiv ? l.Kuerzel : l.Kuerzel.ToLower()) == kuerzel)
					{
						return l;
					}
				}
			}
			else
			{
				foreach (Lehrer l in this)
				{
					if ((casesensitiv ? l.KuerzelOriginal : l.KuerzelOriginal.ToLower()) == kuerzelorig)
					{
						return l;
					}
				}
			}
			return null;
		}


		/// <summary>
		/// kopiert die Liste in die übergebene Liste
		/// </summary>
		/// <returns>die Liste</returns>
		public LehrerListe DeepCopy(LehrerListe listeneu, bool referenz)
		{
			for (int i=0; i<this.Count; i++)
			{
				Lehrer alt = this.GetLehrer(i);
				Lehrer neu = new Lehrer(alt.Kuerzel, alt.Name);
				neu.KuerzelOriginal = alt.KuerzelOriginal;
				neu.StatistikKuerzel = alt.StatistikKuerzel;
				neu.Vorname = alt.Vorname;
				neu.Familienname = alt.Familienname;
				neu.Anrede = alt.Anrede;
				neu.Titel = alt.Titel;
				neu.Amtsbezeichnung = alt.Amtsbezeichnung;
				neu.Geschlecht = alt.Geschlecht;
				neu.GebdatNatuerlich = alt.GebdatNatuerlich;
				neu.Personalnummer = alt.Personalnummer;
				neu.StundenGesamt = alt.StundenGesamt;
				neu.StundenAusgleich = alt.StundenAusgleich;
				neu.StundenAusgleichErl = alt.StundenAusgleichErl;
				neu.StundenAbzug1 = alt.StundenAbzug1;
				neu.StundenAbzug1Erl = alt.StundenAbzug1Erl;
				neu.StundenAbzug2 = alt.StundenAbzug2;
				neu.StundenAbzug2Erl = alt.StundenAbzug2Erl;
				neu.StundenVergeben = alt.StundenVergeben;
				neu.Faecher.AddRange(alt.Faecher);
				neu.Referenz = referenz ? alt.Referenz : 0;
				foreach (DictionaryEntry para in alt.ImpExStrings)
				{
					neu.ImpExStrings.Add(para.Key, para.Value);
				}
				listeneu.Add(neu, false);
			}
			return listeneu;
		}


		/// <summary>
		/// übernimmt die Differenz aus zu haltenden und vergebenen Stunden des Vorjahres
		/// als Ausgleich in die Lehrer dieser Liste (gleiches Kürzel)
		/// </summary>
		/// <param name="vorjahr">die Lehrerliste des Vorjahres</param>
		public void FehlstundenAusVorjahr(LehrerListe vorjahr)
		{
			foreach (Lehrer l in this)
			{
				Lehrer alt = vorjahr.GetLehrer(l.Kuerzel, true);
				// Zu wenig geleistete Stunden (Rest > 0) sind im neuen Jahr mehr zu halten,
				// zu viel geleistete (Rest < 0) weniger.
				l.StundenAusgleich = (alt != null) ? alt.StundenZuHalten - alt.StundenVergeben : 0;
			}
		}


		/// <summary>
		/// entfernt aus den Fächern der Lehrer alle Kürzel, die es in der Fächerliste nicht mehr gibt
		/// </summary>
		/// <param name="faecher">die Fächerliste</param>
		public void aktualisiereFaecherliste(FaecherListe faecher)
		{
			foreach (Lehrer l in this)
			{
				for (int i = l.Faecher.Count - 1; i >= 0; i--)
				{
					if (faecher.GetFach(l.Faecher[i].ToString(), true) == null)
					{
						l.Faecher.RemoveAt(i);
					}
				}
			}
		}


		/// <summary>
		/// berechnet die vergebenen Stunden aller Lehrer neu: je Lehrerplatz eines UZVs
		/// die Stunden des UZVs (Stundenliste der Klasse plus Korrektur)
		/// </summary>
		/// <param name="uzvliste">die UZV-Liste des Schuljahres</param>
		public void aktualisiereStundenzahl(UZVListe uzvliste)
		{
			foreach (Lehrer l in this)
			{
				l.StundenVergeben = 0;
			}
			foreach (UZV uzv in uzvliste.Values)
			{
				float stunden = mSchuljahr.GetUZVStundenzahl(uzv);
				for (int i = 0; i < uzv.AnzahlLehrer; i++)
				{
					Lehrer l = GetLehrer(uzv.GetLehrer(i), true);
					if (l != null)
					{
						l.StundenVergeben += stunden;
					}
				}
			}
		}
	}
	#endregion




	/// <summary>
	/// Ein Lehrer mit Kürzel, Namen, Personaldaten, Stunden und den Fächern, die er unterrichtet,
	/// er erbt von der Klasse RefObject
	/// </summary>
	#region public class Lehrer : RefObject
	[Serializable()] public class Lehrer : RefObject
	{
		private string mKuerzel;
		private string mKuerzelOrig;
		private string mName;
		private string mStatKuerzel;
		private string mVorname;
		private string mFamilienname;
		private string mAnrede;
		private string mTitel;
		private string mAmtsbezeichnung;
		private string mGeschlecht;
		private DateTime mGebdatNatuerlich;
		private string mPersonalnummer;
		private float mStundenGesamt;
		private float mStundenAusgleich;
		private string mStundenAusgleichErl;
		private float mStundenAbzug1;
		private string mStundenAbzug1Erl;
		private float mStundenAbzug2;
		private string mStundenAbzug2Erl;
		private float mStundenVergeben;
		private ArrayList mFaecher;
		private Hashtable mImpExStrings;


		public Lehrer() : base()
		{
			mKuerzel = "";
			mKuerzelOrig = "";
			mName = "";
			mStatKuerzel = "";
			mVorname = "";
			mFamilienname = "";
			mAnrede = "";
			mTitel = "";
			mAmtsbezeichnung = "";
			mGeschlecht = "";
			// 1900-01-01 steht für "kein Geburtsdatum"
			mGebdatNatuerlich = new DateTime(1900, 1, 1);
			mPersonalnummer = "";
			mStundenAusgleichErl = "";
			mStundenAbzug1Erl = "";
			mStundenAbzug2Erl = "";
			mFaecher = new ArrayList();
			mImpExStrings = new Hashtable();
		}


		public Lehrer(string kuerzel, string name) : this()
		{
			mKuerzel = kuerzel;
			mName = name;
		}


		/// <summary>
		/// gibt an, ob der Lehrer das Fach (Kürzel) unterrichtet
		/// </summary>
		public bool UnterrichtetFach(string fach)
		{
			return mFaecher.Contains(fach);
		}


		#region Getter- und Setter-Methoden
		public String Kuerzel
		{
			get
			{
				return mKuerzel;
			}
			set
			{
				mKuerzel = value;
			}
		}

		public String KuerzelOriginal
		{
			get
			{
				return mKuerzelOrig;
			}
			set
			{
				mKuerzelOrig = value;
			}
		}

		public String KuerzelExport 
		{
			get
			{
				// wie bei Fach: das originale Kürzel, falls vorhanden
				if (mKuerzelOrig != "")
				{
					return mKuerzelOrig;
				}
				return mKuerzel;
			}
		}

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

		public String Vorname
		{
			get
			{
				return mVorname;
			}
			set
			{
				mVorname = value;
			}
		}

		public String Familienname
		{
			get
			{
				return mFamilienname;
			}
			set
			{
				mFamilienname = value;
			}
		}

		public String Anrede
		{
			get
			{
				return mAnrede;
			}
			set
			{
				mAnrede = value;
			}
		}

		public String Titel
		{
			get
			{
				return mTitel;
			}
			set
			{
				mTitel = value;
			}
		}

		public String Amtsbezeichnung
		{
			get
			{
				return mAmtsbezeichnung;
			}
			set
			{
				mAmtsbezeichnung = value;
			}
		}

		/// <summary>
		/// "männlich" oder "weiblich"
		/// </summary>
		public String Geschlecht
		{
			get
			{
				return mGeschlecht;
			}
			set
			{
				mGeschlecht = value;
			}
		}

		public DateTime GebdatNatuerlich
		{
			get
			{
				return mGebdatNatuerlich;
			}
			set
			{
				mGebdatNatuerlich = value;
			}
		}

		public String Personalnummer
		{
			get
			{
				return mPersonalnummer;
			}
			set
			{
				mPersonalnummer = value;
			}
		}

		/// <summary>
		/// die Gesamtzahl der Stunden (Pflichtstunden)
		/// </summary>
		public float StundenGesamt
		{
			get
			{
				return mStundenGesamt;
			}
			set
			{
				mStundenGesamt = value;
			}
		}

		/// <summary>
		/// der Ausgleich aus dem Vorjahr
		/// </summary>
		public float StundenAusgleich
		{
			get
			{
				return mStundenAusgleich;
			}
			set
			{
				mStundenAusgleich = value;
			}
		}

		public String StundenAusgleichErl
		{
			get
			{
				return mStundenAusgleichErl;
			}
			set
			{
				mStundenAusgleichErl = value;
			}
		}

		/// <summary>
		/// die Ermäßigungsstunden
		/// </summary>
		public float StundenAbzug1
		{
			get
			{
				return mStundenAbzug1;
			}
			set
			{
				mStundenAbzug1 = value;
			}
		}

		public String StundenAbzug1Erl
		{
			get
			{
				return mStundenAbzug1Erl;
			}
			set
			{
				mStundenAbzug1Erl = value;
			}
		}

		/// <summary>
		/// die sonstigen Anrechnungsstunden
		/// </summary>
		public float StundenAbzug2
		{
			get
			{
				return mStundenAbzug2;
			}
			set
			{
				mStundenAbzug2 = value;
			}
		}

		public String StundenAbzug2Erl
		{
			get
			{
				return mStundenAbzug2Erl;
			}
			set
			{
				mStundenAbzug2Erl = value;
			}
		}

		/// <summary>
		/// die in den UZVs vergebenen Stunden (LehrerListe.aktualisiereStundenzahl)
		/// </summary>
		public float StundenVergeben
		{
			get
			{
				return mStundenVergeben;
			}
			set
			{
				mStundenVergeben = value;
			}
		}

		/// <summary>
		/// die zu haltenden Stunden: Gesamt + Ausgleich - Ermäßigung - sonstige Anrechnung
		/// </summary>
		public float StundenZuHalten
		{
			get
			{
				return mStundenGesamt + mStundenAusgleich - mStundenAbzug1 - mStundenAbzug2;
			}
		}

		/// <summary>
		/// die Kürzel der Fächer, die der Lehrer unterrichtet
		/// </summary>
		public ArrayList Faecher
		{
			get
			{
				return mFaecher;
			}
			set
			{
				mFaecher = value;
			}
		}

		public int Referenz
		{
			get
			{
				return pReferenz;
			}
			set
			{
				pReferenz = value;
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
	/// <summary>
	/// Diese Klassen bilden die gespeicherten Formate älterer Versionen ab;
	/// Namen und Typen der Felder dürfen sich nicht ändern, sonst lassen sich alte Dateien nicht mehr lesen.
	/// </summary>
	#region Version 2.0.0
	[Serializable()] public class LehrerListe_200 : ArrayList
	{
		public LehrerListe_200() : base()
		{
		}
	}


	[Serializable()] public class Lehrer_200
	{
		public string pKuerzel;
		public string pName;
		public float pStundenGesamt;
		public float pStundenAbzug1;
		public float pStundenAbzug2;
		public float pStundenVergeben;
		public ArrayList pFaecher;
		public int pReferenz;
		public Hashtable pImpExStrings;

		public Lehrer_200() : base()
		{
			pFaecher = new ArrayList();
			pImpExStrings = new Hashtable();
		}


		public Lehrer_200(string kuerzel, string name, float gesamt, float abzug1, float abzug2, float vergeben,
			int referenz, Hashtable impexstrings) : this()
		{
			pKuerzel = kuerzel;
			pName = name;
			pStundenGesamt = gesamt;
			pStundenAbzug1 = abzug1;
			pStundenAbzug2 = abzug2;
			pStundenVergeben = vergeben;
			pReferenz = referenz;
			foreach (DictionaryEntry para in impexstrings)
			{
				pImpExStrings.Add(para.Key, para.Value);
			}
		}


		public virtual Lehrer LehrerFromCopy()
		{
			Lehrer lehrer = new Lehrer(pKuerzel, pName);
			lehrer.StundenGesamt = pStundenGesamt;
			lehrer.StundenAbzug1 = pStundenAbzug1;
			lehrer.StundenAbzug2 = pStundenAbzug2;
			lehrer.StundenVergeben = pStundenVergeben;
			lehrer.Faecher.AddRange(pFaecher);
			lehrer.Referenz = pReferenz;
			foreach (DictionaryEntry para in pImpExStrings)
			{
				lehrer.ImpExStrings.Add(para.Key, para.Value);
			}
			return lehrer;
		}
	}
	#endregion




	#region Version 2.0.1
	[Serializable()] public class LehrerListe_201 : ArrayList
	{
		public LehrerListe_201() : base()
		{
		}
	}


	/// <summary>
	/// ab 2.01: der Ausgleich aus dem Vorjahr
	/// </summary>
	[Serializable()] public class Lehrer_201 : Lehrer_200
	{
		public float pStundenAusgleich;

		public Lehrer_201() : base()
		{
		}

		public Lehrer_201(string kuerzel, string name, float gesamt, float ausgleich, float abzug1, float abzug2,
			float vergeben, int referenz, Hashtable impexstrings) 
			: base(kuerzel, name, gesamt, abzug1, abzug2, vergeben, referenz, impexstrings)
		{
			pStundenAusgleich = ausgleich;
		}

		public override Lehrer LehrerFromCopy()
		{
			Lehrer lehrer = base.LehrerFromCopy();
			lehrer.StundenAusgleich = pStundenAusgleich;
			return lehrer;
		}
	}
	#endregion




	#region Version 3.0.0
	[Serializable()] public class LehrerListe_300 : ArrayList
	{
		public LehrerListe_300() : base()
		{
		}
	}


	/// <summary>
	/// ab 3.00: die Personaldaten
	/// </summary>
	[Serializable()] public class Lehrer_300 : Lehrer_201
	{
		public string pVorname;
		public string pFamilienname;
		public string pAnrede;
		public string pTitel;
		public string pAmtsbezeichnung;
		public string pGeschlecht;
		public DateTime pGebdatNatuerlich;
		public string pPersonalnummer;

		public Lehrer_300() : base()
		{
		}

		public Lehrer_300(string kuerzel, string name, string vorname, string familienname, string anrede,
			string titel, string amtsbezeichnung, string geschlecht, DateTime gebdat, string personalnummer,
			float gesamt, float ausgleich, float abzug1, float abzug2, float vergeben, int referenz,
			Hashtable impexstrings) 
			: base(kuerzel, name, gesamt, ausgleich, abzug1, abzug2, vergeben, referenz, impexstrings)
		{
			pVorname = vorname;
			pFamilienname = familienname;
			pAnrede = anrede;
			pTitel = titel;
			pAmtsbezeichnung = amtsbezeichnung;
			pGeschlecht = geschlecht;
			pGebdatNatuerlich = gebdat;
			pPersonalnummer = personalnummer;
		}

		public override Lehrer LehrerFromCopy()
		{
			Lehrer lehrer = base.LehrerFromCopy();
			lehrer.Vorname = pVorname;
			lehrer.Familienname = pFamilienname;
			lehrer.Anrede = pAnrede;
			lehrer.Titel = pTitel;
			lehrer.Amtsbezeichnung = pAmtsbezeichnung;
			lehrer.Geschlecht = pGeschlecht;
			lehrer.GebdatNatuerlich = pGebdatNatuerlich;
			lehrer.Personalnummer = pPersonalnummer;
			return lehrer;
		}
	}
	#endregion




	#region Version 3.0.1
	[Serializable()] public class LehrerListe_301 : ArrayList
	{
		public LehrerListe_301() : base()
		{
		}
	}


	/// <summary>
	/// ab 3.01: die Erläuterungen zu Ausgleich, Ermäßigung und sonstiger Anrechnung
	/// </summary>
	[Serializable()] public class Lehrer_301 : Lehrer_300
	{
		public string pStundenAusgleichErl;
		public string pStundenAbzug1Erl;
		public string pStundenAbzug2Erl;

		public Lehrer_301() : base()
		{
		}

		public Lehrer_301(string kuerzel, string name, string vorname, string familienname, string anrede,
			string titel, string amtsbezeichnung, string geschlecht, DateTime gebdat, string personalnummer,
			float gesamt, float ausgleich, string ausgleicherl, float abzug1, string abzug1erl, float abzug2,
			string abzug2erl, float vergeben, int referenz, Hashtable impexstrings) 
			: base(kuerzel, name, vorname, familienname, anrede, titel, amtsbezeichnung, geschlecht, gebdat,
			personalnummer, gesamt, ausgleich, abzug1, abzug2, vergeben, referenz, impexstrings)
		{
			pStundenAusgleichErl = ausgleicherl;
			pStundenAbzug1Erl = abzug1erl;
			pStundenAbzug2Erl = abzug2erl;
		}

		public override Lehrer LehrerFromCopy()
		{
			Lehrer lehrer = base.LehrerFromCopy();
			lehrer.StundenAusgleichErl = pStundenAusgleichErl;
			lehrer.StundenAbzug1Erl = pStundenAbzug1Erl;
			lehrer.StundenAbzug2Erl = pStundenAbzug2Erl;
			return lehrer;
		}
	}
	#endregion




	#region Version 4.0.0
	[Serializable()] public class LehrerListe_400 : ArrayList
	{
		public LehrerListe_400() : base()
		{
		}
	}


	/// <summary>
	/// ab 4.00: originales Kürzel und Statistik-Kürzel (wie Fach_400)
	/// </summary>
	[Serializable()] public class Lehrer_400 : Lehrer_301
	{
		public string pKuerzelOrig;
		public string pStatKuerzel;

		public Lehrer_400() : base()
		{
		}

		public Lehrer_400(string kuerzel, string kuerzelorig, string name, string statkuerzel, string vorname,
			string familienname, string anrede, string titel, string amtsbezeichnung, string geschlecht,
			DateTime gebdat, string personalnummer, float gesamt, float ausgleich, string ausgleicherl,
			float abzug1, string abzug1erl, float abzug2, string abzug2erl, float vergeben, int referenz,
			Hashtable impexstrings) 
			: base(kuerzel, name, vorname, familienname, anrede, titel, amtsbezeichnung, geschlecht, gebdat,
			personalnummer, gesamt, ausgleich, ausgleicherl, abzug1, abzug1erl, abzug2, abzug2erl, vergeben,
			referenz, impexstrings)
		{
			pKuerzelOrig = kuerzelorig;
			pStatKuerzel = statkuerzel;
		}

		public override Lehrer LehrerFromCopy()
		{
			Lehrer lehrer = base.LehrerFromCopy();
			lehrer.KuerzelOriginal = pKuerzelOrig;
			lehrer.StatistikKuerzel = pStatKuerzel;
			return lehrer;
		}
	}
	#endregion
	#endregion
}
