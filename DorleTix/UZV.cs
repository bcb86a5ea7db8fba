/*
 * Models one teaching assignment for a class and subject, keyed by the class name followed by the
 * subject, with a teacher list whose length always equals mAnzahlLehrer. Apart from DeepCopy, only
 * SetAnzahlLehrer changes that length: it clamps the count to 1 through
 * Stundenliste.MaxAnzahlLehrer, then pads new slots with "?" or trims from the end. The entries
 * "", "?" and "---" count as no teacher, and setting a non-empty coupling fills every slot with
 * "---" and zeroes the hour correction. The classes ending in _200, _300 and _500 are serializable
 * older layouts that UZVFromCopy turns into a current UZV.
 */
using System;
using System.Collections.Specialized;

namespace DorleTix
{
	/// <summary>
	/// Die Klasse enthält alle Methoden für einen UZV (Unterrichtszuordnungsvorschlag).
	/// </summary>
	/// <remarks>
	/// Klasse: DorleTix.UZV.
	/// </remarks>
	public class UZV
	{
		private string	pID;					
		private string	pKlasse;				
		private string	pFach;					
		private int		mAnzahlLehrer;
		private StringCollection mLehrer;
		private string	mKopplung;
		private int		mGruppierung;			
		private float	mStundenKorrektur;
		/// <summary>
		/// UZVListe.aktualisiereUZV sets this for each class and subject pair still present,
		/// removes entries left false, then resets the survivors to false for the next pass.
		/// </summary>
		private bool	pBestaetigt;		//used by functions to confirm existence of klasse/fach-Kombination

		///-------------------------------------------------------------
		/// Construktor ()
		///-------------------------------------------------------------
		private UZV()
		{
			this.pID				= "";
			this.pKlasse			= "";
			this.pFach				= "";
			this.mAnzahlLehrer		= 1;
			// The list starts with one "?" entry so its length matches the count of 1 set above.
			this.mLehrer			= new StringCollection();
			this.mLehrer.Add("?");
			this.mKopplung			= "";
			this.mGruppierung		= 0;
			this.mStundenKorrektur	= 0;
			this.pBestaetigt		= false;
		}
		
		///-------------------------------------------------------------
		/// Construktor (klasse, fach)
		///-------------------------------------------------------------
		public UZV( string klasse, string fach ):this()
		{
			// The ID is the plain concatenation: for example, class "5a" and subject "M" give
			// "5aM", the key UZVListe stores it under.
			this.pID = klasse + fach;
			this.pKlasse = klasse;
			this.pFach = fach;
		}

		/// <summary>
		/// Erstellt eine Kopie dieses UZVs und gibt diese zurück.
		/// </summary>
		/// <returns>Klasse: UZV</returns>
		public UZV DeepCopy()
		{
			// Uses the private constructor; its default "?" entry is cleared below before the
			// source teachers are copied, so the list length still matches the copied count.
			UZV temp = new UZV();
			temp.pID				= this.Id;
			temp.pKlasse			= this.Klasse;
			temp.pFach				= this.Fach;

			temp.mAnzahlLehrer = this.AnzahlLehrer;
			temp.mLehrer.Clear();
			foreach (string lehrer in this.mLehrer)
			{
				temp.mLehrer.Add(lehrer);
			}

			temp.mKopplung			= this.Kopplung;
			temp.Gruppierung		= this.Gruppierung;
			temp.mStundenKorrektur	= this.StundenKorrektur;
			// Bestaetigt is not copied, so the copy starts with false.
			return temp;
		}

