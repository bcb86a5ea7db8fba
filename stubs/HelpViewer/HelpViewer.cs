// Ersatz (stand-in) für den Hilfebetrachter, den Mono für Help.ShowHelp startet (MONO_HELP_VIEWER).
// Er liest keine Hilfedatei; er zeigt nur, welche Datei und welches Thema das Programm angefragt hat.
using System;
using System.Windows.Forms;

namespace HelpViewer
{
	/// <summary>
	/// Mono ruft den Betrachter mit einem Argument auf: "Datei::/Thema", oder nur "Datei", wenn kein Thema genannt ist.
	/// </summary>
	static class HelpViewer
	{
		[STAThread]
		static void Main(string[] args)
		{
			string anfrage = args.Length > 0 ? args[0] : "";
			int trenner = anfrage.IndexOf("::");
			string datei = trenner < 0 ? anfrage : anfrage.Substring(0, trenner);
			string thema = trenner < 0 ? "(keines)" : anfrage.Substring(trenner + 2).TrimStart('/');
			MessageBox.Show("Hilfedatei: " + datei + "\nThema: " + thema, "Hilfe", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
