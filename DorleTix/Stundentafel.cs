using System;
using SelneLin;

namespace DorleTix
{
	/// <summary>
	/// Die Klasse enthählt alle benötigten Methoden einer Stundentafel.
	/// </summary>
	/// <remarks>
	/// Verwendet Klasse SelneLin.RefObject<br/>
	/// Klasse: DorleTix.Stundentafel.
	/// </remarks>
	[Serializable()]
	public class Stundentafel : RefObject
	{	
		private string	pName;							//Name der Stundentafel
		private string	pNameAlt;						//Alter name der STundentafel 
														//(für die Umbenennung erforderlich)
		private string	pBeschreibung;					//Beschreibung der Stundentafel
		/// <summary>
		/// Grade range is inclusive on both ends; JahrgangsstufenAnzahl relies on that.
		/// </summary>
		private int		pJahrgangsstufeVon;				//Gültig von Jahrgangsstufe
		private int		pJahrgangsstufeBis;				//Gültig bis Jahrgangsstufe
		
		///-------------------------------------------------------------
		/// Construktor ()
		///-------------------------------------------------------------
		public Stundentafel()
		{
			this.pName = "";
			this.pNameAlt= "";
			this.pBeschreibung = "";
			this.pJahrgangsstufeVon = 0;
			this.pJahrgangsstufeBis = 0;
			this.pReferenz = 0;
		}

		/// <summary>
		/// Summiert die Wochenstunden der Stundenlisten dieser Stundentafel,
		/// deren Jahrgangsstufe außerhalb des übergebenen Bereichs liegt.
		/// </summary>
		/// <param name="liste">Übrgeben wird die Stundenliste in der Klasse DorleTix.StundenlistenListe.</param>
		/// <param name="vonneu">Als Integer wird der min. Jahrgang übergeben.</param>
		/// <param name="bisneu">Als Integer wird der max. Jahrgang übergeben.</param>
		/// <returns>Als Float wird die Anzahl der Stunden zurückgegeben.</returns>
		public float ListenStunden( DorleTix.StundenlistenListe liste, int vonneu, int bisneu )
		{
			float anzahl = 0;
			// Sums hour lists of this timetable outside the range, i.e. the hours a range change
			// would remove.
			for( int i=(liste.Count-1); i>=0; i-- )
			{
				DorleTix.Stundenliste sl= liste.GetListe(i);
				if( sl.Name == this.pName )
				{
					if( sl.Jahrgangsstufe < vonneu || sl.Jahrgangsstufe > bisneu )
						anzahl += sl.StundenGesamt;
				}
			}
			return anzahl;
		}
		/// <summary>
		/// Überarbeitet die Stundenliste nach einer Bearbeitung der Stundentafel.
		/// </summary>
		/// <param name="liste">Übergibt die Stundenliste als DorleTix.StundenlistenListe</param>
		/// <param name="faecher">Übergibt die Fächerliste als DorleTix.FaecherListe</param>
		/// <remarks>
		/// Verwendet DorleTix.Stundentafel.ListenLoeschen und DorleTix.Stundentafel.ListenNeu.
		/// </remarks>
		public void ListenAktualisieren( DorleTix.StundenlistenListe liste, DorleTix.FaecherListe faecher )
		{
			// Deletion must come first so ListenNeu sees only the lists still inside the range and
			// fills the gaps.
			this.ListenLoeschen( liste, this.JahrgangsstufeVon, this.JahrgangsstufeBis );
			this.ListenNeu( liste, faecher );
		}

		/// <summary>
		/// Löscht die Stundenlisten dieser Stundentafel außerhalb der angegebenen Stufen.
		/// </summary>
		/// <param name="liste">Übergibt die Stundenliste als DorleTix.StundenlistenListe</param>
		/// <param name="bis">min Jahrgangsstufe als Integer übergeben.</param>
		/// <param name="ab">max Jahrgangsstufe als Integer übergeben.</param>
		public void ListenLoeschen( DorleTix.StundenlistenListe liste, int bis, int ab )
		{
			Stundenliste sl;
			// Runs backwards so removing an entry does not shift the ones still to be checked.
			for( int i=(liste.Count-1); i>=0; i-- )
			{
				sl = liste.GetListe(i);
				if( sl.Name == this.pName )
				{
					if( sl.Jahrgangsstufe < bis || sl.Jahrgangsstufe > ab )
						liste.Remove(sl);
				}
			}
		}

