using System;
using System.Collections;

using SelneLin;


namespace DorleTix
{
	#region public class SchuljahrListe : RefArrayList
	/// <summary>
	/// Die Liste der Schuljahre
	/// </summary>
	public class SchuljahrListe : RefArrayList
	{		
		#region private member
		private DataInfo					pDateiInfo;
		#endregion

		#region public methods
		/// <summary>
		/// der Konstruktor
		/// </summary>
		public SchuljahrListe() : base()
		{
			pDateiInfo = new DataInfo();
		}


		/// <summary>
		/// gibt das Schuljahr an der Stelle index zurück
		/// falls der Index falsch ist, gibt die Methode null zurück
		/// </summary>
		/// <param name="index">der Index, an dem das Schuljahr steht</param>
		/// <returns>das Schuljahr an der Stelle index oder null</returns>
		public Schuljahr GetSchuljahr(int index) 
		{
			if (index>=0 && index<this.Count)
			{
				return (Schuljahr)this[index];
			}
			return null;
		}
	
	
		/// <summary>
		/// gibt das Schuljahr, das den Namen name hat, zurück
		/// falls das Schuljahr nicht existiert, gibt die Methode null zurück
		/// </summary>
		/// <param name="name">der Name des gesuchten Schuljahres</param>
		/// <param name="casesensitiv">bestimmt, ob zwischen Groß- und Kleinschreibung unterscheidet wird</param>
		/// <returns>das Schuljahr mit dem Namen name oder null</returns>
		public Schuljahr GetSchuljahr(string name, bool casesensitiv) 
		{
			IEnumerator enu = this.GetEnumerator();
			if (casesensitiv)
			{
				while (enu.MoveNext())
				{
					if (name.Equals(((Schuljahr)enu.Current).Name))
					{
						return (Schuljahr)enu.Current;
					}
				}
			}
			else
			{
				while (enu.MoveNext())
				{
					if (name.ToUpper().Equals(((Schuljahr)enu.Current).Name.ToUpper()))
					{
						return (Schuljahr)enu.Current;
					}
				}
			} 

			return null;
		}


		/// <summary>
		/// gibt das aktuelle Schuljahr zurück, 
		/// falls kein aktuelles Schuljahr gewählt ist, gibt die Methode null zurück
		/// </summary>
		/// <returns>das aktuelle Schuljahr</returns>
		public Schuljahr GetAktuellesSchuljahr()
		{
			// The first year with IstAktuelles set wins if several are flagged.
			for (int a = 0; a < this.Count; a++)
			{
				if (this.GetSchuljahr(a).IstAktuelles)
				{
					return this.GetSchuljahr(a);
				}
			}
			return null;
		}


		/// <summary>
		/// setzt das übergebene Schuljahr als aktuelles Schuljahr und
		/// setzt das Flag für das vorher aktuelle Schuljahr auf false
		/// Falls das übergebene Schuljahr nicht existiert, wird null zurückgegeben
		/// </summary>
		/// <param name="aktjahr">das neue aktuelle Schuljahr</param>
		/// <returns>das aktuelle Schuljahr</returns>
		public Schuljahr SetAktuellesSchuljahr(Schuljahr aktjahr)
		{
			// Membership is tested by name, ignoring case, not by object identity.
			if (GetSchuljahr(aktjahr.Name, false) == null)
			{
				return null;
			}
			if (aktjahr.IstAktuelles)
			{
				return aktjahr;
			}
			else
			{
				// All flags are cleared before one is set, so at most one year is current
				// afterwards.
				for (int a = 0; a < Count; a++)
				{
					GetSchuljahr(a).IstAktuelles = false;
				}
				// The flag goes on the list entry found by name, which may be a different object
				// from aktjahr.
				GetSchuljahr(aktjahr.Name, false).IstAktuelles = true;
				return aktjahr;
			}
		}
		
		
		/// <summary>
		/// kopiert die Liste 
		/// </summary>
		/// <returns>die kopierte Liste</returns>
		public SchuljahrListe DeepCopy(bool referenz) 
		{
			Schuljahr sjneu;
			SchuljahrListe listeneu = new SchuljahrListe();

			// The file info is copied into the new list's own DataInfo rather than shared with the
			// source.
			listeneu.DateiInfo = DateiInfo.DeepCopy(listeneu.DateiInfo);
			
			foreach(Schuljahr sjalt in this)
			{
				// Each year copies itself and receives the same referenz flag.
				sjneu = sjalt.DeepCopy(referenz);
				listeneu.Add(sjneu);
			}
			return listeneu;
		}
		#endregion
	

		#region public properties
		/// <summary>
		/// Fileinfo - Objekt mit Dateiinformationen
		/// </summary>
		public DataInfo DateiInfo
		{
			get
			{
				return pDateiInfo;
			}
			set 
			{
				pDateiInfo = value;
			}
		}
		#endregion
	}
	#endregion
}
