/*
 * A dialog that shows a list of school-type items by name in a one-column grid and lets the user
 * move entries up or down or delete them. The caller assigns the list through DXC_Schultypliste,
 * which fills the grid and selects row 0 when the list is not empty. Each button handler changes
 * pItemListe, rebuilds the grid with aktualisiereTabelle and then calls UpdateContols, so row i of
 * the grid always shows list index i. Any edit sets bChanged, which the caller can read through
 * ValueChanged after the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DorleTix;
using LorreTia;
using SelneLin;

namespace NorviRio
{
	public class Form_Schultypen : System.Windows.Forms.Form
	{
		private LorreTia.DSGridView1 GridV1;
		private System.Windows.Forms.Label Lbl_Titel;
		private System.Windows.Forms.Button But_Schliessen;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		
		private System.ComponentModel.IContainer components;
		///** Die Liste mit den Schultyp-Objekten, die an/von dieses(r) Dialogs weitergegegeben wird. */
		private SchuljahrListe pItemListe;
		///** Für den internen Gebrauch der anzuzeigende <tt>Schuljahr</tt>. */
		private Schuljahr pSelItem;
		/// <summary>
		/// Set to true by any move or delete and never reset to false, so ValueChanged stays true
		/// once an edit has happened in this dialog instance.
		/// </summary>
		private bool bChanged;
		private System.Windows.Forms.Button But_Loeschen;
		private System.Windows.Forms.Button But_Runter;
		private System.Windows.Forms.Button But_Hoch;

		public Form_Schultypen()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			// One column and no rows until a list is set.
			GridV1.GridSize = new Size(1,0);
			GridV1.setColumnWidth(0,300);
			GridV1.setHeader(0,"Schultyp");
			bChanged = false;
		}
		/**
		 * Setzt die darzustellende Schultypen-Liste.
		 */
		public SchuljahrListe DXC_Schultypliste
		{
			get
			{
				return pItemListe;
			}
			set
			{
				pItemListe = value;
				// With an empty list, the selection stays at -1.
				if(pItemListe.Count != 0)
				{
					aktualisiereTabelle();
					GridV1.SelectedRow = 0;
					GridV1.SelectedColumn = 0;
				}
				// This runs for empty lists too, so an empty list leaves all three edit buttons
				// disabled.
				UpdateContols();
			}
		}
		/** Prüft, ob sich die Liste geändert hat.
		 *
		 * @return true wenn sich <tt>DXC_Schultypliste</tt> ge&auml;ndert hat */
		public bool ValueChanged
		{
			get
			{
				return bChanged;
			}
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form_Schultypen));
			this.Lbl_Titel = new System.Windows.Forms.Label();
			this.GridV1 = new LorreTia.DSGridView1();
			this.But_Schliessen = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.But_Loeschen = new System.Windows.Forms.Button();
			this.But_Runter = new System.Windows.Forms.Button();
			this.But_Hoch = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// Lbl_Titel
			// 
			this.Lbl_Titel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Titel.Location = new System.Drawing.Point(8, 8);
			this.Lbl_Titel.Name = "Lbl_Titel";
			this.Lbl_Titel.Size = new System.Drawing.Size(100, 16);
			this.Lbl_Titel.TabIndex = 0;
			this.Lbl_Titel.Text = "Schultypenliste";
			// 
			// GridV1
			// 
			this.GridV1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.GridV1.BackColor = System.Drawing.SystemColors.Window;
			this.GridV1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.GridV1.FrontCols = 0;
			this.GridV1.FronterBGColor = System.Drawing.SystemColors.Control;
			this.GridV1.FronterLineColor = System.Drawing.SystemColors.Window;
			this.GridV1.FronterTextColor = System.Drawing.SystemColors.ControlText;
			this.GridV1.GridSize = new System.Drawing.Size(0, 0);
			this.GridV1.HeaderBGColor = System.Drawing.SystemColors.Control;
			this.GridV1.HeaderRows = 1;
			this.GridV1.HeaderTextColor = System.Drawing.SystemColors.ControlText;
			this.GridV1.IsEdited = false;
			this.GridV1.Location = new System.Drawing.Point(8, 32);
			this.GridV1.Name = "GridV1";
			this.GridV1.ResizeColumns = false;
			this.GridV1.RowHeight = 18;
			this.GridV1.ScrollbarH = false;
			this.GridV1.ScrollbarV = true;
			this.GridV1.SelectedColumn = -1;
			this.GridV1.SelectedRow = -1;
			this.GridV1.SelectedRowColor = System.Drawing.SystemColors.Highlight;
			this.GridV1.SelectedRowTextColor = System.Drawing.Color.White;
			this.GridV1.SelectionMode = LorreTia.SelectionModeType.ROWS_AND_COLUMNS;
			this.GridV1.SelectRowEnabled = true;
			this.GridV1.Size = new System.Drawing.Size(176, 372);
			this.GridV1.TabIndex = 0;
			this.GridV1.TextColor1 = System.Drawing.SystemColors.WindowText;
			this.GridV1.TextColor2 = System.Drawing.Color.Red;
			this.GridV1.TextColor3 = System.Drawing.Color.Green;
			this.toolTip1.SetToolTip(this.GridV1, "Die Liste der vorhandenen Fächer");
			this.GridV1.SelectedRowChanged += new System.EventHandler(this.GridV1_SelectedRowChanged);
			// 
			// But_Schliessen
			// 
			this.But_Schliessen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Schliessen.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_Schliessen.Location = new System.Drawing.Point(208, 376);
			this.But_Schliessen.Name = "But_Schliessen";
			this.But_Schliessen.Size = new System.Drawing.Size(152, 23);
			this.But_Schliessen.TabIndex = 7;
			this.But_Schliessen.Text = "Liste schließen"; 
			this.toolTip1.SetToolTip(this.But_Schliessen, "Schließt das Fenster");
			// 
			// But_Loeschen
			// 
			this.But_Loeschen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Loeschen.Image = ((System.Drawing.Image)(resources.GetObject("But_Loeschen.Image")));
			this.But_Loeschen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.But_Loeschen.Location = new System.Drawing.Point(208, 312);
			this.But_Loeschen.Name = "But_Loeschen";
			this.But_Loeschen.Size = new System.Drawing.Size(152, 23);
			this.But_Loeschen.TabIndex = 6;
			this.But_Loeschen.Text = "Löschen";
			this.toolTip1.SetToolTip(this.But_Loeschen, "Löscht das markierte Fach");
			this.But_Loeschen.Click += new System.EventHandler(this.But_Loeschen_Click);
			// 
			// But_Runter
			// 
			this.But_Runter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Runter.Image = ((System.Drawing.Image)(resources.GetObject("But_Runter.Image")));
			this.But_Runter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.But_Runter.Location = new System.Drawing.Point(208, 280);
			this.But_Runter.Name = "But_Runter";
			this.But_Runter.Size = new System.Drawing.Size(152, 23);
			this.But_Runter.TabIndex = 5;
			this.But_Runter.Text = "Nach unten verschieben";
			this.But_Runter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip1.SetToolTip(this.But_Runter, "Verschiebt das markierte Fach nach unten");
			this.But_Runter.Click += new System.EventHandler(this.But_Runter_Click);
			// 
			// But_Hoch
			// 
			this.But_Hoch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Hoch.Image = ((System.Drawing.Image)(resources.GetObject("But_Hoch.Image")));
			this.But_Hoch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.But_Hoch.Location = new System.Drawing.Point(208, 248);
			this.But_Hoch.Name = "But_Hoch";
			this.But_Hoch.Size = new System.Drawing.Size(152, 23);
			this.But_Hoch.TabIndex = 4;
			this.But_Hoch.Text = "Nach oben verschieben";
			this.But_Hoch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip1.SetToolTip(this.But_Hoch, "Verschiebt das markierte Fach nach oben");
			this.But_Hoch.Click += new System.EventHandler(this.But_Hoch_Click);
			// 
			// Form_Schultypen
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.But_Schliessen;
			this.ClientSize = new System.Drawing.Size(376, 413);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.But_Loeschen,
																		  this.But_Runter,
																		  this.But_Hoch,
																		  this.But_Schliessen,
																		  this.GridV1,
																		  this.Lbl_Titel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_Schultypen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Fächerliste bearbeiten";
			this.ResumeLayout(false);

		}
		#endregion

		/** Die Callback-Routine, die aufgerufen wird, wenn der Benutzer die Zeile in der
		 *  Tabelle wechselt. */
		private void GridV1_SelectedRowChanged(object sender, EventArgs e)
		{
			int row = GridV1.SelectedRow;
			// Button states depend only on the selected row, so every row change refreshes them.
			UpdateContols();
		}
		
		/// <summary>
		/// Moves the selected item by aenderung positions (-1 is up, +1 is down) in the list and
		/// the grid, and keeps it selected at its new place.
		/// </summary>
		private void bewegeItem(int aenderung)
		{
			int sr = GridV1.SelectedRow;
			int neuePosition = sr + aenderung;
			// The grid height equals the list count after each rebuild, so this keeps the target
			// inside the list; a zero step returns on the next check.
			if(neuePosition < 0 || neuePosition >= GridV1.GridSize.Height)
				return;
			if(sr == neuePosition)
				return;
			Schuljahr termin = pItemListe.GetSchuljahr(sr);
			// Removing before inserting is right for both directions: with A,B,C, moving B down
			// removes index 1 and inserts at 2, giving A,C,B.
			pItemListe.RemoveAt(sr);
			pItemListe.Insert(neuePosition,termin);
			bChanged = true;
			// The grid is rebuilt before selecting, so the new row exists.
			aktualisiereTabelle();
			GridV1.SelectedRow = neuePosition;
			GridV1.Refresh();
		}
		/// <summary>
		/// Sets the grid to one column and as many rows as the list has items, then writes each
		/// item's Name in list order. Other code relies on this height equalling the list count.
		/// </summary>
		private void aktualisiereTabelle()
		{
			int i;
			int anzItems = pItemListe.Count;
			GridV1.GridSize = new Size(1,anzItems);
			for (i = 0;i<anzItems;i++)
			{
				Schuljahr item = pItemListe.GetSchuljahr(i);
				GridV1.setValue(0,i,item.Name);
			}
		}

		private void But_Hoch_Click(object sender, System.EventArgs e)
		{
			bewegeItem(-1);
			// The selected row has changed, so the arrows are checked again; for example, moving
			// row 1 up to row 0 disables Hoch.
			UpdateContols();
		}

		private void But_Runter_Click(object sender, System.EventArgs e)
		{
			bewegeItem(1);
			UpdateContols();
		}

		private void But_Loeschen_Click(object sender, System.EventArgs e)
		{
			// This expects a selected row, which holds because Löschen is enabled only when one
			// exists.
			pItemListe.RemoveAt(GridV1.SelectedRow);
			bChanged = true;
			// The grid still has the old height here, because it is rebuilt only below.
			int selRow = GridV1.SelectedRow;
			// The row above the deleted one becomes selected; for example, deleting row 2 of 4
			// selects row 1.
			selRow -= 1;
			// If the first row was deleted, row 0 is selected as long as another row remains.
			// Deleting the only row leaves -1, which disables all buttons.
			if(selRow == -1)
			{
				if(GridV1.GridSize.Height -1 > 0)
				{
					selRow = 0;
				}
			}
			GridV1.SelectedRow = selRow;
			aktualisiereTabelle();
			GridV1.Refresh();
			UpdateContols();
		}

		/// <summary>
		/// Sets the buttons from the selection: with no selection (-1) all are disabled, and
		/// otherwise Löschen is enabled. It must run after aktualisiereTabelle, so that the grid
		/// height matches the list.
		/// </summary>
		private void UpdateContols()
		{
			if(GridV1.SelectedRow == -1)
			{
				But_Loeschen.Enabled = false;
				But_Hoch.Enabled = false;
				But_Runter.Enabled = false;
				return;
			}
			But_Loeschen.Enabled = true;
			if(GridV1.SelectedRow == 0)
				But_Hoch.Enabled = false;
			else
				But_Hoch.Enabled = true;
			// Down is disabled on the last row, and up on the first.
			if(GridV1.SelectedRow == GridV1.GridSize.Height -1)
				But_Runter.Enabled = false;
			else
				But_Runter.Enabled = true;
	}
}
}
