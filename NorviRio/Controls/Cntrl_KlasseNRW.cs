/*
 * Adds two text boxes to the standard class editor: one for the class's statistics code, capped at
 * six characters, and one for its year-group name, capped at twenty. UpdateInfo keeps the given
 * Klasse in mSelItem, lets the base class fill its own fields, then copies both values into the
 * boxes. Each box's Validated handler writes its trimmed text back to that same item and calls
 * OnItemChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Media;

using DorleTix;


namespace NorviRio.Controls
{
	public class Cntrl_KlasseNRW : NorviRio.Controls.Cntrl_KlasseStandard
	{
		private System.Windows.Forms.TextBox Txt_KuerzelStat;
		private System.Windows.Forms.Label Lbl_KuerzelStat;
		private System.Windows.Forms.TextBox Txt_Jahrgang;
		private System.Windows.Forms.Label Lbl_Jahrgang;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Cntrl_KlasseNRW()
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
			this.Txt_Jahrgang = new System.Windows.Forms.TextBox();
			this.Lbl_Jahrgang = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Txt_KuerzelStat
			// 
			this.Txt_KuerzelStat.Location = new System.Drawing.Point(176, 0);
			this.Txt_KuerzelStat.MaxLength = 6;
			this.Txt_KuerzelStat.Name = "Txt_KuerzelStat";
			this.Txt_KuerzelStat.Size = new System.Drawing.Size(72, 20);
			this.Txt_KuerzelStat.TabIndex = 0;
			this.Txt_KuerzelStat.Text = "";
			this.Txt_KuerzelStat.Validated += new System.EventHandler(this.Txt_KuerzelStat_Validated);
			// 
			// Lbl_KuerzelStat
			// 
			this.Lbl_KuerzelStat.Location = new System.Drawing.Point(8, 4);
			this.Lbl_KuerzelStat.Name = "Lbl_KuerzelStat";
			this.Lbl_KuerzelStat.Size = new System.Drawing.Size(176, 16);
			this.Lbl_KuerzelStat.TabIndex = 2;
			this.Lbl_KuerzelStat.Text = "Statistik-Kürzel (max. 6 Zeichen):";
			// 
			// Txt_Jahrgang
			// 
			this.Txt_Jahrgang.Location = new System.Drawing.Point(176, 32);
			this.Txt_Jahrgang.MaxLength = 20;
			this.Txt_Jahrgang.Name = "Txt_Jahrgang";
			this.Txt_Jahrgang.Size = new System.Drawing.Size(136, 20);
			this.Txt_Jahrgang.TabIndex = 1;
			this.Txt_Jahrgang.Text = "";
			this.Txt_Jahrgang.Validated += new System.EventHandler(this.Txt_Jahrgang_Validated);
			// 
			// Lbl_Jahrgang
			// 
			this.Lbl_Jahrgang.Location = new System.Drawing.Point(8, 36);
			this.Lbl_Jahrgang.Name = "Lbl_Jahrgang";
			this.Lbl_Jahrgang.Size = new System.Drawing.Size(168, 16);
			this.Lbl_Jahrgang.TabIndex = 3;
			this.Lbl_Jahrgang.Text = "Jahrgang (Bez. aus SchiLD):";
			// 
			// Cntrl_KlasseNRW
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.Txt_Jahrgang,
																		  this.Lbl_Jahrgang,
																		  this.Txt_KuerzelStat,
																		  this.Lbl_KuerzelStat});
			this.Name = "Cntrl_KlasseNRW";
			this.Size = new System.Drawing.Size(320, 64);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Since MaxLength is 6, typed text never exceeds six characters. Trimming can only shorten
		/// it, so "5A " is stored as "5A".
		/// </summary>
		private void Txt_KuerzelStat_Validated(object sender, System.EventArgs e)
		{
			mSelItem.StatistikKuerzel = Txt_KuerzelStat.Text.Trim();
			OnItemChanged(sender,e);
		}

		/// <summary>
		/// Works the same way as the statistics-code handler, but it writes JahrgangsBezeichnung.
		/// </summary>
		private void Txt_Jahrgang_Validated(object sender, System.EventArgs e)
		{
			mSelItem.JahrgangsBezeichnung = Txt_Jahrgang.Text.Trim();
			OnItemChanged(sender,e);
		}

		public override void UpdateInfo(DorleTix.Klasse selitem)
		{
			mSelItem = selitem;
			base.UpdateInfo(selitem);
			// With no selection, both boxes are cleared and disabled together. They are refilled
			// and re-enabled only when a non-null item arrives.
			if (mSelItem == null)
			{
				Txt_KuerzelStat.Text = "";
				Txt_Jahrgang.Text = "";
				Txt_KuerzelStat.Enabled = false;
				Txt_Jahrgang.Enabled = false;
				return;
			}
			Txt_KuerzelStat.Text = mSelItem.StatistikKuerzel;
			Txt_Jahrgang.Text = mSelItem.JahrgangsBezeichnung;
			Txt_KuerzelStat.Enabled = true;
			Txt_Jahrgang.Enabled = true;
		}


	}
}