		///-------------------------------------------------------------
		/// SetAnzahlLehrer
		///-------------------------------------------------------------
		public int SetAnzahlLehrer(int anzahlNeu)
		{
			// Out-of-range counts are clamped, not rejected: 0 becomes 1, and the clamped value is
			// what is returned.
			if (anzahlNeu < 1)
				anzahlNeu = 1;
			else if (anzahlNeu > Stundenliste.MaxAnzahlLehrer)
				anzahlNeu = Stundenliste.MaxAnzahlLehrer;

			// Example: going from 3 to 1 teachers removes indices 2 and 1 in that order and keeps
			// the first teacher; going from 1 to 3 appends two "?" entries.
			if (anzahlNeu < mAnzahlLehrer)
			{
				// wenn Array gekürzt wird, wird die Liste von 'hinten' reduziert.
				for (int i = mAnzahlLehrer-1; i >= anzahlNeu; i--)
				{
					this.mLehrer.RemoveAt(i);
				}
			}
			else if (anzahlNeu > mAnzahlLehrer)
			{
				int dif = anzahlNeu - mAnzahlLehrer;
				for (int i = 0; i < dif; i++)	// Neue Eingabefelder mit "?" hinterlegen
				{
					this.mLehrer.Add("?");
				}
			}
			this.mAnzahlLehrer = anzahlNeu;
			return mAnzahlLehrer;
		}

		/// <summary>
		/// Lieferert Lehrer der gewünschten Position der Lehrerliste dieses UZVs.
		/// </summary>
		/// <param name="pos">Position als int.</param>
		/// <returns>Gibt Lehrerkürzel als String zurück.</returns>
		public string GetLehrer( int pos )
		{
			// A position at or above the maximum throws, even if the UZV has fewer slots. A
			// negative position is read as 0, and a position past the current count gives an empty
			// string.
			if( pos >= Stundenliste.MaxAnzahlLehrer)
			{
				throw new System.ArgumentException("Der Wert liegt oberhalb der zulässigen Grenze von 'Stundenliste.MaxAnzahlLehrer'.","pos");
			}
			if (pos < 0)
				pos = 0;
			else if( pos >= mAnzahlLehrer)
			{
				return "";
			}
			return mLehrer[pos];
		}
		///-------------------------------------------------------------
		/// SetLehrer
		///-------------------------------------------------------------
		public string SetLehrer( int pos, string lehrer )
		{
			// Unlike GetLehrer, a negative position or one past the current count changes nothing
			// and returns an empty string; otherwise the stored value is returned.
			if( pos >= Stundenliste.MaxAnzahlLehrer)
			{
				throw new System.ArgumentException("Der Wert liegt oberhalb der zulässigen Grenze von 'Stundenliste.MaxAnzahlLehrer'.","pos");
			}
			if( pos < 0)
			{
				return "";
			}
			if( pos >= mAnzahlLehrer)
			{
				return "";
			}
			mLehrer[pos] = lehrer;
			return lehrer;
		}

		/// <summary>
		/// Prüft wie oft der übergebene Lehrer unterrichtet.
		/// </summary>
		/// <param name="gesucht">Lehrerkürzel welches gesucht wird als String übergeben.</param>
		/// <returns>Gibt die Anzahl als int zurück.</returns>
		public int LehrerUnterrichtet(string gesucht)
		{
			// Counts exact, case-sensitive matches over all slots, so a teacher entered twice
			// counts 2.
			int paare = 0;
			foreach (string lehrer in this.mLehrer)
			{
				if (gesucht == lehrer)
					paare++;
			}
			return paare;
		}

		/// <summary>
		/// Prüft, ob an dem übergebenen Index (pos) in der Lehrerliste in DorleTix.UZV.mLehrer
		/// ein Lehrer verplant ist.
		/// </summary>
		/// <param name="pos">Index als int</param>
		/// <returns>Gibt ein bool zurück</returns>
		/// <remarks>Verwendet DorleTix.UZV.AnzahlLehrer</remarks>
		public bool LehrerVerplant(int pos)
		{
			// Positions outside the current slots report false instead of throwing.
			if (pos < 0 || pos >= this.AnzahlLehrer)
				return false;
			if (this.mLehrer[pos] == "" || this.mLehrer[pos] == "?" || this.mLehrer[pos] == "---")
				return false;
			else
				return true;
		}

		///-------------------------------------------------------------
		/// Umbenennen
		///-------------------------------------------------------------
		public void Umbenennen(string klasse, string fach)
		{
			// The ID is rebuilt the same way as in the constructor, so a Hashtable holding this
			// UZV under the old ID still uses the old key until it is re-added.
			this.pKlasse = klasse;
			this.pFach = fach;
			this.pID = klasse + fach;
		}

