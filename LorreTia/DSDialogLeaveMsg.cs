using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorreTia
{
	/// <summary>
	/// Rückfrage beim Schließen einer Liste mit unvollständigem Eintrag. Die abgeleiteten Dialoge
	/// setzen Lage und Texte der Schaltflächen und Beschriftungen und fügen sie ein.
	/// But_OK (DialogResult.OK) schließt die Liste und löscht den Eintrag, But_Cancel
	/// (DialogResult.Cancel) bleibt im Dialog.
	/// </summary>
	public class DSDialogLeaveMsg : Form
	{
		protected Button But_OK;
		protected Button But_Cancel;
		protected Label LbL_Info_1;
		protected Label Lbl_Info_2;

		public DSDialogLeaveMsg()
		{
			But_OK = new Button();
			But_OK.DialogResult = DialogResult.OK;
			But_OK.Size = new Size(128, 23);
			But_OK.Text = "Löschen und schließen";
			But_Cancel = new Button();
			But_Cancel.DialogResult = DialogResult.Cancel;
			But_Cancel.Size = new Size(128, 23);
			LbL_Info_1 = new Label();
			LbL_Info_1.Location = new Point(16, 16);
			Lbl_Info_2 = new Label();

			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Liste schließen";
		}
	}
}
