using System;
using System.Collections;


namespace DorleTix
{
	/// <summary>
	/// Die Liste der Vorlagen, je Bundesland eine (das Laden hält sie nach Namen sortiert).
	/// </summary>
	#region public class VorlagenListe : ArrayList
	public class VorlagenListe : ArrayList
	{
		public VorlagenListe() : base()
		{
		}


		/// <summary>
		/// gibt die Vorlage an der Stelle index zurück, bei falschem Index null
		/// </summary>
		public Vorlage GetVorlage(int index)
		{
			if (index>=0 && index<this.Count)
			{
				return (Vorlage)this[index];
			}
			return null;
		}


		/// <summary>
		/// gibt die Vorlage eines Bundeslandes zurück oder null
		/// </summary>
		public Vorlage GetVorlage(string name)
		{
			foreach (Vorlage v in this)
			{
				if (v.Name == name)
				{
					return v;
				}
			}
			return null;
		}


		/// <summary>
		/// gibt die Namen (Bundesländer) aller Vorlagen zurück
		/// </summary>
		public string[] GetLaender()
		{
			string[] laender = new string[this.Count];
			for (int i = 0; i < this.Count; i++)
			{
				laender[i] = GetVorlage(i).Name;
			}
			return laender;
		}
	}
	#endregion




	/// <summary>
	/// Die Vorlage eines Bundeslandes: je Schultyp ein Schuljahr mit Fächern und Stundentafeln
	/// (aus einer .vlu-Datei), in Bayern dazu die Schultypen aus Bayern.xmu.
	/// </summary>
	#region public class Vorlage
	public class Vorlage
	{
		private string mName;
		private SchuljahrListe mSchultypenliste;
		private SortedList mSchultypen;


		public Vorlage()
		{
			mName = "";
			mSchultypenliste = new SchuljahrListe();
			mSchultypen = new SortedList();
		}


		/// <summary>
		/// die Vorlage heißt wie das Bundesland der Schule
		/// </summary>
		/// <param name="schule">die Schule der Vorlagedatei</param>
		/// <param name="schultypen">je Schultyp ein Schuljahr</param>
		public Vorlage(Schule schule, SchuljahrListe schultypen) : this()
		{
			mName = schule.Bundesland;
			mSchultypenliste = schultypen;
		}


		/// <summary>
		/// gibt die Namen der Schultypen zurück
		/// </summary>
		public string[] GetSchultypen()
		{
			string[] typen = new string[mSchultypenliste.Count];
			for (int i = 0; i < mSchultypenliste.Count; i++)
			{
				typen[i] = mSchultypenliste.GetSchuljahr(i).Name;
			}
			return typen;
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

		public SchuljahrListe Schultypenliste
		{
			get
			{
				return mSchultypenliste;
			}
			set
			{
				mSchultypenliste = value;
			}
		}

		/// <summary>
		/// die Schultypen aus Bayern.xmu: Schlüssel (WinLD-Typ) und Wert
		/// </summary>
		public SortedList Schultypen
		{
			get
			{
				return mSchultypen;
			}
			set
			{
				mSchultypen = value;
			}
		}
		#endregion
	}
	#endregion
}
