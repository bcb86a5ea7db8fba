/*
 * Dialog derived from DSDialogLeaveMsg that repositions, relabels and shows inherited buttons and
 * labels to warn that subjects lacking a short code are deleted on leaving, with Cancel relabelled
 * to stay and enter it.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LorreTia;

namespace NorviRio
{
	/// <summary>
	/// Summary description for Form_FaecherLeaveMsg.
	/// </summary>
	public class Form_FaecherLeaveMag : DSDialogLeaveMsg
	{
        private System.ComponentModel.Container components = null;

		public Form_FaecherLeaveMag()
		{
			// Base constructor runs first, so inherited controls exist here.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Always called so the base dialog releases its own resources.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// But_OK
			// 
			this.But_OK.Location = new System.Drawing.Point(16, 122);
			this.But_OK.Visible = true;
			// 
			// But_Cancel
			// 
			this.But_Cancel.Location = new System.Drawing.Point(170, 122);
			this.But_Cancel.Text = "Kürzel eintragen";
			this.But_Cancel.Visible = true;
			// 
			// LbL_Info_1
			// 
			this.LbL_Info_1.Size = new System.Drawing.Size(282, 42);
			this.LbL_Info_1.Text = "Ihre Fächerliste enthält ein Fach ohne Kürzel, aber mit einem Langnamen. Fächer ohne Kürzel werden beim Verlassen des Dialogs gelöscht.";
			this.LbL_Info_1.Visible = true;
			// 
			// Lbl_Info_2
			// 
			this.Lbl_Info_2.Location = new System.Drawing.Point(16, 66);
			this.Lbl_Info_2.Size = new System.Drawing.Size(282, 48);
			this.Lbl_Info_2.Text = "Möchten Sie die Liste schließen und das betreffende Fach löschen, oder im Dialog bleiben und das fehlende Kürzel eintragen?";
			this.Lbl_Info_2.Visible = true;
			// 
			// Form_FaecherLeaveMag
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(314, 159);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.But_Cancel,
																		  this.But_OK,
																		  this.Lbl_Info_2,
																		  this.LbL_Info_1});
			this.Name = "Form_FaecherLeaveMag";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
