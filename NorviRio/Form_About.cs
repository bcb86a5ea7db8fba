/*
 * Shows a fixed-size about dialog with the program version, contact texts and three
 * caller-supplied lines for registration name, licence number and activation. The constructor
 * builds the controls and then fills in the version label. The caller writes the three DXC_
 * properties before showing the dialog, because those labels get no designer text and otherwise
 * stay blank. The two link handlers open the mail application and the homepage, and the single OK
 * button closes the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

using DorleTix;
using FennoTec;
using DraraVio;

//
// Das Info-Fenster über das Programm
namespace NorviRio
{
	/// <summary>
	/// Info-Fenster mit Version, Lizenzdaten und Kontaktinformationen.
	/// </summary>
	///
	public class Form_About : System.Windows.Forms.Form
	{
        /// <summary>
        /// Protected rather than private, so a derived form can reach the headline label.
        /// </summary>
        protected System.Windows.Forms.Label EntryHeadline;
		private System.Windows.Forms.Label Label_Vesion;
		private System.Windows.Forms.Label Label_Kontakt_1;
		
		private System.Windows.Forms.Label Label_Kontakt_2;
		private System.Windows.Forms.Label Label_Kontakt_3;
		private System.Windows.Forms.Label Label_Kontakt_4;
		/// <summary>
		/// Serves as both AcceptButton and CancelButton and carries DialogResult.OK, so Enter,
		/// Escape and a click all close the dialog with OK.
		/// </summary>
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label Label_Copyright_1;
		private System.Windows.Forms.Label Label_Copyright_2;
		private System.Windows.Forms.Label Lbl_Info_x1;
		private System.Windows.Forms.LinkLabel Link_UZV_Homepage;
		private System.Windows.Forms.Label Lbl_Info_X2;
		private System.Windows.Forms.Label Lbl_info_X3;
		private System.Windows.Forms.Label Lbl_info_x4;
		private System.Windows.Forms.LinkLabel Link_MailToInfo;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label Lbl_Registrierungsname;
		private System.Windows.Forms.Label Lbl_Lizenznummer;
		private System.Windows.Forms.Label Lbl_Aktivierung;
		private System.Windows.Forms.Label Lbl_Kontakt_6;
        private System.Windows.Forms.Label Lbl_Info_Mitentwickler;

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Builds the controls, then replaces the designer placeholder "Version 0.0" with the
        /// current program version; the order matters because the label does not exist before
        /// InitializeComponent runs.
        /// </summary>
        public Form_About()
		{
            // Für die Unterstützung des Designers erforderlich
			InitializeComponent();
            
            // Versionsnummer aktualisieren
            Label_Vesion.Text = "Version " + FennoTec.UZV_Environment.ProgrammVersion;

        }

        //
        //  Die verwendeten Ressourcen bereinigen.
        //
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components stays null unless the designer created container-owned components, so
                // it is checked before disposing.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }




		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_About));
			this.EntryHeadline = new System.Windows.Forms.Label();
			this.Label_Vesion = new System.Windows.Forms.Label();
			this.Label_Copyright_1 = new System.Windows.Forms.Label();
			this.Label_Kontakt_1 = new System.Windows.Forms.Label();
			this.Label_Kontakt_2 = new System.Windows.Forms.Label();
			this.Label_Kontakt_3 = new System.Windows.Forms.Label();
			this.Label_Kontakt_4 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.Label_Copyright_2 = new System.Windows.Forms.Label();
			this.Lbl_Info_x1 = new System.Windows.Forms.Label();
			this.Link_UZV_Homepage = new System.Windows.Forms.LinkLabel();
			this.Lbl_Info_X2 = new System.Windows.Forms.Label();
			this.Lbl_info_X3 = new System.Windows.Forms.Label();
			this.Lbl_info_x4 = new System.Windows.Forms.Label();
			this.Link_MailToInfo = new System.Windows.Forms.LinkLabel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.Lbl_Registrierungsname = new System.Windows.Forms.Label();
			this.Lbl_Lizenznummer = new System.Windows.Forms.Label();
			this.Lbl_Aktivierung = new System.Windows.Forms.Label();
			this.Lbl_Kontakt_6 = new System.Windows.Forms.Label();
			this.Lbl_Info_Mitentwickler = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// EntryHeadline
			// 
			this.EntryHeadline.BackColor = System.Drawing.Color.Transparent;
			this.EntryHeadline.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.EntryHeadline.ForeColor = System.Drawing.Color.DarkBlue;
			this.EntryHeadline.Location = new System.Drawing.Point(72, 16);
			this.EntryHeadline.Name = "EntryHeadline";
			this.EntryHeadline.Size = new System.Drawing.Size(336, 32);
			this.EntryHeadline.TabIndex = 4;
			this.EntryHeadline.Text = "EasyTime Unterrichtsverteilung";
			// 
			// Label_Vesion
			// 
			this.Label_Vesion.BackColor = System.Drawing.Color.Transparent;
			this.Label_Vesion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label_Vesion.Location = new System.Drawing.Point(72, 48);
			this.Label_Vesion.Name = "Label_Vesion";
			this.Label_Vesion.Size = new System.Drawing.Size(184, 23);
			this.Label_Vesion.TabIndex = 5;
			this.Label_Vesion.Text = "Version 0.0";
			// 
			// Label_Copyright_1
			// 
			this.Label_Copyright_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.Label_Copyright_1.BackColor = System.Drawing.Color.Transparent;
			this.Label_Copyright_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label_Copyright_1.Location = new System.Drawing.Point(24, 405);
			this.Label_Copyright_1.Name = "Label_Copyright_1";
			this.Label_Copyright_1.Size = new System.Drawing.Size(264, 20);
			this.Label_Copyright_1.TabIndex = 6;
			this.Label_Copyright_1.Text = "Copyright  2004 - 2018";
			// 
			// Label_Kontakt_1
			// 
			this.Label_Kontakt_1.BackColor = System.Drawing.Color.Transparent;
			this.Label_Kontakt_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label_Kontakt_1.Location = new System.Drawing.Point(24, 128);
			this.Label_Kontakt_1.Name = "Label_Kontakt_1";
			this.Label_Kontakt_1.Size = new System.Drawing.Size(440, 16);
			this.Label_Kontakt_1.TabIndex = 7;
			this.Label_Kontakt_1.Text = "Informationen, Updates und Support:";
			// 
			// Label_Kontakt_2
			// 
			this.Label_Kontakt_2.BackColor = System.Drawing.Color.Transparent;
			this.Label_Kontakt_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label_Kontakt_2.Location = new System.Drawing.Point(56, 280);
			this.Label_Kontakt_2.Name = "Label_Kontakt_2";
			this.Label_Kontakt_2.Size = new System.Drawing.Size(184, 23);
			this.Label_Kontakt_2.TabIndex = 8;
			this.Label_Kontakt_2.Text = "Muster Software GmbH";
			// 
			// Label_Kontakt_3
			// 
			this.Label_Kontakt_3.BackColor = System.Drawing.Color.Transparent;
			this.Label_Kontakt_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label_Kontakt_3.Location = new System.Drawing.Point(56, 312);
			this.Label_Kontakt_3.Name = "Label_Kontakt_3";
			this.Label_Kontakt_3.Size = new System.Drawing.Size(184, 23);
			this.Label_Kontakt_3.TabIndex = 9;
			this.Label_Kontakt_3.Text = "Musterstraße 1 - 3";
			// 
			// Label_Kontakt_4
			// 
			this.Label_Kontakt_4.BackColor = System.Drawing.Color.Transparent;
			this.Label_Kontakt_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label_Kontakt_4.Location = new System.Drawing.Point(56, 328);
			this.Label_Kontakt_4.Name = "Label_Kontakt_4";
			this.Label_Kontakt_4.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Label_Kontakt_4.Size = new System.Drawing.Size(184, 23);
			this.Label_Kontakt_4.TabIndex = 10;
			this.Label_Kontakt_4.Text = "12345 Musterstadt";
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button1.BackColor = System.Drawing.SystemColors.Control;
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(408, 413);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = false;
			// 
			// Label_Copyright_2
			// 
			this.Label_Copyright_2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.Label_Copyright_2.BackColor = System.Drawing.Color.Transparent;
			this.Label_Copyright_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label_Copyright_2.Location = new System.Drawing.Point(24, 421);
			this.Label_Copyright_2.Name = "Label_Copyright_2";
			this.Label_Copyright_2.Size = new System.Drawing.Size(264, 23);
			this.Label_Copyright_2.TabIndex = 15;
			this.Label_Copyright_2.Text = "Alle Rechte vorbehalten ";
			// 
			// Lbl_Info_x1
			// 
			this.Lbl_Info_x1.BackColor = System.Drawing.Color.Transparent;
			this.Lbl_Info_x1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Info_x1.Location = new System.Drawing.Point(40, 152);
			this.Lbl_Info_x1.Name = "Lbl_Info_x1";
			this.Lbl_Info_x1.Size = new System.Drawing.Size(480, 16);
			this.Lbl_Info_x1.TabIndex = 17;
			this.Lbl_Info_x1.Text = "Alles Wichtige zu diesen Themen finden Sie auf unserer Homepage:";
			// 
			// Link_UZV_Homepage
			// 
			this.Link_UZV_Homepage.BackColor = System.Drawing.Color.Transparent;
			this.Link_UZV_Homepage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Link_UZV_Homepage.Location = new System.Drawing.Point(40, 168);
			this.Link_UZV_Homepage.Name = "Link_UZV_Homepage";
			this.Link_UZV_Homepage.Size = new System.Drawing.Size(352, 23);
			this.Link_UZV_Homepage.TabIndex = 18;
			this.Link_UZV_Homepage.TabStop = true;
			this.Link_UZV_Homepage.Text = "www.schulplaner.example";
			this.Link_UZV_Homepage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Link_UZV_Homepage_LinkClicked);
			// 
			// Lbl_Info_X2
			// 
			this.Lbl_Info_X2.BackColor = System.Drawing.Color.Transparent;
			this.Lbl_Info_X2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Info_X2.Location = new System.Drawing.Point(40, 184);
			this.Lbl_Info_X2.Name = "Lbl_Info_X2";
			this.Lbl_Info_X2.Size = new System.Drawing.Size(504, 38);
			this.Lbl_Info_X2.TabIndex = 19;
			this.Lbl_Info_X2.Text = "Dort finden Sie auch Kontaktformulare für Fragen, für Fehlermeldungen und für Fea" +
				"ture-Requests.";
			// 
			// Lbl_info_X3
			// 
			this.Lbl_info_X3.BackColor = System.Drawing.Color.Transparent;
			this.Lbl_info_X3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_info_X3.Location = new System.Drawing.Point(40, 224);
			this.Lbl_info_X3.Name = "Lbl_info_X3";
			this.Lbl_info_X3.Size = new System.Drawing.Size(400, 24);
			this.Lbl_info_X3.TabIndex = 20;
			this.Lbl_info_X3.Text = "Sie möchten Sich lieber per Mail mit uns in Verbindung setzen?";
			// 
			// Lbl_info_x4
			// 
			this.Lbl_info_x4.BackColor = System.Drawing.Color.Transparent;
			this.Lbl_info_x4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_info_x4.Location = new System.Drawing.Point(40, 264);
			this.Lbl_info_x4.Name = "Lbl_info_x4";
			this.Lbl_info_x4.Size = new System.Drawing.Size(392, 23);
			this.Lbl_info_x4.TabIndex = 21;
			this.Lbl_info_x4.Text = "Sie bevorzugen Telefon oder Briefpost?";
			// 
			// Link_MailToInfo
			// 
			this.Link_MailToInfo.BackColor = System.Drawing.Color.Transparent;
			this.Link_MailToInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Link_MailToInfo.LinkArea = new System.Windows.Forms.LinkArea(0, 35);
			this.Link_MailToInfo.Location = new System.Drawing.Point(40, 240);
			this.Link_MailToInfo.Name = "Link_MailToInfo";
			this.Link_MailToInfo.Size = new System.Drawing.Size(232, 23);
			this.Link_MailToInfo.TabIndex = 1;
			this.Link_MailToInfo.TabStop = true;
			this.Link_MailToInfo.Text = "kontakt-support@schulplaner.example";
			this.Link_MailToInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Link_MailToInfo_LinkClicked);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(28, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 40);
			this.pictureBox1.TabIndex = 22;
			this.pictureBox1.TabStop = false;
			// 
			// Lbl_Registrierungsname
			// 
			this.Lbl_Registrierungsname.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Registrierungsname.Location = new System.Drawing.Point(72, 64);
			this.Lbl_Registrierungsname.Name = "Lbl_Registrierungsname";
			this.Lbl_Registrierungsname.Size = new System.Drawing.Size(392, 23);
			this.Lbl_Registrierungsname.TabIndex = 23;
			// 
			// Lbl_Lizenznummer
			// 
			this.Lbl_Lizenznummer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Lizenznummer.Location = new System.Drawing.Point(72, 80);
			this.Lbl_Lizenznummer.Name = "Lbl_Lizenznummer";
			this.Lbl_Lizenznummer.Size = new System.Drawing.Size(392, 23);
			this.Lbl_Lizenznummer.TabIndex = 24;
			// 
			// Lbl_Aktivierung
			// 
			this.Lbl_Aktivierung.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Aktivierung.Location = new System.Drawing.Point(72, 96);
			this.Lbl_Aktivierung.Name = "Lbl_Aktivierung";
			this.Lbl_Aktivierung.Size = new System.Drawing.Size(384, 23);
			this.Lbl_Aktivierung.TabIndex = 25;
			// 
			// Lbl_Kontakt_6
			// 
			this.Lbl_Kontakt_6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Kontakt_6.Location = new System.Drawing.Point(56, 296);
			this.Lbl_Kontakt_6.Name = "Lbl_Kontakt_6";
			this.Lbl_Kontakt_6.Size = new System.Drawing.Size(264, 23);
			this.Lbl_Kontakt_6.TabIndex = 26;
			this.Lbl_Kontakt_6.Text = "EasyTime Unterrichtsverteilung Service";
			// 
			// Lbl_Info_Mitentwickler
			// 
			this.Lbl_Info_Mitentwickler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.Lbl_Info_Mitentwickler.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Info_Mitentwickler.Location = new System.Drawing.Point(24, 353);
			this.Lbl_Info_Mitentwickler.Name = "Lbl_Info_Mitentwickler";
			this.Lbl_Info_Mitentwickler.Size = new System.Drawing.Size(448, 48);
			this.Lbl_Info_Mitentwickler.TabIndex = 27;
			this.Lbl_Info_Mitentwickler.Text = "Dieses Programm wurde angeregt und mitentwickelt von Herrn Realschulkonrektor Max" +
				" Mustermann, Musterdorf, stellvertretender Schulleiter der Muster-Realschule Mus" +
				"terstadt.";
			// 
			// Form_About
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.button1;
			this.ClientSize = new System.Drawing.Size(522, 452);
			this.Controls.Add(this.Lbl_Info_Mitentwickler);
			this.Controls.Add(this.Label_Kontakt_4);
			this.Controls.Add(this.Label_Kontakt_3);
			this.Controls.Add(this.Lbl_Kontakt_6);
			this.Controls.Add(this.Lbl_Aktivierung);
			this.Controls.Add(this.Lbl_Lizenznummer);
			this.Controls.Add(this.Lbl_Registrierungsname);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.Lbl_Info_X2);
			this.Controls.Add(this.Link_UZV_Homepage);
			this.Controls.Add(this.Lbl_Info_x1);
			this.Controls.Add(this.Label_Copyright_2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.Link_MailToInfo);
			this.Controls.Add(this.Label_Kontakt_2);
			this.Controls.Add(this.Label_Kontakt_1);
			this.Controls.Add(this.Label_Copyright_1);
			this.Controls.Add(this.Label_Vesion);
			this.Controls.Add(this.EntryHeadline);
			this.Controls.Add(this.Lbl_info_X3);
			this.Controls.Add(this.Lbl_info_x4);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_About";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Über EasyTime Unterrichtsverteilung";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        private void Link_MailToInfo_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Delegates to the shared environment helper; the address shown in the link text is
			// not passed along.
			FennoTec.UZV_Environment.OpenMailApplication();
		}

		private void Link_UZV_Homepage_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The homepage address appears here a second time, separate from the link text, so
			// both must be edited together.
			Process.Start("http://www.schulplaner.example");
		}

		/// <summary>
		/// Setze die Registrierungsdaten
		/// </summary>
		public string DXC_Registrierungsname
		{
			// Write-only; the value goes straight into the label with no formatting.
			set {Lbl_Registrierungsname.Text = value;}			
		}

		/// <summary>
		/// Setze die Lizenzdaten
		/// </summary>
		public string DXC_Lizenznummer
		{
			set {Lbl_Lizenznummer.Text = value;}			
		}
		
		/// <summary>
		/// Setze die Aktivierungsdaten
		/// </summary>
		public string DXC_Aktivierung
		{
			set {Lbl_Aktivierung.Text = value;}			
		}
	}	
}
