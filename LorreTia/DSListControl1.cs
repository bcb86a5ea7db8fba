using System;
using System.Windows.Forms;

namespace LorreTia
{
	/// <summary>
	/// Auswahlliste mit Kontrollkästchen. Die abgeleiteten Steuerelemente füllen LstV_Liste:
	/// Spalte 0 bleibt leer für das Kästchen, SubItems[1] trägt den Schlüssel, SubItems[2] den Text.
	/// </summary>
	public class DSListControl1 : UserControl
	{
		protected ListView LstV_Liste;

		public DSListControl1()
		{
			LstV_Liste = new ListView();
			LstV_Liste.CheckBoxes = true;
			LstV_Liste.Dock = DockStyle.Fill;
			LstV_Liste.FullRowSelect = true;
			LstV_Liste.HeaderStyle = ColumnHeaderStyle.None;
			LstV_Liste.View = View.Details;
			LstV_Liste.Columns.Add("", 24);
			LstV_Liste.Columns.Add("", 60);
			LstV_Liste.Columns.Add("", 120);
			this.Controls.Add(LstV_Liste);
		}
	}
}
