/*
 * A modal dialog that asks for a group name and shows a checkbox list of items that the caller
 * supplies through DXC_ItemList before showing the form. The name can be preset and read back
 * through DXC_GroupName. The list items are references, so their Checked state stays visible to
 * any caller holding the same items. OK and Enter return DialogResult.OK only after the name box
 * passes validation. Cancel, Esc and Help skip that check.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorviRio
{
	/// <summary>
	/// Zusammenfassung für Form_Gruppierung.
	/// </summary>
	public class Form_Gruppierung : LorreTia.FormWhiteFixed
	{
		#region ... Variablen ...
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// This button is also the AcceptButton, so pressing Enter submits through the same
		/// validation.
		/// </summary>
		private System.Windows.Forms.Button But_OK;
		private LorreTia.DSHelpButton But_Hilfe;
		/// <summary>
		/// This button is also the CancelButton, so Esc closes the form with DialogResult.Cancel.
		/// </summary>
		private System.Windows.Forms.Button But_Schliessen;
		private System.Windows.Forms.Label Lbl_Info;
		/// <summary>
		/// It has CheckBoxes enabled and starts empty; its only rows come from DXC_ItemList.
		/// </summary>
		private System.Windows.Forms.ListView LV_Faecher;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.TextBox Txt_GroupName;
		private System.Windows.Forms.Label Lbl_GroupName;
		#endregion

		#region ... Konstruktoren ...
		public Form_Gruppierung()
		{
			InitializeComponent();
			// Validating only fires for the control losing focus, so starting in the name box
			// makes a click on OK check an empty name.
			this.ActiveControl = this.Txt_GroupName;
		}
		#endregion

		#region ... Ereignisbehandlung ...
		/// <summary>
		/// Cancelling here keeps focus in the box while it is empty, so OK cannot close the dialog.
		/// Cancel and Help set CausesValidation to false, so they still work with an empty name.
		/// </summary>
		private void Txt_GroupName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only the exact empty string is rejected; a name of spaces passes. MaxLength 5 caps
			// typed input.
			if(Txt_GroupName.Text == "")
			{
				e.Cancel = true;
			}
		}
		#endregion

		#region ... Klickereignisse ...
		/// <summary>
		/// CausesValidation is false on this button, so help opens even while the name is empty.
		/// </summary>
		private void But_Hilfe_Click(object sender, System.EventArgs e)
		{
            // The first argument joins the help path and file name; the third selects the page
            // shown.
            Help.ShowHelp(this, FennoTec.UZV_Environment.GetHelpPath() + FennoTec.UZV_Environment.GetHelpFile(), @"05-programm-hilfe/Dialoge/fachgruppe.htm");
		}
		#endregion

		#region ... Properties ...
		/// <summary>
		/// Write-only, and items are appended, so setting it twice lists both arrays. An item
		/// already owned by another ListView makes AddRange throw.
		/// </summary>
		public ListViewItem[] DXC_ItemList
		{
			set
			{
				LV_Faecher.Items.AddRange(value);
			}
		}

		/// <summary>
		/// The setter bypasses MaxLength, so a longer or empty value set in code is kept until the
		/// user edits the box.
		/// </summary>
		public string DXC_GroupName
		{
			get
			{
				return Txt_GroupName.Text;
			}
			set
			{
				Txt_GroupName.Text = value;
			}
		}
		#endregion

		#region ... Vom Windows Form Designer generierter Code ...
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// InitializeComponent here never assigns components, so it stays null unless
					// set elsewhere, and the check avoids a NullReferenceException.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Codeditor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Gruppierung));
			this.But_OK = new System.Windows.Forms.Button();
			this.But_Hilfe = new LorreTia.DSHelpButton();
			this.But_Schliessen = new System.Windows.Forms.Button();
			this.Lbl_Info = new System.Windows.Forms.Label();
			this.LV_Faecher = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.Txt_GroupName = new System.Windows.Forms.TextBox();
			this.Lbl_GroupName = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// But_OK
			// 
			this.But_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.But_OK.BackColor = System.Drawing.SystemColors.Control;
			this.But_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_OK.Location = new System.Drawing.Point(23, 291);
			this.But_OK.Margin = new System.Windows.Forms.Padding(2);
			this.But_OK.Name = "But_OK";
			this.But_OK.Size = new System.Drawing.Size(74, 23);
			this.But_OK.TabIndex = 5;
			this.But_OK.Text = "OK";
			this.But_OK.UseVisualStyleBackColor = true;
			// 
			// But_Hilfe
			// 
			this.But_Hilfe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.But_Hilfe.BackColor = System.Drawing.SystemColors.Control;
			this.But_Hilfe.CausesValidation = false;
			this.But_Hilfe.Image = ((System.Drawing.Image)(resources.GetObject("But_Hilfe.Image")));
			this.But_Hilfe.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.But_Hilfe.Location = new System.Drawing.Point(213, 291);
			this.But_Hilfe.Margin = new System.Windows.Forms.Padding(2);
			this.But_Hilfe.Name = "But_Hilfe";
			this.But_Hilfe.Size = new System.Drawing.Size(74, 23);
			this.But_Hilfe.TabIndex = 7;
			this.But_Hilfe.Text = "   Hilfe";
			this.But_Hilfe.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.But_Hilfe.UseVisualStyleBackColor = true;
			this.But_Hilfe.Click += new System.EventHandler(this.But_Hilfe_Click);
			// 
			// But_Schliessen
			// 
			this.But_Schliessen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.But_Schliessen.BackColor = System.Drawing.SystemColors.Control;
			this.But_Schliessen.CausesValidation = false;
			this.But_Schliessen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.But_Schliessen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.But_Schliessen.Location = new System.Drawing.Point(113, 291);
			this.But_Schliessen.Margin = new System.Windows.Forms.Padding(2);
			this.But_Schliessen.Name = "But_Schliessen";
			this.But_Schliessen.Size = new System.Drawing.Size(74, 23);
			this.But_Schliessen.TabIndex = 6;
			this.But_Schliessen.Text = "Abbrechen";
			this.But_Schliessen.UseVisualStyleBackColor = false;
			// 
			// Lbl_Info
			// 
			this.Lbl_Info.AutoSize = true;
			this.Lbl_Info.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Lbl_Info.Location = new System.Drawing.Point(8, 9);
			this.Lbl_Info.Name = "Lbl_Info";
			this.Lbl_Info.Size = new System.Drawing.Size(285, 60);
			this.Lbl_Info.TabIndex = 8;
			this.Lbl_Info.Text = "In dieser Liste werden Ihnen alle Fächer angezeigt,\r\ndie dieselbe Stundenzahl wie" +
    " das ausgewählte\r\nFach besitzen und noch keiner anderen Gruppie-\r\nrung zugeordne" +
    "t wurden.";
			// 
			// LV_Faecher
			// 
			this.LV_Faecher.CheckBoxes = true;
			this.LV_Faecher.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					 this.columnHeader1,
																					 this.columnHeader2});
			this.LV_Faecher.FullRowSelect = true;
			this.LV_Faecher.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.LV_Faecher.Location = new System.Drawing.Point(11, 123);
			this.LV_Faecher.Name = "LV_Faecher";
			this.LV_Faecher.Size = new System.Drawing.Size(276, 152);
			this.LV_Faecher.TabIndex = 9;
			this.LV_Faecher.UseCompatibleStateImageBehavior = false;
			this.LV_Faecher.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "";
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "";
			this.columnHeader2.Width = 180;
			// 
			// Txt_GroupName
			// 
			this.Txt_GroupName.Location = new System.Drawing.Point(11, 97);
			this.Txt_GroupName.MaxLength = 5;
			this.Txt_GroupName.Name = "Txt_GroupName";
			this.Txt_GroupName.Size = new System.Drawing.Size(86, 20);
			this.Txt_GroupName.TabIndex = 10;
			this.Txt_GroupName.Validating += new System.ComponentModel.CancelEventHandler(this.Txt_GroupName_Validating);
			// 
			// Lbl_GroupName
			// 
			this.Lbl_GroupName.AutoSize = true;
			this.Lbl_GroupName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Lbl_GroupName.Location = new System.Drawing.Point(8, 77);
			this.Lbl_GroupName.Name = "Lbl_GroupName";
			this.Lbl_GroupName.Size = new System.Drawing.Size(198, 15);
			this.Lbl_GroupName.TabIndex = 11;
			this.Lbl_GroupName.Text = "Gruppenname (max. fünf Zeichen):";
			// 
			// Form_Gruppierung
			// 
			this.AcceptButton = this.But_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.CancelButton = this.But_Schliessen;
			this.ClientSize = new System.Drawing.Size(304, 325);
			this.Controls.Add(this.Lbl_GroupName);
			this.Controls.Add(this.Txt_GroupName);
			this.Controls.Add(this.LV_Faecher);
			this.Controls.Add(this.Lbl_Info);
			this.Controls.Add(this.But_OK);
			this.Controls.Add(this.But_Hilfe);
			this.Controls.Add(this.But_Schliessen);
			this.Name = "Form_Gruppierung";
			this.Text = "Fächer gruppieren";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
