// Ersatz (stand-in) für die Klasse SecuredObject der fremden Windows-Bibliothek Microsoft.Win32.Security:
// eine Datei mit Besitzer, Gruppe und Rechten, gelesen aus dem Dateisystem dieses Systems (Mono.Posix).
using System.IO;
using Mono.Unix;

namespace Microsoft.Win32.Security
{
	/// <summary>
	/// Ein gesichertes Objekt: eine Datei mit Besitzer, Gruppe und Zugriffsrechten.
	/// </summary>
	public class SecuredObject
	{
		#region Felder
		private string pObjectName;
		private SecuredObjectType pObjectType;
		private UnixFileSystemInfo pDatei;
		private Permissions pPermissions;
		#endregion

		#region Konstruktor
		/// <summary>
		/// Öffnet die Datei; fehlt sie, wird eine Ausnahme geworfen.
		/// </summary>
		/// <param name="objectName">Pfad der Datei, auch mit Windows-Trennzeichen.</param>
		/// <param name="objectType">Art des Objekts.</param>
		public SecuredObject(string objectName, SecuredObjectType objectType)
		{
			pObjectName = objectName;
			pObjectType = objectType;
			// Die Windows-Trennzeichen des Aufrufers gelten hier als Trennzeichen dieses Systems.
			pDatei = UnixFileSystemInfo.GetFileSystemEntry(objectName.Replace('\\', Path.DirectorySeparatorChar));
			pPermissions = new Permissions(pDatei);
		}
		#endregion

		#region Eigenschaften
		/// <summary>
		/// Der Name (Pfad) des Objekts.
		/// </summary>
		public string ObjectName
		{
			get { return pObjectName; }
		}

		/// <summary>
		/// Die Art des Objekts.
		/// </summary>
		public SecuredObjectType ObjectType
		{
			get { return pObjectType; }
		}

		/// <summary>
		/// Der Besitzer der Datei.
		/// </summary>
		public WindowsUser Owner
		{
			get { return new WindowsUser(pDatei.OwnerUser.UserName); }
		}

		/// <summary>
		/// Die Gruppe der Datei.
		/// </summary>
		public WindowsUser Group
		{
			get { return new WindowsUser(pDatei.OwnerGroup.GroupName); }
		}

		/// <summary>
		/// Die Zugriffsrechte der Datei.
		/// </summary>
		public Permissions Permissions
		{
			get { return pPermissions; }
		}
		#endregion
	}
}
