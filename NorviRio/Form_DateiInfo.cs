/*
 * Shows a project file's information in a fixed-size dialog: five stacked labels, a read-only
 * multiline text box and a button that closes it with Enter or Escape. After constructing the
 * form, callers set DXC_DateiName and DXC_DateiInfo. These setters only write control texts and
 * never change the DataInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DorleTix;


namespace NorviRio
{
	/// <summary>
	/// Zeigt die Informationen zu einer Projektdatei an: Name, Programm- und Dateiversion,
	/// Erstellungs- und Änderungsdatum sowie den Infotext.
	/// </summary>
	public class Form_DateiInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label   Lbl_DateiName;
		private System.Windows.Forms.Label   Lbl_VersionProgramm;
		private System.Windows.Forms.Label   Lbl_VersionDatei;
		private System.Windows.Forms.Label   Lbl_DatumErstellung;
		private System.Windows.Forms.Label   Lbl_DatumAenderung;
		private System.Windows.Forms.TextBox Txt_Info;
		private System.Windows.Forms.Button  But_OK;

		public Form_DateiInfo()
		{
			InitializeComponent();
		}

		#region Vom Windows Form-Designer generierter Code
		private void InitializeComponent()
		{
			this.Lbl_DateiName       = NeuesLabel("Lbl_DateiName", 8);
			this.Lbl_VersionProgramm = NeuesLabel("Lbl_VersionProgramm", 32);
			this.Lbl_VersionDatei    = NeuesLabel("Lbl_VersionDatei", 56);
			this.Lbl_DatumErstellung = NeuesLabel("Lbl_DatumErstellung", 80);
			this.Lbl_DatumAenderung  = NeuesLabel("Lbl_DatumAenderung", 104);
			this.Txt_Info = new System.Windows.Forms.TextBox();
			this.But_OK   = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// Txt_Info
			// 
			this.Txt_Info.Location = new System.Drawing.Point(16, 136);
			this.Txt_Info.Multiline = true;
			this.Txt_Info.Name = "Txt_Info";
			this.Txt_Info.ReadOnly = true;
			this.Txt_Info.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.Txt_Info.Size = new System.Drawing.Size(392, 96);
			this.Txt_Info.TabIndex = 1;
			// 
			// But_OK
			// 
			this.But_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_OK.Location = new System.Drawing.Point(333, 244);
			this.But_OK.Name = "But_OK";
			this.But_OK.TabIndex = 0;
			this.But_OK.Text = "Schließen";
			// 
			// Form_DateiInfo
			// 
			this.AcceptButton = this.But_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.But_OK;
			this.ClientSize = new System.Drawing.Size(424, 280);
			this.Controls.Add(this.Lbl_DateiName);
			this.Controls.Add(this.Lbl_VersionProgramm);
			this.Controls.Add(this.Lbl_VersionDatei);
			this.Controls.Add(this.Lbl_DatumErstellung);
			this.Controls.Add(this.Lbl_DatumAenderung);
			this.Controls.Add(this.Txt_Info);
			this.Controls.Add(this.But_OK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_DateiInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Datei-Informationen";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Places each info label at x 16 at the given top. The tops step by 24 (8, 32 … 104), so
		/// the 20-pixel-high labels keep a 4-pixel gap.
		/// </summary>
		private static System.Windows.Forms.Label NeuesLabel(string name, int top)
		{
			System.Windows.Forms.Label lbl = new System.Windows.Forms.Label();
			lbl.Location = new System.Drawing.Point(16, top);
			lbl.Name = name;
			lbl.Size = new System.Drawing.Size(392, 20);
			return lbl;
		}

		/// <summary>
		/// Name der Projektdatei.
		/// </summary>
		public string DXC_DateiName
		{
			set { Lbl_DateiName.Text = "Datei: " + value; }
		}

		/// <summary>
		/// Dateiinformationen der Projektdatei; werden nur angezeigt, nicht geändert.
		/// </summary>
		public DataInfo DXC_DateiInfo
		{
			set
			{
				// value must not be null. Each assignment overwrites all four labels and the text
				// box.
				Lbl_VersionProgramm.Text = "Programmversion: " + value.Version_Programm;
				Lbl_VersionDatei.Text    = "Dateiversion: " + value.Version_Datei_Str;
				Lbl_DatumErstellung.Text = "Erstellt am: " + value.Datum_Erstellung;
				Lbl_DatumAenderung.Text  = "Zuletzt geändert am: " + value.Datum_Aenderung;
				Txt_Info.Text            = value.Info;
			}
		}
	}
}
