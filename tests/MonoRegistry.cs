using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Tests
{
	/// <summary>
	/// Legt Monos HKEY_LOCAL_MACHINE für den ganzen Testlauf in einen eigenen temporären Ordner (MONO_REGISTRY_PATH).
	/// Mono liest die Variable nur beim ersten Zugriff auf die Registry; darum setzt ein Modul-Initialisierer
	/// sie beim Laden der Test-Assembly, vor jedem Test. Tests, die Registry-Werte brauchen, schreiben sie selbst.
	/// </summary>
	public static class MonoRegistry
	{
		/// <summary>Der Ordner der Registry dieses Testlaufs.</summary>
		public static readonly string Pfad = Path.Combine(Path.GetTempPath(), "uzv-registry-" + Guid.NewGuid().ToString("N"));

		[ModuleInitializer]
		internal static void Einrichten()
		{
			Directory.CreateDirectory(Pfad);
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Pfad);
			// HKEY_CURRENT_USER liegt im HOME des Testlaufs (Tests.runsettings): Werte früherer Läufe weg
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(FennoTec.UZV_Environment.RegSubKey, false);
			// Monos Dateidialog öffnet im zuletzt benutzten Ordner; hat ein Test ihn gelöscht, meldet er sonst, dass
			// der Ersatz, der Desktop, fehlt, und wartet auf OK
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
		}
	}
}

namespace System.Runtime.CompilerServices
{
	/// <summary>Fehlt in .NET Framework 4.8; der Compiler braucht nur diesen Namen für Modul-Initialisierer.</summary>
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	internal sealed class ModuleInitializerAttribute : Attribute { }
}
