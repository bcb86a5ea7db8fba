/*
 * A fixed-size modal dialog of six check boxes, each marking whether one message or hint should be
 * shown. Values pass in and out through the DXC properties, which read and write the check boxes
 * directly. OK and Cancel only set the dialog result, so the caller decides whether to use the
 * values.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using FennoTec;

namespace NorviRio
{
	public class Form_MeldungenAnzeigeEdit : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label Label_Hinweis1;
		/// <summary>
		/// These two buttons close the dialog through their DialogResult, and the form maps Escape
		/// and Enter to them via CancelButton and AcceptButton.
		/// </summary>
		private System.Windows.Forms.Button But_Abbrechen;
		private System.Windows.Forms.Button But_OK;
		private System.Windows.Forms.Button But_Hilfe;
		private System.Windows.Forms.CheckBox ChkBox_MainWindowEntry;
		private System.Windows.Forms.CheckBox ChkBox_TimeTableDlgMsg1;
		private System.Windows.Forms.CheckBox ChkBox_NewSchoolyearEnterMsg;
		private System.Windows.Forms.CheckBox ChkBox_LessonsEnterMsg;
		private System.Windows.Forms.CheckBox ChkBox_TeacherEnterMsg;
		private System.Windows.Forms.CheckBox ChkBox_ClassEnterMsg;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form_MeldungenAnzeigeEdit()
		{
			InitializeComponent();

		}

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when disposing is true; the base call runs in
			// both cases.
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
			this.But_Abbrechen = new System.Windows.Forms.Button();
			this.But_OK = new System.Windows.Forms.Button();
			this.But_Hilfe = new System.Windows.Forms.Button();
			this.ChkBox_MainWindowEntry = new System.Windows.Forms.CheckBox();
			this.ChkBox_TimeTableDlgMsg1 = new System.Windows.Forms.CheckBox();
			this.ChkBox_NewSchoolyearEnterMsg = new System.Windows.Forms.CheckBox();
			this.ChkBox_LessonsEnterMsg = new System.Windows.Forms.CheckBox();
			this.ChkBox_TeacherEnterMsg = new System.Windows.Forms.CheckBox();
			this.ChkBox_ClassEnterMsg = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// Label_Hinweis1
			// 
			this.Label_Hinweis1.Location = new System.Drawing.Point(16, 8);
			this.Label_Hinweis1.Name = "Label_Hinweis1";
			this.Label_Hinweis1.Size = new System.Drawing.Size(296, 32);
			this.Label_Hinweis1.TabIndex = 0;
			this.Label_Hinweis1.Text = "Markieren Sie die Meldungen und Hinweise, die angezeigt werden sollen:";
			// 
			// But_Abbrechen
			// 
			this.But_Abbrechen.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.But_Abbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.But_Abbrechen.Location = new System.Drawing.Point(120, 213);
			this.But_Abbrechen.Name = "But_Abbrechen";
			this.But_Abbrechen.Size = new System.Drawing.Size(75, 23);
			this.But_Abbrechen.TabIndex = 1;
			this.But_Abbrechen.Text = "Abbrechen";
			// 
			// But_OK
			// 
			this.But_OK.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.But_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_OK.Location = new System.Drawing.Point(24, 213);
			this.But_OK.Name = "But_OK";
			this.But_OK.Size = new System.Drawing.Size(75, 23);
			this.But_OK.TabIndex = 2;
			this.But_OK.Text = "OK";
			// 
			// But_Hilfe
			// 
			this.But_Hilfe.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.But_Hilfe.Location = new System.Drawing.Point(216, 213);
			this.But_Hilfe.Name = "But_Hilfe";
			this.But_Hilfe.Size = new System.Drawing.Size(75, 23);
			this.But_Hilfe.TabIndex = 3;
			this.But_Hilfe.Text = "Hilfe";
			this.But_Hilfe.Click += new EventHandler(But_Hilfe_Click);
			// 
			// ChkBox_MainWindowEntry
			// 
			this.ChkBox_MainWindowEntry.Location = new System.Drawing.Point(16, 40);
			this.ChkBox_MainWindowEntry.Name = "ChkBox_MainWindowEntry";
			this.ChkBox_MainWindowEntry.Size = new System.Drawing.Size(280, 16);
			this.ChkBox_MainWindowEntry.TabIndex = 8;
			this.ChkBox_MainWindowEntry.Text = "Der Startbildschirm beim Öffnen des Programms.";
			// 
			// ChkBox_TimeTableDlgMsg1
			// 
			this.ChkBox_TimeTableDlgMsg1.Location = new System.Drawing.Point(17, 62);
			this.ChkBox_TimeTableDlgMsg1.Name = "ChkBox_TimeTableDlgMsg1";
			this.ChkBox_TimeTableDlgMsg1.Size = new System.Drawing.Size(280, 32);
			this.ChkBox_TimeTableDlgMsg1.TabIndex = 9;
			this.ChkBox_TimeTableDlgMsg1.Text = "Warnung im Stundentafeldialog, wenn Jahrgangsstufen mit Einträgen gelöscht werden" +
				".";
			// 
			// ChkBox_NewSchoolyearEnterMsg
			// 
			this.ChkBox_NewSchoolyearEnterMsg.Location = new System.Drawing.Point(17, 92);
			this.ChkBox_NewSchoolyearEnterMsg.Name = "ChkBox_NewSchoolyearEnterMsg";
			this.ChkBox_NewSchoolyearEnterMsg.Size = new System.Drawing.Size(280, 32);
			this.ChkBox_NewSchoolyearEnterMsg.TabIndex = 10;
			this.ChkBox_NewSchoolyearEnterMsg.Text = "Warnung beim Anlegen eines neuen Schuljahrs.";
			// 
			// ChkBox_LessonsEnterMsg
			// 
			this.ChkBox_LessonsEnterMsg.Location = new System.Drawing.Point(16, 119);
			this.ChkBox_LessonsEnterMsg.Name = "ChkBox_LessonsEnterMsg";
			this.ChkBox_LessonsEnterMsg.Size = new System.Drawing.Size(280, 32);
			this.ChkBox_LessonsEnterMsg.TabIndex = 11;
			this.ChkBox_LessonsEnterMsg.Text = "Warnung beim Öffnen der Fächerliste.";
			// 
			// ChkBox_TeacherEnterMsg
			// 
			this.ChkBox_TeacherEnterMsg.Location = new System.Drawing.Point(16, 146);
			this.ChkBox_TeacherEnterMsg.Name = "ChkBox_TeacherEnterMsg";
			this.ChkBox_TeacherEnterMsg.Size = new System.Drawing.Size(280, 32);
			this.ChkBox_TeacherEnterMsg.TabIndex = 12;
			this.ChkBox_TeacherEnterMsg.Text = "Warnung beim Öffnen der Lehrerliste.\r\n";
			// 
			// ChkBox_ClassEnterMsg
			// 
			this.ChkBox_ClassEnterMsg.Location = new System.Drawing.Point(16, 173);
			this.ChkBox_ClassEnterMsg.Name = "ChkBox_ClassEnterMsg";
			this.ChkBox_ClassEnterMsg.Size = new System.Drawing.Size(280, 32);
			this.ChkBox_ClassEnterMsg.TabIndex = 13;
			this.ChkBox_ClassEnterMsg.Text = "Warnung beim Öffnen der Klassenliste.\r\n";
			// 
			// Form_MeldungenAnzeigeEdit
			// 
			this.AcceptButton = this.But_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.But_Abbrechen;
			this.ClientSize = new System.Drawing.Size(314, 252);
			this.Controls.Add(this.ChkBox_ClassEnterMsg);
			this.Controls.Add(this.ChkBox_TeacherEnterMsg);
			this.Controls.Add(this.ChkBox_LessonsEnterMsg);
			this.Controls.Add(this.ChkBox_NewSchoolyearEnterMsg);
			this.Controls.Add(this.ChkBox_TimeTableDlgMsg1);
			this.Controls.Add(this.ChkBox_MainWindowEntry);
			this.Controls.Add(this.But_Hilfe);
			this.Controls.Add(this.But_OK);
			this.Controls.Add(this.But_Abbrechen);
			this.Controls.Add(this.Label_Hinweis1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_MeldungenAnzeigeEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Meldungen und Hinweise anzeigen";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The help path and file name are joined by plain concatenation, with no separator added,
		/// and then a fixed page inside that file is opened.
		/// </summary>
		void But_Hilfe_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Help.ShowHelp(this,
				UZV_Environment.GetHelpPath() + UZV_Environment.GetHelpFile(), @"05-programm-hilfe/Dialoge/Meldungen.htm");
		}
		#region DialogExchange

		/// <summary>
		/// These properties keep no field of their own, so the check box is the only storage;
		/// Cancel does not undo ticks changed in the dialog.
		/// </summary>
		public bool DXC_MainWindowEntry
		{
			get
			{
				return ChkBox_MainWindowEntry.Checked;
			}
			set
			{
				ChkBox_MainWindowEntry.Checked = value;
			}
		}
		public bool DXC_TimeTableDlgMsg1
		{
			get
			{
				return ChkBox_TimeTableDlgMsg1.Checked;
			}
			set
			{
				ChkBox_TimeTableDlgMsg1.Checked = value;
			}
		}
		public bool DXC_NewSchoolyearEnterMsg
		{
			get
			{
				return ChkBox_NewSchoolyearEnterMsg.Checked;
			}
			set
			{
				ChkBox_NewSchoolyearEnterMsg.Checked = value;
			}
		}
		public bool DXC_LessonsEnterMsg
		{
			get
			{
				return ChkBox_LessonsEnterMsg.Checked;
			}
			set
			{
				ChkBox_LessonsEnterMsg.Checked = value;
			}
		}
		public bool DXC_TeacherEnterMsg
		{
			get
			{
				return ChkBox_TeacherEnterMsg.Checked;
			}
			set
			{
				ChkBox_TeacherEnterMsg.Checked = value;
			}
		}
		public bool DXC_ClassEnterMsg
		{
			get
			{
				return ChkBox_ClassEnterMsg.Checked;
			}
			set
			{
				ChkBox_ClassEnterMsg.Checked = value;
			}
		}

		#endregion
	}
}
