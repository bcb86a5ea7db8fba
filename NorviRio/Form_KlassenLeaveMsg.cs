/*
 * Configures an inherited leave-confirmation dialog: it positions the base class's two buttons and
 * two labels, sets German texts warning that an unnamed class with other entries is deleted on
 * leaving, and relabels the cancel button to offer entering the name instead.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms; 
using LorreTia;

namespace NorviRio
{
	/// <summary>
	/// Zusammenfassung für Form_KlassenLeaveMsg.
	/// </summary>
	public class Form_KlassenLeaveMsg : DSDialogLeaveMsg
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components= null;

		public Form_KlassenLeaveMsg()
		{
			// This only adjusts inherited controls, so it relies on the base constructor having
			// created them.
			InitializeComponent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on explicit disposal, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// This runs in both cases so the base class can release its own resources.
			base.Dispose( disposing );
		}

	

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// But_OK
			// 
			this.But_OK.Location = new System.Drawing.Point(16, 120);
			this.But_OK.Visible=true;
			// 
			// But_Cancel
			// 
			this.But_Cancel.Location = new System.Drawing.Point(160, 120);
			this.But_Cancel.Text="Name eintragen";
			this.But_Cancel.Visible=true;
			// 
			// LbL_Info_1
			// 
			this.LbL_Info_1.Size= new System.Drawing.Size(272, 48);
			this.LbL_Info_1.Text="Ihre Klassenliste enthält eine Klasse ohne Namen, aber mit anderen Einträgen. Klassen ohne Namen werden beim Verlassen des Dialogs gelöscht.";
			this.LbL_Info_1.Visible=true;
			// 
			// Lbl_Info_2
			// 
			this.Lbl_Info_2.Location= new System.Drawing.Point(16, 64);
			this.Lbl_Info_2.Size= new System.Drawing.Size(272, 40);
			this.Lbl_Info_2.Text="Möchten Sie die Liste schließen und die betreffende Klasse löschen, oder im Dialog bleiben und den fehlenden Namen eintragen?";
			this.Lbl_Info_2.Visible=true;
			// 
			// Form_KlassenLeaveMsg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(306, 159);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.Lbl_Info_2,
																		  this.LbL_Info_1,
																		  this.But_Cancel,
																		  this.But_OK});
			this.Name = "Form_KlassenLeaveMsg";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
