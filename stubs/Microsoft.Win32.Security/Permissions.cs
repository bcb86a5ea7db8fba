// Ersatz (stand-in) für die Rechteliste und ihre Einträge der fremden Windows-Bibliothek Microsoft.Win32.Security.
// Auf diesem System sind die Rechte einer Datei ihre Rechtebits für Besitzer, Gruppe und alle anderen (Mono.Posix).
using System.Collections;
using Mono.Unix;

namespace Microsoft.Win32.Security
{
	/// <summary>
	/// Die Zugriffsrechte einer Datei: ein Eintrag je Besitzer, Gruppe und alle anderen Benutzer.
	/// </summary>
	public class Permissions : IEnumerable
	{
		#region Felder
		/// <summary>
		/// Rechte, die das Lese-, Schreib- oder Ausführungsbit einer Klasse ausmachen.
		/// </summary>
		private const AccessRights pLesen = AccessRights.FILE_READ_DATA | AccessRights.FILE_READ_EA |
			AccessRights.FILE_READ_ATTRIBUTES | AccessRights.STANDARD_RIGHTS_READ | AccessRights.SYNCHRONIZE;
		private const AccessRights pSchreiben = AccessRights.FILE_WRITE_DATA | AccessRights.FILE_APPEND_DATA |
			AccessRights.FILE_WRITE_EA | AccessRights.FILE_WRITE_ATTRIBUTES | AccessRights.STANDARD_RIGHTS_WRITE;
		private const AccessRights pAusfuehren = AccessRights.FILE_EXECUTE;

		private UnixFileSystemInfo pDatei;
		#endregion

		#region Konstruktor
		internal Permissions(UnixFileSystemInfo datei)
		{
			pDatei = datei;
		}
		#endregion

		#region Rechte geben
		/// <summary>
		/// Gibt einem Benutzer oder einer Gruppe Rechte: setzt die Bits seiner Klasse (Besitzer, Gruppe der
		/// Datei oder alle anderen), die zu den Rechten gehören. Lesen und Schreiben der Daten und Ausführen
		/// haben je ein Bit; das Löschen hängt hier am Ordner, nicht an der Datei.
		/// </summary>
		public void GrantAccess(WindowsUser trustee, AccessRights rights, AceInheritanceFlags inheritance)
		{
			FileAccessPermissions[] klasse = Klasse(trustee);
			FileAccessPermissions bits = pDatei.FileAccessPermissions;
			if ((rights & AccessRights.FILE_READ_DATA) != 0)
				bits |= klasse[0];
			if ((rights & (AccessRights.FILE_WRITE_DATA | AccessRights.FILE_APPEND_DATA)) != 0)
				bits |= klasse[1];
			if ((rights & AccessRights.FILE_EXECUTE) != 0)
				bits |= klasse[2];
			pDatei.FileAccessPermissions = bits;
			pDatei.Refresh();
		}

		/// <summary>
		/// Die Lese-, Schreib- und Ausführungsbits der Klasse, zu der der Benutzer oder die Gruppe gehört.
		/// </summary>
		private FileAccessPermissions[] Klasse(WindowsUser trustee)
		{
			if (trustee.FullName == pDatei.OwnerUser.UserName)
				return new FileAccessPermissions[] { FileAccessPermissions.UserRead, FileAccessPermissions.UserWrite, FileAccessPermissions.UserExecute };
			if (trustee.FullName == pDatei.OwnerGroup.GroupName)
				return new FileAccessPermissions[] { FileAccessPermissions.GroupRead, FileAccessPermissions.GroupWrite, FileAccessPermissions.GroupExecute };
			return new FileAccessPermissions[] { FileAccessPermissions.OtherRead, FileAccessPermissions.OtherWrite, FileAccessPermissions.OtherExecute };
		}
		#endregion

		#region Einträge
		/// <summary>
		/// Liefert die Einträge für Besitzer, Gruppe und alle anderen, wie die Datei sie jetzt hat.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			pDatei.Refresh();
			ArrayList eintraege = new ArrayList();
			eintraege.Add(Eintrag(new WindowsUser(pDatei.OwnerUser.UserName)));
			eintraege.Add(Eintrag(new WindowsUser(pDatei.OwnerGroup.GroupName)));
			eintraege.Add(Eintrag(WindowsUser.WellKnownIdentities.Users));
			return eintraege.GetEnumerator();
		}

		/// <summary>
		/// Der Eintrag eines Benutzers oder einer Gruppe mit den Rechten, die die Bits seiner Klasse geben.
		/// </summary>
		private AccessEntry Eintrag(WindowsUser trustee)
		{
			FileAccessPermissions[] klasse = Klasse(trustee);
			FileAccessPermissions bits = pDatei.FileAccessPermissions;
			AccessRights rechte = 0;
			if ((bits & klasse[0]) != 0)
				rechte |= pLesen;
			if ((bits & klasse[1]) != 0)
				rechte |= pSchreiben;
			if ((bits & klasse[2]) != 0)
				rechte |= pAusfuehren;
			return new AccessEntry(trustee, AceInheritanceFlags.None, rechte);
		}
		#endregion
	}

	/// <summary>
	/// Ein Eintrag der Rechteliste: wer welche Rechte hat.
	/// </summary>
	public class AccessEntry
	{
		#region Felder
		private WindowsUser pTrustee;
		private AceInheritanceFlags pInheritance;
		private AccessRights pRights;
		#endregion

		#region Konstruktor
		internal AccessEntry(WindowsUser trustee, AceInheritanceFlags inheritance, AccessRights rights)
		{
			pTrustee = trustee;
			pInheritance = inheritance;
			pRights = rights;
		}
		#endregion

		#region Eigenschaften
		/// <summary>
		/// Der Benutzer oder die Gruppe.
		/// </summary>
		public WindowsUser Trustee
		{
			get { return pTrustee; }
		}

		/// <summary>
		/// Die Vererbung des Eintrags.
		/// </summary>
		public AceInheritanceFlags Inheritance
		{
			get { return pInheritance; }
		}

		/// <summary>
		/// Die Rechte des Eintrags.
		/// </summary>
		public AccessRights Rights
		{
			get { return pRights; }
		}
		#endregion
	}
}
