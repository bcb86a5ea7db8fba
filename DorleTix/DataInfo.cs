using System;

using FennoTec;


namespace DorleTix
{
	/// <summary>
	/// Die Informationen einer Projektdatei: Programm- und Dateiversion, Datum der Erstellung
	/// und der letzten Änderung, Info-Text und der Dateiname, unter dem in der Demo-Version
	/// eine gekürzte Datei geöffnet wurde.
	/// </summary>
	/// <remarks>
	/// Ein neues Objekt trägt die Version, die SaveFileBin schreibt (Dateiformat 5.00).
	/// </remarks>
	#region public class DataInfo
	public class DataInfo
	{
		private string mVersion_Programm;
		private int mVersion_Datei;
		private string mVersion_Datei_Str;
		private string mDatum_Erstellung;
		private string mDatum_Aenderung;
		private string mInfo;
		private string mWarnung_Demo;


		public DataInfo()
		{
			Reset();
		}


		/// <summary>
		/// setzt alle Werte auf die eines neuen, noch nicht gespeicherten Projekts zurück
		/// </summary>
		public void Reset()
		{
			mVersion_Programm = UZV_Environment.ProgrammVersion;
			mVersion_Datei = 500;
			mVersion_Datei_Str = "5.00";
			mDatum_Erstellung = "";
			mDatum_Aenderung = "";
			mInfo = "";
			mWarnung_Demo = "";
		}


		/// <summary>
		/// kopiert die Werte in das übergebene Objekt
		/// </summary>
		/// <returns>das übergebene Objekt</returns>
		public DataInfo DeepCopy(DataInfo infoneu)
		{
			infoneu.Version_Programm = mVersion_Programm;
			infoneu.Version_Datei = mVersion_Datei;
			infoneu.Version_Datei_Str = mVersion_Datei_Str;
			infoneu.Datum_Erstellung = mDatum_Erstellung;
			infoneu.Datum_Aenderung = mDatum_Aenderung;
			infoneu.Info = mInfo;
			infoneu.Warnung_Demo = mWarnung_Demo;
			return infoneu;
		}


		#region Getter- und Setter-Methoden
		public string Version_Programm
		{
			get
			{
				return mVersion_Programm;
			}
			set
			{
				mVersion_Programm = value;
			}
		}

		public int Version_Datei
		{
			get
			{
				return mVersion_Datei;
			}
			set
			{
				mVersion_Datei = value;
			}
		}

		public string Version_Datei_Str
		{
			get
			{
				return mVersion_Datei_Str;
			}
			set
			{
				mVersion_Datei_Str = value;
			}
		}

		public string Datum_Erstellung
		{
			get
			{
				return mDatum_Erstellung;
			}
			set
			{
				mDatum_Erstellung = value;
			}
		}

		public string Datum_Aenderung
		{
			get
			{
				return mDatum_Aenderung;
			}
			set
			{
				mDatum_Aenderung = value;
			}
		}

		public string Info
		{
			get
			{
				return mInfo;
			}
			set
			{
				mInfo = value;
			}
		}

		/// <summary>
		/// der Dateiname, unter dem in der Demo-Version nur ein Teil der Klassen geladen wurde
		/// </summary>
		public string Warnung_Demo
		{
			get
			{
				return mWarnung_Demo;
			}
			set
			{
				mWarnung_Demo = value;
			}
		}
		#endregion
	}
	#endregion
}
