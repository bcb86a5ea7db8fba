/*
 * Reuses an inherited dialog's two buttons and two labels to warn that teachers without
 * abbreviations get deleted on leaving.
 */
namespace NorviRio 
{
	public class Form_LehrerLeaveMag : LorreTia.DSDialogLeaveMsg  
	{
		private System.ComponentModel.Container components;
		public Form_LehrerLeaveMag() 
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates no controls; it moves, relabels and shows the inherited ones, then adds them to
		/// this form.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();

			But_OK.Location = new System.Drawing.Point(16,122);
			But_OK.Visible = true;

			But_Cancel.Location = new System.Drawing.Point(170,122);
			But_Cancel.Text = "Kürzel eintragen";
			But_Cancel.Visible  = true;

			LbL_Info_1.Size = new System.Drawing.Size(282,42);
			LbL_Info_1.Text = "Ihre Lehrerliste enthält eine Lehrkraft ohne Kürzel, aber "+
				"mit anderen Einträgen. Lehrkräfte ohne Kürzel werden beim "+
				"Verlassen des Dialogs gelöscht.";
			LbL_Info_1.Visible = true;

			Lbl_Info_2.Location = new System.Drawing.Point(16,66);
			Lbl_Info_2.Size = new System.Drawing.Size(282,48);
			Lbl_Info_2.Text = "Möchten Sie die Liste schließen und die betreffende Lehrkraft "+
				"löschen, oder im Dialog bleiben und das fehlende Kürzel "+
				"eintragen?";
			Lbl_Info_2.Visible = true;

			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(314, 159);

			Controls.AddRange(new System.Windows.Forms.Control[] 
			{ 
				But_Cancel,
				But_OK,
				Lbl_Info_2,
				LbL_Info_1,
			});
			Name = "Form_LehrerLeaveMag";
			ResumeLayout(false);
		}
	}
}
