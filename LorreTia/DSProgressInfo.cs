using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorreTia
{
	/// <summary>
	/// Nicht modale Fortschrittsanzeige mit Titel, Hinweistext und Fortschrittsbalken.
	/// </summary>
	public class DSProgressInfo : Form
	{
		private Label Lbl_Info;
		private ProgressBar PrgB_Fortschritt;

		public DSProgressInfo()
		{
			Lbl_Info = new Label();
			Lbl_Info.Location = new Point(16, 16);
			Lbl_Info.Size = new Size(328, 40);
			PrgB_Fortschritt = new ProgressBar();
			PrgB_Fortschritt.Location = new Point(16, 64);
			PrgB_Fortschritt.Size = new Size(328, 20);

			this.ClientSize = new Size(360, 100);
			this.Controls.AddRange(new Control[] { Lbl_Info, PrgB_Fortschritt });
			this.ControlBox = false;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
		}

		#region Eigenschaften
		/// <summary>
		/// Titel des Fensters.
		/// </summary>
		public string DlgTitle
		{
			set { this.Text = value; }
		}

		/// <summary>
		/// Hinweistext über dem Balken.
		/// </summary>
		public string DlgInfo
		{
			set { Lbl_Info.Text = value; }
		}

		/// <summary>
		/// Wert des vollen Balkens.
		/// </summary>
		public int DlgMaximum
		{
			set { PrgB_Fortschritt.Maximum = value; }
		}

		/// <summary>
		/// Erreichter Fortschritt, zwischen 0 und DlgMaximum.
		/// </summary>
		public int DlgProgress
		{
			set { PrgB_Fortschritt.Value = value; }
		}
		#endregion
	}
}
