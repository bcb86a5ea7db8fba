using System;
using System.Windows.Forms;

namespace LorreTia
{
	/// <summary>
	/// Auswahlmodus der DSGridView: ganze Zeile oder einzelne Zelle.
	/// Die übrigen Namen sind die Schreibweisen der Aufrufer für dieselben zwei Modi.
	/// </summary>
	public enum SelectionModeType
	{
		RowSelect = 1,
		CellSelect = 2,
		FullRowSelect = RowSelect,
		Row = RowSelect,
		SingleRow = RowSelect,
		ROWS_AND_COLUMNS = CellSelect
	}

	/// <summary>
	/// Zusätzliches Zeichnen nach dem Zeichnen der DSGridView (Ereignis AddPaint).
	/// </summary>
	public delegate void DSPaintEventHandler(object sender, PaintEventArgs e);
}
