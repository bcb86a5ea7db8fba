/*
 * Runs three small helper programs through their main forms: an update that copies program files
 * into the folder named in HKLM, a tool that changes the access bits of the licence file, and an
 * uninstall tool that deletes the licence file and writes a log. Each test creates the files and
 * registry values it needs. xUnit makes a new instance per test and calls Dispose afterwards,
 * which removes everything recorded in pAngelegt.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
	/// <summary>Die kleinen Programme 006 Update, 008 InstFA und 009 UninstallLog, je durch ihr Form_Main.</summary>
	[Collection("WinForms")]
	public class SmallProgramsTests : IDisposable
	{
		/// <summary>Der Ordner der Lizenzdateien, wie 007, 008 und 009 ihn bilden.</summary>
		static readonly string LizenzOrdner = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "EasyTime", "Unterrichtsverteilung 5.0");
		static readonly string LizenzDatei = Path.Combine(LizenzOrdner, "DS_Uzv.lic");
		static readonly string InfoDatei = Path.Combine(LizenzOrdner, "Uninstall.info");
		/// <summary>
		/// Paths to remove in Dispose; folders are deleted with their content, anything else as a
		/// single file.
		/// </summary>
		readonly List<string> pAngelegt = new List<string>();

		/// <summary>Schreibt eine Datei, die der Test am Ende wieder löscht (wie die Ordner in pAngelegt).</summary>
		void Anlegen(string datei, string text)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(datei));
			File.WriteAllText(datei, text);
			pAngelegt.Add(datei);
		}

		public void Dispose()
		{
			// File.Delete raises no error for a file that is already gone, so a path that no
			// longer exists does not fail the cleanup.
			foreach (string pfad in pAngelegt)
				if (Directory.Exists(pfad))
					Directory.Delete(pfad, true);
				else
					File.Delete(pfad);
		}

		#region 006 Update
		/// <summary>
		/// The files the update is expected to copy; after the run each is compared byte for byte
		/// with its source.
		/// </summary>
		static readonly string[] UpdateDateien = { "DS_Uzv.exe", "SelneLin.dll", "LorreTia.dll", "DraraVio.dll", "DorleTix.dll", "FennoTec.dll", "EasyTime_URV.chm" };

		/// <summary>Ein leerer Programmordner, den der HKLM-Wert Help_Std nennt.</summary>
		string Programmordner()
		{
			// A new folder name for each call, ending in a separator so callers can append file
			// names directly.
			string ordner = Path.Combine(Path.GetTempPath(), "uzv-programm-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(ordner);
			pAngelegt.Add(ordner);
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\BririTra\UZVerw50\Folders"))
				key.SetValue("Help_Std", ordner);
			return ordner;
		}

		[Fact]
		public void UpdateCopiesFilesIntoProgramFolder()
		{
			string ordner = Programmordner();
			// The old exe holds "alt" while the source holds other bytes, so the later comparison
			// shows whether it was overwritten; the next test shows that an empty folder offers no
			// update.
			File.WriteAllText(ordner + "DS_Uzv.exe", "alt");
			// Die Quellen liegen im Ordner des laufenden Programms; was dort fehlt, legt der Test an.
			foreach (string name in UpdateDateien.Where(n => !File.Exists(Path.Combine(Application.StartupPath, n))))
				Anlegen(Path.Combine(Application.StartupPath, name), "neu");

			using (Update.Form_Main form = new Update.Form_Main())
			{
				form.Show();
				// Clicking Weiter must show no message box, and afterwards OK must be visible.
				Assert.Empty(MainFormFixture.Meldungen(() => ((Button)form.Controls["But_Weiter"]).PerformClick()));
				Assert.True(form.Controls["But_OK"].Visible);
			}
			foreach (string name in UpdateDateien)
				Assert.Equal(File.ReadAllBytes(Path.Combine(Application.StartupPath, name)), File.ReadAllBytes(ordner + name));
		}

		[Fact]
		public void UpdateWithoutInstalledProgramOffersNothing()
		{
			// Only the registry value and an empty folder exist, so the form is expected to
			// disable Weiter and say so in its label.
			Programmordner();
			using (Update.Form_Main form = new Update.Form_Main())
			{
				Assert.False(form.Controls["But_Weiter"].Enabled);
				Assert.StartsWith("Es konnte keine updatefähige Version", form.Controls["Lbl_Info_1"].Text);
			}
		}
		#endregion

		#region 008 InstFA
		/// <summary>Die Rechtebits der Datei, wie ls sie zeigt (z. B. -rw-r--r--).</summary>
		static string Rechte(string datei)
		{
			// Shell execution is turned off because redirecting standard output requires it; %A
			// prints the bits in the form that ls uses.
			ProcessStartInfo info = new ProcessStartInfo("stat", "-c %A \"" + datei + "\"") { RedirectStandardOutput = true, UseShellExecute = false };
			using (Process stat = Process.Start(info))
				return stat.StandardOutput.ReadToEnd().Trim();
		}

		[Fact]
		public void InstFAGrantsUsersAccessToLicenceFile()
		{
			Anlegen(LizenzDatei, "Lizenz");
			Anlegen(InfoDatei, "Nutzer=Test");
			string vorher = Rechte(LizenzDatei);

			using (InstFA.Form_Main form = new InstFA.Form_Main())
				Assert.Empty(MainFormFixture.Meldungen(() => form.ShowDialog()));

			// The bits must change, and the last three, those for other users, must read rwx.
			Assert.NotEqual(vorher, Rechte(LizenzDatei));
			Assert.EndsWith("rwx", Rechte(LizenzDatei));
		}
		#endregion

		#region 009 UninstallLog
		[Fact]
		public void UninstallLogDeletesLicenceAndWritesCode()
		{
			string log = Path.Combine(Application.StartupPath, "deinstallationslog.txt");
			Anlegen(LizenzDatei, "Lizenz");
			// So schreibt 007 (Class_Registry.WriteUninstallInfo) die Datei: Kommentare, dann Schlüssel=Wert.
			Anlegen(InfoDatei, "# Deinstallationsinformationen\nNutzer=Erika Muster\nLizenznummer=12345-12345-12345-12345-12345-12345\nCode=12345678\nAktivierung=1\n");
			// The log is written by the program, so only its path is recorded here for cleanup.
			pAngelegt.Add(log);

			using (UninstallLog.Form_Main form = new UninstallLog.Form_Main(new[] { "Deinstallation_Erlaubt" }))
				MainFormFixture.Meldungen(() => form.ShowDialog());

			Assert.False(File.Exists(LizenzDatei));
			// The expected code is the one the tool writes for the info file created above.
			Assert.Contains("Deinstallationscode: 161718192021", File.ReadAllText(log));
		}

		[Fact]
		public void UninstallLogRefusesWithoutArgument()
		{
			Anlegen(LizenzDatei, "Lizenz");
			using (UninstallLog.Form_Main form = new UninstallLog.Form_Main(new string[0]))
				Assert.StartsWith("Programm nicht ausführbar.: ", Assert.Single(MainFormFixture.Meldungen(() => form.ShowDialog())));
			Assert.True(File.Exists(LizenzDatei));
		}
		#endregion
	}
}
