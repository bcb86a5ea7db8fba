/*
 * Runs the dialog for creating a new school-year file. It collects the school name, the editor, a
 * year name and a description. It can also take a state and school type from templates, whose
 * subject list, grade levels and timetables may be taken over. The caller sets DXC_Vorlagen, then
 * DXC_Schule, DXC_Schuljahr and DXC_Schuljahre. Validating, Validated and Leave handlers write
 * edits straight into the shared Schule and Schuljahr objects and set bChanged. Selection handlers
 * refill the type lists, show or hide the Bayern-only fields and adjust the take-over checkboxes.
 * After the dialog closes, the caller reads the objects back along with the Uebernehme flags.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DorleTix;
using FennoTec;

namespace NorviRio
{
	/// <summary>
	/// Zusammenfassung für Form_ProjektNeu.
	/// </summary>
	public class Form_ProjektNeu : Form
	{
		private System.Windows.Forms.ComboBox CmbBox_Name;
		private System.Windows.Forms.Label Lbl_Name;
		private System.Windows.Forms.Label Lbl_Beschreibung;
		private System.Windows.Forms.TextBox Txt_Beschreibung;
		private System.Windows.Forms.Button But_OK;
		private System.Windows.Forms.Button But_Abbrechen;
		private System.Windows.Forms.Button But_Hilfe;
		private System.Windows.Forms.TextBox Txt_Bearbeitername;
		private System.Windows.Forms.Label Lbl_Bearbeitername;
		private System.Windows.Forms.TextBox Txt_Schulname;
		private System.Windows.Forms.Label Lbl_Schulname;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label Lbl_Bundesland;
		private System.Windows.Forms.Label Lbl_Schultyp;
		private System.Windows.Forms.ComboBox CmbBox_Bundesland;
		private System.Windows.Forms.ComboBox CmbBox_Schultyp;
		private System.Windows.Forms.Label Lbl_Headline_1;
		private System.Windows.Forms.Label Lbl_Headline_2;
		/// <summary>
		/// Red "!" placed right of the year-name combo. No code in this class changes it after
		/// setup.
		/// </summary>
		private System.Windows.Forms.Label PF_Name;
		private System.Windows.Forms.Label Lbl_Uebernehmen;
		private System.Windows.Forms.CheckBox ChkBox_Stundentafelliste;
		private System.Windows.Forms.CheckBox ChkBox_Jgsliste;
		private System.Windows.Forms.CheckBox ChkBox_Faecherliste;
		private System.Windows.Forms.Label Lbl_Vorbelegen;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		//Hier die "Membervariablen"
		private VorlagenListe     pVorlagen;
		private Schule            pSchule;
		private Schuljahr         pSchuljahr;
		private SchuljahrListe    pSchuljahre;

		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button But_Video;
		private System.Windows.Forms.Label Lbl_Schultyp_Bayern;
		private System.Windows.Forms.ComboBox CmbBox_Schultyp_Bayern;
		private System.Windows.Forms.TextBox Txt_Schulnummer;
		private System.Windows.Forms.Label Lbl_Schulnummer;

		/// <summary>
		/// Set true by most edit handlers and never reset after the constructor, so it stays true
		/// even when the dialog is cancelled.
		/// </summary>
		private bool			bChanged;

		public Form_ProjektNeu()
		{
			//
			// Erforderlich für Windows Form-Designer-Unterstützung
			//
			InitializeComponent();
			//
			// Default-Wert für Schuljahrbezeichnung ist das entswprechende
			// heutige Schuljahr
			//
			string[] astrJahre = new string[6];
			// Each entry is built as "start / end" from DateTime.Now, running from the year that
			// ends this calendar year up to four years ahead.
			astrJahre[0] = System.DateTime.Now.AddYears(-1).Year + " / " + System.DateTime.Now.Year;
			astrJahre[1] = System.DateTime.Now.Year + " / " + System.DateTime.Now.AddYears(1).Year;
			astrJahre[2] = System.DateTime.Now.AddYears(1).Year + " / " + System.DateTime.Now.AddYears(2).Year;
			astrJahre[3] = System.DateTime.Now.AddYears(2).Year + " / " + System.DateTime.Now.AddYears(3).Year;
			astrJahre[4] = System.DateTime.Now.AddYears(3).Year + " / " + System.DateTime.Now.AddYears(4).Year;
			astrJahre[5] = System.DateTime.Now.AddYears(4).Year + " / " + System.DateTime.Now.AddYears(5).Year;
			this.CmbBox_Name.Items.AddRange(astrJahre);
			// Index 1 preselects the year that starts in the current calendar year. Index 0 is the
			// one ending in it, and the list runs six entries, up to four years ahead.
			this.CmbBox_Name.SelectedIndex = 1;
			//
			//Sonstige Tool tips initialisieren
			//
			toolTip1.SetToolTip(this.CmbBox_Name, "Für das Schuljahr können Sie auch\nbeliebige Namen eintragen.");
			toolTip1.SetToolTip(this.CmbBox_Schultyp, "Wählen Sie 'Anderer', wenn Sie keine der\nvorhandenen Vorlagen verwenden möchten.");
			toolTip1.SetToolTip(this.ChkBox_Faecherliste, "Wenn abgewählt, können Sie alle Fächer\nvon Hand eingeben.");
			toolTip1.SetToolTip(this.ChkBox_Jgsliste, "Wenn abgewählt, können Sie die Jahrgangsstufen\nvon Hand eingeben.");

			this.bChanged = false;
		}

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// toolTip1 was created with components as its container, so disposing components also
			// releases the tooltip.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form_ProjektNeu));
			this.CmbBox_Name = new System.Windows.Forms.ComboBox();
			this.Lbl_Name = new System.Windows.Forms.Label();
			this.Lbl_Beschreibung = new System.Windows.Forms.Label();
			this.Txt_Beschreibung = new System.Windows.Forms.TextBox();
			this.But_OK = new System.Windows.Forms.Button();
			this.But_Abbrechen = new System.Windows.Forms.Button();
			this.But_Hilfe = new System.Windows.Forms.Button();
			this.Txt_Bearbeitername = new System.Windows.Forms.TextBox();
			this.Lbl_Bearbeitername = new System.Windows.Forms.Label();
			this.Txt_Schulname = new System.Windows.Forms.TextBox();
			this.Lbl_Schulname = new System.Windows.Forms.Label();
			this.Lbl_Uebernehmen = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.Lbl_Bundesland = new System.Windows.Forms.Label();
			this.Lbl_Schultyp = new System.Windows.Forms.Label();
			this.CmbBox_Bundesland = new System.Windows.Forms.ComboBox();
			this.CmbBox_Schultyp = new System.Windows.Forms.ComboBox();
			this.Lbl_Headline_1 = new System.Windows.Forms.Label();
			this.Lbl_Headline_2 = new System.Windows.Forms.Label();
			this.PF_Name = new System.Windows.Forms.Label();
			this.ChkBox_Stundentafelliste = new System.Windows.Forms.CheckBox();
			this.ChkBox_Jgsliste = new System.Windows.Forms.CheckBox();
			this.ChkBox_Faecherliste = new System.Windows.Forms.CheckBox();
			this.Lbl_Vorbelegen = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.CmbBox_Schultyp_Bayern = new System.Windows.Forms.ComboBox();
			this.Txt_Schulnummer = new System.Windows.Forms.TextBox();
			this.But_Video = new System.Windows.Forms.Button();
			this.Lbl_Schultyp_Bayern = new System.Windows.Forms.Label();
			this.Lbl_Schulnummer = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// CmbBox_Name
			// 
			this.CmbBox_Name.Location = new System.Drawing.Point(248, 56);
			this.CmbBox_Name.Name = "CmbBox_Name";
			this.CmbBox_Name.Size = new System.Drawing.Size(200, 21);
			this.CmbBox_Name.TabIndex = 2;
			this.CmbBox_Name.Validating += new System.ComponentModel.CancelEventHandler(this.CmbBox_Name_Validating);
			// 
			// Lbl_Name
			// 
			this.Lbl_Name.Location = new System.Drawing.Point(248, 40);
			this.Lbl_Name.Name = "Lbl_Name";
			this.Lbl_Name.Size = new System.Drawing.Size(160, 23);
			this.Lbl_Name.TabIndex = 1;
			this.Lbl_Name.Text = "Erstes Schuljahr:";
			// 
			// Lbl_Beschreibung
			// 
			this.Lbl_Beschreibung.Location = new System.Drawing.Point(248, 88);
			this.Lbl_Beschreibung.Name = "Lbl_Beschreibung";
			this.Lbl_Beschreibung.Size = new System.Drawing.Size(88, 16);
			this.Lbl_Beschreibung.TabIndex = 2;
			this.Lbl_Beschreibung.Text = "Beschreibung:";
			// 
			// Txt_Beschreibung
			// 
			this.Txt_Beschreibung.Location = new System.Drawing.Point(248, 104);
			this.Txt_Beschreibung.Name = "Txt_Beschreibung";
			this.Txt_Beschreibung.Size = new System.Drawing.Size(200, 20);
			this.Txt_Beschreibung.TabIndex = 3;
			this.Txt_Beschreibung.Text = "";
			this.toolTip1.SetToolTip(this.Txt_Beschreibung, "Eine kurze Beschreibung zur Schule oder der Datei.");
			this.Txt_Beschreibung.Leave += new System.EventHandler(this.Txt_Beschreibung_Leave);
			// 
			// But_OK
			// 
			this.But_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_OK.Location = new System.Drawing.Point(504, 368);
			this.But_OK.Name = "But_OK";
			this.But_OK.TabIndex = 9;
			this.But_OK.Text = "OK";
			// 
			// But_Abbrechen
			// 
			this.But_Abbrechen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Abbrechen.CausesValidation = false;
			this.But_Abbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.But_Abbrechen.Location = new System.Drawing.Point(592, 368);
			this.But_Abbrechen.Name = "But_Abbrechen";
			this.But_Abbrechen.TabIndex = 10;
			this.But_Abbrechen.Text = "Abbrechen";
			// 
			// But_Hilfe
			// 
			this.But_Hilfe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Hilfe.CausesValidation = false;
			this.But_Hilfe.Location = new System.Drawing.Point(680, 368);
			this.But_Hilfe.Name = "But_Hilfe";
			this.But_Hilfe.TabIndex = 11;
			this.But_Hilfe.Text = "Hilfe";
			this.But_Hilfe.Click += new System.EventHandler(this.But_Hilfe_Click);
			// 
			// Txt_Bearbeitername
			// 
			this.Txt_Bearbeitername.Location = new System.Drawing.Point(16, 104);
			this.Txt_Bearbeitername.Name = "Txt_Bearbeitername";
			this.Txt_Bearbeitername.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.Txt_Bearbeitername.Size = new System.Drawing.Size(200, 20);
			this.Txt_Bearbeitername.TabIndex = 1;
			this.Txt_Bearbeitername.Text = "";
			this.toolTip1.SetToolTip(this.Txt_Bearbeitername, "Ihr Kürzel oder voller Name.");
			this.Txt_Bearbeitername.Validated += new System.EventHandler(this.Txt_Bearbeitername_Validated);
			// 
			// Lbl_Bearbeitername
			// 
			this.Lbl_Bearbeitername.Location = new System.Drawing.Point(16, 88);
			this.Lbl_Bearbeitername.Name = "Lbl_Bearbeitername";
			this.Lbl_Bearbeitername.Size = new System.Drawing.Size(96, 16);
			this.Lbl_Bearbeitername.TabIndex = 16;
			this.Lbl_Bearbeitername.Text = "Bearbeiter:";
			// 
			// Txt_Schulname
			// 
			this.Txt_Schulname.Location = new System.Drawing.Point(16, 56);
			this.Txt_Schulname.Name = "Txt_Schulname";
			this.Txt_Schulname.Size = new System.Drawing.Size(200, 20);
			this.Txt_Schulname.TabIndex = 0;
			this.Txt_Schulname.Text = "";
			this.toolTip1.SetToolTip(this.Txt_Schulname, "Der Name Ihrer Schule");
			this.Txt_Schulname.Validated += new System.EventHandler(this.Txt_Schulname_Validated);
			
			// 
			// Lbl_Schulname
			// 
			this.Lbl_Schulname.Location = new System.Drawing.Point(16, 40);
			this.Lbl_Schulname.Name = "Lbl_Schulname";
			this.Lbl_Schulname.Size = new System.Drawing.Size(100, 16);
			this.Lbl_Schulname.TabIndex = 15;
			this.Lbl_Schulname.Text = "Name der Schule:";
			// 
			// Lbl_Uebernehmen
			// 
			this.Lbl_Uebernehmen.Location = new System.Drawing.Point(16, 224);
			this.Lbl_Uebernehmen.Name = "Lbl_Uebernehmen";
			this.Lbl_Uebernehmen.Size = new System.Drawing.Size(224, 16);
			this.Lbl_Uebernehmen.TabIndex = 19;
			this.Lbl_Uebernehmen.Text = "Ich möchte aus den Vorlagen übernehmen:";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(488, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(280, 200);
			this.pictureBox1.TabIndex = 20;
			this.pictureBox1.TabStop = false;
			// 
			// Lbl_Bundesland
			// 
			this.Lbl_Bundesland.Location = new System.Drawing.Point(16, 264);
			this.Lbl_Bundesland.Name = "Lbl_Bundesland";
			this.Lbl_Bundesland.Size = new System.Drawing.Size(168, 23);
			this.Lbl_Bundesland.TabIndex = 21;
			this.Lbl_Bundesland.Text = "Bundesland";
			// 
			// Lbl_Schultyp
			// 
			this.Lbl_Schultyp.Location = new System.Drawing.Point(16, 312);
			this.Lbl_Schultyp.Name = "Lbl_Schultyp";
			this.Lbl_Schultyp.TabIndex = 22;
			this.Lbl_Schultyp.Text = "Schultyp";
			// 
			// CmbBox_Bundesland
			// 
			this.CmbBox_Bundesland.Enabled = false;
			this.CmbBox_Bundesland.Location = new System.Drawing.Point(16, 280);
			this.CmbBox_Bundesland.Name = "CmbBox_Bundesland";
			this.CmbBox_Bundesland.Size = new System.Drawing.Size(200, 21);
			this.CmbBox_Bundesland.TabIndex = 4;
			this.toolTip1.SetToolTip(this.CmbBox_Bundesland, "Das Bundesland, in dem Ihre Schule liegt");
			this.CmbBox_Bundesland.Validated += new System.EventHandler(this.CmbBox_Bundesland_Validated);
			this.CmbBox_Bundesland.SelectedIndexChanged += new System.EventHandler(this.CmbBox_Bundesland_SelectedIndexChanged);
			// 
			// CmbBox_Schultyp
			// 
			this.CmbBox_Schultyp.Enabled = false;
			this.CmbBox_Schultyp.Location = new System.Drawing.Point(16, 328);
			this.CmbBox_Schultyp.Name = "CmbBox_Schultyp";
			this.CmbBox_Schultyp.Size = new System.Drawing.Size(200, 21);
			this.CmbBox_Schultyp.TabIndex = 5;
			this.toolTip1.SetToolTip(this.CmbBox_Schultyp, "Der Schultyp");
			this.CmbBox_Schultyp.Validated += new System.EventHandler(this.CmbBox_Schultyp_Validated);
			this.CmbBox_Schultyp.SelectedIndexChanged += new System.EventHandler(this.CmbBox_Schultyp_SelectedIndexChanged);
			// 
			// Lbl_Headline_1
			// 
			this.Lbl_Headline_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Headline_1.Location = new System.Drawing.Point(16, 16);
			this.Lbl_Headline_1.Name = "Lbl_Headline_1";
			this.Lbl_Headline_1.Size = new System.Drawing.Size(184, 23);
			this.Lbl_Headline_1.TabIndex = 25;
			this.Lbl_Headline_1.Text = "Informationen zur Schule";
			// 
			// Lbl_Headline_2
			// 
			this.Lbl_Headline_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Headline_2.Location = new System.Drawing.Point(16, 152);
			this.Lbl_Headline_2.Name = "Lbl_Headline_2";
			this.Lbl_Headline_2.Size = new System.Drawing.Size(256, 23);
			this.Lbl_Headline_2.TabIndex = 26;
			this.Lbl_Headline_2.Text = "Ihre Arbeit mit Vorlagen beschleunigen:";
			// 
			// PF_Name
			// 
			this.PF_Name.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PF_Name.ForeColor = System.Drawing.Color.Red;
			this.PF_Name.Location = new System.Drawing.Point(448, 56);
			this.PF_Name.Name = "PF_Name";
			this.PF_Name.Size = new System.Drawing.Size(16, 23);
			this.PF_Name.TabIndex = 45;
			this.PF_Name.Text = "!";
			// 
			// ChkBox_Stundentafelliste
			// 
			this.ChkBox_Stundentafelliste.Location = new System.Drawing.Point(256, 236);
			this.ChkBox_Stundentafelliste.Name = "ChkBox_Stundentafelliste";
			this.ChkBox_Stundentafelliste.TabIndex = 8;
			this.ChkBox_Stundentafelliste.Text = "Stundentafeln";
			this.toolTip1.SetToolTip(this.ChkBox_Stundentafelliste, "Welche Werte solen aus der Vorlage übernommen werden?");
			this.ChkBox_Stundentafelliste.Visible = false;
			// 
			// ChkBox_Jgsliste
			// 
			this.ChkBox_Jgsliste.Checked = true;
			this.ChkBox_Jgsliste.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ChkBox_Jgsliste.Location = new System.Drawing.Point(120, 236);
			this.ChkBox_Jgsliste.Name = "ChkBox_Jgsliste";
			this.ChkBox_Jgsliste.Size = new System.Drawing.Size(112, 24);
			this.ChkBox_Jgsliste.TabIndex = 7;
			this.ChkBox_Jgsliste.Text = "Jahrgangsstufen";
			this.toolTip1.SetToolTip(this.ChkBox_Jgsliste, "Welche Werte solen aus der Vorlage übernommen werden?");
			this.ChkBox_Jgsliste.CheckedChanged += new System.EventHandler(this.ChkBox_Jgsliste_CheckedChanged);
			// 
			// ChkBox_Faecherliste
			// 
			this.ChkBox_Faecherliste.Checked = true;
			this.ChkBox_Faecherliste.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ChkBox_Faecherliste.Location = new System.Drawing.Point(24, 236);
			this.ChkBox_Faecherliste.Name = "ChkBox_Faecherliste";
			this.ChkBox_Faecherliste.Size = new System.Drawing.Size(72, 24);
			this.ChkBox_Faecherliste.TabIndex = 6;
			this.ChkBox_Faecherliste.Text = "Fächer";
			this.toolTip1.SetToolTip(this.ChkBox_Faecherliste, "Welche Werte solen aus der Vorlage übernommen werden?");
			this.ChkBox_Faecherliste.CheckedChanged += new System.EventHandler(this.ChkBox_Faecherliste_CheckedChanged);
			// 
			// Lbl_Vorbelegen
			// 
			this.Lbl_Vorbelegen.Location = new System.Drawing.Point(16, 176);
			this.Lbl_Vorbelegen.Name = "Lbl_Vorbelegen";
			this.Lbl_Vorbelegen.Size = new System.Drawing.Size(440, 40);
			this.Lbl_Vorbelegen.TabIndex = 49;
			this.Lbl_Vorbelegen.Text = "Sie können sich ihre Unterrichtsverteilung mit Fächerlisten und Stundentafeln fü" +
				"r Ihr Bundesland und Ihren Schultyp vorbelegen lassen und dann weiter bearbeite" +
				"n. Stellen Sie dazu einfach unten die entsprechenden Werte ein.";
			// 
			// CmbBox_Schultyp_Bayern
			// 
			this.CmbBox_Schultyp_Bayern.Location = new System.Drawing.Point(248, 280);
			this.CmbBox_Schultyp_Bayern.Name = "CmbBox_Schultyp_Bayern";
			this.CmbBox_Schultyp_Bayern.Size = new System.Drawing.Size(99, 21);
			this.CmbBox_Schultyp_Bayern.TabIndex = 59;
			this.toolTip1.SetToolTip(this.CmbBox_Schultyp_Bayern, "Der Schultyp laut bayr. Lehrerdatenbank");
			this.CmbBox_Schultyp_Bayern.Visible = false;
			this.CmbBox_Schultyp_Bayern.Validated += new System.EventHandler(this.CmbBox_Schultyp_Bayern_Validated);
			// 
			// Txt_Schulnummer
			// 
			this.Txt_Schulnummer.Location = new System.Drawing.Point(248, 328);
			this.Txt_Schulnummer.Name = "Txt_Schulnummer";
			this.Txt_Schulnummer.Size = new System.Drawing.Size(96, 20);
			this.Txt_Schulnummer.TabIndex = 61;
			this.Txt_Schulnummer.Text = "";
			this.toolTip1.SetToolTip(this.Txt_Schulnummer, "Die vierstellige Schulnummer laut Kultusministerium");
			this.Txt_Schulnummer.Visible = false;
			this.Txt_Schulnummer.Validated += new System.EventHandler(this.Txt_Schulnummer_Validated);
			// 
			// But_Video
			// 
			this.But_Video.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.But_Video.Image = ((System.Drawing.Image)(resources.GetObject("But_Video.Image")));
			this.But_Video.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.But_Video.Location = new System.Drawing.Point(608, 280);
			this.But_Video.Name = "But_Video";
			this.But_Video.Size = new System.Drawing.Size(128, 72);
			this.But_Video.TabIndex = 57;
			this.But_Video.Text = "Videotutorial \nansehen...";
			this.But_Video.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.But_Video.Click += new System.EventHandler(this.But_Video_Click);
			// 
			// Lbl_Schultyp_Bayern
			// 
			this.Lbl_Schultyp_Bayern.Location = new System.Drawing.Point(248, 264);
			this.Lbl_Schultyp_Bayern.Name = "Lbl_Schultyp_Bayern";
			this.Lbl_Schultyp_Bayern.Size = new System.Drawing.Size(184, 16);
			this.Lbl_Schultyp_Bayern.TabIndex = 58;
			this.Lbl_Schultyp_Bayern.Text = "Schultyp lt. bayr. Kultusministerium:";
			this.Lbl_Schultyp_Bayern.Visible = false;
			// 
			// Lbl_Schulnummer
			// 
			this.Lbl_Schulnummer.Location = new System.Drawing.Point(248, 312);
			this.Lbl_Schulnummer.Name = "Lbl_Schulnummer";
			this.Lbl_Schulnummer.Size = new System.Drawing.Size(88, 16);
			this.Lbl_Schulnummer.TabIndex = 60;
			this.Lbl_Schulnummer.Text = "Schulnummer:";
			this.Lbl_Schulnummer.Visible = false;
			// 
			// Form_ProjektNeu
			// 
			this.AcceptButton = this.But_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.But_Abbrechen;
			this.ClientSize = new System.Drawing.Size(786, 407);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.Txt_Schulnummer,
																		  this.Lbl_Schulnummer,
																		  this.CmbBox_Schultyp_Bayern,
																		  this.Lbl_Schultyp_Bayern,
																		  this.But_Video,
																		  this.Lbl_Vorbelegen,
																		  this.ChkBox_Stundentafelliste,
																		  this.PF_Name,
																		  this.Lbl_Headline_2,
																		  this.Lbl_Headline_1,
																		  this.CmbBox_Schultyp,
																		  this.CmbBox_Bundesland,
																		  this.Lbl_Schultyp,
																		  this.Lbl_Bundesland,
																		  this.pictureBox1,
																		  this.Txt_Bearbeitername,
																		  this.Lbl_Bearbeitername,
																		  this.Txt_Schulname,
																		  this.Lbl_Schulname,
																		  this.But_Hilfe,
																		  this.But_Abbrechen,
																		  this.But_OK,
																		  this.Txt_Beschreibung,
																		  this.Lbl_Beschreibung,
																		  this.CmbBox_Name,
																		  this.Lbl_Name,
																		  this.Lbl_Uebernehmen,
																		  this.ChkBox_Faecherliste,
																		  this.ChkBox_Jgsliste});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_ProjektNeu";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Neue Datei anlegen";
			this.ResumeLayout(false);

		}
		#endregion

		#region Event-Handler
		/// <summary>
		/// An empty or already existing name keeps focus in the field. The cancel and help buttons
		/// skip validation, so the dialog can still be left. pSchuljahre and pSchuljahr must be set
		/// before the dialog is shown.
		/// </summary>
		private void CmbBox_Name_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Prüfen auf bereits vorhandenen Namen
			//
			if (CmbBox_Name.Text == "")
			{
				// But_OK causes validation, so cancelling here stops an OK click from closing the
				// dialog while the name is empty.
				MessageBox.Show("Sie haben dem Schuljahr noch keinen Namen gegeben.\nBitte holen Sie das noch nach.", "Keine Bezeichnung vergeben", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				e.Cancel = true;
			}
			else if (pSchuljahre.GetSchuljahr(CmbBox_Name.Text,false) != null)
			{
				// A non-null result from GetSchuljahr with false as the second argument counts as
				// a duplicate name.
				MessageBox.Show("Dieses Schuljahr existiert bereits.\nSie können es nicht noch einmal anlegen.", "Doppelte Bezeichnung vergeben", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				e.Cancel = true;
			}
			else
			{
				// The name is stored trimmed.
				pSchuljahr.Name = CmbBox_Name.Text.Trim();
				bChanged = true;
			}
		}
		private void Txt_Beschreibung_Leave(object sender, System.EventArgs e)
		{
			// Leave fires on every focus loss with no validation step, so any text, including
			// empty, is copied.
			pSchuljahr.Beschreibung = Txt_Beschreibung.Text;
			bChanged = true;
		}
		private void Txt_Schulname_Validated(object sender, System.EventArgs e)
		{
			// Validated runs only after focus leaves and validation passes. The text is stored as
			// typed, and empty is allowed.
			pSchule.Name = Txt_Schulname.Text;
			bChanged = true;
		}
		private void Txt_Bearbeitername_Validated(object sender, System.EventArgs e)
		{
			pSchule.Bearbeiter = Txt_Bearbeitername.Text;
			bChanged = true;
		}
		private void CmbBox_Bundesland_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The order matters: the type list is refilled first, so updateSchultyp checks
			// pSchule.Typ against the new state's types. updateSchulInfo then sets the Bayern
			// fields.
			updateSchultypen();
			updateSchultyp();
			updateSchulInfo();
			// SelectedIndexChanged also fires when the setters below change the selection. The
			// Focused check lets only a user's choice reset the take-over checkboxes, so the
			// designer defaults survive setup.
			if (CmbBox_Bundesland.Focused == true)
			{
				updateCheckBoxen();
			}
		}
		private void CmbBox_Bundesland_Validated(object sender, System.EventArgs e)
		{
			// The combo keeps its default editable style, so the stored value is whatever text is
			// shown, which need not be a listed state.
			pSchule.Bundesland = CmbBox_Bundesland.Text;
			bChanged = true;
		}
		private void CmbBox_Schultyp_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Same focus rule as for Bundesland: programmatic changes leave the checkboxes alone.
			if (CmbBox_Schultyp.Focused == true)
			{
				updateCheckBoxen();
			}
		}
		private void CmbBox_Schultyp_Validated(object sender, System.EventArgs e)
		{
			// Unlike the other field handlers, this one does not set bChanged.
			pSchule.Typ = CmbBox_Schultyp.Text;
		}
		private void CmbBox_Schultyp_Bayern_Validated(object sender, System.EventArgs e)
		{
			// Index 0 is the "- Keiner -" entry and is stored as an empty string.
			if (CmbBox_Schultyp_Bayern.SelectedIndex > 0)
			{
				pSchule.TypWinLD = CmbBox_Schultyp_Bayern.Text;
			}
			else
			{
				pSchule.TypWinLD = "";
			}
			bChanged = true;
		}
		private void Txt_Schulnummer_Validated(object sender, System.EventArgs e)
		{
			// The value is stored as entered. Only MaxLength, set in updateSchulInfo, limits it to
			// four characters.
			pSchule.IDKultmin = Txt_Schulnummer.Text;
			bChanged = true;
		}
		private void ChkBox_Faecherliste_CheckedChanged(object sender, System.EventArgs e)
		{
			// The focus check also stops updateCheckBoxen from re-entering when it changes the
			// other checkbox's Checked value.
			if (ChkBox_Faecherliste.Focused == true)
			{
				updateCheckBoxen();
			}
		}
		private void ChkBox_Jgsliste_CheckedChanged(object sender, System.EventArgs e)
		{
			if (ChkBox_Jgsliste.Focused == true)
			{
				updateCheckBoxen();
			}
		}
		private void But_Video_Click(object sender, System.EventArgs e)
		{
			// Opens the tutorial identified by "neue-datei" through UZV_Environment.
			UZV_Environment.StartTutorial("neue-datei");
		}
		private void But_Hilfe_Click(object sender, System.EventArgs e)
		{
			// The help file path is help directory plus file name. The page path is passed as the
			// third argument of Help.ShowHelp.
			Help.ShowHelp (this, UZV_Environment.GetHelpPath()+ UZV_Environment.GetHelpFile() , "05-programm-hilfe/Dialoge/ProjektNeu.htm");
		}


		#endregion

		#region Methoden
		private void updateSchultypen()
		{
			// The list is cleared first, so with no usable state it stays empty and disabled.
			CmbBox_Schultyp.Items.Clear();
			if((CmbBox_Bundesland.Enabled == false)||(CmbBox_Bundesland.SelectedIndex<0))
			{
				CmbBox_Schultyp.Enabled = false;
				return;
			}
			// The combo position is used as the template index, so the items must stay in the
			// order GetLaender returned them.
			CmbBox_Schultyp.Items.AddRange(pVorlagen.GetVorlage(CmbBox_Bundesland.SelectedIndex).GetSchultypen());
			// This assumes the template returns at least one type. With an empty list, setting
			// index 0 throws ArgumentOutOfRangeException.
			CmbBox_Schultyp.SelectedIndex = 0;
			CmbBox_Schultyp.Enabled = true;
		}
		private void updateSchultyp()
		{
			int inx;
			string sSt;

			// DXC_Vorlagen selects state 0 before DXC_Schule has run, which fires this path while
			// pSchule is still null. The early return covers that case.
			if (pSchule == null)
				return;

			sSt = pSchule.Typ;
			// The search compares strings exactly, and the first match wins. A match only moves
			// the combo. Since the combo is not focused then, its handler leaves the checkboxes
			// alone.
			for(inx=0; inx<CmbBox_Schultyp.Items.Count; inx++)
			{
				if(sSt == CmbBox_Schultyp.Items[inx].ToString())
				{
					CmbBox_Schultyp.SelectedIndex = inx;
					return;
				}
			}
			
			// A type the selected state's template does not offer is replaced by that template's
			// first type.
			pSchule.Typ = CmbBox_Schultyp.Items[0].ToString();
		}

		private void updateSchulInfo()
		{
			//bei Bayern: weitere Eingabefelder anzeigen
			int iTyp=1;

			this.CmbBox_Schultyp_Bayern.Items.Clear();
			this.CmbBox_Schultyp_Bayern.Items.Add("- Keiner -");
			// Index 0 is always "- Keiner -", so template types start at index 1, and iTyp counts
			// from there.
			this.CmbBox_Schultyp_Bayern.SelectedIndex = 0;
			// The Bayern fields depend on the selected state's text being exactly "Bayern".
			if(CmbBox_Bundesland.Text =="Bayern")
			{
				this.Lbl_Schultyp_Bayern.Visible = true;
				SortedList ht = pVorlagen.GetVorlage("Bayern").Schultypen;
				// The keys come in sorted order. The saved type is found by string, not by
				// position.
				foreach (string s in ht.Keys ) 
				{
					CmbBox_Schultyp_Bayern.Items.Add(s);
					if (pSchule != null && pSchule.TypWinLD == s )
					{
						// For example, with three keys and the saved type second, that type is
						// added at combo index 2 while iTyp is 2.
						CmbBox_Schultyp_Bayern.SelectedIndex = iTyp;
					}
					iTyp +=1;
				}
				this.CmbBox_Schultyp_Bayern.Visible=true;
				this.Lbl_Schulnummer.Visible = true;
				this.Txt_Schulnummer.Visible = true;
				// The school number has four digits, so input is limited to four characters.
				this.Txt_Schulnummer.MaxLength = 4;
			}
			else
			{
				this.Lbl_Schultyp_Bayern.Visible = false;
				this.CmbBox_Schultyp_Bayern.Visible=false;
				this.Lbl_Schulnummer.Visible = false;
				this.Txt_Schulnummer.Visible = false;
				// Only the box is cleared. pSchule.IDKultmin keeps whatever
				// Txt_Schulnummer_Validated last stored.
				this.Txt_Schulnummer.Text ="";
			}
		}

		/// <summary>
		/// This only unchecks and disables boxes, or re-enables the grade and subject boxes. For
		/// example, the type "Anderer" turns off timetables and grade levels but leaves subjects
		/// enabled.
		/// </summary>
		private void updateCheckBoxen()
		{
			// Timetables are only possible when both subjects and grade levels come from a real
			// template. "Anderer" or an empty type means no template.
			if ((ChkBox_Faecherliste.Checked == false)
				||(ChkBox_Jgsliste.Checked == false)
				||(CmbBox_Schultyp.Text == "Anderer")
				||(CmbBox_Schultyp.Text == ""))
			{
				ChkBox_Stundentafelliste.Checked = false;
				ChkBox_Stundentafelliste.Enabled = false;
			}
			if((CmbBox_Schultyp.Text == "Anderer")
				||(CmbBox_Schultyp.Text == ""))
			{
				ChkBox_Jgsliste.Checked = false;
				ChkBox_Jgsliste.Enabled = false;
			}
			else
			{
				ChkBox_Jgsliste.Enabled = true;
			}
			// Without any type there is nothing to take over, so even the subject list is turned
			// off.
			if (CmbBox_Schultyp.Text == "")
			{
				ChkBox_Faecherliste.Checked = false;
				ChkBox_Faecherliste.Enabled = false;
			}
			else
			{
				ChkBox_Faecherliste.Enabled = true;
			}
		}
		#endregion

		#region Eigenschaften
		/// <summary>
		/// Setting SelectedIndex to 0 raises SelectedIndexChanged, which already calls
		/// updateSchultypen, so the explicit call below runs it a second time.
		/// </summary>
		public VorlagenListe DXC_Vorlagen
		{
			set
			{
				this.pVorlagen = value;
				// Without templates the state cannot be chosen, and nothing can be taken over.
				if (pVorlagen.Count > 0)
				{
					CmbBox_Bundesland.Items.AddRange(pVorlagen.GetLaender());
					CmbBox_Bundesland.SelectedIndex = 0;
					CmbBox_Bundesland.Enabled = true;
					this.updateSchultypen();
				}
				else
				{
					// Every checkbox disabled here is also unchecked, so the Uebernehme flags read
					// false.
					CmbBox_Bundesland.Enabled = false;
					ChkBox_Stundentafelliste.Checked = false;
					ChkBox_Stundentafelliste.Enabled = false;
					ChkBox_Jgsliste.Checked = false;
					ChkBox_Jgsliste.Enabled = false;
					ChkBox_Faecherliste.Checked = false;
					ChkBox_Faecherliste.Enabled = false;
				}
			}
		}

		public Schule DXC_Schule
		{
			get
			{
				return pSchule;
			}
			set
			{
				// pSchule is assigned before the combo texts change. Setting Text raises
				// SelectedIndexChanged, whose handlers read pSchule.
				pSchule = value;
				Txt_Schulname.Text = pSchule.Name;
				Txt_Bearbeitername.Text = pSchule.Bearbeiter;
				// Set DXC_Vorlagen first: an empty Bundesland or Typ takes the combo's current
				// selection, which exists only once templates are loaded.
				if (pSchule.Bundesland == "")
				{
					pSchule.Bundesland = CmbBox_Bundesland.Text;
				}
				else
				{
					// Setting Text to a listed state selects it. That raises SelectedIndexChanged,
					// which refills the types and checks pSchule.Typ against them.
					CmbBox_Bundesland.Text = pSchule.Bundesland;
				}
				// Example: with Typ empty, the handler fired at the line above finds no match for
				// "" and stores the first type. Typ is then non-empty, and the combo text is set
				// to it.
				if (pSchule.Typ == "")
				{
					pSchule.Typ = CmbBox_Schultyp.Text;
				}
				else
				{
					CmbBox_Schultyp.Text = pSchule.Typ;
				}
				// An empty IDKultmin leaves the box as it is.
				if (pSchule.IDKultmin != "")
				{
					Txt_Schulnummer.Text = pSchule.IDKultmin;
				}
			}
		}

		public Schuljahr DXC_Schuljahr
		{
			get
			{
				// On read, Name is taken again from the combo text.
				pSchuljahr.Name  = CmbBox_Name.Text;
				return pSchuljahr;
			}
			set
			{
				pSchuljahr = value;
			}
		}

		public SchuljahrListe DXC_Schuljahre
		{
			set
			{
				// Read only by the year-name validation, to look for a duplicate name.
				pSchuljahre = value;
			}
		}
		/// <summary>
		/// Each of the three take-over flags returns checkbox state directly. Every place that
		/// disables a box also unchecks it, so a disabled box reads false.
		/// </summary>
		public bool UebernehmeFaecher
		{
			get
			{
				return ChkBox_Faecherliste.Checked;
			}
		}
		public bool UebernehmeJGS
		{
			get
			{
				return ChkBox_Jgsliste.Checked;
			}
		}
		public bool UebernehmeTafeln
		{
			get
			{
				return ChkBox_Stundentafelliste.Checked;
			}
		}
		public bool ValueChanged
		{
			get
			{
				// True once any handler that sets bChanged has stored a value. The school-type
				// handlers do not count.
				return bChanged;
			}
		}
		#endregion
	}
}
