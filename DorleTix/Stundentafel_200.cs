using System;
using System.Collections;


namespace DorleTix
{
	#region versionsspezifische Kopien
	#region Version 2.0.0
	/// <summary>
	/// Gespeichertes Format der Stundentafeln (seit 2.00 unverändert);
	/// Namen und Typen der Felder dürfen sich nicht ändern, sonst lassen sich alte Dateien nicht mehr lesen.
	/// </summary>
	[Serializable()] public class StundentafelListe_200 : ArrayList
	{
		public StundentafelListe_200() : base()
		{
		}
	}


	[Serializable()] public class Stundentafel_200
	{
		public string pName;
		public int pID;
		public string pBeschreibung;
		public int pJahrgangsstufeVon;
		public int pJahrgangsstufeBis;

		public Stundentafel_200() : base()
		{
		}

		public Stundentafel_200(string name, int id, string beschreibung, int von, int bis) : this()
		{
			pName = name;
			pID = id;
			pBeschreibung = beschreibung;
			pJahrgangsstufeVon = von;
			pJahrgangsstufeBis = bis;
		}

		/// <summary>
		/// Die ID bleibt erhalten, da Klasse.Stundentafel auf sie verweist.
		/// NameAlt wird nicht gespeichert: er ist der Name, unter dem die Stundenlisten stehen (Umbenennen).
		/// </summary>
		public Stundentafel TafelFromCopy()
		{
			Stundentafel tafel = new Stundentafel();
			tafel.Name = pName;
			tafel.NameAlt = pName;
			tafel.ID = pID;
			tafel.Beschreibung = pBeschreibung;
			tafel.JahrgangsstufeVon = pJahrgangsstufeVon;
			tafel.JahrgangsstufeBis = pJahrgangsstufeBis;
			return tafel;
		}
	}
	#endregion
	#endregion
}
