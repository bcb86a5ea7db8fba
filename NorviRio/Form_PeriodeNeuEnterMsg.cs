/*
 * Presents a notice about adding a new teaching period to an existing school year, warning that
 * the previous period becomes read-only. The OK and Cancel buttons close the dialog through their
 * DialogResult settings, with no click handlers, and the caller reads DialogAnzeigen afterwards.
 * The help and video buttons open related documentation without closing the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FennoTec;

namespace NorviRio
{
	/// <summary>
	/// Zusammenfassung für Form_PeriodeNeuEnterMsg.
	/// </summary>
	public class Form_PeriodeNeuEnterMsg : LorreTia.FormWhiteFixed
	{
		private System.Windows.Forms.Label Label_Hinweis1;
		/// <summary>
		/// Starts checked, so DialogAnzeigen returns true unless the user unticks it.
		/// </summary>
		private System.Windows.Forms.CheckBox ChkBox_Anzeige;
		/// <summary>
		/// DialogResult OK lets a ShowDialog call return OK on click with no handler; But_Cancel
		/// returns Cancel the same way.
		/// </summary>
		private System.Windows.Forms.Button But_OK;
		private System.Windows.Forms.Button But_Cancel;
		private System.Windows.Forms.Label Label_Hinweis6;
		private System.Windows.Forms.Label Label_Hinweis2;
		private System.Windows.Forms.Label Label_Hinweis3;
		private System.Windows.Forms.Label Label_Hinweis4;
		private LorreTia.DSHelpButton But_Hilfe;
		private System.Windows.Forms.Label Label_Hinweis5;
		private System.Windows.Forms.Label Label_Hinweis7;
		private System.Windows.Forms.Button But_Video;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form_PeriodeNeuEnterMsg()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_PeriodeNeuEnterMsg));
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
			this.Label_Hinweis1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label_Hinweis1.Location = new System.Drawing.Point(14, 220);
			this.Label_Hinweis1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.Label_Hinweis1.Name = "Label_Hinweis1";
			this.Label_Hinweis1.Size = new System.Drawing.Size(332, 32);
			this.Label_Hinweis1.TabIndex = 1;
			this.Label_Hinweis1.Text = "Beim Anlegen einer neuen Unterrichtsperiode wird die\r\nbisherige Periode für die w" +
    "eitere Bearbeitung gesperrt.";
			// 
			// ChkBox_Anzeige
			// 
			this.ChkBox_Anzeige.Checked = true;
			this.ChkBox_Anzeige.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ChkBox_Anzeige.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ChkBox_Anzeige.Location = new System.Drawing.Point(17, 339);
			this.ChkBox_Anzeige.Margin = new System.Windows.Forms.Padding(2);
			this.ChkBox_Anzeige.Name = "ChkBox_Anzeige";
			this.ChkBox_Anzeige.Size = new System.Drawing.Size(193, 30);
			this.ChkBox_Anzeige.TabIndex = 2;
			this.ChkBox_Anzeige.Text = "Diesen Hinweis beim nächsten Mal wieder anzeigen.";
			// 
			// But_OK
			// 
			this.But_OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.But_OK.BackColor = System.Drawing.SystemColors.Control;
			this.But_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.But_OK.Location = new System.Drawing.Point(55, 376);
			this.But_OK.Margin = new System.Windows.Forms.Padding(2);
			this.But_OK.Name = "But_OK";
			this.But_OK.Size = new System.Drawing.Size(79, 23);
			this.But_OK.TabIndex = 3;
			this.But_OK.Text = "Anlegen";
			this.But_OK.UseVisualStyleBackColor = false;
			// 
			// But_Cancel
			// 
			this.But_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.But_Cancel.BackColor = System.Drawing.SystemColors.Control;
			this.But_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.But_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.But_Cancel.Location = new System.Drawing.Point(231, 376);
			this.But_Cancel.Margin = new System.Windows.Forms.Padding(2);
			this.But_Cancel.Name = "But_Cancel";
			this.But_Cancel.Size = new System.Drawing.Size(103, 23);
			this.But_Cancel.TabIndex = 5;
			this.But_Cancel.Text = "Nicht anlegen";
			this.But_Cancel.UseVisualStyleBackColor = false;
			// 
			// Label_Hinweis6
			// 
			this.Label_Hinweis6.AutoSize = true;
			this.Label_Hinweis6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label_Hinweis6.Location = new System.Drawing.Point(14, 314);
			this.Label_Hinweis6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.Label_Hinweis6.Name = "Label_Hinweis6";
			this.Label_Hinweis6.Size = new System.Drawing.Size(340, 16);
			this.Label_Hinweis6.TabIndex = 0;
			this.Label_Hinweis6.Text = "Möchten Sie nun eine neue Unterrichtsperiode anlegen?";
			// 
			// Label_Hinweis2
			// 
			this.Label_Hinweis2.AutoSize = true;
			this.Label_Hinweis2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label_Hinweis2.Location = new System.Drawing.Point(14, 258);
			this.Label_Hinweis2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.Label_Hinweis2.Name = "Label_Hinweis2";
			this.Label_Hinweis2.Size = new System.Drawing.Size(345, 48);
			this.Label_Hinweis2.TabIndex = 6;
			this.Label_Hinweis2.Text = "Sie können in der bisherigen Unterrichtsperiode weiterhin\r\nalle Berichte ansehen" +
    " und auch ausdrucken, nur das\r\nÄndern der Daten ist nicht mehr möglich.";
			// 
			// Label_Hinweis3
			// 
			this.Label_Hinweis3.AutoSize = true;
			this.Label_Hinweis3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label_Hinweis3.Location = new System.Drawing.Point(14, 9);
			this.Label_Hinweis3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.Label_Hinweis3.Name = "Label_Hinweis3";
			this.Label_Hinweis3.Size = new System.Drawing.Size(331, 48);
			this.Label_Hinweis3.TabIndex = 7;
			this.Label_Hinweis3.Text = "Verwenden Sie diese Funktion, wenn Sie  für ein beste-\r\nhendes Schuljahr einen w" +
    "eiteren Unterrichtszeitraum\r\nanlegen möchten (z.B. das 2. Hj. eines Schuljahres)" +
    ".";
			// 
			// Label_Hinweis4
			// 
			this.Label_Hinweis4.AutoSize = true;
			this.Label_Hinweis4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label_Hinweis4.Location = new System.Drawing.Point(14, 65);
			this.Label_Hinweis4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.Label_Hinweis4.Name = "Label_Hinweis4";
			this.Label_Hinweis4.Size = new System.Drawing.Size(343, 64);
			this.Label_Hinweis4.TabIndex = 8;
			this.Label_Hinweis4.Text = "Verwenden Sie die Funktion \'neues Schuljahr anlegen\',\r\nwenn Sie ein komplettes ne" +
    "ues Scchuljahr oder die erste\r\nUnterrichtsperiode eines neuen Schuljahrs  (z.B. d" +
    "as\r\nerste Hj.) anlegen möchten.";
			// 
			// But_Hilfe
			// 
			this.But_Hilfe.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.But_Hilfe.BackColor = System.Drawing.SystemColors.Control;
			this.But_Hilfe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.But_Hilfe.Image = ((System.Drawing.Image)(resources.GetObject("But_Hilfe.Image")));
			this.But_Hilfe.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.But_Hilfe.Location = new System.Drawing.Point(255, 119);
			this.But_Hilfe.Margin = new System.Windows.Forms.Padding(2);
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
			this.Label_Hinweis5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label_Hinweis5.Location = new System.Drawing.Point(14, 137);
			this.Label_Hinweis5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.Label_Hinweis5.Name = "Label_Hinweis5";
			this.Label_Hinweis5.Size = new System.Drawing.Size(216, 48);
			this.Label_Hinweis5.TabIndex = 10;
			this.Label_Hinweis5.Text = "Die Unterschiede der beden Funk-\r\ntionen können Sie in der Hilfe nach-\r\nlesen.";
			// 
			// Label_Hinweis7
			// 
			this.Label_Hinweis7.AutoSize = true;
			this.Label_Hinweis7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label_Hinweis7.Location = new System.Drawing.Point(14, 198);
			this.Label_Hinweis7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.Label_Hinweis7.Name = "Label_Hinweis7";
			this.Label_Hinweis7.Size = new System.Drawing.Size(67, 16);
			this.Label_Hinweis7.TabIndex = 12;
			this.Label_Hinweis7.Text = "Achtung:";
			// 
			// But_Video
			// 
			this.But_Video.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.But_Video.Image = ((System.Drawing.Image)(resources.GetObject("But_Video.Image")));
			this.But_Video.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.But_Video.Location = new System.Drawing.Point(255, 147);
			this.But_Video.Name = "But_Video";
			this.But_Video.Size = new System.Drawing.Size(79, 53);
			this.But_Video.TabIndex = 13;
			this.But_Video.Text = "Videotutorial ansehen";
			this.But_Video.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.But_Video.Click += new System.EventHandler(this.But_Video_Click);
			// 
			// Form_PeriodeNeuEnterMsg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(376, 413);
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
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "Form_PeriodeNeuEnterMsg";
			this.Text = "EasyTime Unterrichtsverteilung - Hinweis";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Zeigt an, ob der Hinweis noch einmal angezeigt werden soll 
		/// </summary>
		public bool DialogAnzeigen
		{
			// Reads the checkbox live, so query it after the dialog closes to get the user's final
			// choice.
			get { return this.ChkBox_Anzeige.Checked; }
		}

		private void But_Hilfe_Click(object sender, System.EventArgs e)
		{
            // The two paths are joined without a separator, so GetHelpPath must end with one; the
            // third argument selects the topic page.
            System.Windows.Forms.Help.ShowHelp(this, UZV_Environment.GetHelpPath() + UZV_Environment.GetHelpFile(), "05-programm-hilfe/stammdaten/neues-schuljahr-neue-periode.htm");
		}

		private void But_Video_Click(object sender, System.EventArgs e)
		{
			UZV_Environment.StartTutorial("schuljahr-unterrichtsperiode");
		}
	}
}
