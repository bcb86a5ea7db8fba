/*
 * Shows classes as checkable rows of a list view and reads back which rows are ticked. DXC_Klassen
 * fills the rows from a class list and keeps that list. DXC_Auswahl then ticks the rows whose name
 * matches a class in the given selection, so the class list has to be set first or nothing gets
 * ticked. Reading DXC_Auswahl rebuilds the selection from the ticked rows and looks up each name
 * in the stored class list.
 */
using System.Windows.Forms;
using System.ComponentModel;
using DorleTix;
using LorreTia;

namespace DorleTix
{
	/// <summary>
	/// Beschreibung für Control_KlassenAuswahl.
	/// </summary>
	public class Control_KlassenAuswahl : LorreTia.DSListControl1
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Class list behind the rows; the DXC_Auswahl getter resolves ticked names against it.
		/// </summary>
		private KlassenListe pItemListe;
		/// <summary>
		/// The DXC_Auswahl getter clears and refills this same instance, so a list passed to the
		/// setter is changed by later reads.
		/// </summary>
		private KlassenListe pAuswahl;

		#region Construktor / Dispose etc.
		///-------------------------------------------------------------
		/// Construktor ()
		///-------------------------------------------------------------
		public Control_KlassenAuswahl()
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
		}

		///-------------------------------------------------------------
		/// Dispose
		///-------------------------------------------------------------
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
		#endregion

		#region Code, der vom Komponenten-Designer generiert wird
		///-------------------------------------------------------------
		/// InitializeComponent
		///-------------------------------------------------------------
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// Control_KlassenAuswahl
			//

			this.Controls.AddRange(new System.Windows.Forms.Control[] 
									   {this.LstV_Liste});
			this.Name = "Control_KlassenAuswahl";
			this.ResumeLayout(false);
		}
		#endregion

		#region Grunddaten
		///-------------------------------------------------------------
		/// DXC_Klassen (Klassenliste setzen)
		///-------------------------------------------------------------
		public DorleTix.KlassenListe DXC_Klassen
		{
			set 
			{
				this.pItemListe = value;
				// Setting a new class list replaces all rows, which also drops any ticks.
				this.LstV_Liste.Items.Clear();
				foreach (Klasse klasse in this.pItemListe)
				{
					// The first column holds only a blank text, so the name lands in SubItems[1]
					// and the description in SubItems[2]; the name index is the one used for
					// matching below.
					System.Windows.Forms.ListViewItem li = new System.Windows.Forms.ListViewItem(" ");
					this.LstV_Liste.Items.Add(li);
					li.SubItems.Add(klasse.Name);
					li.SubItems.Add(klasse.Beschreibung);
				}
			}
		}

		///-------------------------------------------------------------
		/// DXC_Auswahl (Ausgewählte Klassen)
		///-------------------------------------------------------------
		public DorleTix.KlassenListe DXC_Auswahl
		{
			set 
			{
				// Rows not named in the selection keep their current tick. Names are compared
				// case-sensitively, and the first match ends the inner search.
				this.pAuswahl = value;
				// Übergebene Felder wählen
				foreach (Klasse klasse in this.pAuswahl)
				{
					foreach (System.Windows.Forms.ListViewItem item in this.LstV_Liste.Items)
					{
						if (klasse.Name == item.SubItems[1].Text)
						{
							item.Checked = true;
							break;
						}
					}
				}
			}
			get
			{
				// Ausgewählte Items prüfen
				if (this.pAuswahl == null)
					this.pAuswahl = new KlassenListe();
				this.pAuswahl.Clear();
				foreach (System.Windows.Forms.ListViewItem item in this.LstV_Liste.Items)
				{
					if (item.Checked == true)
					{
						this.pAuswahl.Add((SelneLin.RefObject)this.pItemListe.GetKlasse(item.SubItems[1].Text, false));
					}
				}
				return this.pAuswahl;
			}
		}
		#endregion
	}
}
