using System.IO;

using FennoTec;
using DorleTix;



namespace NorviRio
{
	/// <summary>
	/// Beinhaltet alle Daten für die automatische Sicherung des Projektes
	/// und implementiert Methoden zum Sichern des Projektes
	/// </summary>
	public class AutoSave
	{
		//Aktuelle Schuldaten im aktuellen Schuljahr
		Schule pSchuldaten;
		//Aktuelle Schuljahresliste
		SchuljahrListe pSchuljahre;

		#region Konstruktoren
		/// <summary>
		/// A default instance has no school data, so Save needs the two-argument constructor.
		/// </summary>
		public AutoSave()
		{
			pSchuljahre = new SchuljahrListe();
		}
		/// <summary>
		/// Übergibt die Schuldaten und die Schuljahresliste
		/// um eine neue AutoSave - Instanz zu erzeugen
		/// </summary>
		/// <param name="schuldaten"></param>
		/// <param name="schuljahre"></param>
		public AutoSave(Schule schuldaten, SchuljahrListe schuljahre)
			: this()
		{
			// Deep copies freeze the state at construction, so later edits do not leak into the
			// backup.
			pSchuldaten = schuldaten.DeepCopy(true);
			pSchuljahre = schuljahre.DeepCopy(true);
		}
		#endregion

		#region Public Methods
		public void Save()
		{
			string configPath = UZV_Environment.GetConfigPath();
			string autoSaveFilename = "Unterrichtsverteilung.autosave";
			// Without the config directory, no backup is written and no error is raised. Each save
			// overwrites the same fixed file.
			if (!Directory.Exists(configPath))
				return;
			DorleTix.DataIO.SaveFileBin(configPath + autoSaveFilename, pSchuldaten, pSchuljahre,
				pSchuljahre.GetAktuellesSchuljahr());
		}
		#endregion

	}
}
