/*
 * Edits a list of school classes in a grid with an edit panel beside it. The DXC_ setters hand in
 * the teacher list, the Stundentafel list, the previous school year and the class list, and the
 * form fills its combo boxes and grid from them. Selecting a grid row loads that class into the
 * edit controls through enableInfo. Each control writes its value back into the selected class
 * (pSelItem) when validated, and the grid cell is updated as the user types. Assigning teachers
 * and Stundentafeln moves their reference counts from the old target to the new one, edits set
 * bChanged for ValueChanged, and closing the form removes classes that still have no name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

using DorleTix;
using FennoTec;
using SelneLin;
using LorreTia;



namespace NorviRio
{
	/// <summary>
	/// Form zur Eingabe von Klassendaten.
	/// </summary>

	public class Form_KLassen2 : System.Windows.Forms.Form
	{
		public Form_KLassen2()
		{
			// InitializeComponent has to run first because everything below touches
			// designer-created controls. The warning panel, which the designer places mostly left
			// of the client area at x = -480, is then moved into view at (8, 8).
			InitializeComponent();

            // Position des Warning Panels setzen
            this.pnlWarning.Location = new System.Drawing.Point(8, 8);

            // Grid einstellen
            GridV1.GridSize = new Size(3, 0);
			// Widths are in pixels. Column 0 holds the class name, 1 the grade level (Jgs.) and 2
			// the Stundentafel name, the same order aktualisiereTabelle fills.
			GridV1.setColumnWidth(0,70);
            GridV1.setColumnWidth(1, 25);
            GridV1.setColumnWidth(2, 240);
			GridV1.setHeader(0, "Name");
            GridV1.setHeader(1, "Jgs.");
            GridV1.setHeader(2, "Stundentafel");

            // ToolTipp-Texte setzen
            toolTip1.SetToolTip(But_Uebernehmen, "Bei Übernahme der Werte aus dem Vorjahr werden\n" +
                                                 "Jahrgangsstufe und Stundentafel automatisch angepasst.");
            toolTip1.SetToolTip(But_Neu,         "Fügt der Liste eine unter der markierten Klasse\n" +
                                                 "eine neue Klasse hinzu");

            // The stated limit matches Txt_Name.MaxLength, which the designer sets to 7.
            Lbl_Name.Text = "Name\n(max. 7 Zeichen):";

            // ErrorMessage für die Combo-Box der Lehrerauswahl einstellen
            CmbBox_Lehrer1.ErrMsg_NoListMember = "Das von Ihnen eingegebene Kürzel für den Klassenlehrer konnte in der\n" +
                                                 "Lehrerliste nicht gefunden werden.\n" +
                                                 "Bitte korrigieren Sie Ihre Eingabe oder wählen Sie einen Wert\n" +
                                                 "aus der Liste aus.";
            CmbBox_Lehrer2.ErrMsg_NoListMember = "Das von Ihnen eingegebene Kürzel für den Stellvertreter konnte in der\n" +
                                                 "Lehrerliste nicht gefunden werden.\n" +
                                                 "Bitte korrigieren Sie Ihre Eingabe oder wählen Sie einen Wert\n" +
                                                 "aus der Liste aus.";

            // Variablen initialasieren
            bChanged = false;
            // bSetFocusToName is raised by DXC_Klassenliste when it creates a placeholder class,
            // and Form_KLassen2_Activated consumes it once.
            bSetFocusToName = false;
        }	    
		
		/// <summary> Feld für den Designer. </summary>
		private System.ComponentModel.Container components = null;
		/// <summary> Feld, daß die Änderungen anzeigt. </summary>
		private bool bChanged;
        /// <summary> Feld, daß anzeigt, ob der Fokus auf den Namen gesetzt werden soll. </summary>
        private bool bSetFocusToName;
        /// <summary> Feld, daß die Anzeige des Hinbweisfensters db. Änderung anzeigt. </summary>
        private bool bAusfuehrlich;
        /// <summary> Feld, daß anzeigt, ob der Hinweis bei der ersten Aktivierung schon geprüft wurde. </summary>
        private bool bHinweisGeprueft;


        /// <summary> Feld, daß die KlassenListe zwischenspeichert. </summary>
        private DorleTix.KlassenListe pItemListe;
        /// <summary> Feld, daß die markierte Klasse zwischenspeichert. </summary>
        private DorleTix.Klasse pSelItem;
        /// <summary> Feld, daß die Lehrerliste zwischenspeichert. </summary>
        private DorleTix.LehrerListe pLehrer;
        /// <summary> Feld, daß die Stundentafelliste zwischenspeichert. </summary>
        private DorleTix.StundentafelListe pStundentafeln;
        /// <summary> Feld, daß das Vorjahr zwischenspeichert. </summary>
        private DorleTix.Schuljahr pVorjahr;
        /// <summary> Feld, das das intern angelegte Kontroll-Element zwischenspeichert. </summary>
        private Controls.Cntrl_KlasseNRW mKlasseDatenControl;
        private System.Windows.Forms.Label Lbl_Titel;
        /// <summary>
        /// Custom grid whose SelectedRow doubles as the index into pItemListe, because
        /// aktualisiereTabelle writes row i from class i.
        /// </summary>
        private LorreTia.DSGridView1 GridV1;
        private System.Windows.Forms.Label Lbl_ItemBearbeiten;
        private System.Windows.Forms.Button But_Hilfe;
        private System.Windows.Forms.Button But_Schliessen;
        private System.Windows.Forms.Button But_Loeschen;
        private System.Windows.Forms.Button But_Runter;
        private System.Windows.Forms.Button But_Hoch;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox PBox_Bild;
        private System.Windows.Forms.Button But_Neu;
        private System.Windows.Forms.TextBox Txt_Name;
        private System.Windows.Forms.Label Lbl_Name;
        private System.Windows.Forms.ComboBox CmbBox_Jahrgangsstufe;
        private System.Windows.Forms.Label Lbl_Jahrgangsstufe;
        private System.Windows.Forms.TextBox Txt_Beschreibung;
        private System.Windows.Forms.Label Lbl_Beschreibung;
        private System.Windows.Forms.ToolTip toolTip1;
        private LorreTia.DSComboBox1 CmbBox_Lehrer2;
        private LorreTia.DSComboBox1 CmbBox_Lehrer1;
        private System.Windows.Forms.Button But_Uebernehmen;
        private System.Windows.Forms.ComboBox CmbBox_Vorgaenger;
        private System.Windows.Forms.ComboBox CmbBox_Stundentafel;
        private System.Windows.Forms.Label Lbl_Vorgaenger;
        private System.Windows.Forms.Label Lbl_Lehrer2;
        private System.Windows.Forms.Label Lbl_Lehrer1;
        private System.Windows.Forms.Label Lbl_Stundentafel;
        /// <summary>
        /// The three PF_ labels are red exclamation marks beside the name, Stundentafel and
        /// grade-level fields; this class never changes them after creation.
        /// </summary>
        private System.Windows.Forms.Label PF_Name;
        private System.Windows.Forms.Label PF_Stundentafel;
        private System.Windows.Forms.Label PF_Jahrgangsstufe;
        private System.Windows.Forms.Button But_Video;
        /// <summary>
        /// Hidden by default; DXC_Bundesland makes it the mKlasseDatenControl, and
        /// UpdateKlasseControl then toggles its visibility.
        /// </summary>
        private Controls.Cntrl_KlasseNRW cntrl_KlasseNRW1;
        /// <summary>
        /// Notice panel checked on the first activation; while visible it covers the left part of
        /// the form.
        /// </summary>
        private Panel pnlWarning;
        private Label Lbl_Info_1;
        private Button But_SB_Schliessen;
        /// <summary>
        /// Its state is stored under the "ClassEnterMsg" key when the notice is closed.
        /// </summary>
        private CheckBox ChkBox_SB_HinweisAnzeigen;
        /// <summary>
        /// Stays hidden unless DXC_Bundesland receives "Nordrhein-Westfalen". Its Checked state
        /// mirrors bAusfuehrlich and is stored under "ClassDialogComplete".
        /// </summary>
        private CheckBox ChkBox_Ausfuehrlich;



        /// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the managed path releases the designer container, which owns toolTip1.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designer-Unterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_KLassen2));
            this.Lbl_ItemBearbeiten = new System.Windows.Forms.Label();
            this.Lbl_Titel = new System.Windows.Forms.Label();
            this.GridV1 = new LorreTia.DSGridView1();
            this.But_Hilfe = new System.Windows.Forms.Button();
            this.But_Schliessen = new System.Windows.Forms.Button();
            this.But_Loeschen = new System.Windows.Forms.Button();
            this.But_Runter = new System.Windows.Forms.Button();
            this.But_Hoch = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.PBox_Bild = new System.Windows.Forms.PictureBox();
            this.But_Neu = new System.Windows.Forms.Button();
            this.Txt_Name = new System.Windows.Forms.TextBox();
            this.Lbl_Name = new System.Windows.Forms.Label();
            this.CmbBox_Jahrgangsstufe = new System.Windows.Forms.ComboBox();
            this.Lbl_Jahrgangsstufe = new System.Windows.Forms.Label();
            this.Txt_Beschreibung = new System.Windows.Forms.TextBox();
            this.Lbl_Beschreibung = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.CmbBox_Lehrer2 = new LorreTia.DSComboBox1();
            this.CmbBox_Lehrer1 = new LorreTia.DSComboBox1();
            this.CmbBox_Vorgaenger = new System.Windows.Forms.ComboBox();
            this.CmbBox_Stundentafel = new System.Windows.Forms.ComboBox();
            this.But_Uebernehmen = new System.Windows.Forms.Button();
            this.Lbl_Vorgaenger = new System.Windows.Forms.Label();
            this.Lbl_Lehrer2 = new System.Windows.Forms.Label();
            this.Lbl_Lehrer1 = new System.Windows.Forms.Label();
            this.Lbl_Stundentafel = new System.Windows.Forms.Label();
            this.PF_Name = new System.Windows.Forms.Label();
            this.PF_Stundentafel = new System.Windows.Forms.Label();
            this.PF_Jahrgangsstufe = new System.Windows.Forms.Label();
            this.But_Video = new System.Windows.Forms.Button();
            this.ChkBox_Ausfuehrlich = new System.Windows.Forms.CheckBox();
            this.pnlWarning = new System.Windows.Forms.Panel();
            this.Lbl_Info_1 = new System.Windows.Forms.Label();
            this.But_SB_Schliessen = new System.Windows.Forms.Button();
            this.ChkBox_SB_HinweisAnzeigen = new System.Windows.Forms.CheckBox();
            this.cntrl_KlasseNRW1 = new NorviRio.Controls.Cntrl_KlasseNRW();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBox_Bild)).BeginInit();
            this.pnlWarning.SuspendLayout();
            this.SuspendLayout();
            // 
            // Lbl_ItemBearbeiten
            // 
            this.Lbl_ItemBearbeiten.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_ItemBearbeiten.Location = new System.Drawing.Point(224, 8);
            this.Lbl_ItemBearbeiten.Name = "Lbl_ItemBearbeiten";
            this.Lbl_ItemBearbeiten.Size = new System.Drawing.Size(216, 24);
            this.Lbl_ItemBearbeiten.TabIndex = 4;
            this.Lbl_ItemBearbeiten.Text = "Markierte Klasse bearbeiten";
            // 
            // Lbl_Titel
            // 
            this.Lbl_Titel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Titel.Location = new System.Drawing.Point(8, 8);
            this.Lbl_Titel.Name = "Lbl_Titel";
            this.Lbl_Titel.Size = new System.Drawing.Size(100, 16);
            this.Lbl_Titel.TabIndex = 3;
            this.Lbl_Titel.Text = "Klassenliste";
            // 
            // GridV1
            // 
            this.GridV1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left))));
            this.GridV1.BackColor = System.Drawing.SystemColors.Window;
            this.GridV1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.GridV1.FrontCols = 0;
            this.GridV1.FronterBGColor = System.Drawing.SystemColors.Control;
            this.GridV1.FronterLineColor = System.Drawing.SystemColors.Window;
            this.GridV1.FronterTextColor = System.Drawing.SystemColors.ControlText;
            this.GridV1.GridSize = new System.Drawing.Size(0, 0);
            this.GridV1.HeaderBGColor = System.Drawing.SystemColors.Control;
            this.GridV1.HeaderRows = 1;
            this.GridV1.HeaderTextColor = System.Drawing.SystemColors.ControlText;
            this.GridV1.IsEdited = false;
            this.GridV1.Location = new System.Drawing.Point(8, 32);
            this.GridV1.MaxLength = 32767;
            this.GridV1.Name = "GridV1";
            this.GridV1.ResizeColumns = false;
            this.GridV1.RowHeight = 18;
            this.GridV1.ScrollbarH = false;
            this.GridV1.ScrollbarV = true;
            this.GridV1.SelectedColumn = -1;
            this.GridV1.SelectedRow = -1;
            this.GridV1.SelectedRowColor = System.Drawing.SystemColors.Highlight;
            this.GridV1.SelectedRowTextColor = System.Drawing.Color.White;
            this.GridV1.SelectionMode = LorreTia.SelectionModeType.SingleRow;
            this.GridV1.SelectRowEnabled = true;
            this.GridV1.Size = new System.Drawing.Size(200, 452);
            this.GridV1.TabIndex = 0;
            this.GridV1.TextColor1 = System.Drawing.SystemColors.WindowText;
            this.GridV1.TextColor2 = System.Drawing.Color.Red;
            this.GridV1.TextColor3 = System.Drawing.Color.Green;
            this.GridV1.TextColor4 = System.Drawing.Color.Yellow;
            this.toolTip1.SetToolTip(this.GridV1, "Die Liste der angelegten Klassen");
            this.GridV1.SelectedRowChanged += new System.EventHandler(this.GridV1_SelectedRowChanged);
            // 
            // But_Hilfe
            // 
            this.But_Hilfe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.But_Hilfe.Location = new System.Drawing.Point(736, 456);
            this.But_Hilfe.Name = "But_Hilfe";
            this.But_Hilfe.Size = new System.Drawing.Size(96, 23);
            this.But_Hilfe.TabIndex = 16;
            this.But_Hilfe.Text = "Hilfe";
            this.But_Hilfe.Click += new System.EventHandler(this.But_Hilfe_Click);
            // 
            // But_Schliessen
            // 
            this.But_Schliessen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.But_Schliessen.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.But_Schliessen.Location = new System.Drawing.Point(544, 456);
            this.But_Schliessen.Name = "But_Schliessen";
            this.But_Schliessen.Size = new System.Drawing.Size(144, 23);
            this.But_Schliessen.TabIndex = 15;
            this.But_Schliessen.Text = "Liste schließen";
            this.toolTip1.SetToolTip(this.But_Schliessen, "Schließt das Fenster");
            // 
            // But_Loeschen
            // 
            this.But_Loeschen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.But_Loeschen.Image = ((System.Drawing.Image)(resources.GetObject("But_Loeschen.Image")));
            this.But_Loeschen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.But_Loeschen.Location = new System.Drawing.Point(224, 456);
            this.But_Loeschen.Name = "But_Loeschen";
            this.But_Loeschen.Size = new System.Drawing.Size(152, 23);
            this.But_Loeschen.TabIndex = 12;
            this.But_Loeschen.Text = "Löschen";
            this.toolTip1.SetToolTip(this.But_Loeschen, "Löscht die markierte Klasse");
            this.But_Loeschen.Click += new System.EventHandler(this.But_Loeschen_Click);
            // 
            // But_Runter
            // 
            this.But_Runter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.But_Runter.Image = ((System.Drawing.Image)(resources.GetObject("But_Runter.Image")));
            this.But_Runter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.But_Runter.Location = new System.Drawing.Point(224, 424);
            this.But_Runter.Name = "But_Runter";
            this.But_Runter.Size = new System.Drawing.Size(152, 23);
            this.But_Runter.TabIndex = 11;
            this.But_Runter.Text = "Nach unten verschieben";
            this.But_Runter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.But_Runter, "Verschiebt die markierte Klasse nach unten");
            this.But_Runter.Click += new System.EventHandler(this.But_Runter_Click);
            // 
            // But_Hoch
            // 
            this.But_Hoch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.But_Hoch.Image = ((System.Drawing.Image)(resources.GetObject("But_Hoch.Image")));
            this.But_Hoch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.But_Hoch.Location = new System.Drawing.Point(224, 392);
            this.But_Hoch.Name = "But_Hoch";
            this.But_Hoch.Size = new System.Drawing.Size(152, 23);
            this.But_Hoch.TabIndex = 10;
            this.But_Hoch.Text = "Nach oben verschieben";
            this.But_Hoch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.But_Hoch, "Verschiebt die markierte Klasse nach oben");
            this.But_Hoch.Click += new System.EventHandler(this.But_Hoch_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(216, 364);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(288, 3);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            // 
            // PBox_Bild
            // 
            this.PBox_Bild.Image = ((System.Drawing.Image)(resources.GetObject("PBox_Bild.Image")));
            this.PBox_Bild.Location = new System.Drawing.Point(528, 64);
            this.PBox_Bild.Name = "PBox_Bild";
            this.PBox_Bild.Size = new System.Drawing.Size(336, 236);
            this.PBox_Bild.TabIndex = 21;
            this.PBox_Bild.TabStop = false;
            // 
            // But_Neu
            // 
            this.But_Neu.Location = new System.Drawing.Point(224, 320);
            this.But_Neu.Name = "But_Neu";
            this.But_Neu.Size = new System.Drawing.Size(152, 23);
            this.But_Neu.TabIndex = 9;
            this.But_Neu.Text = "Neue Klasse";
            this.But_Neu.Click += new System.EventHandler(this.But_Neu_Click);
            // 
            // Txt_Name
            // 
            this.Txt_Name.Location = new System.Drawing.Point(224, 64);
            this.Txt_Name.MaxLength = 7;
            this.Txt_Name.Name = "Txt_Name";
            this.Txt_Name.Size = new System.Drawing.Size(72, 20);
            this.Txt_Name.TabIndex = 1;
            this.toolTip1.SetToolTip(this.Txt_Name, "Der Name der markierten Klassel (Pflichtfeld)");
            this.Txt_Name.TextChanged += new System.EventHandler(this.Txt_Name_TextChanged);
            this.Txt_Name.Validated += new System.EventHandler(this.Txt_Name_Validated);
            this.Txt_Name.Enter += new System.EventHandler(this.Txt_Name_Enter);
            this.Txt_Name.Validating += new System.ComponentModel.CancelEventHandler(this.Txt_Name_Validating);
            // 
            // Lbl_Name
            // 
            this.Lbl_Name.Location = new System.Drawing.Point(224, 32);
            this.Lbl_Name.Name = "Lbl_Name";
            this.Lbl_Name.Size = new System.Drawing.Size(96, 32);
            this.Lbl_Name.TabIndex = 23;
            this.Lbl_Name.Text = "Name:";
            // 
            // CmbBox_Jahrgangsstufe
            // 
            this.CmbBox_Jahrgangsstufe.Enabled = false;
            this.CmbBox_Jahrgangsstufe.Location = new System.Drawing.Point(320, 208);
            this.CmbBox_Jahrgangsstufe.MaxDropDownItems = 13;
            this.CmbBox_Jahrgangsstufe.Name = "CmbBox_Jahrgangsstufe";
            this.CmbBox_Jahrgangsstufe.Size = new System.Drawing.Size(48, 21);
            this.CmbBox_Jahrgangsstufe.TabIndex = 6;
            this.toolTip1.SetToolTip(this.CmbBox_Jahrgangsstufe, "Die Jahrgangsstufe, für die die markierte Klasse gilt");
            this.CmbBox_Jahrgangsstufe.SelectedIndexChanged += new System.EventHandler(this.CmbBox_Jahrgangsstufe_SelectedIndexChanged);
            this.CmbBox_Jahrgangsstufe.Validated += new System.EventHandler(this.CmbBox_Jahrgangsstufe_Validated);
            // 
            // Lbl_Jahrgangsstufe
            // 
            this.Lbl_Jahrgangsstufe.BackColor = System.Drawing.SystemColors.Control;
            this.Lbl_Jahrgangsstufe.Location = new System.Drawing.Point(232, 212);
            this.Lbl_Jahrgangsstufe.Name = "Lbl_Jahrgangsstufe";
            this.Lbl_Jahrgangsstufe.Size = new System.Drawing.Size(100, 23);
            this.Lbl_Jahrgangsstufe.TabIndex = 38;
            this.Lbl_Jahrgangsstufe.Text = "Jahrgangsstufe:";
            // 
            // Txt_Beschreibung
            // 
            this.Txt_Beschreibung.Location = new System.Drawing.Point(320, 144);
            this.Txt_Beschreibung.Name = "Txt_Beschreibung";
            this.Txt_Beschreibung.Size = new System.Drawing.Size(176, 20);
            this.Txt_Beschreibung.TabIndex = 4;
            this.toolTip1.SetToolTip(this.Txt_Beschreibung, "Eine kurze Beschreibung der Klasse");
            this.Txt_Beschreibung.TextChanged += new System.EventHandler(this.Txt_Beschreibung_TextChanged);
            this.Txt_Beschreibung.Validated += new System.EventHandler(this.Txt_Beschreibung_Validated);
            // 
            // Lbl_Beschreibung
            // 
            this.Lbl_Beschreibung.Location = new System.Drawing.Point(232, 148);
            this.Lbl_Beschreibung.Name = "Lbl_Beschreibung";
            this.Lbl_Beschreibung.Size = new System.Drawing.Size(100, 23);
            this.Lbl_Beschreibung.TabIndex = 40;
            this.Lbl_Beschreibung.Text = "Beschreibung:";
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // CmbBox_Lehrer2
            // 
            this.CmbBox_Lehrer2.CaseSensitive = LorreTia.CaseCheckType.NoAdaption;
            this.CmbBox_Lehrer2.ItemsOnly = true;
            this.CmbBox_Lehrer2.Location = new System.Drawing.Point(320, 272);
            this.CmbBox_Lehrer2.Name = "CmbBox_Lehrer2";
            this.CmbBox_Lehrer2.Size = new System.Drawing.Size(176, 21);
            this.CmbBox_Lehrer2.TabIndex = 8;
            this.toolTip1.SetToolTip(this.CmbBox_Lehrer2, "Der stellvertretende Klassenlehrer für diese Klasse");
            this.CmbBox_Lehrer2.SelectedIndexChanged += new System.EventHandler(this.CmbBox_Lehrer2_SelectedIndexChanged);
            this.CmbBox_Lehrer2.Enter += new System.EventHandler(this.CmbBox_Lehrer2_Enter);
            this.CmbBox_Lehrer2.Validated += new System.EventHandler(this.CmbBox_Lehrer2_Validated);
            // 
            // CmbBox_Lehrer1
            // 
            this.CmbBox_Lehrer1.CaseSensitive = LorreTia.CaseCheckType.NoAdaption;
            this.CmbBox_Lehrer1.ItemsOnly = true;
            this.CmbBox_Lehrer1.Location = new System.Drawing.Point(320, 240);
            this.CmbBox_Lehrer1.Name = "CmbBox_Lehrer1";
            this.CmbBox_Lehrer1.Size = new System.Drawing.Size(176, 21);
            this.CmbBox_Lehrer1.TabIndex = 7;
            this.toolTip1.SetToolTip(this.CmbBox_Lehrer1, "Der Klassenlehrer für diese Klasse");
            this.CmbBox_Lehrer1.SelectedIndexChanged += new System.EventHandler(this.CmbBox_Lehrer1_SelectedIndexChanged);
            this.CmbBox_Lehrer1.Enter += new System.EventHandler(this.CmbBox_Lehrer1_Enter);
            this.CmbBox_Lehrer1.Validated += new System.EventHandler(this.CmbBox_Lehrer1_Validated);
            // 
            // CmbBox_Vorgaenger
            // 
            this.CmbBox_Vorgaenger.Location = new System.Drawing.Point(320, 64);
            this.CmbBox_Vorgaenger.Name = "CmbBox_Vorgaenger";
            this.CmbBox_Vorgaenger.Size = new System.Drawing.Size(88, 21);
            this.CmbBox_Vorgaenger.TabIndex = 2;
            this.toolTip1.SetToolTip(this.CmbBox_Vorgaenger, "Die Vorgängerklasse des Vorjahrs");
            this.CmbBox_Vorgaenger.SelectedIndexChanged += new System.EventHandler(this.CmbBox_Vorgaenger_SelectedIndexChanged);
            this.CmbBox_Vorgaenger.Validated += new System.EventHandler(this.CmbBox_Vorgaenger_Validated);
            // 
            // CmbBox_Stundentafel
            // 
            this.CmbBox_Stundentafel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbBox_Stundentafel.Location = new System.Drawing.Point(320, 176);
            this.CmbBox_Stundentafel.Name = "CmbBox_Stundentafel";
            this.CmbBox_Stundentafel.Size = new System.Drawing.Size(176, 21);
            this.CmbBox_Stundentafel.TabIndex = 5;
            this.toolTip1.SetToolTip(this.CmbBox_Stundentafel, "Stundentafel, die für diese Klasse gilt");
            this.CmbBox_Stundentafel.SelectedIndexChanged += new System.EventHandler(this.CmbBox_Stundentafel_SelectedIndexChanged);
            this.CmbBox_Stundentafel.Validated += new System.EventHandler(this.CmbBox_Stundentafel_Validated);
            // 
            // But_Uebernehmen
            // 
            this.But_Uebernehmen.Location = new System.Drawing.Point(320, 96);
            this.But_Uebernehmen.Name = "But_Uebernehmen";
            this.But_Uebernehmen.Size = new System.Drawing.Size(176, 24);
            this.But_Uebernehmen.TabIndex = 3;
            this.But_Uebernehmen.Text = "Werte aus Vorjahr übernehmen";
            this.But_Uebernehmen.Click += new System.EventHandler(this.But_Uebernehmen_Click);
            // 
            // Lbl_Vorgaenger
            // 
            this.Lbl_Vorgaenger.Location = new System.Drawing.Point(320, 32);
            this.Lbl_Vorgaenger.Name = "Lbl_Vorgaenger";
            this.Lbl_Vorgaenger.Size = new System.Drawing.Size(176, 32);
            this.Lbl_Vorgaenger.TabIndex = 48;
            this.Lbl_Vorgaenger.Text = "Diese Klasse hatte im Vorjahr den Namen:";
            // 
            // Lbl_Lehrer2
            // 
            this.Lbl_Lehrer2.BackColor = System.Drawing.SystemColors.Control;
            this.Lbl_Lehrer2.Location = new System.Drawing.Point(232, 276);
            this.Lbl_Lehrer2.Name = "Lbl_Lehrer2";
            this.Lbl_Lehrer2.Size = new System.Drawing.Size(80, 22);
            this.Lbl_Lehrer2.TabIndex = 51;
            this.Lbl_Lehrer2.Text = "Vertretung:";
            // 
            // Lbl_Lehrer1
            // 
            this.Lbl_Lehrer1.BackColor = System.Drawing.SystemColors.Control;
            this.Lbl_Lehrer1.Location = new System.Drawing.Point(232, 244);
            this.Lbl_Lehrer1.Name = "Lbl_Lehrer1";
            this.Lbl_Lehrer1.Size = new System.Drawing.Size(80, 23);
            this.Lbl_Lehrer1.TabIndex = 50;
            this.Lbl_Lehrer1.Text = "Klassenlehrer:";
            // 
            // Lbl_Stundentafel
            // 
            this.Lbl_Stundentafel.BackColor = System.Drawing.SystemColors.Control;
            this.Lbl_Stundentafel.Location = new System.Drawing.Point(232, 180);
            this.Lbl_Stundentafel.Name = "Lbl_Stundentafel";
            this.Lbl_Stundentafel.Size = new System.Drawing.Size(100, 23);
            this.Lbl_Stundentafel.TabIndex = 49;
            this.Lbl_Stundentafel.Text = "Stundentafel:";
            // 
            // PF_Name
            // 
            this.PF_Name.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PF_Name.ForeColor = System.Drawing.Color.Red;
            this.PF_Name.Location = new System.Drawing.Point(296, 64);
            this.PF_Name.Name = "PF_Name";
            this.PF_Name.Size = new System.Drawing.Size(16, 23);
            this.PF_Name.TabIndex = 52;
            this.PF_Name.Text = "!";
            // 
            // PF_Stundentafel
            // 
            this.PF_Stundentafel.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PF_Stundentafel.ForeColor = System.Drawing.Color.Red;
            this.PF_Stundentafel.Location = new System.Drawing.Point(496, 176);
            this.PF_Stundentafel.Name = "PF_Stundentafel";
            this.PF_Stundentafel.Size = new System.Drawing.Size(16, 23);
            this.PF_Stundentafel.TabIndex = 53;
            this.PF_Stundentafel.Text = "!";
            // 
            // PF_Jahrgangsstufe
            // 
            this.PF_Jahrgangsstufe.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PF_Jahrgangsstufe.ForeColor = System.Drawing.Color.Red;
            this.PF_Jahrgangsstufe.Location = new System.Drawing.Point(368, 208);
            this.PF_Jahrgangsstufe.Name = "PF_Jahrgangsstufe";
            this.PF_Jahrgangsstufe.Size = new System.Drawing.Size(16, 23);
            this.PF_Jahrgangsstufe.TabIndex = 54;
            this.PF_Jahrgangsstufe.Text = "!";
            // 
            // But_Video
            // 
            this.But_Video.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.But_Video.Image = ((System.Drawing.Image)(resources.GetObject("But_Video.Image")));
            this.But_Video.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.But_Video.Location = new System.Drawing.Point(736, 336);
            this.But_Video.Name = "But_Video";
            this.But_Video.Size = new System.Drawing.Size(96, 96);
            this.But_Video.TabIndex = 17;
            this.But_Video.Text = "Videotutorial ansehen...";
            this.But_Video.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.But_Video.Click += new System.EventHandler(this.But_Video_Click);
            // 
            // ChkBox_Ausfuehrlich
            // 
            this.ChkBox_Ausfuehrlich.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChkBox_Ausfuehrlich.Location = new System.Drawing.Point(536, 27);
            this.ChkBox_Ausfuehrlich.Name = "ChkBox_Ausfuehrlich";
            this.ChkBox_Ausfuehrlich.Size = new System.Drawing.Size(264, 24);
            this.ChkBox_Ausfuehrlich.TabIndex = 13;
            this.ChkBox_Ausfuehrlich.Text = "Ausführliche Eingabe: Daten aus SchiLD";
            this.ChkBox_Ausfuehrlich.Visible = false;
            this.ChkBox_Ausfuehrlich.CheckedChanged += new System.EventHandler(this.ChkBox_Ausfuehrlich_CheckedChanged);
            // 
            // pnlWarning
            // 
            this.pnlWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlWarning.BackColor = System.Drawing.Color.White;
            this.pnlWarning.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWarning.Controls.Add(this.Lbl_Info_1);
            this.pnlWarning.Controls.Add(this.But_SB_Schliessen);
            this.pnlWarning.Controls.Add(this.ChkBox_SB_HinweisAnzeigen);
            this.pnlWarning.Location = new System.Drawing.Point(-480, 8);
            this.pnlWarning.Name = "pnlWarning";
            this.pnlWarning.Size = new System.Drawing.Size(504, 476);
            this.pnlWarning.TabIndex = 59;
            // 
            // Lbl_Info_1
            // 
            this.Lbl_Info_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_Info_1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Info_1.Location = new System.Drawing.Point(15, 12);
            this.Lbl_Info_1.Name = "Lbl_Info_1";
            this.Lbl_Info_1.Size = new System.Drawing.Size(477, 143);
            this.Lbl_Info_1.TabIndex = 17;
            this.Lbl_Info_1.Text = resources.GetString("Lbl_Info_1.Text");
            // 
            // But_SB_Schliessen
            // 
            this.But_SB_Schliessen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.But_SB_Schliessen.BackColor = System.Drawing.SystemColors.Control;
            this.But_SB_Schliessen.Location = new System.Drawing.Point(357, 437);
            this.But_SB_Schliessen.Name = "But_SB_Schliessen";
            this.But_SB_Schliessen.Size = new System.Drawing.Size(119, 23);
            this.But_SB_Schliessen.TabIndex = 16;
            this.But_SB_Schliessen.Text = "Hinweis schließen";
            this.But_SB_Schliessen.UseVisualStyleBackColor = false;
            this.But_SB_Schliessen.Click += new System.EventHandler(this.But_SB_Schliessen_Click);
            // 
            // ChkBox_SB_HinweisAnzeigen
            // 
            this.ChkBox_SB_HinweisAnzeigen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ChkBox_SB_HinweisAnzeigen.BackColor = System.Drawing.Color.Transparent;
            this.ChkBox_SB_HinweisAnzeigen.Checked = true;
            this.ChkBox_SB_HinweisAnzeigen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkBox_SB_HinweisAnzeigen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChkBox_SB_HinweisAnzeigen.Location = new System.Drawing.Point(11, 428);
            this.ChkBox_SB_HinweisAnzeigen.Name = "ChkBox_SB_HinweisAnzeigen";
            this.ChkBox_SB_HinweisAnzeigen.Size = new System.Drawing.Size(205, 41);
            this.ChkBox_SB_HinweisAnzeigen.TabIndex = 15;
            this.ChkBox_SB_HinweisAnzeigen.Text = "Diesen Hinweis beim nächsten Mal wieder anzeigen.";
            this.ChkBox_SB_HinweisAnzeigen.UseVisualStyleBackColor = false;
            // 
            // cntrl_KlasseNRW1
            // 
            this.cntrl_KlasseNRW1.Location = new System.Drawing.Point(528, 64);
            this.cntrl_KlasseNRW1.Name = "cntrl_KlasseNRW1";
            this.cntrl_KlasseNRW1.Size = new System.Drawing.Size(336, 56);
            this.cntrl_KlasseNRW1.TabIndex = 14;
            this.cntrl_KlasseNRW1.Visible = false;
            // 
            // Form_KLassen2
            // 
            this.AcceptButton = this.But_Neu;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.But_Schliessen;
            this.ClientSize = new System.Drawing.Size(880, 493);
            this.Controls.Add(this.pnlWarning);
            this.Controls.Add(this.ChkBox_Ausfuehrlich);
            this.Controls.Add(this.But_Video);
            this.Controls.Add(this.Lbl_Vorgaenger);
            this.Controls.Add(this.CmbBox_Lehrer2);
            this.Controls.Add(this.CmbBox_Lehrer1);
            this.Controls.Add(this.But_Uebernehmen);
            this.Controls.Add(this.CmbBox_Vorgaenger);
            this.Controls.Add(this.CmbBox_Stundentafel);
            this.Controls.Add(this.Txt_Beschreibung);
            this.Controls.Add(this.Lbl_Beschreibung);
            this.Controls.Add(this.CmbBox_Jahrgangsstufe);
            this.Controls.Add(this.Lbl_Jahrgangsstufe);
            this.Controls.Add(this.Txt_Name);
            this.Controls.Add(this.Lbl_Name);
            this.Controls.Add(this.But_Neu);
            this.Controls.Add(this.But_Hilfe);
            this.Controls.Add(this.But_Schliessen);
            this.Controls.Add(this.But_Loeschen);
            this.Controls.Add(this.But_Runter);
            this.Controls.Add(this.But_Hoch);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.GridV1);
            this.Controls.Add(this.Lbl_ItemBearbeiten);
            this.Controls.Add(this.Lbl_Titel);
            this.Controls.Add(this.Lbl_Lehrer2);
            this.Controls.Add(this.Lbl_Lehrer1);
            this.Controls.Add(this.Lbl_Stundentafel);
            this.Controls.Add(this.PF_Jahrgangsstufe);
            this.Controls.Add(this.PF_Stundentafel);
            this.Controls.Add(this.PF_Name);
            this.Controls.Add(this.cntrl_KlasseNRW1);
            this.Controls.Add(this.PBox_Bild);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(896, 1000);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(896, 520);
            this.Name = "Form_KLassen2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Klassenliste bearbeiten";
            this.Activated += new System.EventHandler(this.Form_KLassen2_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_KLassen2_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBox_Bild)).EndInit();
            this.pnlWarning.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion




        /// <summary>
		/// Merkt sich, ob die Hinweis-Seite vor der Form-Aktivierung angezeigt wird.
		/// </summary>
        private void Form_KLassen2_Activated(object sender, System.EventArgs e)
        {
            // Applies the focus requested by DXC_Klassenliste on an activation. The flag is
            // cleared so that later activations leave focus where the user put it.
            if (bSetFocusToName)
            {
                bSetFocusToName = false;
                Txt_Name.Focus();
            }

            // Hinweis und ausführliche Eingabe werden nur bei der ersten Aktivierung eingestellt.
            if (bHinweisGeprueft)
            {
                // Later activations stop here, for example when the form regains focus after a
                // message box. This keeps the notice and the detail mode from being reset.
                return;
            }
            bHinweisGeprueft = true;

            // Hinweise ...
            if (FennoTec.UZV_Environment.GetNachrichtenAnzeige("ClassEnterMsg") != FennoTec.UZV_Environment.Anzeige.Nein)
            {
                // While the notice is shown, the detail checkbox is locked and detail mode is off;
                // But_SB_Schliessen_Click unlocks it.
                pnlWarning.Visible = true;
                ChkBox_Ausfuehrlich.Enabled = false;
                bAusfuehrlich = false;
            }
            else
            {
                // Detail mode starts on only when its saved setting is not Nein and the checkbox
                // is visible. The checkbox is only visible after the Nordrhein-Westfalen branch of
                // DXC_Bundesland.
                if (FennoTec.UZV_Environment.GetNachrichtenAnzeige("ClassDialogComplete") != FennoTec.UZV_Environment.Anzeige.Nein &&
                    ChkBox_Ausfuehrlich.Visible == true)
                {
                    pnlWarning.Visible = false;
                    bAusfuehrlich = true;
                }
                else
                {
                    pnlWarning.Visible = false;
                    bAusfuehrlich = false;
                }
            }

            // Setting Checked raises CheckedChanged only when the value actually changes, so
            // UpdateKlasseControl is called explicitly to get the panel right in either case.
            ChkBox_Ausfuehrlich.Checked = bAusfuehrlich;
            UpdateKlasseControl();
        }

        /// <summary>
        /// Entfernt ungültige Einträge bevor das Fenster geschlossen wird.
        /// </summary>
        private void Form_KLassen2_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Walks backwards so that RemoveAt never shifts an index still to be visited. For
            // example, with nameless classes at 1 and 3, removing 3 first leaves the class at 1
            // where it was.
            for (int i = pItemListe.Count - 1; i >= 0; i--)
            {
                DorleTix.Klasse item = pItemListe.GetKlasse(i);
                string str = item.Name.Trim();
                if (str == "")
                {
                    // A nameless class that carries any other data is not dropped silently; the
                    // user decides in the dialog.
                    if (item.Beschreibung.Trim() != "" ||
                        item.Jahrgangsstufe != 0 ||
                        item.Stundentafel != 0 ||
                        item.Lehrer != null ||
                        item.KoLehrer != null ||
                        item.Vorgaenger != null)
                    {
                        Form_KlassenLeaveMsg msg = new Form_KlassenLeaveMsg();
                        msg.ShowDialog();

                        // OK discards the class. Any other result cancels the closing, but the
                        // loop still visits the remaining classes and may remove other entries.
                        if (msg.DialogResult == DialogResult.OK)
                        {
                            pItemListe.RemoveAt(i);
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        // A nameless class with nothing else set is removed without asking.
                        pItemListe.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Schließt die Hinweis-Seite und merkt sich, ob sie wieder angezeigt werden soll.
        /// </summary>
        private void But_SB_Schliessen_Click(object sender, System.EventArgs e)
        {
            // Stores whether the notice should appear next time, then reveals the form behind it.
            FennoTec.UZV_Environment.SetNachrichtenAnzeige("ClassEnterMsg", ChkBox_SB_HinweisAnzeigen.Checked);
            pnlWarning.Visible = false;
            ChkBox_Ausfuehrlich.Enabled = true;

            // Applies the same rule as on the first activation to pick the starting detail mode
            // once the notice is gone.
            if (FennoTec.UZV_Environment.GetNachrichtenAnzeige("ClassDialogComplete") != FennoTec.UZV_Environment.Anzeige.Nein &&
                ChkBox_Ausfuehrlich.Visible == true)
            {
                bAusfuehrlich = true;
            }
            else
            {
                bAusfuehrlich = false;
            }

            // If the value differs, this raises CheckedChanged, which stores the setting and
            // refreshes the extra control.
            ChkBox_Ausfuehrlich.Checked = bAusfuehrlich;
        }

        /// <summary>
        /// Schaltet die ausführliche Eingabe ein oder aus und merkt sich die Einstellung.
        /// </summary>
        private void ChkBox_Ausfuehrlich_CheckedChanged(object sender, System.EventArgs e)
        {
            // The choice is stored so the next opening of the form starts in the same mode.
            bAusfuehrlich = ChkBox_Ausfuehrlich.Checked;
            FennoTec.UZV_Environment.SetNachrichtenAnzeige("ClassDialogComplete", bAusfuehrlich);
            UpdateKlasseControl();
        }


        /// <summary>
		/// Wird aufgerufen, wenn der Klick auf den "Neu-Button" 
		/// ausgelöst wird; fügt unter der markierten Klasse eine neue, leere Klasse ein.
		/// </summary>
		private void But_Neu_Click(object sender, System.EventArgs e)
		{
			int i;
			
            // Einfügeposition bestimmen
            int row;
            // The new class goes just below the selection, so with row 2 selected it lands at
            // index 3. With no selection (-1) the sum is 0, and the class is appended at Count
            // instead.
            row = GridV1.SelectedRow + 1;
            if (row <= 0)
            {
                row = pItemListe.Count;
            }

            // mal schauen, ob wir nicht zufällig eine leere Klasse noch haben
            for (i = 0; i < pItemListe.Count; i++)
            {
                // An existing nameless class is reused instead of adding another one, and the user
                // is sent straight to its name field.
                string str = pItemListe.GetKlasse(i).Name.Trim();
                if (str == "")
                {
                    GridV1.SelectedRow = i;
                    aktualisiereTabelle();
                    GridV1.Refresh();
                    UpdateContols();
                    Txt_Name.Focus();
                    return; // fertig
                }
            }

            // wir müssen prüfen, ob wir der Demo genüge tun
            if (FennoTec.UZV_Environment.Demo)
            {
                // The loop above returns whenever a nameless class exists, so this count includes
                // only named classes.
                if (pItemListe.Count >= FennoTec.UZV_Environment.MaxKlassen)
                {
                    MessageBox.Show("Dies ist eine Demo-Version. Die Anzahl der Klassen\n" + "ist auf " + FennoTec.UZV_Environment.MaxKlassen + " Stück begrenzt.", "Demo-Version", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // so, dann mal los ...
            DorleTix.Klasse neu = new DorleTix.Klasse("");
            // ungültige Werte präsettieren:
            neu.Jahrgangsstufe = 0;
            // Inserting shifts every following class down by one. The grid is rebuilt next so that
            // its row count matches the list before SelectedRow is set.
            pItemListe.Insert(row, neu, false);
            bChanged = true;
            
            // Tabelle aktualisieren, sonst ist der Index evtl. ungültig
            aktualisiereTabelle();
            
            // Markierung setzen
            GridV1.SelectedRow = row;
            aktualisiereTabelle();
            
            // die Tabelle neu zeichnen
            GridV1.Refresh();
            // UpdateContols reads the grid height for the move buttons, so it has to run after the
            // rebuild.
            UpdateContols();
            Txt_Name.Focus();
		}

		/// <summary>
		/// Wird aufgerufen, wenn der Klick auf den "Hoch-Button" 
		/// ausgelöst wird; verschiebt das markierte Item-Eintrag um eine Position nach oben.
		/// </summary>
        private void But_Hoch_Click(object sender, System.EventArgs e)
        {
            // bewegeItem ignores moves past either end. UpdateContols then disables the direction
            // that is no longer possible.
            bewegeItem(-1);
            UpdateContols();
        }

        /// <summary>
        /// Wird aufgerufen, wenn der Klick auf den "Runter-Button" 
        /// ausgelöst wird; verschiebt das markierte Klasse um eine Position nach unten.
        /// </summary>
        private void But_Runter_Click(object sender, System.EventArgs e)
        {
            bewegeItem(1);
            UpdateContols();
        }

        /// <summary>
		/// Wird aufgerufen, wenn der Klick auf den "Löschen-Button" 
		/// ausgelöst wird; löscht das markierte Klasse
		/// </summary>
		private void But_Loeschen_Click(object sender, System.EventArgs e)
		{
            // Only the list is changed here; the grid is rebuilt from pItemListe further down.
            pItemListe.RemoveAt(GridV1.SelectedRow); // Aufpassen. RemoveAt im Grid ist nicht derselbe (bei RefArrayList)
            bChanged = true;
			
			// eine Zeile zurück positionieren
			int row = GridV1.SelectedRow;
            // GridSize still holds the old height at this point, because the rebuild comes later.
            // Deleting row 0 of three gives -1, height-1 is 2, so row 0 is selected. Deleting the
            // only class leaves -1 and no selection.
            row = row - 1;
            if (row == -1)
            {
                if (GridV1.GridSize.Height-1 > 0)
                {
                    row = 0;
                }
            }

            // in der Tabelle markieren: Wichtig, geht nur hier!!! sonst Inkonsistenez
            GridV1.SelectedRow = row;

            // Tabelle aktualisieren
            aktualisiereTabelle();

            // die Tabelle neu zeichnen
            GridV1.Refresh();
            UpdateContols();
        }

        /// <summary> 
		/// Der Klick auf den But_Video Button 
		/// </summary>
		private void But_Video_Click(object sender, System.EventArgs e)
		{
			// Passes the tutorial key for this dialog to the environment helper.
			FennoTec.UZV_Environment.StartTutorial("klassenliste");
		}

        /// <summary>
        /// Der Klick auf den Hilfebutton ...
        /// </summary>
        private void But_Hilfe_Click(object sender, System.EventArgs e)
        {
            // Opens the help file from the environment's help path at the topic for this dialog.
            Help.ShowHelp(this, FennoTec.UZV_Environment.GetHelpPath() + FennoTec.UZV_Environment.GetHelpFile(), "05-programm-hilfe/Dialoge/Klassen.htm");
	    }


        /// <summary>
        /// Wird aufgerufen, wenn ein neues Feld markiert wird; aktuallisiert die EditControls.
        /// </summary>
        private void GridV1_SelectedRowChanged(object sender, System.EventArgs e)
        {
            // Only a row that exists in pItemListe is loaded. Anything else clears the edit
            // controls and sets pSelItem to null.
            int row = GridV1.SelectedRow;

            if (row >= 0 && row < pItemListe.Count)
            {
                enableInfo(row);
            }
            else
            {
                disableInfo();
            }
            UpdateContols();
            // UpdateKlasseControl passes the new pSelItem, which may be null, to the extra
            // control.
            UpdateKlasseControl();
        }

        private void Txt_Name_Enter(object sender, System.EventArgs e)
        {
            // Grid row selection is switched off while the name box has focus and switched back on
            // in Txt_Name_Validated.
            GridV1.SelectRowEnabled = false;
        }
        

        private void Txt_Name_TextChanged(object sender, System.EventArgs e)
        {
            // Benutzereingabe korrigieren
            if (Txt_Name.Text.Length > 7)
            {
                Txt_Name.Text = Txt_Name.Text.Remove(5, 1);
                Txt_Name.Select(5, 1);
            }
            
            // The Focused check separates typing from assignments made by enableInfo or
            // disableInfo, which would otherwise count as edits and overwrite column 0.
            if (Txt_Name.Focused)
            {
                if (GridV1.SelectedRow > -1)
                {
                    GridV1.setValue(0, GridV1.SelectedRow, Txt_Name.Text);
                }
                bChanged = true;
                GridV1.Refresh();
            }
        }


        private void Txt_Name_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The duplicate check runs twice: first with true, then with false. The second warning
            // describes that search as ignoring letter case. Txt_Name_Validated writes the trimmed
            // name back to the class.
            int selrow = GridV1.SelectedRow;

            // den eigenen Namen zurücksetzen, damit die gewählte Klasse sich bei der Suche nicht selbst findet
            pSelItem.Name = "";

            // An empty name never counts as a duplicate; nameless classes are handled when the
            // form closes.
            if (pItemListe.GetKlasse(Txt_Name.Text.Trim(), true) != null && Txt_Name.Text.Trim() != "")
            {
                MessageBox.Show("Eine Klasse mit diesem Namen existiert bereits.\n" +
                    "Bitte geben Sie eine andere Bezeichnung ein.", "Doppelte Bezeichnung vergeben",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Cancelling keeps focus in the box, and Validated does not run. The grid
                // selection is set back to the row being edited.
                e.Cancel = true;
                GridV1.SelectedRow = selrow;
                return;
            }

            if (pItemListe.GetKlasse(Txt_Name.Text.Trim(), false) != null && Txt_Name.Text.Trim() != "")
            {
                MessageBox.Show("Eine Klasse mit diesem Namen existiert bereits (EasyTime Unterrichtsverteilung\n" +
                    "unterscheidet bei Klassen nicht zwischen Groß- und Kleinschreung).\n" +
                    "Bitte geben Sie eine andere Bezeichnung ein.", "Doppelte Bezeichnung vergeben",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                GridV1.SelectedRow = selrow;
            }
        }

	    private void Txt_Name_Validated(object sender, System.EventArgs e)
	    {
            // This only runs after Validating has passed, so the trimmed name is unique or empty.
            pSelItem.Name = Txt_Name.Text.Trim();

            GridV1.SelectRowEnabled = true;
            // Column 0 receives the untrimmed text, while the class keeps the trimmed name.
            GridV1.setValue(0, GridV1.SelectedRow, Txt_Name.Text);
            GridV1.Refresh();
        }


        private void CmbBox_Vorgaenger_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // das ist doch das gleiche wie But_Uebernahme auswählbar
            if (CmbBox_Vorgaenger.SelectedIndex > 0)
            {
                // Index 0 is the "Keine" entry added by DXC_Vorjahr, so only a real predecessor
                // enables copying.
                But_Uebernehmen.Enabled = true;
            }
            else
            {
                But_Uebernehmen.Enabled = false;
            }
            bChanged = true;
        }

        private void CmbBox_Vorgaenger_Validated(object sender, System.EventArgs e)
        {
            if (CmbBox_Vorgaenger.SelectedIndex > 0)
            {
                // Item i+1 of the combo box is class i of the previous year because "Keine" sits
                // at index 0. For example, SelectedIndex 3 picks previous-year class 2, and an
                // index of -1 or 0 clears the predecessor.
                pSelItem.Vorgaenger = pVorjahr.Klassenliste.GetKlasse(CmbBox_Vorgaenger.SelectedIndex - 1);
                But_Uebernehmen.Enabled = true;
            }
            else
            {
                pSelItem.Vorgaenger = null;
                But_Uebernehmen.Enabled = false;
            }
        }

        private void But_Uebernehmen_Click(object sender, System.EventArgs e)
        {
            int jahrgangsstufe;
            string str;

            // die Stundentafel ist die ausschlaggebende Größe
            DorleTix.Stundentafel tafel = null;

            // When the box is disabled (only "keine" present), or the predecessor's ID matches no
            // Stundentafel here, the class gets 0, the same value "keine" maps to. Clicking this
            // button moves focus off CmbBox_Vorgaenger, whose Validated handler stores the
            // predecessor before this handler runs.
            if (CmbBox_Stundentafel.Enabled == true)
            {
                tafel = pStundentafeln.GetTafel(pSelItem.Vorgaenger.Stundentafel, SelneLin.SearchType.ID);

                if (tafel != null)
                {
                    pSelItem.Stundentafel = tafel.ID;
                }
                else
                {
                    pSelItem.Stundentafel = 0;
                }
            }
            else
            {
                pSelItem.Stundentafel = 0;
            }
            // Refills the grade choices for the new Stundentafel before the grade is computed.
            // enableInfo at the end refills them again so that the computed grade is selected.
            aktualisiereJGS();

            if (tafel != null)
            {
                if (CmbBox_Jahrgangsstufe.Enabled == true)
                {
                    // The grade is the predecessor's grade + 1, reset to 0 when the result is 1 or
                    // falls outside the Stundentafel's range. With range 5–10: predecessor 5 gives
                    // 6, predecessor 10 gives 11 and so 0, predecessor 0 gives 1 and so 0.
                    jahrgangsstufe = pSelItem.Vorgaenger.Jahrgangsstufe;
                    jahrgangsstufe = jahrgangsstufe + 1;
                    if (jahrgangsstufe == 1 || jahrgangsstufe < tafel.JahrgangsstufeVon || jahrgangsstufe > tafel.JahrgangsstufeBis)
                    {
                        jahrgangsstufe = 0;
                    }
                }
                else
                {
                    jahrgangsstufe = 0;
                }
                pSelItem.Jahrgangsstufe = jahrgangsstufe;
                // Stundenliste joins the Stundentafel name and grade string with "::", the same
                // format CmbBox_Jahrgangsstufe_Validated uses.
                pSelItem.Stundenliste = tafel.Name + "::" + pSelItem.Jahrgangsstufe_Str;

                str = tafel.Name;
            }
            else
            {
                pSelItem.Jahrgangsstufe = 0;
                // "---" is the grid's marker for no Stundentafel, the same text
                // aktualisiereTabelle writes.
                str = "---";
            }

            if (Txt_Beschreibung.Enabled == true)
            {
                pSelItem.Beschreibung = pSelItem.Vorgaenger.Beschreibung;
            }

            // setzeLehrer looks up the predecessor's teacher by Kuerzel in this form's list and
            // moves the reference count. If the combo box is disabled, it leaves the current
            // teacher unchanged.
            pSelItem.Lehrer = setzeLehrer(pSelItem.Lehrer, CmbBox_Lehrer1, pSelItem.Vorgaenger.Lehrer);
            pSelItem.KoLehrer = setzeLehrer(pSelItem.KoLehrer, CmbBox_Lehrer2, pSelItem.Vorgaenger.KoLehrer);

            bChanged = true;
            GridV1.setValue(1, GridV1.SelectedRow, pSelItem.Jahrgangsstufe_Str);
            GridV1.setValue(2, GridV1.SelectedRow, str);
            GridV1.Refresh();
            
            // Reloads every edit control from the updated class so the panel shows the copied
            // values.
            enableInfo(GridV1.SelectedRow);
        }

        private void Txt_Beschreibung_TextChanged(object sender, System.EventArgs e)
        {
            if (Txt_Beschreibung.Focused)
            {
                bChanged = true;
            }
        }

        private void Txt_Beschreibung_Validated(object sender, System.EventArgs e)
        {
            // The description reaches the class only on validation; TextChanged merely flags the
            // change.
            pSelItem.Beschreibung = Txt_Beschreibung.Text;
        }

        private void CmbBox_Jahrgangsstufe_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (pSelItem != null)
            {
                // SelectedIndexChanged also fires when aktualisiereJGS fills and preselects items.
                // Only a change made while the box has focus updates column 1 and counts as an
                // edit.
                if (CmbBox_Jahrgangsstufe.Focused)
                {
                    bChanged = true;
                    GridV1.setValue(1, GridV1.SelectedRow, CmbBox_Jahrgangsstufe.SelectedItem.ToString());
                    GridV1.Refresh();
                }
            }
        }

        private void CmbBox_Jahrgangsstufe_Validated(object sender, System.EventArgs e)
        {
            // Converts the selected string, so "7" gives 7. With no selection SelectedItem is
            // null, and Convert.ToInt32 returns 0.
            pSelItem.Jahrgangsstufe = Convert.ToInt32(CmbBox_Jahrgangsstufe.SelectedItem);
            // SelectedItem here is the Stundentafel name, or "keine" when none is chosen.
            pSelItem.Stundenliste = CmbBox_Stundentafel.SelectedItem + "::" + pSelItem.Jahrgangsstufe_Str;

            GridV1.setValue(1, GridV1.SelectedRow, pSelItem.Jahrgangsstufe_Str);
            GridV1.Refresh();
        }

        private void CmbBox_Stundentafel_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (pSelItem != null)
            {
                if (CmbBox_Stundentafel.Focused)
                {

                    // alten Bezug entfernen
                    if (pSelItem.Stundentafel != 0)
                    {
                        // The old Stundentafel loses one reference before the new one gains one,
                        // so the count follows the class.
                        pStundentafeln.GetTafel(pSelItem.Stundentafel, SelneLin.SearchType.ID).AktualisiereReferenz(-1);
                    }

                    // neuen Bezug herstellen
                    if (CmbBox_Stundentafel.Text == "keine")
                    {
                        // "keine" is item 0 from DXC_Stundentafelliste and maps to ID 0; no
                        // reference is added for it.
                        pSelItem.Stundentafel = 0;
                    }
                    else
                    {
                        // The lookup by name (second argument true) yields the ID, and a second
                        // lookup by that ID adds the reference.
                        pSelItem.Stundentafel = pStundentafeln.GetTafel(CmbBox_Stundentafel.Text, true).ID;
                        pStundentafeln.GetTafel(pSelItem.Stundentafel, SelneLin.SearchType.ID).AktualisiereReferenz(1);
                    }
                    bChanged = true;

                    // Jgs. aktualisieren
                    pSelItem.AktualisiereJahrgangsstufe(pStundentafeln);
                    // The class first updates its grade against the Stundentafel list, then
                    // aktualisiereJGS rebuilds the choices and selects the matching grade.
                    aktualisiereJGS();

                    // Daten anzeigen
                    if (pSelItem.Stundentafel != 0)
                    {
                        GridV1.setValue(2, GridV1.SelectedRow, CmbBox_Stundentafel.Text);
                    }
                    else
                    {
                        GridV1.setValue(2, GridV1.SelectedRow, "---");
                    }
                    GridV1.setValue(1, GridV1.SelectedRow, pSelItem.Jahrgangsstufe_Str);
                    GridV1.Refresh();
                }
            }
        }

        /// <summary>
        /// Repeats the reference swap from SelectedIndexChanged. When the selection is unchanged,
        /// the decrement and the increment hit the same Stundentafel and cancel out, leaving the
        /// counts SelectedIndexChanged set.
        /// </summary>
        private void CmbBox_Stundentafel_Validated(object sender, System.EventArgs e)
        {
            if (pSelItem != null)
            {
                // alten Bezug entfernen
                if (pSelItem.Stundentafel != 0)
                {
                    pStundentafeln.GetTafel(pSelItem.Stundentafel, SelneLin.SearchType.ID).AktualisiereReferenz(-1);
                }

                // neuen Bezug herstellen
                if (CmbBox_Stundentafel.Text == "keine")
                {
                    pSelItem.Stundentafel = 0;
                }
                else
                {
                    pSelItem.Stundentafel = pStundentafeln.GetTafel(CmbBox_Stundentafel.Text, true).ID;
                    pStundentafeln.GetTafel(pSelItem.Stundentafel, SelneLin.SearchType.ID).AktualisiereReferenz(1);
                }

                // Jgs. aktualisieren
                pSelItem.AktualisiereJahrgangsstufe(pStundentafeln);
                aktualisiereJGS();

                // Daten anzeigen
                if (pSelItem.Stundentafel != 0)
                {
                    GridV1.setValue(2, GridV1.SelectedRow, CmbBox_Stundentafel.Text);
                }
                else
                {
                    GridV1.setValue(2, GridV1.SelectedRow, "---");
                }
                GridV1.setValue(1, GridV1.SelectedRow, pSelItem.Jahrgangsstufe_Str);
                GridV1.Refresh();
            }
        }

        private void CmbBox_Lehrer1_Enter(object sender, System.EventArgs e)
        {
            // Like the name box, both teacher boxes block grid row selection while focused; their
            // Validated handlers turn it back on.
            GridV1.SelectRowEnabled = false;
        }

        private void CmbBox_Lehrer1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (pSelItem != null)
            {
                // Only a change made while the box has focus counts as an edit. Changes from
                // enableInfo or disableInfo are ignored.
                if (CmbBox_Lehrer1.Focused)
                {
                    bChanged = true;
                }
            }
        }

        private void CmbBox_Lehrer1_Validated(object sender, System.EventArgs e)
        {
            if (pSelItem != null)
            {
                // The chosen or typed Kuerzel is turned into a teacher from pLehrer. If the lookup
                // yields null, the class is left without a class teacher.
                pSelItem.Lehrer = setzeLehrer(pSelItem.Lehrer, CmbBox_Lehrer1, CmbBox_Lehrer1.Text);
            }
            GridV1.SelectRowEnabled = true;
        }

        private void CmbBox_Lehrer2_Enter(object sender, System.EventArgs e)
        {
            GridV1.SelectRowEnabled = false;
        }

        private void CmbBox_Lehrer2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (pSelItem != null)
            {
                if (CmbBox_Lehrer2.Focused)
                {
                    bChanged = true;
                }
            }
        }

        private void CmbBox_Lehrer2_Validated(object sender, System.EventArgs e)
        {
            if (pSelItem != null)
            {
                // Same path as the class teacher, stored in KoLehrer instead.
                pSelItem.KoLehrer = setzeLehrer(pSelItem.KoLehrer, CmbBox_Lehrer2, CmbBox_Lehrer2.Text);
            }
            GridV1.SelectRowEnabled = true;
        }


        // ### Item-Control-Events (nur Nordrhein-Westfalen) ###
        private void KlasseDatenControl_ItemChanged(object sender, System.EventArgs e)
        {
            // Change notifications from the extra control only set bChanged; the form itself
            // stores nothing from it.
            bChanged = true;
        }

        private void bewegeItem(int aenderung)
        {
            // Um aenderung Positionen verschieben
            int oldrow = GridV1.SelectedRow;
            // For example, oldrow 2 with aenderung -1 gives newrow 1. Targets below 0 or at or
            // beyond the grid height are ignored, and so is a move by 0.
            int newrow = oldrow + aenderung;

            if (newrow < 0 || newrow >= GridV1.GridSize.Height)
            {
                return;
            }

            if (oldrow == newrow)
            {
                return;
            }

            // Objekt holen und umsetzen
            DorleTix.Klasse item = pItemListe.GetKlasse(oldrow);
            // Removing first and then inserting at newrow moves the item by exactly one step. For
            // example, moving c from 2 to 3 in [a,b,c,d,e]: removal gives [a,b,d,e], and inserting
            // at 3 gives [a,b,d,c,e].
            pItemListe.RemoveAt(oldrow);
            pItemListe.Insert(newrow, item);
            bChanged = true;

            // Tabelle aktualisieren
            aktualisiereTabelle();

            // in der Tabelle markieren
            GridV1.SelectedRow = newrow;

            // die Tabelle neu zeichnen
            GridV1.Refresh();
        }

        private DorleTix.Lehrer setzeLehrer(DorleTix.Lehrer lehrer, System.Windows.Forms.ComboBox box, DorleTix.Lehrer vorlehrer)
        {
            // A disabled box means the teacher list held only "keiner", or no class is selected.
            // In that case the current teacher is returned untouched and no change is flagged.
            if (box.Enabled == true)
            {
                if (lehrer != null)
                {
                    lehrer.AktualisiereReferenz(-1);
                }
                if (vorlehrer != null)
                {
                    // The teacher is fetched again by Kuerzel from this form's list instead of
                    // using vorlehrer directly. This way a teacher from the previous year maps
                    // onto the matching entry here, and a null result leaves the class without
                    // one.
                    lehrer = pLehrer.GetLehrer(vorlehrer.Kuerzel, false);
                }
                else
                {
                    lehrer = null;
                }
                if (lehrer != null)
                {
                    lehrer.AktualisiereReferenz(1);
                }

                bChanged = true;
            }
            return lehrer;
        }

        private DorleTix.Lehrer setzeLehrer(DorleTix.Lehrer lehrer, System.Windows.Forms.ComboBox box, string vorlehrer_s)
        {
            // Used by the Validated handlers: it turns the combo text into a teacher object and
            // reuses the object overload, so reference counting stays in one place.
            DorleTix.Lehrer vorlehrer = pLehrer.GetLehrer(vorlehrer_s, false);
            lehrer = setzeLehrer(lehrer, box, vorlehrer);
            return lehrer;
        }

        /// <summary>
		/// Setzt alle Werte im GridView (aktualisiert also die Tabelle).
		/// </summary>
        private void aktualisiereTabelle()
        {
            int i;
            // Rebuilds all rows from pItemListe so that row i mirrors class i. It has to run after
            // any insert, remove or move before SelectedRow is relied on.
            int maxitem = pItemListe.Count;

            // GridView vorbereiten
            GridV1.GridSize = new Size(3, maxitem);

            for (i = 0; i < maxitem; i++)
            {
                DorleTix.Klasse item = pItemListe.GetKlasse(i);
                DorleTix.Stundentafel tafel;
            
                GridV1.setValue(0, i, item.Name);
                GridV1.setValue(1, i, item.Jahrgangsstufe_Str);
                // The Stundentafel is looked up by ID, and a lookup that returns null shows "---".
                tafel = pStundentafeln.GetTafel(item.Stundentafel, SelneLin.SearchType.ID);
                if (tafel != null)
                {
                    GridV1.setValue(2, i, tafel.Name);
                }
                else
                {
                    GridV1.setValue(2, i, "---");
                }
            }
        }

        private void aktualisiereJGS()
        {
            // Builds the grade choices from the selected class's Stundentafel range. Without a
            // Stundentafel the combo is emptied and disabled.
            DorleTix.Stundentafel tafel = pStundentafeln.GetTafel(pSelItem.Stundentafel, SelneLin.SearchType.ID);

            CmbBox_Jahrgangsstufe.Items.Clear();
            if (tafel == null)
            {
                CmbBox_Jahrgangsstufe.Enabled = false;
                return;
            }

            CmbBox_Jahrgangsstufe.Enabled = true;
            // For example, range 5 to 10 adds "5" through "10", six items, and MaxDropDownItems
            // becomes 6 so the list opens without scrolling.
            for (int j = tafel.JahrgangsstufeVon; j <= tafel.JahrgangsstufeBis; j++)
            {
                CmbBox_Jahrgangsstufe.Items.Add(j.ToString());
            }

            CmbBox_Jahrgangsstufe.MaxDropDownItems = CmbBox_Jahrgangsstufe.Items.Count;
            // The first grade is preselected and replaced by the class's own grade if that string
            // is among the items. A grade outside the range, such as 0, leaves the first item
            // showing while the class keeps its value.
            CmbBox_Jahrgangsstufe.SelectedIndex = 0;

            for (int j = 0; j < CmbBox_Jahrgangsstufe.Items.Count; j++)
            {
                if (CmbBox_Jahrgangsstufe.Items[j].ToString() == pSelItem.Jahrgangsstufe_Str)
                {
                    CmbBox_Jahrgangsstufe.SelectedIndex = j;
                }
            }
        }

        /// <summary>
        /// Die Kontrollelemente aktualisieren.
        /// </summary>
        private void UpdateContols()
        {
            // With no selection, delete and both move buttons are disabled. The first row disables
            // up, and the last row (grid height - 1) disables down. With 3 rows and row 2
            // selected, up is enabled and down is not.
            if (GridV1.SelectedRow == -1)
            {
                But_Loeschen.Enabled = false;
                But_Hoch.Enabled = false;
                But_Runter.Enabled = false;
            }
            else
            {
                But_Loeschen.Enabled = true;

                if (GridV1.SelectedRow == 0)
                {
                    But_Hoch.Enabled = false;
                }
                else
                {
                    But_Hoch.Enabled = true;
                }

                if (GridV1.SelectedRow == GridV1.GridSize.Height - 1)
                {
                    But_Runter.Enabled = false;
                }
                else
                {
                    But_Runter.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Die KlasseDaten aktualisieren.
        /// </summary>
        private void UpdateKlasseControl()
        {
            // mKlasseDatenControl exists only after DXC_Bundesland set it. The picture takes its
            // place whenever detail mode is off.
            if (mKlasseDatenControl != null)
            {
                mKlasseDatenControl.Visible = bAusfuehrlich;
                mKlasseDatenControl.UpdateInfo(pSelItem);
            }
            PBox_Bild.Visible = !bAusfuehrlich;
        }

		private void enableInfo(int row)
		{
            // pSelItem is the class every Validated handler writes to, so it has to change
            // together with the grid selection.
            pSelItem = pItemListe.GetKlasse(row);

            // Name
            Txt_Name.Text = pSelItem.Name;
			Txt_Name.Enabled = true;

            // Vorgängerklasse
            CmbBox_Vorgaenger.SelectedIndex = 0;

            // With only "Keine" in the list there is no previous-year data, and the box is
            // disabled. Matching is by name, and with duplicate names the last match wins.
            if (CmbBox_Vorgaenger.Items.Count > 1)
			{
                if (pSelItem.Vorgaenger != null)
                {
                    for (int i = 1; i < CmbBox_Vorgaenger.Items.Count; i++)
                    {
                        if (CmbBox_Vorgaenger.Items[i].ToString() == pSelItem.Vorgaenger.Name)
                        {
                            CmbBox_Vorgaenger.SelectedIndex = i;
                        }
                    }
                }
                CmbBox_Vorgaenger.Enabled = true;
			}
			else
			{
                CmbBox_Vorgaenger.Enabled = false;
			}

            // Übernehmen-Button
			if (CmbBox_Vorgaenger.SelectedIndex == 0)
			{
                // Copying is offered only when a predecessor is shown.
                But_Uebernehmen.Enabled = false;
			}
			else
			{
                But_Uebernehmen.Enabled = true;
			}

            // Stundentafel
			if (CmbBox_Stundentafel.Items.Count > 1)
			{
                CmbBox_Stundentafel.SelectedIndex = 0;
                if (pSelItem.Stundentafel != 0)
                {
                    for (int i = 1; i < CmbBox_Stundentafel.Items.Count; i++)
                    {
                        // The class's Stundentafel is looked up by ID and compared by name with
                        // each item, skipping "keine" at index 0.
                        if (CmbBox_Stundentafel.Items[i].ToString() == pStundentafeln.GetTafel(pSelItem.Stundentafel, SelneLin.SearchType.ID).Name)
                        {
                            CmbBox_Stundentafel.SelectedIndex = i;
                        }
                    }
                }
                CmbBox_Stundentafel.Enabled = true;
			}
			else
			{
                CmbBox_Stundentafel.Enabled = false;
			}

            // Jahrgangsstufe
            aktualisiereJGS();

            // Beschreibung
            Txt_Beschreibung.Text = pSelItem.Beschreibung;
            Txt_Beschreibung.Enabled = true;

            // Lehrer1
            if (CmbBox_Lehrer1.Items.Count > 1)
            {
                // The teacher loops start at 0, so "keiner" at index 0 would only match a teacher
                // whose Kuerzel is "keiner".
                CmbBox_Lehrer1.SelectedIndex = 0;
                if (pSelItem.Lehrer != null)
                {
                    for (int i = 0; i < CmbBox_Lehrer1.Items.Count; i++)
                    {
                        if (CmbBox_Lehrer1.Items[i].ToString() == pSelItem.Lehrer.Kuerzel)
                        {
                            CmbBox_Lehrer1.SelectedIndex = i;
                        }
                    }
                }
                CmbBox_Lehrer1.Enabled = true;
            }
            else
            {
                CmbBox_Lehrer1.Enabled = false;
            }

            // Lehrer2
            if (CmbBox_Lehrer2.Items.Count > 1)
            {
                CmbBox_Lehrer2.SelectedIndex = 0;
                if (pSelItem.KoLehrer != null)
                {
                    for (int i = 0; i < CmbBox_Lehrer2.Items.Count; i++)
                    {
                        if (CmbBox_Lehrer2.Items[i].ToString() == pSelItem.KoLehrer.Kuerzel)
                        {
                            CmbBox_Lehrer2.SelectedIndex = i;
                        }
                    }
                }
                CmbBox_Lehrer2.Enabled = true;
            }
            else
            {
                CmbBox_Lehrer2.Enabled = false;
            }

		}

		private void disableInfo()
		{
            // Handlers that check pSelItem for null skip their writes. The edit controls are
            // disabled below, so they cannot take focus and their Validated handlers do not run.
            pSelItem = null;

            // Name
            Txt_Name.Text = "";
			Txt_Name.Enabled = false;

            // Vorgängerklasse
            CmbBox_Vorgaenger.Enabled = false;

            // Übernehmen-Button
            But_Uebernehmen.Enabled = false;

            // Stundentafel
            CmbBox_Stundentafel.SelectedIndex = -1;
			CmbBox_Stundentafel.Enabled = false;

            // Jahrgangsstufe
            CmbBox_Jahrgangsstufe.SelectedIndex = -1;
            CmbBox_Jahrgangsstufe.Enabled = false;

            // Beschreibung
            Txt_Beschreibung.Text = "";
            Txt_Beschreibung.Enabled = false;

            // Lehrer1
            CmbBox_Lehrer1.SelectedIndex = -1;
            CmbBox_Lehrer1.Enabled = false;

            // Lehrer2
            CmbBox_Lehrer2.SelectedIndex = -1;
            CmbBox_Lehrer2.Enabled = false;
		}

       
        /// <summary>
        /// Das Zusatz-Control wird zugewiesen/entfernt, wenn das Bundesland gesetzt wird.
        /// </summary>
        public string DXC_Bundesland
        {
            set
            {
                // Westfale Sonderbehandeln:
                switch (value)
                {
                    // Only this exact string enables detail mode. The checkbox becomes visible,
                    // the designer's cntrl_KlasseNRW1 becomes the extra control, and its
                    // ItemChanged event feeds bChanged.
                    case "Nordrhein-Westfalen":
                        {
                            this.ChkBox_Ausfuehrlich.Visible = true;

                            // Zusatz-Control zuweisen.
                            mKlasseDatenControl = this.cntrl_KlasseNRW1;
                            // Einen Ereignishandler für das Control.
                            mKlasseDatenControl.ItemChanged += new System.EventHandler(this.KlasseDatenControl_ItemChanged);
                            break;
                        }
                    default:
                        {
                            // Any other value leaves the extra control unused. The detail checkbox
                            // stays hidden, so detail mode stays off and the picture is shown.
                            mKlasseDatenControl = null;
                            break;
                        }
                }
            }
        }

        public DorleTix.Schuljahr DXC_Vorjahr
        {
            set
            {
                int i;
                pVorjahr = value;

                // "Keine" at index 0 shifts every previous-year class by one, which
                // CmbBox_Vorgaenger_Validated undoes by subtracting 1. Without a previous year the
                // box holds only "Keine", and enableInfo disables it.
                CmbBox_Vorgaenger.Items.Add("Keine");
                CmbBox_Vorgaenger.SelectedIndex = 0;

                if (pVorjahr != null)
                {
                    DorleTix.KlassenListe lst = pVorjahr.Klassenliste;
                    for (i = 0; i < lst.Count; i++)
                    {
                        CmbBox_Vorgaenger.Items.Add(lst.GetKlasse(i).Name);
                    }
                }
            }
        }

        public DorleTix.LehrerListe DXC_Lehrerliste
        {
            get
            {
                return pLehrer;
            }
            set
            {
                int lehrerItems;

                pLehrer = value;
                // Each teacher's Kuerzel is added to both boxes after "keiner", so item i+1 is
                // teacher i.
                lehrerItems = pLehrer.Count;

                // Lehrerlisten bevölkern
                CmbBox_Lehrer1.Items.Add("keiner");
                CmbBox_Lehrer2.Items.Add("keiner");
                for (int i = 0; i < lehrerItems; i++)
                {
                    CmbBox_Lehrer1.Items.Add(pLehrer.GetLehrer(i).Kuerzel);
                    CmbBox_Lehrer2.Items.Add(pLehrer.GetLehrer(i).Kuerzel);
                }
                // Preselects "keiner" when teachers exist. With none, both boxes hold only
                // "keiner", and enableInfo disables them.
                if (lehrerItems > 0)
                {
                    CmbBox_Lehrer1.SelectedIndex = 0;
                    CmbBox_Lehrer2.SelectedIndex = 0;
                }
            }
        }

        public DorleTix.StundentafelListe DXC_Stundentafelliste
        {
            get
            {
                return pStundentafeln;
            }
            set
            {
                int stundentafelItems;
                pStundentafeln = value;
                // "keine" stays at index 0, and the Stundentafel names follow in list order.
                // CmbBox_Stundentafel_Validated maps a chosen name back to its ID.
                stundentafelItems = pStundentafeln.Count;

                // Stundentafelliste bevölkern
                CmbBox_Stundentafel.Items.Add("keine");
                for (int i = 0; i < stundentafelItems; i++)
                {
                    CmbBox_Stundentafel.Items.Add(pStundentafeln.GetTafel(i).Name);
                }
                if (stundentafelItems > 0)
                {
                    CmbBox_Stundentafel.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
		/// Setzt das Klassenlisten-Objekt, das in der Form angezeigt wird.
		/// </summary>
		public DorleTix.KlassenListe DXC_Klassenliste
		{
			get
			{
				return pItemListe;
			}
			set
			{
				// aktualisiereTabelle reads pStundentafeln, so DXC_Stundentafelliste has to be set
				// before this setter.
				pItemListe = value;

                // wenn die Klassenliste komplett leer ist, dann legen wir einen Dummy-Eintrag an
                if (pItemListe.Count == 0)
                {
                    // An empty list gets one nameless placeholder so there is a row to edit.
                    // bSetFocusToName asks the next activation to focus the name box. If the
                    // placeholder is left nameless with nothing else set, Form_KLassen2_Closing
                    // removes it again.
                    DorleTix.Klasse neu = new DorleTix.Klasse("");
                    // ungültige Werte präsettieren:
                    neu.Jahrgangsstufe = 0;
                    pItemListe.Insert(pItemListe.Count, neu, false);
                    aktualisiereTabelle();
                    GridV1.SelectedRow = pItemListe.Count - 1;
                    GridV1.SelectedColumn = 0;
                    bSetFocusToName = true;
                }
                else
                {
                    aktualisiereTabelle();
                    // A non-empty list opens with its first class selected.
                    GridV1.SelectedRow = 0;
                    GridV1.SelectedColumn = 0;
                }
			}
		}
	    
		/// <summary>
		/// Gibt true, wenn Werte verändert wurden.
		/// </summary>
		public bool ValueChanged
		{
			get
			{
				// Becomes true with the first edit after the constructor cleared it, and nothing
				// resets it afterwards. Removing nameless classes on closing does not set it.
				return bChanged;
			}
		}
	}
}
