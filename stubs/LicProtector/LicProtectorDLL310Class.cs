// Ersatz (stand-in) für die Klasse LicProtectorDLL310Class der fremden Lizenzbibliothek LicProtector.
// Er liest keine Lizenzdatei und verweigert jede Lizenz, jeden Schlüssel und jede Aktivierung:
// kein Schlüssel, kein Datum und keine Einstellung lässt ihn eine Lizenz erteilen.
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace LicProtector
{
	/// <summary>
	/// Lizenzbibliothek, die nichts lizenziert: das Programm gilt immer als nicht lizenziert.
	/// </summary>
	public class LicProtectorDLL310Class : LicProtectorDLL310
	{
		private string pLizenzDatei;

		#region Lizenzdatei
		/// <summary>
		/// Liest die Lizenzdatei nicht und antwortet, dass keine gültige Lizenz vorliegt.
		/// </summary>
		public LPStatusDLL310 Prepare(string lizenzDatei, string schluessel)
		{
			pLizenzDatei = lizenzDatei;
			return LPStatusDLL310.lpe_LFE_INVALID_STATUS;
		}

		public string GetErrorMessage(LPStatusDLL310 status)
		{
			switch (status)
			{
				case LPStatusDLL310.LP_OK:
					return "Kein Fehler.";
				case LPStatusDLL310.lpe_LFE_INVALID_STATUS:
					return "Es liegt keine gültige Lizenz vor. Die Lizenzdatei '" + pLizenzDatei +
						"' wurde nicht gelesen, denn diese Ausgabe der Lizenzbibliothek liest keine Lizenzdateien.";
				default:
					return "Lizenzfehler " + status.ToString() + " (" + ((int)status).ToString() + ").";
			}
		}

		/// <summary>
		/// Ohne Lizenzdatei gibt es keine Programmversion.
		/// </summary>
		public string GetTagValue(string modul)
		{
			return "";
		}

		/// <summary>
		/// Nie Erfolg: ohne Lizenz läuft das Programm als Demo-Version.
		/// </summary>
		public LPStatusDLL310 Validate(string modul, string kennwort, bool pruefen)
		{
			return LPStatusDLL310.lpe_LFE_INVALID_STATUS;
		}

		public int RemainingDays(string modul)
		{
			return 0;
		}

		/// <summary>
		/// Es wird kein Datum gespeichert, also auch keine Änderung erkannt.
		/// </summary>
		public bool SysdateChanged
		{
			get { return false; }
		}

		/// <summary>
		/// Die Texte gibt es nur auf Deutsch.
		/// </summary>
		public void SetLanguage(string sprache)
		{
		}

		public void ShowLicViewer()
		{
			MessageBox.Show(GetErrorMessage(LPStatusDLL310.lpe_LFE_INVALID_STATUS), "Lizenzinformationen",
				MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Es ist keine Datei offen.
		/// </summary>
		public void Quit()
		{
		}
		#endregion

		#region Lizenzwerte
		/// <summary>
		/// Ohne Lizenz gibt es keinen Käufer.
		/// </summary>
		public string GetCustomer()
		{
			return "";
		}

		/// <summary>
		/// Ohne Lizenz gibt es keine Werte (auch keine Lizenznummer "KYS").
		/// </summary>
		public string GetVal(string modul, string name)
		{
			return null;
		}

		/// <summary>
		/// Ohne Lizenzdatei kann kein Wert gespeichert werden.
		/// </summary>
		public LPStatusDLL310 SetVal(string modul, string name, string wert)
		{
			return LPStatusDLL310.lpe_LFE_INVALID_STATUS;
		}
		#endregion

		#region Lizenzierung und Aktivierung
		/// <summary>
		/// Kein Schlüssel wird angenommen.
		/// </summary>
		public LPStatusDLL310 ApplyActivationKey(string schluessel)
		{
			return LPStatusDLL310.LPStatus_InvalidLicenseKey;
		}

		/// <summary>
		/// Der Installationscode ist die Hardware-Adresse der ersten Netzwerkkarte (leer, wenn es keine gibt).
		/// </summary>
		public string GetInstCode(LPCopyProtectDLL310 schutzart)
		{
			foreach (NetworkInterface karte in NetworkInterface.GetAllNetworkInterfaces())
			{
				string adresse = karte.GetPhysicalAddress().ToString();
				if (karte.NetworkInterfaceType != NetworkInterfaceType.Loopback && adresse != "")
					return adresse;
			}
			return "";
		}

		/// <summary>
		/// Nichts ist aktiviert.
		/// </summary>
		public int GetWebActivation(string modul)
		{
			return 0;
		}

		/// <summary>
		/// Es gibt keinen Aktivierungsserver.
		/// </summary>
		public LPStatusDLL310 WebRegister(string adresse, string modul, string seriennummer, string zusatz)
		{
			return LPStatusDLL310.LPDLL310_WASERVICEERROR;
		}

		public LPStatusDLL310 CheckLicence(string adresse, string seriennummer, string modul, bool online)
		{
			return LPStatusDLL310.LPDLL310_WASERVICEERROR;
		}

		public LPStatusDLL310 DeactivateLicence(string adresse, string seriennummer)
		{
			return LPStatusDLL310.LPDLL310_WASERVICEERROR;
		}

		/// <summary>
		/// Seiten des Aktivierungsservers: es gibt sie nicht, die Schalter werden nur gemerkt.
		/// </summary>
		public bool ShowWAProgressPage { get; set; }
		public bool ShowWAStartPage { get; set; }
		public bool ShowWAResultPage { get; set; }
		#endregion
	}
}
