using System;
using System.Collections;

using SelneLin;


namespace DorleTix
{
	/// <summary>
	/// Die Liste der Fächer.
	/// </summary>
	#region public class FaecherListe : RefArrayList
	[Serializable()] public class FaecherListe : RefArrayList 
	{
		/// <summary>
		/// der Konstruktor der Fächerliste
		/// </summary>
		public FaecherListe() : base() 
		{
		}	


		/// <summary>
		/// gibt das Fach, das an der Stelle index steht, zurück
		/// falls der Index falsch ist, wird null zurückgegeben
		/// </summary>
		/// <param name="index">der Index</param>
		public Fach GetFach(int index) 
		{
			if (index>=0 && index<this.Count)
			{
				return (Fach)this[index];
			}
			return null;
		}
	
	
		/// <summary>
		/// gibt die Fach, die eine bestimmte ID oder Referenznummer hat, zurück
		/// falls es so ein Item nicht gibt, wird null zurückgegeben
		/// </summary>
		/// <param name="id">die ID oder Referenznummer</param>
		/// <param name="typ">bestimmt, ob nach der ID oder Referenznummer gesucht wird</param>
		public Fach GetFach(int id, SearchType typ) 
		{
			if (typ == SearchType.ID)
			{
				// With SearchType.ID the number is used as a list position, not compared against
				// any stored value.
				if (id>=0 && id<this.Count)
				{
					return (Fach)this[id];
				}
			}
			else if (typ == SearchType.REFERENZ)
			{
				// With SearchType.REFERENZ each entry's ID is compared, and the first match in
				// list order wins.
				IEnumerator enu = this.GetEnumerator();
				while (enu.MoveNext())
				{
					if (id.Equals(((Fach)enu.Current).ID))
					{
						return (Fach)enu.Current;
					}
				}
			}
			return null;
		}
	
	
		/// <summary>
		/// gibt das Fach, das ein bestimmtes Kuerzel hat, zurück
		/// falls es so ein Fach nicht gibt, gibt die Methode null zurück
		/// </summary>
		/// <param name="kuerzel">das gesuchte Kuerzel</param>
		/// <param name="casesensitiv">bestimmt, ob zwischen Groß- und Kleinschreibung unterschieden wird</param>
		/// <returns>das gesuchte Fach oder null</returns>
		public Fach GetFach(string kuerzel, bool casesensitiv) 
		{
			IEnumerator enu = this.GetEnumerator();
			if (casesensitiv)
			{
				while (enu.MoveNext())
				{
					if (kuerzel.Equals(((Fach)enu.Current).Kuerzel))
					{
						return (Fach)enu.Current;
					}
				}
			}
			else
			{
				while (enu.MoveNext())
				{
					if (kuerzel.ToUpper().Equals(((Fach)enu.Current).Kuerzel.ToUpper()))
					{
						return (Fach)enu.Current;
					}
				}
			}

			return null;
		}
	

		/// <summary>
		/// gibt das Fach, das ein bestimmtes Kuerzel hat, zurück
		/// </summary>
		/// <param name="kuerzel">das gesuchte Kuerzel</param>
		/// <param name="kuerzelorig">das originale Kuerzel</param>
		/// <param name="casesensitiv">bestimmt, ob zwischen Groß- und Kleinschreibung unterschieden wird</param>
		/// <returns>das gesuchte Fach oder null</returns>
		public Fach GetFach(String kuerzel, String kuerzelorig, bool casesensitiv)
		{
			// When the flag is false, both inputs are lowercased here and the stored abbreviations
			// are lowercased below before comparing.
			if (casesensitiv == false)
			{
				kuerzel = kuerzel.ToLower();
				kuerzelorig = kuerzelorig.ToLower();
			}

			// If kuerzelorig is empty or equal to kuerzel, the search is by Kuerzel. Otherwise it
			// is by KuerzelOriginal, so a differing original abbreviation takes priority.
			if (kuerzel == kuerzelorig || kuerzelorig == "")
			{
				foreach (Fach f in this)
				{
					if (casesensitiv == false)
					{
						if (f.Kuerzel.ToLower() != kuerzel)
							continue;
					}
					else
					{
						if (f.Kuerzel != kuerzel)
							continue;
					}
					return f;
				}
			}
			else
			{
				foreach (Fach f in this)
				{
					if (casesensitiv == false)
					{
						if (f.KuerzelOriginal.ToLower() != kuerzelorig)
							continue;
					}
					else
					{
						if (f.KuerzelOriginal != kuerzelorig)
							continue;
					}
					return f;
				}
			}

			return null;
		}

		/// <summary>
		/// kopiert die Liste in die übergebene Liste
		/// </summary>
		/// <returns>die Liste</returns>
		public FaecherListe DeepCopy(FaecherListe listeneu, bool referenz)
		{
			for (int i=0; i<this.Count; i++)
			{
				Fach fach_alt = this.GetFach(i);
				Fach fach_neu = new Fach(fach_alt.Kuerzel, fach_alt.Name);
				fach_neu.KuerzelOriginal = fach_alt.KuerzelOriginal;
				fach_neu.StatistikKuerzel = fach_alt.StatistikKuerzel;
				// With referenz false the copy gets Referenz 0, so it does not carry the old
				// reference number.
				if (referenz == true)
				{
					fach_neu.Referenz = fach_alt.Referenz;
				}
				else
				{
					fach_neu.Referenz = 0;
				}

				// The ImpEx table is rebuilt entry by entry, so the copy does not share the old
				// Fach's Hashtable.
				IDictionaryEnumerator impex = fach_alt.ImpExStrings.GetEnumerator();
				while(impex.MoveNext())
				{
					fach_neu.ImpExStrings.Add(impex.Key, impex.Value);
				}
				listeneu.Add(fach_neu, false);
			}
			return listeneu;
		}

	}
	#endregion




