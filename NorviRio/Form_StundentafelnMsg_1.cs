/*
 * Asks for confirmation before deleting Jahrgangsstufen that already hold Stundenzahlen, and lets
 * the user switch this warning off. The form has no logic beyond its layout. The buttons'
 * DialogResult values end the modal dialog, and the checkbox state is exposed read-only through
 * DialogAnzeigen.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace NorviRio

{
	/// <summary>
	/// Zusammenfassung für Form_StundentafelnMsg_1.
	/// </summary>
	public class Form_StundentafelnMsg_1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label Label_Hinweis1;
		private System.Windows.Forms.Label Label_Hinweis2;
		/// <summary>
		/// Starts checked. Unticking it makes Lbl_Anzeige's warning apply: later deletions go ahead
		/// without this prompt.
		/// </summary>
		private System.Windows.Forms.CheckBox ChkBox_Anzeige;
		private System.Windows.Forms.Button But_OK;
		private System.Windows.Forms.Label Lbl_Anzeige;
		/// <summary>
		/// No CancelButton is set, so Esc does not trigger this button. Closing through the title
		/// bar also ends the dialog with Cancel.
		/// </summary>
		private System.Windows.Forms.Button But_Cancel;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Modal prompt. "Löschen" closes with DialogResult.OK and "Nicht löschen" with Cancel.
		/// DialogAnzeigen can be read after either.
		/// </summary>
		public Form_StundentafelnMsg_1()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is never assigned and stays null, so only base.Dispose releases the
			// controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.Label_Hinweis1 = new System.Windows.Forms.Label();
			this.Label_Hinweis2 = new System.Windows.Forms.Label();
			this.ChkBox_Anzeige = new System.Windows.Forms.CheckBox();
			this.But_OK = new System.Windows.Forms.Button();
			this.But_Cancel = new System.Windows.Forms.Button();
			this.Lbl_Anzeige = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Label_Hinweis1
			// 
			this.Label_Hinweis1.Location = new System.Drawing.Point(8, 40);
			this.Label_Hinweis1.Name = "Label_Hinweis1";
			this.Label_Hinweis1.Size = new System.Drawing.Size(288, 32);
			this.Label_Hinweis1.TabIndex = 0;
			this.Label_Hinweis1.Text = "Sollen diese Jahrgangsstufen tatsächlich gelöscht werden?";
			// 
			// Label_Hinweis2
			// 
			this.Label_Hinweis2.Location = new System.Drawing.Point(8, 8);
			this.Label_Hinweis2.Name = "Label_Hinweis2";
			this.Label_Hinweis2.Size = new System.Drawing.Size(288, 32);
			this.Label_Hinweis2.TabIndex = 1;
			this.Label_Hinweis2.Text = "In den Jahrgangsstufen, die Sie löschen möchten, Haben Sie bereits Stundenzahlen " +
				"eingetragen.";
			// 
			// ChkBox_Anzeige
			// 
			this.ChkBox_Anzeige.Checked = true;
			this.ChkBox_Anzeige.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ChkBox_Anzeige.Location = new System.Drawing.Point(8, 80);
			this.ChkBox_Anzeige.Name = "ChkBox_Anzeige";
			this.ChkBox_Anzeige.Size = new System.Drawing.Size(296, 16);
			this.ChkBox_Anzeige.TabIndex = 2;
			this.ChkBox_Anzeige.Text = "Diesen Hinweis beim nächsten Mal wieder anzeigen.";
			// 
			// But_OK
			// 
			this.But_OK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.But_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_OK.Location = new System.Drawing.Point(40, 160);
			this.But_OK.Name = "But_OK";
			this.But_OK.Size = new System.Drawing.Size(88, 23);
			this.But_OK.TabIndex = 3;
			this.But_OK.Text = "Löschen";
			// 
			// But_Cancel
			// 
			this.But_Cancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.But_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.But_Cancel.Location = new System.Drawing.Point(168, 160);
			this.But_Cancel.Name = "But_Cancel";
			this.But_Cancel.Size = new System.Drawing.Size(88, 23);
			this.But_Cancel.TabIndex = 5;
			this.But_Cancel.Text = "Nicht löschen";
			// 
			// Lbl_Anzeige
			// 
			this.Lbl_Anzeige.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Anzeige.Location = new System.Drawing.Point(24, 96);
			this.Lbl_Anzeige.Name = "Lbl_Anzeige";
			this.Lbl_Anzeige.Size = new System.Drawing.Size(256, 61);
			this.Lbl_Anzeige.TabIndex = 6;
			this.Lbl_Anzeige.Text = "Wenn Sie diesen Hinweis nicht mehr anzeigen lassen, werden die Jahrgangsstufen oh" +
				"ne weitere Warnung gelöscht.";
			// 
			// Form_StundentafelnMsg_1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(298, 199);
			this.Controls.Add(this.Label_Hinweis1);
			this.Controls.Add(this.Lbl_Anzeige);
			this.Controls.Add(this.But_Cancel);
			this.Controls.Add(this.But_OK);
			this.Controls.Add(this.ChkBox_Anzeige);
			this.Controls.Add(this.Label_Hinweis2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_StundentafelnMsg_1";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Jahrgangsstufen löschen?";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		///////////////////////////////////////////////////////////////////
		// Feld für die PublicProperties der Form
		///////////////////////////////////////////////////////////////////
		public bool DialogAnzeigen
		{
			// True unless the user unticked the box. It starts checked, so closing without
			// touching it keeps the warning on for next time, whichever button was pressed.
			get {return (ChkBox_Anzeige.Checked);}
		}
	}
}
