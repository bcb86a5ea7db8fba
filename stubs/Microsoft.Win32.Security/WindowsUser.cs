// Ersatz (stand-in) für die Klasse WindowsUser der fremden Windows-Bibliothek Microsoft.Win32.Security:
// ein Benutzer oder eine Gruppe, hier mit dem Namen aus diesem System.
namespace Microsoft.Win32.Security
{
	/// <summary>
	/// Ein Benutzer oder eine Gruppe, dem Rechte gegeben werden können.
	/// </summary>
	public class WindowsUser
	{
		#region Felder
		private string pFullName;
		#endregion

		#region Konstruktor
		/// <summary>
		/// Legt den Benutzer oder die Gruppe mit dem angegebenen Namen an.
		/// </summary>
		internal WindowsUser(string fullName)
		{
			pFullName = fullName;
		}
		#endregion

		#region Eigenschaften
		/// <summary>
		/// Der volle Name des Benutzers oder der Gruppe.
		/// </summary>
		public string FullName
		{
			get { return pFullName; }
		}
		#endregion

		#region Bekannte Identitäten
		/// <summary>
		/// Die vordefinierten Benutzer und Gruppen.
		/// </summary>
		public static class WellKnownIdentities
		{
			/// <summary>
			/// Die Gruppe aller Benutzer des Rechners; auf diesem System die Klasse "andere" der Rechtebits.
			/// </summary>
			public static readonly WindowsUser Users = new WindowsUser("Users");
		}
		#endregion
	}
}
