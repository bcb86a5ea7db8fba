/*
 * Handles the main window's events and the project file lifecycle. Toolbar buttons, context menu
 * items, start panel pictures and links, and info links each forward to shared actions such as
 * FileNew, LoadDataFile or the dialog openers. Form_Main_CheckLicence decides whether the program
 * may run and stores LicObj, which the key handler and Form_Main_Closing later use. The open
 * project lives in pSchuldaten, alstSchuljahre and SchuljahrAkt, with bChanged marking unsaved
 * edits. The two file dialogs keep the current file's name and folder between calls, and
 * SaveChanges is the gate that New, Open, Close and window closing all pass first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.IO;

using DorleTix;
using FennoTec;
using DraraVio;

using SelneLin;
using LorreTia;
using LicProtector;


namespace NorviRio
{
	public partial class Form_Main : System.Windows.Forms.Form
	{
		#region Methoden: Events der Toolbar

		/// <summary>
		/// Dispatches on the button's Tag string; a tag that matches no case does nothing.
		/// </summary>
		private void ToolBar_1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			switch (e.Button.Tag.ToString())
			{
				case "TB1_New":				FileNew();							break;
				case "TB1_Open":			FileOpen();							break;
				case "TB1_Save":			FileSave();							break;
				case "TB1_Print":			PrintReports();						break;
				case "TB1_Undo":			UnDo();								break;
				case "TB1_Redo":			ReDo();								break;
				case "TB1_Faecher":			OpenLessonsDialog();				break;
				case "TB1_Lehrer":			OpenTeachersDialog();				break;
				case "TB1_Stundentafeln":	OpenTimetableDialog();				break;
				case "TB1_Klassen":			OpenClassDialog();					break;
			}
		}

		#endregion

		#region Methoden: Events des Contextmenu auf UZV-Tabelle

		/// <summary>
		/// Refreshes the menu items' state each time the menu opens, before any item click below
		/// can run.
		/// </summary>
		private void ContextMenu_UZV_Popup(object sender, System.EventArgs e) { updateUZVContextmenu(); }

		/// <summary>
		/// Each menu item forwards to one action and reads nothing from the event arguments.
		/// </summary>
		private void CMItem_UZV_Vorjahr_Click(object sender, System.EventArgs e) { 	VorjahreslehrkraftEintragen();}
		private void CMItem_UZV_StundenKorrAufheben_Click(object sender, System.EventArgs e) {	StundenKorrekturAufheben();}
		private void CMItem_UZV_KlassenHistorie_Click(object sender, System.EventArgs e) {OpenClassHistoryDialog();}
		private void CMItem_UZV_KopplungErstellen_Click(object sender, System.EventArgs e) {OpenBindDialog();}
		private void CMItem_UZV_KopplungAufheben_Click(object sender, System.EventArgs e) { ReleaseBind();}
		private void CMItem_UZV_FaecherGruppieren_Click(object sender, System.EventArgs e) {OpenGroupDialog();}
		private void CMItem_UZV_GruppierungAufheben_Click(object sender, System.EventArgs e) {ReleaseGroup();}
		private void CMItem_UZV_Hervorheben_Click(object sender, System.EventArgs e) {MarkiereLehrer();}

		#endregion

		#region Methoden: Startbildschirm

		/// <summary>
		/// Draws a vertical divider down the middle of the start panel: one dark line plus two
		/// light lines one and two pixels to its right. For a 600×400 panel the lines sit at x =
		/// 300, 301 and 302 and run from y = 8 to y = 336.
		/// </summary>
		private void Panel_Startbildschirm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			float middle;
			float top;
			float bottom;

			System.Drawing.Graphics g = e.Graphics;
			Pen blackPen = new Pen(Color.DarkBlue,1);
			Pen greyPen1 = new Pen(Color.LightSteelBlue,1);
			Pen greyPen2 = new Pen(Color.LightSteelBlue,1);

			middle = Panel_Startbildschirm.Width/2f;
			top = 8;
			// The divider stops 64 pixels above the panel's bottom edge.
			bottom = Panel_Startbildschirm.Height - 64;

			g.DrawLine(blackPen,middle,top,middle,bottom);
			g.DrawLine(greyPen1,middle+1,top,middle+1,bottom);
			g.DrawLine(greyPen2,middle+2,top,middle+2,bottom);
		}

		#region Events der PictureBox

		private void PBox_SB_NeuesProjekt_Click(object sender, System.EventArgs e)
		{
			// The start panel is closed first, so the menu and toolbar are enabled before FileNew
			// shows its own dialog.
			StartbildschirmSchliessen();
			FileNew();
		}

		private void PBox_SB_VorhProjekt_1_Click(object sender, System.EventArgs e)
		{
			StartbildschirmSchliessen();
			// Slots 1 to 3 load entries 0 to 2 of the recent files list; slot 4 opens the file
			// dialog instead. An empty entry loads nothing, because LoadDataFile returns at once
			// on an empty string.
			LoadDataFile(UZV_Environment.GetRecentFiles()[0]);
		}

		private void PBox_SB_VorhProjekt_2_Click(object sender, System.EventArgs e)
		{
			StartbildschirmSchliessen();
			LoadDataFile(UZV_Environment.GetRecentFiles()[1]);
		}

		private void PBox_SB_VorhProjekt_3_Click(object sender, System.EventArgs e)
		{
			StartbildschirmSchliessen();
			LoadDataFile(UZV_Environment.GetRecentFiles()[2]);
		}

		private void PBox_SB_VorhProjekt_4_Click(object sender, System.EventArgs e)
		{
			StartbildschirmSchliessen();
			FileOpen();
		}

		private void PBox_SB_BeispielProjekt_Click(object sender, System.EventArgs e)
		{
			StartbildschirmSchliessen();
			// The file name is appended straight to the example folder, so the folder string must
			// already end with a separator.
			LoadDataFile(UZV_Environment.GetExamplePath()+"beispiel.lzv");
		}

		#endregion

		#region Events der Link-Labels

		/// <summary>
		/// The link labels mirror the picture boxes one to one and run the same steps.
		/// </summary>
		private void Link_SB_NeuesProjekt_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StartbildschirmSchliessen();
			FileNew();
		}

		private void Link_SB_VorhProjekt_1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StartbildschirmSchliessen();
			LoadDataFile(UZV_Environment.GetRecentFiles()[0]);
		}

		private void Link_SB_VorhProjekt_2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StartbildschirmSchliessen();
			LoadDataFile(UZV_Environment.GetRecentFiles()[1]);
		}

		private void Link_SB_VorhProjekt_3_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StartbildschirmSchliessen();
			LoadDataFile(UZV_Environment.GetRecentFiles()[2]);
		}

		private void Link_SB_VorhProjekt_4_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StartbildschirmSchliessen();
			FileOpen();
		}


		private void Link_SB_BeispielProjekt_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StartbildschirmSchliessen();
			LoadDataFile(UZV_Environment.GetExamplePath()+"beispiel.lzv");
		}

		private void Link_OnlineHilfe_1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Opens the help file at a fixed overview topic inside it.
			Help.ShowHelp( this, UZV_Environment.GetHelpPath() + UZV_Environment.GetHelpFile(), "05-programm-hilfe/easy-time-schulsoftware-ubersicht.htm");
		}

		private void Link_VideoTutorial_1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The tutorial is chosen by the key string passed to StartTutorial.
			UZV_Environment.StartTutorial("unterrichtsverteilung");
		}

		private void Link_VideoTutorial_2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			UZV_Environment.StartTutorial("folgejahre");
		}



		#endregion

		#region Events der Buttons

		private void But_SB_Schliessen_Click(object sender, System.EventArgs e)
		{
			StartbildschirmSchliessen();
		}

		#endregion

		#region Private Methoden

		/// <summary>
		/// Besides hiding the panel and enabling menu and toolbar, this stores the start panel
		/// checkbox under "MainWindowEntry"; Form_Main_Start reads that key at the next start to
		/// decide whether the panel appears.
		/// </summary>
		private void StartbildschirmSchliessen()
		{
			this.Panel_Startbildschirm.Visible = false;
			EnableMainMenu();
			updateToolbar();
			UZV_Environment.SetNachrichtenAnzeige("MainWindowEntry",ChkBox_SB_HinweisAnzeigen.Checked);
		}

		#endregion

		#endregion

		#region Methoden: Info-Leiste

		private void Link_BedienInfo_1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OpenLessonsDialog();
		}

		private void Link_BedienInfo_2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OpenTeachersDialog();
		}

		private void Link_BedienInfo_3_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OpenTimetableDialog();
		}

				private void Link_BedienInfo_4_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OpenClassDialog();
		}

		private void Link_Problemloesungen_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Help.ShowHelp( this, UZV_Environment.GetHelpPath() + UZV_Environment.GetHelpFile(), "05-programm-hilfe/unterrichtsverteilung/fragen-und-antworten.htm");
		}

		#endregion

		#region Methoden: Events der UZV-Tabelle

		private void cntrl_UZVTable1_CellContentValidating(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		/// <summary>
		/// Each accepted cell edit marks the project as changed and records the old and new values
		/// as one undo step, then refreshes the UI with no renewal type.
		/// </summary>
		private void cntrl_UZVTable1_CellContentValidated(object sender, CellContentChangedEventArgs e)
		{
			bChanged = true;
			object[] tmpData = new object[2]{e.OldData,e.NewData};
			SaveProjectState(eChangeData.Uzv,"Eintrag UZV-Tabelle",tmpData);
			updateUI(eRenewTyp.None);
		}

		#endregion

		#region Methoden: Hintergrund-Farben der Lehrer

		/// <summary>
		/// Teacher highlighting is recomputed whenever another teacher row is selected.
		/// </summary>
		private void GridV1_Lehrer_SelectedRowChanged(object sender, System.EventArgs e)
		{
			MarkiereLehrer2();
		}

		#endregion

		#region Methoden: Sonstiger Ereignisse

		private void But_Drucken_Click(object sender, EventArgs e)
		{
			PrintReports();
		}

		private void But_Hervorheben_Click(object sender, EventArgs e)
		{
			ChangeQuestionMarkColor();
		}

		private void But_Video_Click(object sender, EventArgs e)
		{
			UZV_Environment.StartTutorial("hauptfenster");
		}

		#endregion

		private void Form_Main_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+F12 opens the licence viewer; this relies on LicObj having been stored by
			// Form_Main_CheckLicence.
			if (e.Control && e.KeyCode == Keys.F12)
			{
				LicObj.ShowLicViewer();
			}
		}

		#region Zur Lizensierung
		private void Form_Main_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Returns true when the program may run; on every false result the finally block closes
		/// the form. bShowEndMessage set to false suppresses the first end-of-run notice in
		/// Form_Main_Closing.
		/// </summary>
		public bool Form_Main_CheckLicence(LicProtectorDLL310 licenceObject)
		{
			bool bReturn = false;

			LicObj = licenceObject;

			// Internal builds skip validation entirely, show the development label and leave the
			// Demo flag untouched.
			if (UZV_Environment.Intern)
			{
				bReturn = true;
				bShowEndMessage = false;
				Lbl_Entwicklungsversion.Visible = true;
				return bReturn;
			}

			try 
			{
				LPStatusDLL310 p_LPStatus;
				int iRemainingDaysAllowed;

				// Validation status and remaining days are read once here and drive every branch
				// below.
				p_LPStatus = licenceObject.Validate("U5001","",true);
				iRemainingDaysAllowed = licenceObject.RemainingDays("U5001");
				licenceObject.SetLanguage("1");

				// With a changed system date, an expired or invalid status, a totally expired
				// status, or success with days still remaining each show the third expired dialog
				// and refuse start; only other statuses fall through to true.
				if (licenceObject.SysdateChanged) 
				{
					if (p_LPStatus == LPStatusDLL310.lpe_LFE_DATE_EXP || p_LPStatus == LPStatusDLL310.lpe_LFE_INVALID_STATUS)
					{
						Form_Abgelaufen3 form_A3 = new Form_Abgelaufen3();
						form_A3.DXC_LicObj = licenceObject;
						form_A3.ShowDialog();
						bShowEndMessage = false;
					}
					else if (p_LPStatus == LPStatusDLL310.lpe_LFE_EST_TOTAL_EXPIRED ||
						(p_LPStatus == LPStatusDLL310.lpe_SUCCESS && iRemainingDaysAllowed > 0))
					{
						Form_Abgelaufen3 form_A3 = new Form_Abgelaufen3();
						form_A3.DXC_LicObj = licenceObject;
						form_A3.ShowDialog();
						bShowEndMessage = false;
					}
					else
					{
						// This is the only start path when the system date changed, and it leaves
						// the Demo flag as it was.
						bReturn = true;
					}
				}
				else 
				{
					// A date-expired licence shows the first expired dialog, where licensing can
					// happen. Its result becomes the AnzTageHinweis threshold, and the licence is
					// validated again: only success allows start and clears demo mode.
					if (p_LPStatus == LPStatusDLL310.lpe_LFE_DATE_EXP) 
					{
						//ExpiredForm
						Form_Abgelaufen1 form_A1 = new Form_Abgelaufen1();
						form_A1.DXC_LicObj = licenceObject;
						// The school name comes from pSchuldaten, so school data must be set
						// before this check runs.
						form_A1.DXC_SchulName = this.pSchuldaten.Name;
						form_A1.ShowDialog();

						UZV_Environment.AnzTageHinweis = form_A1.DXC_LizenzierungErfolgreich;

						p_LPStatus = licenceObject.Validate("U5001","",true);

						if (p_LPStatus == LPStatusDLL310.lpe_SUCCESS) 
						{
							bReturn = true;
							UZV_Environment.Demo = false;
						}
						else
							bShowEndMessage = false;
					}
					else if (p_LPStatus == LPStatusDLL310.lpe_LFE_EST_TOTAL_EXPIRED) 
					{
						// A totally expired licence allows start only when the user picked online
						// or local activation in the dialog; the end notice is suppressed either
						// way.
						Form_Abgelaufen2 form_A2 = new Form_Abgelaufen2();
						form_A2.DXC_LicObj = licenceObject;
						form_A2.ShowDialog();

						if(form_A2.DXC_Aktivierungsart == Aktivierungsarten.AktOnline ||
							form_A2.DXC_Aktivierungsart == Aktivierungsarten.AktLokal)
						{
							bReturn = true;
							UZV_Environment.Demo = false;
						}
						bShowEndMessage = false;
					}
					else 
					{
						// Any other status lets the program start; the Demo flag below then
						// decides whether it runs as a demo.
						bReturn = true;
					}

					// Uses the status after any revalidation: if an expired licence was renewed,
					// p_LPStatus is now success and Demo becomes false.
					if (p_LPStatus == LPStatusDLL310.lpe_SUCCESS) UZV_Environment.Demo = false;
					else UZV_Environment.Demo = true;
				}
			
			} 
			catch (Exception e)
			{
				// Any exception from the licence calls is shown with its stack trace and refuses
				// start.
				string err = "Fehler beim Start von EasyTime Unterrichtsverteilung.\nDas Programm kann nicht ordnungsgemäß ausgeführt werden und muss beendet werden.\n\n"+
					"Fehlermeldung:\n"+e.Message+"\n\n"+e.StackTrace+"\n\nBitte senden Sie diese Fehlermeldung an den EasyTime-Support.";
				MessageBox.Show(err,"EasyTime Unterrichtsverteilung Fehlermeldung",MessageBoxButtons.OK,MessageBoxIcon.Error);
				bReturn = false;
			}
			finally
			{
				// Close runs on every refused path, including exceptions, and the caller still
				// receives false.
				if (!bReturn) 
					Close();
			}
			return bReturn;
		}
		#endregion

		#region DateiOperationen

		#region Konstruktor und Lizenzabfrage
		/// <summary>
		/// Runs after the licence check: it stores the templates, restores the recent files menu
		/// and autosave interval, and then picks a start mode. A single command-line argument is
		/// loaded directly. Otherwise the start panel is shown unless "MainWindowEntry" is set to
		/// Nein, in which case the most recent file, if any, is loaded.
		/// </summary>
		public void Form_Main_Start(VorlagenListe vorlagen)
		{
			mVorlagen = vorlagen;
			updateRecentFilesMenu();
			SetzeAutosaveTimer(UZV_Environment.AutosaveIntervall);

			updateTitle();
			updateUI();

			string[] cmdLine = System.Environment.GetCommandLineArgs();
			string fileName = "";
			// Argument 0 is the program path, so a length of 2 means exactly one file; with two or
			// more files, nothing is loaded from the command line.
			if(cmdLine.Length == 2)
			{
				fileName = cmdLine[1];
				this.Panel_Startbildschirm.Visible = false;
				EnableMainMenu();
				LoadDataFile(fileName);
			} 
			else if (UZV_Environment.GetNachrichtenAnzeige("MainWindowEntry") != UZV_Environment.Anzeige.Nein)
			{
				this.Panel_Startbildschirm.Visible = true;
			} 
			else 
			{
				this.Panel_Startbildschirm.Visible = false;
				EnableMainMenu();
				fileName = UZV_Environment.GetRecentFiles()[0];

				if (fileName != "") 
				{
					LoadDataFile(MItem_DateiRecentFile1.Text);
				}
			}
			// The toolbar is refreshed at the end of every branch.
			updateToolbar();
		}
		#endregion

		#region Anordnung Startbildschirm

		/// <summary>
		/// Centres the start panel across the table's width and within the form's height, less two
		/// toolbar heights and the status bar. With a table 1000 wide and a panel 600 wide, Left is
		/// 200; with Height 800, toolbar 30, status bar 20 and panel 500, Top is (800 − 60 − 20 −
		/// 500) / 2 = 110, using integer division.
		/// </summary>
		private void Form_Main_Resize(object sender, System.EventArgs e)
		{
			int PosID = (cntrl_UZVTable1.Width-Panel_Startbildschirm.Width)/2;
			int PosIT = (Height-2*ToolBar_1.Height-statusBar1.Height-Panel_Startbildschirm.Height)/2;
			Panel_Startbildschirm.Left = PosID;
			Panel_Startbildschirm.Top = PosIT;
		}

		#endregion

		#region Starten, Schliessen, Speichern

		/// <summary>
		/// Closing proceeds unless SaveChanges returns Cancel. It then stores the last opened
		/// folder as the data path, shows up to two licence notices, quits the licence object and
		/// writes the settings to the registry and the config file.
		/// </summary>
		private void Form_Main_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (SaveChanges() != DialogResult.Cancel)
			{
				e.Cancel = false;

				string workDir = this.openFileDialog1.FileName;
				workDir = openFileDialog1.InitialDirectory;
				if (workDir != "") UZV_Environment.SetDataPath(workDir);

				// The first notice appears only when the status is invalid and startup did not
				// suppress it; it shows remaining days plus one.
				if (this.LicObj.Validate("U5001","",true) == LPStatusDLL310.lpe_LFE_INVALID_STATUS && bShowEndMessage)
				{
					Form_EndeNachricht1 form_EN1 = new Form_EndeNachricht1();
					form_EN1.DXC_Laufzeit = LicObj.RemainingDays("U5001")+1;
					form_EN1.DXC_LicObj = LicObj;
					form_EN1.ShowDialog();

					UZV_Environment.AnzTageHinweis = form_EN1.DXC_LizenzierungErfolgreich;
				}


				// The second notice appears when the licence is valid and the remaining days have
				// dropped to the AnzTageHinweis threshold, which halves after each showing. With a
				// threshold of 30 and 20 days left, it shows and the threshold becomes 15; a
				// negative threshold disables it.
				if (this.LicObj.Validate("U5001","",true) == LPStatusDLL310.lpe_SUCCESS && UZV_Environment.AnzTageHinweis >= 0 &&
					LicObj.RemainingDays("U5001") >= 0 && UZV_Environment.AnzTageHinweis >= LicObj.RemainingDays("U5001"))
				{
					Form_EndeNachricht2 form_EN2 = new Form_EndeNachricht2();
					form_EN2.DXC_LicObj = LicObj;
					form_EN2.ShowDialog();
					UZV_Environment.AnzTageHinweis = UZV_Environment.AnzTageHinweis / 2;
				}

				// Quit follows the last licence calls, and settings are written only when closing
				// was not cancelled.
				LicObj.Quit();
				UZV_Environment env = new UZV_Environment();
				env.WriteToRegistry();
				FennoTec.UZV_Environment.WriteConfigFile();
			}
			else
			{
				e.Cancel = true;
			}
		}

		#region EventHandler Autosave und Save
		private void Timer_Autosave_Tick(object sender, System.EventArgs e)
		{
			AutomatischSichern();
		}

		// Funktion zum speichern von demo-Dateien
		public DialogResult SaveWarnings(string filename)
		{
			string message;
			DialogResult result = DialogResult.Yes;

			// Warnung_Demo holds the path of a file loaded with classes dropped. Saving to that
			// exact path string asks for confirmation with No as the default; any other path
			// returns Yes without asking.
			if (alstSchuljahre.DateiInfo.Warnung_Demo == filename)
			{
				message = "Diese Unterrichtsverteilung enthält ursprünglich mehr als "+UZV_Environment.MaxKlassen.ToString()+" Klassen. "+
					"Sie haben diese Verteilung in einr Demo-Version geöffnet. Beim Öffnen der Datei wurden daher nur "+
					"die ersten "+UZV_Environment.MaxKlassen.ToString()+" Klassen eingelesen.\n\nWenn Sie die Unterrichtsverteilung "+
					"nun unter dem bestehenden Namen abspeichern, werden alle übrigen Klassen verloren gehen. "+
					"Möchten Sie mit dem Speichern unter diesem Dateinamen fortfahren?";
				
				result = MessageBox.Show(message,"Datei speichern?",
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2);
			}
			return result;
		}


		#endregion

		/// <summary>
		/// Returns Yes when nothing changed. Otherwise it asks the user: No returns No without
		/// saving. Yes saves under the current name, or through Save As when there is none, and
		/// returns Yes, or Cancel if the demo warning or Save As was refused. Callers treat only
		/// Cancel as an abort.
		/// </summary>
		public DialogResult SaveChanges()
		{
			string message;
			DialogResult result = DialogResult.Yes;
			
			if (bChanged)
			{
				message = "Ihre Unterrichtsverteilung enthält nicht gespeicherte Änderungen.\n "+
					"Möchten Sie diese Änderungen speichern?";
				result = MessageBox.Show(message,"Änderungen speichern?",
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button1);

				if (result == DialogResult.Yes)
				{
					string filename = this.saveFileDialog1.FileName;
					if (filename == "")
					{
						result = FileSaveAs();
					}
					else
					{
						// After loading, the dialog holds only the bare name, which is joined to
						// its folder here. After Save As it holds a full path, and Path.Combine
						// then returns that rooted path unchanged.
						filename = Path.Combine(saveFileDialog1.InitialDirectory, filename);
						result = SaveWarnings(filename);
						if (result == DialogResult.Yes)
						{
							SaveDataFile(filename);
						}
						else
						{
							// A No on the demo warning becomes Cancel, so the caller stops instead
							// of discarding the changes.
							result = DialogResult.Cancel;
						}
						
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Asks about unsaved changes, then lets the dialog edit a deep copy of the school data and
		/// a fresh school year, so cancelling leaves the open project untouched. On OK, the project
		/// is replaced and subjects and timetables can be copied from the matching template.
		/// </summary>
		private void FileNew()
		{
			if (SaveChanges() == DialogResult.Cancel) return;

			Form_ProjektNeu Form_PN1 = new Form_ProjektNeu();

			Schule tmpSchule;
			SchuljahrListe tmpSchuljahre = new SchuljahrListe();
			Schuljahr tmpSchuljahr = new Schuljahr();

			tmpSchule = (Schule) this.pSchuldaten.DeepCopy(true);


			Form_PN1.DXC_Vorlagen = mVorlagen;
			Form_PN1.DXC_Schule = tmpSchule;
			Form_PN1.DXC_Schuljahr = tmpSchuljahr;
			Form_PN1.DXC_Schuljahre = tmpSchuljahre;
			Form_PN1.ShowDialog();

			if (Form_PN1.DialogResult == DialogResult.OK)
			{
				// Clearing the dialog's file name makes the next save go through Save As.
				pSchuldaten.Reset();
				alstSchuljahre.Clear();
				alstSchuljahre.DateiInfo.Reset();
				SchuljahrAkt = null;
				this.saveFileDialog1.FileName = "";
				UZV_Environment.FileName = "(Nicht gespeichert)";


				pSchuldaten = Form_PN1.DXC_Schule;
				tmpSchuljahr = Form_PN1.DXC_Schuljahr;
				alstSchuljahre.Add(tmpSchuljahr);
				alstSchuljahre.SetAktuellesSchuljahr(tmpSchuljahr);
				SchuljahrAkt = tmpSchuljahr;

				Schuljahr tmpVorlageStufe;

				// The template is looked up by Bundesland and school type; if either is missing,
				// the new school year stays empty.
				if (mVorlagen.GetVorlage(pSchuldaten.Bundesland) != null) 
				{ 
					tmpVorlageStufe = mVorlagen.GetVorlage(pSchuldaten.Bundesland).Schultypenliste.GetSchuljahr(pSchuldaten.Typ,false);
				} 
				else tmpVorlageStufe = null;

				if (tmpVorlageStufe !=null) 
				{
					// Subjects are copied before timetables, so the ListenNeu rebuild below works
					// on the subjects just taken over.
					if (Form_PN1.UebernehmeFaecher) 
						tmpSchuljahr.Faecherliste = tmpVorlageStufe.Faecherliste.DeepCopy(tmpSchuljahr.Faecherliste,false);

					// The tables option copies both timetables and lesson lists. The JGS option
					// copies only the timetables and rebuilds each list from the year's subject
					// list.
					if (Form_PN1.UebernehmeTafeln) 
					{
						tmpSchuljahr.Stundentafelliste = tmpVorlageStufe.Stundentafelliste.DeepCopy(tmpSchuljahr.Stundentafelliste,false);
						tmpSchuljahr.Stundenlistenliste = tmpVorlageStufe.Stundenlistenliste.DeepCopy(tmpSchuljahr.Stundenlistenliste,false);
					} 
					else if (Form_PN1.UebernehmeJGS) 
					{
						tmpSchuljahr.Stundentafelliste = tmpVorlageStufe.Stundentafelliste.DeepCopy(tmpSchuljahr.Stundentafelliste,false);
						foreach (Stundentafel stundentafel in tmpSchuljahr.Stundentafelliste) {
							stundentafel.ListenNeu(tmpSchuljahr.Stundenlistenliste, tmpSchuljahr.Faecherliste);
						}
					}
				}

				updateSchoolyearCombobox();

				// The undo history restarts with a complete snapshot as its base state.
				ResetProjectState();
				SaveProjectState(eChangeData.Complete,"",null);

				bProjectIsOpen = true;
				// A new project counts as unsaved, so closing it prompts for a save.
				bChanged = true;			
				updateTitle();
				updateUI();
			}
		}

		/// <summary>
		/// The non-internal filter pattern *.?zv matches any extension of three characters ending
		/// in "zv"; internal builds also offer template files.
		/// </summary>
		private void FileOpen()
		{
			if (SaveChanges() == DialogResult.Cancel) return;

			openFileDialog1.AddExtension = true;
			if (!UZV_Environment.Intern)
				openFileDialog1.Filter = "EasyTime Unterrichtsverteilungen (*.lzv)|*.?zv|Alle Dateien (*.*)|*.*";
			else 
				openFileDialog1.Filter = "EasyTime Unterrichtsverteilungen (*.lzv)|*.lzv|Vorlagen (*.vlu)|*.vlu|Alle Dateien (*.*)|*.*";

			if (openFileDialog1.ShowDialog() != DialogResult.OK) return;

			LoadDataFile(openFileDialog1.FileName);
		}

		/// <summary>
		/// An empty name does nothing, and a missing file is removed from the recent files list.
		/// After a load, file-system dates fill in empty creation info, derived data is rebuilt for
		/// each school year, and the current year is selected.
		/// </summary>
		private void LoadDataFile(string filename)
		{
			if (filename != "") 
			{
				if (!checkFileExist(filename)) 
				{
					MessageBox.Show("Die Datei "+(string)filename+" konnte nicht gefunden werden.","Datei nicht gefunden",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					UZV_Environment.UpdateRecentFiles(filename,false);
					updateRecentFilesMenu();
					return;
				}
				this.Cursor = Cursors.WaitCursor;
				SchuljahrListe geladen = (SchuljahrListe) DorleTix.DataIO.LoadFileBin(filename,pSchuldaten,alstSchuljahre);
				// null: the file was refused, and the open project stays as it was.
				if (geladen == null)
				{
					this.Cursor = Cursors.Default;
					return;
				}
				alstSchuljahre = geladen;

				if (alstSchuljahre.DateiInfo.Datum_Erstellung == "")
				{
					FileInfo fileinfo = new FileInfo(filename);
					alstSchuljahre.DateiInfo.Datum_Erstellung = fileinfo.CreationTime.ToLongDateString()+", "+fileinfo.CreationTime.ToLongTimeString();
					alstSchuljahre.DateiInfo.Datum_Aenderung = fileinfo.LastWriteTime.ToLongDateString()+", "+fileinfo.LastWriteTime.ToLongTimeString();
				}

				// Assignments are refreshed against classes and subjects, then against lesson
				// lists; teacher hour totals and coupled entries read the refreshed assignment
				// list, so they come after it.
				foreach (Schuljahr stufe in alstSchuljahre) 
				{
					stufe.UZVliste.aktualisiereUZV(stufe.Klassenliste,stufe.Faecherliste);
					stufe.UZVliste.aktualisiereUZV(stufe.Klassenliste,stufe.Stundenlistenliste);
					stufe.Lehrerliste.aktualisiereStundenzahl(stufe.UZVliste);
					stufe.Kopplungsuzvliste.AkualisiereKopplungsUZV(stufe.UZVliste);
				}

				SchuljahrAkt = alstSchuljahre.GetAktuellesSchuljahr();
				this.Cursor = Cursors.Default;

				// The loader sets this flag when classes were dropped. The path is then kept in
				// Warnung_Demo so that SaveWarnings can catch an overwrite of the full file.
				if (DorleTix.DataIO.bKLassenVerworfen) 
				{
					string message;

					message = "Sie haben eine Unterrichtsverteilung mit mehr als "+UZV_Environment.MaxKlassen.ToString()+" Klassen in einer Demo-Version geöffnet. "+
						"Es wurden nur die ersten "+UZV_Environment.MaxKlassen.ToString()+" Klassen geladen, der Rest verworfen.\n\n"+
						"Speichern Sie diese Datei nur unter einem anderen Namen, da Ihre Daten ansonsten verlorengehen.";

					MessageBox.Show(message,"Unterrichtsverteilung nur teilweise eingelesen", MessageBoxButtons.OK,MessageBoxIcon.Warning);
					alstSchuljahre.DateiInfo.Warnung_Demo = filename;
				}

				ResetProjectState();
				SaveProjectState(eChangeData.Complete,"",null);

				bProjectIsOpen = true;
				// A freshly loaded file starts out unchanged.
				bChanged = false;

				UZV_Environment.FileName = filename;
				// Both dialogs keep the name and folder separately; FileSave and SaveChanges join
				// them back together.
				saveFileDialog1.FileName = Path.GetFileName(filename);
				saveFileDialog1.InitialDirectory = Path.GetDirectoryName(filename);
				openFileDialog1.FileName = Path.GetFileName(filename);
				openFileDialog1.InitialDirectory = Path.GetDirectoryName(filename);
				updateSchoolyearCombobox();
				UZV_Environment.UpdateRecentFiles(filename,true);
				updateRecentFilesMenu();

				updateTitle();
				updateUI();
			}
		}

		/// <summary>
		/// With no current name this falls through to Save As, and its result is not used here. The
		/// creation date is set only if it is empty, while the modification date is always set to
		/// now.
		/// </summary>
		private void FileSave()
		{
			string filename = saveFileDialog1.FileName;
			string path = saveFileDialog1.InitialDirectory;
			if (filename == "") 
			{
				FileSaveAs();
				return;
			}

			filename = Path.Combine(path,filename);

			DialogResult DR = SaveWarnings(filename);
			if (DR == DialogResult.Yes)
			{
				string now;
				DateTime dateTime = DateTime.Now;
				// Produces the long date, a comma, then the long time, using the current culture.
				now = dateTime.ToLongDateString()+", "+DateTime.Now.ToLongTimeString();
				if (alstSchuljahre.DateiInfo.Datum_Erstellung == "") alstSchuljahre.DateiInfo.Datum_Erstellung = now;
				alstSchuljahre.DateiInfo.Datum_Aenderung = now;
				SaveDataFile(filename);
			}
		}

		/// <summary>
		/// Returns the dialog's own result if the user cancels it, Cancel if the demo warning is
		/// refused, and Yes after a save. Both dates are set to now because the target counts as a
		/// new file.
		/// </summary>
		private DialogResult FileSaveAs()
		{
			saveFileDialog1.AddExtension = true;
			// Only the bare name is kept, so the dialog offers a plain file name.
			saveFileDialog1.FileName = Path.GetFileName(saveFileDialog1.FileName);
			if (!UZV_Environment.Intern) 
				saveFileDialog1.Filter = "EasyTime Unterrichtsverteilungen (*.lzv)|*.lzv|Alle Dateien (*.*)|*.*";
			else
				saveFileDialog1.Filter = "EasyTime Unterrichtsverteilungen (*.lzv)|*.lzv|Vorlagen (*.vlu)|*.vlu|Alle Dateien (*.*)|*.*";

			DialogResult DR = saveFileDialog1.ShowDialog();
			if (DR != DialogResult.OK) return DR;

			// On the first filter a missing extension is added: "plan" becomes "plan.lzv".
			if (saveFileDialog1.FilterIndex == 1 && !saveFileDialog1.FileName.EndsWith(".lzv"))
			{
				saveFileDialog1.FileName = saveFileDialog1.FileName + ".lzv";
			}

			DR = SaveWarnings(saveFileDialog1.FileName);

			if (DR == DialogResult.Yes) 
			{
				string now;
				DateTime dateTime = DateTime.Now;
				now = dateTime.ToLongDateString()+", "+DateTime.Now.ToLongTimeString();
				alstSchuljahre.DateiInfo.Datum_Erstellung = now;
				alstSchuljahre.DateiInfo.Datum_Aenderung = now;
				
				SaveDataFile(saveFileDialog1.FileName);
			}
			else DR = DialogResult.Cancel;

			return DR;
		}

		/// <summary>
		/// Warnung_Demo is cleared before writing, whether or not the write succeeds. Only a
		/// successful write copies the dialog names, clears bChanged and updates the recent files
		/// list.
		/// </summary>
		private void SaveDataFile(string filename)
		{
			alstSchuljahre.DateiInfo.Warnung_Demo = "";
			bool bSaveOk = DorleTix.DataIO.SaveFileBin(filename,this.pSchuldaten,this.alstSchuljahre,this.SchuljahrAkt);
			if (bSaveOk) 
			{
				UZV_Environment.FileName = saveFileDialog1.FileName;
				openFileDialog1.FileName = saveFileDialog1.FileName;
				openFileDialog1.InitialDirectory = saveFileDialog1.InitialDirectory;
				bChanged = false;
				UZV_Environment.UpdateRecentFiles(filename,true);
				updateRecentFilesMenu();
				updateTitle();
				updateUI();
			}
		}

		/// <summary>
		/// Clears the school data, the year list, the current year and the file name, leaving no
		/// project open and nothing marked as changed.
		/// </summary>
		private void FileClose()
		{
			if (SaveChanges() == DialogResult.Cancel) return;

			pSchuldaten.Reset();
			alstSchuljahre.Clear();
			SchuljahrAkt = null;
			updateSchoolyearCombobox();
			this.saveFileDialog1.FileName = "";
			UZV_Environment.FileName = "(Nicht gespeichert)";
			bProjectIsOpen = false;
			bChanged = false;

			updateTitle();
			updateUI();
		}
		#endregion

		#endregion

	}
}
