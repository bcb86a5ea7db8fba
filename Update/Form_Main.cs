/*
 * Shows a single dialog that copies a fixed set of program files from the folder this updater was
 * started from into an installation folder. The constructor picks the target folder, first a
 * built-in default and then a registry value if the key exists. It enables the continue button
 * only when the main executable already exists there. Clicking continue disables the buttons,
 * copies each file with overwrite, and then swaps in a close button. The target folder is a field
 * shared by the constructor and the copy handler.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Security;
using System.Windows.Forms;

namespace Update
{
	/// <summary>
	/// Summary description for Form_Main.
	/// </summary>
	public class Form_Main : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button But_Abbrechen;
		private System.Windows.Forms.Button But_Weiter;
		private System.Windows.Forms.Label Lbl_Info_1;
		private System.Windows.Forms.Label Lbl_Info_2;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Target installation folder, set in the constructor and used for every destination path.
		/// It needs a trailing backslash, as the default has, because the executable name is
		/// appended directly.
		/// </summary>
		private string Pfad;
		private System.Windows.Forms.Button But_OK;
		private System.Windows.Forms.Label Lbl_Info_3;
		/// <summary>
		/// Only used to check whether the main executable exists in the target folder.
		/// </summary>
		private FileInfo FI;

		public Form_Main()
		{
			InitializeComponent();

			Pfad = @"c:\Programme\EasyTime\Unterrichtsverteilung 5.0\bin\";

			// OpenSubKey returns null when the key is missing, so the built-in default stays in
			// use.
			RegistryKey RegKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\BririTra\UZVerw50\Folders");  

			if(RegKey != null)
			{
				// GetValue returns the passed default when the value is absent; the cast expects a
				// string value.
				Pfad = (string)RegKey.GetValue( "Help_Std" , Pfad) ;
			}

			string Name = Pfad + "DS_Uzv.exe";

			this.FI = new FileInfo(Name);

			// Existence of this one file is the only test for an updatable installation.
			if(this.FI.Exists)
			{
				But_Weiter.Enabled = true;
			}
			else
			{
				Lbl_Info_1.Text = "Es konnte keine updatefähige Version von EasyTime Unterrichtsverteilung 5 gefunden werden.";
				Lbl_Info_2.Text = "Bitte beenden Sie das Programm mit dem Knopf 'Abbrechen'.";
				But_Weiter.Enabled = false;
			}
			// The close button is shown only after the copy step has run.
			But_OK.Visible = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && this.components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Lbl_Info_1 = new System.Windows.Forms.Label();
			this.Lbl_Info_2 = new System.Windows.Forms.Label();
			this.But_Abbrechen = new System.Windows.Forms.Button();
			this.But_Weiter = new System.Windows.Forms.Button();
			this.But_OK = new System.Windows.Forms.Button();
			this.Lbl_Info_3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Lbl_Info_1
			// 
			this.Lbl_Info_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.Lbl_Info_1.Location = new System.Drawing.Point(16, 16);
			this.Lbl_Info_1.Name = "Lbl_Info_1";
			this.Lbl_Info_1.Size = new System.Drawing.Size(392, 32);
			this.Lbl_Info_1.TabIndex = 0;
			this.Lbl_Info_1.Text = "Dieses Programm führt das Update auf EasyTime Unterrichtsverteilung 5.22 durch.";
			// 
			// Lbl_Info_2
			// 
			this.Lbl_Info_2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.Lbl_Info_2.Location = new System.Drawing.Point(16, 48);
			this.Lbl_Info_2.Name = "Lbl_Info_2";
			this.Lbl_Info_2.Size = new System.Drawing.Size(392, 32);
			this.Lbl_Info_2.TabIndex = 1;
			this.Lbl_Info_2.Text = "Klicken Sie auf \' Weiter  >>\' um das Update durchzuführen, oder auf \'Abbrechen\', u" +
				"m es nicht durchzuführen.";
			// 
			// But_Abbrechen
			// 
			this.But_Abbrechen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Abbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.But_Abbrechen.Location = new System.Drawing.Point(24, 136);
			this.But_Abbrechen.Name = "But_Abbrechen";
			this.But_Abbrechen.TabIndex = 0;
			this.But_Abbrechen.Text = "Abbrechen";
			this.But_Abbrechen.Click += new System.EventHandler(this.But_Abbrechen_Click);
			// 
			// But_Weiter
			// 
			this.But_Weiter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.But_Weiter.Location = new System.Drawing.Point(208, 136);
			this.But_Weiter.Name = "But_Weiter";
			this.But_Weiter.Size = new System.Drawing.Size(72, 23);
			this.But_Weiter.TabIndex = 1;
			this.But_Weiter.Text = "Weiter  >>";
			this.But_Weiter.Click += new System.EventHandler(this.But_Weiter_Click);
			// 
			// But_OK
			// 
			this.But_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.But_OK.Location = new System.Drawing.Point(312, 136);
			this.But_OK.Name = "But_OK";
			this.But_OK.Size = new System.Drawing.Size(72, 23);
			this.But_OK.TabIndex = 2;
			this.But_OK.Text = "Schließen";
			this.But_OK.Click += new System.EventHandler(this.But_OK_Click);
			// 
			// Lbl_Info_3
			// 
			this.Lbl_Info_3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.Lbl_Info_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Info_3.Location = new System.Drawing.Point(16, 80);
			this.Lbl_Info_3.Name = "Lbl_Info_3";
			this.Lbl_Info_3.Size = new System.Drawing.Size(392, 48);
			this.Lbl_Info_3.TabIndex = 3;
			this.Lbl_Info_3.Text = "Dieses Service Update ist NICHT für EasyTime Unterrichtsverteilung 1.x bis 4.x ge" +
				"egnet. Sie können damit nur EasyTime Unterrichtsverteilung 5 updaten.";
			// 
			// Form_Main
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(410, 175);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.Lbl_Info_3,
																		  this.But_OK,
																		  this.But_Weiter,
																		  this.But_Abbrechen,
																		  this.Lbl_Info_2,
																		  this.Lbl_Info_1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Form_Main";
			this.Text = "EasyTime Unterrichtsverteilung Update 5.22";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form_Main());
		}

		private void But_Abbrechen_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void But_Weiter_Click(object sender, System.EventArgs e)
		{
			Lbl_Info_1.Text = "Die neuen Dateien werden kopiert.";
			Lbl_Info_2.Text = "";
			// Disabling both buttons keeps the copy from being started twice or cancelled midway.
			But_Abbrechen.Enabled = false;
			But_Weiter.Enabled = false;

			// Sources come from the updater's own startup folder, not the current directory.
			FileInfo FI = new FileInfo(Application.StartupPath + @"\DS_Uzv.exe");
			FileInfo FI2 = new FileInfo(Application.StartupPath + @"\SelneLin.dll");
			FileInfo FI3 = new FileInfo(Application.StartupPath + @"\LorreTia.dll");
			FileInfo FI4 = new FileInfo(Application.StartupPath + @"\DraraVio.dll");
			FileInfo FI5 = new FileInfo(Application.StartupPath + @"\DorleTix.dll");
			FileInfo FI6 = new FileInfo(Application.StartupPath + @"\FennoTec.dll");
			FileInfo FI7 = new FileInfo(Application.StartupPath + @"\EasyTime_URV.chm");

			try
			{
				// Copies run in order and overwrite, so a failure partway leaves earlier files
				// already replaced.
				FI.CopyTo(Pfad + @"\DS_Uzv.exe", true);
				FI2.CopyTo(Pfad + @"\SelneLin.dll", true);
				FI3.CopyTo(Pfad + @"\LorreTia.dll", true);
				FI4.CopyTo(Pfad + @"\DraraVio.dll", true);
				FI5.CopyTo(Pfad + @"\DorleTix.dll", true);
				FI6.CopyTo(Pfad + @"\FennoTec.dll", true);
				FI7.CopyTo(Pfad + @"\EasyTime_URV.chm", true);
			}
			catch (SecurityException )
			{
				// SecurityException is caught before the general Exception, so permission failures
				// get their own message; the catch order matters.
				System.Windows.Forms.MessageBox.Show("Das Update konnte nicht durchgeführt werden, da Sie nicht die nötigen Nutzerrechte. besitzen. Bitte melden Sie sich als Administrator ein und versuchen Sie das Update erneut.\n\nDas Update-Programm wird abgebrochen", "Update fehlgeschlagen.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.Close();
			}
			catch(Exception)
			{
				System.Windows.Forms.MessageBox.Show("Das Update konnte nicht durchgeführt werden.\n\nMöglicherweise besitzen Sie nicht die nötigen Nutzerrechte. Bitte melden Sie sich in diesem Fall als Administrator ein und versuchen Sie das Update erneut.\n\nDas Update-Programm wird abgebrochen", "Update fehlgeschlagen.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.Close();
			}			


			Lbl_Info_1.Text = "Das Update wurde erfolgreich durchgeführt.";
			Lbl_Info_2.Text = "";
			Lbl_Info_3.Text = "";
			But_Abbrechen.Visible = false;
			But_Weiter.Visible = false;
			But_OK.Visible = true;
		}

		private void But_OK_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
