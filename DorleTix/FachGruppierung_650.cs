using System;
using System.Collections.Generic;
using System.Linq;

namespace DorleTix
{
	#region public class FachGruppierungsListe & public class FachGruppierung
	/// <summary>
	/// Liste, die alle Fachgruppierungen enthält.
	/// </summary>
	public class FachGruppierungsListe
	{
		#region member
		private Dictionary<int, FachGruppierung> mDictionary;

		protected int mNextID;
		#endregion


		#region Konstruktoren und Methoden
		/// <summary>
		/// Konstruktor der Fachgruppierungsliste
		/// </summary>
		public FachGruppierungsListe()
			: base()
		{
			mDictionary = new Dictionary<int, FachGruppierung>();
			// IDs start at 1 because a UZV with Gruppierung 0 counts as belonging to no group.
			mNextID = 1;
		}


		/// <summary>
		/// neue Gruppierung zur Gruppierungsliste hinzufügen
		/// </summary>
		/// <param name="name">Name der Gruppierung</param>
		public FachGruppierung Add(string name)
		{
			FachGruppierung fgr = new FachGruppierung(mNextID, name);
			mDictionary.Add(mNextID, fgr);
			mNextID++;
			return fgr;
		}


		/// <summary>
		/// überladene Add-Methode ist nötig, um die Gruppierung aus der UZV-Repräsentation
		/// in die FachGruppierung-Repräsentation zu überführen
		/// </summary>
		/// <param name="uzv">Objekt aus der UZV-Db</param>
		/// <param name="name">Name der Gruppierung</param>
		public FachGruppierung Add(UZV uzv, string name)
		{
			FachGruppierung fgr = null;

			// Gruppierung 0 gets a fresh ID. An existing ID not yet in the list is adopted as is,
			// and a known ID reuses that group.
			if (uzv.Gruppierung == 0)
			{
				fgr = this.Add(name);
			}
			else if (!ContainsKey(uzv.Gruppierung))
			{
				fgr = new FachGruppierung (uzv.Gruppierung, name);
				mDictionary.Add(fgr.ID, fgr);
			}
			else
			{
				fgr = this[uzv.Gruppierung];
			}

			fgr.Add(uzv);
			// This keeps the next free ID above every adopted one. For example, adopting ID 7
			// while mNextID is 3 sets it to 8.
			this.mNextID = Math.Max(mNextID, fgr.ID+1);
			return fgr;
		}


		/// <summary>
		/// Gruppierung aus der Liste entfernen
		/// </summary>
		/// <param name="id">Die Identität der zu enrfernenden Gruppe</param>
		public void Remove(int id)
		{
			// Clear runs first so every member's Gruppierung is reset to 0 before the group
			// disappears. An unknown id throws KeyNotFoundException.
			mDictionary[id].Clear();
			mDictionary.Remove(id);		
		}


		/// <summary>
		/// gibt an, ob die Liste den Schlüssel key enthält
		/// </summary>
		/// <param name="key">Der Schlüssel</param>
		/// <returns>true, wenn die Liste den Schlüssel enthält</returns>
		public bool ContainsKey(int key)
		{
			return mDictionary.ContainsKey(key);
		}
		#endregion


		#region Eigenschaften
		/// <summary>
		/// Indexer
		/// </summary>
		public FachGruppierung this[int key]
		{
			get { return mDictionary[key]; }
		}


		/// <summary>
		/// Kopie-Methode
		/// </summary>
		/// <param name="uzvListe">Der Verweis auf die neue UZV-Liste</param>
		/// <returns>Kopie der Gruppierung</returns>
		public FachGruppierungsListe DeepCopy(UZVListe uzvListe)
		{
			FachGruppierungsListe neueLst = new FachGruppierungsListe();
			foreach (UZV uzv in uzvListe.Values)
			{
				// Only grouped UZVs are carried over, so a group with no members does not appear
				// in the copy.
				if (uzv.Gruppierung > 0)
				{
					neueLst.Add(uzv, mDictionary[uzv.Gruppierung].Name);
				}
			}

			// The source counter is restored after the Add calls so the copy hands out the same
			// next ID as the original.
			neueLst.mNextID = mNextID;
			return neueLst;
		}
		#endregion
	}



	/// <summary>
	/// Einzelhelt der FachGruppierungsListe
	/// </summary>
	public class FachGruppierung
	{
		#region member
		private int mID;
		private string mName;
		private List<UZV> mListe;
		#endregion


		#region Konstruktoren und Methoden
		/// <summary>
		/// Konstruktor der Klasse FachGruppierung
		/// </summary>
		private FachGruppierung() : base()
		{
			mListe = new List<UZV>();
		}


		/// <summary>
		/// Konstruktor der Klasse FachGruppierung, der leere Liste erzeugt
		/// </summary>
		/// <param name="id">gruppenspezifische, identifizierende ID</param>
		/// <param name="name">Name der gruppierung</param>
		public FachGruppierung(int id, string name) : this()
		{
			mID = id;
			mName = name;
		}


		/// <summary>
		/// Fügt einen neuen UZV in die Gruppe ein.
		/// </summary>
		/// <param name="uzv">der hinzuzufügende UZV</param>
		public void Add(UZV uzv)
		{
			// A UZV is listed once even if added twice, but its Gruppierung is set either way.
			if (!this.mListe.Contains(uzv))
			{
				this.mListe.Add(uzv);
			}
			uzv.Gruppierung = this.mID;
		}


		/// <summary>
		/// Entfernt einen UZV aus der Gruppe
		/// </summary>
		/// <param name="uzv">der zu entfernende UZV</param>
		public void Remove(UZV uzv)
		{
			if (this.mListe.Contains(uzv))
			{
				this.mListe.Remove(uzv);
			}
			// Gruppierung is reset to 0 even when the UZV was not in this group.
			uzv.Gruppierung = 0;
		}


		/// <summary>
		/// Entfernt alle UZV aus der Gruppe.
		/// </summary>
		public void Clear()
		{
			foreach (UZV uzv in this.mListe)
			{
				uzv.Gruppierung = 0;
			}
			this.mListe.Clear();
		}
		#endregion


		#region Eigenschaften
		/// <summary>
		/// gruppenspezifische, identifizierende ID
		/// </summary>
		public int ID
		{
			get { return this.mID; }
		}


		/// <summary>
		/// Bezeichnung der Gruppe
		/// </summary>
		public string Name
		{
			get { return this.mName; }
			set { this.mName = value; }
		}
		#endregion
	}
	#endregion
}
