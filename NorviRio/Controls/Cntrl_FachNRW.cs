/*
 * Extends the standard subject editor with two code fields: an editable statistics code of at most
 * two characters and a read-only original code. UpdateInfo fills both from the selected subject,
 * or clears them when nothing is selected; leaving the editable box writes its trimmed text back
 * to that subject and raises the change notification.
 */
namespace NorviRio.Controls
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class Cntrl_FachNRW : Cntrl_FachStandard
	{
		#region Controls
		private System.Windows.Forms.TextBox Txt_KuerzelStat;
		private System.Windows.Forms.Label Lbl_KuerzelStat;
        private System.Windows.Forms.TextBox Txt_KuerzelOrig;
		private System.Windows.Forms.Label Lbl_KuerzelOrig;
		#endregion
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Constructor, Destructor and InitializeComponent()
		public Cntrl_FachNRW()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
            this.Txt_KuerzelStat = new System.Windows.Forms.TextBox();
            this.Lbl_KuerzelStat = new System.Windows.Forms.Label();
            this.Txt_KuerzelOrig = new System.Windows.Forms.TextBox();
            this.Lbl_KuerzelOrig = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Txt_KuerzelStat
            // 
            this.Txt_KuerzelStat.Location = new System.Drawing.Point(8, 128);
            this.Txt_KuerzelStat.MaxLength = 2;
            this.Txt_KuerzelStat.Name = "Txt_KuerzelStat";
            this.Txt_KuerzelStat.Size = new System.Drawing.Size(72, 20);
            this.Txt_KuerzelStat.TabIndex = 2;
            this.Txt_KuerzelStat.Text = "";
            this.Txt_KuerzelStat.Validated += new System.EventHandler(this.Txt_KuerzelStat_Validated);
            // 
            // Lbl_KuerzelStat
            // 
            this.Lbl_KuerzelStat.Location = new System.Drawing.Point(8, 96);
            this.Lbl_KuerzelStat.Name = "Lbl_KuerzelStat";
            this.Lbl_KuerzelStat.Size = new System.Drawing.Size(144, 26);
            this.Lbl_KuerzelStat.TabIndex = 47;
            this.Lbl_KuerzelStat.Text = "Statistik-Kürzel laut SchiLD (max. 2 Zeichen):";
            // 
            // Txt_KuerzelOrig
            // 
            this.Txt_KuerzelOrig.Location = new System.Drawing.Point(8, 168);
            this.Txt_KuerzelOrig.Name = "Txt_KuerzelOrig";
            this.Txt_KuerzelOrig.ReadOnly = true;
            this.Txt_KuerzelOrig.Size = new System.Drawing.Size(152, 20);
            this.Txt_KuerzelOrig.TabIndex = 3;
            this.Txt_KuerzelOrig.Text = "";
            // 
            // Lbl_KuerzelOrig
            // 
            this.Lbl_KuerzelOrig.Location = new System.Drawing.Point(8, 152);
            this.Lbl_KuerzelOrig.Name = "Lbl_KuerzelOrig";
            this.Lbl_KuerzelOrig.Size = new System.Drawing.Size(152, 16);
            this.Lbl_KuerzelOrig.TabIndex = 49;
            this.Lbl_KuerzelOrig.Text = "Original-Kürzel aus SchiLD:";
            // 
            // Cntrl_FachNRW
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.Txt_KuerzelOrig,
                                                                          this.Lbl_KuerzelOrig,
                                                                          this.Txt_KuerzelStat,
                                                                          this.Lbl_KuerzelStat});
            this.Name = "Cntrl_FachNRW";
            this.Size = new System.Drawing.Size(200, 200);
            this.ResumeLayout(false);

		}
		#endregion
	
		/// <summary>
		/// Fires after the box loses focus and passes validation; the trimmed text is stored on the
		/// current subject before OnItemChanged is raised.
		/// </summary>
		private void Txt_KuerzelStat_Validated(object sender, System.EventArgs e)
		{
			mSelItem.StatistikKuerzel = Txt_KuerzelStat.Text.Trim();
			OnItemChanged( sender, e );
		}

		public override void UpdateInfo( DorleTix.Fach selitem  )
		{
			// Assigned first, so the null check below and later Validated handling see the new
			// selection.
			mSelItem = selitem;       // Merker ob Eintrag oder nicht
			base.UpdateInfo( selitem );
			// With no selection both fields are emptied and the editable box is disabled, so the
			// user cannot type a code.
			if ( mSelItem == null )
			{
				Txt_KuerzelStat.Text = "";
				Txt_KuerzelOrig.Text = "";
				Txt_KuerzelStat.Enabled = false;
				return;
			}
			Txt_KuerzelStat.Text = mSelItem.StatistikKuerzel;
			Txt_KuerzelOrig.Text = mSelItem.KuerzelOriginal;
			Txt_KuerzelStat.Enabled = true;
		}
	}
}