		///-------------------------------------------------------------
		/// Id (Property)
		///-------------------------------------------------------------
		public string Id
		{
			// Setting the ID here leaves class and subject unchanged; Umbenennen updates all three
			// together.
			set
			{
				this.pID = value;
			}
			get
			{
				return this.pID;
			}
		}

		///-------------------------------------------------------------
		/// Klasse (Property)
		///-------------------------------------------------------------
		public string Klasse
		{
			get
			{
				return this.pKlasse;
			}
		}

		///-------------------------------------------------------------
		/// Fach (Property)
		///-------------------------------------------------------------
		public string Fach
		{
			get
			{
				return this.pFach;
			}
		}

		/// <summary>
		/// Gibt die Anzahl der Lehrer wieder.
		/// </summary>
		/// <remarks>
		/// Setzen über DorleTix.UZV.SetAnzahlLehrer.
		/// </remarks>
		public int AnzahlLehrer
		{
			get
			{
				return this.mAnzahlLehrer;
			}
		}

		public int AnzahlLehrerVerplant
		{
			get
			{
				// Uses the same three placeholder values as LehrerVerplant; for example, "AB",
				// "?", "---" gives 1.
				int anzahl = 0;
				foreach (string lehrer in this.mLehrer)
				{
					if (lehrer != "" && lehrer != "?" && lehrer != "---")
						anzahl++;
				}
				return anzahl;
			}
		}

		public string Kopplung
		{
			get
			{
				return mKopplung;
			}
			set
			{
				this.mKopplung = value;
				// Setting the coupling to empty leaves the teachers and the correction as they
				// are; any other value overwrites every slot with "---" and zeroes the correction.
				if (value != "")
				{
					for (int lehrer = 0; lehrer<this.AnzahlLehrer; lehrer++)
					{
						this.SetLehrer(lehrer, "---");
					}
					this.StundenKorrektur = 0;
				}
			}
		}

		///-------------------------------------------------------------
		/// Gruppierung (Property)
		///-------------------------------------------------------------
		public int Gruppierung
		{
			set
			{
				mGruppierung = value;
			}
			get
			{
				return mGruppierung;
			}
		}

		///-------------------------------------------------------------
		/// Stundenkorrektur (Property)
		///-------------------------------------------------------------
		public float StundenKorrektur
		{
			set
			{
				mStundenKorrektur = value;
			}
			get
			{
				return mStundenKorrektur;
			}
		}

		///-------------------------------------------------------------
		/// Bestaetigt (Property)
		///-------------------------------------------------------------
		public bool Bestaetigt
		{
			set
			{
				pBestaetigt = value;
			}
			get
			{
				return pBestaetigt;
			}
		}
	}

	/// <summary>
	/// </summary>
	/// <remarks>Veraltet</remarks>
	[Serializable()]
	public class UZVListe_200 : System.Collections.ArrayList
	{
		public UZVListe_200()
		{}
	}
	/// <summary>
	/// </summary>
	/// <remarks>Veraltet</remarks>
	[Serializable()]
	public class UZV_200	
	{	
		public string pID;					
		public string pKlasse;				
		public string pFach;					
		public string pLehrer;				
		public string pKopplung;				//Kopplung 

