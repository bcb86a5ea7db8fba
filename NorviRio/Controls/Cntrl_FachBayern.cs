/*
 * Adds a text box to the standard subject editor for the StatistikKuerzel of the selected Fach.
 * UpdateInfo loads that item into the box, and leaving the box writes the edited text back to the
 * same item.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Media;

using DorleTix;



namespace NorviRio.Controls
{
	public class Cntrl_FachBayern : NorviRio.Controls.Cntrl_FachStandard
	{
		private System.Windows.Forms.TextBox Txt_KuerzelStat;
		private System.Windows.Forms.Label Lbl_KuerzelStat;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public Cntrl_FachBayern()
		{
			// This call is required by the Windows.Forms Designer.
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
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Txt_KuerzelStat = new System.Windows.Forms.TextBox();
			this.Lbl_KuerzelStat = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Txt_KuerzelStat
			// 
			this.Txt_KuerzelStat.Location = new System.Drawing.Point(8, 104);
			this.Txt_KuerzelStat.MaxLength = 128;
			this.Txt_KuerzelStat.Name = "Txt_KuerzelStat";
			this.Txt_KuerzelStat.Size = new System.Drawing.Size(152, 20);
			this.Txt_KuerzelStat.TabIndex = 2;
			this.Txt_KuerzelStat.Text = "";
			this.Txt_KuerzelStat.Validated += new System.EventHandler(this.Txt_KuerzelStat_Validated);
			// 
			// Lbl_KuerzelStat
			// 
			this.Lbl_KuerzelStat.Location = new System.Drawing.Point(8, 88);
			this.Lbl_KuerzelStat.Name = "Lbl_KuerzelStat";
			this.Lbl_KuerzelStat.Size = new System.Drawing.Size(184, 16);
			this.Lbl_KuerzelStat.TabIndex = 47;
			this.Lbl_KuerzelStat.Text = "Fachname des Kultusministeriums:";
			// 
			// Cntrl_FachBayern
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.Txt_KuerzelStat,
																		  this.Lbl_KuerzelStat});
			this.Name = "Cntrl_FachBayern";
			this.Size = new System.Drawing.Size(200, 136);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs only after focus leaves the box, so edits reach mSelItem one field at a time,
		/// trimmed. For example, " Bio " is stored as "Bio", and OnItemChanged then reports the
		/// change.
		/// </summary>
		private void Txt_KuerzelStat_Validated(object sender, System.EventArgs e)
		{
			mSelItem.StatistikKuerzel = Txt_KuerzelStat.Text.Trim();
			OnItemChanged(sender,e);
		}

		public override void UpdateInfo(DorleTix.Fach selitem)
		{
			mSelItem = selitem;
			base.UpdateInfo(selitem);
			// With no item selected, the box is emptied and disabled so no stale value stays
			// editable.
			if (mSelItem == null)
			{
				Txt_KuerzelStat.Text = "";
				Txt_KuerzelStat.Enabled = false;
				return;
			}
			Txt_KuerzelStat.Text = mSelItem.StatistikKuerzel;
			Txt_KuerzelStat.Enabled = true;
		}



	}
}
