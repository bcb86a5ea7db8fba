using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LicProtector;

namespace FennoTec
{
	/// <summary>
	/// Summary description for Form_LizenzDialogBase.
	/// </summary>
	public class Form_LizenzDialogBase : LorreTia.FormWhiteFixed
	{
		private System.ComponentModel.IContainer components;
		protected LicProtectorDLL310 mLicObj;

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Form_LizenzDialogBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(292, 235);
			this.KeyPreview = true;
			this.Name = "Form_LizenzDialogBase";
			this.ResumeLayout(false);

		}
		#endregion

		protected Form_LizenzDialogBase()
		{
			InitializeComponent();
		}

		/// <summary>
		/// KeyPreview lets the form see Ctrl+F12 before the focused control does. The key is never
		/// passed to the base, even when mLicObj is null.
		/// </summary>
		protected override void  OnKeyDown(KeyEventArgs e)
		{
			if (e.Control && (e.KeyCode == Keys.F12))
			{
				if (mLicObj != null) 
				{
					mLicObj.ShowLicViewer();
				}
			}

			else
			{base.OnKeyDown(e);}
		}

		/// <summary>
		/// Called right after mLicObj is assigned, so overrides can read the new object.
		/// </summary>
		protected virtual void OnLicObjectSet()
		{
		}
	
		public LicProtectorDLL310 DXC_LicObj
		{
			set
			{
				mLicObj = value;
				OnLicObjectSet();
			}
		}
	}
}
