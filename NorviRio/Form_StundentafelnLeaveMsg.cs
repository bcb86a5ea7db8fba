/*
 * Warns before a timetable list holding an unnamed timetable with other entries is left, offering
 * to close (OK) or stay and enter the name (relabelled Cancel).
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LorreTia;


namespace NorviRio
	{
	/// <summary>
	/// Reuses the base leave dialog's buttons and labels; only repositions and retexts them, so
	/// those controls must already exist when InitializeComponent runs.
	/// </summary>
	public class Form_StundentafelnLeaveMsg : LorreTia.DSDialogLeaveMsg
		{

		#region  Vom Windows-Formular-Designer generierter Code 

		/// <summary>
		/// Nothing assigns this, so Dispose only reaches the base disposal.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form_StundentafelnLeaveMsg()
			: base()
			{
			InitializeComponent();
			}

		//Die Form behandelt ihre Ressourcen-Bereinigung im Dispose-Überschreibungen
		protected override void Dispose(bool disposing)
			{
			if (disposing && components != null)
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		/// <summary>
		/// Stacks both info labels above a shared button row at y 128.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()] private void InitializeComponent()
			{
			this.SuspendLayout();
			this.But_OK.Location = new System.Drawing.Point(16, 128);
			this.But_OK.Visible = true;
			this.But_Cancel.Location = new System.Drawing.Point(148, 128);
			this.But_Cancel.Text =  "Name eintragen";
			this.But_Cancel.Visible = true;
			this.LbL_Info_1.Size = new System.Drawing.Size(260, 56);
			this.LbL_Info_1.Text = "Ihre Stundentafelliste enthält eine Tafel ohne Namen, aber mit anderen Einträgen. Stundentafeln ohne Namen werden beim Verlassen des Dialogs gelöscht.";
			this.LbL_Info_1.Visible = true;
			this.Lbl_Info_2.Location = new System.Drawing.Point(16, 72);
			this.Lbl_Info_2.Size = new System.Drawing.Size(260, 40);
			this.Lbl_Info_2.Text = "Möchten Sie die Liste schließen und die betreffende Stundentafel löschen, oder im Dialog bleiben und den fehlenden Namen eintragen?";
			this.Lbl_Info_2.Visible = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(294, 167);
			this.Controls.AddRange(new Control[]{this.Lbl_Info_2, this.LbL_Info_1, this.But_Cancel, this.But_OK});
			this.Name = "Form_StundentafelnLeaveMsg";
			this.ResumeLayout(false);

			}
		#endregion
		}
	}
