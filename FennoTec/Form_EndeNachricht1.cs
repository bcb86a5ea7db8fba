/*
 * Shows the end-of-demo dialog with the remaining test days and lets the user open a purchase form
 * or enter a license number. The caller hands in the license object and school name through
 * write-only properties and the day count through DXC_Laufzeit; the first two are forwarded to
 * Form_LizenzEingeben when the license button is used, and its result is kept for
 * DXC_LizenzierungErfolgreich. Closing through 'Programm beenden' returns DialogResult.OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LicProtector;


namespace FennoTec
{
	public class Form_EndeNachricht1 : System.Windows.Forms.Form
	{
		// UI Components
		private System.Windows.Forms.Button But_Homepage;
		private System.Windows.Forms.Button But_Schliessen;
		private System.Windows.Forms.Label Lbl_Titel;
		private System.Windows.Forms.Label Lbl_Info_1;
		private System.Windows.Forms.Label Lbl_Info_2;
		private System.Windows.Forms.Label Lbl_info_3;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button But_Lizenz;
		private System.Windows.Forms.Label label1;
		// Others
		private System.ComponentModel.Container components = null;
		private LicProtectorDLL310 pLicObj;  // Das übergebene LicProtector-Objekt
		private string pSchulname;           // Der Name der Schule, die in dem
		// Feld "Name des Käufers" vorgeladen
		// werden soll (wird weiterhin bei Bedarf als Lizenzinformation in die LP-Datenbank geschrieben)
		private int pAnzTageHinweis;         // Gibt an, ob das nach einer versuchten
		// Lizenzierung im Rahmen der Lizenzierungseingabemaske ein
		// Hinweis auf noch nutzbare Tage ausgegeben werden
		// soll. -1, wenn die Lizenzierung nicht erfolgreich
		// war; ansonsten die Anzahl der Resttage
		//
		// ******************** Konstruktor **********************************
		public Form_EndeNachricht1()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Erforderliche Methode f?Designerunterst?ung. 
		/// Der Inhalt der Methode mu?von Hand in den Code-Editor ge?dert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form_EndeNachricht1));
			this.But_Homepage = new System.Windows.Forms.Button();
			this.But_Schliessen = new System.Windows.Forms.Button();
			this.Lbl_Titel = new System.Windows.Forms.Label();
			this.Lbl_Info_1 = new System.Windows.Forms.Label();
			this.Lbl_Info_2 = new System.Windows.Forms.Label();
			this.Lbl_info_3 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.But_Lizenz = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// But_Homepage
			// 
			this.But_Homepage.BackColor = System.Drawing.SystemColors.Control;
			this.But_Homepage.Location = new System.Drawing.Point(128, 168);
			this.But_Homepage.Name = "But_Homepage";
			this.But_Homepage.Size = new System.Drawing.Size(200, 23);
			this.But_Homepage.TabIndex = 0;
			this.But_Homepage.Text = "Jetzt Kaufen !";
			this.But_Homepage.Click += new System.EventHandler(this.But_Homepage_Click);
			// 
			// But_Schliessen
			// 
			this.But_Schliessen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
			this.But_Schliessen.BackColor = System.Drawing.SystemColors.Control;
			this.But_Schliessen.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_Schliessen.Location = new System.Drawing.Point(160, 322);
			this.But_Schliessen.Name = "But_Schliessen";
			this.But_Schliessen.Size = new System.Drawing.Size(136, 23);
			this.But_Schliessen.TabIndex = 2;
			this.But_Schliessen.Text = "Programm beenden";
			// 
			// Lbl_Titel
			// 
			this.Lbl_Titel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Titel.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_Titel.Location = new System.Drawing.Point(56, 24);
			this.Lbl_Titel.Name = "Lbl_Titel";
			this.Lbl_Titel.Size = new System.Drawing.Size(376, 24);
			this.Lbl_Titel.TabIndex = 3;
			this.Lbl_Titel.Text = "EasyTime Unterrichtsverteilung Demo-Version";
			// 
			// Lbl_Info_1
			// 
			this.Lbl_Info_1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Info_1.Location = new System.Drawing.Point(16, 64);
			this.Lbl_Info_1.Name = "Lbl_Info_1";
			this.Lbl_Info_1.Size = new System.Drawing.Size(424, 56);
			this.Lbl_Info_1.TabIndex = 4;
			this.Lbl_Info_1.Text = "Vielen Dank, dass Sie EasyTime Unterrichtsverteilung testen. Denken Sie bitte daran" +
				", dass diese Demo-Version zeitlich befristet ist.";
			// 
			// Lbl_Info_2
			// 
			this.Lbl_Info_2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Info_2.Location = new System.Drawing.Point(16, 104);
			this.Lbl_Info_2.Name = "Lbl_Info_2";
			this.Lbl_Info_2.Size = new System.Drawing.Size(352, 23);
			this.Lbl_Info_2.TabIndex = 5;
			this.Lbl_Info_2.Text = "Sie haben noch xxx Tage für weitere Tests.";
			// 
			// Lbl_info_3
			// 
			this.Lbl_info_3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_info_3.Location = new System.Drawing.Point(16, 128);
			this.Lbl_info_3.Name = "Lbl_info_3";
			this.Lbl_info_3.Size = new System.Drawing.Size(424, 40);
			this.Lbl_info_3.TabIndex = 6;
			this.Lbl_info_3.Text = "Sie können dieses Programm jetzt online kaufen: Drücken Sie dazu auf den Knopf \'J" +
				"etzt Kaufen !\'";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 40);
			this.pictureBox1.TabIndex = 23;
			this.pictureBox1.TabStop = false;
			// 
			// But_Lizenz
			// 
			this.But_Lizenz.BackColor = System.Drawing.SystemColors.Control;
			this.But_Lizenz.Location = new System.Drawing.Point(128, 272);
			this.But_Lizenz.Name = "But_Lizenz";
			this.But_Lizenz.Size = new System.Drawing.Size(200, 23);
			this.But_Lizenz.TabIndex = 1;
			this.But_Lizenz.Text = "Lizenznummer eingeben";
			this.But_Lizenz.Click += new System.EventHandler(this.But_Lizenz_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(13, 216);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(424, 56);
			this.label1.TabIndex = 27;
			this.label1.Text = "Falls Sie das Programm mittlerweile erworben und ihre Lizenznummer erhalten haben" +
				", können Sie diese hier eingeben. Drücken Sie dazu auf den Knopf \'Lizenznummer e" +
				"ingeben\'.";
			// 
			// Form_EndeNachricht1
			// 
			this.AcceptButton = this.But_Schliessen;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(450, 359);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.But_Lizenz,
																		  this.label1,
																		  this.pictureBox1,
																		  this.Lbl_info_3,
																		  this.Lbl_Info_2,
																		  this.Lbl_Info_1,
																		  this.Lbl_Titel,
																		  this.But_Schliessen,
																		  this.But_Homepage});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_EndeNachricht1";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "EasyTime Unterrichtsverteilung bestellen";
			this.ResumeLayout(false);

		}
		#endregion


	
		// ******************** Beginn User-Code **********************************
		//
		private void But_Homepage_Click(object sender, System.EventArgs e)
		{
			// Opened modally, so this dialog waits until the purchase form is closed.
			Form_Kaufen Frm_Kaufen = new Form_Kaufen();
			Frm_Kaufen.ShowDialog();
		}


		// ************************** But_Lizenz_Click **************************
		/// <summary>
		/// 
		/// Sobald der Benutzer auf den Knopf "Lizenznummer eingeben" im Formular klickt,
		/// zeigt die Prozedur die Eingabe-Maske für die Lizenznummer an.
		/// 
		/// </summary>
		/// <param name="sender">Das ausgelöste Ereignis</param>
		/// <param name="e">Ignoriert</param>
		private void But_Lizenz_Click(object sender, System.EventArgs e)
		{
			Form_LizenzEingeben Frm_LizenzEingeben = new Form_LizenzEingeben();
			Frm_LizenzEingeben.DXC_LicObj = pLicObj;
			Frm_LizenzEingeben.DXC_SchulName = pSchulname;
			Frm_LizenzEingeben.ShowDialog();

			// Form_LizenzEingeben reports the remaining days when its license check passes and -1
			// otherwise; only a positive value closes this dialog, so -1 or 0 leaves it open for
			// another attempt.
			pAnzTageHinweis = Frm_LizenzEingeben.DXC_LizenzierungErfolgreich;
			if (pAnzTageHinweis > 0)
			{
				this.Close();
			}
		}


		// ************ Propertys : DXC_LicObj, DXC_SchulName, DXC_LizenzierungErfolgreich **************
		//
		//  Setzt bzw. Ermittelt die Propertys des Formulars
		//
		public LicProtectorDLL310 DXC_LicObj
		{
			set { pLicObj = value; }
		}
		public string DXC_SchulName
		{
			set { pSchulname = value; }
		}
		/// <summary>
		/// Reads 0 until the license button has been used, because the field is set only in
		/// But_Lizenz_Click.
		/// </summary>
		public int DXC_LizenzierungErfolgreich
		{
			get { return pAnzTageHinweis; }
		}
		public int DXC_Laufzeit
		{
			// Replaces the designer placeholder 'xxx' in the second info line; with value 14 the
			// label reads 'Sie haben noch 14 Tage für weitere Tests.'
			set { Lbl_Info_2.Text = "Sie haben noch " + value.ToString() + " Tage für weitere Tests."; }
		}
	} // Ende Class Form_EndeNachricht1
}
