/*
 * Lets the user pick one of several school reports, choose the classes or teachers it covers, and
 * send it to a printer. Each radio button stores its report type in BerichtsTyp and calls
 * UpdateDialog, which shows the class list, the teacher list or a note that no further choice is
 * needed. The print button either hands printing to a helper form's PrintDocument or uses this
 * form's own two PrintDocuments for the teaching-distribution table. For that table, BeginPrint
 * splits classes into column pages and subjects into row bands, and PrintPage draws one such page
 * per call through fields shared between the two handlers. The DXC_ setters must supply school,
 * school years and optional class before printing, and the chosen printer settings are written
 * back to Drucken.PRTSettings for later jobs.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms;
using FennoTec;
using DorleTix;
using DraraVio;
using LorreTia;
using SelneLin;

namespace NorviRio
{
	/// <summary>
	/// Die Druckauswahl, in der das auszugebende Dokument ausgewählt wird.
	/// </summary>
	public class Form_Druckauswahl : System.Windows.Forms.Form
	{
		#region Child Controls
		private System.Windows.Forms.RadioButton RBut_Uzv;
		private System.Windows.Forms.RadioButton RBut_Uzv_Kompakt;
		private System.Windows.Forms.RadioButton RBut_Klassenhistorie;
		private System.Windows.Forms.RadioButton RBut_Lehrer_Kompakt;
		private System.Windows.Forms.RadioButton RBut_Lehrer_Ausfuehrlich1;
		private System.Windows.Forms.RadioButton RBut_Lehrer_Ausfuehrlich2;

		private System.Windows.Forms.Button But_Drucken;
		private System.Windows.Forms.Button But_Schliessen;
		private System.Windows.Forms.Button But_Hilfe;
		#endregion
		private Label Lbl_Bericht_Auswahl;
		private Label Lbl_Schritt_1;
		private Label Lbl_Schritt_2;
		private Label Lbl_Daten_Auswahl;
		private Label Lbl_Schritt_3;
		private Label Lbl_Druckstarten;
		private DorleTix.Control_KlassenAuswahl Control_KlassenAuswahl_1;
		private DorleTix.Control_LehrerAuswahl Control_LehrerAuswahl_1;
		private PrintDialog PrintDlg;
		/// <summary>
		/// The document actually printed; set in But_Drucken to one of this form's documents or to
		/// a helper form's document, then passed to the print dialog.
		/// </summary>
		private System.Drawing.Printing.PrintDocument Prt_Document;
		private System.Drawing.Printing.PrintDocument PrintDoc_Uzv;
		private System.Drawing.Printing.PrintDocument PrintDoc_UzvKompakt;
		private PrintPreviewDialog printPreviewDialog1;
		private RadioButton RBut_Faecher;

		/// <summary>
		/// Report chosen in step 1; read by UpdateDialog, But_Drucken and both print handlers,
		/// which is how one pair of handlers serves the standard and the compact table.
		/// </summary>
		private BerichtsTypen BerichtsTyp;
		private DorleTix.Klasse pKlasse;
		private DorleTix.SchuljahrListe pSchuljahre;
		private DorleTix.Schuljahr pAktSchuljahr;
		private DorleTix.Schule pSchuldaten;
		/// <summary>
		/// Classes to print. DXC_Klasse fills it with one class, DXC_Schuljahre hands it to the
		/// class selector, and But_Drucken replaces it with the selector's result before printing
		/// the table or the class history.
		/// </summary>
		private DorleTix.KlassenListe pAuswahlKlassen;

		private Label Lbl_Info_Schritt2;
		private RadioButton RBut_Stunden;
		private Label Lbl_Info_Zeit;
		private RadioButton RBut_StundenKorrekturen;
		private RadioButton RBut_KlassenListe;
		private Label lbl_BerichtInfo;
		private RadioButton RBut_Stundentafeln;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// Drucken der Unterrichtsverteilung
		private int[] Prt_AnzSeiten;
		/// <summary>
		/// 1-based number of the next page to draw; reset to 1 in BeginPrint and advanced once per
		/// PrintPage call, so it also indexes Prt_TabInhalt as Prt_AktSeite-1.
		/// </summary>
		private int Prt_AktSeite;
		/// <summary>
		/// Printable area taken from Drucken.CalculatePrintArea; PrintPage draws with the page unit
		/// set to millimetres, so all coordinates derived from it are in millimetres.
		/// </summary>
		private RectangleF Prt_mmMargins;
		/// <summary>
		/// One row per printed page with five entries: first class index, first table row, last
		/// class index, last table row (rows are 1-based and inclusive), and the index of the first
		/// subject on that page.
		/// </summary>
		private int[,] Prt_TabInhalt;
		/// <summary>
		/// Index 0 is the width of one class column, index 1 the height of one teacher row, both in
		/// millimetres.
		/// </summary>
		private float[] Prt_TabZellenGroesse;
		/// <summary>
		/// Graphics of the page being drawn; only valid during the current PrintPage call.
		/// </summary>
		private Graphics Prt_G;

		public Form_Druckauswahl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Setting Checked after InitializeComponent raises CheckedChanged, so UpdateDialog
			// runs once and the form opens with the class selector shown for the default report.
			this.BerichtsTyp = BerichtsTypen.UzvStandard;
			RBut_Uzv.Checked = true;
			this.pAuswahlKlassen = new KlassenListe();
			this.pKlasse = new DorleTix.Klasse();

			// The dialog only offers printing the whole document; PrintPage has no handling for a
			// page range.
			PrintDlg.AllowSomePages = false;
			// Starts from the printer settings shared across the program, so the last printer
			// chosen anywhere is preselected.
			PrintDlg.PrinterSettings = Drucken.PRTSettings;
			// Margins are in hundredths of an inch: 59 is about 15 mm and 79 about 20 mm, the
			// wider left margin leaving room on the binding side of the landscape page.
			PrintDoc_Uzv.DefaultPageSettings.Margins.Top = 59;
			PrintDoc_Uzv.DefaultPageSettings.Margins.Bottom = 59;
			PrintDoc_Uzv.DefaultPageSettings.Margins.Left = 79;
			PrintDoc_Uzv.DefaultPageSettings.Margins.Right = 59;
			PrintDoc_Uzv.DefaultPageSettings.Landscape = true;
			// The compact table uses narrower margins (40 is about 10 mm, 69 about 17.5 mm) to fit
			// more columns and rows per page.
			PrintDoc_UzvKompakt.DefaultPageSettings.Margins.Top = 40;
			PrintDoc_UzvKompakt.DefaultPageSettings.Margins.Bottom = 40;
			PrintDoc_UzvKompakt.DefaultPageSettings.Margins.Left = 69;
			PrintDoc_UzvKompakt.DefaultPageSettings.Margins.Right = 40;
			PrintDoc_UzvKompakt.DefaultPageSettings.Landscape = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only releases the designer components when called from Dispose(); the finalizer path
			// leaves managed objects alone.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Druckauswahl));
			this.RBut_Uzv = new System.Windows.Forms.RadioButton();
			this.Lbl_Bericht_Auswahl = new System.Windows.Forms.Label();
			this.Lbl_Schritt_1 = new System.Windows.Forms.Label();
			this.RBut_Uzv_Kompakt = new System.Windows.Forms.RadioButton();
			this.RBut_Klassenhistorie = new System.Windows.Forms.RadioButton();
			this.RBut_Lehrer_Kompakt = new System.Windows.Forms.RadioButton();
			this.RBut_Lehrer_Ausfuehrlich1 = new System.Windows.Forms.RadioButton();
			this.RBut_Lehrer_Ausfuehrlich2 = new System.Windows.Forms.RadioButton();
			this.But_Schliessen = new System.Windows.Forms.Button();
			this.Control_KlassenAuswahl_1 = new DorleTix.Control_KlassenAuswahl();
			this.Lbl_Schritt_2 = new System.Windows.Forms.Label();
			this.Lbl_Daten_Auswahl = new System.Windows.Forms.Label();
			this.Lbl_Schritt_3 = new System.Windows.Forms.Label();
			this.Lbl_Druckstarten = new System.Windows.Forms.Label();
			this.But_Drucken = new System.Windows.Forms.Button();
			this.Control_LehrerAuswahl_1 = new DorleTix.Control_LehrerAuswahl();
			this.But_Hilfe = new System.Windows.Forms.Button();
			this.PrintDlg = new System.Windows.Forms.PrintDialog();
			this.PrintDoc_Uzv = new System.Drawing.Printing.PrintDocument();
			this.PrintDoc_UzvKompakt = new System.Drawing.Printing.PrintDocument();
			this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
			this.RBut_Faecher = new System.Windows.Forms.RadioButton();
			this.Lbl_Info_Schritt2 = new System.Windows.Forms.Label();
			this.RBut_Stunden = new System.Windows.Forms.RadioButton();
			this.Lbl_Info_Zeit = new System.Windows.Forms.Label();
			this.RBut_StundenKorrekturen = new System.Windows.Forms.RadioButton();
			this.RBut_KlassenListe = new System.Windows.Forms.RadioButton();
			this.lbl_BerichtInfo = new System.Windows.Forms.Label();
			this.RBut_Stundentafeln = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// RBut_Uzv
			// 
			this.RBut_Uzv.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RBut_Uzv.Location = new System.Drawing.Point(16, 88);
			this.RBut_Uzv.Name = "RBut_Uzv";
			this.RBut_Uzv.Size = new System.Drawing.Size(216, 24);
			this.RBut_Uzv.TabIndex = 0;
			this.RBut_Uzv.Text = "Unterrichtsverteilung";
			this.RBut_Uzv.MouseLeave += new System.EventHandler(this.RBut_MouseLeave);
			this.RBut_Uzv.MouseEnter += new System.EventHandler(this.RBut_MouseEnter);
			this.RBut_Uzv.CheckedChanged += new System.EventHandler(this.RBut_Uzv_CheckedChanged);
			// 
			// Lbl_Bericht_Auswahl
			// 
			this.Lbl_Bericht_Auswahl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Lbl_Bericht_Auswahl.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_Bericht_Auswahl.Location = new System.Drawing.Point(16, 48);
			this.Lbl_Bericht_Auswahl.Name = "Lbl_Bericht_Auswahl";
			this.Lbl_Bericht_Auswahl.Size = new System.Drawing.Size(224, 32);
			this.Lbl_Bericht_Auswahl.TabIndex = 1;
			this.Lbl_Bericht_Auswahl.Text = "Wählen Sie aus, welchen Bericht Sie drucken möchten.";
			// 
			// Lbl_Schritt_1
			// 
			this.Lbl_Schritt_1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.Lbl_Schritt_1.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_Schritt_1.Location = new System.Drawing.Point(16, 16);
			this.Lbl_Schritt_1.Name = "Lbl_Schritt_1";
			this.Lbl_Schritt_1.Size = new System.Drawing.Size(80, 16);
			this.Lbl_Schritt_1.TabIndex = 2;
			this.Lbl_Schritt_1.Text = "Schritt 1";
			// 
			// RBut_Uzv_Kompakt
			// 
			this.RBut_Uzv_Kompakt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RBut_Uzv_Kompakt.Location = new System.Drawing.Point(16, 114);
			this.RBut_Uzv_Kompakt.Name = "RBut_Uzv_Kompakt";
			this.RBut_Uzv_Kompakt.Size = new System.Drawing.Size(216, 24);
			this.RBut_Uzv_Kompakt.TabIndex = 1;
			this.RBut_Uzv_Kompakt.Text = "Unterrichtsverteilung kompakt";
			this.RBut_Uzv_Kompakt.MouseLeave += new System.EventHandler(this.RBut_MouseLeave);
			this.RBut_Uzv_Kompakt.MouseEnter += new System.EventHandler(this.RBut_MouseEnter);
			this.RBut_Uzv_Kompakt.CheckedChanged += new System.EventHandler(this.RBut_Uzv_Kompakt_CheckedChanged);
			// 
			// RBut_Klassenhistorie
			// 
			this.RBut_Klassenhistorie.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RBut_Klassenhistorie.Location = new System.Drawing.Point(16, 372);
			this.RBut_Klassenhistorie.Name = "RBut_Klassenhistorie";
			this.RBut_Klassenhistorie.Size = new System.Drawing.Size(216, 24);
			this.RBut_Klassenhistorie.TabIndex = 9;
			this.RBut_Klassenhistorie.Text = "Klassenhistorie";
			this.RBut_Klassenhistorie.MouseLeave += new System.EventHandler(this.RBut_MouseLeave);
			this.RBut_Klassenhistorie.MouseEnter += new System.EventHandler(this.RBut_MouseEnter);
			this.RBut_Klassenhistorie.CheckedChanged += new System.EventHandler(this.RBut_Klassenhistorie_CheckedChanged);
			// 
			// RBut_Lehrer_Kompakt
			// 
			this.RBut_Lehrer_Kompakt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RBut_Lehrer_Kompakt.Location = new System.Drawing.Point(16, 166);
			this.RBut_Lehrer_Kompakt.Name = "RBut_Lehrer_Kompakt";
			this.RBut_Lehrer_Kompakt.Size = new System.Drawing.Size(256, 24);
			this.RBut_Lehrer_Kompakt.TabIndex = 2;
			this.RBut_Lehrer_Kompakt.Text = "Lehrerübersicht, kompakte Version";
			this.RBut_Lehrer_Kompakt.MouseLeave += new System.EventHandler(this.RBut_MouseLeave);
			this.RBut_Lehrer_Kompakt.MouseEnter += new System.EventHandler(this.RBut_MouseEnter);
			this.RBut_Lehrer_Kompakt.CheckedChanged += new System.EventHandler(this.RBut_Lehrer_Kompakt_CheckedChanged);
			// 
			// RBut_Lehrer_Ausfuehrlich1
			// 
			this.RBut_Lehrer_Ausfuehrlich1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RBut_Lehrer_Ausfuehrlich1.Location = new System.Drawing.Point(16, 192);
			this.RBut_Lehrer_Ausfuehrlich1.Name = "RBut_Lehrer_Ausfuehrlich1";
			this.RBut_Lehrer_Ausfuehrlich1.Size = new System.Drawing.Size(256, 36);
			this.RBut_Lehrer_Ausfuehrlich1.TabIndex = 3;
			this.RBut_Lehrer_Ausfuehrlich1.Text = "Lehrerübersicht, ausführliche Version, fortlaufend";
			this.RBut_Lehrer_Ausfuehrlich1.MouseLeave += new System.EventHandler(this.RBut_MouseLeave);
			this.RBut_Lehrer_Ausfuehrlich1.MouseEnter += new System.EventHandler(this.RBut_MouseEnter);
			this.RBut_Lehrer_Ausfuehrlich1.CheckedChanged += new System.EventHandler(this.RBut_Lehrer_Ausfuehrlich1_CheckedChanged);
			// 
			// RBut_Lehrer_Ausfuehrlich2
			// 
			this.RBut_Lehrer_Ausfuehrlich2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RBut_Lehrer_Ausfuehrlich2.Location = new System.Drawing.Point(16, 230);
			this.RBut_Lehrer_Ausfuehrlich2.Name = "RBut_Lehrer_Ausfuehrlich2";
			this.RBut_Lehrer_Ausfuehrlich2.Size = new System.Drawing.Size(256, 36);
			this.RBut_Lehrer_Ausfuehrlich2.TabIndex = 4;
			this.RBut_Lehrer_Ausfuehrlich2.Text = "Lehrerübersicht, ausführliche Version, eine Lehrkraft pro Seite";
			this.RBut_Lehrer_Ausfuehrlich2.MouseLeave += new System.EventHandler(this.RBut_MouseLeave);
			this.RBut_Lehrer_Ausfuehrlich2.MouseEnter += new System.EventHandler(this.RBut_MouseEnter);
			this.RBut_Lehrer_Ausfuehrlich2.CheckedChanged += new System.EventHandler(this.RBut_Lehrer_Ausfuehrlich2_CheckedChanged);
			// 
			// But_Schliessen
			// 
			this.But_Schliessen.Anchor = (AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right));
			this.But_Schliessen.BackColor = System.Drawing.SystemColors.Control;
			this.But_Schliessen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.But_Schliessen.Location = new System.Drawing.Point(528, 491);
			this.But_Schliessen.Name = "But_Schliessen";
			this.But_Schliessen.Size = new System.Drawing.Size(75, 23);
			this.But_Schliessen.TabIndex = 12;
			this.But_Schliessen.Text = "Abbrechen";
			this.But_Schliessen.UseVisualStyleBackColor = false;
			// 
			// Control_KlassenAuswahl_1
			// 
			this.Control_KlassenAuswahl_1.Anchor = (AnchorStyles) ((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
			this.Control_KlassenAuswahl_1.BackColor = System.Drawing.SystemColors.Window;
			this.Control_KlassenAuswahl_1.Location = new System.Drawing.Point(288, 88);
			this.Control_KlassenAuswahl_1.Name = "Control_KlassenAuswahl_1";
			this.Control_KlassenAuswahl_1.Size = new System.Drawing.Size(216, 395);
			this.Control_KlassenAuswahl_1.TabIndex = 10;
			// 
			// Lbl_Schritt_2
			// 
			this.Lbl_Schritt_2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.Lbl_Schritt_2.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_Schritt_2.Location = new System.Drawing.Point(296, 16);
			this.Lbl_Schritt_2.Name = "Lbl_Schritt_2";
			this.Lbl_Schritt_2.Size = new System.Drawing.Size(88, 16);
			this.Lbl_Schritt_2.TabIndex = 15;
			this.Lbl_Schritt_2.Text = "Schritt 2";
			// 
			// Lbl_Daten_Auswahl
			// 
			this.Lbl_Daten_Auswahl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Lbl_Daten_Auswahl.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_Daten_Auswahl.Location = new System.Drawing.Point(296, 48);
			this.Lbl_Daten_Auswahl.Name = "Lbl_Daten_Auswahl";
			this.Lbl_Daten_Auswahl.Size = new System.Drawing.Size(208, 32);
			this.Lbl_Daten_Auswahl.TabIndex = 14;
			this.Lbl_Daten_Auswahl.Text = "Wählen Sie aus, was Sie drucken möchten.";
			// 
			// Lbl_Schritt_3
			// 
			this.Lbl_Schritt_3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.Lbl_Schritt_3.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_Schritt_3.Location = new System.Drawing.Point(536, 16);
			this.Lbl_Schritt_3.Name = "Lbl_Schritt_3";
			this.Lbl_Schritt_3.Size = new System.Drawing.Size(72, 16);
			this.Lbl_Schritt_3.TabIndex = 17;
			this.Lbl_Schritt_3.Text = "Schritt 3";
			// 
			// Lbl_Druckstarten
			// 
			this.Lbl_Druckstarten.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Lbl_Druckstarten.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_Druckstarten.Location = new System.Drawing.Point(536, 48);
			this.Lbl_Druckstarten.Name = "Lbl_Druckstarten";
			this.Lbl_Druckstarten.Size = new System.Drawing.Size(192, 24);
			this.Lbl_Druckstarten.TabIndex = 16;
			this.Lbl_Druckstarten.Text = "Drücken Sie auf \'Drucken...\'.";
			// 
			// But_Drucken
			// 
			this.But_Drucken.BackColor = System.Drawing.SystemColors.Control;
			this.But_Drucken.Image = ((System.Drawing.Image)(resources.GetObject("But_Drucken.Image")));
			this.But_Drucken.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.But_Drucken.Location = new System.Drawing.Point(568, 96);
			this.But_Drucken.Name = "But_Drucken";
			this.But_Drucken.Size = new System.Drawing.Size(104, 40);
			this.But_Drucken.TabIndex = 11;
			this.But_Drucken.Text = "Drucken...";
			this.But_Drucken.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.But_Drucken.UseVisualStyleBackColor = false;
			this.But_Drucken.Click += new System.EventHandler(this.But_Drucken_Click);
			// 
			// Control_LehrerAuswahl_1
			// 
			this.Control_LehrerAuswahl_1.Anchor = (AnchorStyles) ((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
			this.Control_LehrerAuswahl_1.BackColor = System.Drawing.SystemColors.Window;
			this.Control_LehrerAuswahl_1.Location = new System.Drawing.Point(288, 88);
			this.Control_LehrerAuswahl_1.Name = "Control_LehrerAuswahl_1";
			this.Control_LehrerAuswahl_1.Size = new System.Drawing.Size(216, 395);
			this.Control_LehrerAuswahl_1.TabIndex = 10;
			// 
			// But_Hilfe
			// 
			this.But_Hilfe.Anchor = (AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right));
			this.But_Hilfe.BackColor = System.Drawing.SystemColors.Control;
			this.But_Hilfe.Location = new System.Drawing.Point(640, 491);
			this.But_Hilfe.Name = "But_Hilfe";
			this.But_Hilfe.Size = new System.Drawing.Size(75, 23);
			this.But_Hilfe.TabIndex = 13;
			this.But_Hilfe.Text = "Hilfe";
			this.But_Hilfe.UseVisualStyleBackColor = false;
			this.But_Hilfe.Click += new System.EventHandler(this.But_Hilfe_Click);
			// 
			// PrintDoc_Uzv
			// 
			this.PrintDoc_Uzv.DocumentName = "Unterrichtsverteilung";
			this.PrintDoc_Uzv.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDoc_Uzv_PrintPage);
			this.PrintDoc_Uzv.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.PrintDoc_Uzv_BeginPrint);
			// 
			// PrintDoc_UzvKompakt
			// 
			this.PrintDoc_UzvKompakt.DocumentName = "Unterrichtsverteilung kompakt";
			this.PrintDoc_UzvKompakt.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDoc_Uzv_PrintPage);
			this.PrintDoc_UzvKompakt.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.PrintDoc_Uzv_BeginPrint);
			// 
			// printPreviewDialog1
			// 
			this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog1.Enabled = true;
			this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			this.printPreviewDialog1.Visible = false;
			// 
			// RBut_Faecher
			// 
			this.RBut_Faecher.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RBut_Faecher.Location = new System.Drawing.Point(16, 294);
			this.RBut_Faecher.Name = "RBut_Faecher";
			this.RBut_Faecher.Size = new System.Drawing.Size(256, 24);
			this.RBut_Faecher.TabIndex = 6;
			this.RBut_Faecher.Text = "Fächerübersicht";
			this.RBut_Faecher.MouseLeave += new System.EventHandler(this.RBut_MouseLeave);
			this.RBut_Faecher.MouseEnter += new System.EventHandler(this.RBut_MouseEnter);
			this.RBut_Faecher.CheckedChanged += new System.EventHandler(this.RBut_Faecher_CheckedChanged);
			// 
			// Lbl_Info_Schritt2
			// 
			this.Lbl_Info_Schritt2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Lbl_Info_Schritt2.Location = new System.Drawing.Point(296, 91);
			this.Lbl_Info_Schritt2.Name = "Lbl_Info_Schritt2";
			this.Lbl_Info_Schritt2.Size = new System.Drawing.Size(200, 133);
			this.Lbl_Info_Schritt2.TabIndex = 32;
			this.Lbl_Info_Schritt2.Text = "Für die Fächerübersicht gibt es keine weiteren Auswahlmöglich-keiten.";
			// 
			// RBut_Stunden
			// 
			this.RBut_Stunden.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RBut_Stunden.Location = new System.Drawing.Point(16, 268);
			this.RBut_Stunden.Name = "RBut_Stunden";
			this.RBut_Stunden.Size = new System.Drawing.Size(256, 24);
			this.RBut_Stunden.TabIndex = 5;
			this.RBut_Stunden.Text = "Lehrerliste mit Unterrichtszeiten";
			this.RBut_Stunden.MouseLeave += new System.EventHandler(this.RBut_MouseLeave);
			this.RBut_Stunden.MouseEnter += new System.EventHandler(this.RBut_MouseEnter);
			this.RBut_Stunden.CheckedChanged += new System.EventHandler(this.RBut_Stunden_CheckedChanged);
			// 
			// Lbl_Info_Zeit
			// 
			this.Lbl_Info_Zeit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Lbl_Info_Zeit.Location = new System.Drawing.Point(536, 160);
			this.Lbl_Info_Zeit.Name = "Lbl_Info_Zeit";
			this.Lbl_Info_Zeit.Size = new System.Drawing.Size(200, 96);
			this.Lbl_Info_Zeit.TabIndex = 35;
			this.Lbl_Info_Zeit.Text = "Bitte beachten Sie: Insbesondere beim Drucken über ein Netzwerk kann es eine Weile" +
				" dauern, bis der Druckauftrag abgearbeitet ist. Haben Sie also etwas Geduld.";
			// 
			// RBut_StundenKorrekturen
			// 
			this.RBut_StundenKorrekturen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RBut_StundenKorrekturen.Location = new System.Drawing.Point(16, 320);
			this.RBut_StundenKorrekturen.Name = "RBut_StundenKorrekturen";
			this.RBut_StundenKorrekturen.Size = new System.Drawing.Size(256, 24);
			this.RBut_StundenKorrekturen.TabIndex = 7;
			this.RBut_StundenKorrekturen.Text = "Stundenkorrekturen";
			this.RBut_StundenKorrekturen.MouseLeave += new System.EventHandler(this.RBut_MouseLeave);
			this.RBut_StundenKorrekturen.MouseEnter += new System.EventHandler(this.RBut_MouseEnter);
			this.RBut_StundenKorrekturen.CheckedChanged += new System.EventHandler(this.RBut_StundenKorrekturen_CheckedChanged);
			// 
			// RBut_KlassenListe
			// 
			this.RBut_KlassenListe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RBut_KlassenListe.Location = new System.Drawing.Point(16, 346);
			this.RBut_KlassenListe.Name = "RBut_KlassenListe";
			this.RBut_KlassenListe.Size = new System.Drawing.Size(256, 24);
			this.RBut_KlassenListe.TabIndex = 8;
			this.RBut_KlassenListe.Text = "Klassenübersicht";
			this.RBut_KlassenListe.MouseLeave += new System.EventHandler(this.RBut_MouseLeave);
			this.RBut_KlassenListe.MouseEnter += new System.EventHandler(this.RBut_MouseEnter);
			this.RBut_KlassenListe.CheckedChanged += new System.EventHandler(this.RBut_KlassenListe_CheckedChanged);
			// 
			// lbl_BerichtInfo
			// 
			this.lbl_BerichtInfo.AutoSize = true;
			this.lbl_BerichtInfo.BackColor = System.Drawing.SystemColors.Info;
			this.lbl_BerichtInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbl_BerichtInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_BerichtInfo.Location = new System.Drawing.Point(33, 471);
			this.lbl_BerichtInfo.Margin = new System.Windows.Forms.Padding(1);
			this.lbl_BerichtInfo.Name = "lbl_BerichtInfo";
			this.lbl_BerichtInfo.Padding = new System.Windows.Forms.Padding(3);
			this.lbl_BerichtInfo.Size = new System.Drawing.Size(251, 40);
			this.lbl_BerichtInfo.TabIndex = 38;
			this.lbl_BerichtInfo.Text = "Dies ist der Bereichfür die Informationen\r\nzu den einzelnen Berichten.";
			this.lbl_BerichtInfo.Visible = false;
			// 
			// RBut_Stundentafeln
			// 
			this.RBut_Stundentafeln.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RBut_Stundentafeln.Location = new System.Drawing.Point(16, 140);
			this.RBut_Stundentafeln.Name = "RBut_Stundentafeln";
			this.RBut_Stundentafeln.Size = new System.Drawing.Size(216, 24);
			this.RBut_Stundentafeln.TabIndex = 39;
			this.RBut_Stundentafeln.Text = "Stundentafeln";
			this.RBut_Stundentafeln.MouseLeave += new System.EventHandler(this.RBut_MouseLeave);
			this.RBut_Stundentafeln.MouseEnter += new System.EventHandler(this.RBut_MouseEnter);
			this.RBut_Stundentafeln.CheckedChanged += new System.EventHandler(this.RBut_Stundentafeln_CheckedChanged);
			// 
			// Form_Druckauswahl
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(746, 530);
			this.Controls.Add(this.lbl_BerichtInfo);
			this.Controls.Add(this.RBut_KlassenListe);
			this.Controls.Add(this.RBut_StundenKorrekturen);
			this.Controls.Add(this.Lbl_Info_Zeit);
			this.Controls.Add(this.RBut_Stunden);
			this.Controls.Add(this.Lbl_Info_Schritt2);
			this.Controls.Add(this.RBut_Faecher);
			this.Controls.Add(this.RBut_Klassenhistorie);
			this.Controls.Add(this.But_Hilfe);
			this.Controls.Add(this.Control_LehrerAuswahl_1);
			this.Controls.Add(this.But_Drucken);
			this.Controls.Add(this.Lbl_Schritt_3);
			this.Controls.Add(this.Lbl_Druckstarten);
			this.Controls.Add(this.Lbl_Schritt_2);
			this.Controls.Add(this.Lbl_Daten_Auswahl);
			this.Controls.Add(this.Control_KlassenAuswahl_1);
			this.Controls.Add(this.But_Schliessen);
			this.Controls.Add(this.RBut_Lehrer_Ausfuehrlich2);
			this.Controls.Add(this.RBut_Lehrer_Ausfuehrlich1);
			this.Controls.Add(this.RBut_Lehrer_Kompakt);
			this.Controls.Add(this.RBut_Uzv_Kompakt);
			this.Controls.Add(this.Lbl_Schritt_1);
			this.Controls.Add(this.Lbl_Bericht_Auswahl);
			this.Controls.Add(this.RBut_Uzv);
			this.Controls.Add(this.RBut_Stundentafeln);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_Druckauswahl";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Dokument zum Drucken auswählen";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		// Ereignisbehandlung
		private void RBut_Uzv_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged also fires on the button that loses its check; testing Checked makes
			// only the newly selected button change the report type.
			if (RBut_Uzv.Checked)
			{
				this.BerichtsTyp = BerichtsTypen.UzvStandard;
				this.UpdateDialog();
			}
		}

		/// <summary>
		/// Same pattern as above for every report button: record the type, then let UpdateDialog
		/// switch the step 2 controls.
		/// </summary>
		private void RBut_Uzv_Kompakt_CheckedChanged(object sender, System.EventArgs e)
		{
			if (RBut_Uzv_Kompakt.Checked)
			{
				this.BerichtsTyp = BerichtsTypen.UzvKompakt;
				this.UpdateDialog();
			}
		}

		private void RBut_Stundentafeln_CheckedChanged(object sender, System.EventArgs e)
		{
			if (RBut_Stundentafeln.Checked)
			{
				this.BerichtsTyp = BerichtsTypen.Stundentafel;
				this.UpdateDialog();
			}
		}

		private void RBut_Klassenhistorie_CheckedChanged(object sender, System.EventArgs e)
		{
			if (RBut_Klassenhistorie.Checked)
			{
				this.BerichtsTyp = BerichtsTypen.Klassenhistorie;
				this.UpdateDialog();
			}
		}

		private void RBut_Lehrer_Kompakt_CheckedChanged(object sender, System.EventArgs e)
		{
			if (RBut_Lehrer_Kompakt.Checked)
			{
				this.BerichtsTyp = BerichtsTypen.LehrerKompakt;
				this.UpdateDialog();
			}
		}

		private void RBut_Lehrer_Ausfuehrlich1_CheckedChanged(object sender, System.EventArgs e)
		{
			if (RBut_Lehrer_Ausfuehrlich1.Checked)
			{
				this.BerichtsTyp = BerichtsTypen.LehrerAusfuehrlich1;
				this.UpdateDialog();
			}
		}

		private void RBut_Lehrer_Ausfuehrlich2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (RBut_Lehrer_Ausfuehrlich2.Checked)
			{
				this.BerichtsTyp = BerichtsTypen.LehrerAusfuehrlich2;
				this.UpdateDialog();
			}
		}

		private void RBut_Faecher_CheckedChanged(object sender, System.EventArgs e)
		{
			if (RBut_Faecher.Checked)
			{
				this.BerichtsTyp = BerichtsTypen.Faecher;
				this.UpdateDialog();
			}
		}

		private void RBut_StundenKorrekturen_CheckedChanged(object sender, System.EventArgs e)
		{
			if (RBut_StundenKorrekturen.Checked)
			{
				this.BerichtsTyp = BerichtsTypen.UzvStundenKorrekturen;
				this.UpdateDialog();
			}
		}

		private void RBut_Stunden_CheckedChanged(object sender, System.EventArgs e)
		{
			if (RBut_Stunden.Checked)
			{
				this.BerichtsTyp = BerichtsTypen.LehrerStunden;
				this.UpdateDialog();
			}
		}

		private void RBut_KlassenListe_CheckedChanged(object sender, System.EventArgs e)
		{
			if (RBut_KlassenListe.Checked)
			{
				this.BerichtsTyp = BerichtsTypen.KlassenStunden;
				this.UpdateDialog();
			}
		}

		/// <summary>
		/// Validates the selection for the chosen report, prepares the PrintDocument, shows the
		/// print dialog and prints; the form closes afterwards unless a required selection was
		/// empty, in which case it stays open for correction.
		/// </summary>
		private void But_Drucken_Click(object sender, System.EventArgs e)
		{
			string druckTitel = "";
			Form_Klassenhistorie2 formKlassenhistorie;
			Form_LehrerInfo formLehrerInfo;
			Form_LehrerInfo formLehrerInfoLang;
			Form_LehrerInfo formLehrerInfoLang2;
			Form_StundentafelInfo formStundentafeln;
			Form_StundenInfo formStundenInfo;
			Form_FaecherInfo formFaecherInfo;
			Form_StundenKorrekturInfo formStundenKorrekturInfo;
			Form_KlassenListe formKlassenListe;

			switch (this.BerichtsTyp)
			{
				case BerichtsTypen.UzvStandard:
					// The table handlers read pAuswahlKlassen, so the selector's current choice
					// must be copied here before Print starts them.
					this.pAuswahlKlassen = Control_KlassenAuswahl_1.DXC_Auswahl;
					if (this.pAuswahlKlassen.Count == 0)
					{
						MessageBox.Show(
							"Sie haben keine Auswahl getroffen, was gedruckt werden soll.",
							UZV_Environment.GetErrorMsgCaption(1),
							System.Windows.Forms.MessageBoxButtons.OK, 
							System.Windows.Forms.MessageBoxIcon.Asterisk,
							MessageBoxDefaultButton.Button1,
							0
							);
						return;
					}
					else
					{
						druckTitel = "Unterrichtsverteilung";
						// Only the document is chosen here; page layout is computed later in
						// PrintDoc_Uzv_BeginPrint when Print is called.
						this.Prt_Document = this.PrintDoc_Uzv;
					}
					break;
				case BerichtsTypen.UzvKompakt:
					this.pAuswahlKlassen = Control_KlassenAuswahl_1.DXC_Auswahl;
					if (this.pAuswahlKlassen.Count == 0)
					{
						MessageBox.Show(
							"Sie haben keine Auswahl getroffen, was gedruckt werden soll.",
							UZV_Environment.GetErrorMsgCaption(1),
							System.Windows.Forms.MessageBoxButtons.OK, 
							System.Windows.Forms.MessageBoxIcon.Asterisk,
							MessageBoxDefaultButton.Button1,
							0
							);
						return;
					}
					else
					{
						druckTitel = "Unterrichtsverteilung";
						this.Prt_Document = this.PrintDoc_UzvKompakt;
					}
					break;
				case BerichtsTypen.Stundentafel:
					// Reports without a step 2 choice let their helper form build the output for
					// the whole current school year and expose a ready PrintDocument.
					formStundentafeln = new Form_StundentafelInfo();
					druckTitel = "Liste der Stundentafeln";
					formStundentafeln.ErstelleAusgabe(
						null,
						this.pAktSchuljahr, 
						this.pSchuldaten,
						null);
					this.Prt_Document = formStundentafeln.PrintDoc;
					break;
				case BerichtsTypen.Klassenhistorie:
					this.pAuswahlKlassen = Control_KlassenAuswahl_1.DXC_Auswahl;
					if (this.pAuswahlKlassen.Count == 0)
					{
						MessageBox.Show(
							"Sie haben keine Auswahl getroffen, was gedruckt werden soll.",
							UZV_Environment.GetErrorMsgCaption(1),
							System.Windows.Forms.MessageBoxButtons.OK, 
							System.Windows.Forms.MessageBoxIcon.Asterisk,
							MessageBoxDefaultButton.Button1,
							0
							);
						return;
					}
						// The class history is printed as a separate job per class, so this case
						// runs its own dialog and print loop and is excluded from the shared
						// printing code below.
						formKlassenhistorie = new Form_Klassenhistorie2();
						this.Prt_Document = formKlassenhistorie.PrintDoc;

						this.PrintDlg.Document = this.Prt_Document;
						this.PrintDlg.PrinterSettings = Drucken.PRTSettings;
						// The dialog's page defaults are taken from the document, so the
						// orientation shown to the user matches the report.
						this.PrintDlg.PrinterSettings.DefaultPageSettings.Landscape = Prt_Document.DefaultPageSettings.Landscape;
						this.PrintDlg.PrinterSettings.DefaultPageSettings.Margins = Prt_Document.DefaultPageSettings.Margins;

						if (this.PrintDlg.ShowDialog() == DialogResult.OK)
						{
							// Writes the user's choice back to the shared settings so the next
							// print job in the program starts with it.
							Drucken.PRTSettings = PrintDlg.PrinterSettings;
							this.Prt_Document.PrinterSettings = Drucken.PRTSettings;
							try
							{
								// One form instance is reused; each pass rebuilds its output for
								// the next class before Print. An exception stops the remaining
								// classes because the try encloses the whole loop.
								foreach (DorleTix.Klasse kl in this.pAuswahlKlassen)
								{
									// The last argument depends on the orientation the user picked
									// in the dialog, so the layout follows that choice.
									if (this.PrintDlg.PrinterSettings.DefaultPageSettings.Landscape)
									{
										formKlassenhistorie.ErstelleAusgabe(
											null, 
											this.pAktSchuljahr, 
											kl, 
											this.pSchuldaten, 
											null,
											14);
									}
									else
									{
										formKlassenhistorie.ErstelleAusgabe(
											null, 
											this.pAktSchuljahr, 
											kl, 
											this.pSchuldaten, 
											null,
											8);
									}
									Prt_Document.Print();
								}
							}
							catch (Exception ex)
							{
								MessageBox.Show(
									"Die Klassenhistorie konnte nicht gedruckt werden." +
									"\nGrund:\n" +
									ex.Message +
									"\n" +
									ex.StackTrace,
									"Fehler beim Drucken des Berichts",
									MessageBoxButtons.OK,
									MessageBoxIcon.Error, 
									MessageBoxDefaultButton.Button1,
									0
									);
							}
						}
					break;
				case BerichtsTypen.KlassenInfo:
					break;
				case BerichtsTypen.LehrerKompakt:
					// Teacher reports read the teacher selector directly and pass its list to the
					// helper form rather than storing it in a field.
					if (this.Control_LehrerAuswahl_1.DXC_Auswahl.Count == 0)
					{
						MessageBox.Show(
							"Sie haben keine Auswahl getroffen, was gedruckt werden soll.",
							UZV_Environment.GetErrorMsgCaption(1),
							System.Windows.Forms.MessageBoxButtons.OK, 
							System.Windows.Forms.MessageBoxIcon.Asterisk,
							MessageBoxDefaultButton.Button1,
							0
							);
						return;
					}
					else
					{
						formLehrerInfo = new Form_LehrerInfo();
						druckTitel = "Lehrerübersicht";
						formLehrerInfo.SetzeDaten(null,this.pAktSchuljahr,this.Control_LehrerAuswahl_1.DXC_Auswahl,this.pSchuldaten);
						formLehrerInfo.DXC_Ausfuehrlich = false;
						this.Prt_Document = formLehrerInfo.PrintDoc_Lehrer;
					}
					break;
				case BerichtsTypen.LehrerAusfuehrlich1:
					if (this.Control_LehrerAuswahl_1.DXC_Auswahl.Count == 0)
					{
						MessageBox.Show(
							"Sie haben keine Auswahl getroffen, was gedruckt werden soll.",
							UZV_Environment.GetErrorMsgCaption(1),
							System.Windows.Forms.MessageBoxButtons.OK, 
							System.Windows.Forms.MessageBoxIcon.Asterisk,
							MessageBoxDefaultButton.Button1,
							0
							);
						return;
					}
					else
					{
						formLehrerInfoLang = new Form_LehrerInfo();
						druckTitel = "Lehrerübersicht";
						formLehrerInfoLang.SetzeDaten(null,this.pAktSchuljahr,this.Control_LehrerAuswahl_1.DXC_Auswahl,this.pSchuldaten);
						// The two detailed teacher reports differ only in this flag: true prints
						// teachers continuously, false starts each teacher on a new page.
						formLehrerInfoLang.DXC_DruckFortlaufend = true;
						formLehrerInfoLang.DXC_Ausfuehrlich = true;
						this.Prt_Document = formLehrerInfoLang.PrintDoc_Lehrer_Lang;
					}
					break;
				case BerichtsTypen.LehrerAusfuehrlich2:
					if (this.Control_LehrerAuswahl_1.DXC_Auswahl.Count == 0)
					{
						MessageBox.Show(
							"Sie haben keine Auswahl getroffen, was gedruckt werden soll.",
							UZV_Environment.GetErrorMsgCaption(1),
							System.Windows.Forms.MessageBoxButtons.OK, 
							System.Windows.Forms.MessageBoxIcon.Asterisk,
							MessageBoxDefaultButton.Button1,
							0
							);
						return;
					}
					else
					{
						formLehrerInfoLang2 = new Form_LehrerInfo();
						druckTitel = "Lehrerübersicht";
						formLehrerInfoLang2.SetzeDaten(null,this.pAktSchuljahr,this.Control_LehrerAuswahl_1.DXC_Auswahl,this.pSchuldaten);
						formLehrerInfoLang2.DXC_DruckFortlaufend = false;
						formLehrerInfoLang2.DXC_Ausfuehrlich = true;
						this.Prt_Document = formLehrerInfoLang2.PrintDoc_Lehrer_Lang;
					}
					break;
				case BerichtsTypen.LehrerStunden:
					formStundenInfo = new Form_StundenInfo();
					druckTitel = "Lehrerliste mit Stundenübersicht";
					formStundenInfo.ErstelleAusgabe(
						null,
						this.pAktSchuljahr, 
						this.pSchuldaten,
						null);
					this.Prt_Document = formStundenInfo.PrintDoc;
					break;
				case BerichtsTypen.Faecher:
					formFaecherInfo = new Form_FaecherInfo();
					druckTitel = "Fächerübersicht";
					formFaecherInfo.ErstelleAusgabe(
						null,
						this.pAktSchuljahr, 
						this.pAktSchuljahr.Faecherliste,
						this.pSchuldaten,
						null);
					this.Prt_Document = formFaecherInfo.PrintDoc;
					break;
				case BerichtsTypen.UzvStundenKorrekturen:
					formStundenKorrekturInfo = new Form_StundenKorrekturInfo();
					druckTitel = "Liste der Stundenkorrekturen";
					formStundenKorrekturInfo.ErstelleAusgabe(
						null,
						this.pAktSchuljahr,
						this.pSchuldaten,
						null);
					this.Prt_Document = formStundenKorrekturInfo.PrintDoc;
					break;
				case BerichtsTypen.KlassenStunden:
					formKlassenListe = new Form_KlassenListe();
					druckTitel = "Klassenübersicht";
					formKlassenListe.ErstelleAusgabe(
						null,
						this.pAktSchuljahr,
						this.pSchuldaten,
						null);
					this.Prt_Document = formKlassenListe.PrintDoc;
					break;
				default:
					break;
			}
			// Shared print path for every report except the class history, which has already
			// printed above.
			if (this.BerichtsTyp != BerichtsTypen.Klassenhistorie)
			{
				// The shared settings are assigned after the document so the dialog shows them
				// rather than the document's own printer settings.
				this.PrintDlg.Document = this.Prt_Document;
				this.PrintDlg.PrinterSettings = Drucken.PRTSettings;
				this.PrintDlg.PrinterSettings.DefaultPageSettings.Landscape = Prt_Document.DefaultPageSettings.Landscape;
				this.PrintDlg.PrinterSettings.DefaultPageSettings.Margins = Prt_Document.DefaultPageSettings.Margins;

				if (this.PrintDlg.ShowDialog() == DialogResult.OK)
				{
					// On OK the choice is stored for later jobs and copied to the document; on
					// cancel nothing is printed and the form still closes below.
					Drucken.PRTSettings = PrintDlg.PrinterSettings;
					this.Prt_Document.PrinterSettings = Drucken.PRTSettings;
					try
					{
						// For the table reports this call runs BeginPrint and then PrintPage once
						// per page on this form.
						Prt_Document.Print();
					}
					catch (Exception ex)
					{
						MessageBox.Show(
							"Die " + 
							druckTitel + 
							" konnte nicht gedruckt werden." +
							"\nGrund:\n" +
							ex.Message +
							"\n\n" +
							"Bitte überprüfen Sie, ob der ausgewählte Drucker eingeschaltet und ordnungsgemäß angeschlossen ist.",
							"Fehler beim Drucken des Berichts",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error, 
							MessageBoxDefaultButton.Button1,
							0
							);
						// The message box shows only the exception message; the log keeps the full
						// exception text including the stack trace.
						UZV_Log.Log("Die " + 
							druckTitel + 
							" konnte nicht gedruckt werden.\n" +
							ex.ToString());
					}
				}
			}
			// Reached after printing, after cancelling the dialog and after the class history
			// branch; only an empty selection returns earlier.
			this.Close();
		}

		private void But_Hilfe_Click(object sender, System.EventArgs e)
		{
			// Opens the page for this dialog inside the program's help file, whose folder and file
			// name come from UZV_Environment.
			Help.ShowHelp(
				this,
				UZV_Environment.GetHelpPath() + UZV_Environment.GetHelpFile(),
				"05-programm-hilfe/Dialoge/Druckauswahl.htm");
		}

		/// <summary>
		/// Shows a short description of the report under the hovered button. Only the report radio
		/// buttons are wired to this handler, so the cast always yields a RadioButton and its Name
		/// selects the text.
		/// </summary>
		private void RBut_MouseEnter(object sender, System.EventArgs e)
		{
			RadioButton button = sender as System.Windows.Forms.RadioButton;
			switch (button.Name)
			{
				case "RBut_Uzv":
					this.lbl_BerichtInfo.Text = 
						"Die Tabelle der Unterrichtsverteilung in großer Schrift und\n" +
						"mit Platz für Notizen.";
					break;
				case "RBut_Uzv_Kompakt":
					this.lbl_BerichtInfo.Text = 
						"Die Tabelle der Unterrichtsverteilung platzsparend\n" +
						"in kleiner Schrift und eng formatiert.";
					break;
				case "RBut_Stundentafeln":
					this.lbl_BerichtInfo.Text = 
						"Die Liste der Stundentafeln, jede Tafel beginnt auf einer neuen Seite.";
					break;
				case "RBut_Klassenhistorie":
					this.lbl_BerichtInfo.Text = 
						"Die Historie der ausgewählten Klassen, eine Klasse pro Seite.";
					break;
				case "RBut_Lehrer_Kompakt":
					this.lbl_BerichtInfo.Text = 
						"Zweispaltig und fortlaufend gedruckt,\n" +
						"mit den wichtigsten Informationen zu den\n" +
						"Unterrichtsstunden der Lehrkräfte.";
					break;
				case "RBut_Lehrer_Ausfuehrlich1":
					this.lbl_BerichtInfo.Text = 
						"Zusätzlich Informationen zur Zeitaufteilung auf\n" +
						"Klassen und fachfremden Unterricht.";
					break;
				case "RBut_Lehrer_Ausfuehrlich2":
					this.lbl_BerichtInfo.Text = 
						"Zusätzlich Informationen zur Zeitaufteilung auf\n" +
						"Klassen und fachfremden Unterricht.";
					break;
				case "RBut_Stunden":
					this.lbl_BerichtInfo.Text = 
						"Liste aller Lehrkräfte mit der jeweiligen Zahl\n" +
						"der unterrichteten und noch freien Stunden.";
					break;
				case "RBut_Faecher":
					this.lbl_BerichtInfo.Text =
						"Bereits verplante und noch zu vergebende Unterrichtszeiten\n" +
						"der einzelnen Fächer.";
					break;
				case "RBut_StundenKorrekturen":
					this.lbl_BerichtInfo.Text =
						"Liste der Korrekturen bei den Unterrichtszeiten einzelner Klassen";
					break;
				case "RBut_KlassenListe":
					this.lbl_BerichtInfo.Text =
						"Bereits verplante und noch zu vergebende Unterrichtszeiten\n" +
						"in den einzelnen Klassen.";
					break;
				default:
					this.lbl_BerichtInfo.Text = "";
					break;
			}
			// The info label is moved 8 pixels below the hovered button, so it follows the pointer
			// down the list instead of staying at its designer position.
			lbl_BerichtInfo.Top = button.Bottom + 8;
			lbl_BerichtInfo.Visible = true;
		}

		/// <summary>
		/// Hides the info label again; its text stays until the next MouseEnter overwrites it.
		/// </summary>
		private void RBut_MouseLeave(object sender, System.EventArgs e)
		{
			lbl_BerichtInfo.Visible = false;
		}

		/// <summary>
		/// Die Anzeige des Dialogs wird aktualisiert; insbesondere werden bestimmte Controls
		/// ein- bzw. ausgeblendet und die Anzeigetexte angepasst.
		/// </summary>
		private void UpdateDialog()
		{
			// Both selectors sit at the same position, so each case shows at most one of them.
			// Reports with no choice hide both and show Lbl_Info_Schritt2 instead; the two table
			// reports fall into the default and show the class selector.
			switch(this.BerichtsTyp)
			{
				case BerichtsTypen.Stundentafel:
				{
					this.Control_LehrerAuswahl_1.Visible = false;
					this.Control_KlassenAuswahl_1.Visible = false;
					Lbl_Daten_Auswahl.Text = "Gehen Sie direkt zu Schritt 3.";
					this.Lbl_Info_Schritt2.Text = 
						"Für die Liste der Stundentafeln gibt es keine weiteren " +
						"Auswahlmöglichkeiten.";
					this.Lbl_Info_Schritt2.Visible = true;
					break;
				}
				case BerichtsTypen.Klassenhistorie:
				{
					this.Control_LehrerAuswahl_1.Visible = false;
					this.Control_KlassenAuswahl_1.Visible = true;
					Lbl_Daten_Auswahl.Text = "Wählen Sie aus, welche Klassen Sie drucken möchten.";
					this.Lbl_Info_Schritt2.Visible = false;
					break;
				}
				case BerichtsTypen.KlassenInfo:
				{
					this.Control_LehrerAuswahl_1.Visible = false;
					this.Control_KlassenAuswahl_1.Visible = true;
					Lbl_Daten_Auswahl.Text = "Wählen Sie aus, welche Klassen Sie drucken möchten.";
					this.Lbl_Info_Schritt2.Visible = false;
					break;
				}
				case BerichtsTypen.LehrerKompakt:
				{
					this.Control_LehrerAuswahl_1.Visible = true;
					this.Control_KlassenAuswahl_1.Visible = false;
					Lbl_Daten_Auswahl.Text = 
						"Wählen Sie aus, welche Lehrer Sie ausdrucken möchten.";
					this.Lbl_Info_Schritt2.Visible = false;
					break;
				}
				case BerichtsTypen.LehrerAusfuehrlich1:
				{
					this.Control_LehrerAuswahl_1.Visible = true;
					this.Control_KlassenAuswahl_1.Visible = false;
					Lbl_Daten_Auswahl.Text = 
						"Wählen Sie aus, welche Lehrer Sie ausdrucken möchten.";
					this.Lbl_Info_Schritt2.Visible = false;
					break;
				}
				case BerichtsTypen.LehrerAusfuehrlich2:
				{
					this.Control_LehrerAuswahl_1.Visible = true;
					this.Control_KlassenAuswahl_1.Visible = false;
					Lbl_Daten_Auswahl.Text = 
						"Wählen Sie aus, welche Lehrer Sie ausdrucken möchten.";
					this.Lbl_Info_Schritt2.Visible = false;
					break;
				}
				case BerichtsTypen.LehrerStunden:
				{
					this.Control_LehrerAuswahl_1.Visible = false;
					this.Control_KlassenAuswahl_1.Visible = false;
					Lbl_Daten_Auswahl.Text = "Gehen Sie direkt zu Schritt 3.";
					this.Lbl_Info_Schritt2.Text = 
						"Für die Lehrerliste mit Unterrichtszeiten gibt es keine weiteren " +
						"Auswahlmöglichkeiten.";
					this.Lbl_Info_Schritt2.Visible = true;
					break;
				}
				case BerichtsTypen.Faecher:
				{
					this.Control_LehrerAuswahl_1.Visible = false;
					this.Control_KlassenAuswahl_1.Visible = false;
					Lbl_Daten_Auswahl.Text = "Gehen Sie direkt zu Schritt 3.";
					this.Lbl_Info_Schritt2.Text = 
						"Für die Fächerübersicht gibt es keine weiteren " +
						"Auswahlmöglichkeiten.";
					this.Lbl_Info_Schritt2.Visible = true;
					break;
				}
				case BerichtsTypen.UzvStundenKorrekturen:
				{
					this.Control_LehrerAuswahl_1.Visible = false;
					this.Control_KlassenAuswahl_1.Visible = false;
					Lbl_Daten_Auswahl.Text = "Gehen Sie direkt zu Schritt 3.";
					this.Lbl_Info_Schritt2.Text = 
						"Für die Liste der Stundenkorrekturen gibt es keine weiteren " +
						"Auswahlmöglichkeiten.";
					this.Lbl_Info_Schritt2.Visible = true;
					break;
				}
				case BerichtsTypen.KlassenStunden:
				{
					this.Control_LehrerAuswahl_1.Visible = false;
					this.Control_KlassenAuswahl_1.Visible = false;
					Lbl_Daten_Auswahl.Text = "Gehen Sie direkt zu Schritt 3.";
					this.Lbl_Info_Schritt2.Text =
						"Für die Klassenübersicht gibt es keine weiteren " +
						"Auswahlmöglichkeiten.";
					this.Lbl_Info_Schritt2.Visible = true;
					break;
				}
				default:
				{
					this.Control_LehrerAuswahl_1.Visible = false;
					this.Control_KlassenAuswahl_1.Visible = true;
					Lbl_Daten_Auswahl.Text = "Wählen Sie aus, welche Klassen Sie drucken möchten.";
					this.Lbl_Info_Schritt2.Visible = false;
					break;
				}
			}
		}

		/// <summary>
		/// Diese Methode muss behandelt werden, bevor die Dokumente gedruckt werden.
		/// Hier werden alle Informationen ermittelt, die für die Anzeige des Dokumentinhalts
		/// notwendig sind (z. B. Anzahl der Seiten).
		/// </summary>
		private void PrintDoc_Uzv_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			// This local hides the field and is picked from BerichtsTyp, because both table
			// documents share this handler and only the margins of the chosen one apply.
			System.Drawing.Printing.PrintDocument Prt_Document;
			if (this.BerichtsTyp==BerichtsTypen.UzvKompakt)
				Prt_Document = this.PrintDoc_UzvKompakt;
			else
				Prt_Document = this.PrintDoc_Uzv;

			// Index 0 counts column pages needed for all classes, index 1 counts row bands needed
			// for all subjects; the total page count is their product.
			this.Prt_AnzSeiten = new int[2];
			Prt_AnzSeiten[0] = 0;
			Prt_AnzSeiten[1] = 0;
			this.Prt_AktSeite = 1;
			ArrayList tmpTab;
			tmpTab = new ArrayList();
			this.Prt_mmMargins = Drucken.CalculatePrintArea(Prt_Document);
			// The compact table uses 20 mm columns and 3.5 mm rows instead of 30 mm and 5 mm, so
			// more classes and teacher rows fit on a page.
			if (this.BerichtsTyp==BerichtsTypen.UzvKompakt)
				this.Prt_TabZellenGroesse = new float[2] {20f, 3.5f};
			else
				this.Prt_TabZellenGroesse = new float[2] {30f, 5f};

			// Gibt an, wie viele Spalten pro Seite gedruckt werden können
			int Prt_ZeilenAnzahl;
			// Anzahl zu druckender Klassen
			int anzKlassen;
			// Zählervariablen
			int i, j, k;
			// Zwischenspeicherung eines Tabellenbereichs
			int[] TabBereich;
			// Anzahl Zeilen auf der aktuellen Seitenschicht
			int Stunden;
			// Anzahl aller bisher verteilten Zeilen
			int FachStunden;
			// Index des aktuellen Faches
			int lGes;
			// Die Anzahl Lehrer eines bestimmten Faches
			int AnzLehrer;
			// Anzahl Zeilen, die auf eine Seite passen
			int ZeilenAnzahl;

			// Ermittlung der Anzahl Seiten, die für eine Schicht Seiten nötig sind
			Prt_ZeilenAnzahl = (int)((this.Prt_mmMargins.Width-16)/this.Prt_TabZellenGroesse[0]);
			// Rows per page are the height below the header text divided by the row height, less
			// four rows for the header block. Example: 150 mm with 5 mm rows gives 30 - 4 = 26
			// rows.
			ZeilenAnzahl = (int)((this.Prt_mmMargins.Height - Drucken.TextTop)/this.Prt_TabZellenGroesse[1])-4;
			anzKlassen = this.pAuswahlKlassen.Count;
			// Column pages are a ceiling division. Example: a 250 mm wide area with 30 mm columns
			// holds (250-16)/30 = 7 classes; 10 classes give 10/7 = 1 plus 1 for the remainder, so
			// 2 column pages.
			this.Prt_AnzSeiten[0] = anzKlassen/Prt_ZeilenAnzahl;
			if (anzKlassen%Prt_ZeilenAnzahl!=0) {
				this.Prt_AnzSeiten[0]++;
			}
			// With no classes selected the count would be 0; forcing 1 still yields a page with
			// header and subjects.
			if (this.Prt_AnzSeiten[0] == 0) {
				this.Prt_AnzSeiten[0]=1;
			}
			Stunden = 0;
			FachStunden = 0;
			lGes = 0;
			// Entry 4 holds the index of the first subject in the band being collected; entries 0
			// to 3 are filled when the band is closed.
			TabBereich = new int[5];
			TabBereich[4] = lGes;
			// Each subject takes one table row per teacher count from GetAnzahlLehrer; subjects
			// are packed into a band until the next one would not fit.
			foreach (Fach hF in this.pAktSchuljahr.Faecherliste)
			{
				AnzLehrer = this.pAktSchuljahr.GetAnzahlLehrer(hF.Kuerzel);
				// The test uses >=, so a band is closed once adding the subject would reach the
				// row limit. Example with 26 rows: after 23 rows, a subject with 3 teachers gives
				// 26 and starts a new band.
				if (Stunden + AnzLehrer >= ZeilenAnzahl)
				{
					// Adds one page per column page for the closed band; all share the same rows
					// FachStunden-Stunden+1 to FachStunden, and the last column page is cut at the
					// last class index.
					for (i=0; i<this.Prt_AnzSeiten[0]; i++)
					{
						TabBereich[0]=Prt_ZeilenAnzahl*i;
						TabBereich[1]=FachStunden-Stunden+1;
						TabBereich[2]=Prt_ZeilenAnzahl*(i+1)-1;
						if (TabBereich[2]>=(anzKlassen-1)) {
							TabBereich[2]=anzKlassen-1;
						}
						TabBereich[3] = FachStunden;
						tmpTab.Add(TabBereich);
						TabBereich = new int[5];
						// Each new array takes over the band's first-subject index, so every
						// column page of the band starts with the same subject.
						TabBereich[4] = ((int[])tmpTab[tmpTab.Count-1])[4];
					}
					// The subject that did not fit becomes the first subject of the next band.
					TabBereich[4] = lGes;
					Prt_AnzSeiten[1]++;
					Stunden = 0;
				}
				// FachStunden is the running total of rows so far, Stunden the rows in the current
				// band; the difference gives the band's first row.
				FachStunden = FachStunden+AnzLehrer;
				Stunden = Stunden + AnzLehrer;
				lGes++;
			}

			// Closes the last, partly filled band the same way, so every subject ends up on some
			// page even if no band was closed inside the loop.
			for (i=0; i<this.Prt_AnzSeiten[0]; i++)
			{
				TabBereich[0]=Prt_ZeilenAnzahl*i;
				TabBereich[1]=FachStunden-Stunden+1;
				TabBereich[2]=Prt_ZeilenAnzahl*(i+1)-1;
				if (TabBereich[2]>=(anzKlassen-1))
				{
					TabBereich[2]=anzKlassen-1;
				}
				TabBereich[3] = FachStunden;
				tmpTab.Add(TabBereich);
				TabBereich = new int[5];
				TabBereich[4] = ((int[])tmpTab[tmpTab.Count-1])[4];
			}
			// Counts the final band; with one column page and one band the document has exactly
			// one page.
			Prt_AnzSeiten[1]++;
			// Speicherung Tabelleinhalt in den zweidimensionalen Array
			this.Prt_TabInhalt = new int[tmpTab.Count,5];

			// Copies the collected bands into a fixed array that PrintPage indexes by page number.
			for (k=0; k<tmpTab.Count; k++)
			{
				TabBereich = (int[]) tmpTab[k];
				for (j=0; j<5; j++)
				{
					this.Prt_TabInhalt[k,j]=TabBereich[j];
				}
			}
		}

		/// <summary>
		/// Erzeugt die Darstellung der Unterrichtsverteilung für die Ausgabe auf dem Drucker.
		/// BerichtsTyp: gibt an, ob die Unterrichtsverteilung normal oder kompakt gedruckt werden soll
		/// </summary>
		private void PrintDoc_Uzv_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Draws the page Prt_AktSeite from the ranges stored by BeginPrint: the class columns,
			// the subject rows and the first subject.
			Prt_G = e.Graphics;
			// All coordinates below, including the margins, cell sizes and text offsets, are in
			// millimetres.
			Prt_G.PageUnit = System.Drawing.GraphicsUnit.Millimeter;
			System.Drawing.Font normalFont;
			System.Drawing.Font boldFont;
			string Prt_TituelText;
			// The compact report switches to the smaller fonts and its own title; everything else
			// uses the cell sizes chosen in BeginPrint.
			if (this.BerichtsTyp==BerichtsTypen.UzvKompakt)
			{
				normalFont = Drucken.Fontts;
				boldFont = Drucken.Fonttbs;
				Prt_TituelText = "Unterrichtsverteilung kompakt";
			}
			else
			{
				normalFont = Drucken.Fontt;
				boldFont = Drucken.Fonttb;
				Prt_TituelText = "Unterrichtsverteilung";
			}
			// x-Koordinate des Ausdrucks
			float Prt_X;
			// angepasste y-Koordinate für die einzelnen Zellen
			float Prt_Y;
			// Abstand in mm der Texte vom linken Rand der Ausdrucke
			float Prt_mmTextAbstand = 16;
			// Zeilenhöhe der normalen Schrift
			float Prt_Ystdabstand;
			// Stunden für ein bestimmtes Fach und eine bestimmte Klasse
			float KlassenStunden;
			// Hilfsvariable für die auszugebenden Texte
			string Prt_AktStr;

			// Line height of the normal font in page units, used to step down through the three
			// header rows.
			Prt_Ystdabstand = normalFont.GetHeight(Prt_G);

			SolidBrush wmBrush = new SolidBrush(Color.LightGray);
			SolidBrush txtBrush = new SolidBrush(Color.Black);
			SolidBrush grpBrush = new SolidBrush(Color.Black);
			Pen tNStrich = new Pen(Brushes.Black, 0.1f);
			Pen tStrich = new Pen(Brushes.Gray, 0.2f);

			int Prt_SeitenSchichten;
			// Total page count shown in the page header, column pages times row bands.
			Prt_SeitenSchichten = this.Prt_AnzSeiten[0] * this.Prt_AnzSeiten[1];
			
			Drucken.druckeSeitenKopf(
				"EasyTime Unterrichtsverteilung",
				pSchuldaten.Name,
				Prt_TituelText,
				this.Prt_AktSeite,
				Prt_SeitenSchichten,
				this.Prt_G,
				Drucken.Fontt,
				txtBrush,
				tNStrich,
				this.Prt_mmMargins.Left,
				this.Prt_mmMargins.Top,
				this.Prt_mmMargins.Width
				);
			// Draws the watermark in light grey with the program version, 70 mm below the top of
			// the printable area.
			Drucken.druckeWasserzeichen(
				"Version " + UZV_Environment.ProgrammVersion,
				"Demo-Version",
				this.Prt_G,
				Drucken.Fontw,
				wmBrush,
				this.Prt_mmMargins.Left,
				this.Prt_mmMargins.Top + 70,
				this.Prt_mmMargins.Width
				);

			Prt_X = this.Prt_mmMargins.Left;
			// Header rows start at Drucken.TextTop below the top margin, the same offset
			// BeginPrint subtracted when computing rows per page.
			Prt_Y = this.Prt_mmMargins.Top + Drucken.TextTop;

			// Drucken von Klasse
			Prt_G.DrawString(
				"Klasse:", 
				boldFont, 
				txtBrush,
				Prt_X,
				Prt_Y);

			Prt_X = Prt_X + Prt_mmTextAbstand;
			// Class columns start 16 mm from the left, matching the 16 mm BeginPrint kept free for
			// the subject column.
			for (int k=this.Prt_TabInhalt[this.Prt_AktSeite-1,0]; k<=Prt_TabInhalt[this.Prt_AktSeite-1,2]; k++)
				{
					Prt_AktStr = this.pAuswahlKlassen.GetKlasse(k).Name;
					Prt_G.DrawString(
						Prt_AktStr, 
						boldFont, 
						txtBrush,
						Prt_X,
						Prt_Y);
					Prt_X = Prt_X + Prt_TabZellenGroesse[0];
				}

			Prt_X = this.Prt_mmMargins.Left + Prt_mmTextAbstand;
			Prt_Y = Prt_Y + Prt_Ystdabstand;
			// Ausdrucken der Lehrerkürzel / Kopplung
			for (int k=this.Prt_TabInhalt[this.Prt_AktSeite-1,0]; k<=Prt_TabInhalt[this.Prt_AktSeite-1,2]; k++)
			{
				// Second header row shows the class teacher and co-teacher abbreviations, with
				// "---" where either is missing.
				if (this.pAuswahlKlassen.GetKlasse(k).Lehrer == null) {
					Prt_AktStr = "--- / ";
				} else {
					Prt_AktStr = this.pAuswahlKlassen.GetKlasse(k).Lehrer.Kuerzel + " / ";
				}
				if (this.pAuswahlKlassen.GetKlasse(k).KoLehrer == null) {
					Prt_AktStr = Prt_AktStr + "---";
				} else {
					Prt_AktStr = Prt_AktStr + this.pAuswahlKlassen.GetKlasse(k).KoLehrer.Kuerzel;
				}
				Prt_G.DrawString(
					Prt_AktStr, 
					normalFont, 
					txtBrush,
					Prt_X,
					Prt_Y);
				Prt_X = Prt_X + this.Prt_TabZellenGroesse[0];
			}
				
			Prt_X = this.Prt_mmMargins.Left;
			Prt_Y = Prt_Y + Prt_Ystdabstand;
			Prt_G.DrawString(
				"Fach", 
				boldFont, 
				txtBrush,
				Prt_X,
				Prt_Y);
			Prt_X = Prt_X + Prt_mmTextAbstand;

			// Each column has the teacher heading at its left and the hours heading 12 mm to the
			// right, the same offsets used for the data rows.
			for (int k=Prt_TabInhalt[this.Prt_AktSeite-1,0]; k<=Prt_TabInhalt[this.Prt_AktSeite-1,2]; k++)
			{
				Prt_G.DrawString(
					"L.kr.", 
					boldFont, 
					txtBrush,
					Prt_X, 
					Prt_Y);
				Prt_G.DrawString(
					"St.",
					boldFont, 
					txtBrush,
					Prt_X+12, 
					Prt_Y);
				Prt_X = Prt_X + this.Prt_TabZellenGroesse[0];
			}

			Prt_X = this.Prt_mmMargins.Left;
			// A thin line separates the header from the data rows, spanning the whole printable
			// width.
			Prt_Y = Prt_Y + Prt_Ystdabstand + 1;
			Prt_G.DrawLine(
				tNStrich,
				Prt_X, 
				Prt_Y,
				Prt_X+Prt_mmMargins.Width,
				Prt_Y);

			Prt_Y++;

			// Drucken der einzelnen Zeilen
			int Prt_Zaehler, Prt_AktManFach;
			// Row counter and subject index start where this page's band starts; the loop adds
			// whole subjects until the band's last row is passed.
			Prt_Zaehler = this.Prt_TabInhalt[this.Prt_AktSeite-1,1];
			Prt_AktManFach = (int) Prt_TabInhalt[this.Prt_AktSeite-1,4];

			// Eigentliches Drucken der einzelenen Zeilen
			while (Prt_Zaehler <= this.Prt_TabInhalt[this.Prt_AktSeite-1,3])
			{
				Prt_X = this.Prt_mmMargins.Left;
				// Subjects are reached by index, so the order must match the order BeginPrint
				// walked through the same list.
				Prt_AktStr = pAktSchuljahr.Faecherliste.GetFach(Prt_AktManFach).Kuerzel;
				// The subject takes as many rows as it has teachers, the same count BeginPrint
				// used.
				int lAnzahl = pAktSchuljahr.GetAnzahlLehrer(Prt_AktStr);
				Prt_G.DrawString(
					Prt_AktStr, 
					boldFont, 
					txtBrush,
					Prt_X,
					Prt_Y);
				Prt_X = Prt_X + Prt_mmTextAbstand;
				for (int k = this.Prt_TabInhalt[this.Prt_AktSeite-1, 0]; k <= this.Prt_TabInhalt[this.Prt_AktSeite-1, 2]; k++)
				{
					Stundenliste pStundenliste;
					UZV pUZV;
					// The distribution entry is looked up by class name followed by subject
					// abbreviation.
					pUZV = this.pAktSchuljahr.UZVliste.GetUZV(
						this.pAuswahlKlassen.GetKlasse(k).Name + 
						this.pAktSchuljahr.Faecherliste.GetFach(Prt_AktManFach).Kuerzel);
					pStundenliste = pAktSchuljahr.Stundenlistenliste.GetListe(
						this.pAuswahlKlassen.GetKlasse(k).Stundenliste);
					// Without an hours list for the class the cell counts as 0 hours, which the
					// text helpers print as "---" and "--".
					if (pStundenliste != null)
					{
						// Planned hours for this subject from the class's hours list plus the
						// entry's correction. Example: 3 planned hours and a correction of -1 give
						// 2.
						KlassenStunden = pStundenliste.Fachstunden.GetFachStunden(Prt_AktManFach).Stunden + pUZV.StundenKorrektur;
					}
					else
					{
						KlassenStunden = 0;
					}
					// One line per teacher slot; line i is drawn i row heights below the subject
					// line.
					for (int i=0; i<lAnzahl; i++)
					{
						// The shared text brush takes each colour in turn and keeps the last one,
						// which the following draws on this page reuse until they reset it.
						txtBrush.Color = UZVLehrerFarbe(pUZV, i);
						Prt_AktStr = UZVLehrerText(pUZV, KlassenStunden, i);
						Prt_G.DrawString(
							Prt_AktStr, 
							normalFont, 
							txtBrush,
							Prt_X,
							Prt_Y+i*Prt_TabZellenGroesse[1]);
						txtBrush.Color = UZVStundenFarbe(pUZV);
						Prt_AktStr = UZVStundenText(pUZV, KlassenStunden, i);
						Prt_G.DrawString(
							Prt_AktStr, 
							normalFont, 
							txtBrush,
							Prt_X + 12,
							Prt_Y+i*Prt_TabZellenGroesse[1]);
						// The subject group name is printed only once per cell, on the first line,
						// 17 mm right of the column start.
						if (i==0)
						{
							grpBrush.Color = UZV_Environment.ProgColorsUsr[
								UZV_Environment.ProgColorTypes.Print_gUVTittel];
							Prt_AktStr = UZVGruppenText(pUZV);
							Prt_G.DrawString(
								Prt_AktStr, 
								normalFont, 
								grpBrush,
								Prt_X + 17,
								Prt_Y+i*Prt_TabZellenGroesse[1]);
						}
					}
					Prt_X = Prt_X + this.Prt_TabZellenGroesse[0];
				}
				// Moves down by the subject's full row count and adds the same count to the row
				// counter that the loop compares with the band's last row.
				Prt_Y = Prt_Y + lAnzahl * this.Prt_TabZellenGroesse[1];
				Prt_Zaehler = Prt_Zaehler + lAnzahl;
				Prt_AktManFach++;
			} // end while

			// Only the compact table gets vertical column lines: one left of the first class
			// column and one before each further column.
			if (this.BerichtsTyp==BerichtsTypen.UzvKompakt)
			{
				Prt_X = this.Prt_mmMargins.Left + Prt_mmTextAbstand;
				Prt_G.DrawLine(
					tNStrich,
					Prt_X-1, 
					this.Prt_mmMargins.Top + Drucken.TextTop,
					Prt_X-1,
					Prt_Y);
				// The loop stops one short of the last class, so n columns get n-1 lines between
				// them after the first.
				for (int k=this.Prt_TabInhalt[this.Prt_AktSeite-1,0]; k<Prt_TabInhalt[this.Prt_AktSeite-1,2]; k++)
				{
					Prt_X = Prt_X + Prt_TabZellenGroesse[0];
					Prt_G.DrawLine(
						tStrich,
						Prt_X-1, 
						this.Prt_mmMargins.Top + Drucken.TextTop,
						Prt_X-1,
						Prt_Y);
				}
			}

			// Requests another page until the current number reaches the total; the counter is
			// then advanced for the next call.
			if (this.Prt_AktSeite < this.Prt_AnzSeiten[0]
				* this.Prt_AnzSeiten[1])
				e.HasMorePages = true;
			Prt_AktSeite ++;
		}

		/// <summary>
		/// Coupled entries are coloured as couplings regardless of teacher. Otherwise a known
		/// teacher who does not teach the subject gets the out-of-subject colour; unknown or
		/// matching teachers get the normal colour.
		/// </summary>
		private System.Drawing.Color UZVLehrerFarbe(UZV uzv, int pos)
		{
			if (uzv.Kopplung != "")
				return UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Print_gUVKopplung];
			DorleTix.Lehrer lehrer = this.pAktSchuljahr.Lehrerliste.GetLehrer(uzv.GetLehrer(pos), false);
			if (lehrer != null && !lehrer.UnterrichtetFach(uzv.Fach))
				return UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Print_gUVFachfremd];
			return UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Print_gUVNormal];
		}

		/// <summary>
		/// A nonzero hours correction is checked first, so a corrected coupled entry shows the
		/// out-of-subject colour, not the coupling colour.
		/// </summary>
		private System.Drawing.Color UZVStundenFarbe(UZV uzv)
		{
			if (uzv.StundenKorrektur != 0)
				return UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Print_gUVFachfremd];
			if (uzv.Kopplung != "")
				return UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Print_gUVKopplung];
			return UZV_Environment.ProgColorsUsr[UZV_Environment.ProgColorTypes.Print_gUVNormal];
		}

		/// <summary>
		/// Coupled entries show the coupling target on every line; a teacher with 0 hours prints as
		/// "---"; otherwise the teacher slot is printed as stored, which may be empty.
		/// </summary>
		private string UZVLehrerText(UZV uzv, float stunden, int pos)
		{
			if (uzv.Kopplung != "")
				return "--> " + uzv.Kopplung;
			if (stunden==0 && uzv.GetLehrer(pos) != "")
				return "---";
			return uzv.GetLehrer(pos);
		}
		
		/// <summary>
		/// Hours appear only next to a named teacher on an uncoupled entry. Zero prints as "--";
		/// other values use float ToString with the current culture, so 2.5 may appear as "2,5".
		/// </summary>
		private string UZVStundenText(UZV uzv, float stunden, int pos)
		{
			string stdstr = "";
			if (uzv.GetLehrer(pos) != "" && uzv.Kopplung == "")
			{
				stdstr=stunden.ToString();
				if (stunden==0)
				{
					stdstr="--";
				}
			}
			return stdstr;
		}

		/// <summary>
		/// A grouping above 0 is used as an index into the subject group list; 0 or less prints
		/// nothing.
		/// </summary>
		private string UZVGruppenText(UZV uzv)
		{
			if (uzv.Gruppierung > 0)
				return pAktSchuljahr.Fachgruppenliste[uzv.Gruppierung].Name;
			return "";
		}

		/// <summary>
		/// Setzt den zu aktualisierenden Bericht auf den im Parameter
		/// spezifizierten Typ.
		/// </summary>
		public BerichtsTypen DXC_BerichtGewaehlt
		{
			// Stores the report type and ticks the matching button, whose CheckedChanged handler
			// then runs UpdateDialog. Types not listed in the switch only change the stored type.
			set
			{
				this.BerichtsTyp = value;
				switch (this.BerichtsTyp)
				{
					case BerichtsTypen.Stundentafel:
						RBut_Stundentafeln.Checked = true;
						break;
					case BerichtsTypen.Klassenhistorie:
						RBut_Klassenhistorie.Checked = true;
						break;
					case BerichtsTypen.LehrerKompakt:
						RBut_Lehrer_Kompakt.Checked = true;
						break;
					case BerichtsTypen.LehrerAusfuehrlich1:
						RBut_Lehrer_Ausfuehrlich1.Checked = true;
						break;
					case BerichtsTypen.LehrerStunden:
						RBut_Stunden.Checked = true;
						break;
					case BerichtsTypen.Faecher:
						RBut_Faecher.Checked = true;
						break;
					case BerichtsTypen.UzvStundenKorrekturen:
						RBut_StundenKorrekturen.Checked = true;
						break;
					case BerichtsTypen.KlassenStunden:
						RBut_KlassenListe.Checked = true;
						break;
					case BerichtsTypen.KlassenInfo:
						break;
				}
			}
		}

		/// <summary>
		/// Setzt die zu druckende / anzuzeigende Klasse.
		/// Die Auswahl der Klassen wird auf nur diese Klasse gesetzt.
		/// </summary>
		public Klasse DXC_Klasse
		{
			set
			{
				// Replaces the class selection with just this class; DXC_Schuljahre passes the
				// same list to the class selector, so setting this first makes the class
				// preselected there.
				this.pKlasse = value;
				this.pAuswahlKlassen.Clear();
				this.pAuswahlKlassen.Add(this.pKlasse);
			}
		}

		/// <summary>
		/// Setzt die Schuldaten.
		/// </summary>
		public DorleTix.Schule DXC_Schule
		{
			set
			{
				// Needed before printing: the page header reads the school name and every report
				// passes these data on.
				this.pSchuldaten = value;
			}
		}

		/// <summary>
		/// Setzt die aktuelle Schuljahresliste.
		/// </summary>
		public SchuljahrListe DXC_Schuljahre
		{
			set
			{
				// Takes the current school year from the list, fills both selectors and disables
				// report buttons whose data are missing. Nothing happens when null is passed, so
				// no selector is filled.
				this.pSchuljahre = value;
				if (this.pSchuljahre != null)
				{
					this.pAktSchuljahr = this.pSchuljahre.GetAktuellesSchuljahr();
					if ((this.pAktSchuljahr != null) && (this.pAktSchuljahr.Lehrerliste != null))
					{
						if (this.pAktSchuljahr.Lehrerliste.Count > 0)
						{
							// The teacher selector gets all teachers and an empty selection list
							// bound to the same school year.
							this.Control_LehrerAuswahl_1.DXC_Lehrer = this.pAktSchuljahr.Lehrerliste;
							DorleTix.LehrerListe tmpLehrerliste = new LehrerListe(this.pAktSchuljahr);
							this.Control_LehrerAuswahl_1.DXC_Auswahl = tmpLehrerliste;
						}
						else
						{
							// With no teachers all four teacher reports are disabled, so the user
							// cannot reach an empty selector.
							RBut_Lehrer_Kompakt.Enabled = false;
							RBut_Lehrer_Ausfuehrlich1.Enabled = false;
							RBut_Lehrer_Ausfuehrlich2.Enabled = false;
							RBut_Stunden.Enabled = false;
						}
					}
					else
					{
						RBut_Lehrer_Kompakt.Enabled = false;
						RBut_Lehrer_Ausfuehrlich1.Enabled = false;
						RBut_Lehrer_Ausfuehrlich2.Enabled = false;
						RBut_Stunden.Enabled = false;
					}
					if ((this.pAktSchuljahr != null) && (this.pAktSchuljahr.Klassenliste != null))
					{
						if (this.pAktSchuljahr.Klassenliste.Count > 0)
						{
							// Class selector gets all classes and starts with pAuswahlKlassen,
							// which holds a class only if DXC_Klasse was set before.
							this.Control_KlassenAuswahl_1.DXC_Klassen = this.pAktSchuljahr.Klassenliste;
							this.Control_KlassenAuswahl_1.DXC_Auswahl = this.pAuswahlKlassen;
							if ((this.pAktSchuljahr.Faecherliste == null) ||
								(this.pAktSchuljahr.Faecherliste.Count == 0))
							{
								// The subject overview needs subjects, so it is disabled when the
								// current year has none.
								RBut_Faecher.Enabled = false;
							}
						}
						else
						{
							// Without classes the class history and subject overview are disabled;
							// the table reports stay enabled but cannot pass their empty-selection
							// check.
							RBut_Klassenhistorie.Enabled = false;
							RBut_Faecher.Enabled = false;
						}
					}
					else
					{
						RBut_Klassenhistorie.Enabled = false;
						RBut_Faecher.Enabled = false;
					}
				}
			}
		}
	}
}
