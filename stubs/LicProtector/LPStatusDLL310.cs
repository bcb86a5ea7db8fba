// Ersatz (stand-in) für die Aufzählungen der fremden Lizenzbibliothek LicProtector.
// Enthält nur die Namen, die das Programm verwendet; die Werte sind eigene.
namespace LicProtector
{
	/// <summary>
	/// Ergebnis einer Anfrage an die Lizenzbibliothek. Die Aufrufer schreiben den Erfolg verschieden,
	/// alle diese Namen haben denselben Wert. Fehler, die ein Aufrufer unterscheidet, haben eigene Werte.
	/// </summary>
	public enum LPStatusDLL310
	{
		#region Erfolg
		LPSTATUSDLL310_OK = 0,
		LP_OK = 0,
		LPDLL310_OK = 0,
		LPStatus_OK = 0,
		LPStatus_Success = 0,
		lpe_SUCCESS = 0,
		ValidLicense = 0,
		#endregion

		#region Lizenzdatei
		/// <summary>
		/// Keine gültige Lizenz: das Programm läuft als Demo-Version.
		/// </summary>
		lpe_LFE_INVALID_STATUS = 1,
		DemoVersion = 1,
		/// <summary>
		/// Der Testzeitraum ist abgelaufen.
		/// </summary>
		lpe_LFE_DATE_EXP = 2,
		/// <summary>
		/// Der Aktivierungszeitraum ist abgelaufen.
		/// </summary>
		lpe_LFE_EST_TOTAL_EXPIRED = 3,
		#endregion

		#region Schlüssel und Aktivierung
		LP_ACTIVATIONKEY_CORRUPT = 4,
		LP_MAXIMUMUSAGECOUNT_REACHED = 5,
		LP_HARDWARE_NOT_FOUND = 6,
		LPStatus_InvalidLicenseKey = 7,
		LPStatus_SystemKeyIsInvalid = 8,
		LPStatus_LpKeyNotValidOrIncompatible = 9,
		#endregion

		#region Aktivierungsserver
		LPDLL310_WAPROXYERROR = 10,
		LPDLL310_WASERVICEERROR = 11
		#endregion
	}

	/// <summary>
	/// Art des Kopierschutzes, nach der der Installationscode gebildet wird.
	/// </summary>
	public enum LPCopyProtectDLL310
	{
		/// <summary>
		/// Der Installationscode ist an die Netzwerkkarte des Rechners gebunden.
		/// </summary>
		LP_CP_MACADDRESS = 1
	}
}
