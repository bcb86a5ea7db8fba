/*
 * A file-picker user control built from a checkbox, a caption label, a path text box and a browse
 * button. The checkbox switches the other three controls on and off, and clearing it empties the
 * text box. The owner hands in an open dialog, a save dialog or both through write-only
 * properties. A click on the button shows those dialogs, preset with the Filename property, and
 * writes any confirmed choice into the text box. It then raises FileSelected with whatever the
 * text box holds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FennoTec;

namespace DraraVio
{
	/// <summary>
	///		Stellt Benutzeroberfläche für Dateiname-Auswahl bereit.
	/// </summary>
	public class Ctrl_DateiAuswahl : System.Windows.Forms.UserControl
	{
		[Category("Behavior"), Description("Wird ausgelöst, wenn über den 'Durchsuchen'-Knopf eine Datei ausgewählt wurde.")]
		public event FileSelectedEventHandler FileSelected;           // FileSelected-Ereignis

		/// <summary>
		/// Signature for FileSelected; the event args carry the text box contents at the moment of
		/// the click.
		/// </summary>
		public delegate void FileSelectedEventHandler(object sender, FileSelectedEventArgs fse);

		// Instanzvariablen

		private string mBezeichnung;
		/// <summary>
		/// Only the save dialog gets this as its Title; the open dialog keeps its own title.
		/// </summary>
		private string mDialogTitel;
		/// <summary>
		/// Preset name handed to the dialogs; a dialog result never writes back into it.
		/// </summary>
		private string mDateiname;
		/// <summary>
		/// Both dialogs are owned by the caller; null means that dialog is not shown.
		/// </summary>
		private OpenFileDialog mOpenDialog;
		private SaveFileDialog mSaveDialog;

		// Methoden
		/// Konstruktoren

		public Ctrl_DateiAuswahl()
		{
			//
			// Windows Form-Designer unterstützt Aufruf von InitializeComponent.
			//
			InitializeComponent();

			// Reset von Instanzvariablen
			mBezeichnung = "<Datenbezeichnung>:";
			mDialogTitel = "";
			mOpenDialog = null;
			mSaveDialog = null;
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private System.Windows.Forms.CheckBox ChkBox_Enable;
		private System.Windows.Forms.Button But_DateiSuchen;
		private System.Windows.Forms.TextBox Txt_Dateiname;
		private System.Windows.Forms.Label Lbl_Bezeichnung;
		private System.ComponentModel.Container components = null;

		private void InitializeComponent()
		{
			this.ChkBox_Enable = new System.Windows.Forms.CheckBox();
			this.But_DateiSuchen = new System.Windows.Forms.Button();
			this.Txt_Dateiname = new System.Windows.Forms.TextBox();
			this.Lbl_Bezeichnung = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// ChkBox_Enable
			// 
			this.ChkBox_Enable.Checked = true;
			this.ChkBox_Enable.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ChkBox_Enable.Location = new System.Drawing.Point(8, -5);
			this.ChkBox_Enable.Name = "ChkBox_Enable";
			this.ChkBox_Enable.Size = new System.Drawing.Size(24, 24);
			this.ChkBox_Enable.TabIndex = 0;
			this.ChkBox_Enable.CheckedChanged += new System.EventHandler(this.ChkBox_Enable_CheckedChanged);
			// 
			// But_DateiSuchen
			// 
			this.But_DateiSuchen.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.But_DateiSuchen.BackColor = System.Drawing.SystemColors.Control;
			this.But_DateiSuchen.Location = new System.Drawing.Point(352, 9);
			this.But_DateiSuchen.Name = "But_DateiSuchen";
			this.But_DateiSuchen.Size = new System.Drawing.Size(88, 23);
			this.But_DateiSuchen.TabIndex = 2;
			this.But_DateiSuchen.Text = "Durchsuchen";
			this.But_DateiSuchen.Click += new System.EventHandler(this.But_DateiSuchen_Click);
			// 
			// Txt_Dateiname
			// 
			this.Txt_Dateiname.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.Txt_Dateiname.Location = new System.Drawing.Point(32, 16);
			this.Txt_Dateiname.Name = "Txt_Dateiname";
			this.Txt_Dateiname.Size = new System.Drawing.Size(312, 20);
			this.Txt_Dateiname.TabIndex = 1;
			this.Txt_Dateiname.Text = "";
			// 
			// Lbl_Bezeichnung
			// 
			this.Lbl_Bezeichnung.Location = new System.Drawing.Point(32, 0);
			this.Lbl_Bezeichnung.Name = "Lbl_Bezeichnung";
			this.Lbl_Bezeichnung.Size = new System.Drawing.Size(184, 16);
			this.Lbl_Bezeichnung.TabIndex = 3;
			this.Lbl_Bezeichnung.Text = "<Datenbezeichnung>:";
			// 
			// Ctrl_DateiAuswahl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.But_DateiSuchen, this.Txt_Dateiname, this.Lbl_Bezeichnung, this.ChkBox_Enable});
			this.Name = "Ctrl_DateiAuswahl";
			this.Size = new System.Drawing.Size(448, 40);
			this.ResumeLayout(false);
		}

		#region Benutzerdefinierte Eigenschaften

		[Category("Appearance"), Description("Gibt den Text für die Bezeichnung der Daten an.")]
		
		public string Caption
		{
			get { return mBezeichnung; }
			set { mBezeichnung = value; Lbl_Bezeichnung.Text = value; }
		}

		[Category("Appearance"), Description("Gibt den Titel für den Dateidialog an."),
		DefaultValue("Verzeichnis und Dateinamen festlegen")]
		
		public string DialogCaption
		{
			get { return mDialogTitel; }
			set { mDialogTitel = value; }
		}

		[Category("Appearance"), Description("Gibt den vollständigen Dateinamen, der im Textfeld angezeigt wird, zurück oder legt ihn fest.")]
		
		public string Path
		{
			// Returns the live text box contents, so text the user typed is included.
			get { return Txt_Dateiname.Text; }
			set
			{
				// While the checkbox is cleared, any assigned value is dropped and the box is left
				// empty.
				if (ChkBox_Enable.Checked == true)
				{
					Txt_Dateiname.Text = value;
				}
				else Txt_Dateiname.Text = "";
			}
		}

		[Category("Appearance"), Description("Gibt den Dateinamen ohne Verzeichnis zurück oder legt ihn fest.")]
		
		public string Filename
		{
			get { return mDateiname; }
			set { mDateiname = value; }
		}

		/// <summary>
		/// Maps to the checkbox, not to the control's own enabled state; a changed value runs
		/// ChkBox_Enable_CheckedChanged.
		/// </summary>
		public bool Enabled
		{
			get { return ChkBox_Enable.Checked; }
			set { ChkBox_Enable.Checked = value; }
		}

		public OpenFileDialog OpenDialog
		{
			set { mOpenDialog = value;	}
		}

		public SaveFileDialog SaveDialog
		{
			set { mSaveDialog = value; }
		}
		#endregion

		#region Benutzerdefinierte Methoden
		private void ChkBox_Enable_CheckedChanged(object sender, System.EventArgs e)
		{
			Txt_Dateiname.Enabled = ChkBox_Enable.Checked;
			Lbl_Bezeichnung.Enabled = ChkBox_Enable.Checked;
			But_DateiSuchen.Enabled = ChkBox_Enable.Checked;
			// Unchecking discards the path, so Path then reads as an empty string.
			if (ChkBox_Enable.Checked == false)
			{
				Txt_Dateiname.Text = "";
				Txt_Dateiname.BackColor = SystemColors.Window;
			}
		}

		private void But_DateiSuchen_Click(object sender, System.EventArgs e)
		{
			if (mOpenDialog != null)
			{
				if (Txt_Dateiname.Text == "")
				{
					mOpenDialog.FileName = Filename;
				}
				else
				{
					mOpenDialog.FileName = Txt_Dateiname.Text.Substring(Txt_Dateiname.Text.LastIndexOf(@"\") + 1);
				}
				if (mOpenDialog.ShowDialog() == DialogResult.OK)
				{
					Txt_Dateiname.Text = mOpenDialog.FileName;
				}
			}
			// Handled independently of the open dialog; if both are set, both are shown in turn
			// and the save result wins.
			if (mSaveDialog != null)
			{
				mSaveDialog.Title = mDialogTitel;
				mSaveDialog.FileName = Filename;
				if (mSaveDialog.ShowDialog() == DialogResult.OK)
				{
					Txt_Dateiname.Text = mSaveDialog.FileName;
				}
			}
			// Raised on every click, including after a cancelled dialog or when no dialog is set.
			if (FileSelected != null)
			{
				FileSelected(this, new FileSelectedEventArgs(Txt_Dateiname.Text));
			}
		}
		#endregion
	}

	/// Ereignisdaten für das FileSelected-Ereignis

	public class FileSelectedEventArgs : EventArgs
	{
		public string Filename;

		public FileSelectedEventArgs(string filename)
		{
			Filename = filename;
		}
	}
}