		public UZV_200()
		{
			this.pID		= "";
			this.pKlasse	= "";
			this.pFach		= "";
			this.pLehrer	= "";
			this.pKopplung	= "";
		}
		public UZV_200( string klasse, string fach, string lehrer, string kopplung):this()
		{
			this.pID		= klasse + fach;
			this.pKlasse	= klasse;
			this.pFach		= fach;
			this.pLehrer	= lehrer;
			this.pKopplung	= kopplung;
		}
		/// <summary>
		/// Builds a UZV with one teacher slot. Kopplung is assigned after the teacher, so a
		/// non-empty old coupling replaces that teacher with "---".
		/// </summary>
		public UZV UZVFromCopy()
		{
			UZV temp = new UZV( this.pKlasse, this.pFach );
			temp.SetLehrer(0, this.pLehrer);
			temp.Kopplung = this.pKopplung;
			return temp;
		}
	}
	/// <summary>
	/// </summary>
	/// <remarks>Veraltet</remarks>
	[Serializable()]
	public class UZVListe_300 : System.Collections.ArrayList
	{
		public UZVListe_300()
		{}
	}
	/// <summary>
	/// </summary>
	/// <remarks>Veraltet</remarks>
	[Serializable()]
	public class UZV_300	
	{	
		public string pID;					
		public string pKlasse;				
		public string pFach;					
		public int pAnzahlLehrer;
		public string [] pLehrer;				//bis zu 3 Lehrern pro UZV
		public int pAnzahlKopplungen;
		public string [] pKopplungen;			//bis zu 3 Klassen können gekoppelt werden

		public UZV_300()
		{
			this.pID				= "";
			this.pKlasse			= "";
			this.pFach				= "";
			this.pAnzahlLehrer		= 1;
			this.pLehrer			= new string[Stundenliste.MaxAnzahlLehrer];
			this.pLehrer[0]			= "";
			this.pLehrer[1]			= ""; 
			this.pLehrer[2]			= ""; 
			this.pAnzahlKopplungen	= 1;
			this.pKopplungen		= new string[3];
			this.pKopplungen[0]		= "";
			this.pKopplungen[1]		= ""; 
			this.pKopplungen[2]		= ""; 
		}
		public UZV_300( string klasse, string fach):this()
		{
			this.pID = klasse + fach;
			this.pKlasse = klasse;
			this.pFach = fach;
		}
		/// <summary>
		/// The teacher count is set first so SetLehrer has slots to fill. Only the first of the old
		/// coupling entries is carried over, and when it is non-empty it again overwrites the
		/// teachers.
		/// </summary>
		public UZV UZVFromCopy()
		{
			UZV temp = new UZV( this.pKlasse, this.pFach );
			temp.SetAnzahlLehrer( this.pAnzahlLehrer );
			for (int i=0; i<this.pAnzahlLehrer; i++)
			{
				temp.SetLehrer( i, this.pLehrer[i] );
			}
			temp.Kopplung = this.pKopplungen[0];
			return temp;
		}
	}
	/// <summary>
	/// </summary>
	/// <remarks>Veraltet</remarks>
	[Serializable()]
	public class UZV_500	
	{	
		public string	mID;					
		public string	mKlasse;				
		public string	mFach;					
		public int		mAnzahlLehrer;
		public string[]	mLehrer;						//bis zu 3 Lehrern pro UZV
		public string	mKopplung;						//Kopplung 
		public float	mStundenKorrektur;
		public int		mGruppierungID;
		public string	mGruppierungName;

		public UZV_500()
		{
			this.mID				= "";
			this.mKlasse			= "";
			this.mFach				= "";
			this.mAnzahlLehrer		= 1;
			this.mKopplung			= "";
			this.mStundenKorrektur	= 0;
			this.mGruppierungID		= 0;
			this.mGruppierungName	= "";
		}
		public UZV_500( string klasse, string fach):this()
		{
			this.mID = klasse + fach;
			this.mKlasse = klasse;
			this.mFach = fach;
		}
		/// <summary>
		/// Carries over the hour correction and the grouping ID; mGruppierungName has no
		/// counterpart in UZV and is dropped. The correction is assigned after Kopplung, so a
		/// non-empty coupling does not zero it here.
		/// </summary>
		public UZV UZVFromCopy()
		{
			UZV temp = new UZV(this.mKlasse, this.mFach);
			temp.SetAnzahlLehrer(this.mAnzahlLehrer);
			for (int i=0; i<this.mAnzahlLehrer; i++)
			{
				temp.SetLehrer(i, this.mLehrer[i]);
			}
			temp.Kopplung = this.mKopplung;
			temp.StundenKorrektur = this.mStundenKorrektur;
			temp.Gruppierung = this.mGruppierungID;
			return temp;
		}
	}
}
