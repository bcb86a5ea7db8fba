/*
 * Provides a dialog for renaming a subject, teacher or class of a school year. Setting
 * DXC_Schuljahr selects the first entry of the type box, which refills the old-name box, and that
 * in turn selects the first old name and stores the matching object. When the dialog is closed
 * with OK, the new name is checked and the close is cancelled on an empty or already used value.
 * The caller then reads DXC_ItemZuAendern and DXC_NeueBezeichnung.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using FennoTec;
using DorleTix;
using DraraVio;



namespace NorviRio
{
	/// <summary>
	/// Zusammenfassung für Form_Umbenennen.
	/// </summary>
	public class Form_Umbenennen : LorreTia.FormWhiteFixed
	{
		private System.Windows.Forms.Button But_OK;
		private System.Windows.Forms.Button OK_Abbrechen;
		private System.Windows.Forms.ComboBox cmbBox_ItemType;
		private System.Windows.Forms.Label lbl_ItemType;
		private System.Windows.Forms.ComboBox cmbBox_NameAlt;
		private System.Windows.Forms.Label lbl_NameAlt;
		private System.Windows.Forms.TextBox txt_WertNeu;
		private System.Windows.Forms.Label lbl_WertNeu;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Schuljahr mSchuljahr;
		/// <summary>
		/// Holds the subject, teacher or class picked in the old-name box; stays null until one is
		/// selected.
		/// </summary>
		private object mItemZuAendern = null;

		public Form_Umbenennen()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code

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

		/// <summary>
		/// Erforderliche Methode zur Unterstützung des Designers. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.But_OK = new System.Windows.Forms.Button();
			this.OK_Abbrechen = new System.Windows.Forms.Button();
			this.cmbBox_ItemType = new System.Windows.Forms.ComboBox();
			this.lbl_ItemType = new System.Windows.Forms.Label();
			this.cmbBox_NameAlt = new System.Windows.Forms.ComboBox();
			this.lbl_NameAlt = new System.Windows.Forms.Label();
			this.txt_WertNeu = new System.Windows.Forms.TextBox();
			this.lbl_WertNeu = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// But_OK
			// 
			this.But_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.But_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_OK.Location = new System.Drawing.Point(76, 200);
			this.But_OK.Name = "But_OK";
			this.But_OK.Size = new System.Drawing.Size(75, 23);
			this.But_OK.TabIndex = 3;
			this.But_OK.Text = "OK";
			this.But_OK.UseVisualStyleBackColor = true;
			// 
			// OK_Abbrechen
			// 
			this.OK_Abbrechen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OK_Abbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.OK_Abbrechen.Location = new System.Drawing.Point(185, 200);
			this.OK_Abbrechen.Name = "OK_Abbrechen";
			this.OK_Abbrechen.Size = new System.Drawing.Size(75, 23);
			this.OK_Abbrechen.TabIndex = 4;
			this.OK_Abbrechen.Text = "Abbrechen";
			this.OK_Abbrechen.UseVisualStyleBackColor = true;
			// 
			// cmbBox_ItemType
			// 
			this.cmbBox_ItemType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBox_ItemType.FormattingEnabled = true;
			this.cmbBox_ItemType.Items.AddRange(new object[] {
            "Fach",
            "Lehrer",
            "Klasse"});
			this.cmbBox_ItemType.Location = new System.Drawing.Point(20, 31);
			this.cmbBox_ItemType.Name = "cmbBox_ItemType";
			this.cmbBox_ItemType.Size = new System.Drawing.Size(254, 21);
			this.cmbBox_ItemType.TabIndex = 0;
			this.cmbBox_ItemType.SelectedIndexChanged += new System.EventHandler(this.cmbBox_ItemType_SelectedIndexChanged);
			// 
			// lbl_ItemType
			// 
			this.lbl_ItemType.AutoSize = true;
			this.lbl_ItemType.Location = new System.Drawing.Point(17, 13);
			this.lbl_ItemType.Name = "lbl_ItemType";
			this.lbl_ItemType.Size = new System.Drawing.Size(177, 13);
			this.lbl_ItemType.TabIndex = 5;
			this.lbl_ItemType.Text = "Art des zu ändernden Stammdatums";
			// 
			// cmbBox_NameAlt
			// 
			this.cmbBox_NameAlt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBox_NameAlt.FormattingEnabled = true;
			this.cmbBox_NameAlt.Items.AddRange(new object[] {
            "Fach",
            "Lehrer",
            "Klasse"});
			this.cmbBox_NameAlt.Location = new System.Drawing.Point(20, 82);
			this.cmbBox_NameAlt.Name = "cmbBox_NameAlt";
			this.cmbBox_NameAlt.Size = new System.Drawing.Size(254, 21);
			this.cmbBox_NameAlt.TabIndex = 1;
			this.cmbBox_NameAlt.SelectedIndexChanged += new System.EventHandler(this.cmbBox_NameAlt_SelectedIndexChanged);
			// 
			// lbl_NameAlt
			// 
			this.lbl_NameAlt.AutoSize = true;
			this.lbl_NameAlt.Location = new System.Drawing.Point(17, 64);
			this.lbl_NameAlt.Name = "lbl_NameAlt";
			this.lbl_NameAlt.Size = new System.Drawing.Size(90, 13);
			this.lbl_NameAlt.TabIndex = 6;
			this.lbl_NameAlt.Text = "Alte Bezeichnung";
			// 
			// txt_WertNeu
			// 
			this.txt_WertNeu.Location = new System.Drawing.Point(20, 136);
			this.txt_WertNeu.Name = "txt_WertNeu";
			this.txt_WertNeu.Size = new System.Drawing.Size(254, 20);
			this.txt_WertNeu.TabIndex = 2;
			// 
			// lbl_WertNeu
			// 
			this.lbl_WertNeu.AutoSize = true;
			this.lbl_WertNeu.Location = new System.Drawing.Point(17, 118);
			this.lbl_WertNeu.Name = "lbl_WertNeu";
			this.lbl_WertNeu.Size = new System.Drawing.Size(98, 13);
			this.lbl_WertNeu.TabIndex = 7;
			this.lbl_WertNeu.Text = "Neue Bezeichnung";
			// 
			// Form_Umbenennen
			// 
			this.AcceptButton = this.But_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.CancelButton = this.OK_Abbrechen;
			this.ClientSize = new System.Drawing.Size(286, 235);
			this.Controls.Add(this.lbl_WertNeu);
			this.Controls.Add(this.txt_WertNeu);
			this.Controls.Add(this.lbl_NameAlt);
			this.Controls.Add(this.cmbBox_NameAlt);
			this.Controls.Add(this.lbl_ItemType);
			this.Controls.Add(this.cmbBox_ItemType);
			this.Controls.Add(this.OK_Abbrechen);
			this.Controls.Add(this.But_OK);
			this.Name = "Form_Umbenennen";
			this.Text = "Stammdaten umbenennen";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Umbenennen_Closing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Data Exchange Properties

		public Schuljahr DXC_Schuljahr
		{
			set
			{
				// The school year must be stored before the index is set, because the index change
				// runs the handler that reads it.
				this.mSchuljahr = value;
				this.cmbBox_ItemType.SelectedIndex = 0;
			}
		}

		public object DXC_ItemZuAendern
		{
			get { return mItemZuAendern; }
		}

		public string DXC_NeueBezeichnung
		{
			// Leading and trailing blanks are removed, so " M " is returned as "M".
			get { return txt_WertNeu.Text.Trim(); }
		}

		#endregion


		private void cmbBox_ItemType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Items are added in list order, so each combo index matches the same index in the
			// chosen list.
			cmbBox_NameAlt.Items.Clear();
			switch (cmbBox_ItemType.SelectedIndex)
			{
				//Fächer
				case 0:
					foreach (Fach f in mSchuljahr.Faecherliste)
					{
						cmbBox_NameAlt.Items.Add(f.Kuerzel + " (" + f.Name + ")");
					}
					// Subject and teacher abbreviations are limited to 5 characters, class names
					// to 7.
					txt_WertNeu.MaxLength = 5;
					break;
				//Lehrer
				case 1:
					foreach (Lehrer l in mSchuljahr.Lehrerliste)
					{
						cmbBox_NameAlt.Items.Add(l.Kuerzel + " (" + l.Name + ")");
					}
					txt_WertNeu.MaxLength = 5;
					break;
				//Klassen
				case 2:
					foreach (Klasse k in mSchuljahr.Klassenliste)
					{
						cmbBox_NameAlt.Items.Add(k.Name);
					}
					txt_WertNeu.MaxLength = 7;
					break;
			}
			// Setting the text of a drop-down list picks the first entry, which fires
			// cmbBox_NameAlt_SelectedIndexChanged and stores the item to rename.
			if (cmbBox_NameAlt.Items.Count > 0)
				cmbBox_NameAlt.Text = cmbBox_NameAlt.Items[0].ToString();
		}

		private void Form_Umbenennen_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing by cancel or any other result skips all checks.
			if (this.DialogResult != DialogResult.OK) return;
			if (txt_WertNeu.Text == "")
			{
				MessageBox.Show("Sie haben keine neue Bezeichnung angegeben.", "Fehlende Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				// Setting Cancel keeps the dialog open so the user can correct the input.
				e.Cancel = true;
			}
			//Ansonsten Kuerzel/Lehrername/Klassenname prüfen
			String neuerwert = txt_WertNeu.Text.Trim();
			switch (this.cmbBox_ItemType.SelectedIndex)
			{
				//Fach
				case 0:
					if (mSchuljahr.Faecherliste.GetFach(neuerwert, true) != null)
					{
						MessageBox.Show("Es gibt bereits ein Fach mit diesem Kürzel. Wählen Sie bitte ein anderes.", "Falsche Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						e.Cancel = true;
					}
					break;
				//Lehrer
				case 1:
					if (mSchuljahr.Lehrerliste.GetLehrer(neuerwert, false) != null)
					{
						MessageBox.Show("Es gibt bereits eine Lehrkraft mit diesem Kürzel. Wählen Sie bitte ein anderes.", "Falsche Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						e.Cancel = true;
					}
					break;
				//Klasse
				case 2:
					if (mSchuljahr.Klassenliste.GetKlasse(neuerwert, true) != null)
					{
						MessageBox.Show("Es gibt bereits eine Klasse mit dieser Bezeichnung. Wählen Sie bitte eine andere.", "Falsche Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						e.Cancel = true;
					}
					break;
			}
		}

		private void cmbBox_NameAlt_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The type index tells which list the old-name index refers to.
			switch (cmbBox_ItemType.SelectedIndex)
			{
				//Fächer
				case 0:
					mItemZuAendern = mSchuljahr.Faecherliste.GetFach(cmbBox_NameAlt.SelectedIndex);
					break;
				//Lehrer
				case 1:
					mItemZuAendern = mSchuljahr.Lehrerliste.GetLehrer(cmbBox_NameAlt.SelectedIndex);
					break;
				//Klassen
				case 2:
					mItemZuAendern = mSchuljahr.Klassenliste.GetKlasse(cmbBox_NameAlt.SelectedIndex);
					break;
			}
		}


	}
}
