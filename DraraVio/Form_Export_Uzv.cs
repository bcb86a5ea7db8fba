/*
 * Builds the teaching distribution table of the current school year as separator-delimited lines
 * and saves it to a user-chosen file. The buttons and the help page come from
 * Form_ImportExportBasis. Start_ImportExport checks the separator box, then hands pSchuljahr and
 * the three option controls to ImportExport.Export_UZVTabelle. It writes the returned lines with
 * DataIO.SaveFileText and closes the form.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using FennoTec;
using DorleTix;
using DataIO = FennoTec.DataIO;

namespace DraraVio
{
	/// <summary>
	/// Zusammenfassende Beschreibung für Form_Export_Uzv.
	/// </summary>
	public class Form_Export_Uzv : Form_ImportExportBasis
	{
		private System.Windows.Forms.Label Lbl_Info_1;
		private System.Windows.Forms.Label Lbl_Titel;
		private System.Windows.Forms.Label Lbl_Feldtrennzeichen;
		/// <summary>
		/// Starts as ";" and accepts at most two characters, and its full text is passed on as the
		/// field separator.
		/// </summary>
		private System.Windows.Forms.TextBox Txt_Feldtrennzeichen;
		private System.Windows.Forms.Label Lbl_Zeichenketten;
		/// <summary>
		/// Starts empty and is passed to the export unchanged, so an empty box is a valid choice
		/// and is not checked.
		/// </summary>
		private System.Windows.Forms.TextBox Txt_Zeichenketten;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		/// <summary>
		/// Starts checked, and its Checked state is the last argument of the export call.
		/// </summary>
		private System.Windows.Forms.CheckBox ChkBox_Gruppierungen;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form_Export_Uzv()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			// Set after InitializeComponent, this is the help page path kept in the base class
			// field.
			mHilfeSeite = "05-programm-hilfe/Dialoge/Export-Unterrichtsverteilung.htm";
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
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


		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Export_Uzv));
			this.Lbl_Info_1 = new System.Windows.Forms.Label();
			this.Lbl_Titel = new System.Windows.Forms.Label();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.Lbl_Feldtrennzeichen = new System.Windows.Forms.Label();
			this.Txt_Feldtrennzeichen = new System.Windows.Forms.TextBox();
			this.Txt_Zeichenketten = new System.Windows.Forms.TextBox();
			this.Lbl_Zeichenketten = new System.Windows.Forms.Label();
			this.ChkBox_Gruppierungen = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// But_Hilfe
			// 
			this.But_Hilfe.Location = new System.Drawing.Point(368, 232);
			this.But_Hilfe.TabIndex = 5;
			// 
			// But_Abbrechen
			// 
			this.But_Abbrechen.Location = new System.Drawing.Point(168, 232);
			this.But_Abbrechen.TabIndex = 3;
			// 
			// But_ImportExport
			// 
			this.But_ImportExport.Location = new System.Drawing.Point(264, 232);
			this.But_ImportExport.TabIndex = 4;
			// 
			// Lbl_Info_1
			// 
			this.Lbl_Info_1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.Lbl_Info_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Info_1.Location = new System.Drawing.Point(16, 48);
			this.Lbl_Info_1.Name = "Lbl_Info_1";
			this.Lbl_Info_1.Size = new System.Drawing.Size(448, 72);
			this.Lbl_Info_1.TabIndex = 26;
			this.Lbl_Info_1.Text = resources.GetString("Lbl_Info_1.Text");
			// 
			// Lbl_Titel
			// 
			this.Lbl_Titel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Titel.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_Titel.Location = new System.Drawing.Point(16, 16);
			this.Lbl_Titel.Name = "Lbl_Titel";
			this.Lbl_Titel.Size = new System.Drawing.Size(296, 23);
			this.Lbl_Titel.TabIndex = 25;
			this.Lbl_Titel.Text = "Export der Unterrichtsverteilung";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileName = "Unterrichtsverteilung";
			// 
			// Lbl_Feldtrennzeichen
			// 
			this.Lbl_Feldtrennzeichen.Location = new System.Drawing.Point(16, 128);
			this.Lbl_Feldtrennzeichen.Name = "Lbl_Feldtrennzeichen";
			this.Lbl_Feldtrennzeichen.Size = new System.Drawing.Size(200, 23);
			this.Lbl_Feldtrennzeichen.TabIndex = 27;
			this.Lbl_Feldtrennzeichen.Text = "Trennzeichen zwischen den Feldern:";
			// 
			// Txt_Feldtrennzeichen
			// 
			this.Txt_Feldtrennzeichen.Location = new System.Drawing.Point(208, 125);
			this.Txt_Feldtrennzeichen.MaxLength = 2;
			this.Txt_Feldtrennzeichen.Name = "Txt_Feldtrennzeichen";
			this.Txt_Feldtrennzeichen.Size = new System.Drawing.Size(24, 20);
			this.Txt_Feldtrennzeichen.TabIndex = 0;
			this.Txt_Feldtrennzeichen.Text = ";";
			// 
			// Txt_Zeichenketten
			// 
			this.Txt_Zeichenketten.Location = new System.Drawing.Point(208, 149);
			this.Txt_Zeichenketten.MaxLength = 2;
			this.Txt_Zeichenketten.Name = "Txt_Zeichenketten";
			this.Txt_Zeichenketten.Size = new System.Drawing.Size(24, 20);
			this.Txt_Zeichenketten.TabIndex = 1;
			// 
			// Lbl_Zeichenketten
			// 
			this.Lbl_Zeichenketten.Location = new System.Drawing.Point(16, 152);
			this.Lbl_Zeichenketten.Name = "Lbl_Zeichenketten";
			this.Lbl_Zeichenketten.Size = new System.Drawing.Size(192, 23);
			this.Lbl_Zeichenketten.TabIndex = 29;
			this.Lbl_Zeichenketten.Text = "Begrenzung von Zeichenketten:";
			// 
			// ChkBox_Gruppierungen
			// 
			this.ChkBox_Gruppierungen.AutoSize = true;
			this.ChkBox_Gruppierungen.Checked = true;
			this.ChkBox_Gruppierungen.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ChkBox_Gruppierungen.Location = new System.Drawing.Point(22, 175);
			this.ChkBox_Gruppierungen.Name = "ChkBox_Gruppierungen";
			this.ChkBox_Gruppierungen.Size = new System.Drawing.Size(158, 17);
			this.ChkBox_Gruppierungen.TabIndex = 2;
			this.ChkBox_Gruppierungen.Text = "Fachgruppen mit ausgeben.";
			this.ChkBox_Gruppierungen.UseVisualStyleBackColor = true;
			// 
			// Form_Export_Uzv
			// 
			this.AcceptButton = this.But_Abbrechen;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.But_Abbrechen;
			this.ClientSize = new System.Drawing.Size(474, 273);
			this.Controls.Add(this.Txt_Zeichenketten);
			this.Controls.Add(this.Lbl_Zeichenketten);
			this.Controls.Add(this.Txt_Feldtrennzeichen);
			this.Controls.Add(this.ChkBox_Gruppierungen);
			this.Controls.Add(this.Lbl_Feldtrennzeichen);
			this.Controls.Add(this.Lbl_Info_1);
			this.Controls.Add(this.Lbl_Titel);
			this.Name = "Form_Export_Uzv";
			this.Text = "Export Unterrichtsverteilung";
			this.Controls.SetChildIndex(this.Lbl_Titel, 0);
			this.Controls.SetChildIndex(this.Lbl_Info_1, 0);
			this.Controls.SetChildIndex(this.Lbl_Feldtrennzeichen, 0);
			this.Controls.SetChildIndex(this.ChkBox_Gruppierungen, 0);
			this.Controls.SetChildIndex(this.Txt_Feldtrennzeichen, 0);
			this.Controls.SetChildIndex(this.Lbl_Zeichenketten, 0);
			this.Controls.SetChildIndex(this.Txt_Zeichenketten, 0);
			this.Controls.SetChildIndex(this.But_Abbrechen, 0);
			this.Controls.SetChildIndex(this.But_Hilfe, 0);
			this.Controls.SetChildIndex(this.But_ImportExport, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		#region Formular-Eventhandling : Start_ImportExport

		/// <summary>Exportiert die Unterrichtsverteilungstabelle mit einer CSV-Datei für Excel</summary>
		protected override void Start_ImportExport(object sender, EventArgs e) 
		{
			// Assigned only in the else branch, after the separator check has passed.
			StringCollection daten;

			// Whitespace-only input counts as missing. The whole text, up to two characters, is
			// passed on as the separator.
			if (Txt_Feldtrennzeichen.Text.Trim() == "")
			{
				MessageBox.Show("Bitte geben Sie zunächst noch ein geeignetes Feldtrennzeichen ein.", "Fehlendes Feldtrennzeichen", MessageBoxButtons.OK, MessageBoxIcon.Information);
				// Returning here leaves the dialog open, so the user can enter a separator and try
				// again.
				return;
			}
			else 
			{
				// The table is built before the file is chosen. If the save dialog is cancelled,
				// the built data is discarded and the form stays open.
				daten = ImportExport.Export_UZVTabelle(pSchuljahr, Txt_Feldtrennzeichen.Text, 
					Txt_Zeichenketten.Text, true, ChkBox_Gruppierungen.Checked);
				// With AddExtension and DefaultExt, a file name typed without an extension is
				// saved as .csv.
				saveFileDialog1.Filter = "CSV-Dateien für Excel (*.csv)|*.csv|Alle Dateien (*.*)|*.*" ;
				saveFileDialog1.AddExtension = true;
				saveFileDialog1.DefaultExt = ".csv";
				// The default name is set again on each call, so a name picked earlier does not
				// carry over.
				saveFileDialog1.FileName = "Unterrichtsverteilung";
				if (saveFileDialog1.ShowDialog() == DialogResult.OK) 
				{
					// mAktion is set to Export only after the file has been written, so closing by
					// any other route does not report an export.
					DataIO.SaveFileText(saveFileDialog1.FileName, daten, true);
					mAktion = Aktionen.Export;
					this.Close();
				} // if saveFileDialog
			} // if Feldtrennzeichen.Text.Trim() == ""
		} // Start_ImportExport
		#endregion
	} //Class
} // NameSpace
