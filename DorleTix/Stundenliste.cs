using System;
using System.Collections;


namespace DorleTix
{
	/// <summary>
	/// Die Stundenliste einer Jahrgangsstufe einer Stundentafel:
	/// je Fach der Fächerliste (in deren Reihenfolge) die Stunden, die Anzahl der Lehrer und die Art.
	/// </summary>
	/// <remarks>
	/// Die ID hat die Form "Stundentafel::Jahrgangsstufe", z.B. "G9::7"; auf sie verweist Klasse.Stundenliste.
	/// </remarks>
	#region public class Stundenliste
	[Serializable()] public class Stundenliste
	{
		/// <summary>
		/// die höchste Anzahl Lehrer je Fach und UZV
		/// </summary>
		public const int MaxAnzahlLehrer = 3;

		private string mID;
		private string mName;
		private int mJahrgangsstufe;
		private float mStundenVergeben;
		private FachStundenListe mFachstunden;


		public Stundenliste()
		{
			mID = "";
			mName = "";
			mJahrgangsstufe = 0;
			mStundenVergeben = 0;
			mFachstunden = new FachStundenListe();
		}


		/// <summary>
		/// legt die Stundenliste mit einem Eintrag je Fach der Fächerliste an
		/// </summary>
		/// <param name="name">der Name der Stundentafel</param>
		/// <param name="jgst">die Jahrgangsstufe</param>
		/// <param name="faecher">die Fächerliste</param>
		public Stundenliste(string name, int jgst, FaecherListe faecher) : this()
		{
			mName = name;
			mJahrgangsstufe = jgst;
			mID = name + "::" + Jahrgangsstufe_Str;
			foreach (Fach fach in faecher)
			{
				mFachstunden.Add(new FachStunden(fach.Kuerzel));
			}
		}


		#region Getter- und Setter-Methoden
		public string ID
		{
			get
			{
				return mID;
			}
			set
			{
				mID = value;
			}
		}

		public string Name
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

		public string Jahrgangsstufe_Str
		{
			get
			{
				// wie Klasse.Jahrgangsstufe_Str
				if (mJahrgangsstufe > 0) return mJahrgangsstufe.ToString();
				else return "--";
			}
		}

		/// <summary>
		/// die Summe der Stunden aller Fächer
		/// </summary>
		public float StundenGesamt
		{
			get
			{
				float summe = 0;
				foreach (FachStunden fs in mFachstunden)
				{
					summe += fs.Stunden;
				}
				return summe;
			}
		}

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

		public FachStundenListe Fachstunden
		{
			get
			{
				return mFachstunden;
			}
			set
			{
				mFachstunden = value;
			}
		}
		#endregion
	}
	#endregion




	/// <summary>
	/// Die Liste der Fachstunden einer Stundenliste
	/// </summary>
	#region public class FachStundenListe : ArrayList
	[Serializable()] public class FachStundenListe : ArrayList
	{
		public FachStundenListe() : base()
		{
		}


		/// <summary>
		/// gibt die Fachstunden an der Stelle index zurück, bei falschem Index null
		/// </summary>
		public FachStunden GetFachStunden(int index)
		{
			if (index>=0 && index<this.Count)
			{
				return (FachStunden)this[index];
			}
			return null;
		}


		/// <summary>
		/// gibt die Fachstunden des Fachs (Kürzel) zurück, gibt es sie nicht, null
		/// </summary>
		public FachStunden GetFachStunden(string fachname)
		{
			foreach (FachStunden fs in this)
			{
				if (fs.Fachname == fachname)
				{
					return fs;
				}
			}
			return null;
		}
	}
	#endregion




