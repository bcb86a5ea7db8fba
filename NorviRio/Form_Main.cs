/*
 * Main window of a school lesson-distribution program: it owns the school data, the school-year
 * list and the undo/redo store, and turns menu clicks into calls on handler methods. The
 * constructor builds empty data containers and sets the project flags. It then sets up the grid
 * tooltip, row selection, title, distribution grid, default file name, save dialog and the two RTF
 * help texts, and finally shows the start screen. Any exception raised in that setup is shown and
 * logged, and the window stays usable. Recent-file entries ask about unsaved changes first, and
 * several table commands wait until the open edit cell is closed. The About handler picks its
 * license texts from a fresh license check.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

using LicProtector;

using SelneLin;
using FennoTec;
using DorleTix;
using DraraVio;


namespace NorviRio
{
	/// <summary>
	/// Das Hauptfenster des EasyTime Unterrichtsverteilung-Programms.
	/// </summary>
	public partial class Form_Main : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created by the field initializer, so it exists before the constructor body runs. It is
		/// queried again each time the About dialog opens.
		/// </summary>
		private LicProtector.LicProtectorDLL310 LicObj = new LicProtector.LicProtectorDLL310Class();
		/// <summary>
		/// Replaced with a fresh, empty Schule in the constructor. It is one of the containers the
		/// rest of the form works on.
		/// </summary>
		private Schule pSchuldaten;
		/// <summary>
		/// Starts as an empty SchuljahrListe, created in the constructor next to the school data.
		/// </summary>
		private SchuljahrListe alstSchuljahre;
		private Schuljahr SchuljahrAkt;
		private VorlagenListe mVorlagen;
		/// <summary>
		/// Starts false in the constructor, so the window opens with no project loaded.
		/// </summary>
		private bool bProjectIsOpen;
		/// <summary>
		/// Starts false, so a freshly started window holds no pending changes.
		/// </summary>
		private bool bChanged;
		private bool bQuestionMarkRed;
		/// <summary>
		/// The only project flag that starts true in the constructor.
		/// </summary>
		private bool bShowEndMessage;
		/// <summary>
		/// Undo/redo store created in the constructor. The Undo and Redo menu entries work through
		/// UnDo and ReDo, not on this field directly.
		/// </summary>
		private UnReDo pUnReDo;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel Panel_Startbildschirm;
		private System.Windows.Forms.Label Lbl_SB_Ueberschrift_1;
		private System.Windows.Forms.Label Lbl_SB_NeuesProjekt;
		private System.Windows.Forms.Label Lbl_SB_VorhProjekt;
		private System.Windows.Forms.LinkLabel Link_SB_NeuesProjekt;
		private System.Windows.Forms.PictureBox PBox_SB_NeuesProjekt;
		private System.Windows.Forms.LinkLabel Link_SB_VorhProjekt_1;
		private System.Windows.Forms.LinkLabel Link_SB_VorhProjekt_2;
		private System.Windows.Forms.LinkLabel Link_SB_VorhProjekt_3;
		private System.Windows.Forms.PictureBox PBox_SB_VorhProjekt_1;
		private System.Windows.Forms.PictureBox PBox_SB_VorhProjekt_2;
		private System.Windows.Forms.PictureBox PBox_SB_VorhProjekt_3;
		private System.Windows.Forms.Label Lbl_SB_Ueberschrift_2;
		private System.Windows.Forms.CheckBox ChkBox_SB_HinweisAnzeigen;
		private System.Windows.Forms.Button But_SB_Schliessen;


		private System.Windows.Forms.MainMenu Main_Menue_1;
		private System.Windows.Forms.MenuItem Menu_Datei;
		private System.Windows.Forms.MenuItem MItem_DateiNeu;
		private System.Windows.Forms.MenuItem MItem_DateiOeffnen;
		private System.Windows.Forms.MenuItem MItem_DateiSpeichern;
		private System.Windows.Forms.MenuItem MItem_DateiSpeichernUnter;
		private System.Windows.Forms.MenuItem MItem_DateiSchliessen;
		private System.Windows.Forms.MenuItem MSep_Datei1;
		private System.Windows.Forms.MenuItem MItem_DateiSeiteEinrichten;
		private System.Windows.Forms.MenuItem MItem_DateiDrucken;
		private System.Windows.Forms.MenuItem MSep_Datei2;
		private System.Windows.Forms.MenuItem MItem_DateiRecentFile1;
		private System.Windows.Forms.MenuItem MItem_DateiRecentFile2;
		private System.Windows.Forms.MenuItem MItem_DateiRecentFile3;
		private System.Windows.Forms.MenuItem MItem_DateiRecentFile4;
		private System.Windows.Forms.MenuItem MSep_Datei3;
		private System.Windows.Forms.MenuItem MItem_DateiImportExport;
		private System.Windows.Forms.MenuItem MSep_Datei4;
		private System.Windows.Forms.MenuItem MItem_DateiInformationen;
		private System.Windows.Forms.MenuItem MSep_Datei5;
		private System.Windows.Forms.MenuItem MItem_DateiBeenden;
		private System.Windows.Forms.MenuItem Menu_Bearbeiten;
		private System.Windows.Forms.MenuItem MItem_BearbeitenUndo;
		private System.Windows.Forms.MenuItem MItem_BearbeitenRedo;
		private System.Windows.Forms.MenuItem Menu_Schuljahre;
		private System.Windows.Forms.MenuItem MItem_SchuljahreNeu;
		private System.Windows.Forms.MenuItem MItem_SchuljahreNeuPeriode;
		private System.Windows.Forms.MenuItem MItem_SchuljahreName;
		private System.Windows.Forms.MenuItem MItem_SchuljahreLoeschen;
		private System.Windows.Forms.MenuItem Menu_Stammdaten;
		private System.Windows.Forms.MenuItem MItem_StammSchule;
		private System.Windows.Forms.MenuItem MItem_StammSchuljahr;
		private System.Windows.Forms.MenuItem MItem_StammFaecher;
		private System.Windows.Forms.MenuItem MItem_StammLehrer;
		private System.Windows.Forms.MenuItem MItem_StammKlassen;
		private System.Windows.Forms.MenuItem MItem_StammSttafeln;
		private System.Windows.Forms.MenuItem MItem_KopplungenErstellen;
		private System.Windows.Forms.MenuItem MItem_KopplungenAufheben;
		private System.Windows.Forms.MenuItem MItem_FaecherGruppieren;
		private System.Windows.Forms.MenuItem MItem_GruppierungAufheben;
		private System.Windows.Forms.MenuItem Menu_Berichte;
		private System.Windows.Forms.MenuItem MItem_BerichteLehrer;
		private System.Windows.Forms.MenuItem MItem_BerichteLehrerAusf;
		private System.Windows.Forms.MenuItem MItem_BerichteStunden;
		private System.Windows.Forms.MenuItem MItem_BerichteFaecher;
		private System.Windows.Forms.MenuItem MItem_BerichteKorrekturen;
		private System.Windows.Forms.MenuItem MItem_BerichteKlasseHistorie;
		private System.Windows.Forms.MenuItem MItem_BerichteDrucken;
		private System.Windows.Forms.MenuItem Menu_Extras;
		private System.Windows.Forms.MenuItem MItem_ExtrasMeldungen;
		private System.Windows.Forms.MenuItem MItem_ExtrasFarben;
		private System.Windows.Forms.MenuItem MItem_ExtrasEinstellungen;
		private System.Windows.Forms.MenuItem Menu_ExtrasVorlagen;
		private System.Windows.Forms.MenuItem MItem_ExtrasVorlagenSchultyp;
		private System.Windows.Forms.MenuItem MItem_ExtrasVorlagenSortieren;
		private System.Windows.Forms.MenuItem MItem_ExtrasVorlagenLand;
		private System.Windows.Forms.MenuItem MItem_ExtrasVorlagenFaecher;
		private System.Windows.Forms.MenuItem Menu_Hilfe;
		private System.Windows.Forms.MenuItem MItem_HilfeHilfe;
		private System.Windows.Forms.MenuItem MItem_HilfeVideos;
		private System.Windows.Forms.MenuItem MItem_HilfeVideosVideo1;
		private System.Windows.Forms.MenuItem MItem_HilfeVideosVideo2;
		private System.Windows.Forms.MenuItem MItem_HilfeVideosVideo3;
		private System.Windows.Forms.MenuItem MItem_HilfeVideosVideo4;
		private System.Windows.Forms.MenuItem MItem_HilfeVideosVideo5;
		private System.Windows.Forms.MenuItem MItem_HilfeVideosVideo6;
		private System.Windows.Forms.MenuItem MItem_HilfeVideosVideo7;
		private System.Windows.Forms.MenuItem MItem_HilfeVideosVideo8;
		private System.Windows.Forms.MenuItem MItem_HilfeVideosVideo9;
		private System.Windows.Forms.MenuItem MSep_Hilfe_1;
		private System.Windows.Forms.MenuItem MItem_HilfeFehler;
		private System.Windows.Forms.MenuItem MItem_HilfeWunsch;
		private System.Windows.Forms.MenuItem MItem_HilfeEmpfehlung;
		private System.Windows.Forms.MenuItem MSep_Hilfe_2;
		private System.Windows.Forms.MenuItem MItem_HilfeKaufen;
		private System.Windows.Forms.MenuItem MItem_HilfeLizenznummer;
		private System.Windows.Forms.MenuItem MItem_HilfeAktivieren;
		private System.Windows.Forms.MenuItem MItem_HilfeDeaktivieren;
		private System.Windows.Forms.MenuItem MSep_Hilfe_3;
		private System.Windows.Forms.MenuItem MItem_HilfeInfo;

		private System.Windows.Forms.ToolBar ToolBar_1;
		private System.Windows.Forms.ImageList ImageList_Toolbar;
		private System.Windows.Forms.ToolBarButton TB1_New;
		private System.Windows.Forms.ToolBarButton TB1_Open;
		private System.Windows.Forms.ToolBarButton TB1_Save;
		private System.Windows.Forms.ToolBarButton TB1_Seperator1;
		private System.Windows.Forms.ToolBarButton TB1_Print;
		private System.Windows.Forms.ToolBarButton TB1_Seperator2;
		private System.Windows.Forms.ToolBarButton TB1_Undo;
		private System.Windows.Forms.ToolBarButton TB1_Redo;
		private System.Windows.Forms.ToolBarButton TB1_Seperator3;
		private System.Windows.Forms.ToolBarButton TB1_Faecher;
		private System.Windows.Forms.ToolBarButton TB1_Lehrer;
		private System.Windows.Forms.ToolBarButton TB1_Stundentafeln;
		private System.Windows.Forms.ToolBarButton TB1_Klassen;

		private System.Windows.Forms.ContextMenu ContextMenu_UZV;
		private System.Windows.Forms.MenuItem CMItem_UZV_Vorjahr;
		private System.Windows.Forms.MenuItem CMItem_UZV_KlassenHistorie;
		private System.Windows.Forms.MenuItem CMItem_UZV_KopplungErstellen;
		private System.Windows.Forms.MenuItem CMItem_UZV_KopplungAufheben;
		private System.Windows.Forms.MenuItem CMItem_UZV_Hervorheben;
		private System.Windows.Forms.Label Lbl_Uzv;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button But_Drucken;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label Lbl_Lehrer;

		/// <summary>
		/// Distribution table. Its CloseEditCell result decides whether the coupling, previous-year
		/// and hour-correction commands run at all.
		/// </summary>
		private Cntrl_UZVTable cntrl_UZVTable1;
		/// <summary>
		/// Teacher grid. The constructor switches it to whole-row selection so a clicked row stays
		/// marked when focus leaves it.
		/// </summary>
		private LorreTia.DSGridView1 GridV1_Lehrer;

		private System.Windows.Forms.PageSetupDialog PageSetupDlg;
		private System.Windows.Forms.ToolTip ToolTip;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.StatusBarPanel stBP_Info;
		private System.Windows.Forms.StatusBarPanel stBP_Insert;
		private System.Windows.Forms.StatusBarPanel stBP_Uhr;
		private System.Windows.Forms.StatusBarPanel stBP_Datum;
		private System.Windows.Forms.Timer SecTimer;
		private System.Windows.Forms.Timer Timer_Autosave;
		private System.Windows.Forms.Label Lbl_SB_KeinProjekt;
		private System.Windows.Forms.MenuItem Menu_Kopplungen;
		private System.Windows.Forms.LinkLabel Link_SB_VorhProjekt_4;
		private System.Windows.Forms.Label Lbl_SB_BeispielProjekt;
		private System.Windows.Forms.LinkLabel Link_SB_BeispielProjekt;
		private System.Windows.Forms.PictureBox PBox_SB_BeispielProjekt;
		private System.Windows.Forms.PictureBox PBox_SB_VorhProjekt_4;

		private System.Windows.Forms.Panel Panel_Info;
		private System.Windows.Forms.RichTextBox RTxt_BedienInfo_1;
		private System.Windows.Forms.LinkLabel Link_BedienInfo_1;
		private System.Windows.Forms.LinkLabel Link_BedienInfo_2;
		private System.Windows.Forms.LinkLabel Link_BedienInfo_3;
		private System.Windows.Forms.LinkLabel Link_BedienInfo_4;
		private System.Windows.Forms.RichTextBox RTxt_BedienInfo_2;
		private System.Windows.Forms.LinkLabel Link_Problemloesungen;
		private System.Windows.Forms.Button But_Hervorheben;
		private System.Windows.Forms.Button But_Video;
		private System.Windows.Forms.Label Lbl_SB_OnlineHilfe;
		private System.Windows.Forms.Label Lbl_SB_VideoTurorials;
		private System.Windows.Forms.LinkLabel Link_OnlineHilfe_1;
		private System.Windows.Forms.LinkLabel Link_VideoTutorial_1;
		private System.Windows.Forms.LinkLabel Link_VideoTutorial_2;
		private System.Windows.Forms.Label Lbl_Entwicklungsversion;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem MItem_StammUmbenennen;
		private System.Windows.Forms.MenuItem CMItem_UZV_FaecherGruppieren;
		private System.Windows.Forms.MenuItem CMItem_UZV_GruppierungAufheben;
		private System.Windows.Forms.MenuItem MItem_BerichteKlassenListe;
		private System.Windows.Forms.MenuItem MItem_Vorjahr;
		private System.Windows.Forms.MenuItem CMItem_UZV_StundenKorrAufheben;
		private System.Windows.Forms.MenuItem MItem_StundenKorrAufheben;
		private System.Windows.Forms.MenuItem MItem_BerichteStundentafeln;
		private System.Windows.Forms.MenuItem MItem_HilfeVideosVideo10;


		/// <summary>
		/// Konstruktor. Instanzieiert die Datencontainer und zeigt die Startseite.
		/// </summary>
		public Form_Main()
		{
			// Runs outside the try block, so an exception thrown while building the controls is
			// not caught by the handler below. Every later step relies on the controls it creates.
			InitializeComponent();

			try
			{
				// The school, the year list and the undo store all start empty. Loading or
				// creating a project fills them later.
				pSchuldaten = new Schule();
				alstSchuljahre = new SchuljahrListe();
				pUnReDo = new UnReDo();

				// Together these flags put the form into the no-project state that the start
				// screen expects.
				bProjectIsOpen = false;
				bChanged = false;
				bQuestionMarkRed = false;
				bShowEndMessage = true;

				// Der Quelltext steht immer noch in InitializeComponent. Hier kann also auch ein
				// ToolTip für die Gridview eingerichtet werden:
				ToolTip.SetToolTip(this.cntrl_UZVTable1,
					"Nach dem Eingeben der Stammdaten können Sie in dieser\n" +
					"Tabelle die Lehrkräfte zuteilen.\n" +
					"Beachten Sie dabei die Funktion der rechten Maustaste.");

				// Wenn das DataGrid auch nach dem Verlassen der LehrerGridView 
				// in "vollem Glanz", d.h. angeklickten Zeilen in Blau, erscheinen soll,
				// hier die entsprechende Zeile aktivieren:
				GridV1_Lehrer.SelectionMode = LorreTia.SelectionModeType.FullRowSelect;

				// Fenstertitel setzen
				this.updateTitle();

				// Unterrichtsverteilung einrichten
				this.updateUZVGrid(eRenewTyp.Both);

				// Dateiname festlegen (anfänglich Nicht gespeichert)
				// Enthält den vollen Pfad und wird für das Factory Object
				// benutzt, um die Daten in eine Datei zu schreiben.
				UZV_Environment.FileName = "(Nicht gespeichert)";

				// "Speichern unter"-Dialog einrichten
				saveFileDialog1.InitialDirectory = UZV_Environment.GetDataPath();
				// An empty name means the first "Speichern unter" dialog opens in the data folder
				// without a suggested file name.
				saveFileDialog1.FileName = "";

				// Mono wirft beim ersten Anzeigen dieses Texts in der Standardschrift eine ArgumentException
				// (Line.RecalculateLine), wenn vorher ein Textfeld in ihr gezeichnet wurde; in der des RTF-Texts nicht.
				this.RTxt_BedienInfo_1.Font = new System.Drawing.Font("Arial", 10F);
				// The font is set before the RTF is assigned. The RTF header declares code page
				// 1252 and a single Arial font, and \b ... \b0 switch bold on and off.
				this.RTxt_BedienInfo_1.Rtf =
					@"{\rtf1\ansi\ansicpg1252\deff0\deflang1031\deflangfe1031\deftab708{\fonttbl" +
					@"{\f0\fswiss\fprq2\fcharset0 Arial;}}" +
					@"\viewkind4\uc1\pard\f0\fs20 Die \b weiteren Arbeitsschritte \b0 zur Erstellung " +
					@"Ihrer Unterrichtsverteilung:\par}";
				// \fs takes half-points, so \fs20 is 10 pt and \fs24 is 12 pt. The \fs12\par pair
				// adds an empty 6 pt line as a small gap between paragraphs. Non-ASCII letters are
				// written as \'hh escapes, read under the code page 1252 named in the header.
				this.RTxt_BedienInfo_2.Rtf =
					@"{\rtf1\ansi\ansicpg1252\deff0\deflang1031\deflangfe1031\deftab708{\fonttbl" +
					@"{\f0\fswiss\fprq2\fcharset0 Arial;}}" +
					@"\viewkind4\uc1\pard\f0\fs20 Die \b schnellsten und bequemsten Ergebnisse" +
					@"\b0  bekommen Sie bei \b Einhaltung der genannten " +
					@"Reihenfolge\b0 .\fs24\par\fs12\par" +
					@"\fs20 Die Listen erreichen Sie auch \'fcber die Men\'fcpunkte im \b Men\'fc " +
					@"'Stammdaten' \b0 oder \'fcber die \b Kn\'f6pfe [F\'e4cher]\b0 ," +
					@"\b  [Lehrer]\b0 ,\b [Stundentafeln]\b0  und \b [Klassen]\b0  in der \b Symbolleiste" +
					@"\b0 .\par}";

				// Called last, once data, title, grid and texts exist, so the start screen is
				// built on a fully set-up form.
				ZeigeProjekteSB();
			}
			catch(Exception exc)
			{
				// Die normale Systemfehlermeldung ist ziemlich nutzlos ("Systemressourcen erschöpft oder fehlerhaft").
				// Kommt nach einem Absturz innerhalb von Konstruktoren (hier liegt wahrscheinlich der Fehler)
				// der InitializeComponent()-Methode von .NET.
				string sMsg = "Fehler beim Start von EasyTime Unterrichtsverteilung.\n"
					+ "Es kann sein, dass die Programmoberfläche nicht korrekt angezeigt wird.\n"
					+ "Sie können die Nutzung des Programms jedoch fortsetzen.\n\n"
					+ "Fehlermeldung:\n" + exc.Message + "\n" + exc.StackTrace;
				// The text carries the exception message and stack trace. The box offers only OK,
				// and the constructor then returns normally, so the program keeps running with
				// whatever the UI reached.
				Messages.ShowAndLogMsg(UZV_Environment.GetErrorMsgCaption(2),
					sMsg, UZV_Environment.ErrorMsgLogHint, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}		


		#region Methoden der Objekte der Start- und Hauptseite


		#region Startbildschirm und komplettes Formular

		#region Initialisierung, Initialisierung der Sprechblasen-Hilfe und Laden der Datei

		/// <summary>
		/// Dateimenü
		/// </summary>
		private void MItem_DateiNeu_Click(object sender, System.EventArgs e)
		{
			// The File menu entries only forward to the matching file and dialog methods, which do
			// the work themselves.
			this.FileNew();
		}

		private void MItem_DateiOeffnen_Click(object sender, System.EventArgs e)
		{
			this.FileOpen();
		}

		private void MItem_DateiSpeichern_Click(object sender, System.EventArgs e)
		{
			this.FileSave();
		}

		private void MItem_DateiSpeichernUnter_Click(object sender, System.EventArgs e)
		{
			this.FileSaveAs();
		}

		private void MItem_DateiSchliessen_Click(object sender, System.EventArgs e)
		{
			this.FileClose();
		}

		private void MItem_DateiImportExport_Click(object sender, System.EventArgs e)
		{
			this.OpenImporExportDialog();
		}

		private void MItem_DateiSeiteEinrichten_Click(object sender, System.EventArgs e)
		{
			this.OpenPageSetupDialog();
		}

		private void MItem_DateiDrucken_Click(object sender, System.EventArgs e)
		{
			this.PrintReports();
		}

		private void MItem_DateiInformationen_Click(object sender, System.EventArgs e)
		{
			this.OpenFileInfoDialog();
		}

		private void MItem_DateiRecentFile1_Click(object sender, System.EventArgs e)
		{
			// If the save prompt returns Cancel, nothing is loaded and the open project stays as
			// it is. Otherwise the entry's caption is passed unchanged as the file name, so
			// whatever text the entry shows is the path that gets loaded.
			if (this.SaveChanges() == DialogResult.Cancel) return;
			this.LoadDataFile(MItem_DateiRecentFile1.Text);
		}

		private void MItem_DateiRecentFile2_Click(object sender, System.EventArgs e)
		{
			// Same rule as the first recent-file entry: Cancel stops the load, and the caption is
			// used as the path.
			if (this.SaveChanges() == DialogResult.Cancel) return;
			this.LoadDataFile(MItem_DateiRecentFile2.Text);
		}

		private void MItem_DateiRecentFile3_Click(object sender, System.EventArgs e)
		{
			// Same as the other recent-file entries, for the third slot.
			if (this.SaveChanges() == DialogResult.Cancel) return;
			this.LoadDataFile(MItem_DateiRecentFile3.Text);
		}

		private void MItem_DateiRecentFile4_Click(object sender, System.EventArgs e)
		{
			// Same as the other recent-file entries, for the fourth slot.
			if (this.SaveChanges() == DialogResult.Cancel) return;
			this.LoadDataFile(MItem_DateiRecentFile4.Text);
		}

		private void MItem_DateiBeenden_Click(object sender, System.EventArgs e)
		{
			// Close goes through the form's normal closing path, so any closing handlers run just
			// as they do when the window's close button is used.
			this.Close();
		}
		
		/// <summary>
		/// Bearbeiten-Menü
		/// </summary>
		private void MItem_BearbeitenUndo_Click(object sender, System.EventArgs e)
		{
			// Undo and Redo only forward to UnDo and ReDo, which work on the state kept for the
			// form.
			this.UnDo();
		}

		private void MItem_BearbeitenRedo_Click(object sender, System.EventArgs e)
		{
			this.ReDo();
		}
		
		/// <summary>
		/// Schuljahre-Menü
		/// </summary>
		private void MItem_SchuljahreNeu_Click(object sender, System.EventArgs e)
		{
			// The school-year entries each open one dialog method, which carries out the change.
			this.OpenNewSchoolyearDialog();
		}

		private void MItem_SchuljahreNeuPeriode_Click(object sender, System.EventArgs e)
		{
			this.OpenNewPeriodDialog();
		}

		private void MItem_SchuljahreName_Click(object sender, System.EventArgs e)
		{
			this.OpenSchoolyearRenameDialog();
		}

		private void MItem_SchuljahreLoeschen_Click(object sender, System.EventArgs e)
		{
		}
		
		/// <summary>
		/// Stammdaten-Menü
		/// </summary>
		private void MItem_StammSchule_Click(object sender, System.EventArgs e)
		{
			// The master-data entries each open one editing dialog for the matching list.
			this.OpenSchoolDialog();
		}

		private void MItem_StammFaecher_Click(object sender, System.EventArgs e)
		{
			this.OpenLessonsDialog();
		}

		private void MItem_StammLehrer_Click(object sender, System.EventArgs e)
		{
			this.OpenTeachersDialog();
		}

		private void MItem_StammSttafeln_Click(object sender, System.EventArgs e)
		{
			this.OpenTimetableDialog();
		}

		private void MItem_StammKlassen_Click(object sender, System.EventArgs e)
		{
			this.OpenClassDialog();
		}

		private void MItem_StammUmbenennen_Click(object sender, System.EventArgs e)
		{
			this.OpenRenameDialog();
		}
		
		/// <summary>
		/// Kopplungen-Menü
		/// </summary>
		private void Menu_Kopplungen_Popup(object sender, System.EventArgs e)
		{
			// Runs when the menu drops down, so updateMenu can refresh the state of the menu items
			// just before they are shown.
			this.updateMenu();
		}

		private void MItem_KopplungenErstellen_Click(object sender, System.EventArgs e)
		{
			// The dialog opens only if CloseEditCell returns true. If the cell edit cannot be
			// closed, the command is dropped without a message.
			if (this.cntrl_UZVTable1.CloseEditCell())
				this.OpenBindDialog();
		}

		private void MItem_KopplungenAufheben_Click(object sender, System.EventArgs e)
		{
			this.ReleaseBind();
		}

		private void MItem_FaecherGruppieren_Click(object sender, System.EventArgs e)
		{
			// Grouping and ungrouping forward to their own methods with no edit-cell check here.
			this.OpenGroupDialog();
		}

		private void MItem_GruppierungAufheben_Click(object sender, System.EventArgs e)
		{
			this.ReleaseGroup();
		}

		private void MItem_Vorjahr_Click(object sender, System.EventArgs e)
		{
			// Same gate as creating a coupling: the previous-year teacher is entered only after
			// the open cell edit has been closed.
			if (this.cntrl_UZVTable1.CloseEditCell())
				this.VorjahreslehrkraftEintragen();
		}

		private void MItem_StundenKorrAufheben_Click(object sender, System.EventArgs e)
		{
			// The hour corrections are removed only when CloseEditCell succeeds. Otherwise the
			// click has no effect.
			if (this.cntrl_UZVTable1.CloseEditCell())
				this.StundenKorrekturAufheben();
		}
		
		/// <summary>
		/// Berichte-Menü
		/// </summary>
		private void Menu_Berichte_Popup(object sender, System.EventArgs e)
		{
			// Like the coupling menu, this refreshes item states right before the Reports menu
			// drops down.
			this.updateMenu();
		}

		private void MItem_BerichteStundentafeln_Click(object sender, System.EventArgs e)
		{
			// Each report entry opens its own dialog method. Printing is handled separately below.
			this.OpenClassTableDialog();
		}

		private void MItem_BerichteLehrer_Click(object sender, System.EventArgs e)
		{
			this.OpenTeachersInfoDialogCompact();
		}

		private void MItem_BerichteLehrerAusf_Click(object sender, System.EventArgs e)
		{
			this.OpenTeachersInfoDialogDetailed();
		}

		private void MItem_BerichteStunden_Click(object sender, System.EventArgs e)
		{
			this.OpenHoursInfoDialog();
		}

		private void MItem_BerichteFaecher_Click(object sender, System.EventArgs e)
		{
			this.OpenLessonsInfoDialog();
		}

		private void MItem_BerichteKorrekturen_Click(object sender, System.EventArgs e)
		{
			this.OpenTimeAdjustInfoDialog();
		}

		private void MItem_BerichteKlassenListe_Click(object sender, System.EventArgs e)
		{
			this.OpenClassListDialog();
		}

		private void MItem_BerichteKlasseHistorie_Click(object sender, System.EventArgs e)
		{
			this.OpenClassHistoryDialog();
		}

		private void MItem_BerichteDrucken_Click(object sender, System.EventArgs e)
		{
			// Calls the same PrintReports as the File menu's print entry, so both entries behave
			// the same.
			this.PrintReports();
		}
		
		/// <summary>
		/// Extras-Menü
		/// </summary>
		private void MItem_ExtrasMeldungen_Click(object sender, System.EventArgs e)
		{
			// Each message key is mapped to a checkbox. Any display mode other than Nein counts
			// as shown (true), so the finer modes collapse into a single on/off value in this
			// dialog.
			Form_MeldungenAnzeigeEdit dlgMeldung = new Form_MeldungenAnzeigeEdit();

			// For example, if the stored mode for this key is anything other than Nein, the box is
			// ticked; only Nein leaves it empty.
			if (UZV_Environment.GetNachrichtenAnzeige("MainWindowEntry") != UZV_Environment.Anzeige.Nein)
				dlgMeldung.DXC_MainWindowEntry = true;
			else dlgMeldung.DXC_MainWindowEntry = false;

			if (UZV_Environment.GetNachrichtenAnzeige("TimeTableDlgMsg1") != UZV_Environment.Anzeige.Nein)
				dlgMeldung.DXC_TimeTableDlgMsg1 = true;
			else dlgMeldung.DXC_TimeTableDlgMsg1 = false;

			if (UZV_Environment.GetNachrichtenAnzeige("NewSchoolyearEnterMsg") != UZV_Environment.Anzeige.Nein)
				dlgMeldung.DXC_NewSchoolyearEnterMsg = true;
			else dlgMeldung.DXC_NewSchoolyearEnterMsg = false;

			if (UZV_Environment.GetNachrichtenAnzeige("LessonsEnterMsg") != UZV_Environment.Anzeige.Nein)
				dlgMeldung.DXC_LessonsEnterMsg = true;
			else dlgMeldung.DXC_LessonsEnterMsg = false;

			if (UZV_Environment.GetNachrichtenAnzeige("TeacherEnterMsg") != UZV_Environment.Anzeige.Nein)
				dlgMeldung.DXC_TeacherEnterMsg = true;
			else dlgMeldung.DXC_TeacherEnterMsg = false;

			if (UZV_Environment.GetNachrichtenAnzeige("ClassEnterMsg") != UZV_Environment.Anzeige.Nein)
				dlgMeldung.DXC_ClassEnterMsg = true;
			else dlgMeldung.DXC_ClassEnterMsg = false;

			// The dialog is modal. Its DialogResult is read after it closes, and any result other
			// than OK leaves every stored setting as it was.
			dlgMeldung.ShowDialog();
			if (dlgMeldung.DialogResult == DialogResult.OK)
			{
				// Each of the six keys is written back with its checkbox value, including keys the
				// user did not touch.
				UZV_Environment.SetNachrichtenAnzeige("MainWindowEntry", dlgMeldung.DXC_MainWindowEntry);
				UZV_Environment.SetNachrichtenAnzeige("TimeTableDlgMsg1", dlgMeldung.DXC_TimeTableDlgMsg1);
				UZV_Environment.SetNachrichtenAnzeige("NewSchoolyearEnterMsg", dlgMeldung.DXC_NewSchoolyearEnterMsg);
				UZV_Environment.SetNachrichtenAnzeige("LessonsEnterMsg", dlgMeldung.DXC_LessonsEnterMsg);
				UZV_Environment.SetNachrichtenAnzeige("TeacherEnterMsg", dlgMeldung.DXC_TeacherEnterMsg);
				UZV_Environment.SetNachrichtenAnzeige("ClassEnterMsg", dlgMeldung.DXC_ClassEnterMsg);
			}
		}

		private void MItem_ExtrasFarben_Click(object sender, System.EventArgs e)
		{
			// The settings and template entries forward to their dialog or preset methods, which
			// handle their own results.
			this.OpenColorSettingsDialog();
		}

		private void MItem_ExtrasEinstellungen_Click(object sender, System.EventArgs e)
		{
			this.OpenSettingsDialog();
		}

		private void MItem_ExtrasVorlagenSchultyp_Click(object sender, System.EventArgs e)
		{
			this.OpenNewSchooltypeDialog();
		}

		private void MItem_ExtrasVorlagenSortieren_Click(object sender, System.EventArgs e)
		{
			this.OpenSchooltypeDialog();
		}

		private void MItem_ExtrasVorlagenFaecher_Click(object sender, System.EventArgs e)
		{
			// Unlike its neighbours, this entry reads lesson presets instead of opening a named
			// dialog.
			this.ReadLessonsPresets();
		}

		private void MItem_ExtrasVorlagenLand_Click(object sender, System.EventArgs e)
		{
			this.OpenCountryDialog();
		}
		
		/// <summary>
		/// Hilfe-Menü
		/// </summary>
		private void MItem_HilfeHilfe_Click(object sender, System.EventArgs e)
		{
			// Path and file name are joined without a separator, so the help path value must
			// already end in one. The help viewer opens on its table of contents.
			Help.ShowHelp(this, UZV_Environment.GetHelpPath() + UZV_Environment.GetHelpFile(), HelpNavigator.TableOfContents);
		}

		private void MItem_HilfeVideosVideo1_Click(object sender, System.EventArgs e)
		{
			// Each tutorial entry passes one fixed key to StartTutorial, which turns the key into
			// the video to start.
			UZV_Environment.StartTutorial("unterrichtsverteilung");
		}	
 
		private void MItem_HilfeVideosVideo2_Click(object sender, System.EventArgs e)
		{
			UZV_Environment.StartTutorial("folgejahre");
		}	

		private void MItem_HilfeVideosVideo3_Click(object sender, System.EventArgs e)
		{
			UZV_Environment.StartTutorial("neue-datei");
		}	

		private void MItem_HilfeVideosVideo4_Click(object sender, System.EventArgs e)
		{
			UZV_Environment.StartTutorial("faecherliste");
		}	

		private void MItem_HilfeVideosVideo5_Click(object sender, System.EventArgs e)
		{
			UZV_Environment.StartTutorial("lehrerliste");
		}	

		private void MItem_HilfeVideosVideo6_Click(object sender, System.EventArgs e)
		{
			UZV_Environment.StartTutorial("stundentafelliste");
		}	

		private void MItem_HilfeVideosVideo7_Click(object sender, System.EventArgs e)
		{
			UZV_Environment.StartTutorial("klassenliste");
		}	

		private void MItem_HilfeVideosVideo8_Click(object sender, System.EventArgs e)
		{
			UZV_Environment.StartTutorial("hauptfenster");
		}	

		private void MItem_HilfeVideosVideo9_Click(object sender, System.EventArgs e)
		{
			UZV_Environment.StartTutorial("lizenzundaktivierung");
		}	

		private void MItem_HilfeVideosVideo10_Click(object sender, System.EventArgs e)
		{
		}	
 
		private void MItem_HilfeFehler_Click(object sender, System.EventArgs e)
		{
			// The feedback entries open the error report, feature request and recommendation
			// dialogs.
			this.OpenErrorMessageDialog();
		}

		private void MItem_HilfeWunsch_Click(object sender, System.EventArgs e)
		{
			this.OpenFeatureMessageDialog();
		}

		private void MItem_HilfeEmpfehlung_Click(object sender, System.EventArgs e)
		{
			this.OpenRecommendDialog();
		}

		private void MItem_HilfeKaufen_Click(object sender, System.EventArgs e)
		{
			// The purchase and license entries forward to their own dialogs. The About entry below
			// reads the license state itself.
			this.OpenSalesDialog();
		}
		
		private void MItem_HilfeLizenznummer_Click(object sender, System.EventArgs e)
		{
			this.OpenLicenseDialog();
		}

		private void MItem_HilfeAktivieren_Click(object sender, System.EventArgs e)
		{
			this.OpenActivationDialog();
		}

		private void MItem_HilfeDeaktivieren_Click(object sender, System.EventArgs e)
		{
			this.OpenDeactivationDialog();
		}

		private void MItem_HilfeInfo_Click(object sender, System.EventArgs e)
		{
		  // The dialog is filled according to the current license state before it is shown.
		  Form_About dlgHilfeInfo = new Form_About();

		  // The license is checked again each time About opens, so the texts reflect the state at
		  // that moment. The status returned picks one of three branches.
		  LicProtector.LPStatusDLL310 nLicenseState = this.LicObj.Validate("U5001", "", true); 

		  if (nLicenseState == LicProtector.LPStatusDLL310.DemoVersion)
		  {
			dlgHilfeInfo.DXC_Registrierungsname = "Demo-Version";
			dlgHilfeInfo.DXC_Lizenznummer = "";
			// One is added to the remaining days. For example, RemainingDays 0 gives "Laufzeit
			// noch 1 Tage." and 4 gives "noch 5 Tage.".
			dlgHilfeInfo.DXC_Aktivierung = "Laufzeit noch " + (this.LicObj.RemainingDays("U5001") + 1) + " Tage.";
		  }
		  else if (nLicenseState == LicProtector.LPStatusDLL310.ValidLicense)
		  {
			dlgHilfeInfo.DXC_Registrierungsname = "lizenziert für: " + this.LicObj.GetCustomer();
			// Only the first 35 characters of the stored value are shown after the label.
			dlgHilfeInfo.DXC_Lizenznummer = "Lizenznummer: " + this.LicObj.GetVal("U5001", "KYS").Substring(0, 35);
			// A remaining-day count of zero or more still shows a countdown, for example 3 gives
			// "noch 4 Tage.". A negative count shows "Aktiviert".
			if (this.LicObj.RemainingDays("U5001") >= 0)
			  dlgHilfeInfo.DXC_Aktivierung = "Laufzeit für Aktivierung noch " + (this.LicObj.RemainingDays("U5001") + 1) + " Tage.";
			else dlgHilfeInfo.DXC_Aktivierung = "Aktiviert";
		  }
		  else {
			// Weitere Untersuchung des Problems im Log erhalten.
			string sCustomer = this.LicObj.GetCustomer();
			// This branch covers every status other than demo and valid license. The values are
			// read only so they can go into the log.
			string sKey = this.LicObj.GetVal("U5001", "KYS");
			// Null or empty values become "---" so that each field still shows up as a visible
			// marker in the log line.
			if (sCustomer == null || sCustomer == "")
			  sCustomer = "---";
			if (sKey == null || sKey == "")
			  sKey = "---";

			// The status is written both as its enum name and as its integer value, followed by
			// the raw remaining days without the +1 used in the dialog texts.
			string sMsg = "Aufruf des 'About'-Dialogs.\nUnerwartete Werte in den Lizenzinformationen:\n"
			  + sCustomer + " - " + sKey + "\n"
			  + nLicenseState + " (" + ((int)nLicenseState) + ") - "
			  + this.LicObj.RemainingDays("U5001");
			// This branch only writes the log entry. None of the three dialog fields is set here,
			// so the dialog opens with whatever values it starts with.
			UZV_Log.Log(sMsg);
		  }

		  // Shown modally in every branch, after the texts have been chosen.
		  dlgHilfeInfo.ShowDialog();
		}

		#endregion
		#endregion
		#endregion
	}
}
