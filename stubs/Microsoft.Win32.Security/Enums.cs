// Ersatz (stand-in) für die Aufzählungen der fremden Windows-Bibliothek Microsoft.Win32.Security.
// Enthält nur die Namen, die InstFA verwendet; die Werte sind eigene.
using System;

namespace Microsoft.Win32.Security
{
	/// <summary>
	/// Art eines gesicherten Objekts.
	/// </summary>
	public enum SecuredObjectType
	{
		/// <summary>
		/// Eine Datei.
		/// </summary>
		SE_FILE_OBJECT = 1
	}

	/// <summary>
	/// Zugriffsrechte auf eine Datei.
	/// </summary>
	[Flags]
	public enum AccessRights
	{
		FILE_READ_DATA = 0x1,
		FILE_WRITE_DATA = 0x2,
		FILE_APPEND_DATA = 0x4,
		FILE_READ_EA = 0x8,
		FILE_WRITE_EA = 0x10,
		FILE_EXECUTE = 0x20,
		FILE_READ_ATTRIBUTES = 0x80,
		FILE_WRITE_ATTRIBUTES = 0x100,
		DELETE = 0x10000,
		STANDARD_RIGHTS_READ = 0x20000,
		STANDARD_RIGHTS_WRITE = 0x40000,
		SYNCHRONIZE = 0x100000
	}

	/// <summary>
	/// Vererbung eines Eintrags an die Objekte eines Ordners.
	/// </summary>
	[Flags]
	public enum AceInheritanceFlags
	{
		/// <summary>
		/// Keine Vererbung; so stehen die Einträge einer Datei.
		/// </summary>
		None = 0,
		ObjectInheritAce = 0x1,
		ContainerInheritAce = 0x2
	}
}