	/// <summary>
	/// Ein Fach ist ein Fach mit einem Namen und einem Kuerzel,
	/// es erbt von der Klasse RefObject
	/// </summary>
	#region public class Fach : RefObject
	[Serializable()] public class Fach : RefObject
	{
		private string mName;
		private string mKuerzel;
		private string mKuerzelOrig;
		private string mStatKuerzel;
		private Hashtable mImpExStrings;


		public Fach () : base()
		{
			// KuerzelOrig starts empty, which makes KuerzelExport fall back to Kuerzel until an
			// original is set.
			mKuerzelOrig = "";
			this.mImpExStrings = new Hashtable();
		}


		public Fach (string kuerzel, string name) : this()
		{
			mName = name;
			mKuerzel = kuerzel;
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
				// The original abbreviation is exported when present; an empty one falls back to
				// Kuerzel.
				if (mKuerzelOrig != "")
				{
					return mKuerzelOrig;
				}
				else
				{
					return mKuerzel;
				}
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
	#region Version 2.0.0

	/// <summary>
	/// These version classes mirror older serialized layouts; their field names and types must stay
	/// as they are for old files to load.
	/// </summary>
	[Serializable()] public class FaecherListe_200 : ArrayList
	{
		public FaecherListe_200() : base()
		{
		}
	}


	[Serializable()] public class Fach_200
	{
		public string pName;
		public string pKuerzel;
		public int pReferenz;
		public Hashtable pImpExStrings;

		public Fach_200() : base()
		{
			pImpExStrings = new Hashtable();
		}


		public Fach_200(string kuerzel, string name, int referenz, Hashtable impexstrings) : this()
		{
			pName = name;
			pKuerzel = kuerzel;
			pReferenz = referenz;
			foreach (DictionaryEntry para in impexstrings)
			{
				pImpExStrings.Add(para.Key, para.Value);
			}
		}


		public virtual Fach FachFromCopy()
		{
			Fach fach = new Fach(this.pKuerzel, this.pName);
			fach.Referenz = this.pReferenz;
			foreach (DictionaryEntry para in pImpExStrings)
			{
				fach.ImpExStrings.Add(para.Key, para.Value);
			}
			return fach;
		}
	}
	#endregion




	#region Version 4.0.0

	[Serializable()] public class FaecherListe_400 : ArrayList
	{
		public FaecherListe_400() : base()
		{
		}
	}


	[Serializable()] public class Fach_400 : Fach_200
	{
		private string pKuerzelOrig;
		private string pStatKuerzel;
		
		public Fach_400() : base()
		{
			pImpExStrings = new Hashtable();
		}

		public Fach_400(string kuerzel, string kuerzelorig, string name, string statkuerzel,
			int referenz, Hashtable impexstrings) : base(kuerzel, name, referenz, impexstrings)
		{
			pKuerzelOrig = kuerzelorig;
			pStatKuerzel = statkuerzel;
		}


		/// <summary>
		/// The version-2 conversion runs first, then the original abbreviation and statistics code
		/// added in version 4 are applied.
		/// </summary>
		public override Fach FachFromCopy()
		{
			Fach fach = base.FachFromCopy();
			fach.KuerzelOriginal = pKuerzelOrig;
			fach.StatistikKuerzel = pStatKuerzel;
			return fach;
		}
	}
	#endregion
	#endregion
}
