/*
 * Shows the dialog for an expired trial, which offers three ways out: a purchase dialog, a
 * licence-entry dialog, or the close button, which returns DialogResult.OK. The licence object
 * comes from the base class's DXC_LicObj setter (mLicObj), and the school name comes from
 * DXC_SchulName. Both are passed on to Form_LizenzEingeben, so they must be set before the licence
 * button is pressed. That dialog's outcome is copied into pAnzTageHinweis and read back by the
 * caller through DXC_LizenzierungErfolgreich.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LicProtector;

namespace FennoTec
{
	public class Form_Abgelaufen1 : FennoTec.Form_LizenzDialogBase
	{
		private string pSchulname;
		private int pAnzTageHinweis;
		private System.Windows.Forms.Button But_Homepage;
		private System.Windows.Forms.Button But_Schliessen;
		private System.Windows.Forms.Label Lbl_Titel;
		private System.Windows.Forms.Label Lbl_Info_1;
		private System.Windows.Forms.Label Lbl_info_3;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label Lbl_SubTitel_1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button But_Lizenz;

		public Form_Abgelaufen1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Starts at -1, the value the property summary defines as cancellation, so closing
			// without entering a licence reports a cancel.
			pAnzTageHinweis = -1;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Abgelaufen1));
			this.But_Homepage = new System.Windows.Forms.Button();
			this.But_Schliessen = new System.Windows.Forms.Button();
			this.Lbl_Titel = new System.Windows.Forms.Label();
			this.Lbl_Info_1 = new System.Windows.Forms.Label();
			this.Lbl_info_3 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.Lbl_SubTitel_1 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.But_Lizenz = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// But_Homepage
			// 
			this.But_Homepage.BackColor = System.Drawing.SystemColors.Control;
			this.But_Homepage.Location = new System.Drawing.Point(128, 160);
			this.But_Homepage.Name = "But_Homepage";
			this.But_Homepage.Size = new System.Drawing.Size(200, 23);
			this.But_Homepage.TabIndex = 0;
			this.But_Homepage.Text = "Jetzt Kaufen !";
			this.But_Homepage.UseVisualStyleBackColor = false;
			this.But_Homepage.Click += new System.EventHandler(this.But_Homepage_Click);
			// 
			// But_Schliessen
			// 
			this.But_Schliessen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Schliessen.BackColor = System.Drawing.SystemColors.Control;
			this.But_Schliessen.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_Schliessen.Location = new System.Drawing.Point(160, 316);
			this.But_Schliessen.Name = "But_Schliessen";
			this.But_Schliessen.Size = new System.Drawing.Size(136, 23);
			this.But_Schliessen.TabIndex = 2;
			this.But_Schliessen.Text = "Programm beenden";
			this.But_Schliessen.UseVisualStyleBackColor = false;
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
			this.Lbl_Info_1.Location = new System.Drawing.Point(16, 80);
			this.Lbl_Info_1.Name = "Lbl_Info_1";
			this.Lbl_Info_1.Size = new System.Drawing.Size(424, 32);
			this.Lbl_Info_1.TabIndex = 4;
			this.Lbl_Info_1.Text = "Der Testzeitraum für die Demo-Version von EasyTime Unterrichts- verteilung ist le" +
				"ider abgelaufen.";
			// 
			// Lbl_info_3
			// 
			this.Lbl_info_3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_info_3.Location = new System.Drawing.Point(16, 120);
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
			// Lbl_SubTitel_1
			// 
			this.Lbl_SubTitel_1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_SubTitel_1.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_SubTitel_1.Location = new System.Drawing.Point(56, 48);
			this.Lbl_SubTitel_1.Name = "Lbl_SubTitel_1";
			this.Lbl_SubTitel_1.Size = new System.Drawing.Size(376, 24);
			this.Lbl_SubTitel_1.TabIndex = 24;
			this.Lbl_SubTitel_1.Text = "Testzeitraum abgelaufen";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(13, 208);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(424, 56);
			this.label1.TabIndex = 25;
			this.label1.Text = "Falls Sie das Programm mittlerweile erworben und ihre Lizenznummer erhalten habe" +
				"n, können Sie diese hier eingeben. Drücken Sie dazu auf den Knopf \'Lizenznummer" +
				" eingeben\'.";
			// 
			// But_Lizenz
			// 
			this.But_Lizenz.BackColor = System.Drawing.SystemColors.Control;
			this.But_Lizenz.Location = new System.Drawing.Point(128, 264);
			this.But_Lizenz.Name = "But_Lizenz";
			this.But_Lizenz.Size = new System.Drawing.Size(200, 23);
			this.But_Lizenz.TabIndex = 1;
			this.But_Lizenz.Text = "Lizenznummer eingeben";
			this.But_Lizenz.UseVisualStyleBackColor = false;
			this.But_Lizenz.Click += new System.EventHandler(this.But_Lizenz_Click);
			// 
			// Form_Abgelaufen1
			// 
			this.AcceptButton = this.But_Schliessen;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(450, 353);
			this.Controls.Add(this.But_Lizenz);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.Lbl_SubTitel_1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.Lbl_info_3);
			this.Controls.Add(this.Lbl_Info_1);
			this.Controls.Add(this.Lbl_Titel);
			this.Controls.Add(this.But_Schliessen);
			this.Controls.Add(this.But_Homepage);
			this.Name = "Form_Abgelaufen1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "EasyTime Unterrichtsverteilung - Testzeitraum abgelaufen";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void But_Homepage_Click(object sender, System.EventArgs e)
		{
			Form_Kaufen frmK = new Form_Kaufen();
			frmK.ShowDialog();
		}

		private void But_Lizenz_Click(object sender, System.EventArgs e)
		{
			Form_LizenzEingeben Dlg = new Form_LizenzEingeben();
			Dlg.DXC_LicObj = mLicObj;
			Dlg.DXC_SchulName = pSchulname;
			Dlg.ShowDialog();
			// The result is stored even when it is 0 or -1, replacing any earlier value. Only a
			// positive day count, such as 30, closes the form; otherwise it stays open so the user
			// can retry or quit.
			pAnzTageHinweis = Dlg.DXC_LizenzierungErfolgreich;
			if (pAnzTageHinweis > 0)
			{
				Close();
			}
		}

		public string DXC_SchulName
		{
			set
			{pSchulname = value;}
		}
		/// <summary>
		/// Die Anzahl der Tage an denen die Lizensierung gültig ist, 0 nicht aktiviert -1  Abbruch
		/// </summary>
		public int DXC_LizenzierungErfolgreich
		{get{return pAnzTageHinweis;}}
	}
}
