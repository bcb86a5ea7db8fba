using System;
using System.Collections;

using SelneLin;


namespace DorleTix
{
	/// <summary>
	/// Ein Schuljahr (eine Unterrichtsperiode) mit seinen Fächern, Lehrern, Stundentafeln,
	/// Stundenlisten, Klassen, UZVs, Kopplungen und Fachgruppierungen.
	/// </summary>
	/// <remarks>
	/// UZVs, Lehrerfächer, Fachstunden und Kopplungen verweisen über Namen (Kürzel) auf Fächer,
	/// Lehrer und Klassen; ItemUmbenennen hält diese Verweise beim Umbenennen aktuell.
	/// </remarks>
	#region public class Schuljahr : RefObject
	[Serializable()] public class Schuljahr : RefObject
	{
		private string mName;
		private string mBeschreibung;
		private bool mIstAktuelles;
		private bool mIstAbgeschlossen;
		private Schuljahr mVorgaenger;
		private FaecherListe mFaecherliste;
		private LehrerListe mLehrerliste;
		private StundentafelListe mStundentafelliste;
		private StundenlistenListe mStundenlistenliste;
		private KlassenListe mKlassenliste;
		private UZVListe mUZVliste;
		private KopplungsUZVListe mKopplungsuzvliste;
		private FachGruppierungsListe mFachgruppenliste;


		/// <summary>
		/// Konstruktor, alle Listen sind leer
		/// </summary>
		public Schuljahr() : base()
		{
			mName = "";
			mBeschreibung = "";
			mFaecherliste = new FaecherListe();
			mLehrerliste = new LehrerListe(this);
			mStundentafelliste = new StundentafelListe();
			mStundenlistenliste = new StundenlistenListe();
			mKlassenliste = new KlassenListe();
			mUZVliste = new UZVListe();
			mKopplungsuzvliste = new KopplungsUZVListe();
			mFachgruppenliste = new FachGruppierungsListe();
		}


		/// <summary>
		/// Konstruktor, setzt den Namen des Schuljahres
		/// </summary>
		public Schuljahr(string name) : this()
		{
			mName = name;
		}


		/// <summary>
		/// kopiert das Schuljahr mit allen Listen (für Undo und Autosave)
		/// </summary>
		/// <param name="referenz">bestimmt, ob die Referenzzähler mitkopiert werden</param>
		/// <returns>die Kopie</returns>
		public Schuljahr DeepCopy(bool referenz)
		{
			Schuljahr sjneu = new Schuljahr(mName);
			sjneu.Beschreibung = mBeschreibung;
			sjneu.IstAktuelles = mIstAktuelles;
			sjneu.IstAbgeschlossen = mIstAbgeschlossen;
			sjneu.Vorgaenger = mVorgaenger;
			sjneu.Referenz = referenz ? pReferenz : 0;
			sjneu.Faecherliste = mFaecherliste.DeepCopy(sjneu.Faecherliste, referenz);
			sjneu.Lehrerliste = mLehrerliste.DeepCopy(sjneu.Lehrerliste, referenz);
			sjneu.Stundentafelliste = mStundentafelliste.DeepCopy(sjneu.Stundentafelliste, referenz);
			sjneu.Stundenlistenliste = mStundenlistenliste.DeepCopy(sjneu.Stundenlistenliste, referenz);
			sjneu.Klassenliste = mKlassenliste.DeepCopy(sjneu.Klassenliste, referenz);
			// KlassenListe.DeepCopy übernimmt die alten Lehrer-Objekte: auf die kopierten umsetzen
			foreach (Klasse klasse in sjneu.Klassenliste)
			{
				if (klasse.Lehrer != null)
					klasse.Lehrer = sjneu.Lehrerliste.GetLehrer(klasse.Lehrer.Kuerzel, true);
				if (klasse.KoLehrer != null)
					klasse.KoLehrer = sjneu.Lehrerliste.GetLehrer(klasse.KoLehrer.Kuerzel, true);
			}
			// die Gruppierungen verweisen auf die UZVs, daher die UZVs zuerst
			sjneu.UZVliste = mUZVliste.DeepCopy(sjneu.UZVliste);
			sjneu.Kopplungsuzvliste = mKopplungsuzvliste.DeepCopy();
			sjneu.Fachgruppenliste = mFachgruppenliste.DeepCopy(sjneu.UZVliste);
			return sjneu;
		}


		/// <summary>
		/// gibt die größte Anzahl Lehrer zurück, die das Fach in einer Stundenliste hat
		/// </summary>
		/// <param name="fach">das Kürzel des Fachs</param>
		public int GetAnzahlLehrer(string fach)
		{
			return mStundenlistenliste.GetAnzahlLehrer(fach);
		}


		/// <summary>
		/// gibt die Stunden eines UZVs zurück: die Stunden des Fachs in der Stundenliste
		/// der Klasse plus die Stundenkorrektur des UZVs
		/// </summary>
		public float GetUZVStundenzahl(UZV uzv)
		{
			float stunden = uzv.StundenKorrektur;
			Klasse klasse = mKlassenliste.GetKlasse(uzv.Klasse, false);
			if (klasse != null)
			{
				Stundenliste sl = mStundenlistenliste.GetListe(klasse.Stundenliste);
				if (sl != null)
				{
					FachStunden fs = sl.Fachstunden.GetFachStunden(uzv.Fach);
					if (fs != null)
					{
						stunden += fs.Stunden;
					}
				}
			}
			return stunden;
		}


		/// <summary>
		/// benennt ein Fach (Kürzel), einen Lehrer (Kürzel) oder eine Klasse (Name) um und
		/// ändert alle Verweise, die über den Namen auf das Element zeigen
		/// </summary>
		/// <param name="item">das Fach, der Lehrer oder die Klasse</param>
		/// <param name="neu">die neue Bezeichnung</param>
		public void ItemUmbenennen(object item, string neu)
		{
			ArrayList umbenannt = new ArrayList();
			if (item is Fach)
			{
				Fach fach = (Fach)item;
				string alt = fach.Kuerzel;
				fach.Kuerzel = neu;
				foreach (Lehrer lehrer in mLehrerliste)
				{
					int pos = lehrer.Faecher.IndexOf(alt);
					if (pos >= 0)
						lehrer.Faecher[pos] = neu;
				}
				foreach (Stundenliste sl in mStundenlistenliste)
				{
					FachStunden fs = sl.Fachstunden.GetFachStunden(alt);
					if (fs != null)
						fs.Fachname = neu;
				}
				foreach (UZV uzv in mUZVliste.Values)
				{
					if (uzv.Fach == alt)
						umbenannt.Add(uzv);
				}
				foreach (UZV uzv in umbenannt)
				{
					UZVUmbenennen(uzv, uzv.Klasse, neu);
				}
			}
			else if (item is Lehrer)
			{
				Lehrer lehrer = (Lehrer)item;
				string alt = lehrer.Kuerzel;
				lehrer.Kuerzel = neu;
				foreach (UZV uzv in mUZVliste.Values)
				{
					for (int i = 0; i < uzv.AnzahlLehrer; i++)
					{
						if (uzv.GetLehrer(i) == alt)
							uzv.SetLehrer(i, neu);
					}
				}
			}
			else if (item is Klasse)
			{
				Klasse klasse = (Klasse)item;
				string alt = klasse.Name;
				klasse.Name = neu;
				foreach (UZV uzv in mUZVliste.Values)
				{
					if (uzv.Klasse == alt)
						umbenannt.Add(uzv);
					if (uzv.Kopplung == alt)
					{
						// der Setter von Kopplung setzt die Korrektur auf 0: sie bleibt erhalten
						float korrektur = uzv.StundenKorrektur;
						uzv.Kopplung = neu;
						uzv.StundenKorrektur = korrektur;
					}
				}
				foreach (UZV uzv in umbenannt)
				{
					UZVUmbenennen(uzv, neu, uzv.Fach);
				}
			}
			// die Schlüssel der Kopplungen bestehen aus Klasse und Fach
			mKopplungsuzvliste.AkualisiereKopplungsUZV(mUZVliste);
		}


		/// <summary>
		/// benennt einen UZV um und trägt ihn unter dem neuen Schlüssel in die UZV-Liste ein
		/// </summary>
		private void UZVUmbenennen(UZV uzv, string klasse, string fach)
		{
			mUZVliste.Remove(uzv.Id);
			uzv.Umbenennen(klasse, fach);
			mUZVliste.Add(uzv.Id, uzv);
		}


		/// <summary>
		/// setzt den Lehrer an einer Position eines UZVs und aktualisiert die vergebenen Stunden der Lehrer
		/// </summary>
		public void SetUZVLehrer(UZV uzv, string kuerzel, int pos)
		{
			uzv.SetLehrer(pos, kuerzel);
			mLehrerliste.aktualisiereStundenzahl(mUZVliste);
		}


		/// <summary>
		/// setzt die Stundenkorrektur eines UZVs, auch für die mit ihm gekoppelten UZVs,
		/// und aktualisiert die vergebenen Stunden der Lehrer
		/// </summary>
		public void SetUZVStundenKorrektur(UZV uzv, float korrektur)
		{
			// gekoppelte UZVs tragen die Klasse des UZVs, der die Lehrer hat, in Kopplung
			UZV basis = uzv;
			if (uzv.Kopplung != "" && mUZVliste.GetUZV(uzv.Kopplung + uzv.Fach) != null)
				basis = mUZVliste.GetUZV(uzv.Kopplung + uzv.Fach);
			basis.StundenKorrektur = korrektur;
			foreach (UZV gekoppelt in mUZVliste.Values)
			{
				if (gekoppelt.Kopplung == basis.Klasse && gekoppelt.Fach == basis.Fach)
					gekoppelt.StundenKorrektur = korrektur;
			}
			uzv.StundenKorrektur = korrektur;
			mLehrerliste.aktualisiereStundenzahl(mUZVliste);
		}


		#region Getter- und Setter-Methoden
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

		public string Beschreibung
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

		public bool IstAktuelles
		{
			get
			{
				return mIstAktuelles;
			}
			set
			{
				mIstAktuelles = value;
			}
		}

		public bool IstAbgeschlossen
		{
			get
			{
				return mIstAbgeschlossen;
			}
			set
			{
				mIstAbgeschlossen = value;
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

		public Schuljahr Vorgaenger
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

		public FaecherListe Faecherliste
		{
			get
			{
				return mFaecherliste;
			}
			set
			{
				mFaecherliste = value;
			}
		}

		public LehrerListe Lehrerliste
		{
			get
			{
				return mLehrerliste;
			}
			set
			{
				mLehrerliste = value;
			}
		}

		public StundentafelListe Stundentafelliste
		{
			get
			{
				return mStundentafelliste;
			}
			set
			{
				mStundentafelliste = value;
			}
		}

		public StundenlistenListe Stundenlistenliste
		{
			get
			{
				return mStundenlistenliste;
			}
			set
			{
				mStundenlistenliste = value;
			}
		}

		public KlassenListe Klassenliste
		{
			get
			{
				return mKlassenliste;
			}
			set
			{
				mKlassenliste = value;
			}
		}

		public UZVListe UZVliste
		{
			get
			{
				return mUZVliste;
			}
			set
			{
				mUZVliste = value;
			}
		}

		public KopplungsUZVListe Kopplungsuzvliste
		{
			get
			{
				return mKopplungsuzvliste;
			}
			set
			{
				mKopplungsuzvliste = value;
			}
		}

		public FachGruppierungsListe Fachgruppenliste
		{
			get
			{
				return mFachgruppenliste;
			}
			set
			{
				mFachgruppenliste = value;
			}
		}
		#endregion
	}
	#endregion
}
