// Ersatz (stand-in) für die Schnittstelle LicProtectorDLL310 der fremden Lizenzbibliothek LicProtector.
// Enthält nur die Mitglieder, die das Programm aufruft.
namespace LicProtector
{
	/// <summary>
	/// Zugriff auf die Lizenz eines Moduls (das Programm fragt immer das Modul "U5001").
	/// </summary>
	public interface LicProtectorDLL310
	{
		#region Lizenzdatei
		/// <summary>
		/// Öffnet die Lizenzdatei mit dem Schlüssel des Programms.
		/// </summary>
		LPStatusDLL310 Prepare(string lizenzDatei, string schluessel);
		/// <summary>
		/// Beschreibt einen Status in Worten.
		/// </summary>
		string GetErrorMessage(LPStatusDLL310 status);
		/// <summary>
		/// Liefert die Programmversion, für die die Lizenzdatei ausgestellt ist.
		/// </summary>
		string GetTagValue(string modul);
		/// <summary>
		/// Prüft die Lizenz des Moduls.
		/// </summary>
		LPStatusDLL310 Validate(string modul, string kennwort, bool pruefen);
		/// <summary>
		/// Verbleibende Tage des Test- bzw. Aktivierungszeitraums.
		/// </summary>
		int RemainingDays(string modul);
		/// <summary>
		/// true, wenn das Systemdatum seit der letzten Benutzung zurückgesetzt wurde.
		/// </summary>
		bool SysdateChanged { get; }
		void SetLanguage(string sprache);
		/// <summary>
		/// Zeigt die Lizenzinformationen an.
		/// </summary>
		void ShowLicViewer();
		/// <summary>
		/// Schließt die Lizenzdatei.
		/// </summary>
		void Quit();
		#endregion

		#region Lizenzwerte
		string GetCustomer();
		string GetVal(string modul, string name);
		LPStatusDLL310 SetVal(string modul, string name, string wert);
		#endregion

		#region Lizenzierung und Aktivierung
		/// <summary>
		/// Wendet einen Lizenz- oder Aktivierungsschlüssel an.
		/// </summary>
		LPStatusDLL310 ApplyActivationKey(string schluessel);
		string GetInstCode(LPCopyProtectDLL310 schutzart);
		/// <summary>
		/// 2, wenn das Modul online aktiviert wurde.
		/// </summary>
		int GetWebActivation(string modul);
		LPStatusDLL310 WebRegister(string adresse, string modul, string seriennummer, string zusatz);
		LPStatusDLL310 CheckLicence(string adresse, string seriennummer, string modul, bool online);
		LPStatusDLL310 DeactivateLicence(string adresse, string seriennummer);
		bool ShowWAProgressPage { set; }
		bool ShowWAStartPage { set; }
		bool ShowWAResultPage { set; }
		#endregion
	}
}
