using System;
using SelneLin;
using System.Collections;

namespace DorleTix
{
	/// <summary>
	/// Die Klasse enthählt als Klasse DorleTix.Stundentafel gespeicherte Stundentafeln und verwaltet diese.
	/// </summary>
	/// <remarks>
	/// Verwendet Klasse SelneLin.RefArrayList<br/>
	/// Klasse: DorleTix.StundentafelListe.
	/// </remarks>
	[Serializable()]
	public class StundentafelListe : RefArrayList
	{
		public StundentafelListe()
		{
		}

		/// <summary>
		/// Holt sich eine Stundentafel anhand des im Übergabeparameter übergebenen Index.
		/// </summary>
		/// <param name="index">Index der gewünschten Stundentafel als Integer.</param>
		/// <returns>Stundentafel in der Klasse DorleTix.Stundentafel</returns>
		public Stundentafel GetTafel(int index)
		{
			// Out of range indexes give null instead of throwing.
			if( index >= 0  && index < this.Count )
			{
				return (DorleTix.Stundentafel)this[index];
			}
			return null;
		}

		/// <summary>
		/// Holt sich eine Stundentafel anhand der im Übergabeparameter übergebenen ID bzw. Index.
		/// </summary>
		/// <param name="id">ID der gewünschten Stundentafel als Objekt übergeben oder ggf. Index.</param>
		/// <returns>Stundentafel in der Klasse DorleTix.Stundentafel</returns>
		public Stundentafel GetTafel( int id, SelneLin.SearchType typ )
		{
			// A search type other than Index or ID always gives null.
			if( typ == SearchType.Index )
			{
				if( id >= 0  && id < this.Count )
				{
					return (DorleTix.Stundentafel)this[id];
				}
			}
			else if( typ == SearchType.ID )
			{
				IEnumerator o = (IEnumerator)this.GetEnumerator();
				while( o.MoveNext() )
				{
					// Matches the boxed int against the stored ID, so the ID must hold an int for
					// a match.
					if( id.Equals( ((DorleTix.Stundentafel)o.Current).ID ) )
					{
						return (DorleTix.Stundentafel)o.Current;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Holt die Stundentafel aus dieser Liste mit dem angegebenen Namen.
		/// </summary>
		/// <param name="name">Zu suchender Name als String.</param>
		/// <returns>Stundentafel in der Klasse DorleTix.Stundentafel</returns>
		public Stundentafel GetTafel(string name, bool casesensitiv)
		{
			IEnumerator o;
			if( casesensitiv )
			{
				o = (IEnumerator)this.GetEnumerator();
				while( o.MoveNext() )
				{
					if( name.Equals((((DorleTix.Stundentafel)o.Current).Name)))
					{
						return (DorleTix.Stundentafel)o.Current;
					}
				}
			}
			else
			{
				o = (IEnumerator)this.GetEnumerator();
				while( o.MoveNext() )
				{
					// Both sides are upper cased for a case insensitive compare; a null name
					// throws.
					if( name.ToUpper().Equals((((DorleTix.Stundentafel)o.Current).Name).ToUpper()))
					{
						return (DorleTix.Stundentafel)o.Current;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Kopiert die Liste und gibt eine Kopie der Liste ohne Referenz zurück.
		/// </summary>
		/// <param name="listeneu">Leere Stundentafelliste in der Klasse DorleTix.StundentafelListe</param>
		/// <param name="referenz">Wird nicht ausgewertet.</param>
		/// <returns>Kopiert die Liste und gibt eine Kopie der Liste ohne Referenz zurück.</returns>
		public DorleTix.StundentafelListe DeepCopy(DorleTix.StundentafelListe listeneu, bool referenz)
		{
			Stundentafel copy, tafel;
			for (int i=0; i<this.Count; i++)
			{	
				copy = this.GetTafel(i);
				tafel = new Stundentafel();
				tafel.Name					= copy.Name;
				tafel.NameAlt				= copy.NameAlt;
				tafel.Beschreibung			= copy.Beschreibung;
				tafel.JahrgangsstufeVon		= copy.JahrgangsstufeVon;
				tafel.JahrgangsstufeBis		= copy.JahrgangsstufeBis;
				tafel.ID					= copy.ID;
				// The name history NameAlt is copied too, so a rename pending on the original
				// stays pending on the copy.
				listeneu.Add(tafel, false);	// "false" damit bei Duplizierung einer Stundentafel auch neue Referenz erstellt wird
			}
			return listeneu;
		}
	}
}
