/*
 * A confirmation dialog for creating a new school year, built entirely in InitializeComponent from
 * German notice labels, a "show again" checkbox, two result buttons, and help and video buttons.
 * When it is shown with ShowDialog, either result button closes it with its DialogResult. The help
 * and video buttons open outside content and leave the dialog open. After it closes, the caller
 * reads DialogAnzeigen. TopMost keeps it above other windows.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using LorreTia;
using FennoTec;
 
namespace NorviRio
{
	/// <summary>
	/// Confirmation notice shown before a new school year is created. The result comes from the
	/// buttons' DialogResult values: OK creates the year, Cancel does not.
	/// </summary>
	public class Form_SchuljahrNeuEnterMsg : FormWhiteFixed
	{
		/// <summary>
		/// The numbers in the notice label names do not follow screen order: Label_Hinweis3 sits at
		/// the top, and Label_Hinweis6 holds the closing question.
		/// </summary>
		private System.Windows.Forms.Label Label_Hinweis1;
		private System.Windows.Forms.CheckBox ChkBox_Anzeige;
		private System.Windows.Forms.Button But_OK;
		private System.Windows.Forms.Button But_Cancel;
		private System.Windows.Forms.Label Label_Hinweis6;
		private System.Windows.Forms.Label Label_Hinweis2;
		private System.Windows.Forms.Label Label_Hinweis3;
		private System.Windows.Forms.Label Label_Hinweis4;
		private DSHelpButton But_Hilfe;
		private System.Windows.Forms.Label Label_Hinweis5;
		private System.Windows.Forms.Label Label_Hinweis7;
        private Button But_Video;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The constructor only builds the controls and reads no stored preference, so the checkbox
		/// starts checked on each new instance.
		/// </summary>
		public Form_SchuljahrNeuEnterMsg()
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
				// InitializeComponent never assigns components, so it stays null, and this check
				// keeps Dispose from throwing.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_SchuljahrNeuEnterMsg));
            this.Label_Hinweis1 = new System.Windows.Forms.Label();
            this.ChkBox_Anzeige = new System.Windows.Forms.CheckBox();
            this.But_OK = new System.Windows.Forms.Button();
            this.But_Cancel = new System.Windows.Forms.Button();
            this.Label_Hinweis6 = new System.Windows.Forms.Label();
            this.Label_Hinweis2 = new System.Windows.Forms.Label();
            this.Label_Hinweis3 = new System.Windows.Forms.Label();
            this.Label_Hinweis4 = new System.Windows.Forms.Label();
            this.But_Hilfe = new LorreTia.DSHelpButton();
            this.Label_Hinweis5 = new System.Windows.Forms.Label();
            this.Label_Hinweis7 = new System.Windows.Forms.Label();
            this.But_Video = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Label_Hinweis1
            // 
            this.Label_Hinweis1.AutoSize = true;
            this.Label_Hinweis1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Hinweis1.Location = new System.Drawing.Point(14, 208);
            this.Label_Hinweis1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label_Hinweis1.Name = "Label_Hinweis1";
            this.Label_Hinweis1.Size = new System.Drawing.Size(345, 32);
            this.Label_Hinweis1.TabIndex = 1;
            this.Label_Hinweis1.Text = "Beim Anlegen eines neuen Schuljahrs wird das bisherige\r\nSchuljahr für die weitere" +
    " Bearbeitung gesperrt.";
            // 
            // ChkBox_Anzeige
            // 
            this.ChkBox_Anzeige.Checked = true;
            this.ChkBox_Anzeige.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkBox_Anzeige.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChkBox_Anzeige.Location = new System.Drawing.Point(17, 326);
            this.ChkBox_Anzeige.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ChkBox_Anzeige.Name = "ChkBox_Anzeige";
            this.ChkBox_Anzeige.Size = new System.Drawing.Size(193, 30);
            this.ChkBox_Anzeige.TabIndex = 2;
            this.ChkBox_Anzeige.Text = "Diesen Hinweis beim nächsten Mal wieder anzeigen.";
            // 
            // But_OK
            // 
            this.But_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.But_OK.BackColor = System.Drawing.SystemColors.Control;
            this.But_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.But_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.But_OK.Location = new System.Drawing.Point(55, 364);
            this.But_OK.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.But_OK.Name = "But_OK";
            this.But_OK.Size = new System.Drawing.Size(79, 23);
            this.But_OK.TabIndex = 3;
            this.But_OK.Text = "Anlegen";
            this.But_OK.UseVisualStyleBackColor = false;
            // 
            // But_Cancel
            // 
            this.But_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.But_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.But_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.But_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.But_Cancel.Location = new System.Drawing.Point(231, 364);
            this.But_Cancel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.But_Cancel.Name = "But_Cancel";
            this.But_Cancel.Size = new System.Drawing.Size(103, 23);
            this.But_Cancel.TabIndex = 5;
            this.But_Cancel.Text = "Nicht anlegen";
            this.But_Cancel.UseVisualStyleBackColor = false;
            // 
            // Label_Hinweis6
            // 
            this.Label_Hinweis6.AutoSize = true;
            this.Label_Hinweis6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Hinweis6.Location = new System.Drawing.Point(14, 301);
            this.Label_Hinweis6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label_Hinweis6.Name = "Label_Hinweis6";
            this.Label_Hinweis6.Size = new System.Drawing.Size(284, 16);
            this.Label_Hinweis6.TabIndex = 0;
            this.Label_Hinweis6.Text = "Möchten Sie nun ein neues Schuljahr anlegen?";
            // 
            // Label_Hinweis2
            // 
            this.Label_Hinweis2.AutoSize = true;
            this.Label_Hinweis2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Hinweis2.Location = new System.Drawing.Point(14, 247);
            this.Label_Hinweis2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label_Hinweis2.Name = "Label_Hinweis2";
            this.Label_Hinweis2.Size = new System.Drawing.Size(348, 48);
            this.Label_Hinweis2.TabIndex = 6;
            this.Label_Hinweis2.Text = "Sie können im bisherigen Schuljahr weiterhin alle Berichte\r\nansehen und auch ausd" +
    "rucken, nur das Ändern der Daten\r\nist nicht mehr möglich.";
            // 
            // Label_Hinweis3
            // 
            this.Label_Hinweis3.AutoSize = true;
            this.Label_Hinweis3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Hinweis3.Location = new System.Drawing.Point(14, 9);
            this.Label_Hinweis3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label_Hinweis3.Name = "Label_Hinweis3";
            this.Label_Hinweis3.Size = new System.Drawing.Size(345, 48);
            this.Label_Hinweis3.TabIndex = 7;
            this.Label_Hinweis3.Text = "Verwenden Sie diese Funktion, wenn Sie ein komplettes\r\nneues Scchuljahr oder die " +
    "erste Unterrichtsperiode eines\r\nneuen Schuljahrs (z.B. das erste Hj.) anlegen möc" +
    "hten.";
            // 
            // Label_Hinweis4
            // 
            this.Label_Hinweis4.AutoSize = true;
            this.Label_Hinweis4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Hinweis4.Location = new System.Drawing.Point(14, 64);
            this.Label_Hinweis4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label_Hinweis4.Name = "Label_Hinweis4";
            this.Label_Hinweis4.Size = new System.Drawing.Size(334, 48);
            this.Label_Hinweis4.TabIndex = 8;
            this.Label_Hinweis4.Text = "Verwenden Sie die Funktion \'neue Unterrichtsperiode\r\nanlegen\', wenn Sie für ein bes" +
    "tehendes Schuljahr einen\r\nweiteren Unterrichtszeitraum  anlegen möchten.";
            // 
            // But_Hilfe
            // 
            this.But_Hilfe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.But_Hilfe.BackColor = System.Drawing.SystemColors.Control;
            this.But_Hilfe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.But_Hilfe.Image = ((System.Drawing.Image)(resources.GetObject("But_Hilfe.Image")));
            this.But_Hilfe.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.But_Hilfe.Location = new System.Drawing.Point(255, 117);
            this.But_Hilfe.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.But_Hilfe.Name = "But_Hilfe";
            this.But_Hilfe.Size = new System.Drawing.Size(79, 23);
            this.But_Hilfe.TabIndex = 9;
            this.But_Hilfe.Text = "   Hilfe";
            this.But_Hilfe.UseVisualStyleBackColor = false;
            this.But_Hilfe.Click += new System.EventHandler(this.But_Hilfe_Click);
            // 
            // Label_Hinweis5
            // 
            this.Label_Hinweis5.AutoSize = true;
            this.Label_Hinweis5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Hinweis5.Location = new System.Drawing.Point(14, 119);
            this.Label_Hinweis5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label_Hinweis5.Name = "Label_Hinweis5";
            this.Label_Hinweis5.Size = new System.Drawing.Size(216, 48);
            this.Label_Hinweis5.TabIndex = 10;
            this.Label_Hinweis5.Text = "Die Unterschiede der beden Funk-\r\ntionen können Sie in der Hilfe nach-\r\nlesen.";
            // 
            // Label_Hinweis7
            // 
            this.Label_Hinweis7.AutoSize = true;
            this.Label_Hinweis7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Hinweis7.Location = new System.Drawing.Point(14, 183);
            this.Label_Hinweis7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label_Hinweis7.Name = "Label_Hinweis7";
            this.Label_Hinweis7.Size = new System.Drawing.Size(67, 16);
            this.Label_Hinweis7.TabIndex = 11;
            this.Label_Hinweis7.Text = "Achtung:";
            // 
            // But_Video
            // 
            this.But_Video.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.But_Video.Image = ((System.Drawing.Image)(resources.GetObject("But_Video.Image")));
            this.But_Video.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.But_Video.Location = new System.Drawing.Point(255, 145);
            this.But_Video.Name = "But_Video";
            this.But_Video.Size = new System.Drawing.Size(79, 53);
            this.But_Video.TabIndex = 14;
            this.But_Video.Text = "Videotutorial ansehen";
            this.But_Video.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.But_Video.Click += new System.EventHandler(this.But_Video_Click);
            // 
            // Form_SchuljahrNeuEnterMsg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(376, 401);
            this.Controls.Add(this.But_Video);
            this.Controls.Add(this.Label_Hinweis7);
            this.Controls.Add(this.Label_Hinweis5);
            this.Controls.Add(this.But_Hilfe);
            this.Controls.Add(this.Label_Hinweis4);
            this.Controls.Add(this.Label_Hinweis3);
            this.Controls.Add(this.Label_Hinweis2);
            this.Controls.Add(this.Label_Hinweis6);
            this.Controls.Add(this.But_Cancel);
            this.Controls.Add(this.But_OK);
            this.Controls.Add(this.ChkBox_Anzeige);
            this.Controls.Add(this.Label_Hinweis1);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "Form_SchuljahrNeuEnterMsg";
            this.Text = "EasyTime Unterrichtsverteilung - Hinweis";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Read this after the dialog closes so the caller can store whether the notice is shown
		/// next time. The checkbox starts checked, so it is true unless the user clears it.
		/// </summary>
		public bool DialogAnzeigen
		{
			get
			{
				return ChkBox_Anzeige.Checked;
			}
		}

		private void But_Hilfe_Click(object sender, System.EventArgs e)
		{
			// The help file path is built by plain concatenation, so GetHelpPath must end with a
			// separator.
			System.Windows.Forms.Help.ShowHelp(this, 
				UZV_Environment.GetHelpPath() + UZV_Environment.GetHelpFile(),
                "05-programm-hilfe/stammdaten/neues-schuljahr-neue-periode.htm");
		}

		private void But_Video_Click(object sender, EventArgs e) {
            // Starts the tutorial without closing this dialog or changing its result.
            UZV_Environment.StartTutorial("schuljahr-unterrichtsperiode");
		}
	}
}