	/// <summary>
	/// Die Stunden eines Fachs in einer Stundenliste
	/// </summary>
	#region public class FachStunden
	[Serializable()] public class FachStunden
	{
		private string mFachname;
		private float mStunden;
		private int mAnzahlLehrer;
		private string mArt;


		public FachStunden()
		{
			mFachname = "";
			mStunden = 0;
			mAnzahlLehrer = 1;
			mArt = "";
		}


		public FachStunden(string fachname) : this()
		{
			mFachname = fachname;
		}


		#region Getter- und Setter-Methoden
		/// <summary>
		/// das Kürzel des Fachs
		/// </summary>
		public string Fachname
		{
			get
			{
				return mFachname;
			}
			set
			{
				mFachname = value;
			}
		}

		public float Stunden
		{
			get
			{
				return mStunden;
			}
			set
			{
				mStunden = value;
			}
		}

		public int AnzahlLehrer
		{
			get
			{
				return mAnzahlLehrer;
			}
			set
			{
				mAnzahlLehrer = value;
			}
		}

		/// <summary>
		/// die Art des Fachs (ein Zeichen)
		/// </summary>
		public string Art
		{
			get
			{
				return mArt;
			}
			set
			{
				mArt = value;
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
	[Serializable()] public class StundenlistenListe_200 : ArrayList
	{
		public StundenlistenListe_200() : base()
		{
		}
	}


	[Serializable()] public class Stundenliste_200
	{
		public string pID;
		public string pName;
		public int pJahrgangsstufe;
		public float pStundenGesamt;
		public float pStundenVergeben;
		public ArrayList pFachstunden;

		public Stundenliste_200() : base()
		{
			pFachstunden = new ArrayList();
		}

		public Stundenliste_200(string id, string name, int jgst, float gesamt, float vergeben) : this()
		{
			pID = id;
			pName = name;
			pJahrgangsstufe = jgst;
			pStundenGesamt = gesamt;
			pStundenVergeben = vergeben;
		}

		/// <summary>
		/// Die Gesamtstunden werden aus den Fachstunden neu berechnet.
		/// </summary>
		public Stundenliste ListeFromCopy()
		{
			Stundenliste liste = new Stundenliste();
			liste.ID = pID;
			liste.Name = pName;
			liste.Jahrgangsstufe = pJahrgangsstufe;
			liste.StundenVergeben = pStundenVergeben;
			foreach (FachStunden_200 fs in pFachstunden)
			{
				liste.Fachstunden.Add(fs.FachStundenFromCopy());
			}
			return liste;
		}
	}


	/// <summary>
	/// in 2.00 je Fach nur Stunden (ein Lehrer je UZV)
	/// </summary>
	[Serializable()] public class FachStunden_200
	{
		public string pFachname;
		public float pStunden;

		public FachStunden_200() : base()
		{
		}

		public FachStunden_200(string fachname, float stunden) : this()
		{
			pFachname = fachname;
			pStunden = stunden;
		}

		public virtual FachStunden FachStundenFromCopy()
		{
			FachStunden fs = new FachStunden(pFachname);
			fs.Stunden = pStunden;
			return fs;
		}
	}
	#endregion




	#region Version 3.0.0
	[Serializable()] public class StundenlistenListe_300 : ArrayList
	{
		public StundenlistenListe_300() : base()
		{
		}
	}


	/// <summary>
	/// wie Stundenliste_200, die Fachstunden sind FachStunden_300
	/// </summary>
	[Serializable()] public class Stundenliste_300 : Stundenliste_200
	{
		public Stundenliste_300() : base()
		{
		}

		public Stundenliste_300(string id, string name, int jgst, float gesamt, float vergeben) 
			: base(id, name, jgst, gesamt, vergeben)
		{
		}
	}


	/// <summary>
	/// ab 3.00: Anzahl der Lehrer und Art je Fach
	/// </summary>
	[Serializable()] public class FachStunden_300 : FachStunden_200
	{
		public int pAnzahlLehrer;
		public string pArt;

		public FachStunden_300() : base()
		{
		}

		public FachStunden_300(string fachname, float stunden, int anzahl, string art) : base(fachname, stunden)
		{
			pAnzahlLehrer = anzahl;
			pArt = art;
		}

		public override FachStunden FachStundenFromCopy()
		{
			FachStunden fs = base.FachStundenFromCopy();
			fs.AnzahlLehrer = pAnzahlLehrer;
			fs.Art = pArt;
			return fs;
		}
	}
	#endregion
	#endregion
}
