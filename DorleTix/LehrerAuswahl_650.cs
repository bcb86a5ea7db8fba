using System.Windows.Forms;
using System.ComponentModel;

using SelneLin;


namespace DorleTix
{
	#region public class Control_LehrerAuswahl : DSListControl1
	public class Control_LehrerAuswahl : LorreTia.DSListControl1
	{
		#region private member
		private System.ComponentModel.IContainer components;
		private LehrerListe mItemListe = null;
		private LehrerListe mAuswahl = null;
		#endregion


		#region Konstruktoren und Methoden
		/// <summary>
		/// Konstruktor des Auswahl-Controls
		/// </summary>
		public Control_LehrerAuswahl() : base()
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
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Vom Komponentendesigner generierter Code
		/// <summary>
		/// Erforderliche Methode fuer die Designerunterstuetzung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geaendert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		#endregion


		#region Eigenschaften
		/// <summary>
		/// die Liste mit allen Lehrern
		/// </summary>
		public LehrerListe DXC_Lehrer
		{
			set
			{
				mItemListe = value;
				LstV_Liste.Items.Clear();
				foreach (Lehrer lehrer in mItemListe)
				{
					// The first column is left blank for the checkbox. The Kuerzel in SubItems[1]
					// is the key the selection getter and setter match on.
					ListViewItem item = new ListViewItem(" ");
					LstV_Liste.Items.Add(item);
					item.SubItems.Add(lehrer.Kuerzel);
					item.SubItems.Add(lehrer.Name);
				}
			}
		}


		/// <summary>
		/// die Liste mit den ausgewählten Lehrern
		/// </summary>
		public LehrerListe DXC_Auswahl
		{
			get
			{
				// The getter refills the list object given to the setter, so DXC_Auswahl must be
				// set before it is read. Abbreviations are matched case-insensitively.
				mAuswahl.Clear();
				foreach (ListViewItem	item in LstV_Liste.Items)
				{
					if (item.Checked)
					{
						mAuswahl.Add(mItemListe.GetLehrer(item.SubItems[1].Text, false));
					}
				}
				return mAuswahl;
			}

			set
			{
				mAuswahl = value;
				// The setter only checks items and never unchecks them, so DXC_Lehrer must be
				// assigned first, or nothing is found to check.
				foreach (Lehrer lehrer in mAuswahl)
				{
					foreach (ListViewItem item in LstV_Liste.Items)
					{
						if (lehrer.Kuerzel == item.SubItems[1].Text)
						{
							item.Checked = true;
						}
					}
				}
			}
		}
		#endregion
	}
	#endregion
}
