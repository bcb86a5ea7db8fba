/*
 * A modal dialog where the user picks one of eight import or export functions with radio buttons.
 * The dialog shows the description label for the checked button and paints a lavender highlight
 * behind both. DXC_Schuljahre and DXC_Schule must be set before the start button is pressed. The
 * start button then opens the matching sub-dialog and hands it the school, the current school year
 * and a remembered path. Afterwards it stores the path back, copies the sub-dialog's action into
 * DXC_Aktion and closes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Text;
using FennoTec;
using DorleTix;
using SelneLin;

namespace DraraVio
{
	public class Form_ImportExport2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set through DXC_Schuljahre; the start handler asks it for the current school year, so it
		/// must be assigned before that click.
		/// </summary>
		private SchuljahrListe	mSchuljahre;
		private Schule			mSchuldaten;
		/// <summary>
		/// Stays Keine unless a sub-dialog was opened, in which case it takes that dialog's
		/// DXC_Aktion.
		/// </summary>
		private Aktionen		mAktion;
		/// <summary>
		/// The checked radio button. Its Name decides the start button's caption, which sub-dialog
		/// opens and where OnPaint draws the highlight.
		/// </summary>
		private RadioButton		mSelectedButton;
		#region Forms ---------------------------------------------- Controls ---
		private System.Windows.Forms.Label Lbl_Subtitel_2;
		private System.Windows.Forms.Label Lbl_Titel;
		private System.Windows.Forms.Label Lbl_Subtitel_1;
		private System.Windows.Forms.Button But_Hilfe;
		private System.Windows.Forms.Button But_Close;
		private System.Windows.Forms.RadioButton RBut_Import_Untis;
		private System.Windows.Forms.Label Lbl_Import_Untis;
		private System.Windows.Forms.Label Lbl_Import_WinLD;
		private System.Windows.Forms.Label Lbl_Info_1;
		private System.Windows.Forms.RadioButton RBut_Import_WinLD;
		private System.Windows.Forms.RadioButton RBut_Import_SchiLD;
		private System.Windows.Forms.RadioButton RBut_Export_SchiLD;
		private System.Windows.Forms.RadioButton RBut_Export_WinLD;
		private System.Windows.Forms.RadioButton RBut_Export_UZV;
		private System.Windows.Forms.Button But_ImExport;
		private System.Windows.Forms.Label Lbl_Import_SchiLD;
		private System.Windows.Forms.RadioButton RBut_Export_Untis;
		private System.Windows.Forms.Label Lbl_Export_SchiLD;
		private System.Windows.Forms.Label Lbl_Export_Untis;
		private System.Windows.Forms.Label Lbl_Export_WinLD;
		private System.Windows.Forms.Label Lbl_Export_UZV;
		/// <summary>
		/// Hidden by the designer and shown only when the current school year is closed; it sits
		/// where the import descriptions appear.
		/// </summary>
		private System.Windows.Forms.Label Lbl_Info_GesperrteOptionen;
		private System.Windows.Forms.RadioButton RBut_Export_SchILDplan;
		private System.Windows.Forms.Label lbl_Export_SchILDplan;
		#endregion -------------------------------------------- Controls ---
        private System.ComponentModel.Container components = null;

		public Form_ImportExport2()
		{
			InitializeComponent();

			mAktion			= Aktionen.Keine;
			// The designer sets RBut_Import_Untis.Checked before attaching the CheckedChanged
			// handler, so no event fires for it. The selection is therefore set here by hand, and
			// OnPaint needs it on the first paint.
			mSelectedButton	= RBut_Import_Untis;
			// The designer leaves every description label visible, and the export labels share the
			// position 200,248. This call hides all but the checked one.
			UpdateInfo();
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_ImportExport2));
			this.Lbl_Subtitel_2 = new System.Windows.Forms.Label();
			this.Lbl_Titel = new System.Windows.Forms.Label();
			this.Lbl_Subtitel_1 = new System.Windows.Forms.Label();
			this.But_Hilfe = new System.Windows.Forms.Button();
			this.But_Close = new System.Windows.Forms.Button();
			this.RBut_Import_Untis = new System.Windows.Forms.RadioButton();
			this.Lbl_Import_Untis = new System.Windows.Forms.Label();
			this.RBut_Import_WinLD = new System.Windows.Forms.RadioButton();
			this.Lbl_Import_WinLD = new System.Windows.Forms.Label();
			this.RBut_Import_SchiLD = new System.Windows.Forms.RadioButton();
			this.Lbl_Info_1 = new System.Windows.Forms.Label();
			this.RBut_Export_SchiLD = new System.Windows.Forms.RadioButton();
			this.RBut_Export_WinLD = new System.Windows.Forms.RadioButton();
			this.RBut_Export_Untis = new System.Windows.Forms.RadioButton();
			this.RBut_Export_UZV = new System.Windows.Forms.RadioButton();
			this.But_ImExport = new System.Windows.Forms.Button();
			this.Lbl_Import_SchiLD = new System.Windows.Forms.Label();
			this.Lbl_Export_SchiLD = new System.Windows.Forms.Label();
			this.Lbl_Export_Untis = new System.Windows.Forms.Label();
			this.Lbl_Export_WinLD = new System.Windows.Forms.Label();
			this.Lbl_Export_UZV = new System.Windows.Forms.Label();
			this.Lbl_Info_GesperrteOptionen = new System.Windows.Forms.Label();
			this.RBut_Export_SchILDplan = new System.Windows.Forms.RadioButton();
			this.lbl_Export_SchILDplan = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// Lbl_Subtitel_2
			this.Lbl_Subtitel_2.BackColor = System.Drawing.Color.Transparent;
			this.Lbl_Subtitel_2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Subtitel_2.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_Subtitel_2.Location = new System.Drawing.Point(16, 224);
			this.Lbl_Subtitel_2.Name = "Lbl_Subtitel_2";
			this.Lbl_Subtitel_2.Size = new System.Drawing.Size(136, 24);
			this.Lbl_Subtitel_2.TabIndex = 29;
			this.Lbl_Subtitel_2.Text = "Exportfunktionen";
			// Lbl_Titel
			this.Lbl_Titel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Titel.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_Titel.Location = new System.Drawing.Point(16, 16);
			this.Lbl_Titel.Name = "Lbl_Titel";
			this.Lbl_Titel.Size = new System.Drawing.Size(240, 23);
			this.Lbl_Titel.TabIndex = 28;
			this.Lbl_Titel.Text = "Import und Export von Daten";
			// Lbl_Subtitel_1
			this.Lbl_Subtitel_1.BackColor = System.Drawing.Color.Transparent;
			this.Lbl_Subtitel_1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Subtitel_1.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_Subtitel_1.Location = new System.Drawing.Point(16, 112);
			this.Lbl_Subtitel_1.Name = "Lbl_Subtitel_1";
			this.Lbl_Subtitel_1.Size = new System.Drawing.Size(136, 24);
			this.Lbl_Subtitel_1.TabIndex = 27;
			this.Lbl_Subtitel_1.Text = "Importfunktionen";
			// But_Hilfe
			this.But_Hilfe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Hilfe.BackColor = System.Drawing.SystemColors.Control;
			this.But_Hilfe.Location = new System.Drawing.Point(360, 396);
			this.But_Hilfe.Name = "But_Hilfe";
			this.But_Hilfe.Size = new System.Drawing.Size(75, 23);
			this.But_Hilfe.TabIndex = 9;
			this.But_Hilfe.Text = "Hilfe";
			this.But_Hilfe.UseVisualStyleBackColor = false;
			this.But_Hilfe.Click += new System.EventHandler(this.But_Hilfe_Click);
			// But_Close
			this.But_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Close.BackColor = System.Drawing.SystemColors.Control;
			this.But_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.But_Close.Location = new System.Drawing.Point(232, 396);
			this.But_Close.Name = "But_Close";
			this.But_Close.Size = new System.Drawing.Size(75, 23);
			this.But_Close.TabIndex = 8;
			this.But_Close.Text = "Abbrechen";
			this.But_Close.UseVisualStyleBackColor = false;
			// RBut_Import_Untis
			this.RBut_Import_Untis.BackColor = System.Drawing.Color.Transparent;
			this.RBut_Import_Untis.Checked = true;
			this.RBut_Import_Untis.Location = new System.Drawing.Point(24, 136);
			this.RBut_Import_Untis.Name = "RBut_Import_Untis";
			this.RBut_Import_Untis.Size = new System.Drawing.Size(136, 16);
			this.RBut_Import_Untis.TabIndex = 0;
			this.RBut_Import_Untis.TabStop = true;
			this.RBut_Import_Untis.Text = "Import Untis-Dateien";
			this.RBut_Import_Untis.UseVisualStyleBackColor = false;
			this.RBut_Import_Untis.CheckedChanged += new System.EventHandler(this.ImportExportRBut_CheckedChanged);
			// Lbl_Import_Untis
			this.Lbl_Import_Untis.BackColor = System.Drawing.Color.Lavender;
			this.Lbl_Import_Untis.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Import_Untis.Location = new System.Drawing.Point(200, 136);
			this.Lbl_Import_Untis.Name = "Lbl_Import_Untis";
			this.Lbl_Import_Untis.Size = new System.Drawing.Size(240, 39);
			this.Lbl_Import_Untis.TabIndex = 33;
			this.Lbl_Import_Untis.Text = "Mit dieser Funktion importieren Sie Daten aus Untis-DIF-Dateien.";
			// RBut_Import_WinLD
			this.RBut_Import_WinLD.BackColor = System.Drawing.Color.Transparent;
			this.RBut_Import_WinLD.Location = new System.Drawing.Point(24, 160);
			this.RBut_Import_WinLD.Name = "RBut_Import_WinLD";
			this.RBut_Import_WinLD.Size = new System.Drawing.Size(136, 16);
			this.RBut_Import_WinLD.TabIndex = 1;
			this.RBut_Import_WinLD.Text = "Import WinLD-Dateien";
			this.RBut_Import_WinLD.UseVisualStyleBackColor = false;
			this.RBut_Import_WinLD.CheckedChanged += new System.EventHandler(this.ImportExportRBut_CheckedChanged);
			// Lbl_Import_WinLD
			this.Lbl_Import_WinLD.BackColor = System.Drawing.Color.Lavender;
			this.Lbl_Import_WinLD.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Import_WinLD.Location = new System.Drawing.Point(200, 160);
			this.Lbl_Import_WinLD.Name = "Lbl_Import_WinLD";
			this.Lbl_Import_WinLD.Size = new System.Drawing.Size(240, 48);
			this.Lbl_Import_WinLD.TabIndex = 35;
			this.Lbl_Import_WinLD.Text = "Mit dieser Funktion importieren Sie Daten aus aus der bayrischen Lehrer-Datenbank" +
				" WinLD.";
			// RBut_Import_SchiLD
			this.RBut_Import_SchiLD.BackColor = System.Drawing.Color.Transparent;
			this.RBut_Import_SchiLD.Location = new System.Drawing.Point(24, 184);
			this.RBut_Import_SchiLD.Name = "RBut_Import_SchiLD";
			this.RBut_Import_SchiLD.Size = new System.Drawing.Size(136, 30);
			this.RBut_Import_SchiLD.TabIndex = 2;
			this.RBut_Import_SchiLD.Text = "Import SchiLD-NRW- / WinPlan-Dateien";
			this.RBut_Import_SchiLD.UseVisualStyleBackColor = false;
			this.RBut_Import_SchiLD.CheckedChanged += new System.EventHandler(this.ImportExportRBut_CheckedChanged);
			// Lbl_Info_1
			this.Lbl_Info_1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Info_1.Location = new System.Drawing.Point(16, 40);
			this.Lbl_Info_1.Name = "Lbl_Info_1";
			this.Lbl_Info_1.Size = new System.Drawing.Size(408, 64);
			this.Lbl_Info_1.TabIndex = 37;
			this.Lbl_Info_1.Text = resources.GetString("Lbl_Info_1.Text");
			// RBut_Export_SchiLD
			this.RBut_Export_SchiLD.BackColor = System.Drawing.Color.Transparent;
			this.RBut_Export_SchiLD.Location = new System.Drawing.Point(24, 293);
			this.RBut_Export_SchiLD.Name = "RBut_Export_SchiLD";
			this.RBut_Export_SchiLD.Size = new System.Drawing.Size(136, 30);
			this.RBut_Export_SchiLD.TabIndex = 5;
			this.RBut_Export_SchiLD.Text = "Export SchiLD-NRW- / WinPlan-Dateien";
			this.RBut_Export_SchiLD.UseVisualStyleBackColor = false;
			this.RBut_Export_SchiLD.CheckedChanged += new System.EventHandler(this.ImportExportRBut_CheckedChanged);
			// RBut_Export_WinLD
			this.RBut_Export_WinLD.BackColor = System.Drawing.Color.Transparent;
			this.RBut_Export_WinLD.Location = new System.Drawing.Point(24, 272);
			this.RBut_Export_WinLD.Name = "RBut_Export_WinLD";
			this.RBut_Export_WinLD.Size = new System.Drawing.Size(136, 16);
			this.RBut_Export_WinLD.TabIndex = 4;
			this.RBut_Export_WinLD.Text = "Export WinLD-Dateien";
			this.RBut_Export_WinLD.UseVisualStyleBackColor = false;
			this.RBut_Export_WinLD.CheckedChanged += new System.EventHandler(this.ImportExportRBut_CheckedChanged);
			// RBut_Export_Untis
			this.RBut_Export_Untis.BackColor = System.Drawing.Color.Transparent;
			this.RBut_Export_Untis.Location = new System.Drawing.Point(24, 248);
			this.RBut_Export_Untis.Name = "RBut_Export_Untis";
			this.RBut_Export_Untis.Size = new System.Drawing.Size(136, 16);
			this.RBut_Export_Untis.TabIndex = 3;
			this.RBut_Export_Untis.Text = "Export Untis-Dateien";
			this.RBut_Export_Untis.UseVisualStyleBackColor = false;
			this.RBut_Export_Untis.CheckedChanged += new System.EventHandler(this.ImportExportRBut_CheckedChanged);
			// RBut_Export_UZV
			this.RBut_Export_UZV.BackColor = System.Drawing.Color.Transparent;
			this.RBut_Export_UZV.Location = new System.Drawing.Point(24, 362);
			this.RBut_Export_UZV.Name = "RBut_Export_UZV";
			this.RBut_Export_UZV.Size = new System.Drawing.Size(168, 16);
			this.RBut_Export_UZV.TabIndex = 6;
			this.RBut_Export_UZV.Text = "Export Unterrichtsverteilung";
			this.RBut_Export_UZV.UseVisualStyleBackColor = false;
			this.RBut_Export_UZV.CheckedChanged += new System.EventHandler(this.ImportExportRBut_CheckedChanged);
			// But_ImExport
			this.But_ImExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_ImExport.BackColor = System.Drawing.SystemColors.Control;
			this.But_ImExport.Location = new System.Drawing.Point(232, 338);
			this.But_ImExport.Name = "But_ImExport";
			this.But_ImExport.Size = new System.Drawing.Size(104, 23);
			this.But_ImExport.TabIndex = 7;
			this.But_ImExport.Text = "Import starten ...";
			this.But_ImExport.UseVisualStyleBackColor = false;
			this.But_ImExport.Click += new System.EventHandler(this.But_ImExport_Click);
			// Lbl_Import_SchiLD
			this.Lbl_Import_SchiLD.BackColor = System.Drawing.Color.Lavender;
			this.Lbl_Import_SchiLD.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Import_SchiLD.Location = new System.Drawing.Point(200, 184);
			this.Lbl_Import_SchiLD.Name = "Lbl_Import_SchiLD";
			this.Lbl_Import_SchiLD.Size = new System.Drawing.Size(240, 64);
			this.Lbl_Import_SchiLD.TabIndex = 43;
			this.Lbl_Import_SchiLD.Text = "Mit dieser Funktion importieren Sie Daten aus dem Nordrhein-Westfälischen Schulve" +
				"rwaltungsprogramm SchiLD oder dem Stundenplanprogramm WinPlan.";
			// Lbl_Export_SchiLD
			this.Lbl_Export_SchiLD.BackColor = System.Drawing.Color.Lavender;
			this.Lbl_Export_SchiLD.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Export_SchiLD.Location = new System.Drawing.Point(200, 248);
			this.Lbl_Export_SchiLD.Name = "Lbl_Export_SchiLD";
			this.Lbl_Export_SchiLD.Size = new System.Drawing.Size(240, 64);
			this.Lbl_Export_SchiLD.TabIndex = 44;
			this.Lbl_Export_SchiLD.Text = "Mit dieser Funktion exportieren Sie Daten für das Nordrhein-Westfälische Schulver" +
				"waltungsprogramm SchiLD oder das Stundenplanprogramm WinPlan.";
			// Lbl_Export_Untis
			this.Lbl_Export_Untis.BackColor = System.Drawing.Color.Lavender;
			this.Lbl_Export_Untis.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Export_Untis.Location = new System.Drawing.Point(200, 248);
			this.Lbl_Export_Untis.Name = "Lbl_Export_Untis";
			this.Lbl_Export_Untis.Size = new System.Drawing.Size(240, 48);
			this.Lbl_Export_Untis.TabIndex = 45;
			this.Lbl_Export_Untis.Text = "Mit dieser Funktion exportieren Sie die Stammdaten und die Unterrichtsverteilung " +
				"als Untis-DIF-Dateien.";
			// Lbl_Export_WinLD
			this.Lbl_Export_WinLD.BackColor = System.Drawing.Color.Lavender;
			this.Lbl_Export_WinLD.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Export_WinLD.Location = new System.Drawing.Point(200, 248);
			this.Lbl_Export_WinLD.Name = "Lbl_Export_WinLD";
			this.Lbl_Export_WinLD.Size = new System.Drawing.Size(240, 64);
			this.Lbl_Export_WinLD.TabIndex = 46;
			this.Lbl_Export_WinLD.Text = "Mit dieser Funktion exportieren Sie die Stammdaten und die Unterrichtsverteilung " +
				"als WinLD-Dateien für die bayrische Lehrer-Datenbank.";
			// Lbl_Export_UZV
			this.Lbl_Export_UZV.BackColor = System.Drawing.Color.Lavender;
			this.Lbl_Export_UZV.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Export_UZV.Location = new System.Drawing.Point(200, 248);
			this.Lbl_Export_UZV.Name = "Lbl_Export_UZV";
			this.Lbl_Export_UZV.Size = new System.Drawing.Size(240, 72);
			this.Lbl_Export_UZV.TabIndex = 47;
			this.Lbl_Export_UZV.Text = "Mit dieser Funktion exportieren Sie die die Tabelle der Unterrichtsverteilung als " +
				"CSV-Datei. Diese Datei können Sie beispielsweise in Excel importieren und dort w" +
				"eiter bearbeiten.";
			// Lbl_Info_GesperrteOptionen
			this.Lbl_Info_GesperrteOptionen.BackColor = System.Drawing.SystemColors.Window;
			this.Lbl_Info_GesperrteOptionen.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Info_GesperrteOptionen.ForeColor = System.Drawing.Color.Brown;
			this.Lbl_Info_GesperrteOptionen.Location = new System.Drawing.Point(200, 136);
			this.Lbl_Info_GesperrteOptionen.Name = "Lbl_Info_GesperrteOptionen";
			this.Lbl_Info_GesperrteOptionen.Size = new System.Drawing.Size(256, 80);
			this.Lbl_Info_GesperrteOptionen.TabIndex = 48;
			this.Lbl_Info_GesperrteOptionen.Text = "Für abgeschlossene Schuljahre können keine Daten importiert werden, da diese Schu" +
				"ljahre nicht mehr verändert werden dürfen. Daher sind die Import-Funktionen abge" +
				"schaltet.";
			this.Lbl_Info_GesperrteOptionen.Visible = false;
			// RBut_Export_SchILDplan
			this.RBut_Export_SchILDplan.BackColor = System.Drawing.Color.Transparent;
			this.RBut_Export_SchILDplan.Location = new System.Drawing.Point(24, 327);
			this.RBut_Export_SchILDplan.Name = "RBut_Export_SchILDplan";
			this.RBut_Export_SchILDplan.Size = new System.Drawing.Size(136, 30);
			this.RBut_Export_SchILDplan.TabIndex = 49;
			this.RBut_Export_SchILDplan.Text = "Export SchILDplan-\r\nDateien";
			this.RBut_Export_SchILDplan.UseVisualStyleBackColor = false;
			this.RBut_Export_SchILDplan.CheckedChanged += new System.EventHandler(this.ImportExportRBut_CheckedChanged);
			// lbl_Export_SchILDplan
			this.lbl_Export_SchILDplan.BackColor = System.Drawing.Color.Lavender;
			this.lbl_Export_SchILDplan.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbl_Export_SchILDplan.Location = new System.Drawing.Point(200, 248);
			this.lbl_Export_SchILDplan.Name = "lbl_Export_SchILDplan";
			this.lbl_Export_SchILDplan.Size = new System.Drawing.Size(240, 48);
			this.lbl_Export_SchILDplan.TabIndex = 50;
			this.lbl_Export_SchILDplan.Text = "Mit dieser Funktion exportieren Sie die Stammdaten und die Unterrichtsverteilung " +
				"für den Import in SchILDplan.";
			// Form_ImportExport2
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.But_Close;
			this.ClientSize = new System.Drawing.Size(464, 442);
			this.Controls.Add(this.lbl_Export_SchILDplan);
			this.Controls.Add(this.RBut_Export_SchILDplan);
			this.Controls.Add(this.Lbl_Info_GesperrteOptionen);
			this.Controls.Add(this.Lbl_Export_Untis);
			this.Controls.Add(this.Lbl_Export_WinLD);
			this.Controls.Add(this.Lbl_Export_SchiLD);
			this.Controls.Add(this.Lbl_Export_UZV);
			this.Controls.Add(this.Lbl_Import_SchiLD);
			this.Controls.Add(this.But_ImExport);
			this.Controls.Add(this.RBut_Export_UZV);
			this.Controls.Add(this.RBut_Export_SchiLD);
			this.Controls.Add(this.RBut_Export_WinLD);
			this.Controls.Add(this.RBut_Export_Untis);
			this.Controls.Add(this.Lbl_Info_1);
			this.Controls.Add(this.RBut_Import_SchiLD);
			this.Controls.Add(this.Lbl_Import_WinLD);
			this.Controls.Add(this.RBut_Import_WinLD);
			this.Controls.Add(this.Lbl_Import_Untis);
			this.Controls.Add(this.RBut_Import_Untis);
			this.Controls.Add(this.But_Hilfe);
			this.Controls.Add(this.But_Close);
			this.Controls.Add(this.Lbl_Subtitel_2);
			this.Controls.Add(this.Lbl_Titel);
			this.Controls.Add(this.Lbl_Subtitel_1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_ImportExport2";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import und Export";
			this.ResumeLayout(false);

		}

        /// <summary>
        /// Shared by all eight radio buttons. WinForms raises CheckedChanged on both the button
        /// being unchecked and the one being checked, so only the checked one is handled.
        /// </summary>
        private void ImportExportRBut_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton	lB = (RadioButton)sender;

            if( ! lB.Checked ) return;

            mSelectedButton = lB;

            // A name not listed here leaves the caption unchanged.
            switch( mSelectedButton.Name )
            {
                case "RBut_Import_Untis" :
                case "RBut_Import_WinLD" :
                case "RBut_Import_SchiLD" : 
                    But_ImExport.Text			= "Import starten ...";
                    break;
                case "RBut_Export_Untis" :
                case "RBut_Export_WinLD" :
                case "RBut_Export_SchiLD" :
                case "RBut_Export_SchILDplan" :
                case "RBut_Export_UZV" :
                    But_ImExport.Text			= "Export starten ...";
                    break;
            }

            UpdateInfo();
            // Forces an immediate repaint so OnPaint moves the highlight to the new selection.
            Refresh();
        }

        private void But_ImExport_Click(object sender, System.EventArgs e)
        {
            string					lInfoText = "";
            Form_ImportExportBasis	lForm;	
            switch( mSelectedButton.Name )
            {
                case "RBut_Import_Untis" :				
                    lInfoText = "untis";
                    lForm = new Form_Import_Untis();
                    break;
                case "RBut_Import_WinLD" :				
                    lInfoText = "winld";
                    lForm = new Form_Import_WinLD();
                    break;
                case "RBut_Import_SchiLD" :				
                    lInfoText = "schild";
                    lForm = new Form_Import_SchiLD();
                    break;
                case "RBut_Export_Untis" :				
                    lInfoText = "untis";
                    lForm = new Form_Export_Untis();
                    break;
                case "RBut_Export_WinLD" :				
                    lInfoText = "winld";
                    lForm = new Form_Export_WinLD();
                    break;
                case "RBut_Export_SchiLD" :				
                    lInfoText = "schild";
                    lForm = new Form_Export_SchiLD();
                    break;
                case "RBut_Export_SchILDplan" :				
                    lInfoText = "schildplan";
                    lForm = new Form_Export_SchILDplan();
                    break;
                case "RBut_Export_UZV" :				
                    lInfoText = "uzv";
                    lForm = new Form_Export_Uzv();
                    break;
                // Gives lForm a value on every path; any unlisted name opens the CSV export dialog
                // and keeps lInfoText empty.
                default :
                    lForm = new Form_Export_Uzv();
                    break;
            }
            
            // These values must be assigned before ShowDialog, because the sub-dialog reads them
            // while it is shown.
            lForm.DXC_Schule		= mSchuldaten;
            lForm.DXC_Schuljahr		= mSchuljahre.GetAktuellesSchuljahr();
            // The key picks the remembered folder. Import and export for the same format share a
            // key (both Untis buttons use "untis"), so they also share one folder.
            lForm.DXC_AktuellerPfad = UZV_Environment.GetImpExPath( lInfoText );
            lForm.ShowDialog();
            // Saves whatever folder the sub-dialog ended on, so the next call for the same key
            // starts there.
            UZV_Environment.SetImpExPath( lInfoText, lForm.DXC_AktuellerPfad );
    				
            mAktion = lForm.DXC_Aktion;
            // This dialog closes after any sub-dialog returns, whatever its outcome.
            Close();
        }

        private void But_Hilfe_Click(object sender, System.EventArgs e)
        {
            Help.ShowHelp( this, UZV_Environment.GetHelpPath() + UZV_Environment.GetHelpFile(), 
                "05-programm-hilfe/Dialoge/Import-Export.htm" );
        }

        #region LOKALE METHODEN ================================================

        /// <summary>
        /// Makes each description label's visibility follow its own radio button, so when one
        /// button is checked only its label shows.
        /// </summary>
        private void UpdateInfo()
        {
            Lbl_Import_Untis.Visible	= RBut_Import_Untis.Checked;
            Lbl_Import_WinLD.Visible	= RBut_Import_WinLD.Checked;
            Lbl_Import_SchiLD.Visible	= RBut_Import_SchiLD.Checked;

            Lbl_Export_Untis.Visible		= RBut_Export_Untis.Checked;
            Lbl_Export_WinLD.Visible		= RBut_Export_WinLD.Checked;
            Lbl_Export_SchiLD.Visible		= RBut_Export_SchiLD.Checked;
            lbl_Export_SchILDplan.Visible	= RBut_Export_SchILDplan.Checked;
            Lbl_Export_UZV.Visible		= RBut_Export_UZV.Checked;
        }

        #endregion =============================================================

        #region FORMS-METHODEN  ================================================

        /// <summary>
        /// Draws two lavender areas. The first is a 410-pixel-wide strip starting at the checked
        /// button. The second is a column at X 190, 250 wide, running from the top of that button's
        /// description label down to the bottom of RBut_Export_UZV. The 8-pixel pen with round
        /// joins gives both areas a rounded border around the fill.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            
            System.Drawing.Graphics		lGraph;
            System.Drawing.Brush		lBrush;
            System.Drawing.Pen			lPen;
            System.Drawing.Rectangle	lRect;
            lGraph  = e.Graphics;
            lBrush	= new SolidBrush(Color.Lavender);
            lPen	= new Pen(Color.Lavender, 8);
            lPen.LineJoin	= System.Drawing.Drawing2D.LineJoin.Round;
            lRect			= new Rectangle( mSelectedButton.Location, mSelectedButton.Size );
            lRect.Width		= 410;
            lGraph.DrawRectangle( lPen, lRect );
            lGraph.FillRectangle( lBrush, lRect );
            // For a name not listed, Y keeps the button's own top.
            switch( mSelectedButton.Name )
            {
                case "RBut_Import_Untis" :				
                    lRect.Y = Lbl_Import_Untis.Top;
                    break;
                case "RBut_Import_WinLD" :				
                    lRect.Y = Lbl_Import_WinLD.Top;
                    break;
                case "RBut_Import_SchiLD" :				
                    lRect.Y = Lbl_Import_SchiLD.Top;
                    break;
                case "RBut_Export_Untis" :				
                    lRect.Y = Lbl_Export_Untis.Top;
                    break;
                case "RBut_Export_WinLD" :				
                    lRect.Y = Lbl_Export_WinLD.Top;
                    break;
                case "RBut_Export_SchiLD" :		
                    lRect.Y = Lbl_Export_SchiLD.Top;
                    break;
                case "RBut_Export_SchILDplan" :
                    lRect.Y	= lbl_Export_SchILDplan.Top;
                    break;
                case "RBut_Export_UZV" :				
                    lRect.Y = Lbl_Export_UZV.Top;
                    break;
            }
            lRect.X			= 190;
            // For Import Untis, the label top is 136 and RBut_Export_UZV ends at 362 + 16 = 378,
            // so the column is 242 high.
            lRect.Height	= RBut_Export_UZV.Bottom - lRect.Y;
            lRect.Width		= 250;
            lGraph.DrawRectangle( lPen, lRect );
            lGraph.FillRectangle( lBrush, lRect );
        }

        #endregion =============================================================

        #region EIGENSCHAFTEN  =================================================

        /// <summary>
        /// Write-only and not needed in the constructor. Setting it also applies the school-year
        /// rules to which options are available.
        /// </summary>
        public SchuljahrListe DXC_Schuljahre
        {
            set	
            {
                mSchuljahre		= value;
                
                // With no school years, the listed options and the start button are disabled, so
                // no sub-dialog can be opened.
                if( mSchuljahre.Count == 0 ) 
                {
                    RBut_Import_Untis.Enabled = false;
                    RBut_Import_WinLD.Enabled = false;
                    RBut_Import_SchiLD.Enabled = false;
                    RBut_Export_Untis.Enabled = false;
                    RBut_Export_WinLD.Enabled = false;
                    RBut_Export_SchiLD.Enabled = false;
                    RBut_Export_UZV.Enabled = false;
                    But_ImExport.Enabled = false;
                    return;     // bei Schulen ohne Schuljahre keine Import-/Export-Operationen zur Verfügung stellen
                }
                
                // A closed current year disables the three imports. Checking Export Untis normally
                // raises CheckedChanged, which updates the selection, caption and labels, and the
                // notice then fills the area where the import descriptions appear.
                if(mSchuljahre.GetAktuellesSchuljahr().IstAbgeschlossen )
                {
                    RBut_Import_Untis.Enabled = false;
                    RBut_Import_WinLD.Enabled = false;
                    RBut_Import_SchiLD.Enabled = false;
                    RBut_Export_Untis.Checked = true;
                    Lbl_Info_GesperrteOptionen.Visible	= true;
                    // Also refreshes the labels when Export Untis was already checked and no
                    // CheckedChanged event fired.
                    UpdateInfo();
                }
            }
        }

        public Schule DXC_Schule
        {
            set	{ mSchuldaten = value;	}
        }

        /// <summary>
        /// Read by the caller after the dialog closes; it is Keine if the dialog was cancelled.
        /// </summary>
        public Aktionen DXC_Aktion
        {
            get	{ return mAktion; }
        }

        #endregion =============================================================


    }
}
