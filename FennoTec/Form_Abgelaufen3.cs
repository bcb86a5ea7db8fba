/*
 * Modal notice that the computer's date was set back since the last run, telling the user to exit,
 * correct the clock and restart. Its unlock button hands off to the license viewer of the base
 * dialog's license object. Only the exit button, which is also the cancel button, closes the
 * dialog with OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Resources;




namespace FennoTec
{
	/// <summary>
	/// Summary description for Form_Abgelaufen3.
	/// </summary>
	public class Form_Abgelaufen3 : Form_LizenzDialogBase
	{

		private System.Windows.Forms.Button But_Spaeter;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label Lbl_Titel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label Lbl_info_3;
		private System.Windows.Forms.Label Lbl_Info_1;
		private System.Windows.Forms.Button But_Freischalten;
		private System.Windows.Forms.Label Lbl_Info_2;

		public Form_Abgelaufen3()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Abgelaufen3));
			this.But_Freischalten = new System.Windows.Forms.Button();
			this.But_Spaeter = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.Lbl_Titel = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.Lbl_info_3 = new System.Windows.Forms.Label();
			this.Lbl_Info_1 = new System.Windows.Forms.Label();
			this.Lbl_Info_2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// But_Freischalten
			// 
			this.But_Freischalten.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.But_Freischalten.BackColor = System.Drawing.SystemColors.Control;
			this.But_Freischalten.Location = new System.Drawing.Point(152, 296);
			this.But_Freischalten.Name = "But_Freischalten";
			this.But_Freischalten.Size = new System.Drawing.Size(128, 23);
			this.But_Freischalten.TabIndex = 0;
			this.But_Freischalten.Text = "Freischalten";
			this.But_Freischalten.UseVisualStyleBackColor = false;
			this.But_Freischalten.Click += new System.EventHandler(this.But_Jetzt_Click);
			// 
			// But_Spaeter
			// 
			this.But_Spaeter.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.But_Spaeter.BackColor = System.Drawing.SystemColors.Control;
			this.But_Spaeter.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_Spaeter.Location = new System.Drawing.Point(152, 344);
			this.But_Spaeter.Name = "But_Spaeter";
			this.But_Spaeter.Size = new System.Drawing.Size(128, 23);
			this.But_Spaeter.TabIndex = 1;
			this.But_Spaeter.Text = "Programm beenden";
			this.But_Spaeter.UseVisualStyleBackColor = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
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
			this.Lbl_Titel.Location = new System.Drawing.Point(67, 48);
			this.Lbl_Titel.Name = "Lbl_Titel";
			this.Lbl_Titel.Size = new System.Drawing.Size(271, 24);
			this.Lbl_Titel.TabIndex = 50;
			this.Lbl_Titel.Text = "Datum manipuliert";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Blue;
			this.label1.Location = new System.Drawing.Point(66, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(280, 24);
			this.label1.TabIndex = 52;
			this.label1.Text = "EasyTime Unterrichtsverteilung";
			// 
			// Lbl_info_3
			// 
			this.Lbl_info_3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_info_3.Location = new System.Drawing.Point(13, 120);
			this.Lbl_info_3.Name = "Lbl_info_3";
			this.Lbl_info_3.Size = new System.Drawing.Size(424, 40);
			this.Lbl_info_3.TabIndex = 54;
			this.Lbl_info_3.Text = @"Beenden Sie das Programm, setzen Sie die Zeit wieder auf das richtige Datum und starten Sie das Programm danach erneut.";
			// 
			// Lbl_Info_1
			// 
			this.Lbl_Info_1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Info_1.Location = new System.Drawing.Point(13, 80);
			this.Lbl_Info_1.Name = "Lbl_Info_1";
			this.Lbl_Info_1.Size = new System.Drawing.Size(424, 32);
			this.Lbl_Info_1.TabIndex = 53;
			this.Lbl_Info_1.Text = "Seit der letzten Benutzung von EasyTime Unterrichtsverwaltung wurde das Datum die" +
				"ses Computers zurück gesetzt.";
			// 
			// Lbl_Info_2
			// 
			this.Lbl_Info_2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Info_2.Location = new System.Drawing.Point(13, 160);
			this.Lbl_Info_2.Name = "Lbl_Info_2";
			this.Lbl_Info_2.Size = new System.Drawing.Size(424, 120);
			this.Lbl_Info_2.TabIndex = 55;
			this.Lbl_Info_2.Text = resources.GetString("Lbl_Info_2.Text");
			// 
			// Form_Abgelaufen3
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.CancelButton = this.But_Spaeter;
			this.ClientSize = new System.Drawing.Size(450, 383);
			this.Controls.Add(this.Lbl_Info_2);
			this.Controls.Add(this.Lbl_info_3);
			this.Controls.Add(this.Lbl_Info_1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.Lbl_Titel);
			this.Controls.Add(this.But_Spaeter);
			this.Controls.Add(this.But_Freischalten);
			this.Name = "Form_Abgelaufen3";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Datum manipuliert";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void But_Jetzt_Click(object sender, System.EventArgs e)
		{
			// The dialog stays open after this call returns, whatever happened in the viewer.
			mLicObj.ShowLicViewer();
		}
	}
}
