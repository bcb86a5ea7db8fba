using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Resources;

using SelneLin;
using LorreTia;
using FennoTec;
using DorleTix;


namespace NorviRio
{
	/// <summary>
	/// Gesamtdarstellung einer UZV-Datei im Hauptfenster.
	/// </summary>
	public partial class Form_Main : System.Windows.Forms.Form
	{
    /// <summary>
    /// Designer-generated layout; menus start disabled and the startup and info panels start
    /// hidden, so other code must enable and show them.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Main));
      this.Main_Menue_1 = new System.Windows.Forms.MainMenu(this.components);
      this.Menu_Datei = new System.Windows.Forms.MenuItem();
      this.MItem_DateiNeu = new System.Windows.Forms.MenuItem();
      this.MItem_DateiOeffnen = new System.Windows.Forms.MenuItem();
      this.MItem_DateiSpeichern = new System.Windows.Forms.MenuItem();
      this.MItem_DateiSpeichernUnter = new System.Windows.Forms.MenuItem();
      this.MItem_DateiSchliessen = new System.Windows.Forms.MenuItem();
      this.MSep_Datei1 = new System.Windows.Forms.MenuItem();
      this.MItem_DateiImportExport = new System.Windows.Forms.MenuItem();
      this.MSep_Datei2 = new System.Windows.Forms.MenuItem();
      this.MItem_DateiSeiteEinrichten = new System.Windows.Forms.MenuItem();
      this.MItem_DateiDrucken = new System.Windows.Forms.MenuItem();
      this.MSep_Datei3 = new System.Windows.Forms.MenuItem();
      this.MItem_DateiInformationen = new System.Windows.Forms.MenuItem();
      this.MSep_Datei4 = new System.Windows.Forms.MenuItem();
      this.MItem_DateiRecentFile1 = new System.Windows.Forms.MenuItem();
      this.MItem_DateiRecentFile2 = new System.Windows.Forms.MenuItem();
      this.MItem_DateiRecentFile3 = new System.Windows.Forms.MenuItem();
      this.MItem_DateiRecentFile4 = new System.Windows.Forms.MenuItem();
      this.MSep_Datei5 = new System.Windows.Forms.MenuItem();
      this.MItem_DateiBeenden = new System.Windows.Forms.MenuItem();
      this.Menu_Bearbeiten = new System.Windows.Forms.MenuItem();
      this.MItem_BearbeitenUndo = new System.Windows.Forms.MenuItem();
      this.MItem_BearbeitenRedo = new System.Windows.Forms.MenuItem();
      this.Menu_Schuljahre = new System.Windows.Forms.MenuItem();
      this.MItem_SchuljahreNeu = new System.Windows.Forms.MenuItem();
      this.MItem_SchuljahreNeuPeriode = new System.Windows.Forms.MenuItem();
      this.MItem_SchuljahreName = new System.Windows.Forms.MenuItem();
      this.MItem_SchuljahreLoeschen = new System.Windows.Forms.MenuItem();
      this.Menu_Stammdaten = new System.Windows.Forms.MenuItem();
      this.MItem_StammSchule = new System.Windows.Forms.MenuItem();
      this.MItem_StammSchuljahr = new System.Windows.Forms.MenuItem();
      this.MItem_StammFaecher = new System.Windows.Forms.MenuItem();
      this.MItem_StammLehrer = new System.Windows.Forms.MenuItem();
      this.MItem_StammSttafeln = new System.Windows.Forms.MenuItem();
      this.MItem_StammKlassen = new System.Windows.Forms.MenuItem();
      this.MItem_StammUmbenennen = new System.Windows.Forms.MenuItem();
      this.Menu_Kopplungen = new System.Windows.Forms.MenuItem();
      this.MItem_KopplungenErstellen = new System.Windows.Forms.MenuItem();
      this.MItem_KopplungenAufheben = new System.Windows.Forms.MenuItem();
      this.MItem_FaecherGruppieren = new System.Windows.Forms.MenuItem();
      this.MItem_GruppierungAufheben = new System.Windows.Forms.MenuItem();
      this.MItem_Vorjahr = new System.Windows.Forms.MenuItem();
      this.MItem_StundenKorrAufheben = new System.Windows.Forms.MenuItem();
      this.Menu_Berichte = new System.Windows.Forms.MenuItem();
      this.MItem_BerichteStundentafeln = new System.Windows.Forms.MenuItem();
      this.MItem_BerichteLehrer = new System.Windows.Forms.MenuItem();
      this.MItem_BerichteLehrerAusf = new System.Windows.Forms.MenuItem();
      this.MItem_BerichteStunden = new System.Windows.Forms.MenuItem();
      this.MItem_BerichteFaecher = new System.Windows.Forms.MenuItem();
      this.MItem_BerichteKorrekturen = new System.Windows.Forms.MenuItem();
      this.MItem_BerichteKlassenListe = new System.Windows.Forms.MenuItem();
      this.MItem_BerichteKlasseHistorie = new System.Windows.Forms.MenuItem();
      this.MItem_BerichteDrucken = new System.Windows.Forms.MenuItem();
      this.menuItem1 = new System.Windows.Forms.MenuItem();
      this.Menu_Extras = new System.Windows.Forms.MenuItem();
      this.MItem_ExtrasMeldungen = new System.Windows.Forms.MenuItem();
      this.MItem_ExtrasFarben = new System.Windows.Forms.MenuItem();
      this.MItem_ExtrasEinstellungen = new System.Windows.Forms.MenuItem();
      this.Menu_ExtrasVorlagen = new System.Windows.Forms.MenuItem();
      this.MItem_ExtrasVorlagenSchultyp = new System.Windows.Forms.MenuItem();
      this.MItem_ExtrasVorlagenSortieren = new System.Windows.Forms.MenuItem();
      this.MItem_ExtrasVorlagenFaecher = new System.Windows.Forms.MenuItem();
      this.MItem_ExtrasVorlagenLand = new System.Windows.Forms.MenuItem();
      this.Menu_Hilfe = new System.Windows.Forms.MenuItem();
      this.MItem_HilfeHilfe = new System.Windows.Forms.MenuItem();
      this.MItem_HilfeVideos = new System.Windows.Forms.MenuItem();
      this.MItem_HilfeVideosVideo1 = new System.Windows.Forms.MenuItem();
      this.MItem_HilfeVideosVideo2 = new System.Windows.Forms.MenuItem();
      this.MItem_HilfeVideosVideo10 = new System.Windows.Forms.MenuItem();
      this.MItem_HilfeVideosVideo3 = new System.Windows.Forms.MenuItem();
      this.MItem_HilfeVideosVideo4 = new System.Windows.Forms.MenuItem();
      this.MItem_HilfeVideosVideo5 = new System.Windows.Forms.MenuItem();
      this.MItem_HilfeVideosVideo6 = new System.Windows.Forms.MenuItem();
      this.MItem_HilfeVideosVideo7 = new System.Windows.Forms.MenuItem();
      this.MItem_HilfeVideosVideo8 = new System.Windows.Forms.MenuItem();
      this.MItem_HilfeVideosVideo9 = new System.Windows.Forms.MenuItem();
      this.MSep_Hilfe_1 = new System.Windows.Forms.MenuItem();
      this.MItem_HilfeFehler = new System.Windows.Forms.MenuItem();
      this.MItem_HilfeWunsch = new System.Windows.Forms.MenuItem();
      this.MItem_HilfeEmpfehlung = new System.Windows.Forms.MenuItem();
      this.MSep_Hilfe_2 = new System.Windows.Forms.MenuItem();
      this.MItem_HilfeKaufen = new System.Windows.Forms.MenuItem();
      this.MItem_HilfeLizenznummer = new System.Windows.Forms.MenuItem();
      this.MItem_HilfeAktivieren = new System.Windows.Forms.MenuItem();
      this.MItem_HilfeDeaktivieren = new System.Windows.Forms.MenuItem();
      this.MSep_Hilfe_3 = new System.Windows.Forms.MenuItem();
      this.MItem_HilfeInfo = new System.Windows.Forms.MenuItem();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
      this.comboBox1 = new System.Windows.Forms.ComboBox();
      this.ToolBar_1 = new System.Windows.Forms.ToolBar();
      this.TB1_New = new System.Windows.Forms.ToolBarButton();
      this.TB1_Open = new System.Windows.Forms.ToolBarButton();
      this.TB1_Save = new System.Windows.Forms.ToolBarButton();
      this.TB1_Seperator1 = new System.Windows.Forms.ToolBarButton();
      this.TB1_Print = new System.Windows.Forms.ToolBarButton();
      this.TB1_Seperator2 = new System.Windows.Forms.ToolBarButton();
      this.TB1_Undo = new System.Windows.Forms.ToolBarButton();
      this.TB1_Redo = new System.Windows.Forms.ToolBarButton();
      this.TB1_Seperator3 = new System.Windows.Forms.ToolBarButton();
      this.TB1_Faecher = new System.Windows.Forms.ToolBarButton();
      this.TB1_Lehrer = new System.Windows.Forms.ToolBarButton();
      this.TB1_Stundentafeln = new System.Windows.Forms.ToolBarButton();
      this.TB1_Klassen = new System.Windows.Forms.ToolBarButton();
      this.ImageList_Toolbar = new System.Windows.Forms.ImageList(this.components);
      this.Lbl_Lehrer = new System.Windows.Forms.Label();
      this.ContextMenu_UZV = new System.Windows.Forms.ContextMenu();
      this.CMItem_UZV_Vorjahr = new System.Windows.Forms.MenuItem();
      this.CMItem_UZV_StundenKorrAufheben = new System.Windows.Forms.MenuItem();
      this.CMItem_UZV_KopplungErstellen = new System.Windows.Forms.MenuItem();
      this.CMItem_UZV_KopplungAufheben = new System.Windows.Forms.MenuItem();
      this.CMItem_UZV_FaecherGruppieren = new System.Windows.Forms.MenuItem();
      this.CMItem_UZV_GruppierungAufheben = new System.Windows.Forms.MenuItem();
      this.CMItem_UZV_Hervorheben = new System.Windows.Forms.MenuItem();
      this.CMItem_UZV_KlassenHistorie = new System.Windows.Forms.MenuItem();
      this.PageSetupDlg = new System.Windows.Forms.PageSetupDialog();
      this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
      this.Link_SB_NeuesProjekt = new System.Windows.Forms.LinkLabel();
      this.PBox_SB_NeuesProjekt = new System.Windows.Forms.PictureBox();
      this.Link_SB_VorhProjekt_1 = new System.Windows.Forms.LinkLabel();
      this.Link_SB_VorhProjekt_2 = new System.Windows.Forms.LinkLabel();
      this.Link_SB_VorhProjekt_3 = new System.Windows.Forms.LinkLabel();
      this.PBox_SB_VorhProjekt_1 = new System.Windows.Forms.PictureBox();
      this.PBox_SB_VorhProjekt_2 = new System.Windows.Forms.PictureBox();
      this.PBox_SB_VorhProjekt_3 = new System.Windows.Forms.PictureBox();
      this.Link_SB_VorhProjekt_4 = new System.Windows.Forms.LinkLabel();
      this.Link_SB_BeispielProjekt = new System.Windows.Forms.LinkLabel();
      this.PBox_SB_BeispielProjekt = new System.Windows.Forms.PictureBox();
      this.PBox_SB_VorhProjekt_4 = new System.Windows.Forms.PictureBox();
      this.Lbl_Uzv = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.But_Drucken = new System.Windows.Forms.Button();
      this.statusBar1 = new System.Windows.Forms.StatusBar();
      this.stBP_Info = new System.Windows.Forms.StatusBarPanel();
      this.stBP_Insert = new System.Windows.Forms.StatusBarPanel();
      this.stBP_Datum = new System.Windows.Forms.StatusBarPanel();
      this.stBP_Uhr = new System.Windows.Forms.StatusBarPanel();
      this.SecTimer = new System.Windows.Forms.Timer(this.components);
      this.Panel_Startbildschirm = new System.Windows.Forms.Panel();
      this.Link_VideoTutorial_2 = new System.Windows.Forms.LinkLabel();
      this.Link_VideoTutorial_1 = new System.Windows.Forms.LinkLabel();
      this.Link_OnlineHilfe_1 = new System.Windows.Forms.LinkLabel();
      this.Lbl_SB_VideoTurorials = new System.Windows.Forms.Label();
      this.Lbl_SB_OnlineHilfe = new System.Windows.Forms.Label();
      this.Lbl_SB_BeispielProjekt = new System.Windows.Forms.Label();
      this.But_SB_Schliessen = new System.Windows.Forms.Button();
      this.ChkBox_SB_HinweisAnzeigen = new System.Windows.Forms.CheckBox();
      this.Lbl_SB_Ueberschrift_2 = new System.Windows.Forms.Label();
      this.Lbl_SB_VorhProjekt = new System.Windows.Forms.Label();
      this.Lbl_SB_NeuesProjekt = new System.Windows.Forms.Label();
      this.Lbl_SB_Ueberschrift_1 = new System.Windows.Forms.Label();
      this.Lbl_SB_KeinProjekt = new System.Windows.Forms.Label();
      this.Panel_Info = new System.Windows.Forms.Panel();
      this.RTxt_BedienInfo_1 = new System.Windows.Forms.RichTextBox();
      this.RTxt_BedienInfo_2 = new System.Windows.Forms.RichTextBox();
      this.Link_BedienInfo_3 = new System.Windows.Forms.LinkLabel();
      this.Link_BedienInfo_4 = new System.Windows.Forms.LinkLabel();
      this.Link_BedienInfo_2 = new System.Windows.Forms.LinkLabel();
      this.Link_BedienInfo_1 = new System.Windows.Forms.LinkLabel();
      this.Link_Problemloesungen = new System.Windows.Forms.LinkLabel();
      this.But_Video = new System.Windows.Forms.Button();
      this.But_Hervorheben = new System.Windows.Forms.Button();
      this.Lbl_Entwicklungsversion = new System.Windows.Forms.Label();
      this.Timer_Autosave = new System.Windows.Forms.Timer(this.components);
      this.GridV1_Lehrer = new LorreTia.DSGridView1();
      this.cntrl_UZVTable1 = new Cntrl_UZVTable();
      ((System.ComponentModel.ISupportInitialize)(this.PBox_SB_NeuesProjekt)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PBox_SB_VorhProjekt_1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PBox_SB_VorhProjekt_2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PBox_SB_VorhProjekt_3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PBox_SB_BeispielProjekt)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PBox_SB_VorhProjekt_4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.stBP_Info)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.stBP_Insert)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.stBP_Datum)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.stBP_Uhr)).BeginInit();
      this.Panel_Startbildschirm.SuspendLayout();
      this.Panel_Info.SuspendLayout();
      this.SuspendLayout();
      // 
      // Main_Menue_1
      // 
      this.Main_Menue_1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.Menu_Datei,
            this.Menu_Bearbeiten,
            this.Menu_Schuljahre,
            this.Menu_Stammdaten,
            this.Menu_Kopplungen,
            this.Menu_Berichte,
            this.Menu_Extras,
            this.Menu_Hilfe});
      // 
      // Menu_Datei
      // 
      this.Menu_Datei.Enabled = false;
      this.Menu_Datei.Index = 0;
      this.Menu_Datei.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MItem_DateiNeu,
            this.MItem_DateiOeffnen,
            this.MItem_DateiSpeichern,
            this.MItem_DateiSpeichernUnter,
            this.MItem_DateiSchliessen,
            this.MSep_Datei1,
            this.MItem_DateiImportExport,
            this.MSep_Datei2,
            this.MItem_DateiSeiteEinrichten,
            this.MItem_DateiDrucken,
            this.MSep_Datei3,
            this.MItem_DateiInformationen,
            this.MSep_Datei4,
            this.MItem_DateiRecentFile1,
            this.MItem_DateiRecentFile2,
            this.MItem_DateiRecentFile3,
            this.MItem_DateiRecentFile4,
            this.MSep_Datei5,
            this.MItem_DateiBeenden});
      this.Menu_Datei.Text = "Datei";
      // 
      // MItem_DateiNeu
      // 
      this.MItem_DateiNeu.Index = 0;
      this.MItem_DateiNeu.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
      this.MItem_DateiNeu.Text = "Neu";
      this.MItem_DateiNeu.Click += new System.EventHandler(this.MItem_DateiNeu_Click);
      // 
      // MItem_DateiOeffnen
      // 
      this.MItem_DateiOeffnen.Index = 1;
      this.MItem_DateiOeffnen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
      this.MItem_DateiOeffnen.Text = "Öffnen";
      this.MItem_DateiOeffnen.Click += new System.EventHandler(this.MItem_DateiOeffnen_Click);
      // 
      // MItem_DateiSpeichern
      // 
      this.MItem_DateiSpeichern.Index = 2;
      this.MItem_DateiSpeichern.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
      this.MItem_DateiSpeichern.Text = "Speichern";
      this.MItem_DateiSpeichern.Click += new System.EventHandler(this.MItem_DateiSpeichern_Click);
      // 
      // MItem_DateiSpeichernUnter
      // 
      this.MItem_DateiSpeichernUnter.Index = 3;
      this.MItem_DateiSpeichernUnter.Text = "Speichern unter...";
      this.MItem_DateiSpeichernUnter.Click += new System.EventHandler(this.MItem_DateiSpeichernUnter_Click);
      // 
      // MItem_DateiSchliessen
      // 
      this.MItem_DateiSchliessen.Index = 4;
      this.MItem_DateiSchliessen.Text = "Schließen";
      this.MItem_DateiSchliessen.Click += new System.EventHandler(this.MItem_DateiSchliessen_Click);
      // 
      // MSep_Datei1
      // 
      this.MSep_Datei1.Index = 5;
      this.MSep_Datei1.Text = "-";
      // 
      // MItem_DateiImportExport
      // 
      this.MItem_DateiImportExport.Index = 6;
      this.MItem_DateiImportExport.Text = "Import und Export...";
      this.MItem_DateiImportExport.Click += new System.EventHandler(this.MItem_DateiImportExport_Click);
      // 
      // MSep_Datei2
      // 
      this.MSep_Datei2.Index = 7;
      this.MSep_Datei2.Text = "-";
      // 
      // MItem_DateiSeiteEinrichten
      // 
      this.MItem_DateiSeiteEinrichten.Index = 8;
      this.MItem_DateiSeiteEinrichten.Text = "Seite einrichten...";
      this.MItem_DateiSeiteEinrichten.Visible = false;
      this.MItem_DateiSeiteEinrichten.Click += new System.EventHandler(this.MItem_DateiSeiteEinrichten_Click);
      // 
      // MItem_DateiDrucken
      // 
      this.MItem_DateiDrucken.Index = 9;
      this.MItem_DateiDrucken.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
      this.MItem_DateiDrucken.Text = "Drucken...";
      this.MItem_DateiDrucken.Click += new System.EventHandler(this.MItem_DateiDrucken_Click);
      // 
      // MSep_Datei3
      // 
      this.MSep_Datei3.Index = 10;
      this.MSep_Datei3.Text = "-";
      // 
      // MItem_DateiInformationen
      // 
      this.MItem_DateiInformationen.Index = 11;
      this.MItem_DateiInformationen.Text = "Datei-Informationen...";
      this.MItem_DateiInformationen.Click += new System.EventHandler(this.MItem_DateiInformationen_Click);
      // 
      // MSep_Datei4
      // 
      this.MSep_Datei4.Index = 12;
      this.MSep_Datei4.Text = "-";
      // 
      // MItem_DateiRecentFile1
      // 
      this.MItem_DateiRecentFile1.Index = 13;
      this.MItem_DateiRecentFile1.Text = "1.";
      this.MItem_DateiRecentFile1.Click += new System.EventHandler(this.MItem_DateiRecentFile1_Click);
      // 
      // MItem_DateiRecentFile2
      // 
      this.MItem_DateiRecentFile2.Index = 14;
      this.MItem_DateiRecentFile2.Text = "2.";
      this.MItem_DateiRecentFile2.Click += new System.EventHandler(this.MItem_DateiRecentFile2_Click);
      // 
      // MItem_DateiRecentFile3
      // 
      this.MItem_DateiRecentFile3.Index = 15;
      this.MItem_DateiRecentFile3.Text = "3.";
      this.MItem_DateiRecentFile3.Click += new System.EventHandler(this.MItem_DateiRecentFile3_Click);
      // 
      // MItem_DateiRecentFile4
      // 
      this.MItem_DateiRecentFile4.Index = 16;
      this.MItem_DateiRecentFile4.Text = "4.";
      this.MItem_DateiRecentFile4.Click += new System.EventHandler(this.MItem_DateiRecentFile4_Click);
      // 
      // MSep_Datei5
      // 
      this.MSep_Datei5.Index = 17;
      this.MSep_Datei5.Text = "-";
      // 
      // MItem_DateiBeenden
      // 
      this.MItem_DateiBeenden.Index = 18;
      this.MItem_DateiBeenden.Text = "Beenden";
      this.MItem_DateiBeenden.Click += new System.EventHandler(this.MItem_DateiBeenden_Click);
      // 
      // Menu_Bearbeiten
      // 
      this.Menu_Bearbeiten.Enabled = false;
      this.Menu_Bearbeiten.Index = 1;
      this.Menu_Bearbeiten.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MItem_BearbeitenUndo,
            this.MItem_BearbeitenRedo});
      this.Menu_Bearbeiten.Text = "Bearbeiten";
      // 
      // MItem_BearbeitenUndo
      // 
      this.MItem_BearbeitenUndo.Index = 0;
      this.MItem_BearbeitenUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
      this.MItem_BearbeitenUndo.Text = "Rückgängig";
      this.MItem_BearbeitenUndo.Click += new System.EventHandler(this.MItem_BearbeitenUndo_Click);
      // 
      // MItem_BearbeitenRedo
      // 
      this.MItem_BearbeitenRedo.Index = 1;
      this.MItem_BearbeitenRedo.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
      this.MItem_BearbeitenRedo.Text = "Wiederherstellen";
      this.MItem_BearbeitenRedo.Click += new System.EventHandler(this.MItem_BearbeitenRedo_Click);
      // 
      // Menu_Schuljahre
      // 
      this.Menu_Schuljahre.Enabled = false;
      this.Menu_Schuljahre.Index = 2;
      this.Menu_Schuljahre.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MItem_SchuljahreNeu,
            this.MItem_SchuljahreNeuPeriode,
            this.MItem_SchuljahreName,
            this.MItem_SchuljahreLoeschen});
      this.Menu_Schuljahre.Text = "Schuljahre";
      // 
      // MItem_SchuljahreNeu
      // 
      this.MItem_SchuljahreNeu.Index = 0;
      this.MItem_SchuljahreNeu.Text = "Neues Schuljahr...";
      this.MItem_SchuljahreNeu.Click += new System.EventHandler(this.MItem_SchuljahreNeu_Click);
      // 
      // MItem_SchuljahreNeuPeriode
      // 
      this.MItem_SchuljahreNeuPeriode.Index = 1;
      this.MItem_SchuljahreNeuPeriode.Text = "Neue Unterrichtsperiode...";
      this.MItem_SchuljahreNeuPeriode.Click += new System.EventHandler(this.MItem_SchuljahreNeuPeriode_Click);
      // 
      // MItem_SchuljahreName
      // 
      this.MItem_SchuljahreName.Index = 2;
      this.MItem_SchuljahreName.Text = "Name ändern...";
      this.MItem_SchuljahreName.Click += new System.EventHandler(this.MItem_SchuljahreName_Click);
      // 
      // MItem_SchuljahreLoeschen
      // 
      this.MItem_SchuljahreLoeschen.Enabled = false;
      this.MItem_SchuljahreLoeschen.Index = 3;
      this.MItem_SchuljahreLoeschen.Text = "Schuljahre löschen...";
      this.MItem_SchuljahreLoeschen.Visible = false;
      this.MItem_SchuljahreLoeschen.Click += new System.EventHandler(this.MItem_SchuljahreLoeschen_Click);
      // 
      // Menu_Stammdaten
      // 
      this.Menu_Stammdaten.Enabled = false;
      this.Menu_Stammdaten.Index = 3;
      this.Menu_Stammdaten.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MItem_StammSchule,
            this.MItem_StammSchuljahr,
            this.MItem_StammFaecher,
            this.MItem_StammLehrer,
            this.MItem_StammSttafeln,
            this.MItem_StammKlassen,
            this.MItem_StammUmbenennen});
      this.Menu_Stammdaten.Text = "Stammdaten";
      // 
      // MItem_StammSchule
      // 
      this.MItem_StammSchule.Index = 0;
      this.MItem_StammSchule.Text = "Schule...";
      this.MItem_StammSchule.Click += new System.EventHandler(this.MItem_StammSchule_Click);
      // 
      // MItem_StammSchuljahr
      // 
      this.MItem_StammSchuljahr.Index = 1;
      this.MItem_StammSchuljahr.Text = "Schuljahr...";
      this.MItem_StammSchuljahr.Visible = false;
      this.MItem_StammSchuljahr.Click += new System.EventHandler(this.MItem_SchuljahreNeu_Click);
      // 
      // MItem_StammFaecher
      // 
      this.MItem_StammFaecher.Index = 2;
      this.MItem_StammFaecher.Text = "Fächer...";
      this.MItem_StammFaecher.Click += new System.EventHandler(this.MItem_StammFaecher_Click);
      // 
      // MItem_StammLehrer
      // 
      this.MItem_StammLehrer.Index = 3;
      this.MItem_StammLehrer.Text = "Lehrer...";
      this.MItem_StammLehrer.Click += new System.EventHandler(this.MItem_StammLehrer_Click);
      // 
      // MItem_StammSttafeln
      // 
      this.MItem_StammSttafeln.Index = 4;
      this.MItem_StammSttafeln.Text = "Stundentafeln...";
      this.MItem_StammSttafeln.Click += new System.EventHandler(this.MItem_StammSttafeln_Click);
      // 
      // MItem_StammKlassen
      // 
      this.MItem_StammKlassen.Index = 5;
      this.MItem_StammKlassen.Text = "Klassen...";
      this.MItem_StammKlassen.Click += new System.EventHandler(this.MItem_StammKlassen_Click);
      // 
      // MItem_StammUmbenennen
      // 
      this.MItem_StammUmbenennen.Index = 6;
      this.MItem_StammUmbenennen.Text = "Umbenennen...";
      this.MItem_StammUmbenennen.Click += new System.EventHandler(this.MItem_StammUmbenennen_Click);
      // 
      // Menu_Kopplungen
      // 
      this.Menu_Kopplungen.Enabled = false;
      this.Menu_Kopplungen.Index = 4;
      this.Menu_Kopplungen.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MItem_KopplungenErstellen,
            this.MItem_KopplungenAufheben,
            this.MItem_FaecherGruppieren,
            this.MItem_GruppierungAufheben,
            this.MItem_Vorjahr,
            this.MItem_StundenKorrAufheben});
      this.Menu_Kopplungen.Text = "Unterrichtsverteilung";
      this.Menu_Kopplungen.Popup += new System.EventHandler(this.Menu_Kopplungen_Popup);
      // 
      // MItem_KopplungenErstellen
      // 
      this.MItem_KopplungenErstellen.Index = 0;
      this.MItem_KopplungenErstellen.Text = "Kopplung erstellen";
      this.MItem_KopplungenErstellen.Click += new System.EventHandler(this.MItem_KopplungenErstellen_Click);
      // 
      // MItem_KopplungenAufheben
      // 
      this.MItem_KopplungenAufheben.Index = 1;
      this.MItem_KopplungenAufheben.Text = "Kopplung aufheben";
      this.MItem_KopplungenAufheben.Click += new System.EventHandler(this.MItem_KopplungenAufheben_Click);
      // 
      // MItem_FaecherGruppieren
      // 
      this.MItem_FaecherGruppieren.Index = 2;
      this.MItem_FaecherGruppieren.Text = "Fächer gruppieren";
      this.MItem_FaecherGruppieren.Click += new System.EventHandler(this.MItem_FaecherGruppieren_Click);
      // 
      // MItem_GruppierungAufheben
      // 
      this.MItem_GruppierungAufheben.Index = 3;
      this.MItem_GruppierungAufheben.Text = "Gruppierung aufheben";
      this.MItem_GruppierungAufheben.Click += new System.EventHandler(this.MItem_GruppierungAufheben_Click);
      // 
      // MItem_Vorjahr
      // 
      this.MItem_Vorjahr.Index = 4;
      this.MItem_Vorjahr.Text = "Vorjahreslehrkraft";
      this.MItem_Vorjahr.Click += new System.EventHandler(this.MItem_Vorjahr_Click);
      // 
      // MItem_StundenKorrAufheben
      // 
      this.MItem_StundenKorrAufheben.Index = 5;
      this.MItem_StundenKorrAufheben.Text = "Stundenkorrektur aufheben";
      this.MItem_StundenKorrAufheben.Click += new System.EventHandler(this.MItem_StundenKorrAufheben_Click);
      // 
      // Menu_Berichte
      // 
      this.Menu_Berichte.Enabled = false;
      this.Menu_Berichte.Index = 5;
      this.Menu_Berichte.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MItem_BerichteStundentafeln,
            this.MItem_BerichteLehrer,
            this.MItem_BerichteLehrerAusf,
            this.MItem_BerichteStunden,
            this.MItem_BerichteFaecher,
            this.MItem_BerichteKorrekturen,
            this.MItem_BerichteKlassenListe,
            this.MItem_BerichteKlasseHistorie,
            this.MItem_BerichteDrucken,
            this.menuItem1});
      this.Menu_Berichte.Text = "Berichte";
      this.Menu_Berichte.Popup += new System.EventHandler(this.Menu_Berichte_Popup);
      // 
      // MItem_BerichteStundentafeln
      // 
      this.MItem_BerichteStundentafeln.Index = 0;
      this.MItem_BerichteStundentafeln.Shortcut = System.Windows.Forms.Shortcut.Alt1;
      this.MItem_BerichteStundentafeln.Text = "Stundentafeln";
      this.MItem_BerichteStundentafeln.Click += new System.EventHandler(this.MItem_BerichteStundentafeln_Click);
      // 
      // MItem_BerichteLehrer
      // 
      this.MItem_BerichteLehrer.Index = 1;
      this.MItem_BerichteLehrer.Shortcut = System.Windows.Forms.Shortcut.Alt2;
      this.MItem_BerichteLehrer.Text = "Lehrerübersicht kompakt";
      this.MItem_BerichteLehrer.Click += new System.EventHandler(this.MItem_BerichteLehrer_Click);
      // 
      // MItem_BerichteLehrerAusf
      // 
      this.MItem_BerichteLehrerAusf.Index = 2;
      this.MItem_BerichteLehrerAusf.Shortcut = System.Windows.Forms.Shortcut.Alt3;
      this.MItem_BerichteLehrerAusf.Text = "Lehrerübersicht ausführlich";
      this.MItem_BerichteLehrerAusf.Click += new System.EventHandler(this.MItem_BerichteLehrerAusf_Click);
      // 
      // MItem_BerichteStunden
      // 
      this.MItem_BerichteStunden.Index = 3;
      this.MItem_BerichteStunden.Shortcut = System.Windows.Forms.Shortcut.Alt4;
      this.MItem_BerichteStunden.Text = "Lehrerliste mit Stundenzahl";
      this.MItem_BerichteStunden.Click += new System.EventHandler(this.MItem_BerichteStunden_Click);
      // 
      // MItem_BerichteFaecher
      // 
      this.MItem_BerichteFaecher.Index = 4;
      this.MItem_BerichteFaecher.Shortcut = System.Windows.Forms.Shortcut.Alt5;
      this.MItem_BerichteFaecher.Text = "Fächerübersicht";
      this.MItem_BerichteFaecher.Click += new System.EventHandler(this.MItem_BerichteFaecher_Click);
      // 
      // MItem_BerichteKorrekturen
      // 
      this.MItem_BerichteKorrekturen.Index = 5;
      this.MItem_BerichteKorrekturen.Shortcut = System.Windows.Forms.Shortcut.Alt6;
      this.MItem_BerichteKorrekturen.Text = "Stundenkorrekturen";
      this.MItem_BerichteKorrekturen.Click += new System.EventHandler(this.MItem_BerichteKorrekturen_Click);
      // 
      // MItem_BerichteKlassenListe
      // 
      this.MItem_BerichteKlassenListe.Index = 6;
      this.MItem_BerichteKlassenListe.Shortcut = System.Windows.Forms.Shortcut.Alt7;
      this.MItem_BerichteKlassenListe.Text = "Klassenübersicht";
      this.MItem_BerichteKlassenListe.Click += new System.EventHandler(this.MItem_BerichteKlassenListe_Click);
      // 
      // MItem_BerichteKlasseHistorie
      // 
      this.MItem_BerichteKlasseHistorie.Index = 7;
      this.MItem_BerichteKlasseHistorie.Shortcut = System.Windows.Forms.Shortcut.Alt8;
      this.MItem_BerichteKlasseHistorie.Text = "Klassenhistorie";
      this.MItem_BerichteKlasseHistorie.Click += new System.EventHandler(this.MItem_BerichteKlasseHistorie_Click);
      // 
      // MItem_BerichteDrucken
      // 
      this.MItem_BerichteDrucken.Index = 8;
      this.MItem_BerichteDrucken.Text = "Berichte drucken...";
      this.MItem_BerichteDrucken.Click += new System.EventHandler(this.MItem_BerichteDrucken_Click);
      // 
      // menuItem1
      // 
      this.menuItem1.Index = 9;
      this.menuItem1.Text = "Neue-Version";
      this.menuItem1.Visible = false;
      // 
      // Menu_Extras
      // 
      this.Menu_Extras.Enabled = false;
      this.Menu_Extras.Index = 6;
      this.Menu_Extras.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MItem_ExtrasMeldungen,
            this.MItem_ExtrasFarben,
            this.MItem_ExtrasEinstellungen,
            this.Menu_ExtrasVorlagen});
      this.Menu_Extras.Text = "Extras";
      // 
      // MItem_ExtrasMeldungen
      // 
      this.MItem_ExtrasMeldungen.Index = 0;
      this.MItem_ExtrasMeldungen.Text = "Meldungen und Hinweise...";
      this.MItem_ExtrasMeldungen.Click += new System.EventHandler(this.MItem_ExtrasMeldungen_Click);
      // 
      // MItem_ExtrasFarben
      // 
      this.MItem_ExtrasFarben.Index = 1;
      this.MItem_ExtrasFarben.Text = "Farben...";
      this.MItem_ExtrasFarben.Click += new System.EventHandler(this.MItem_ExtrasFarben_Click);
      // 
      // MItem_ExtrasEinstellungen
      // 
      this.MItem_ExtrasEinstellungen.Index = 2;
      this.MItem_ExtrasEinstellungen.Text = "Wiederherstellungsoptionen...";
      this.MItem_ExtrasEinstellungen.Click += new System.EventHandler(this.MItem_ExtrasEinstellungen_Click);
      // 
      // Menu_ExtrasVorlagen
      // 
      this.Menu_ExtrasVorlagen.Index = 3;
      this.Menu_ExtrasVorlagen.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MItem_ExtrasVorlagenSchultyp,
            this.MItem_ExtrasVorlagenSortieren,
            this.MItem_ExtrasVorlagenFaecher,
            this.MItem_ExtrasVorlagenLand});
      this.Menu_ExtrasVorlagen.Text = "Vorlagen erstellen";
      // 
      // MItem_ExtrasVorlagenSchultyp
      // 
      this.MItem_ExtrasVorlagenSchultyp.Index = 0;
      this.MItem_ExtrasVorlagenSchultyp.Text = "Neuer Schultyp";
      this.MItem_ExtrasVorlagenSchultyp.Click += new System.EventHandler(this.MItem_ExtrasVorlagenSchultyp_Click);
      // 
      // MItem_ExtrasVorlagenSortieren
      // 
      this.MItem_ExtrasVorlagenSortieren.Index = 1;
      this.MItem_ExtrasVorlagenSortieren.Text = "Schultypen sortieren";
      this.MItem_ExtrasVorlagenSortieren.Click += new System.EventHandler(this.MItem_ExtrasVorlagenSortieren_Click);
      // 
      // MItem_ExtrasVorlagenFaecher
      // 
      this.MItem_ExtrasVorlagenFaecher.Index = 2;
      this.MItem_ExtrasVorlagenFaecher.Text = "Fächer einlesen";
      this.MItem_ExtrasVorlagenFaecher.Click += new System.EventHandler(this.MItem_ExtrasVorlagenFaecher_Click);
      // 
      // MItem_ExtrasVorlagenLand
      // 
      this.MItem_ExtrasVorlagenLand.Index = 3;
      this.MItem_ExtrasVorlagenLand.Text = "Landesinfo";
      this.MItem_ExtrasVorlagenLand.Click += new System.EventHandler(this.MItem_ExtrasVorlagenLand_Click);
      // 
      // Menu_Hilfe
      // 
      this.Menu_Hilfe.Index = 7;
      this.Menu_Hilfe.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MItem_HilfeHilfe,
            this.MItem_HilfeVideos,
            this.MSep_Hilfe_1,
            this.MItem_HilfeFehler,
            this.MItem_HilfeWunsch,
            this.MItem_HilfeEmpfehlung,
            this.MSep_Hilfe_2,
            this.MItem_HilfeKaufen,
            this.MItem_HilfeLizenznummer,
            this.MItem_HilfeAktivieren,
            this.MItem_HilfeDeaktivieren,
            this.MSep_Hilfe_3,
            this.MItem_HilfeInfo});
      this.Menu_Hilfe.Text = "?";
      // 
      // MItem_HilfeHilfe
      // 
      this.MItem_HilfeHilfe.Index = 0;
      this.MItem_HilfeHilfe.Shortcut = System.Windows.Forms.Shortcut.F1;
      this.MItem_HilfeHilfe.Text = "Hilfe (Inhaltsverzeichnis)";
      this.MItem_HilfeHilfe.Click += new System.EventHandler(this.MItem_HilfeHilfe_Click);
      // 
      // MItem_HilfeVideos
      // 
      this.MItem_HilfeVideos.Index = 1;
      this.MItem_HilfeVideos.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MItem_HilfeVideosVideo1,
            this.MItem_HilfeVideosVideo2,
            this.MItem_HilfeVideosVideo10,
            this.MItem_HilfeVideosVideo3,
            this.MItem_HilfeVideosVideo4,
            this.MItem_HilfeVideosVideo5,
            this.MItem_HilfeVideosVideo6,
            this.MItem_HilfeVideosVideo7,
            this.MItem_HilfeVideosVideo8,
            this.MItem_HilfeVideosVideo9});
      this.MItem_HilfeVideos.Text = "Videotutorials";
      // 
      // MItem_HilfeVideosVideo1
      // 
      this.MItem_HilfeVideosVideo1.Index = 0;
      this.MItem_HilfeVideosVideo1.Text = "Ihre erste Unterrichtsverteilung";
      this.MItem_HilfeVideosVideo1.Click += new System.EventHandler(this.MItem_HilfeVideosVideo1_Click);
      // 
      // MItem_HilfeVideosVideo2
      // 
      this.MItem_HilfeVideosVideo2.Index = 1;
      this.MItem_HilfeVideosVideo2.Text = "Die Folgejahre";
      this.MItem_HilfeVideosVideo2.Click += new System.EventHandler(this.MItem_HilfeVideosVideo2_Click);
      // 
      // MItem_HilfeVideosVideo10
      // 
      this.MItem_HilfeVideosVideo10.Index = 2;
      this.MItem_HilfeVideosVideo10.Text = "Schuljahr oder Unterrichtsperiode?";
      this.MItem_HilfeVideosVideo10.Visible = false;
      this.MItem_HilfeVideosVideo10.Click += new System.EventHandler(this.MItem_HilfeVideosVideo10_Click);
      // 
      // MItem_HilfeVideosVideo3
      // 
      this.MItem_HilfeVideosVideo3.Index = 3;
      this.MItem_HilfeVideosVideo3.Text = "Neue Datei anlegen";
      this.MItem_HilfeVideosVideo3.Click += new System.EventHandler(this.MItem_HilfeVideosVideo3_Click);
      // 
      // MItem_HilfeVideosVideo4
      // 
      this.MItem_HilfeVideosVideo4.Index = 4;
      this.MItem_HilfeVideosVideo4.Text = "Fächer bearbeiten";
      this.MItem_HilfeVideosVideo4.Click += new System.EventHandler(this.MItem_HilfeVideosVideo4_Click);
      // 
      // MItem_HilfeVideosVideo5
      // 
      this.MItem_HilfeVideosVideo5.Index = 5;
      this.MItem_HilfeVideosVideo5.Text = "Lehrkräfte bearbeiten";
      this.MItem_HilfeVideosVideo5.Click += new System.EventHandler(this.MItem_HilfeVideosVideo5_Click);
      // 
      // MItem_HilfeVideosVideo6
      // 
      this.MItem_HilfeVideosVideo6.Index = 6;
      this.MItem_HilfeVideosVideo6.Text = "Stundentafeln bearbeiten";
      this.MItem_HilfeVideosVideo6.Click += new System.EventHandler(this.MItem_HilfeVideosVideo6_Click);
      // 
      // MItem_HilfeVideosVideo7
      // 
      this.MItem_HilfeVideosVideo7.Index = 7;
      this.MItem_HilfeVideosVideo7.Text = "Klassenliste bearbeiten";
      this.MItem_HilfeVideosVideo7.Click += new System.EventHandler(this.MItem_HilfeVideosVideo7_Click);
      // 
      // MItem_HilfeVideosVideo8
      // 
      this.MItem_HilfeVideosVideo8.Index = 8;
      this.MItem_HilfeVideosVideo8.Text = "Das Hauptfenster";
      this.MItem_HilfeVideosVideo8.Click += new System.EventHandler(this.MItem_HilfeVideosVideo8_Click);
      // 
      // MItem_HilfeVideosVideo9
      // 
      this.MItem_HilfeVideosVideo9.Index = 9;
      this.MItem_HilfeVideosVideo9.Text = "Lizenzierung und Aktivierung";
      this.MItem_HilfeVideosVideo9.Click += new System.EventHandler(this.MItem_HilfeVideosVideo9_Click);
      // 
      // MSep_Hilfe_1
      // 
      this.MSep_Hilfe_1.Index = 2;
      this.MSep_Hilfe_1.Text = "-";
      // 
      // MItem_HilfeFehler
      // 
      this.MItem_HilfeFehler.Index = 3;
      this.MItem_HilfeFehler.Text = "Problem oder Fehler melden...";
      this.MItem_HilfeFehler.Click += new System.EventHandler(this.MItem_HilfeFehler_Click);
      // 
      // MItem_HilfeWunsch
      // 
      this.MItem_HilfeWunsch.Index = 4;
      this.MItem_HilfeWunsch.Text = "Funktion wünschen...";
      this.MItem_HilfeWunsch.Click += new System.EventHandler(this.MItem_HilfeWunsch_Click);
      // 
      // MItem_HilfeEmpfehlung
      // 
      this.MItem_HilfeEmpfehlung.Index = 5;
      this.MItem_HilfeEmpfehlung.Text = "Programm weiter empfehlen...";
      this.MItem_HilfeEmpfehlung.Click += new System.EventHandler(this.MItem_HilfeEmpfehlung_Click);
      // 
      // MSep_Hilfe_2
      // 
      this.MSep_Hilfe_2.Index = 6;
      this.MSep_Hilfe_2.Text = "-";
      // 
      // MItem_HilfeKaufen
      // 
      this.MItem_HilfeKaufen.Index = 7;
      this.MItem_HilfeKaufen.Text = "Jetzt kaufen...";
      this.MItem_HilfeKaufen.Click += new System.EventHandler(this.MItem_HilfeKaufen_Click);
      // 
      // MItem_HilfeLizenznummer
      // 
      this.MItem_HilfeLizenznummer.Index = 8;
      this.MItem_HilfeLizenznummer.Text = "Lizenznummer eingeben...";
      this.MItem_HilfeLizenznummer.Click += new System.EventHandler(this.MItem_HilfeLizenznummer_Click);
      // 
      // MItem_HilfeAktivieren
      // 
      this.MItem_HilfeAktivieren.Index = 9;
      this.MItem_HilfeAktivieren.Text = "Aktivieren...";
      this.MItem_HilfeAktivieren.Click += new System.EventHandler(this.MItem_HilfeAktivieren_Click);
      // 
      // MItem_HilfeDeaktivieren
      // 
      this.MItem_HilfeDeaktivieren.Index = 10;
      this.MItem_HilfeDeaktivieren.Text = "Programm deaktivieren...";
      this.MItem_HilfeDeaktivieren.Visible = false;
      this.MItem_HilfeDeaktivieren.Click += new System.EventHandler(this.MItem_HilfeDeaktivieren_Click);
      // 
      // MSep_Hilfe_3
      // 
      this.MSep_Hilfe_3.Index = 11;
      this.MSep_Hilfe_3.Text = "-";
      // 
      // MItem_HilfeInfo
      // 
      this.MItem_HilfeInfo.Index = 12;
      this.MItem_HilfeInfo.Text = "Info";
      this.MItem_HilfeInfo.Click += new System.EventHandler(this.MItem_HilfeInfo_Click);
      // 
      // saveFileDialog1
      // 
      this.saveFileDialog1.DefaultExt = "lzv";
      // 
      // comboBox1
      // 
      this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBox1.Enabled = false;
      this.comboBox1.Location = new System.Drawing.Point(816, 565);
      this.comboBox1.Name = "comboBox1";
      this.comboBox1.Size = new System.Drawing.Size(152, 21);
      this.comboBox1.TabIndex = 3;
      this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
      this.comboBox1.Leave += new System.EventHandler(this.comboBox1_Leave);
      this.comboBox1.Enter += new System.EventHandler(this.comboBox1_Enter);
      // 
      // ToolBar_1
      // 
      this.ToolBar_1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
      this.ToolBar_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.ToolBar_1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.TB1_New,
            this.TB1_Open,
            this.TB1_Save,
            this.TB1_Seperator1,
            this.TB1_Print,
            this.TB1_Seperator2,
            this.TB1_Undo,
            this.TB1_Redo,
            this.TB1_Seperator3,
            this.TB1_Faecher,
            this.TB1_Lehrer,
            this.TB1_Stundentafeln,
            this.TB1_Klassen});
      this.ToolBar_1.DropDownArrows = true;
      this.ToolBar_1.ImageList = this.ImageList_Toolbar;
      this.ToolBar_1.Location = new System.Drawing.Point(0, 0);
      this.ToolBar_1.Name = "ToolBar_1";
      this.ToolBar_1.ShowToolTips = true;
      this.ToolBar_1.Size = new System.Drawing.Size(992, 29);
      this.ToolBar_1.TabIndex = 2;
      this.ToolBar_1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
      this.ToolBar_1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.ToolBar_1_ButtonClick);
      // 
      // TB1_New
      // 
      this.TB1_New.Enabled = false;
      this.TB1_New.ImageIndex = 0;
      this.TB1_New.Name = "TB1_New";
      this.TB1_New.Tag = "TB1_New";
      this.TB1_New.ToolTipText = "Legt ein neues Projekt an";
      // 
      // TB1_Open
      // 
      this.TB1_Open.Enabled = false;
      this.TB1_Open.ImageIndex = 1;
      this.TB1_Open.Name = "TB1_Open";
      this.TB1_Open.Tag = "TB1_Open";
      this.TB1_Open.ToolTipText = "Öffnet den Auswahldialog für vorhandene Projekte";
      // 
      // TB1_Save
      // 
      this.TB1_Save.Enabled = false;
      this.TB1_Save.ImageIndex = 2;
      this.TB1_Save.Name = "TB1_Save";
      this.TB1_Save.Tag = "TB1_Save";
      this.TB1_Save.ToolTipText = "Speichert das aktuelle Projekt";
      // 
      // TB1_Seperator1
      // 
      this.TB1_Seperator1.Enabled = false;
      this.TB1_Seperator1.Name = "TB1_Seperator1";
      this.TB1_Seperator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      this.TB1_Seperator1.Tag = "TB1_Seperator1";
      // 
      // TB1_Print
      // 
      this.TB1_Print.Enabled = false;
      this.TB1_Print.ImageIndex = 3;
      this.TB1_Print.Name = "TB1_Print";
      this.TB1_Print.Tag = "TB1_Print";
      this.TB1_Print.ToolTipText = "Öffnet den Druckdialog";
      // 
      // TB1_Seperator2
      // 
      this.TB1_Seperator2.Enabled = false;
      this.TB1_Seperator2.Name = "TB1_Seperator2";
      this.TB1_Seperator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      this.TB1_Seperator2.Tag = "TB1_Seperator2";
      // 
      // TB1_Undo
      // 
      this.TB1_Undo.Enabled = false;
      this.TB1_Undo.ImageIndex = 4;
      this.TB1_Undo.Name = "TB1_Undo";
      this.TB1_Undo.Tag = "TB1_Undo";
      this.TB1_Undo.ToolTipText = "Rückgängig";
      // 
      // TB1_Redo
      // 
      this.TB1_Redo.Enabled = false;
      this.TB1_Redo.ImageIndex = 5;
      this.TB1_Redo.Name = "TB1_Redo";
      this.TB1_Redo.Tag = "TB1_Redo";
      this.TB1_Redo.ToolTipText = "Wiederherstellen";
      // 
      // TB1_Seperator3
      // 
      this.TB1_Seperator3.Enabled = false;
      this.TB1_Seperator3.Name = "TB1_Seperator3";
      this.TB1_Seperator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      this.TB1_Seperator3.Tag = "TB1_Seperator3";
      // 
      // TB1_Faecher
      // 
      this.TB1_Faecher.Enabled = false;
      this.TB1_Faecher.ImageIndex = 6;
      this.TB1_Faecher.Name = "TB1_Faecher";
      this.TB1_Faecher.Tag = "TB1_Faecher";
      this.TB1_Faecher.Text = "Fächer";
      this.TB1_Faecher.ToolTipText = "Bearbeiten der Fächerliste";
      // 
      // TB1_Lehrer
      // 
      this.TB1_Lehrer.Enabled = false;
      this.TB1_Lehrer.ImageIndex = 7;
      this.TB1_Lehrer.Name = "TB1_Lehrer";
      this.TB1_Lehrer.Tag = "TB1_Lehrer";
      this.TB1_Lehrer.Text = "Lehrer";
      this.TB1_Lehrer.ToolTipText = "Bearbeiten der Lehrerliste";
      // 
      // TB1_Stundentafeln
      // 
      this.TB1_Stundentafeln.Enabled = false;
      this.TB1_Stundentafeln.ImageIndex = 8;
      this.TB1_Stundentafeln.Name = "TB1_Stundentafeln";
      this.TB1_Stundentafeln.Tag = "TB1_Stundentafeln";
      this.TB1_Stundentafeln.Text = "Stundentafeln";
      this.TB1_Stundentafeln.ToolTipText = "Bearbeiten der Stundentafelliste";
      // 
      // TB1_Klassen
      // 
      this.TB1_Klassen.Enabled = false;
      this.TB1_Klassen.ImageIndex = 9;
      this.TB1_Klassen.Name = "TB1_Klassen";
      this.TB1_Klassen.Tag = "TB1_Klassen";
      this.TB1_Klassen.Text = "Klassen";
      this.TB1_Klassen.ToolTipText = "Bearbeiten der Klassenliste";
      // 
      // ImageList_Toolbar
      // 
      this.ImageList_Toolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList_Toolbar.ImageStream")));
      // Die Ressource hat keinen ImageStream: zehn leere Bilder für die Indizes 0-9.
      this.ImageList_Toolbar.Images.AddStrip(new System.Drawing.Bitmap(160, 16));
      this.ImageList_Toolbar.TransparentColor = System.Drawing.Color.Transparent;
      this.ImageList_Toolbar.Images.SetKeyName(0, "");
      this.ImageList_Toolbar.Images.SetKeyName(1, "");
      this.ImageList_Toolbar.Images.SetKeyName(2, "");
      this.ImageList_Toolbar.Images.SetKeyName(3, "");
      this.ImageList_Toolbar.Images.SetKeyName(4, "");
      this.ImageList_Toolbar.Images.SetKeyName(5, "");
      this.ImageList_Toolbar.Images.SetKeyName(6, "");
      this.ImageList_Toolbar.Images.SetKeyName(7, "");
      this.ImageList_Toolbar.Images.SetKeyName(8, "");
      this.ImageList_Toolbar.Images.SetKeyName(9, "");
      // 
      // Lbl_Lehrer
      // 
      this.Lbl_Lehrer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.Lbl_Lehrer.Location = new System.Drawing.Point(864, 32);
      this.Lbl_Lehrer.Name = "Lbl_Lehrer";
      this.Lbl_Lehrer.Size = new System.Drawing.Size(96, 32);
      this.Lbl_Lehrer.TabIndex = 3;
      this.Lbl_Lehrer.Text = "Nicht verplante Stundenzahlen:";
      // 
      // ContextMenu_UZV
      // 
      this.ContextMenu_UZV.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.CMItem_UZV_Vorjahr,
            this.CMItem_UZV_StundenKorrAufheben,
            this.CMItem_UZV_KopplungErstellen,
            this.CMItem_UZV_KopplungAufheben,
            this.CMItem_UZV_FaecherGruppieren,
            this.CMItem_UZV_GruppierungAufheben,
            this.CMItem_UZV_Hervorheben,
            this.CMItem_UZV_KlassenHistorie});
      this.ContextMenu_UZV.Popup += new System.EventHandler(this.ContextMenu_UZV_Popup);
      // 
      // CMItem_UZV_Vorjahr
      // 
      this.CMItem_UZV_Vorjahr.Index = 0;
      this.CMItem_UZV_Vorjahr.Text = "Vorjahreslehrkraft";
      this.CMItem_UZV_Vorjahr.Click += new System.EventHandler(this.CMItem_UZV_Vorjahr_Click);
      // 
      // CMItem_UZV_StundenKorrAufheben
      // 
      this.CMItem_UZV_StundenKorrAufheben.Index = 1;
      this.CMItem_UZV_StundenKorrAufheben.Text = "Stundenkorrektur aufheben";
      this.CMItem_UZV_StundenKorrAufheben.Click += new System.EventHandler(this.CMItem_UZV_StundenKorrAufheben_Click);
      // 
      // CMItem_UZV_KopplungErstellen
      // 
      this.CMItem_UZV_KopplungErstellen.Index = 2;
      this.CMItem_UZV_KopplungErstellen.Text = "Kopplung erstellen";
      this.CMItem_UZV_KopplungErstellen.Click += new System.EventHandler(this.CMItem_UZV_KopplungErstellen_Click);
      // 
      // CMItem_UZV_KopplungAufheben
      // 
      this.CMItem_UZV_KopplungAufheben.Index = 3;
      this.CMItem_UZV_KopplungAufheben.Text = "Kopplung aufheben";
      this.CMItem_UZV_KopplungAufheben.Click += new System.EventHandler(this.CMItem_UZV_KopplungAufheben_Click);
      // 
      // CMItem_UZV_FaecherGruppieren
      // 
      this.CMItem_UZV_FaecherGruppieren.Index = 4;
      this.CMItem_UZV_FaecherGruppieren.Text = "Fächer gruppieren";
      this.CMItem_UZV_FaecherGruppieren.Click += new System.EventHandler(this.CMItem_UZV_FaecherGruppieren_Click);
      // 
      // CMItem_UZV_GruppierungAufheben
      // 
      this.CMItem_UZV_GruppierungAufheben.Index = 5;
      this.CMItem_UZV_GruppierungAufheben.Text = "Gruppierung aufheben";
      this.CMItem_UZV_GruppierungAufheben.Click += new System.EventHandler(this.CMItem_UZV_GruppierungAufheben_Click);
      // 
      // CMItem_UZV_Hervorheben
      // 
      this.CMItem_UZV_Hervorheben.Index = 6;
      this.CMItem_UZV_Hervorheben.Text = "Hervorheben";
      this.CMItem_UZV_Hervorheben.Click += new System.EventHandler(this.CMItem_UZV_Hervorheben_Click);
      // 
      // CMItem_UZV_KlassenHistorie
      // 
      this.CMItem_UZV_KlassenHistorie.Index = 7;
      this.CMItem_UZV_KlassenHistorie.Text = "Klassenhistorie";
      this.CMItem_UZV_KlassenHistorie.Click += new System.EventHandler(this.CMItem_UZV_KlassenHistorie_Click);
      // 
      // PageSetupDlg
      // 
      this.PageSetupDlg.MinMargins = new System.Drawing.Printing.Margins(10, 10, 10, 10);
      // 
      // ToolTip
      // 
      this.ToolTip.AutoPopDelay = 75000;
      this.ToolTip.InitialDelay = 500;
      this.ToolTip.ReshowDelay = 100;
      // 
      // Link_SB_NeuesProjekt
      // 
      this.Link_SB_NeuesProjekt.BackColor = System.Drawing.Color.Transparent;
      this.Link_SB_NeuesProjekt.Location = new System.Drawing.Point(56, 64);
      this.Link_SB_NeuesProjekt.Name = "Link_SB_NeuesProjekt";
      this.Link_SB_NeuesProjekt.Size = new System.Drawing.Size(144, 16);
      this.Link_SB_NeuesProjekt.TabIndex = 1;
      this.Link_SB_NeuesProjekt.TabStop = true;
      this.Link_SB_NeuesProjekt.Text = "Neue Datei anlegen";
      this.ToolTip.SetToolTip(this.Link_SB_NeuesProjekt, "Legt bei Anklicken ein neues Projekt an.");
      this.Link_SB_NeuesProjekt.VisitedLinkColor = System.Drawing.Color.Blue;
      this.Link_SB_NeuesProjekt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Link_SB_NeuesProjekt_LinkClicked);
      // 
      // PBox_SB_NeuesProjekt
      // 
      this.PBox_SB_NeuesProjekt.Cursor = System.Windows.Forms.Cursors.Hand;
      this.PBox_SB_NeuesProjekt.Image = ((System.Drawing.Image)(resources.GetObject("PBox_SB_NeuesProjekt.Image")));
      this.PBox_SB_NeuesProjekt.Location = new System.Drawing.Point(32, 64);
      this.PBox_SB_NeuesProjekt.Name = "PBox_SB_NeuesProjekt";
      this.PBox_SB_NeuesProjekt.Size = new System.Drawing.Size(16, 16);
      this.PBox_SB_NeuesProjekt.TabIndex = 5;
      this.PBox_SB_NeuesProjekt.TabStop = false;
      this.ToolTip.SetToolTip(this.PBox_SB_NeuesProjekt, "Legt bei Anklicken ein neues Projekt an.");
      this.PBox_SB_NeuesProjekt.Click += new System.EventHandler(this.PBox_SB_NeuesProjekt_Click);
      // 
      // Link_SB_VorhProjekt_1
      // 
      this.Link_SB_VorhProjekt_1.BackColor = System.Drawing.Color.Transparent;
      this.Link_SB_VorhProjekt_1.LinkArea = new System.Windows.Forms.LinkArea(0, 99);
      this.Link_SB_VorhProjekt_1.Location = new System.Drawing.Point(56, 120);
      this.Link_SB_VorhProjekt_1.Name = "Link_SB_VorhProjekt_1";
      this.Link_SB_VorhProjekt_1.Size = new System.Drawing.Size(232, 16);
      this.Link_SB_VorhProjekt_1.TabIndex = 6;
      this.Link_SB_VorhProjekt_1.TabStop = true;
      this.Link_SB_VorhProjekt_1.Text = "Link_VorhProjekt_1";
      this.ToolTip.SetToolTip(this.Link_SB_VorhProjekt_1, "Öffnet bei Anklicken das angezeigte Projekt.");
      this.Link_SB_VorhProjekt_1.UseCompatibleTextRendering = true;
      this.Link_SB_VorhProjekt_1.VisitedLinkColor = System.Drawing.Color.Blue;
      this.Link_SB_VorhProjekt_1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Link_SB_VorhProjekt_1_LinkClicked);
      // 
      // Link_SB_VorhProjekt_2
      // 
      this.Link_SB_VorhProjekt_2.BackColor = System.Drawing.Color.Transparent;
      this.Link_SB_VorhProjekt_2.Location = new System.Drawing.Point(56, 140);
      this.Link_SB_VorhProjekt_2.Name = "Link_SB_VorhProjekt_2";
      this.Link_SB_VorhProjekt_2.Size = new System.Drawing.Size(232, 16);
      this.Link_SB_VorhProjekt_2.TabIndex = 7;
      this.Link_SB_VorhProjekt_2.TabStop = true;
      this.Link_SB_VorhProjekt_2.Text = "linkLabel1";
      this.ToolTip.SetToolTip(this.Link_SB_VorhProjekt_2, "Öffnet bei Anklicken das angezeigte Projekt.");
      this.Link_SB_VorhProjekt_2.VisitedLinkColor = System.Drawing.Color.Blue;
      this.Link_SB_VorhProjekt_2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Link_SB_VorhProjekt_2_LinkClicked);
      // 
      // Link_SB_VorhProjekt_3
      // 
      this.Link_SB_VorhProjekt_3.BackColor = System.Drawing.Color.Transparent;
      this.Link_SB_VorhProjekt_3.Location = new System.Drawing.Point(56, 160);
      this.Link_SB_VorhProjekt_3.Name = "Link_SB_VorhProjekt_3";
      this.Link_SB_VorhProjekt_3.Size = new System.Drawing.Size(232, 16);
      this.Link_SB_VorhProjekt_3.TabIndex = 8;
      this.Link_SB_VorhProjekt_3.TabStop = true;
      this.Link_SB_VorhProjekt_3.Text = "linkLabel2";
      this.ToolTip.SetToolTip(this.Link_SB_VorhProjekt_3, "Öffnet bei Anklicken das angezeigte Projekt.");
      this.Link_SB_VorhProjekt_3.VisitedLinkColor = System.Drawing.Color.Blue;
      this.Link_SB_VorhProjekt_3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Link_SB_VorhProjekt_3_LinkClicked);
      // 
      // PBox_SB_VorhProjekt_1
      // 
      this.PBox_SB_VorhProjekt_1.Cursor = System.Windows.Forms.Cursors.Hand;
      this.PBox_SB_VorhProjekt_1.Image = ((System.Drawing.Image)(resources.GetObject("PBox_SB_VorhProjekt_1.Image")));
      this.PBox_SB_VorhProjekt_1.Location = new System.Drawing.Point(32, 120);
      this.PBox_SB_VorhProjekt_1.Name = "PBox_SB_VorhProjekt_1";
      this.PBox_SB_VorhProjekt_1.Size = new System.Drawing.Size(16, 16);
      this.PBox_SB_VorhProjekt_1.TabIndex = 9;
      this.PBox_SB_VorhProjekt_1.TabStop = false;
      this.ToolTip.SetToolTip(this.PBox_SB_VorhProjekt_1, "Öffnet bei Anklicken das angezeigte Projekt.");
      this.PBox_SB_VorhProjekt_1.Click += new System.EventHandler(this.PBox_SB_VorhProjekt_1_Click);
      // 
      // PBox_SB_VorhProjekt_2
      // 
      this.PBox_SB_VorhProjekt_2.Cursor = System.Windows.Forms.Cursors.Hand;
      this.PBox_SB_VorhProjekt_2.Image = ((System.Drawing.Image)(resources.GetObject("PBox_SB_VorhProjekt_2.Image")));
      this.PBox_SB_VorhProjekt_2.Location = new System.Drawing.Point(32, 140);
      this.PBox_SB_VorhProjekt_2.Name = "PBox_SB_VorhProjekt_2";
      this.PBox_SB_VorhProjekt_2.Size = new System.Drawing.Size(16, 16);
      this.PBox_SB_VorhProjekt_2.TabIndex = 10;
      this.PBox_SB_VorhProjekt_2.TabStop = false;
      this.ToolTip.SetToolTip(this.PBox_SB_VorhProjekt_2, "Öffnet bei Anklicken das angezeigte Projekt.");
      this.PBox_SB_VorhProjekt_2.Click += new System.EventHandler(this.PBox_SB_VorhProjekt_2_Click);
      // 
      // PBox_SB_VorhProjekt_3
      // 
      this.PBox_SB_VorhProjekt_3.Cursor = System.Windows.Forms.Cursors.Hand;
      this.PBox_SB_VorhProjekt_3.Image = ((System.Drawing.Image)(resources.GetObject("PBox_SB_VorhProjekt_3.Image")));
      this.PBox_SB_VorhProjekt_3.Location = new System.Drawing.Point(32, 160);
      this.PBox_SB_VorhProjekt_3.Name = "PBox_SB_VorhProjekt_3";
      this.PBox_SB_VorhProjekt_3.Size = new System.Drawing.Size(16, 16);
      this.PBox_SB_VorhProjekt_3.TabIndex = 11;
      this.PBox_SB_VorhProjekt_3.TabStop = false;
      this.ToolTip.SetToolTip(this.PBox_SB_VorhProjekt_3, "Öffnet bei Anklicken das angezeigte Projekt.");
      this.PBox_SB_VorhProjekt_3.Click += new System.EventHandler(this.PBox_SB_VorhProjekt_3_Click);
      // 
      // Link_SB_VorhProjekt_4
      // 
      this.Link_SB_VorhProjekt_4.BackColor = System.Drawing.Color.Transparent;
      this.Link_SB_VorhProjekt_4.Location = new System.Drawing.Point(56, 184);
      this.Link_SB_VorhProjekt_4.Name = "Link_SB_VorhProjekt_4";
      this.Link_SB_VorhProjekt_4.Size = new System.Drawing.Size(100, 16);
      this.Link_SB_VorhProjekt_4.TabIndex = 16;
      this.Link_SB_VorhProjekt_4.TabStop = true;
      this.Link_SB_VorhProjekt_4.Text = "Datei suchen";
      this.ToolTip.SetToolTip(this.Link_SB_VorhProjekt_4, "Öffnet den Dialog zur Auswahl eines anderen Projekts.");
      this.Link_SB_VorhProjekt_4.VisitedLinkColor = System.Drawing.Color.Blue;
      this.Link_SB_VorhProjekt_4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Link_SB_VorhProjekt_4_LinkClicked);
      // 
      // Link_SB_BeispielProjekt
      // 
      this.Link_SB_BeispielProjekt.BackColor = System.Drawing.Color.Transparent;
      this.Link_SB_BeispielProjekt.Location = new System.Drawing.Point(56, 248);
      this.Link_SB_BeispielProjekt.Name = "Link_SB_BeispielProjekt";
      this.Link_SB_BeispielProjekt.Size = new System.Drawing.Size(100, 16);
      this.Link_SB_BeispielProjekt.TabIndex = 18;
      this.Link_SB_BeispielProjekt.TabStop = true;
      this.Link_SB_BeispielProjekt.Text = "Beispiel öffnen";
      this.ToolTip.SetToolTip(this.Link_SB_BeispielProjekt, "Öffnet das mitgelieferte Beispielprojekt.");
      this.Link_SB_BeispielProjekt.VisitedLinkColor = System.Drawing.Color.Blue;
      this.Link_SB_BeispielProjekt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Link_SB_BeispielProjekt_LinkClicked);
      // 
      // PBox_SB_BeispielProjekt
      // 
      this.PBox_SB_BeispielProjekt.Cursor = System.Windows.Forms.Cursors.Hand;
      this.PBox_SB_BeispielProjekt.Image = ((System.Drawing.Image)(resources.GetObject("PBox_SB_BeispielProjekt.Image")));
      this.PBox_SB_BeispielProjekt.Location = new System.Drawing.Point(32, 248);
      this.PBox_SB_BeispielProjekt.Name = "PBox_SB_BeispielProjekt";
      this.PBox_SB_BeispielProjekt.Size = new System.Drawing.Size(16, 16);
      this.PBox_SB_BeispielProjekt.TabIndex = 19;
      this.PBox_SB_BeispielProjekt.TabStop = false;
      this.ToolTip.SetToolTip(this.PBox_SB_BeispielProjekt, "Öffnet das mitgelieferte Beispielprojekt.");
      this.PBox_SB_BeispielProjekt.Click += new System.EventHandler(this.PBox_SB_BeispielProjekt_Click);
      // 
      // PBox_SB_VorhProjekt_4
      // 
      this.PBox_SB_VorhProjekt_4.Cursor = System.Windows.Forms.Cursors.Hand;
      this.PBox_SB_VorhProjekt_4.Image = ((System.Drawing.Image)(resources.GetObject("PBox_SB_VorhProjekt_4.Image")));
      this.PBox_SB_VorhProjekt_4.Location = new System.Drawing.Point(32, 184);
      this.PBox_SB_VorhProjekt_4.Name = "PBox_SB_VorhProjekt_4";
      this.PBox_SB_VorhProjekt_4.Size = new System.Drawing.Size(16, 16);
      this.PBox_SB_VorhProjekt_4.TabIndex = 20;
      this.PBox_SB_VorhProjekt_4.TabStop = false;
      this.ToolTip.SetToolTip(this.PBox_SB_VorhProjekt_4, "Öffnet bei Anklicken das angezeigte Projekt.");
      this.PBox_SB_VorhProjekt_4.Click += new System.EventHandler(this.PBox_SB_VorhProjekt_4_Click);
      // 
      // Lbl_Uzv
      // 
      this.Lbl_Uzv.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Lbl_Uzv.Location = new System.Drawing.Point(16, 43);
      this.Lbl_Uzv.Name = "Lbl_Uzv";
      this.Lbl_Uzv.Size = new System.Drawing.Size(184, 23);
      this.Lbl_Uzv.TabIndex = 8;
      this.Lbl_Uzv.Text = "Übersicht Unterrichtsverteilung";
      // 
      // label1
      // 
      this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.label1.Location = new System.Drawing.Point(640, 569);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(184, 16);
      this.label1.TabIndex = 9;
      this.label1.Text = "Auswahl des aktuellen Schuljahres.";
      // 
      // But_Drucken
      // 
      this.But_Drucken.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.But_Drucken.Enabled = false;
      this.But_Drucken.Location = new System.Drawing.Point(16, 565);
      this.But_Drucken.Name = "But_Drucken";
      this.But_Drucken.Size = new System.Drawing.Size(75, 24);
      this.But_Drucken.TabIndex = 1;
      this.But_Drucken.Text = "Drucken";
      this.But_Drucken.Click += new System.EventHandler(this.But_Drucken_Click);
      // 
      // statusBar1
      // 
      this.statusBar1.Location = new System.Drawing.Point(0, 600);
      this.statusBar1.Name = "statusBar1";
      this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.stBP_Info,
            this.stBP_Insert,
            this.stBP_Datum,
            this.stBP_Uhr});
      this.statusBar1.ShowPanels = true;
      this.statusBar1.Size = new System.Drawing.Size(992, 22);
      this.statusBar1.TabIndex = 13;
      this.statusBar1.Text = "statusBar1";
      // 
      // stBP_Info
      // 
      this.stBP_Info.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
      this.stBP_Info.MinWidth = 100;
      this.stBP_Info.Name = "stBP_Info";
      this.stBP_Info.Width = 805;
      // 
      // stBP_Insert
      // 
      this.stBP_Insert.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
      this.stBP_Insert.MinWidth = 50;
      this.stBP_Insert.Name = "stBP_Insert";
      this.stBP_Insert.Width = 50;
      // 
      // stBP_Datum
      // 
      this.stBP_Datum.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
      this.stBP_Datum.Name = "stBP_Datum";
      this.stBP_Datum.Text = "Datum";
      this.stBP_Datum.ToolTipText = "Das aktuelle Datum";
      this.stBP_Datum.Width = 70;
      // 
      // stBP_Uhr
      // 
      this.stBP_Uhr.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
      this.stBP_Uhr.MinWidth = 50;
      this.stBP_Uhr.Name = "stBP_Uhr";
      this.stBP_Uhr.Text = "Uhrzeit";
      this.stBP_Uhr.ToolTipText = "Die aktuelle Uhrzeit";
      this.stBP_Uhr.Width = 50;
      // 
      // SecTimer
      // 
      this.SecTimer.Enabled = true;
      this.SecTimer.Interval = 1000;
      this.SecTimer.Tick += new System.EventHandler(this.setPanelTime);
      // 
      // Panel_Startbildschirm
      // 
      this.Panel_Startbildschirm.BackColor = System.Drawing.Color.Lavender;
      this.Panel_Startbildschirm.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Panel_Startbildschirm.BackgroundImage")));
      this.Panel_Startbildschirm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.Panel_Startbildschirm.Controls.Add(this.Link_VideoTutorial_2);
      this.Panel_Startbildschirm.Controls.Add(this.Link_VideoTutorial_1);
      this.Panel_Startbildschirm.Controls.Add(this.Link_OnlineHilfe_1);
      this.Panel_Startbildschirm.Controls.Add(this.Lbl_SB_VideoTurorials);
      this.Panel_Startbildschirm.Controls.Add(this.Lbl_SB_OnlineHilfe);
      this.Panel_Startbildschirm.Controls.Add(this.PBox_SB_VorhProjekt_4);
      this.Panel_Startbildschirm.Controls.Add(this.PBox_SB_BeispielProjekt);
      this.Panel_Startbildschirm.Controls.Add(this.Link_SB_BeispielProjekt);
      this.Panel_Startbildschirm.Controls.Add(this.Lbl_SB_BeispielProjekt);
      this.Panel_Startbildschirm.Controls.Add(this.Link_SB_VorhProjekt_4);
      this.Panel_Startbildschirm.Controls.Add(this.But_SB_Schliessen);
      this.Panel_Startbildschirm.Controls.Add(this.ChkBox_SB_HinweisAnzeigen);
      this.Panel_Startbildschirm.Controls.Add(this.Lbl_SB_Ueberschrift_2);
      this.Panel_Startbildschirm.Controls.Add(this.PBox_SB_VorhProjekt_3);
      this.Panel_Startbildschirm.Controls.Add(this.PBox_SB_VorhProjekt_2);
      this.Panel_Startbildschirm.Controls.Add(this.PBox_SB_VorhProjekt_1);
      this.Panel_Startbildschirm.Controls.Add(this.Link_SB_VorhProjekt_3);
      this.Panel_Startbildschirm.Controls.Add(this.Link_SB_VorhProjekt_2);
      this.Panel_Startbildschirm.Controls.Add(this.Link_SB_VorhProjekt_1);
      this.Panel_Startbildschirm.Controls.Add(this.PBox_SB_NeuesProjekt);
      this.Panel_Startbildschirm.Controls.Add(this.Lbl_SB_VorhProjekt);
      this.Panel_Startbildschirm.Controls.Add(this.Lbl_SB_NeuesProjekt);
      this.Panel_Startbildschirm.Controls.Add(this.Lbl_SB_Ueberschrift_1);
      this.Panel_Startbildschirm.Controls.Add(this.Link_SB_NeuesProjekt);
      this.Panel_Startbildschirm.Controls.Add(this.Lbl_SB_KeinProjekt);
      this.Panel_Startbildschirm.Location = new System.Drawing.Point(48, 48);
      this.Panel_Startbildschirm.Name = "Panel_Startbildschirm";
      this.Panel_Startbildschirm.Size = new System.Drawing.Size(584, 368);
      this.Panel_Startbildschirm.TabIndex = 14;
      this.Panel_Startbildschirm.Visible = false;
      this.Panel_Startbildschirm.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel_Startbildschirm_Paint);
      // 
      // Link_VideoTutorial_2
      // 
      this.Link_VideoTutorial_2.BackColor = System.Drawing.Color.Transparent;
      this.Link_VideoTutorial_2.Location = new System.Drawing.Point(328, 140);
      this.Link_VideoTutorial_2.Name = "Link_VideoTutorial_2";
      this.Link_VideoTutorial_2.Size = new System.Drawing.Size(168, 23);
      this.Link_VideoTutorial_2.TabIndex = 25;
      this.Link_VideoTutorial_2.TabStop = true;
      this.Link_VideoTutorial_2.Text = "Die Folgejahre";
      this.Link_VideoTutorial_2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Link_VideoTutorial_2_LinkClicked);
      // 
      // Link_VideoTutorial_1
      // 
      this.Link_VideoTutorial_1.BackColor = System.Drawing.Color.Transparent;
      this.Link_VideoTutorial_1.Location = new System.Drawing.Point(328, 120);
      this.Link_VideoTutorial_1.Name = "Link_VideoTutorial_1";
      this.Link_VideoTutorial_1.Size = new System.Drawing.Size(168, 23);
      this.Link_VideoTutorial_1.TabIndex = 24;
      this.Link_VideoTutorial_1.TabStop = true;
      this.Link_VideoTutorial_1.Text = "Ihre erste Unterrichtsverteilung";
      this.Link_VideoTutorial_1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Link_VideoTutorial_1_LinkClicked);
      // 
      // Link_OnlineHilfe_1
      // 
      this.Link_OnlineHilfe_1.BackColor = System.Drawing.Color.Transparent;
      this.Link_OnlineHilfe_1.Location = new System.Drawing.Point(328, 64);
      this.Link_OnlineHilfe_1.Name = "Link_OnlineHilfe_1";
      this.Link_OnlineHilfe_1.Size = new System.Drawing.Size(168, 23);
      this.Link_OnlineHilfe_1.TabIndex = 23;
      this.Link_OnlineHilfe_1.TabStop = true;
      this.Link_OnlineHilfe_1.Text = "Das Programm im Überblick";
      this.Link_OnlineHilfe_1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Link_OnlineHilfe_1_LinkClicked);
      // 
      // Lbl_SB_VideoTurorials
      // 
      this.Lbl_SB_VideoTurorials.BackColor = System.Drawing.Color.Transparent;
      this.Lbl_SB_VideoTurorials.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Lbl_SB_VideoTurorials.Location = new System.Drawing.Point(320, 99);
      this.Lbl_SB_VideoTurorials.Name = "Lbl_SB_VideoTurorials";
      this.Lbl_SB_VideoTurorials.Size = new System.Drawing.Size(176, 16);
      this.Lbl_SB_VideoTurorials.TabIndex = 22;
      this.Lbl_SB_VideoTurorials.Text = "Videotutorials";
      // 
      // Lbl_SB_OnlineHilfe
      // 
      this.Lbl_SB_OnlineHilfe.BackColor = System.Drawing.Color.Transparent;
      this.Lbl_SB_OnlineHilfe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Lbl_SB_OnlineHilfe.Location = new System.Drawing.Point(320, 40);
      this.Lbl_SB_OnlineHilfe.Name = "Lbl_SB_OnlineHilfe";
      this.Lbl_SB_OnlineHilfe.Size = new System.Drawing.Size(176, 16);
      this.Lbl_SB_OnlineHilfe.TabIndex = 21;
      this.Lbl_SB_OnlineHilfe.Text = "Online-Hilfe";
      // 
      // Lbl_SB_BeispielProjekt
      // 
      this.Lbl_SB_BeispielProjekt.BackColor = System.Drawing.Color.Transparent;
      this.Lbl_SB_BeispielProjekt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Lbl_SB_BeispielProjekt.Location = new System.Drawing.Point(24, 224);
      this.Lbl_SB_BeispielProjekt.Name = "Lbl_SB_BeispielProjekt";
      this.Lbl_SB_BeispielProjekt.Size = new System.Drawing.Size(176, 16);
      this.Lbl_SB_BeispielProjekt.TabIndex = 17;
      this.Lbl_SB_BeispielProjekt.Text = "Beispiel-Datei";
      // 
      // But_SB_Schliessen
      // 
      this.But_SB_Schliessen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.But_SB_Schliessen.BackColor = System.Drawing.SystemColors.Control;
      this.But_SB_Schliessen.Location = new System.Drawing.Point(488, 322);
      this.But_SB_Schliessen.Name = "But_SB_Schliessen";
      this.But_SB_Schliessen.Size = new System.Drawing.Size(75, 23);
      this.But_SB_Schliessen.TabIndex = 14;
      this.But_SB_Schliessen.Text = "Schließen";
      this.But_SB_Schliessen.UseVisualStyleBackColor = false;
      this.But_SB_Schliessen.Click += new System.EventHandler(this.But_SB_Schliessen_Click);
      // 
      // ChkBox_SB_HinweisAnzeigen
      // 
      this.ChkBox_SB_HinweisAnzeigen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.ChkBox_SB_HinweisAnzeigen.BackColor = System.Drawing.Color.Transparent;
      this.ChkBox_SB_HinweisAnzeigen.Checked = true;
      this.ChkBox_SB_HinweisAnzeigen.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ChkBox_SB_HinweisAnzeigen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ChkBox_SB_HinweisAnzeigen.Location = new System.Drawing.Point(24, 304);
      this.ChkBox_SB_HinweisAnzeigen.Name = "ChkBox_SB_HinweisAnzeigen";
      this.ChkBox_SB_HinweisAnzeigen.Size = new System.Drawing.Size(384, 56);
      this.ChkBox_SB_HinweisAnzeigen.TabIndex = 13;
      this.ChkBox_SB_HinweisAnzeigen.Text = "Diesen Startbildschirm beim nächsten Mal wieder anzeigen. (Wenn Sie das Häkchen e" +
          "ntfernen, startet das Programm immer mit der zuletzt geöffneten Datei.)";
      this.ChkBox_SB_HinweisAnzeigen.UseVisualStyleBackColor = false;
      // 
      // Lbl_SB_Ueberschrift_2
      // 
      this.Lbl_SB_Ueberschrift_2.BackColor = System.Drawing.Color.Transparent;
      this.Lbl_SB_Ueberschrift_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Lbl_SB_Ueberschrift_2.Location = new System.Drawing.Point(312, 8);
      this.Lbl_SB_Ueberschrift_2.Name = "Lbl_SB_Ueberschrift_2";
      this.Lbl_SB_Ueberschrift_2.Size = new System.Drawing.Size(184, 23);
      this.Lbl_SB_Ueberschrift_2.TabIndex = 12;
      this.Lbl_SB_Ueberschrift_2.Text = "Hilfe";
      // 
      // Lbl_SB_VorhProjekt
      // 
      this.Lbl_SB_VorhProjekt.BackColor = System.Drawing.Color.Transparent;
      this.Lbl_SB_VorhProjekt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Lbl_SB_VorhProjekt.Location = new System.Drawing.Point(24, 99);
      this.Lbl_SB_VorhProjekt.Name = "Lbl_SB_VorhProjekt";
      this.Lbl_SB_VorhProjekt.Size = new System.Drawing.Size(176, 16);
      this.Lbl_SB_VorhProjekt.TabIndex = 4;
      this.Lbl_SB_VorhProjekt.Text = "Zuletzt geöffnete Dateien";
      // 
      // Lbl_SB_NeuesProjekt
      // 
      this.Lbl_SB_NeuesProjekt.BackColor = System.Drawing.Color.Transparent;
      this.Lbl_SB_NeuesProjekt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Lbl_SB_NeuesProjekt.Location = new System.Drawing.Point(24, 40);
      this.Lbl_SB_NeuesProjekt.Name = "Lbl_SB_NeuesProjekt";
      this.Lbl_SB_NeuesProjekt.Size = new System.Drawing.Size(176, 16);
      this.Lbl_SB_NeuesProjekt.TabIndex = 3;
      this.Lbl_SB_NeuesProjekt.Text = "Neue Datei";
      // 
      // Lbl_SB_Ueberschrift_1
      // 
      this.Lbl_SB_Ueberschrift_1.BackColor = System.Drawing.Color.Transparent;
      this.Lbl_SB_Ueberschrift_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Lbl_SB_Ueberschrift_1.Location = new System.Drawing.Point(16, 8);
      this.Lbl_SB_Ueberschrift_1.Name = "Lbl_SB_Ueberschrift_1";
      this.Lbl_SB_Ueberschrift_1.Size = new System.Drawing.Size(184, 23);
      this.Lbl_SB_Ueberschrift_1.TabIndex = 2;
      this.Lbl_SB_Ueberschrift_1.Text = "Unterrichtsverteilungen";
      // 
      // Lbl_SB_KeinProjekt
      // 
      this.Lbl_SB_KeinProjekt.BackColor = System.Drawing.Color.Transparent;
      this.Lbl_SB_KeinProjekt.Location = new System.Drawing.Point(32, 120);
      this.Lbl_SB_KeinProjekt.Name = "Lbl_SB_KeinProjekt";
      this.Lbl_SB_KeinProjekt.Size = new System.Drawing.Size(256, 40);
      this.Lbl_SB_KeinProjekt.TabIndex = 15;
      this.Lbl_SB_KeinProjekt.Text = "Es wurden noch keine Projekte mit dem UZ-Verwalter bearbeitet.";
      // 
      // Panel_Info
      // 
      this.Panel_Info.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.Panel_Info.BackColor = System.Drawing.SystemColors.Window;
      this.Panel_Info.Controls.Add(this.RTxt_BedienInfo_1);
      this.Panel_Info.Controls.Add(this.RTxt_BedienInfo_2);
      this.Panel_Info.Controls.Add(this.Link_BedienInfo_3);
      this.Panel_Info.Controls.Add(this.Link_BedienInfo_4);
      this.Panel_Info.Controls.Add(this.Link_BedienInfo_2);
      this.Panel_Info.Controls.Add(this.Link_BedienInfo_1);
      this.Panel_Info.Location = new System.Drawing.Point(128, 128);
      this.Panel_Info.Name = "Panel_Info";
      this.Panel_Info.Size = new System.Drawing.Size(688, 413);
      this.Panel_Info.TabIndex = 15;
      this.Panel_Info.Visible = false;
      // 
      // RTxt_BedienInfo_1
      // 
      this.RTxt_BedienInfo_1.BackColor = System.Drawing.SystemColors.Window;
      this.RTxt_BedienInfo_1.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.RTxt_BedienInfo_1.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.RTxt_BedienInfo_1.Location = new System.Drawing.Point(24, 8);
      this.RTxt_BedienInfo_1.Name = "RTxt_BedienInfo_1";
      this.RTxt_BedienInfo_1.ReadOnly = true;
      this.RTxt_BedienInfo_1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
      this.RTxt_BedienInfo_1.Size = new System.Drawing.Size(568, 16);
      this.RTxt_BedienInfo_1.TabIndex = 0;
      this.RTxt_BedienInfo_1.Text = "";
      // 
      // RTxt_BedienInfo_2
      // 
      this.RTxt_BedienInfo_2.BackColor = System.Drawing.SystemColors.Window;
      this.RTxt_BedienInfo_2.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.RTxt_BedienInfo_2.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.RTxt_BedienInfo_2.Location = new System.Drawing.Point(24, 112);
      this.RTxt_BedienInfo_2.Name = "RTxt_BedienInfo_2";
      this.RTxt_BedienInfo_2.ReadOnly = true;
      this.RTxt_BedienInfo_2.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
      this.RTxt_BedienInfo_2.Size = new System.Drawing.Size(568, 120);
      this.RTxt_BedienInfo_2.TabIndex = 5;
      this.RTxt_BedienInfo_2.Text = "";
      // 
      // Link_BedienInfo_3
      // 
      this.Link_BedienInfo_3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Link_BedienInfo_3.Location = new System.Drawing.Point(24, 64);
      this.Link_BedienInfo_3.Name = "Link_BedienInfo_3";
      this.Link_BedienInfo_3.Size = new System.Drawing.Size(376, 16);
      this.Link_BedienInfo_3.TabIndex = 3;
      this.Link_BedienInfo_3.VisitedLinkColor = System.Drawing.Color.Blue;
      this.Link_BedienInfo_3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Link_BedienInfo_3_LinkClicked);
      // 
      // Link_BedienInfo_4
      // 
      this.Link_BedienInfo_4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Link_BedienInfo_4.Location = new System.Drawing.Point(24, 80);
      this.Link_BedienInfo_4.Name = "Link_BedienInfo_4";
      this.Link_BedienInfo_4.Size = new System.Drawing.Size(376, 16);
      this.Link_BedienInfo_4.TabIndex = 4;
      this.Link_BedienInfo_4.VisitedLinkColor = System.Drawing.Color.Blue;
      this.Link_BedienInfo_4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Link_BedienInfo_4_LinkClicked);
      // 
      // Link_BedienInfo_2
      // 
      this.Link_BedienInfo_2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Link_BedienInfo_2.Location = new System.Drawing.Point(24, 48);
      this.Link_BedienInfo_2.Name = "Link_BedienInfo_2";
      this.Link_BedienInfo_2.Size = new System.Drawing.Size(376, 16);
      this.Link_BedienInfo_2.TabIndex = 2;
      this.Link_BedienInfo_2.VisitedLinkColor = System.Drawing.Color.Blue;
      this.Link_BedienInfo_2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Link_BedienInfo_2_LinkClicked);
      // 
      // Link_BedienInfo_1
      // 
      this.Link_BedienInfo_1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Link_BedienInfo_1.Location = new System.Drawing.Point(24, 32);
      this.Link_BedienInfo_1.Name = "Link_BedienInfo_1";
      this.Link_BedienInfo_1.Size = new System.Drawing.Size(376, 16);
      this.Link_BedienInfo_1.TabIndex = 1;
      this.Link_BedienInfo_1.VisitedLinkColor = System.Drawing.Color.Blue;
      this.Link_BedienInfo_1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Link_BedienInfo_1_LinkClicked);
      // 
      // Link_Problemloesungen
      // 
      this.Link_Problemloesungen.LinkArea = new System.Windows.Forms.LinkArea(46, 17);
      this.Link_Problemloesungen.Location = new System.Drawing.Point(224, 45);
      this.Link_Problemloesungen.Name = "Link_Problemloesungen";
      this.Link_Problemloesungen.Size = new System.Drawing.Size(360, 19);
      this.Link_Problemloesungen.TabIndex = 16;
      this.Link_Problemloesungen.TabStop = true;
      this.Link_Problemloesungen.Text = "Sie haben Probleme beim Ausfüllen der Tabelle? Hier nachschauen!";
      this.Link_Problemloesungen.UseCompatibleTextRendering = true;
      this.Link_Problemloesungen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Link_Problemloesungen_LinkClicked);
      // 
      // But_Video
      // 
      this.But_Video.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.But_Video.Image = ((System.Drawing.Image)(resources.GetObject("But_Video.Image")));
      this.But_Video.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.But_Video.Location = new System.Drawing.Point(224, 564);
      this.But_Video.Name = "But_Video";
      this.But_Video.Size = new System.Drawing.Size(144, 25);
      this.But_Video.TabIndex = 2;
      this.But_Video.Text = "Videotutorial ansehen";
      this.But_Video.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.But_Video.Click += new System.EventHandler(this.But_Video_Click);
      // 
      // But_Hervorheben
      // 
      this.But_Hervorheben.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.But_Hervorheben.Enabled = false;
      this.But_Hervorheben.Location = new System.Drawing.Point(120, 565);
      this.But_Hervorheben.Name = "But_Hervorheben";
      this.But_Hervorheben.Size = new System.Drawing.Size(75, 24);
      this.But_Hervorheben.TabIndex = 17;
      this.But_Hervorheben.Text = "?  rot";
      this.But_Hervorheben.Click += new System.EventHandler(this.But_Hervorheben_Click);
      // 
      // Lbl_Entwicklungsversion
      // 
      this.Lbl_Entwicklungsversion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Lbl_Entwicklungsversion.ForeColor = System.Drawing.Color.Red;
      this.Lbl_Entwicklungsversion.Location = new System.Drawing.Point(16, 27);
      this.Lbl_Entwicklungsversion.Name = "Lbl_Entwicklungsversion";
      this.Lbl_Entwicklungsversion.Size = new System.Drawing.Size(352, 16);
      this.Lbl_Entwicklungsversion.TabIndex = 18;
      this.Lbl_Entwicklungsversion.Text = "Entwicklungsversion - Vorlagenfunktionen sind aktiviert.";
      this.Lbl_Entwicklungsversion.Visible = false;
      // 
      // Timer_Autosave
      // 
      this.Timer_Autosave.Interval = 900000;
      this.Timer_Autosave.Tick += new System.EventHandler(this.Timer_Autosave_Tick);
      // 
      // GridV1_Lehrer
      // 
      this.GridV1_Lehrer.BackColor = System.Drawing.SystemColors.Window;
      this.GridV1_Lehrer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.GridV1_Lehrer.FrontCols = 0;
      this.GridV1_Lehrer.FronterBGColor = System.Drawing.SystemColors.Control;
      this.GridV1_Lehrer.FronterLineColor = System.Drawing.SystemColors.Window;
      this.GridV1_Lehrer.FronterTextColor = System.Drawing.SystemColors.ControlText;
      this.GridV1_Lehrer.GridSize = new System.Drawing.Size(0, 0);
      this.GridV1_Lehrer.HeaderBGColor = System.Drawing.SystemColors.Control;
      this.GridV1_Lehrer.HeaderRows = 0;
      this.GridV1_Lehrer.HeaderTextColor = System.Drawing.SystemColors.ControlText;
      this.GridV1_Lehrer.IsEdited = false;
      this.GridV1_Lehrer.MaxLength = 32767;
      this.GridV1_Lehrer.ResizeColumns = false;
      this.GridV1_Lehrer.RowHeight = 20;
      this.GridV1_Lehrer.ScrollbarH = false;
      this.GridV1_Lehrer.ScrollbarV = true;
      this.GridV1_Lehrer.SelectedColumn = -1;
      this.GridV1_Lehrer.SelectedRow = -1;
      this.GridV1_Lehrer.SelectedRowColor = System.Drawing.SystemColors.Highlight;
      this.GridV1_Lehrer.SelectedRowTextColor = System.Drawing.SystemColors.HighlightText;
      this.GridV1_Lehrer.SelectionMode = LorreTia.SelectionModeType.RowSelect;
      this.GridV1_Lehrer.SelectRowEnabled = true;
      this.GridV1_Lehrer.TextColor1 = System.Drawing.SystemColors.WindowText;
      this.GridV1_Lehrer.TextColor2 = System.Drawing.Color.LimeGreen;
      this.GridV1_Lehrer.TextColor3 = System.Drawing.Color.Red;
      this.GridV1_Lehrer.TextColor4 = System.Drawing.Color.Yellow;
      this.GridV1_Lehrer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.GridV1_Lehrer.Location = new System.Drawing.Point(856, 64);
      this.GridV1_Lehrer.Name = "GridV1_Lehrer";
      this.GridV1_Lehrer.Size = new System.Drawing.Size(112, 493);
      this.GridV1_Lehrer.TabIndex = 4;
      this.GridV1_Lehrer.SelectedRowChanged += new System.EventHandler(this.GridV1_Lehrer_SelectedRowChanged);
      // 
      // cntrl_UZVTable1
      // 
      this.cntrl_UZVTable1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cntrl_UZVTable1.BackColor = System.Drawing.SystemColors.Window;
      this.cntrl_UZVTable1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.cntrl_UZVTable1.ContextMenu = this.ContextMenu_UZV;
      this.cntrl_UZVTable1.HLargeChange = 15;
      this.cntrl_UZVTable1.HScrollbarEnabled = false;
      this.cntrl_UZVTable1.HScrollbarValue = 0;
      this.cntrl_UZVTable1.HSmallChange = 1;
      this.cntrl_UZVTable1.IsEdited = false;
      this.cntrl_UZVTable1.Location = new System.Drawing.Point(16, 64);
      this.cntrl_UZVTable1.Name = "cntrl_UZVTable1";
      this.cntrl_UZVTable1.Padding = new System.Windows.Forms.Padding(2);
      this.cntrl_UZVTable1.Size = new System.Drawing.Size(816, 493);
      this.cntrl_UZVTable1.TabIndex = 20;
      this.cntrl_UZVTable1.TeacherCellWidth = 80;
      this.cntrl_UZVTable1.VLargeChange = 23;
      this.cntrl_UZVTable1.VScrollbarEnabled = false;
      this.cntrl_UZVTable1.VScrollbarValue = 0;
      this.cntrl_UZVTable1.VSmallChange = 1;
      this.cntrl_UZVTable1.CellContentValidated += new System.EventHandler<CellContentChangedEventArgs>(this.cntrl_UZVTable1_CellContentValidated);
      // 
      // Form_Main
      // 
      this.ClientSize = new System.Drawing.Size(992, 622);
      this.Controls.Add(this.Panel_Startbildschirm);
      this.Controls.Add(this.Panel_Info);
      this.Controls.Add(this.statusBar1);
      this.Controls.Add(this.But_Drucken);
      this.Controls.Add(this.GridV1_Lehrer);
      this.Controls.Add(this.Lbl_Lehrer);
      this.Controls.Add(this.ToolBar_1);
      this.Controls.Add(this.comboBox1);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.But_Video);
      this.Controls.Add(this.But_Hervorheben);
      this.Controls.Add(this.Lbl_Entwicklungsversion);
      this.Controls.Add(this.cntrl_UZVTable1);
      this.Controls.Add(this.Lbl_Uzv);
      this.Controls.Add(this.Link_Problemloesungen);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.Menu = this.Main_Menue_1;
      this.MinimumSize = new System.Drawing.Size(744, 300);
      this.Name = "Form_Main";
      this.Text = "EasyTime Unterrichtsverteilung";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Load += new System.EventHandler(this.Form_Main_Load);
      this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Main_Closing);
      this.Resize += new System.EventHandler(this.Form_Main_Resize);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_Main_KeyDown);
      ((System.ComponentModel.ISupportInitialize)(this.PBox_SB_NeuesProjekt)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PBox_SB_VorhProjekt_1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PBox_SB_VorhProjekt_2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PBox_SB_VorhProjekt_3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PBox_SB_BeispielProjekt)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PBox_SB_VorhProjekt_4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.stBP_Info)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.stBP_Insert)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.stBP_Datum)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.stBP_Uhr)).EndInit();
      this.Panel_Startbildschirm.ResumeLayout(false);
      this.Panel_Info.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
