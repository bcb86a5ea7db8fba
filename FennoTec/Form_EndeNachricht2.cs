/*
 * Reminds the user that the activation period is ending, showing the days left. It offers an
 * activation dialog or closing the program through a button that returns DialogResult.OK. Setting
 * DXC_LicObj fills in the day text at once, so it must happen before the form is shown; the same
 * object is passed to Form_Aktivierung. This form stays open after that dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LicProtector;

namespace FennoTec
{
	/// <summary>
	/// Summary description for Form_EndeNachricht.
	/// </summary>
	public class Form_EndeNachricht2 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button But_Jetzt;
		private System.Windows.Forms.Button But_Spaeter;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label Lbl_Titel;
		private System.Windows.Forms.Label Lbl_Info_1;
		private System.Windows.Forms.Label Lbl_Info_2;
		private LicProtectorDLL310 pLicObj;

		public Form_EndeNachricht2()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form_EndeNachricht2));
			this.Lbl_Info_2 = new System.Windows.Forms.Label();
			this.But_Jetzt = new System.Windows.Forms.Button();
			this.But_Spaeter = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.Lbl_Titel = new System.Windows.Forms.Label();
			this.Lbl_Info_1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Lbl_Info_2
			// 
			this.Lbl_Info_2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Info_2.Location = new System.Drawing.Point(16, 104);
			this.Lbl_Info_2.Name = "Lbl_Info_2";
			this.Lbl_Info_2.Size = new System.Drawing.Size(424, 24);
			this.Lbl_Info_2.TabIndex = 49;
			this.Lbl_Info_2.Text = "Der Aktivierungszeitraum läuft in xxx Tagen ab.";
			// 
			// But_Jetzt
			// 
			this.But_Jetzt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Jetzt.BackColor = System.Drawing.SystemColors.Control;
			this.But_Jetzt.Location = new System.Drawing.Point(152, 168);
			this.But_Jetzt.Name = "But_Jetzt";
			this.But_Jetzt.Size = new System.Drawing.Size(128, 23);
			this.But_Jetzt.TabIndex = 0;
			this.But_Jetzt.Text = "Jetzt aktivieren";
			this.But_Jetzt.Click += new System.EventHandler(this.But_Jetzt_Click);
			// 
			// But_Spaeter
			// 
			this.But_Spaeter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Spaeter.BackColor = System.Drawing.SystemColors.Control;
			this.But_Spaeter.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_Spaeter.Location = new System.Drawing.Point(152, 240);
			this.But_Spaeter.Name = "But_Spaeter";
			this.But_Spaeter.Size = new System.Drawing.Size(128, 23);
			this.But_Spaeter.TabIndex = 1;
			this.But_Spaeter.Text = "Programm beenden";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(17, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 40);
			this.pictureBox1.TabIndex = 51;
			this.pictureBox1.TabStop = false;
			// 
			// Lbl_Titel
			// 
			this.Lbl_Titel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Titel.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_Titel.Location = new System.Drawing.Point(57, 24);
			this.Lbl_Titel.Name = "Lbl_Titel";
			this.Lbl_Titel.Size = new System.Drawing.Size(376, 24);
			this.Lbl_Titel.TabIndex = 50;
			this.Lbl_Titel.Text = "Ablauf des Aktivierungszeitraums";
			// 
			// Lbl_Info_1
			// 
			this.Lbl_Info_1.BackColor = System.Drawing.SystemColors.Window;
			this.Lbl_Info_1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Info_1.Location = new System.Drawing.Point(16, 64);
			this.Lbl_Info_1.Name = "Lbl_Info_1";
			this.Lbl_Info_1.Size = new System.Drawing.Size(440, 40);
			this.Lbl_Info_1.TabIndex = 48;
			this.Lbl_Info_1.Text = "Denken Sie bitte daran, dass für eine Dauerhafte Nutzung das Programm noch aktivi" +
				"ert werden muss.";
			// 
			// Form_EndeNachricht2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.But_Spaeter;
			this.ClientSize = new System.Drawing.Size(450, 279);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.Lbl_Titel);
			this.Controls.Add(this.But_Spaeter);
			this.Controls.Add(this.But_Jetzt);
			this.Controls.Add(this.Lbl_Info_2);
			this.Controls.Add(this.Lbl_Info_1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_EndeNachricht2";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Lizenzierung durchgeführt";
			this.ResumeLayout(false);

		}
		#endregion

		private void But_Jetzt_Click(object sender, System.EventArgs e)
		{
			Form_Aktivierung Dlg = new Form_Aktivierung();
			Dlg.DXC_LicObj = pLicObj;
			Dlg.ShowDialog();
		}

		public LicProtectorDLL310 DXC_LicObj
		{
			set
			{pLicObj = value;
				// One is added so that 0 remaining days reads as "today": 0 becomes 1 and shows
				// the "heute" text, while 4 becomes 5 and shows "in 5 Tagen".
				int iDays = pLicObj.RemainingDays("U5001") + 1;
				if (iDays == 1)
				{Lbl_Info_2.Text = "Der Aktivierungszeitraum läuft heute ab.";}
				else
				{Lbl_Info_2.Text = "Der Aktivierungszeitraum läuft in " + iDays.ToString() + " Tagen ab.";}
			}
		}
	}
}