		/// <summary>
		/// Generiert die Stundenliste Neu anhand der Stundentafel- Angaben.
		/// </summary>
		/// <param name="liste">Übergibt die Stundenliste als DorleTix.StundenlistenListe</param>
		/// <param name="faecher">Übergibt die Fächerliste als DorleTix.FaecherListe</param>
		public void ListenNeu( DorleTix.StundenlistenListe liste, DorleTix.FaecherListe faecher )
		{
			// Without an existing block for this timetable, new lists are added at the end.
			int anzahl = liste.Count;
			int alt = liste.Count-1;

			for( int i=0; i<liste.Count; i++ )
			{	//'i' zeigt auf den Index des ersten Vorkommens der Stundentafel "this.Name"
				if( liste.GetListe(i).Name == this.Name )
				{
					anzahl = i;
					alt = i-1;
					while( true )
					{	//i und alt um 1 erhöhen bis "this.Name" nicht vorhanden ist.
						i++;
						alt++;
						if( i >= liste.Count )
							break;
						if( liste.GetListe(i).Name != this.Name )
							break;
					}
					break;
				}
			}
			//Stunden/Jgst neu eintragen
			int jgstvon = this.JahrgangsstufeVon;
			int jgstbis = this.JahrgangsstufeBis;
			Stundenliste neu;
			for( int i=jgstvon; i<=jgstbis; i++ )
			{
				// Grades below the block go in front of it, above it after it; grades already
				// present match neither branch and are kept.
				if( anzahl == liste.Count )
				{
					neu = new DorleTix.Stundenliste( this.Name, i, faecher );
					liste.Add(neu);
					anzahl++;
				}
				else if( i < liste.GetListe(anzahl).Jahrgangsstufe )
				{	//Eintrag vor 'anzahl'
					neu = new DorleTix.Stundenliste( this.Name, i, faecher );
					liste.Insert(anzahl, neu);
					anzahl++;
					// An insert in front shifts the block's last entry one place back, so alt
					// moves as well.
					alt++;
				}
				else if( i > liste.GetListe(alt).Jahrgangsstufe )
				{	//Eintrag nach 'alt'
					neu = new DorleTix.Stundenliste( this.Name, i, faecher );
					liste.Insert((alt+1), neu );
					alt++;
				}
				
			}	//ende For
		}

		/// <summary>
		/// bestimmt den neuen namen der STundenliste.
		/// </summary>
		/// <param name="liste">Übergibt die Stundenliste als DorleTix.StundenlistenListe</param>
		/// <param name="namealt_s">Name der Stundentafel als String</param>
		public void ListenAendern( DorleTix.StundenlistenListe liste, string namealt_s )
		{
			Stundenliste sl;
			for( int i=(liste.Count-1); i>=0; i-- )
			{
				sl = liste.GetListe(i);
				if( sl.Name == namealt_s )
				{
					sl.Name = this.Name;
					// The id is rebuilt as name, "::" and grade, e.g. "Gym" and grade 7 give
					// "Gym::7".
					sl.ID = this.Name + "::" + sl.Jahrgangsstufe_Str;
				}
			}
		}

		/// <summary>
		/// Kopiert die Stundenliste.
		/// </summary>
		public void ListenKopieren( DorleTix.StundenlistenListe liste, DorleTix.FaecherListe faecher, string namealt_s )
		{
			Stundenliste sl;
			// New lists are appended while scanning, but they carry the new name, so they are not
			// copied again unless the two names are equal.
			for( int i=0; i<liste.Count; i++ )
			{
				sl = liste.GetListe(i);
				if( sl.Name == namealt_s )
				{
					Stundenliste neu = new Stundenliste(this.Name, sl.Jahrgangsstufe, faecher);
					// Copies subject hours by position, so both lists must have been built from
					// the same subject order.
					for( int j=0; j<neu.Fachstunden.Count; j++ )
					{
						neu.Fachstunden.GetFachStunden(j).Stunden = sl.Fachstunden.GetFachStunden(j).Stunden;
						neu.Fachstunden.GetFachStunden(j).AnzahlLehrer = sl.Fachstunden.GetFachStunden(j).AnzahlLehrer;
					}
					liste.Add(neu);
				}
			}
		}
		///-------------------------------------------------------------
		/// Property: Name
		///-------------------------------------------------------------
		public string Name
		{
			set{
				this.pName = value;
			}
			get{
				return pName;
			}
		}
		///-------------------------------------------------------------
		/// Property: NameAlt
		///-------------------------------------------------------------
		public string NameAlt
		{
			set{
				this.pNameAlt = value;
			}
			get{
				return pNameAlt;
			}
		}
		///-------------------------------------------------------------
		/// Property: Beschreibung
		///-------------------------------------------------------------
		public string Beschreibung
		{
			set{
				this.pBeschreibung = value;
			}
			get{
				return pBeschreibung;
			}
		}
		///-------------------------------------------------------------
		/// Property: JahrgangsstufeVon
		///-------------------------------------------------------------
		public int JahrgangsstufeVon
		{
			set{
				this.pJahrgangsstufeVon = value;
			}
			get{
				return pJahrgangsstufeVon;
			}
		}
		public string JahrgangsstufeVon_Str
		{
			get{
				return this.pJahrgangsstufeVon.ToString();
			}
		}
		///-------------------------------------------------------------
		/// Property: JahrgangsstufeBis
		///-------------------------------------------------------------
		public int JahrgangsstufeBis
		{
			set{
				this.pJahrgangsstufeBis = value;
			}
			get{
				return pJahrgangsstufeBis;
			}
		}
		public string JahrgangsstufeBis_Str
		{
			get{
				return this.pJahrgangsstufeBis.ToString();
			}
		}
		/// <summary>
		/// Gibt die Anzahl der Jahrgangsstufen der Stundentafel wieder.
		/// </summary>
		/// <value>Anzahl der Jahrgangsstufen in diesem Stundentafel.</value>
		/// <remarks>
		/// Verwendet Stundentafel.JahrgangsstufeBis.Get,
		/// Stundentafel.JahrgangsstufeVon.Get
		/// </remarks>
		public int JahrgangsstufenAnzahl
		{
			get
			{
				// Inclusive count, e.g. grades 5 to 10 give 6.
				return this.JahrgangsstufeBis - this.JahrgangsstufeVon + 1;
			}
		}
	}
}
