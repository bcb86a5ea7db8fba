using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorreTia
{
	/// <summary>
	/// Weißer Dialog fester Größe; merkt sich, ob der Benutzer etwas geändert hat.
	/// </summary>
	public class FormWhiteFixed : Form
	{
		protected bool bChanged;

		public FormWhiteFixed()
		{
			bChanged = false;
			this.BackColor = Color.White;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}

		/// <summary>
		/// Gibt an, ob im Dialog etwas geändert wurde.
		/// </summary>
		public bool ValueChanged
		{
			get { return bChanged; }
		}
	}
}
