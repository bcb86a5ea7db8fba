/*
 * Confirmation that the program was switched to a full version, offering to activate now or later.
 * The caller must pass the license object through the write-only DXC_LicObj before showing this
 * dialog, because the activate button hands that object on to the activation dialog. Afterwards
 * the caller reads the outcome from DXC_Aktivierungsart.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;



namespace FennoTec
{
	/// <summary>
	/// Summary description for Form_LizenzErfolgreich.
	/// </summary>
	public class Form_LizenzErfolgreich : System.Windows.Forms.Form
	{
		LicProtector.LicProtectorDLL310 pLicObj;

		/// <summary>
		/// Remains Keine, the zero value, when the user picks later activation.
		/// </summary>
		private Aktivierungsarten pAktivierungsart;

		private System.Windows.Forms.Label Lbl_Titel;
		private System.Windows.Forms.Label Lbl_Info_1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button But_Jetzt;
		private System.Windows.Forms.Button But_Spaeter;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form_LizenzErfolgreich()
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
			this.Lbl_Titel = new System.Windows.Forms.Label();
			this.Lbl_Info_1 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.But_Jetzt = new System.Windows.Forms.Button();
			this.But_Spaeter = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// Lbl_Titel
			// 
			this.Lbl_Titel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Titel.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_Titel.Location = new System.Drawing.Point(16, 16);
			this.Lbl_Titel.Name = "Lbl_Titel";
			this.Lbl_Titel.Size = new System.Drawing.Size(304, 24);
			this.Lbl_Titel.TabIndex = 47;
			this.Lbl_Titel.Text = "Lizenzierung durchgeführt";
			// 
			// Lbl_Info_1
			// 
			this.Lbl_Info_1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Info_1.Location = new System.Drawing.Point(16, 48);
			this.Lbl_Info_1.Name = "Lbl_Info_1";
			this.Lbl_Info_1.Size = new System.Drawing.Size(344, 72);
			this.Lbl_Info_1.TabIndex = 48;
			this.Lbl_Info_1.Text = "Ihre Version von EasyTime Unterrichtsverteilung wurde erfolgreich auf eine Vollve" +
				"rsion umgestellt. Sie können das Programm jetzt 30 Tage lang mit allen Funktione" +
				"n nutzen.";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 112);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(344, 40);
			this.label1.TabIndex = 49;
			this.label1.Text = "Für eine dauerhafte Nutzung muss das Programm noch aktiviert werden.";
			// 
			// But_Jetzt
			// 
			this.But_Jetzt.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.But_Jetzt.BackColor = System.Drawing.SystemColors.Control;
			this.But_Jetzt.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_Jetzt.Location = new System.Drawing.Point(32, 158);
			this.But_Jetzt.Name = "But_Jetzt";
			this.But_Jetzt.Size = new System.Drawing.Size(128, 23);
			this.But_Jetzt.TabIndex = 0;
			this.But_Jetzt.Text = "Jetzt aktivieren";
			this.But_Jetzt.Click += new System.EventHandler(this.But_Jetzt_Click);
			// 
			// But_Spaeter
			// 
			this.But_Spaeter.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.But_Spaeter.BackColor = System.Drawing.SystemColors.Control;
			this.But_Spaeter.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_Spaeter.Location = new System.Drawing.Point(200, 158);
			this.But_Spaeter.Name = "But_Spaeter";
			this.But_Spaeter.Size = new System.Drawing.Size(128, 23);
			this.But_Spaeter.TabIndex = 1;
			this.But_Spaeter.Text = "Später aktivieren";
			// 
			// Form_LizenzErfolgreich
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.But_Spaeter;
			this.ClientSize = new System.Drawing.Size(368, 199);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.But_Spaeter,
																		  this.But_Jetzt,
																		  this.label1,
																		  this.Lbl_Info_1,
																		  this.Lbl_Titel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_LizenzErfolgreich";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Lizenzierung durchgeführt";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Both buttons carry DialogResult OK, so this dialog closes once the nested activation
		/// dialog returns, whatever its outcome.
		/// </summary>
		private void But_Jetzt_Click(object sender, System.EventArgs e)
		{
			Form_Aktivierung pForm;
			pForm = new Form_Aktivierung();
			pForm.DXC_LicObj = this.pLicObj;
			pForm.ShowDialog();
			pAktivierungsart = pForm.DXC_Aktivierungsart;
		}

		public LicProtector.LicProtectorDLL310 DXC_LicObj
		{
			set
			{
				this.pLicObj = value;
			}
		}

		public Aktivierungsarten DXC_Aktivierungsart
		{
			get
			{
				return this.pAktivierungsart;
			}
		}
	}
}
