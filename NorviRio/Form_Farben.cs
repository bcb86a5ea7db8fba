/*
 * Shows a list of color types and, for the selected one, its standard and user color in two
 * panels. "Ändern..." opens the color picker on the current user color and stores what is picked,
 * and "Standard" copies the standard color into the user colors. Set DXC_ColorsStd before the list
 * can be selected, and set DXC_ColorsUsr to fill the list from a copy of the caller's dictionary.
 * After OK, the caller reads DXC_ColorsUsr and DXC_TeacherColumnsWidth back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using FennoTec;


namespace NorviRio
{
	/// <summary>
	/// Dialog Extras > Farben: zeigt Standard- und Benutzerfarben der Programmoberfläche, lässt
	/// die Benutzerfarben ändern oder auf den Standard zurücksetzen und die Breite der
	/// Lehrerspalten einstellen.
	/// </summary>
	public class Form_Farben : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox       LstBox_Farben;
		private System.Windows.Forms.Label         Lbl_Standard;
		private System.Windows.Forms.Panel         Panel_Standard;
		private System.Windows.Forms.Label         Lbl_Benutzer;
		private System.Windows.Forms.Panel         Panel_Benutzer;
		private System.Windows.Forms.Button        But_Aendern;
		private System.Windows.Forms.Button        But_Standard;
		private System.Windows.Forms.Label         Lbl_Spaltenbreite;
		private System.Windows.Forms.NumericUpDown Num_Spaltenbreite;
		private System.Windows.Forms.Button        But_OK;
		private System.Windows.Forms.Button        But_Abbrechen;
		private System.Windows.Forms.ColorDialog   colorDialog1;

		/// <summary>
		/// Standard colors by type; they are only read, to fill Panel_Standard and as the value the
		/// Standard button copies.
		/// </summary>
		private Dictionary<UZV_Environment.ProgColorTypes, Color> mColorsStd;
		/// <summary>
		/// Working copy of the user colors; the list box holds exactly its keys, and SetzeFarbe
		/// writes into it.
		/// </summary>
		private Dictionary<UZV_Environment.ProgColorTypes, Color> mColorsUsr;

		public Form_Farben()
		{
			InitializeComponent();
		}

		#region Vom Windows Form-Designer generierter Code
		private void InitializeComponent()
		{
			this.LstBox_Farben     = new System.Windows.Forms.ListBox();
			this.Lbl_Standard      = new System.Windows.Forms.Label();
			this.Panel_Standard    = new System.Windows.Forms.Panel();
			this.Lbl_Benutzer      = new System.Windows.Forms.Label();
			this.Panel_Benutzer    = new System.Windows.Forms.Panel();
			this.But_Aendern       = new System.Windows.Forms.Button();
			this.But_Standard      = new System.Windows.Forms.Button();
			this.Lbl_Spaltenbreite = new System.Windows.Forms.Label();
			this.Num_Spaltenbreite = new System.Windows.Forms.NumericUpDown();
			this.But_OK            = new System.Windows.Forms.Button();
			this.But_Abbrechen     = new System.Windows.Forms.Button();
			this.colorDialog1      = new System.Windows.Forms.ColorDialog();
			((System.ComponentModel.ISupportInitialize)(this.Num_Spaltenbreite)).BeginInit();
			this.SuspendLayout();
			// 
			// LstBox_Farben
			// 
			this.LstBox_Farben.Location = new System.Drawing.Point(16, 16);
			this.LstBox_Farben.Name = "LstBox_Farben";
			this.LstBox_Farben.Size = new System.Drawing.Size(232, 238);
			this.LstBox_Farben.TabIndex = 0;
			this.LstBox_Farben.SelectedIndexChanged += new System.EventHandler(this.LstBox_Farben_SelectedIndexChanged);
			// 
			// Lbl_Standard
			// 
			this.Lbl_Standard.Location = new System.Drawing.Point(264, 16);
			this.Lbl_Standard.Name = "Lbl_Standard";
			this.Lbl_Standard.Size = new System.Drawing.Size(120, 16);
			this.Lbl_Standard.Text = "Standardfarbe:";
			// 
			// Panel_Standard
			// 
			this.Panel_Standard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Panel_Standard.Location = new System.Drawing.Point(264, 36);
			this.Panel_Standard.Name = "Panel_Standard";
			this.Panel_Standard.Size = new System.Drawing.Size(120, 24);
			// 
			// Lbl_Benutzer
			// 
			this.Lbl_Benutzer.Location = new System.Drawing.Point(264, 72);
			this.Lbl_Benutzer.Name = "Lbl_Benutzer";
			this.Lbl_Benutzer.Size = new System.Drawing.Size(120, 16);
			this.Lbl_Benutzer.Text = "Eigene Farbe:";
			// 
			// Panel_Benutzer
			// 
			this.Panel_Benutzer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Panel_Benutzer.Location = new System.Drawing.Point(264, 92);
			this.Panel_Benutzer.Name = "Panel_Benutzer";
			this.Panel_Benutzer.Size = new System.Drawing.Size(120, 24);
			// 
			// But_Aendern
			// 
			this.But_Aendern.Location = new System.Drawing.Point(264, 128);
			this.But_Aendern.Name = "But_Aendern";
			this.But_Aendern.Size = new System.Drawing.Size(120, 23);
			this.But_Aendern.TabIndex = 1;
			this.But_Aendern.Text = "Ändern...";
			this.But_Aendern.Click += new System.EventHandler(this.But_Aendern_Click);
			// 
			// But_Standard
			// 
			this.But_Standard.Location = new System.Drawing.Point(264, 160);
			this.But_Standard.Name = "But_Standard";
			this.But_Standard.Size = new System.Drawing.Size(120, 23);
			this.But_Standard.TabIndex = 2;
			this.But_Standard.Text = "Standard";
			this.But_Standard.Click += new System.EventHandler(this.But_Standard_Click);
			// 
			// Lbl_Spaltenbreite
			// 
			this.Lbl_Spaltenbreite.Location = new System.Drawing.Point(16, 268);
			this.Lbl_Spaltenbreite.Name = "Lbl_Spaltenbreite";
			this.Lbl_Spaltenbreite.Size = new System.Drawing.Size(232, 20);
			this.Lbl_Spaltenbreite.Text = "Breite der Lehrerspalten (Pixel):";
			// 
			// Num_Spaltenbreite
			// 
			this.Num_Spaltenbreite.Increment = 5;
			this.Num_Spaltenbreite.Location = new System.Drawing.Point(264, 266);
			this.Num_Spaltenbreite.Maximum = 300;
			this.Num_Spaltenbreite.Minimum = 40;
			this.Num_Spaltenbreite.Name = "Num_Spaltenbreite";
			this.Num_Spaltenbreite.Size = new System.Drawing.Size(120, 20);
			this.Num_Spaltenbreite.TabIndex = 3;
			this.Num_Spaltenbreite.Value = 80;
			// 
			// But_OK
			// 
			this.But_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_OK.Location = new System.Drawing.Point(16, 304);
			this.But_OK.Name = "But_OK";
			this.But_OK.TabIndex = 4;
			this.But_OK.Text = "OK";
			// 
			// But_Abbrechen
			// 
			this.But_Abbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.But_Abbrechen.Location = new System.Drawing.Point(104, 304);
			this.But_Abbrechen.Name = "But_Abbrechen";
			this.But_Abbrechen.TabIndex = 5;
			this.But_Abbrechen.Text = "Abbrechen";
			// 
			// Form_Farben
			// 
			this.AcceptButton = this.But_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.But_Abbrechen;
			this.ClientSize = new System.Drawing.Size(400, 340);
			this.ControlBox = false;
			this.Controls.Add(this.LstBox_Farben);
			this.Controls.Add(this.Lbl_Standard);
			this.Controls.Add(this.Panel_Standard);
			this.Controls.Add(this.Lbl_Benutzer);
			this.Controls.Add(this.Panel_Benutzer);
			this.Controls.Add(this.But_Aendern);
			this.Controls.Add(this.But_Standard);
			this.Controls.Add(this.Lbl_Spaltenbreite);
			this.Controls.Add(this.Num_Spaltenbreite);
			this.Controls.Add(this.But_OK);
			this.Controls.Add(this.But_Abbrechen);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Form_Farben";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Farben";
			((System.ComponentModel.ISupportInitialize)(this.Num_Spaltenbreite)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region Event-Handling

		private void LstBox_Farben_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, for example right after Items.Clear in
			// the DXC_ColorsUsr setter.
			if (LstBox_Farben.SelectedIndex < 0)
				return;
			UZV_Environment.ProgColorTypes key = (UZV_Environment.ProgColorTypes)LstBox_Farben.SelectedItem;
			// Every listed key must also be in mColorsStd, otherwise the dictionary indexer
			// throws.
			Panel_Standard.BackColor = mColorsStd[key];
			Panel_Benutzer.BackColor = mColorsUsr[key];
		}

		private void But_Aendern_Click(object sender, EventArgs e)
		{
			if (LstBox_Farben.SelectedIndex < 0)
				return;
			// Opening the picker on the current user color means its OK without changes keeps that
			// color.
			colorDialog1.Color = Panel_Benutzer.BackColor;
			if (colorDialog1.ShowDialog() == DialogResult.OK)
				SetzeFarbe(colorDialog1.Color);
		}

		private void But_Standard_Click(object sender, EventArgs e)
		{
			// Takes the standard color from the panel, which the selection handler set for this
			// same entry.
			if (LstBox_Farben.SelectedIndex >= 0)
				SetzeFarbe(Panel_Standard.BackColor);
		}

		private void SetzeFarbe(Color farbe)
		{
			// Callers check SelectedIndex first, because casting a null SelectedItem to the enum
			// would throw.
			mColorsUsr[(UZV_Environment.ProgColorTypes)LstBox_Farben.SelectedItem] = farbe;
			Panel_Benutzer.BackColor = farbe;
		}
		#endregion

		#region PublicProperties

		/// <summary>
		/// Standardfarben; werden nur angezeigt.
		/// </summary>
		public Dictionary<UZV_Environment.ProgColorTypes, Color> DXC_ColorsStd
		{
			get { return mColorsStd; }
			set { mColorsStd = value; }
		}

		/// <summary>
		/// Benutzerfarben. Der Dialog arbeitet auf einer Kopie, so dass Abbrechen nichts ändert.
		/// Die Liste zeigt alle Farben, für die es eine Benutzerfarbe gibt.
		/// </summary>
		public Dictionary<UZV_Environment.ProgColorTypes, Color> DXC_ColorsUsr
		{
			get { return mColorsUsr; }
			set
			{
				// Because this is a copy, edits stay inside the dialog until the caller reads the
				// property back. The list order follows the dictionary's key order.
				mColorsUsr = new Dictionary<UZV_Environment.ProgColorTypes, Color>(value);
				LstBox_Farben.Items.Clear();
				foreach (UZV_Environment.ProgColorTypes key in mColorsUsr.Keys)
					LstBox_Farben.Items.Add(key);
			}
		}

		/// <summary>
		/// Breite der Lehrerspalten in Pixeln.
		/// </summary>
		public int DXC_TeacherColumnsWidth
		{
			get { return (int)Num_Spaltenbreite.Value; }
			// Clamps into 40..300, so 20 becomes 40 and 500 becomes 300, because NumericUpDown
			// throws on an out-of-range Value.
			set { Num_Spaltenbreite.Value = Math.Max(Num_Spaltenbreite.Minimum, Math.Min(Num_Spaltenbreite.Maximum, value)); }
		}
		#endregion
	}
}
