/*
 * A modal dialog edits three text values through matching public properties, and ValueChanged
 * reports whether the user edited any box. All three text boxes share one TextChanged handler,
 * which sets a single flag only when the changed box has focus. Because of that, prefilling
 * through the properties before ShowDialog leaves the flag false.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorviRio
{
	/// <summary>
	/// Modal dialog. The caller sets the DXC_ properties to prefill the boxes, calls ShowDialog,
	/// and reads the values back after OK.
	/// </summary>
	public class Form_Vorl_Landesinfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button But_OK;
		private System.Windows.Forms.Button But_Abbrechen;
		private System.Windows.Forms.TextBox Txt_Bundesland;
		private System.Windows.Forms.TextBox Txt_LandName;
		private System.Windows.Forms.Label Lbl_Bundesland;
		private System.Windows.Forms.Label Lbl_Land_Name;
		private System.Windows.Forms.Label Lbl_Land_Kuerzel;
		private System.Windows.Forms.TextBox Txt_LandKuerzel;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Once true it stays true for the dialog's life, even if the user types the original text
		/// back.
		/// </summary>
		private bool bChanged = false;
		
		public Form_Vorl_Landesinfo()
		{
			InitializeComponent();

			//
			// Parameter initialisiseren
			//
			bChanged = false;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Nothing here creates components, so it stays null.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// OK and Abbrechen carry their own DialogResult and are the Accept and Cancel buttons, so
		/// Enter or Escape also closes the dialog with that result.
		/// </summary>
		private void InitializeComponent()
		{
			this.But_OK = new System.Windows.Forms.Button();
			this.But_Abbrechen = new System.Windows.Forms.Button();
			this.Txt_Bundesland = new System.Windows.Forms.TextBox();
			this.Txt_LandName = new System.Windows.Forms.TextBox();
			this.Lbl_Bundesland = new System.Windows.Forms.Label();
			this.Lbl_Land_Name = new System.Windows.Forms.Label();
			this.Lbl_Land_Kuerzel = new System.Windows.Forms.Label();
			this.Txt_LandKuerzel = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// But_OK
			// 
			this.But_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_OK.Location = new System.Drawing.Point(24, 184);
			this.But_OK.Name = "But_OK";
			this.But_OK.TabIndex = 0;
			this.But_OK.Text = "OK";
			// 
			// But_Abbrechen
			// 
			this.But_Abbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.But_Abbrechen.Location = new System.Drawing.Point(144, 184);
			this.But_Abbrechen.Name = "But_Abbrechen";
			this.But_Abbrechen.TabIndex = 1;
			this.But_Abbrechen.Text = "Abbrechen";
			// 
			// Txt_Bundesland
			// 
			this.Txt_Bundesland.Location = new System.Drawing.Point(16, 32);
			this.Txt_Bundesland.Name = "Txt_Bundesland";
			this.Txt_Bundesland.Size = new System.Drawing.Size(208, 20);
			this.Txt_Bundesland.TabIndex = 2;
			this.Txt_Bundesland.Text = "";
			// 
			// Txt_LandName
			// 
			this.Txt_LandName.Location = new System.Drawing.Point(16, 80);
			this.Txt_LandName.Name = "Txt_LandName";
			this.Txt_LandName.Size = new System.Drawing.Size(208, 20);
			this.Txt_LandName.TabIndex = 3;
			this.Txt_LandName.Text = "";
			// 
			// Lbl_Bundesland
			// 
			this.Lbl_Bundesland.Location = new System.Drawing.Point(16, 16);
			this.Lbl_Bundesland.Name = "Lbl_Bundesland";
			this.Lbl_Bundesland.TabIndex = 4;
			this.Lbl_Bundesland.Text = "Bundesland";
			// 
			// Lbl_Land_Name
			// 
			this.Lbl_Land_Name.Location = new System.Drawing.Point(16, 64);
			this.Lbl_Land_Name.Name = "Lbl_Land_Name";
			this.Lbl_Land_Name.TabIndex = 5;
			this.Lbl_Land_Name.Text = "Land Name";
			// 
			// Lbl_Land_Kuerzel
			// 
			this.Lbl_Land_Kuerzel.Location = new System.Drawing.Point(16, 112);
			this.Lbl_Land_Kuerzel.Name = "Lbl_Land_Kuerzel";
			this.Lbl_Land_Kuerzel.TabIndex = 6;
			this.Lbl_Land_Kuerzel.Text = "Land Kürzel";
			// 
			// Txt_LandKuerzel
			// 
			this.Txt_LandKuerzel.Location = new System.Drawing.Point(16, 128);
			this.Txt_LandKuerzel.Name = "Txt_LandKuerzel";
			this.Txt_LandKuerzel.Size = new System.Drawing.Size(40, 20);
			this.Txt_LandKuerzel.TabIndex = 7;
			this.Txt_LandKuerzel.Text = "";
			this.Txt_Bundesland.TextChanged += new System.EventHandler(this.Txt_TextChanged);
			this.Txt_LandName.TextChanged += new System.EventHandler(this.Txt_TextChanged);
			this.Txt_LandKuerzel.TextChanged += new System.EventHandler(this.Txt_TextChanged);
			// 
			// Form_Vorl_Landesinfo
			// 
			this.AcceptButton = this.But_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.But_Abbrechen;
			this.ClientSize = new System.Drawing.Size(242, 223);
			this.Controls.Add(this.Txt_LandKuerzel);
			this.Controls.Add(this.Lbl_Land_Kuerzel);
			this.Controls.Add(this.Txt_LandName);
			this.Controls.Add(this.Txt_Bundesland);
			this.Controls.Add(this.But_Abbrechen);
			this.Controls.Add(this.But_OK);
			this.Controls.Add(this.Lbl_Bundesland);
			this.Controls.Add(this.Lbl_Land_Name);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_Vorl_Landesinfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Informationen zum Bundesland";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Passes the box text through without trimming or checks; an empty box gives an empty
		/// string.
		/// </summary>
		public string DXC_Bundesland
		{
			get
			{
				return Txt_Bundesland.Text;
			}
			set
			{
				Txt_Bundesland.Text = value;
			}
		}
	
		public string DXC_LandName
		{
			get
			{
				return Txt_LandName.Text;
			}
			set
			{
				Txt_LandName.Text = value;
			}
		}
		public string DXC_LandKuerzel
		{
			get
			{
				return Txt_LandKuerzel.Text;
			}
			set
			{
				Txt_LandKuerzel.Text = value;
			}
		}
	
		/// <summary>
		/// Only a change the user types counts; the DXC_ setters fill the boxes without focus.
		/// </summary>
		private void Txt_TextChanged(object sender, System.EventArgs e)
		{
			// The cast relies on every subscribed sender being one of the three text boxes.
			if (((Control)sender).Focused) bChanged = true;
		}

		/// <summary>
		/// True means a user edit happened, not that the values differ. It is also true after
		/// Cancel, so callers should check the DialogResult too.
		/// </summary>
		public bool ValueChanged 
		{
			get
			{
				return bChanged;
			}
		}
	}
}
