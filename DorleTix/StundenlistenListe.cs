using System;
using System.Collections;


namespace DorleTix
{
	/// <summary>
	/// Die Liste der Stundenlisten aller Stundentafeln eines Schuljahres.
	/// </summary>
	#region public class StundenlistenListe : ArrayList
	[Serializable()] public class StundenlistenListe : ArrayList
	{
		public StundenlistenListe() : base()
		{
		}


		/// <summary>
		/// gibt die Stundenliste an der Stelle index zurück, bei falschem Index null
		/// </summary>
		public Stundenliste GetListe(int index)
		{
			if (index>=0 && index<this.Count)
			{
				return (Stundenliste)this[index];
			}
			return null;
		}


		/// <summary>
		/// gibt die Stundenliste mit der ID ("Stundentafel::Jahrgangsstufe") zurück oder null
		/// </summary>
		public Stundenliste GetListe(string id)
		{
			foreach (Stundenliste sl in this)
			{
				if (sl.ID == id)
				{
					return sl;
				}
			}
			return null;
		}


		/// <summary>
		/// gibt die Stundenliste einer Stundentafel für eine Jahrgangsstufe zurück oder null
		/// </summary>
		/// <param name="name">der Name der Stundentafel</param>
		/// <param name="jgst">die Jahrgangsstufe</param>
		public Stundenliste GetListe(string name, int jgst)
		{
			foreach (Stundenliste sl in this)
			{
				if (sl.Name == name && sl.Jahrgangsstufe == jgst)
				{
					return sl;
				}
			}
			return null;
		}


		/// <summary>
		/// gibt die größte Anzahl Lehrer zurück, die ein Fach in einer der Stundenlisten hat,
		/// 0, wenn das Fach in keiner Liste steht
		/// </summary>
		/// <param name="fach">das Kürzel des Fachs</param>
		public int GetAnzahlLehrer(string fach)
		{
			int anzahl = 0;
			foreach (Stundenliste sl in this)
			{
				FachStunden fs = sl.Fachstunden.GetFachStunden(fach);
				if (fs != null && fs.AnzahlLehrer > anzahl)
				{
					anzahl = fs.AnzahlLehrer;
				}
			}
			return anzahl;
		}


		/// <summary>
		/// kopiert die Liste in die übergebene Liste
		/// </summary>
		/// <param name="listeneu">die Liste, die die Kopien aufnimmt</param>
		/// <param name="referenz">wird nicht ausgewertet (Stundenlisten haben keine Referenz)</param>
		/// <returns>die Liste</returns>
		public StundenlistenListe DeepCopy(StundenlistenListe listeneu, bool referenz)
		{
			foreach (Stundenliste alt in this)
			{
				Stundenliste neu = new Stundenliste();
				neu.ID = alt.ID;
				neu.Name = alt.Name;
				neu.Jahrgangsstufe = alt.Jahrgangsstufe;
				neu.StundenVergeben = alt.StundenVergeben;
				foreach (FachStunden fs in alt.Fachstunden)
				{
					FachStunden fsneu = new FachStunden(fs.Fachname);
					fsneu.Stunden = fs.Stunden;
					fsneu.AnzahlLehrer = fs.AnzahlLehrer;
					fsneu.Art = fs.Art;
					neu.Fachstunden.Add(fsneu);
				}
				listeneu.Add(neu);
			}
			return listeneu;
		}


		/// <summary>
		/// gleicht die Fachstunden jeder Stundenliste an die Fächerliste an:
		/// ein Eintrag je Fach in deren Reihenfolge, vorhandene Werte bleiben erhalten,
		/// neue Fächer bekommen 0 Stunden, Einträge gelöschter Fächer fallen weg
		/// </summary>
		/// <param name="faecher">die Fächerliste</param>
		public void aktualisiereFachstunden(FaecherListe faecher)
		{
			foreach (Stundenliste sl in this)
			{
				FachStundenListe neu = new FachStundenListe();
				foreach (Fach fach in faecher)
				{
					FachStunden fs = sl.Fachstunden.GetFachStunden(fach.Kuerzel);
					neu.Add(fs != null ? fs : new FachStunden(fach.Kuerzel));
				}
				sl.Fachstunden = neu;
			}
		}
	}
	#endregion
}
