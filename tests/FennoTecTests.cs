/*
 * Tests the licence dialogs on their own, without the main form, and the round trip of settings
 * through EasyTime.config and the registry. Each dialog gets its licence object through DXC_LicObj
 * before Show. The test then clicks a button and reads the outcome from the dialog's DXC_
 * properties and from the message boxes collected by MainFormFixture.Meldungen. The configuration
 * and registry tests write values, change them in memory and read them back, so a pass shows that
 * the stored values won.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FennoTec;
using LicProtector;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Lizenzdialoge (mit dem verweigernden Ersatz der Lizenzbibliothek), Konfigurationsdatei und Registry.
	/// Der Testlauf hat ein eigenes HOME (Tests.runsettings), also auch eine eigene Registry und eigene Datenordner.
	/// </summary>
	[Collection("WinForms")]
	public class FennoTecTests
	{
		static FennoTecTests()
		{
			// Die Rechteprüfung der Lizenzdialoge schreibt in den Ordner der Lizenzdatei, den sonst das Setup anlegt.
			string ordner = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Lizenz") + "/";
			Directory.CreateDirectory(ordner);
			typeof(UZV_Environment).GetField("LicenceInfoDir").SetValue(null, ordner);
		}

		[Fact]
		public void JederLizenzdialogEntstehtMitSeinenRessourcen()
		{
			// Creates each dialog type through its parameterless constructor, which loads its
			// designer resources.
			foreach (Type typ in new[] { typeof(Form_Abgelaufen1), typeof(Form_Abgelaufen2), typeof(Form_Abgelaufen3),
				typeof(Form_Aktivierung), typeof(Form_Deaktivierung), typeof(Form_EndeNachricht1), typeof(Form_EndeNachricht2),
				typeof(Form_LizenzEingeben), typeof(Form_LizenzErfolgreich) })
			{
				using (Form dialog = (Form)Activator.CreateInstance(typ))
				{
					Control bild = dialog.Controls["pictureBox1"];
					// A dialog without pictureBox1 passes; one with it must have its image loaded.
					// The indexer Controls[name] only searches direct children; the type name
					// becomes the failure message.
					Assert.True(bild == null || ((PictureBox)bild).Image != null, typ.Name);
					if (dialog is Form_Abgelaufen3)
						Assert.NotEmpty(dialog.Controls["Lbl_Info_2"].Text);
				}
			}
			// Form_Kaufen lädt seine Texte neben der exe; die exe des Testlaufs ist der Testhost im SDK,
			// also werden hier die mitgelieferten Texte so geladen, wie das Formular es tut.
			Assert.NotNull(new ComponentResourceManager(typeof(Form_Kaufen)).GetObject("pictureBox1.Image"));
			using (RichTextBox text = new RichTextBox())
			{
				// LoadFile with a path reads the file as RTF, so each text must be valid rich text
				// next to the test assembly.
				text.LoadFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "kondlg03a.txr"));
				Assert.Contains("Lizenznummer", text.Text);
				text.LoadFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "kondlg03b.txr"));
				Assert.Contains("gewünschte Anzahl der Lizenzen", text.Text);
			}
		}

		[Fact]
		public void LizenznummerSpeichernEndetBeiFalscherLizenznummer()
		{
			using (Form_LizenzEingeben dialog = new Form_LizenzEingeben())
			{
				// The plain library object refuses any licence number.
				dialog.DXC_LicObj = new LicProtectorDLL310Class();
				dialog.DXC_SchulName = "Gymnasium am Markt";
				dialog.Controls["Txt_Lizenznummer"].Text = "ABCDE-12345-FGHIJ";
				dialog.Show();

				// Exactly one message with the wrong-number title; the dialog then reports -1 as
				// its result.
				Assert.StartsWith("Falsche Lizenznummer: ", Assert.Single(MainFormFixture.Meldungen(((Button)dialog.Controls["But_Lizenz"]).PerformClick)));
				Assert.Equal(-1, dialog.DXC_LizenzierungErfolgreich);
			}
		}

		[Fact]
		public void AktivierungEndetOhneLizenzUndBeiFalschemCode()
		{
			using (Form_Aktivierung dialog = new Form_Aktivierung())
			{
				dialog.DXC_LicObj = new LicProtectorDLL310Class();
				dialog.Show();
				// Without a stored licence number, online activation stops at once with a single
				// message.
				Assert.StartsWith("Fehlende Lizenznummer: ", Assert.Single(MainFormFixture.Meldungen(((Button)dialog.Controls["But_Online"]).PerformClick)));
				Assert.Equal(Aktivierungsarten.Keine, dialog.DXC_Aktivierungsart);
			}
			using (Form_Aktivierung dialog = new Form_Aktivierung())
			{
				// MitLizenznummer reports a stored number, so this dialog gets past that step and
				// fails on the activation codes; both cases leave Aktivierungsart at Keine.
				dialog.DXC_LicObj = new MitLizenznummer();
				dialog.Controls["Txt_AktCode1"].Text = "CODE-1";
				dialog.Controls["Txt_AktCode2"].Text = "CODE-2";
				dialog.Show();
				Assert.StartsWith("Falscher Aktivierungscode: ", Assert.Single(MainFormFixture.Meldungen(((Button)dialog.Controls["But_Lizenz"]).PerformClick)));
				Assert.Equal(Aktivierungsarten.Keine, dialog.DXC_Aktivierungsart);
			}
		}

		[Fact]
		public void KonfigurationsdateiLiestSichZurueck()
		{
			string datei = UZV_Environment.GetConfigPath() + "EasyTime.config";
			Directory.CreateDirectory(UZV_Environment.GetConfigPath());
			// Deleting the file first makes the read below see only what WriteConfigFile writes
			// next.
			File.Delete(datei);
			Color farbe = Color.FromArgb(255, 1, 2, 3);
			UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Kopplung_BG] = farbe;
			UZV_Environment.AutosaveIntervall = 7;
			UZV_Environment.MaxUndoSteps = 33;
			UZV_Environment.WriteConfigFile();

			// Overwrites the written values in memory, so the assertions can only pass if reading
			// restores them from the file.
			UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Kopplung_BG] = Color.Lavender;
			UZV_Environment.AutosaveIntervall = 15;
			UZV_Environment.MaxUndoSteps = 20;
			List<StartErrorInformation> meldungen = new List<StartErrorInformation>();
			// ein Vorlagenordner ohne die allgemeine Datei, auch wenn ein Test vorher das Programm gestartet hat
			System.Reflection.FieldInfo vorlagen = typeof(UZV_Environment).GetField("PresetPath", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
			object vorher = vorlagen.GetValue(null);
			vorlagen.SetValue(null, Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + "/");
			UZV_Environment.ReadConfigFile(meldungen);
			vorlagen.SetValue(null, vorher);

			Assert.Equal(farbe.ToArgb(), UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Kopplung_BG].ToArgb());
			Assert.Equal(7, UZV_Environment.AutosaveIntervall);
			Assert.Equal(33, UZV_Environment.MaxUndoSteps);
			// Nur die allgemeine Datei im Vorlagenordner fehlt: eine Warnung.
			Assert.Equal(2, Assert.Single(meldungen).Level);
		}

		[Fact]
		public void LetzteDateienUndMeldungszustaendeUeberstehenDieRegistry()
		{
			// An empty key, then two recent files; the later one, neu.lzv, ends up first.
			Registry.CurrentUser.DeleteSubKeyTree(UZV_Environment.RegSubKey, false);
			UZV_Environment.UpdateRecentFiles("alt.lzv", true);
			UZV_Environment.UpdateRecentFiles("neu.lzv", true);
			UZV_Environment.SetNachrichtenAnzeige("StartHinweis", false);
			UZV_Environment.SetNachrichtenAnzeige("SpeicherHinweis", true);
			new UZV_Environment().WriteToRegistry();

			// Changes the in-memory state after writing, so reading the registry must bring back
			// the written order and flags.
			UZV_Environment.UpdateRecentFiles("neu.lzv", false);
			UZV_Environment.SetNachrichtenAnzeige("StartHinweis", true);
			new UZV_Environment().ReadFromRegistry();

			Assert.Equal("neu.lzv", UZV_Environment.GetRecentFiles()[0]);
			Assert.Equal("alt.lzv", UZV_Environment.GetRecentFiles()[1]);
			Assert.Equal(UZV_Environment.Anzeige.Nein, UZV_Environment.GetNachrichtenAnzeige("StartHinweis"));
			Assert.Equal(UZV_Environment.Anzeige.Ja, UZV_Environment.GetNachrichtenAnzeige("SpeicherHinweis"));
			// Geschrieben in die Registry des Testlaufs, nicht in die des Benutzers.
			string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			// HOME of the test run lies below the temp folder. The registry is kept as folders
			// under .mono/registry, so the key can be checked on disk.
			Assert.StartsWith(Path.GetTempPath(), home);
			Assert.True(Directory.Exists(Path.Combine(home, ".mono/registry/CurrentUser/software/briritra/uzverw50/recentfiles")));
		}

		/// <summary>
		/// Lizenzobjekt mit gespeicherter Lizenznummer; alles andere beantwortet der verweigernde Ersatz.
		/// </summary>
		class MitLizenznummer : LicProtectorDLL310
		{
			/// <summary>
			/// Every member except GetVal passes the call on to a plain LicProtectorDLL310Class
			/// object, which refuses.
			/// </summary>
			readonly LicProtectorDLL310Class pErsatz = new LicProtectorDLL310Class();
			/// <summary>
			/// Returns LIZENZ- followed by forty sevens for any module and name.
			/// </summary>
			public string GetVal(string modul, string name) => "LIZENZ-" + new string('7', 40);
			public LPStatusDLL310 Prepare(string datei, string schluessel) => pErsatz.Prepare(datei, schluessel);
			public string GetErrorMessage(LPStatusDLL310 status) => pErsatz.GetErrorMessage(status);
			public string GetTagValue(string modul) => pErsatz.GetTagValue(modul);
			public LPStatusDLL310 Validate(string modul, string kennwort, bool pruefen) => pErsatz.Validate(modul, kennwort, pruefen);
			public int RemainingDays(string modul) => pErsatz.RemainingDays(modul);
			public bool SysdateChanged => pErsatz.SysdateChanged;
			public void SetLanguage(string sprache) => pErsatz.SetLanguage(sprache);
			public void ShowLicViewer() => pErsatz.ShowLicViewer();
			public void Quit() => pErsatz.Quit();
			public string GetCustomer() => pErsatz.GetCustomer();
			public LPStatusDLL310 SetVal(string modul, string name, string wert) => pErsatz.SetVal(modul, name, wert);
			public LPStatusDLL310 ApplyActivationKey(string schluessel) => pErsatz.ApplyActivationKey(schluessel);
			public string GetInstCode(LPCopyProtectDLL310 art) => pErsatz.GetInstCode(art);
			public int GetWebActivation(string modul) => pErsatz.GetWebActivation(modul);
			public LPStatusDLL310 WebRegister(string a, string m, string s, string z) => pErsatz.WebRegister(a, m, s, z);
			public LPStatusDLL310 CheckLicence(string a, string s, string m, bool o) => pErsatz.CheckLicence(a, s, m, o);
			public LPStatusDLL310 DeactivateLicence(string a, string s) => pErsatz.DeactivateLicence(a, s);
			public bool ShowWAProgressPage { set { pErsatz.ShowWAProgressPage = value; } }
			public bool ShowWAStartPage { set { pErsatz.ShowWAStartPage = value; } }
			public bool ShowWAResultPage { set { pErsatz.ShowWAResultPage = value; } }
		}
	}
}
