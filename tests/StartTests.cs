/*
 * Tests start the main form through MainFormFixture and read its private fields by name to check
 * the first state of the program. The first test clears the user's registry subkey, so the start
 * looks like a new user's, then checks the start screen, the example file and the loaded
 * templates. The second opens the example, records which grids raise Paint and which UI-thread
 * exceptions occur, and forces a repaint and a draw into a bitmap. It then expects no caught
 * exception and no painting-error text newly written to the log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DorleTix;
using FennoTec;
using Microsoft.Win32;
using NorviRio;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Der Start des Hauptprogramms hinter der Lizenzprüfung: Vorlagen und Konfiguration aus dem
	/// mitgelieferten Ordner, Startbildschirm mit dem Beispiel, Hauptfenster mit geöffnetem Beispiel.
	/// </summary>
	[Collection("WinForms")]
	public class StartTests
	{
		[Fact]
		public void StartScreenOffersExampleAndPresetsAreLoaded()
		{
			// ein neuer Benutzer: nichts in HKEY_CURRENT_USER
			Registry.CurrentUser.DeleteSubKeyTree(UZV_Environment.RegSubKey, false);
			using (Form_Main form = MainFormFixture.Starte())
			{
				Assert.True(MainFormFixture.Feld<Panel>(form, "Panel_Startbildschirm").Visible);
				Assert.True(MainFormFixture.Feld<Control>(form, "PBox_SB_BeispielProjekt").Visible);
				Assert.True(File.Exists(UZV_Environment.GetExamplePath() + "beispiel.lzv"));

				VorlagenListe vorlagen = MainFormFixture.Feld<VorlagenListe>(form, "mVorlagen");
				// Assert.Equal compares sequences in order, so these checks also fix the order of
				// countries and school types.
				Assert.Equal(new[] { "Bayern", "Nordrhein-Westfalen" }, vorlagen.GetLaender());
				Assert.Equal(new[] { "Gymnasium", "Realschule", "Hauptschule" }, vorlagen.GetVorlage("Nordrhein-Westfalen").GetSchultypen());
				Assert.Equal(new[] { "GY", "MS", "RS" }, vorlagen.GetVorlage("Bayern").Schultypen.Keys.Cast<string>());
			}
		}

		[Fact]
		public void MainWindowToolbarAndGridPaintWithExampleOpen()
		{
			// Die Tabelle fängt Fehler beim Zeichnen selbst ab und schreibt sie ins Protokoll.
			string protokoll = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "EasyTime.log");
			Func<string> lies = () => File.Exists(protokoll) ? File.ReadAllText(protokoll) : "";
			// Only text appended after this length is checked, so log entries from earlier tests
			// or runs cannot fail the test.
			int vorher = lies().Length;
			List<Exception> fehler = new List<Exception>();
			// Exceptions on the UI thread reach this event instead of being thrown into the test,
			// so they are collected and asserted empty.
			ThreadExceptionEventHandler merken = (s, e) => fehler.Add(e.Exception);
			Application.ThreadException += merken;
			try
			{
				using (Form_Main form = MainFormFixture.StarteMitBeispiel())
				{
					Assert.Contains("beispiel.lzv", form.Text);
					Assert.False(MainFormFixture.Feld<Panel>(form, "Panel_Startbildschirm").Visible);
					Assert.Equal(6, MainFormFixture.Feld<Schuljahr>(form, "SchuljahrAkt").Klassenliste.Count);

					List<string> gemalt = new List<string>();
					foreach (string name in new[] { "cntrl_UZVTable1", "GridV1_Lehrer" })
						MainFormFixture.Feld<Control>(form, name).Paint += (s, e) => gemalt.Add(name);
					// Refresh paints synchronously and DoEvents then handles pending messages, so
					// both grids have painted before the asserts.
					form.Refresh();
					Application.DoEvents();
					// zeichnet das Fenster mit allen Steuerelementen, auch der Symbolleiste, in ein Bild
					using (Bitmap bild = new Bitmap(form.Width, form.Height))
						form.DrawToBitmap(bild, new Rectangle(Point.Empty, form.Size));
					Assert.Empty(fehler);
					Assert.DoesNotContain("Fehler beim Zeichnen", lies().Substring(vorher));
					Assert.Contains("cntrl_UZVTable1", gemalt);
					Assert.Contains("GridV1_Lehrer", gemalt);
				}
			}
			finally
			{
				// Removed in finally so the handler cannot outlive this test when an assertion
				// fails.
				Application.ThreadException -= merken;
			}
		}
	}
}
