/*
 * Edits a list of Stundentafel records in a dialog: the left grid lists their names, the middle
 * fields edit the selected record's name, description and grade range, and the right grid shows
 * and edits the Stundenliste entries that belong to it. Changing the selection in GridV1 drives
 * enableInfo or disableInfo, which set pSelItem. Then pTabellenListe is rebuilt from the shared
 * pStundenlistenListe by matching Name, and GridV1_Tafel is redrawn from it. The caller must set
 * DXC_Bundesland, DXC_Stundenlistenliste and DXC_Faecherliste before DXC_Stundentafelliste,
 * because that setter uses all of them to build the grids. Edits are written into the caller's
 * objects, and ValueChanged reports whether anything was touched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelneLin;
using LorreTia;
using DorleTix;
using DraraVio;
using FennoTec;

namespace NorviRio
{
	public class Form_Stundentafeln3 : System.Windows.Forms.Form
	{
		/// <summary>
		/// The caller's list of tables, edited in place; GridV1 row i shows entry i.
		/// </summary>
		private DorleTix.StundentafelListe pItemListe;
		/// <summary>
		/// Shared list of Stundenliste entries for all tables; an entry belongs to the table whose
		/// Name equals its Name.
		/// </summary>
		private DorleTix.StundenlistenListe pStundenlistenListe;
		/// <summary>
		/// Entries of pStundenlistenListe for the selected table only; entry i fills column group i
		/// of GridV1_Tafel.
		/// </summary>
		private DorleTix.StundenlistenListe pTabellenListe;
		private DorleTix.FaecherListe pFaecher;
		/// <summary>
		/// Table at GridV1.SelectedRow, or null when no row is selected; assigned only in
		/// enableInfo and disableInfo.
		/// </summary>
		private DorleTix.Stundentafel pSelItem;
		/// <summary>
		/// Set by every kind of edit and never reset; read through ValueChanged.
		/// </summary>
		private bool bChanged;
		/// <summary>
		/// Set when the list setter creates a default table; consumed once by the Activated
		/// handler.
		/// </summary>
		private bool bSetFocusToName;
		/// <summary>
		/// Gates the hours warning in the grade combo handlers, which set it back to true after
		/// each pass.
		/// </summary>
		private bool bShowMessage;
		/// <summary>
		/// Columns per grade group in GridV1_Tafel: Stunden, Lkr. and a 2-pixel separator, plus Art
		/// when DXC_Bundesland raises it to 4. Column c &gt; 0 belongs to group (c-1)/pAnzFelder
		/// and field c % pAnzFelder; with 3, column 4 is group 1, field 1 (Stunden).
		/// </summary>
		private int pAnzFelder;
		private System.Windows.Forms.Label Lbl_Titel;
		private LorreTia.DSGridView1 GridV1;
		private System.Windows.Forms.Label Lbl_ItemBearbeiten;
		private System.Windows.Forms.Button But_Hilfe;
		private System.Windows.Forms.Button But_Schliessen;
		private System.Windows.Forms.Button But_Loeschen;
		private System.Windows.Forms.Button But_Runter;
		private System.Windows.Forms.Button But_Hoch;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button But_Neu;
		private System.Windows.Forms.Button But_Video;
		private System.Windows.Forms.Button But_Kopieren;
		private System.Windows.Forms.TextBox Txt_Name;
		private System.Windows.Forms.Label Lbl_Name;
		private System.Windows.Forms.TextBox Txt_Beschreibung;
		private System.Windows.Forms.Label Lbl_Beschreibung;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ComboBox CmbBox_JahrgangsstufeVon;
		private System.Windows.Forms.Label Lbl_JahrgangsstufeVon;
		private System.Windows.Forms.ComboBox CmbBox_JahrgangsstufeBis;
		private System.Windows.Forms.Label Lbl_JahrgangsstufeBis;
		private LorreTia.DSGridView1 GridV1_Tafel;
		private System.Windows.Forms.Label PF_Name;
		private System.Windows.Forms.Label PF_JahrgangsstufeVon;
		private System.Windows.Forms.Label PF_JahrgangsstufeBis;
		private System.Windows.Forms.PictureBox VH_Name;
		private System.Windows.Forms.Label Lbl_Tafel;
		private System.Windows.Forms.PictureBox VH_Titel;
		private System.Windows.Forms.PictureBox VH_Tafel;
		private System.Windows.Forms.PictureBox VH_Jahrgangsstufen;
		private System.Windows.Forms.PictureBox VH_Liste;
		private System.Windows.Forms.Label Lbl_Erklaerung_1;
		private System.Windows.Forms.Label Lbl_Erklaerung_2;

		public Form_Stundentafeln3()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// One name column and no rows until aktualisiereTabelle sizes the grid to the list.
			GridV1.GridSize		= new Size(1, 0);
			GridV1.setColumnWidth(0,240);
			GridV1.setHeader(0, "Name");
			// Combo index k stands for grade k+1 (items "1" to "13"), so stored grades are always
			// SelectedIndex + 1.
			CmbBox_JahrgangsstufeVon.SelectedIndex = 0;
			CmbBox_JahrgangsstufeBis.SelectedIndex = 0;

			// Created here because aktualisiereTabellenListe clears it before any table is
			// selected.
			pTabellenListe = new DorleTix.StundenlistenListe();

			toolTip1.SetToolTip(GridV1_Tafel,"Nachdem Sie links die Jahrgangsstufen eingestellt haben,\n" +
				"können Sie hier die Stundenzahlen und die Zahl der Lehrkräfte\n" +
				"der einzelnen Fächer eintagen.");

			bChanged			= false;
			bSetFocusToName		= false;
			bShowMessage		= true;
			pAnzFelder			= 3;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Stundentafeln3));
			this.Lbl_ItemBearbeiten = new System.Windows.Forms.Label();
			this.Lbl_Titel = new System.Windows.Forms.Label();
			this.GridV1 = new LorreTia.DSGridView1();
			this.But_Hilfe = new System.Windows.Forms.Button();
			this.But_Schliessen = new System.Windows.Forms.Button();
			this.But_Loeschen = new System.Windows.Forms.Button();
			this.But_Runter = new System.Windows.Forms.Button();
			this.But_Hoch = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.But_Neu = new System.Windows.Forms.Button();
			this.Txt_Name = new System.Windows.Forms.TextBox();
			this.Lbl_Name = new System.Windows.Forms.Label();
			this.CmbBox_JahrgangsstufeVon = new System.Windows.Forms.ComboBox();
			this.Lbl_JahrgangsstufeVon = new System.Windows.Forms.Label();
			this.Txt_Beschreibung = new System.Windows.Forms.TextBox();
			this.Lbl_Beschreibung = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.CmbBox_JahrgangsstufeBis = new System.Windows.Forms.ComboBox();
			this.But_Kopieren = new System.Windows.Forms.Button();
			this.Lbl_JahrgangsstufeBis = new System.Windows.Forms.Label();
			this.PF_Name = new System.Windows.Forms.Label();
			this.PF_JahrgangsstufeVon = new System.Windows.Forms.Label();
			this.PF_JahrgangsstufeBis = new System.Windows.Forms.Label();
			this.GridV1_Tafel = new LorreTia.DSGridView1();
			this.VH_Name = new System.Windows.Forms.PictureBox();
			this.Lbl_Tafel = new System.Windows.Forms.Label();
			this.VH_Titel = new System.Windows.Forms.PictureBox();
			this.VH_Tafel = new System.Windows.Forms.PictureBox();
			this.VH_Jahrgangsstufen = new System.Windows.Forms.PictureBox();
			this.VH_Liste = new System.Windows.Forms.PictureBox();
			this.But_Video = new System.Windows.Forms.Button();
			this.Lbl_Erklaerung_1 = new System.Windows.Forms.Label();
			this.Lbl_Erklaerung_2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.VH_Name)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.VH_Titel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.VH_Tafel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.VH_Jahrgangsstufen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.VH_Liste)).BeginInit();
			this.SuspendLayout();
			// 
			// Lbl_ItemBearbeiten
			// 
			this.Lbl_ItemBearbeiten.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_ItemBearbeiten.Location = new System.Drawing.Point(184, 8);
			this.Lbl_ItemBearbeiten.Name = "Lbl_ItemBearbeiten";
			this.Lbl_ItemBearbeiten.Size = new System.Drawing.Size(216, 16);
			this.Lbl_ItemBearbeiten.TabIndex = 4;
			this.Lbl_ItemBearbeiten.Text = "Markierte Stundentafel bearbeiten";
			// 
			// Lbl_Titel
			// 
			this.Lbl_Titel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Titel.Location = new System.Drawing.Point(8, 8);
			this.Lbl_Titel.Name = "Lbl_Titel";
			this.Lbl_Titel.Size = new System.Drawing.Size(100, 16);
			this.Lbl_Titel.TabIndex = 3;
			this.Lbl_Titel.Text = "Stundentafelliste";
			// 
			// GridV1
			// 
			this.GridV1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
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
			this.GridV1.SelectionMode = LorreTia.SelectionModeType.FullRowSelect;
			this.GridV1.SelectRowEnabled = true;
			this.GridV1.Size = new System.Drawing.Size(152, 452);
			this.GridV1.TabIndex = 0;
			this.GridV1.TextColor1 = System.Drawing.SystemColors.WindowText;
			this.GridV1.TextColor2 = System.Drawing.Color.Red;
			this.GridV1.TextColor3 = System.Drawing.Color.Green;
			this.GridV1.TextColor4 = System.Drawing.Color.Yellow;
			this.toolTip1.SetToolTip(this.GridV1, "Die Liste der angelegten Stundentafeln");
			this.GridV1.SelectedRowChanged += new System.EventHandler(this.GridV1_SelectedRowChanged);
			// 
			// But_Hilfe
			// 
			this.But_Hilfe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Hilfe.Location = new System.Drawing.Point(584, 456);
			this.But_Hilfe.Name = "But_Hilfe";
			this.But_Hilfe.Size = new System.Drawing.Size(96, 23);
			this.But_Hilfe.TabIndex = 10;
			this.But_Hilfe.Text = "Hilfe";
			this.But_Hilfe.Click += new System.EventHandler(this.But_Hilfe_Click);
			// 
			// But_Schliessen
			// 
			this.But_Schliessen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Schliessen.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_Schliessen.Location = new System.Drawing.Point(416, 456);
			this.But_Schliessen.Name = "But_Schliessen";
			this.But_Schliessen.Size = new System.Drawing.Size(144, 23);
			this.But_Schliessen.TabIndex = 9;
			this.But_Schliessen.Text = "Liste schließen";
			this.toolTip1.SetToolTip(this.But_Schliessen, "Schließt das Fenster und übrnimmt die Daten ins Hauptfenster");
			// 
			// But_Loeschen
			// 
			this.But_Loeschen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Loeschen.Image = ((System.Drawing.Image)(resources.GetObject("But_Loeschen.Image")));
			this.But_Loeschen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.But_Loeschen.Location = new System.Drawing.Point(184, 456);
			this.But_Loeschen.Name = "But_Loeschen";
			this.But_Loeschen.Size = new System.Drawing.Size(152, 23);
			this.But_Loeschen.TabIndex = 8;
			this.But_Loeschen.Text = "Löschen";
			this.toolTip1.SetToolTip(this.But_Loeschen, "Löscht die markierte Stundentafel");
			this.But_Loeschen.Click += new System.EventHandler(this.But_Loeschen_Click);
			// 
			// But_Runter
			// 
			this.But_Runter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Runter.Image = ((System.Drawing.Image)(resources.GetObject("But_Runter.Image")));
			this.But_Runter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.But_Runter.Location = new System.Drawing.Point(184, 424);
			this.But_Runter.Name = "But_Runter";
			this.But_Runter.Size = new System.Drawing.Size(152, 23);
			this.But_Runter.TabIndex = 7;
			this.But_Runter.Text = "Nach unten verschieben";
			this.But_Runter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip1.SetToolTip(this.But_Runter, "Verschiebt die markierte Stundentafel nach unten");
			this.But_Runter.Click += new System.EventHandler(this.But_Runter_Click);
			// 
			// But_Hoch
			// 
			this.But_Hoch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Hoch.Image = ((System.Drawing.Image)(resources.GetObject("But_Hoch.Image")));
			this.But_Hoch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.But_Hoch.Location = new System.Drawing.Point(184, 392);
			this.But_Hoch.Name = "But_Hoch";
			this.But_Hoch.Size = new System.Drawing.Size(152, 23);
			this.But_Hoch.TabIndex = 6;
			this.But_Hoch.Text = "Nach oben verschieben";
			this.But_Hoch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip1.SetToolTip(this.But_Hoch, "Verschiebt die markierte Stundentafel nach oben");
			this.But_Hoch.Click += new System.EventHandler(this.But_Hoch_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(176, 360);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(200, 3);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 15;
			this.pictureBox1.TabStop = false;
			// 
			// But_Neu
			// 
			this.But_Neu.Location = new System.Drawing.Point(184, 256);
			this.But_Neu.Name = "But_Neu";
			this.But_Neu.Size = new System.Drawing.Size(152, 23);
			this.But_Neu.TabIndex = 4;
			this.But_Neu.Text = "Neue Stundentafel";
			this.toolTip1.SetToolTip(this.But_Neu, "Fügt der Liste eine neue Stundentafel hinzu");
			this.But_Neu.Click += new System.EventHandler(this.But_Neu_Click);
			// 
			// Txt_Name
			// 
			this.Txt_Name.Location = new System.Drawing.Point(184, 48);
			this.Txt_Name.Name = "Txt_Name";
			this.Txt_Name.Size = new System.Drawing.Size(176, 20);
			this.Txt_Name.TabIndex = 1;
			this.toolTip1.SetToolTip(this.Txt_Name, "Der Name der markierten Stundentafel (Pflichtfeld)");
			this.Txt_Name.TextChanged += new System.EventHandler(this.Txt_Name_TextChanged);
			this.Txt_Name.Validated += new System.EventHandler(this.Txt_Name_Validated);
			this.Txt_Name.Enter += new System.EventHandler(this.Txt_Name_Enter);
			this.Txt_Name.Validating += new System.ComponentModel.CancelEventHandler(this.Txt_Name_Validating);
			// 
			// Lbl_Name
			// 
			this.Lbl_Name.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Lbl_Name.Location = new System.Drawing.Point(184, 32);
			this.Lbl_Name.Name = "Lbl_Name";
			this.Lbl_Name.Size = new System.Drawing.Size(144, 16);
			this.Lbl_Name.TabIndex = 23;
			this.Lbl_Name.Text = "Name:";
			// 
			// CmbBox_JahrgangsstufeVon
			// 
			this.CmbBox_JahrgangsstufeVon.Items.AddRange(new object[] {
																		  "1",
																		  "2",
																		  "3",
																		  "4",
																		  "5",
																		  "6",
																		  "7",
																		  "8",
																		  "9",
																		  "10",
																		  "11",
																		  "12",
																		  "13"});
			this.CmbBox_JahrgangsstufeVon.Location = new System.Drawing.Point(184, 160);
			this.CmbBox_JahrgangsstufeVon.MaxDropDownItems = 13;
			this.CmbBox_JahrgangsstufeVon.Name = "CmbBox_JahrgangsstufeVon";
			this.CmbBox_JahrgangsstufeVon.Size = new System.Drawing.Size(48, 21);
			this.CmbBox_JahrgangsstufeVon.TabIndex = 2;
			this.toolTip1.SetToolTip(this.CmbBox_JahrgangsstufeVon, "Die unterste Jahrgangsstufe der Stundentafel");
			this.CmbBox_JahrgangsstufeVon.SelectedIndexChanged += new System.EventHandler(this.CmbBox_JahrgangsstufeVon_SelectedIndexChanged);
			this.CmbBox_JahrgangsstufeVon.Validated += new System.EventHandler(this.CmbBox_JahrgangsstufeVon_Validated);
			// 
			// Lbl_JahrgangsstufeVon
			// 
			this.Lbl_JahrgangsstufeVon.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Lbl_JahrgangsstufeVon.Location = new System.Drawing.Point(184, 144);
			this.Lbl_JahrgangsstufeVon.Name = "Lbl_JahrgangsstufeVon";
			this.Lbl_JahrgangsstufeVon.Size = new System.Drawing.Size(120, 23);
			this.Lbl_JahrgangsstufeVon.TabIndex = 38;
			this.Lbl_JahrgangsstufeVon.Text = "Von Jahrgangsstufe:";
			// 
			// Txt_Beschreibung
			// 
			this.Txt_Beschreibung.Location = new System.Drawing.Point(184, 96);
			this.Txt_Beschreibung.Name = "Txt_Beschreibung";
			this.Txt_Beschreibung.Size = new System.Drawing.Size(176, 20);
			this.Txt_Beschreibung.TabIndex = 3;
			this.toolTip1.SetToolTip(this.Txt_Beschreibung, "Eine kurze Beschreibung der Stundentafel");
			this.Txt_Beschreibung.TextChanged += new System.EventHandler(this.Txt_Beschreibung_TextChanged);
			this.Txt_Beschreibung.Validated += new System.EventHandler(this.Txt_Beschreibung_Validated);
			// 
			// Lbl_Beschreibung
			// 
			this.Lbl_Beschreibung.Location = new System.Drawing.Point(184, 80);
			this.Lbl_Beschreibung.Name = "Lbl_Beschreibung";
			this.Lbl_Beschreibung.Size = new System.Drawing.Size(100, 23);
			this.Lbl_Beschreibung.TabIndex = 40;
			this.Lbl_Beschreibung.Text = "Beschreibung:";
			// 
			// CmbBox_JahrgangsstufeBis
			// 
			this.CmbBox_JahrgangsstufeBis.Items.AddRange(new object[] {
																		  "1",
																		  "2",
																		  "3",
																		  "4",
																		  "5",
																		  "6",
																		  "7",
																		  "8",
																		  "9",
																		  "10",
																		  "11",
																		  "12",
																		  "13"});
			this.CmbBox_JahrgangsstufeBis.Location = new System.Drawing.Point(184, 208);
			this.CmbBox_JahrgangsstufeBis.MaxDropDownItems = 13;
			this.CmbBox_JahrgangsstufeBis.Name = "CmbBox_JahrgangsstufeBis";
			this.CmbBox_JahrgangsstufeBis.Size = new System.Drawing.Size(48, 21);
			this.CmbBox_JahrgangsstufeBis.TabIndex = 41;
			this.toolTip1.SetToolTip(this.CmbBox_JahrgangsstufeBis, "Die oberste Jahrgangsstufe der Stundentafel");
			this.CmbBox_JahrgangsstufeBis.Validating += new System.ComponentModel.CancelEventHandler(this.CmbBox_JahrgangsstufeBis_Validating);
			this.CmbBox_JahrgangsstufeBis.SelectedIndexChanged += new System.EventHandler(this.CmbBox_JahrgangsstufeBis_SelectedIndexChanged);
			this.CmbBox_JahrgangsstufeBis.Validated += new System.EventHandler(this.CmbBox_JahrgangsstufeBis_Validated);
			// 
			// But_Kopieren
			// 
			this.But_Kopieren.Location = new System.Drawing.Point(184, 296);
			this.But_Kopieren.Name = "But_Kopieren";
			this.But_Kopieren.Size = new System.Drawing.Size(152, 23);
			this.But_Kopieren.TabIndex = 57;
			this.But_Kopieren.Text = "Stundentafel kopieren";
			this.toolTip1.SetToolTip(this.But_Kopieren, "Kopiert die markierte Stundentafel, inklusive aller eingetragenen Stundenzahlen.");
			this.But_Kopieren.Click += new System.EventHandler(this.But_Kopieren_Click);
			// 
			// Lbl_JahrgangsstufeBis
			// 
			this.Lbl_JahrgangsstufeBis.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Lbl_JahrgangsstufeBis.Location = new System.Drawing.Point(184, 192);
			this.Lbl_JahrgangsstufeBis.Name = "Lbl_JahrgangsstufeBis";
			this.Lbl_JahrgangsstufeBis.Size = new System.Drawing.Size(112, 23);
			this.Lbl_JahrgangsstufeBis.TabIndex = 42;
			this.Lbl_JahrgangsstufeBis.Text = "Bis Jahrgangsstufe:";
			// 
			// PF_Name
			// 
			this.PF_Name.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PF_Name.ForeColor = System.Drawing.Color.Red;
			this.PF_Name.Location = new System.Drawing.Point(360, 48);
			this.PF_Name.Name = "PF_Name";
			this.PF_Name.Size = new System.Drawing.Size(16, 23);
			this.PF_Name.TabIndex = 43;
			this.PF_Name.Text = "!";
			// 
			// PF_JahrgangsstufeVon
			// 
			this.PF_JahrgangsstufeVon.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PF_JahrgangsstufeVon.ForeColor = System.Drawing.Color.Red;
			this.PF_JahrgangsstufeVon.Location = new System.Drawing.Point(232, 160);
			this.PF_JahrgangsstufeVon.Name = "PF_JahrgangsstufeVon";
			this.PF_JahrgangsstufeVon.Size = new System.Drawing.Size(16, 23);
			this.PF_JahrgangsstufeVon.TabIndex = 44;
			this.PF_JahrgangsstufeVon.Text = "!";
			// 
			// PF_JahrgangsstufeBis
			// 
			this.PF_JahrgangsstufeBis.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PF_JahrgangsstufeBis.ForeColor = System.Drawing.Color.Red;
			this.PF_JahrgangsstufeBis.Location = new System.Drawing.Point(232, 208);
			this.PF_JahrgangsstufeBis.Name = "PF_JahrgangsstufeBis";
			this.PF_JahrgangsstufeBis.Size = new System.Drawing.Size(16, 23);
			this.PF_JahrgangsstufeBis.TabIndex = 45;
			this.PF_JahrgangsstufeBis.Text = "!";
			// 
			// GridV1_Tafel
			// 
			this.GridV1_Tafel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.GridV1_Tafel.BackColor = System.Drawing.SystemColors.Window;
			this.GridV1_Tafel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.GridV1_Tafel.FrontCols = 1;
			this.GridV1_Tafel.FronterBGColor = System.Drawing.SystemColors.Control;
			this.GridV1_Tafel.FronterLineColor = System.Drawing.SystemColors.Window;
			this.GridV1_Tafel.FronterTextColor = System.Drawing.SystemColors.ControlText;
			this.GridV1_Tafel.GridSize = new System.Drawing.Size(0, 0);
			this.GridV1_Tafel.HeaderBGColor = System.Drawing.SystemColors.Control;
			this.GridV1_Tafel.HeaderRows = 2;
			this.GridV1_Tafel.HeaderTextColor = System.Drawing.SystemColors.ControlText;
			this.GridV1_Tafel.IsEdited = false;
			this.GridV1_Tafel.Location = new System.Drawing.Point(408, 32);
			this.GridV1_Tafel.MaxLength = 32767;
			this.GridV1_Tafel.Name = "GridV1_Tafel";
			this.GridV1_Tafel.ResizeColumns = false;
			this.GridV1_Tafel.RowHeight = 18;
			this.GridV1_Tafel.ScrollbarH = true;
			this.GridV1_Tafel.ScrollbarV = true;
			this.GridV1_Tafel.SelectedColumn = -1;
			this.GridV1_Tafel.SelectedRow = -1;
			this.GridV1_Tafel.SelectedRowColor = System.Drawing.SystemColors.Highlight;
			this.GridV1_Tafel.SelectedRowTextColor = System.Drawing.Color.White;
			this.GridV1_Tafel.SelectionMode = LorreTia.SelectionModeType.CellSelect;
			this.GridV1_Tafel.SelectRowEnabled = true;
			this.GridV1_Tafel.Size = new System.Drawing.Size(528, 360);
			this.GridV1_Tafel.TabIndex = 46;
			this.GridV1_Tafel.TextColor1 = System.Drawing.SystemColors.WindowText;
			this.GridV1_Tafel.TextColor2 = System.Drawing.Color.Red;
			this.GridV1_Tafel.TextColor3 = System.Drawing.Color.Green;
			this.GridV1_Tafel.TextColor4 = System.Drawing.Color.Yellow;
			this.GridV1_Tafel.AddPaint += new LorreTia.DSPaintEventHandler(this.GridV1_Tafel_AddPaint);
			this.GridV1_Tafel.CellContentValidated += new LorreTia.ValidatedEventHandler(this.GridV1_Tafel_CellContentValidated);
			this.GridV1_Tafel.Leave += new System.EventHandler(this.GridV1_Tafel_Leave);
			this.GridV1_Tafel.Enter += new System.EventHandler(this.GridV1_Tafel_Enter);
			this.GridV1_Tafel.CellContentValidating += new System.ComponentModel.CancelEventHandler(this.GridV1_Tafel_CellContentValidating);
			this.GridV1_Tafel.CellEnter += new System.EventHandler(this.GridV1_Tafel_CellEnter);
			// 
			// VH_Name
			// 
			this.VH_Name.Cursor = System.Windows.Forms.Cursors.Hand;
			this.VH_Name.Image = ((System.Drawing.Image)(resources.GetObject("VH_Name.Image")));
			this.VH_Name.Location = new System.Drawing.Point(224, 33);
			this.VH_Name.Name = "VH_Name";
			this.VH_Name.Size = new System.Drawing.Size(16, 16);
			this.VH_Name.TabIndex = 50;
			this.VH_Name.TabStop = false;
			this.VH_Name.Visible = false;
			// 
			// Lbl_Tafel
			// 
			this.Lbl_Tafel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Tafel.Location = new System.Drawing.Point(408, 8);
			this.Lbl_Tafel.Name = "Lbl_Tafel";
			this.Lbl_Tafel.Size = new System.Drawing.Size(216, 16);
			this.Lbl_Tafel.TabIndex = 51;
			this.Lbl_Tafel.Text = "Stundenzahlen eintragen:";
			// 
			// VH_Titel
			// 
			this.VH_Titel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.VH_Titel.Image = ((System.Drawing.Image)(resources.GetObject("VH_Titel.Image")));
			this.VH_Titel.Location = new System.Drawing.Point(116, 10);
			this.VH_Titel.Name = "VH_Titel";
			this.VH_Titel.Size = new System.Drawing.Size(16, 16);
			this.VH_Titel.TabIndex = 52;
			this.VH_Titel.TabStop = false;
			this.VH_Titel.Visible = false;
			// 
			// VH_Tafel
			// 
			this.VH_Tafel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.VH_Tafel.Image = ((System.Drawing.Image)(resources.GetObject("VH_Tafel.Image")));
			this.VH_Tafel.Location = new System.Drawing.Point(577, 10);
			this.VH_Tafel.Name = "VH_Tafel";
			this.VH_Tafel.Size = new System.Drawing.Size(16, 16);
			this.VH_Tafel.TabIndex = 53;
			this.VH_Tafel.TabStop = false;
			this.VH_Tafel.Visible = false;
			// 
			// VH_Jahrgangsstufen
			// 
			this.VH_Jahrgangsstufen.Cursor = System.Windows.Forms.Cursors.Hand;
			this.VH_Jahrgangsstufen.Image = ((System.Drawing.Image)(resources.GetObject("VH_Jahrgangsstufen.Image")));
			this.VH_Jahrgangsstufen.Location = new System.Drawing.Point(288, 145);
			this.VH_Jahrgangsstufen.Name = "VH_Jahrgangsstufen";
			this.VH_Jahrgangsstufen.Size = new System.Drawing.Size(16, 16);
			this.VH_Jahrgangsstufen.TabIndex = 54;
			this.VH_Jahrgangsstufen.TabStop = false;
			this.VH_Jahrgangsstufen.Visible = false;
			// 
			// VH_Liste
			// 
			this.VH_Liste.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.VH_Liste.Cursor = System.Windows.Forms.Cursors.Hand;
			this.VH_Liste.Image = ((System.Drawing.Image)(resources.GetObject("VH_Liste.Image")));
			this.VH_Liste.Location = new System.Drawing.Point(344, 432);
			this.VH_Liste.Name = "VH_Liste";
			this.VH_Liste.Size = new System.Drawing.Size(16, 16);
			this.VH_Liste.TabIndex = 55;
			this.VH_Liste.TabStop = false;
			this.VH_Liste.Visible = false;
			// 
			// But_Video
			// 
			this.But_Video.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.But_Video.Image = ((System.Drawing.Image)(resources.GetObject("But_Video.Image")));
			this.But_Video.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.But_Video.Location = new System.Drawing.Point(800, 407);
			this.But_Video.Name = "But_Video";
			this.But_Video.Size = new System.Drawing.Size(128, 72);
			this.But_Video.TabIndex = 56;
			this.But_Video.Text = "Videotutorial \nansehen...";
			this.But_Video.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.But_Video.Click += new System.EventHandler(this.But_Video_Click);
			// 
			// Lbl_Erklaerung_1
			// 
			this.Lbl_Erklaerung_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.Lbl_Erklaerung_1.Location = new System.Drawing.Point(408, 400);
			this.Lbl_Erklaerung_1.Name = "Lbl_Erklaerung_1";
			this.Lbl_Erklaerung_1.Size = new System.Drawing.Size(296, 16);
			this.Lbl_Erklaerung_1.TabIndex = 58;
			this.Lbl_Erklaerung_1.Text = "Stunden:  Zahl der Unterrichtsstunden in diesem Fach.";
			// 
			// Lbl_Erklaerung_2
			// 
			this.Lbl_Erklaerung_2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.Lbl_Erklaerung_2.Location = new System.Drawing.Point(408, 416);
			this.Lbl_Erklaerung_2.Name = "Lbl_Erklaerung_2";
			this.Lbl_Erklaerung_2.Size = new System.Drawing.Size(296, 16);
			this.Lbl_Erklaerung_2.TabIndex = 59;
			this.Lbl_Erklaerung_2.Text = "Lkr.:         Anzahl der Lehrkräfte in diesem Fach.";
			// 
			// Form_Stundentafeln3
			// 
			this.AcceptButton = this.But_Neu;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.But_Schliessen;
			this.ClientSize = new System.Drawing.Size(952, 493);
			this.Controls.Add(this.Lbl_Erklaerung_2);
			this.Controls.Add(this.Lbl_Erklaerung_1);
			this.Controls.Add(this.But_Kopieren);
			this.Controls.Add(this.But_Video);
			this.Controls.Add(this.VH_Liste);
			this.Controls.Add(this.VH_Jahrgangsstufen);
			this.Controls.Add(this.VH_Tafel);
			this.Controls.Add(this.VH_Titel);
			this.Controls.Add(this.Lbl_Tafel);
			this.Controls.Add(this.GridV1_Tafel);
			this.Controls.Add(this.CmbBox_JahrgangsstufeBis);
			this.Controls.Add(this.Txt_Beschreibung);
			this.Controls.Add(this.Lbl_Beschreibung);
			this.Controls.Add(this.CmbBox_JahrgangsstufeVon);
			this.Controls.Add(this.Txt_Name);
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
			this.Controls.Add(this.PF_Name);
			this.Controls.Add(this.PF_JahrgangsstufeBis);
			this.Controls.Add(this.PF_JahrgangsstufeVon);
			this.Controls.Add(this.Lbl_JahrgangsstufeVon);
			this.Controls.Add(this.Lbl_JahrgangsstufeBis);
			this.Controls.Add(this.VH_Name);
			this.Controls.Add(this.Lbl_Name);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(880, 520);
			this.Name = "Form_Stundentafeln3";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Stundentafelliste bearbeiten";
			this.Activated += new System.EventHandler(this.Form_Stundentafeln3_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Stundentafeln3_Closing);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.VH_Name)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.VH_Titel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.VH_Tafel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.VH_Jahrgangsstufen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.VH_Liste)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		// ********************************* Methoden ***************************************

		// ************** Formular

		private void Form_Stundentafeln3_Activated(object sender, System.EventArgs e)
		{
			// Focus is deferred to Activated because the list setter runs before the form is
			// shown, when Focus has no effect.
			if (bSetFocusToName)
			{
				bSetFocusToName = false;
				Txt_Name.Focus();
			}
		}

		private void Form_Stundentafeln3_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			DorleTix.Stundentafel item;
			string sName;

			// Walks backwards so that RemoveAt(i) does not shift entries that are still to be
			// visited.
			for (int i=pItemListe.Count-1; i>=0; i--)
			{
				item = pItemListe.GetTafel(i);
				sName = item.Name.Trim();
				if (sName == "")
				{
					// A nameless table that still has the defaults set by But_Neu_Click (no
					// description, grades 1 to 1) is dropped silently. Otherwise the user is
					// asked. OK deletes it with its lists; any other result cancels closing, but
					// the loop goes on and may ask again for further nameless tables.
					if (item.Beschreibung.Trim() != "" || item.JahrgangsstufeVon != 1 || item.JahrgangsstufeBis != 1)
					{
						Form_StundentafelnLeaveMsg dlg;
						dlg = new Form_StundentafelnLeaveMsg();
						dlg.ShowDialog();
						if (dlg.DialogResult == DialogResult.OK)
						{
							item.ListenLoeschen(pStundenlistenListe, 0, 0);
							pItemListe.RemoveAt(i);
						}
						else
							e.Cancel = true;
					}
					else
					{
						item.ListenLoeschen(pStundenlistenListe, 0, 0);
						pItemListe.RemoveAt(i);
					}
				}
			}
		}

		// ************** Buttons

		private void But_Neu_Click(object sender, System.EventArgs e)
		{
			int iPos, i;
			DorleTix.Stundentafel newItem;
			string sName;

			// Inserts after the selected row; with no selection (-1) iPos becomes 0 and is moved
			// to the end. Example: row 2 selected gives position 3.
			iPos = GridV1.SelectedRow +1;
			if (iPos <= 0)
				iPos= pItemListe.Count;
			
			// If a nameless table already exists, it is selected for naming instead of a second
			// one being created.
			for (i=0; i<pItemListe.Count; i++)
			{
				sName = pItemListe.GetTafel(i).Name.Trim();
				if (sName == "")
				{
					GridV1.SelectedRow = i;
					aktualisiereTabelle();
					GridV1.Refresh();
					UpdateContols();
					Txt_Name.Focus();
					return;
				}
			}
			
			newItem = new Stundentafel();
			// Grades 1 to 1 match the untouched state that Form_Stundentafeln3_Closing removes
			// without asking.
			newItem.JahrgangsstufeVon = 1;
			newItem.JahrgangsstufeBis = 1;
			newItem.ListenNeu(pStundenlistenListe, pFaecher);
			pItemListe.Insert(iPos, newItem, false);
			bChanged = true;

			// The grid is resized to the new count first, so that row iPos exists when it is
			// selected.
			aktualisiereTabelle();
			GridV1.SelectedRow = iPos;
			aktualisiereTabelle();
			GridV1.Refresh();
			UpdateContols();
			Txt_Name.Focus();
		}

		private void But_Kopieren_Click(object sender, System.EventArgs e)
		{
			int iPos, iZaehlRauf = 1;
			string sZaehlRauf = " (1)";
			// Copy names get a counter suffix. "Gym" becomes "Gym (1)". For "Gym (2)" the start
			// value "Gym (2) (1)" loses its last 8 characters, " (2) (1)", and becomes "Gym (3)".
			string sName = pSelItem.Name + sZaehlRauf;

			iPos = GridV1.SelectedRow +1;
			if (iPos <= 0)
				iPos= pItemListe.Count;

			// Only suffixes (1) to (9) are recognised; the 8 removed characters assume a one-digit
			// counter in both suffixes.
			for (int i=1; i<10; i++)
			{
				if (pSelItem.Name.EndsWith(" (" + i + ")"))
				{
					sName = sName.Remove(sName.Length-8, 8);
					iZaehlRauf = i + 1;
					sZaehlRauf = " (" + iZaehlRauf.ToString() + ")";
					sName = sName + sZaehlRauf;
				}
			}

			// While the name is taken, strips the current suffix and tries the next number, e.g.
			// "Gym (3)" exists, so "Gym (4)" is tried.
			while (pItemListe.GetTafel(sName, true) != null)
			{
				int iPosition = sName.LastIndexOf(" (" + iZaehlRauf.ToString() + ")");
				sName = sName.Remove(iPosition, sName.Length-iPosition);
				iZaehlRauf++;
				sZaehlRauf = " (" + iZaehlRauf.ToString() + ")";
				sName = sName + sZaehlRauf;
			}
			
			Stundentafel newItem = new Stundentafel();
			newItem.Name = sName;
			newItem.NameAlt = sName;
			newItem.Beschreibung = pSelItem.Beschreibung;
			newItem.JahrgangsstufeVon = pSelItem.JahrgangsstufeVon;
			newItem.JahrgangsstufeBis = pSelItem.JahrgangsstufeBis;
			// The source lists are identified by the selected table's name, in the same way that
			// aktualisiereTabellenListe links lists to tables.
			newItem.ListenKopieren(pStundenlistenListe, pFaecher, pSelItem.Name);
			pItemListe.Insert(iPos, newItem, false);
			bChanged = true;

			aktualisiereTabelle();
			GridV1.SelectedRow = iPos;
			aktualisiereTabelle();
			GridV1.Refresh();
			UpdateContols();
			Txt_Name.Focus();
		}
			
		private void But_Hoch_Click(object sender, System.EventArgs e)
		{
			// Moving one step up; UpdateContols then recalculates which of the up and down buttons
			// apply at the new position.
			bewegeItem(-1);
			UpdateContols();
		}

		private void But_Runter_Click(object sender, System.EventArgs e)
		{
			bewegeItem(1);
			UpdateContols();
		}
		
		private void But_Loeschen_Click(object sender, System.EventArgs e)
		{
			// The table's lists are removed before the table itself, while pSelItem still points
			// to it.
			pSelItem.ListenLoeschen(pStundenlistenListe, 0, 0);
			pItemListe.RemoveAt(GridV1.SelectedRow);
			bChanged = true;

			// Selects the previous row. If row 0 was deleted, GridSize.Height still holds the old
			// count, so Height-1 > 0 means rows remain and row 0 is taken. Example: with 3 rows,
			// deleting row 0 selects the new row 0; deleting the only row leaves -1.
			int iPos= GridV1.SelectedRow - 1;
			if (iPos == -1)
			{
				if (GridV1.GridSize.Height -1 > 0)
					iPos = 0;
			}

			GridV1.SelectedRow	= iPos;
			aktualisiereTabelle();
			GridV1.Refresh();
			UpdateContols();
		}
		
		private void But_Video_Click(object sender, System.EventArgs e)
		{
			// Starts the tutorial registered under this key.
			UZV_Environment.StartTutorial("stundentafelliste");
		}

		private void But_Hilfe_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, UZV_Environment.GetHelpPath() + UZV_Environment.GetHelpFile(), "05-programm-hilfe/Dialoge/Stundentafeln.htm");
		}

		// ************** GridV1 (liste der Items)

		private void GridV1_SelectedRowChanged(object sender, System.EventArgs e)
		{
			// Any row outside the item list, including -1, counts as no selection.
			int sel = GridV1.SelectedRow;

			if (sel >= 0 && sel < pItemListe.Count)
				enableInfo(sel);
			else
				disableInfo();

			UpdateContols();
			// The list subset must be rebuilt from the new pSelItem before the right grid is
			// filled from it.
			aktualisiereTabellenListe();
			aktualisiereListenTabelle();
		}

		// ************** Textfelder

		private void Txt_Name_Enter(object sender, System.EventArgs e)
		{
			// Row selection stays off while the name is edited. It is re-enabled only in
			// Txt_Name_Validated, so after a rejected name the user cannot switch tables.
			GridV1.SelectRowEnabled = false;
		}

		private void Txt_Name_TextChanged(object sender, System.EventArgs e)
		{
			// Programmatic Text changes from enableInfo and disableInfo also raise this event;
			// only typing mirrors the text into the grid and marks a change.
			if (!Txt_Name.Focused)
				return;

			if (GridV1.SelectedRow > -1)	GridV1.setValue(0, GridV1.SelectedRow, Txt_Name.Text);
			bChanged = true;
			GridV1.Refresh();
		}
		
		private void Txt_Name_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int iRow = GridV1.SelectedRow;

			// Clears the edited table's own name so that the duplicate lookups below do not find
			// it. Txt_Name_Validated sets it again; after a cancel it stays empty until then.
			pSelItem.Name	= "";

			// The GetTafel(..., true) lookup is tried first and the GetTafel(..., false) lookup
			// second, each with its own message; an empty name passes both.
			if ((pItemListe.GetTafel(Txt_Name.Text.Trim(), true) != null) && (Txt_Name.Text.Trim() != ""))
			{
				MessageBox.Show(	"Eine Stundentafel mit diesem Namen existiert bereits.\n" +
									"Bitte geben Sie eine andere Bezeichnung ein.", 
									"Doppelte Bezeichnung vergeben", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				e.Cancel = true;
				GridV1.SelectedRow = iRow;
			}
			else if ((pItemListe.GetTafel(Txt_Name.Text.Trim(), false) != null) && (Txt_Name.Text.Trim() != ""))
			{
				MessageBox.Show(	"Eine Stundentafel mit diesem Namen existiert bereits (EasyTime Unterrichtsverteilung\n" +
									"unterscheidet bei Stundentafeln nicht zwischen Groß- und Kleinschreung).\n" +
									"Bitte geben Sie eine andere Bezeichnung ein.", 
									"Doppelte Bezeichnung vergeben", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				e.Cancel = true;
				GridV1.SelectedRow = iRow;
			}
		}

		private void Txt_Name_Validated(object sender, System.EventArgs e)
		{
			// ListenAendern must run while NameAlt still holds the previous name, because the
			// lists are matched by name; NameAlt is updated last.
			pSelItem.Name = Txt_Name.Text.Trim();
			pSelItem.ListenAendern(pStundenlistenListe, pSelItem.NameAlt);
			GridV1.SelectRowEnabled = true;
			GridV1.setValue(0, GridV1.SelectedRow, Txt_Name.Text);
			GridV1.Refresh();
			pSelItem.NameAlt = pSelItem.Name;
		}
		
		private void Txt_Beschreibung_TextChanged(object sender, System.EventArgs e)
		{
			// As with the name, only typing counts as a change; the text reaches the item on
			// Validated.
			if (Txt_Beschreibung.Focused) bChanged = true;
		}

		private void Txt_Beschreibung_Validated(object sender, System.EventArgs e)
		{
			pSelItem.Beschreibung = Txt_Beschreibung.Text;
		}

		// ************** ComboBoxen

		private void CmbBox_JahrgangsstufeVon_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The Focused check skips programmatic index changes, including the corrections this
			// handler makes to the other combo box.
			if ((pSelItem != null) && CmbBox_JahrgangsstufeVon.Focused) 
			{
				// Keeps Bis at least Von. Example: picking Von index 6 (grade 7) while Bis is
				// index 4 moves Bis to 6.
				if (CmbBox_JahrgangsstufeBis.SelectedIndex < CmbBox_JahrgangsstufeVon.SelectedIndex)
					CmbBox_JahrgangsstufeBis.SelectedIndex = CmbBox_JahrgangsstufeVon.SelectedIndex;

				// Warns only if hours are already entered for the newly selected range and the
				// stored preference for this message is not Nein. The preference is saved from the
				// dialog before its result is checked.
				if (bShowMessage && (pSelItem.ListenStunden(pStundenlistenListe, CmbBox_JahrgangsstufeVon.SelectedIndex + 1, CmbBox_JahrgangsstufeBis.SelectedIndex + 1) > 0) && UZV_Environment.GetNachrichtenAnzeige("TimeTableDlgMsg1") != UZV_Environment.Anzeige.Nein)
				{
					// Dlg_Stundentafeln_Msg_1
					Form_StundentafelnMsg_1 dlg;
					dlg = new Form_StundentafelnMsg_1();
					dlg.ShowDialog();
					UZV_Environment.SetNachrichtenAnzeige("TimeTableDlgMsg1", dlg.DialogAnzeigen);
					if (dlg.DialogResult == DialogResult.Cancel)
					{
						// Cancel puts both combos back to the stored grades (index = grade-1) and
						// leaves the table unchanged.
						CmbBox_JahrgangsstufeBis.SelectedIndex = pSelItem.JahrgangsstufeBis-1;
						CmbBox_JahrgangsstufeVon.SelectedIndex = pSelItem.JahrgangsstufeVon-1;
						bShowMessage = true;
						return;
					}
				}

				bChanged = true;
				// The new range is stored, and ListenAktualisieren is given the subject list
				// before both grids are redrawn.
				pSelItem.JahrgangsstufeVon = CmbBox_JahrgangsstufeVon.SelectedIndex + 1;
				pSelItem.JahrgangsstufeBis = CmbBox_JahrgangsstufeBis.SelectedIndex + 1;
				pSelItem.ListenAktualisieren(pStundenlistenListe, pFaecher);
				aktualisiereTabellenListe();
				aktualisiereListenTabelle();
			}
			bShowMessage = true;
		}

		private void CmbBox_JahrgangsstufeVon_Validated(object sender, System.EventArgs e)
		{
			// Runs when focus leaves the combo and stores the range again, whether or not a dialog
			// was shown; after a Cancel the combos already hold the stored values.
			pSelItem.JahrgangsstufeVon = CmbBox_JahrgangsstufeVon.SelectedIndex + 1;

			if (CmbBox_JahrgangsstufeBis.SelectedIndex < CmbBox_JahrgangsstufeVon.SelectedIndex)
			{
				CmbBox_JahrgangsstufeBis.SelectedIndex = CmbBox_JahrgangsstufeVon.SelectedIndex;
				pSelItem.JahrgangsstufeBis = CmbBox_JahrgangsstufeBis.SelectedIndex + 1;
			}
			// graphische Anzeige aktualisieren
			pSelItem.ListenAktualisieren(pStundenlistenListe, pFaecher);
			aktualisiereTabellenListe();
			aktualisiereListenTabelle();
		}

		private void CmbBox_JahrgangsstufeBis_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ((pSelItem != null) && CmbBox_JahrgangsstufeBis.Focused) 
			{
				// Same rules as the Von handler, with Bis clamped up to Von.
				if (CmbBox_JahrgangsstufeBis.SelectedIndex < CmbBox_JahrgangsstufeVon.SelectedIndex)
					CmbBox_JahrgangsstufeBis.SelectedIndex = CmbBox_JahrgangsstufeVon.SelectedIndex;

				if (bShowMessage && (0 < pSelItem.ListenStunden(pStundenlistenListe, CmbBox_JahrgangsstufeVon.SelectedIndex + 1, CmbBox_JahrgangsstufeBis.SelectedIndex + 1)) && UZV_Environment.GetNachrichtenAnzeige("TimeTableDlgMsg1") != UZV_Environment.Anzeige.Nein)
				{
					// Dlg_Stundentafeln_Msg_1
					Form_StundentafelnMsg_1 dlg;
					dlg = new Form_StundentafelnMsg_1();
					dlg.ShowDialog();
					UZV_Environment.SetNachrichtenAnzeige("TimeTableDlgMsg1", dlg.DialogAnzeigen);
					if (dlg.DialogResult == DialogResult.Cancel)
					{
						CmbBox_JahrgangsstufeBis.SelectedIndex = pSelItem.JahrgangsstufeBis-1;
						CmbBox_JahrgangsstufeVon.SelectedIndex = pSelItem.JahrgangsstufeVon-1;
						bShowMessage = true;
						return;
					}
				}
				bChanged = true;
				pSelItem.JahrgangsstufeVon = CmbBox_JahrgangsstufeVon.SelectedIndex + 1;
				pSelItem.JahrgangsstufeBis = CmbBox_JahrgangsstufeBis.SelectedIndex + 1;
				pSelItem.ListenAktualisieren(pStundenlistenListe, pFaecher);
				aktualisiereTabellenListe();
				aktualisiereListenTabelle();
			}
			bShowMessage= true;
		}

		private void CmbBox_JahrgangsstufeBis_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A last clamp before the value is stored in CmbBox_JahrgangsstufeBis_Validated.
			if (CmbBox_JahrgangsstufeBis.SelectedIndex < CmbBox_JahrgangsstufeVon.SelectedIndex)
				CmbBox_JahrgangsstufeBis.SelectedIndex = CmbBox_JahrgangsstufeVon.SelectedIndex;
		}

		private void CmbBox_JahrgangsstufeBis_Validated(object sender, System.EventArgs e)
		{
			pSelItem.JahrgangsstufeBis = CmbBox_JahrgangsstufeBis.SelectedIndex + 1;
			// graphische Anzeige aktualisieren
			pSelItem.ListenAktualisieren(pStundenlistenListe, pFaecher);
			aktualisiereTabellenListe();
			aktualisiereListenTabelle();
		}

		// ************** GridV1_Tafel

		private void GridV1_Tafel_Enter(object sender, System.EventArgs e)
		{
			// While the grid has focus, Enter must not press "Neue Stundentafel"; Leave restores
			// the default button.
			this.AcceptButton = null;
		}

		private void GridV1_Tafel_Leave(object sender, System.EventArgs e)
		{
			this.AcceptButton = But_Neu;
		}

		private void GridV1_Tafel_AddPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics gDC = e.Graphics;

			if (GridV1_Tafel == null) return;

			Size size 				= GridV1_Tafel.GridSize;
			// With no columns there are no headers to paint over.
			if (size.Width == 0) return;

			Brush		grayBrush	= new SolidBrush(SystemColors.Control);
			Brush		textBrush	= new SolidBrush(SystemColors.ControlText);
			StringFormat strFormat	= new StringFormat();
			Pen			linePen		= new Pen(SystemColors.Window, 1);
			int			width 		= GridV1_Tafel.GridSize.Width;
			int			iPosY		= GridV1_Tafel.BorderWidth;
			int			iPosY2		= GridV1_Tafel.BorderWidth + GridV1_Tafel.RowHeight;
			int			iPosY3		= GridV1_Tafel.RowHeight * GridV1_Tafel.HeaderRows;
			Font		LeftFont	= new Font("Arial", 9.75f,FontStyle.Regular,GraphicsUnit.Point, ((System.Byte)(0)));
			int iZeilen = pFaecher.Count;

			int xPos2	= GridV1_Tafel.BorderWidth + GridV1_Tafel.getColumnWidth(0) + 1;

			// This line after the fixed Fach column is drawn before the scroll offset is applied,
			// so it does not move when the grid scrolls.
			if (width > 0)
				gDC.DrawLine(linePen, xPos2+1, iPosY, xPos2+1, iPosY3);
			// The remaining lines follow horizontal scrolling.
			xPos2 -= GridV1_Tafel.HPosition;
			for (int i=1; i<=width; i++)
			{
				xPos2 += GridV1_Tafel.getColumnWidth(i);
				// Lines at fields with remainder 0 or pAnzFelder-1 run through both header rows;
				// the others only through the lower row, so that the " Jgs " label spans its
				// group. With 3 fields, lines after columns 2 and 3 are full, and the one after
				// column 1 is short.
				if ((i % pAnzFelder == 0) || i%pAnzFelder == pAnzFelder-1)
					gDC.DrawLine(linePen, xPos2, iPosY, xPos2, iPosY3);
				else
					gDC.DrawLine(linePen, xPos2, iPosY2, xPos2, iPosY3);
			}

			width = GridV1_Tafel.BorderWidth + GridV1_Tafel.getColumnWidth(0);
			
			// Paints over the header of column 0 and writes "Fach" into it; the fill is one pixel
			// shorter when subjects exist.
			if (iZeilen == 0)
				gDC.FillRectangle(grayBrush, (float) GridV1_Tafel.BorderWidth, (float) iPosY, (float) width, (float) (iPosY3-1));
			else
				gDC.FillRectangle(grayBrush, (float) GridV1_Tafel.BorderWidth, (float) iPosY, (float) width, (float) (iPosY3-2));
			
			RectangleF rectangle = new RectangleF(
				(float) GridV1_Tafel.BorderWidth, (float) iPosY, (float) width, (float) iPosY3);

			gDC.DrawString("Fach", this.Font, textBrush, rectangle, strFormat);
		}

		private void GridV1_Tafel_CellEnter(object sender, System.EventArgs e)
		{
			// Limits input length per field: Stunden 4, Lkr. 2, Art 1. Art only exists when
			// pAnzFelder is 4. A separator column (remainder 0) keeps the previous limit.
			switch (GridV1_Tafel.SelectedColumn % pAnzFelder)
			{
				case 1:
					GridV1_Tafel.MaxLength = 4;
					break;
				case 2:
					GridV1_Tafel.MaxLength = 2;
					break;
				case 3:
					GridV1_Tafel.MaxLength = 1;
					break;
			}
		}

		private void GridV1_Tafel_CellContentValidating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The sender is the grid's cell editor, so the normalised text is written back into it
			// before CellContentValidated reads it.
			TextBox cell = (TextBox) sender;
			string wert = cell.Text;

			switch (GridV1_Tafel.SelectedColumn % pAnzFelder)
			{
				case 1:
                    SelneLin.Validating.PassFloat(ref wert);
                    // Empty input or a lone minus becomes 0, so that Convert.ToSingle in the
                    // validated handler gets a number.
                    if (wert == "" || wert == "-") wert = "0";
					break;
				case 2:
                    SelneLin.Validating.PassInt(ref wert);
                    // The teacher count is clamped to 1..Stundenliste.MaxAnzahlLehrer; empty input
                    // counts as 1.
                    if (wert == "") 
						wert = "1";
					else
					{
						if (Convert.ToInt32(wert) < 1)
							wert = "1";
						else if (Convert.ToInt32(wert) > Stundenliste.MaxAnzahlLehrer)
							wert = Stundenliste.MaxAnzahlLehrer.ToString();
					}
					break;
				case 3:
					if (wert.Length > 1)
						wert = wert.Substring(0,1);
					break;
			}
			
			cell.Text = wert;
		}

		private void GridV1_Tafel_CellContentValidated(object sender, System.EventArgs e, string wert)
		{
			// Finds the grade list by column group and the subject by row. Example with 3 fields:
			// column 5 is group (5-1)/3 = 1 and field 5%3 = 2, so it sets AnzahlLehrer of the
			// second list.
			switch (GridV1_Tafel.SelectedColumn % pAnzFelder)
			{
				case 1:
					// Rows are written through the j-th FachStunden entry, while
					// aktualisiereListenTabelle filled them by looking up the j-th subject's
					// Kuerzel; both must refer to the same subject.
					pTabellenListe.GetListe((int) (GridV1_Tafel.SelectedColumn-1) / pAnzFelder).Fachstunden.GetFachStunden((int) GridV1_Tafel.SelectedRow).Stunden = Convert.ToSingle(wert.Trim());
					break;
				case 2:
					pTabellenListe.GetListe((int) (GridV1_Tafel.SelectedColumn-1) / pAnzFelder).Fachstunden.GetFachStunden((int) GridV1_Tafel.SelectedRow).AnzahlLehrer = Convert.ToInt32(wert.Trim());
					break;
				case 3:
					pTabellenListe.GetListe((int) (GridV1_Tafel.SelectedColumn-1) / pAnzFelder).Fachstunden.GetFachStunden((int) GridV1_Tafel.SelectedRow).Art = wert.Trim();
					break;
			}
			bChanged = true;
		}

		// *********************************** private Methoden

		/// <summary>
		/// verschiebt das gerade ausgewählte Item um die angegebene Anzahl an Plätzen, wobei negatives Verschieben bedeutet,
		/// das diese nach oben stattfinden, positive Zahlen hingegen nach unten.
		/// </summary>
		private void bewegeItem(int aenderung)
		{
			// Index des aktuell selektierten Items
			int oldPos = GridV1.SelectedRow;
			// Index, der als Ziel überreicht wurde
			int newPos = oldPos +aenderung;
			
			// falls Ziel außerhalb des gültigen Bereichs liegt: abbrechen
			if (newPos < 0 || newPos >= GridV1.GridSize.Height)
				return;
			// falls selektiertes Element = Ziel: nichts tun
			if (oldPos == newPos)
				return;
			
			// Remove then insert. Because the move is one step, newPos is still correct after the
			// removal. Example: 2 to 3 removes index 2 and inserts at 3.
			DorleTix.Stundentafel tempItem = pItemListe.GetTafel(oldPos);
			pItemListe.RemoveAt(oldPos);
			pItemListe.Insert(newPos, tempItem);

			bChanged			= true;
			
			// Names are redrawn before the new row is selected.
			this.aktualisiereTabelle();
			GridV1.SelectedRow = newPos;
			GridV1.Refresh();
		}
		/// <summary>
		/// aktualisiert die linke Tabelle
		/// </summary>
		private void aktualisiereTabelle()
		{
			int i;
			int size = pItemListe.Count;
			// Rebuilds the whole name column from the list; the row count always equals the item
			// count.
			GridV1.GridSize = new Size(1, size);
			for (i=0; i<size; i++)
			{
				DorleTix.Stundentafel s = pItemListe.GetTafel(i);
				GridV1.setValue(0, i, s.Name);
			}
		}

		private void aktualisiereTabellenListe()
		{
			// With no selection the subset stays empty, and the right grid shows only the subject
			// column.
			pTabellenListe.Clear();
			if (pSelItem == null)
				return;

			foreach(DorleTix.Stundenliste l in pStundenlistenListe)
			{
				// Lists are linked to a table only by name, which is why renaming goes through
				// ListenAendern.
				if (l.Name == pSelItem.Name)
					pTabellenListe.Add(l);
			}
		}

		private void aktualisiereListenTabelle()
		{
			int i;
			int Spalten	= pTabellenListe.Count;

			// One subject column plus pAnzFelder columns per grade list; e.g. 3 lists with 3
			// fields give 10 columns and one row per subject.
			GridV1_Tafel.GridSize = new Size(pAnzFelder*Spalten+1, pFaecher.Count);
			GridV1_Tafel.setColumnWidth(0, 60);
			GridV1_Tafel.setHeader(0, 0, "Fach");

			for (int j=0; j<pFaecher.Count; j++)
			{
				GridV1_Tafel.setValue(0, j, pFaecher.GetFach(j).Kuerzel);
			}
			if (pSelItem == null)
			{
				GridV1_Tafel.Refresh();
				return;
			}

			for (i=0; i<Spalten; i++)
			{
				// Widths: Stunden 50, Lkr. 30, Art 30, and 2 for the last column of each group,
				// which serves as the separator.
				GridV1_Tafel.setColumnWidth(pAnzFelder*i+1, 50);
				GridV1_Tafel.setColumnWidth(pAnzFelder*i+2, 30);
				if (pAnzFelder == 4)
					GridV1_Tafel.setColumnWidth(pAnzFelder*i+3, 30);
				GridV1_Tafel.setColumnWidth(pAnzFelder*i+pAnzFelder, 2);
				// Header row 0 carries the grade label on the first column of the group; row 1
				// names each field.
				GridV1_Tafel.setHeader(pAnzFelder*i+1, 0, " Jgs " + pTabellenListe.GetListe(i).Jahrgangsstufe_Str);
				GridV1_Tafel.setHeader(pAnzFelder*i+1, 1, " Stunden ");
				GridV1_Tafel.setHeader(pAnzFelder*i+2, 1, " Lkr. ");
				if (pAnzFelder == 4)
					GridV1_Tafel.setHeader(pAnzFelder*i+3, 1, " Art");
			}

			DorleTix.Stundenliste l;

			for (i=0; i<Spalten; i++)
			{
				l = pTabellenListe.GetListe(i);

				for (int j=0; j<pFaecher.Count; j++)
				{
					GridV1_Tafel.setReadOnly(pAnzFelder*i+1, j, false);
					// Values are looked up by the subject's Kuerzel, and the cells are made
					// editable.
					GridV1_Tafel.setValue(pAnzFelder*i+1, j, l.Fachstunden.GetFachStunden(pFaecher.GetFach(j).Kuerzel).Stunden.ToString());
					GridV1_Tafel.setReadOnly(pAnzFelder*i+2, j, false);
					GridV1_Tafel.setValue(pAnzFelder*i+2, j, l.Fachstunden.GetFachStunden(pFaecher.GetFach(j).Kuerzel).AnzahlLehrer.ToString());
					if (pAnzFelder == 4)
					{
						GridV1_Tafel.setReadOnly(pAnzFelder*i+3, j, false);
						GridV1_Tafel.setValue(pAnzFelder*i+3, j, l.Fachstunden.GetFachStunden(pFaecher.GetFach(j).Kuerzel).Art);
					}
				}
			}
			GridV1_Tafel.Refresh();
		}

		/// <summary>
		/// aktuallisiert den Enabled-Zustand der Buttons 
		/// </summary>
		private void UpdateContols()
		{
			// Reads pSelItem whenever a row is selected, so the selection handler must have set it
			// to that row first.
			int iSel = GridV1.SelectedRow;

			if (iSel == -1)
			{
				But_Kopieren.Enabled	= false;
				But_Loeschen.Enabled	= false;
				But_Hoch.Enabled		= false;
				But_Runter.Enabled		= false;
			}
			else
			{
				// A nameless table cannot be copied, because the copy name is built from it.
				if (pSelItem.Name == "")
					But_Kopieren.Enabled	= false;
				else
					But_Kopieren.Enabled	= true;

				But_Loeschen.Enabled	= true;

				if (iSel == 0)
					But_Hoch.Enabled	= false;
				else
					But_Hoch.Enabled	= true;
				
				// GridSize.Height is the row count, so the last row cannot move down.
				if (iSel == GridV1.GridSize.Height-1)
					But_Runter.Enabled	= false;
				else
					But_Runter.Enabled	= true;
			}
		}

		/// <summary>
		/// aktuallisiert den Enabled-Zustand der Info-Box.
		/// </summary>
		private void enableInfo(int row)
		{
			// Assigning Text and SelectedIndex here raises the change handlers, but they ignore it
			// because the controls are not focused.
			pSelItem			= pItemListe.GetTafel(row);

			Txt_Name.Text		= pSelItem.Name;
			Txt_Beschreibung.Text = pSelItem.Beschreibung;

			// The grade is found by comparing item text with the grade string; index 0 (grade 1)
			// is kept when nothing matches.
			CmbBox_JahrgangsstufeVon.SelectedIndex = 0;
			for (int i=0; i<CmbBox_JahrgangsstufeVon.Items.Count; i++)
			{
				if (CmbBox_JahrgangsstufeVon.Items[i].ToString() == pSelItem.JahrgangsstufeVon_Str)
				{
					CmbBox_JahrgangsstufeVon.SelectedIndex = i;
				}
			}

			CmbBox_JahrgangsstufeBis.SelectedIndex = 0;
			for (int i=0; i<CmbBox_JahrgangsstufeBis.Items.Count; i++)
			{
				if (CmbBox_JahrgangsstufeBis.Items[i].ToString() == pSelItem.JahrgangsstufeBis_Str)
				{
					CmbBox_JahrgangsstufeBis.SelectedIndex = i;
				}
			}

			Txt_Name.Enabled					= true;
			Txt_Beschreibung.Enabled			= true;
			CmbBox_JahrgangsstufeVon.Enabled	= true;
			CmbBox_JahrgangsstufeBis.Enabled	= true;
		}		

		/// <summary>
		/// aktualisiert den Enabled-Zustand der Info-Box.
		/// </summary>
		private void disableInfo()
		{
			pSelItem						= null;

			Txt_Name.Text					= "";
			Txt_Beschreibung.Enabled		= false;
			// Index -1 leaves the combos blank.
			CmbBox_JahrgangsstufeVon.SelectedIndex	= -1;
			CmbBox_JahrgangsstufeBis.SelectedIndex	= -1;
			Txt_Beschreibung.Text			= "";
			Txt_Name.Enabled				= false;
			CmbBox_JahrgangsstufeVon.Enabled = false;
			CmbBox_JahrgangsstufeBis.Enabled = false;
		}

		// ***************************** Properties ******************************

		public string DXC_Bundesland
		{
			set	
			{
				string sBundesland = value;

				// Only "Bayern" switches to 4 fields with the Art column; any other value keeps
				// the current count. It must be set before DXC_Stundentafelliste builds the grids.
				if (sBundesland == "Bayern")
				{
					pAnzFelder = 4;
				}
			}
		}

		public DorleTix.StundentafelListe DXC_Stundentafelliste 
		{
			get { return pItemListe; }
			set
			{
				// The list is kept by reference; all edits in the dialog change the caller's list.
				pItemListe = value;

				// Wenn die Liste leer ist, wird eine Standard-Stundentafel angelegt
				if (pItemListe.Count == 0)
				{
					// An empty list gets a default table. ListenNeu uses pStundenlistenListe and
					// pFaecher, so their setters must run first.
					DorleTix.Stundentafel newItem = new Stundentafel();
					newItem.Name = "Standard";
					newItem.Beschreibung = "Standard-Stundentafel";
					newItem.JahrgangsstufeVon = 1;
					newItem.JahrgangsstufeBis = 1;
					newItem.ListenNeu(pStundenlistenListe, pFaecher);
					pItemListe.Insert(pItemListe.Count, newItem, false);
					// The focus request is queued for Form_Stundentafeln3_Activated.
					bSetFocusToName = true;
				}

				aktualisiereTabelle();
				aktualisiereListenTabelle();
				// Row 0 is selected after both grids are built.
				GridV1.SelectedRow = 0;
				GridV1.SelectedColumn = 0;
			}
		}
		/// <summary>
		/// Shared with the caller; lists are added, renamed and removed in it directly.
		/// </summary>
		public DorleTix.StundenlistenListe DXC_Stundenlistenliste
		{
			get { return pStundenlistenListe; }
			set { pStundenlistenListe = value; }
		}
		public DorleTix.FaecherListe DXC_Faecherliste
		{
			set { pFaecher = value; }
		}
		/// <summary>
		/// Stays true once any edit happened, even if the user reverted it.
		/// </summary>
		public bool ValueChanged
		{
			get { return bChanged; }
		}
	}
}
