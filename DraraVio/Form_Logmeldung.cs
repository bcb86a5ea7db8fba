/*
 * A modal dialog that shows a multi-line log text in a panel it draws itself and lets the user
 * save those lines to a text file. The caller passes a suggested file name and must set
 * DXC_Logtext before the panel first paints, because painting and saving read that line array.
 * Each paint sizes the scrollbar to the text, and the wheel and scrollbar handlers change its
 * value and repaint, so the scroll offset lives only in the scrollbar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Specialized; 
using FennoTec;        // SaveFileText;
namespace DraraVio
{
	/// <summary>
	/// Zusammenfassung für Form_Logmeldung.
	/// </summary>
	public class Form_Logmeldung : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel Panel_Info;
		private System.Windows.Forms.VScrollBar VScrollBar;
		private System.Windows.Forms.Button But_OK;
		private System.Windows.Forms.Button But_Speichern;
		private System.ComponentModel.Container components = null;
		private SaveFileDialog saveFileDialog1;
		private string[] pLogtext;
		private System.Windows.Forms.Label Lbl_Info;
		private string pVerzeichnis;

		/// <summary>
		/// Only reachable through the public constructor, which then overrides the default file
		/// name.
		/// </summary>
		private Form_Logmeldung()
		{
			//
			// Erforderlich für die Unterstützung des Windows Form-Designers
			//
			InitializeComponent();

			// Uses the designer panel height of 368, so one page scrolls 184 pixels and one small
			// step 18.
			VScrollBar.LargeChange = Panel_Info.Height / 2;
			VScrollBar.SmallChange = Panel_Info.Height / 20;
			Panel_Info.MouseWheel += new MouseEventHandler(this.Panel_Info_MouseWheel);

			pVerzeichnis = "";

			saveFileDialog1.Filter = "Textdateien (*.txt)|*.txt|Alle Dateien (*.*)|*.*";
			saveFileDialog1.FileName = "bericht.txt";
		}

		public Form_Logmeldung(string logfilename):this()
		{
			saveFileDialog1.FileName = logfilename;
		}


		/// <summary>
		/// Der entsprechende Speicherbereich muss bereinigt werden.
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

		#region Vom Windows Form-Designer generierter Code. 
		/// <summary>
		/// Erforderliche Methode für die Designerungsterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.Panel_Info = new System.Windows.Forms.Panel();
			this.VScrollBar = new System.Windows.Forms.VScrollBar();
			this.But_Speichern = new System.Windows.Forms.Button();
			this.But_OK = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.Lbl_Info = new System.Windows.Forms.Label();
			this.Panel_Info.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel_Info
			// 
			this.Panel_Info.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top;
			this.Panel_Info.BackColor = System.Drawing.SystemColors.Window;
			this.Panel_Info.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel_Info.Controls.Add(this.VScrollBar);
			this.Panel_Info.Location = new System.Drawing.Point(8, 40);
			this.Panel_Info.Name = "Panel_Info";
			this.Panel_Info.Size = new System.Drawing.Size(600, 368);
			this.Panel_Info.TabIndex = 1;
			this.Panel_Info.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel_Info_Paint);
			this.Panel_Info.MouseEnter += new System.EventHandler(this.Panel_Info_MouseEnter);
			// 
			// VScrollBar
			// 
			this.VScrollBar.BackColor = System.Drawing.SystemColors.Window;
			this.VScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
			this.VScrollBar.Location = new System.Drawing.Point(580, 0);
			this.VScrollBar.Name = "VScrollBar";
			this.VScrollBar.Size = new System.Drawing.Size(16, 364);
			this.VScrollBar.SmallChange = 2;
			this.VScrollBar.TabIndex = 0;
			this.VScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.VScrollBar_Scroll);
			// 
			// But_Speichern
			// 
			this.But_Speichern.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
			this.But_Speichern.Location = new System.Drawing.Point(20, 424);
			this.But_Speichern.Name = "But_Speichern";
			this.But_Speichern.Size = new System.Drawing.Size(116, 23);
			this.But_Speichern.TabIndex = 2;
			this.But_Speichern.Text = "Bericht speichern";
			this.But_Speichern.Click += new System.EventHandler(this.But_Speichern_Click);
			// 
			// But_OK
			// 
			this.But_OK.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
			this.But_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_OK.Location = new System.Drawing.Point(524, 424);
			this.But_OK.Name = "But_OK";
			this.But_OK.Size = new System.Drawing.Size(75, 23);
			this.But_OK.TabIndex = 0;
			this.But_OK.Text = "Schließen";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileName = "doc1";
			// 
			// Lbl_Info
			// 
			this.Lbl_Info.Location = new System.Drawing.Point(8, 8);
			this.Lbl_Info.Name = "Lbl_Info";
			this.Lbl_Info.Size = new System.Drawing.Size(384, 32);
			this.Lbl_Info.TabIndex = 3;
			this.Lbl_Info.Text = "Überprüfen Sie den Import Ihrer Daten an Hand des aufgeführten Berichts. Für spätere Kontrollen können Sie den Bericht auch speichern.";
			// 
			// Form_Logmeldung
			// 
			this.AcceptButton = this.But_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.But_OK;
			this.ClientSize = new System.Drawing.Size(618, 463);
			this.Controls.Add(this.Lbl_Info);
			this.Controls.Add(this.But_Speichern);
			this.Controls.Add(this.But_OK);
			this.Controls.Add(this.Panel_Info);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_Logmeldung";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Ausgabe des Logs";
			this.Panel_Info.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		
		private void Panel_Info_MouseEnter(object sender, System.EventArgs e)
		{
			Panel_Info.Focus();
		}

		private void Panel_Info_MouseWheel(object sender, MouseEventArgs e)
		{
			if (VScrollBar.Enabled)
			{

				// Delta 120 with 3 wheel lines gives 120*3/20 = 18 pixels; a positive delta (wheel
				// up) lowers the value.
				int y = (e.Delta * SystemInformation.MouseWheelScrollLines/20);
				y = VScrollBar.Value - y;
				// Clamps to Maximum minus LargeChange, the highest value a user can reach by
				// dragging the scrollbar.
				if (y > (int)VScrollBar.Maximum - VScrollBar.LargeChange)
					VScrollBar.Value = VScrollBar.Maximum-VScrollBar.LargeChange;
				else if (y < (int)VScrollBar.Minimum)
					VScrollBar.Value = VScrollBar.Minimum;
				else
					VScrollBar.Value = y;
				Panel_Info.Refresh();
			}
		}

		private void VScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			Panel_Info.Refresh();
		}

		private void Panel_Info_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			float leftx, topy, logHeight;
			Graphics g = e.Graphics;
			Color col = SystemColors.WindowText;
			Font logFont = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);

			leftx = 8;
			// Text is drawn at a negative top offset equal to the scroll value, so scrolling
			// shifts every line up.
			topy = -VScrollBar.Value;
			logHeight = pLogtext.Length * logFont.GetHeight(g);
			if (logHeight < Panel_Info.Height)
			{
				VScrollBar.Enabled = false;
			}
			else
			{
				VScrollBar.Enabled = true;
				// Leaves about 45% of a panel of slack: 1000 pixels of text in a 368-pixel panel
				// gives Maximum 834.
				VScrollBar.Maximum = Convert.ToInt32(logHeight - (Panel_Info.Height * 0.45));
			}

			using (new Pen(col, 1f))
			{
				using (Brush myBrush = new SolidBrush(col))
				{
					foreach (string tmp in pLogtext)
					{
						g.DrawString(tmp,logFont,myBrush,leftx,topy);
						topy += logFont.GetHeight(g);
					}
				}
			}
		}

		private void But_Speichern_Click(object sender, System.EventArgs e)
		{
			StringCollection sc = new StringCollection();

			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// Nothing is written if the dialog is cancelled.
				foreach (string tmp in pLogtext)
				{
					sc.Add(tmp);
				}
				DataIO.SaveFileText(saveFileDialog1.FileName , sc , true);
			}
		}

		/// <summary>Den Logtext setzen.
		/// </summary>
		public string DXC_Logtext
		{
			set 
			{
				// Converting the platform newline to '\n' first keeps a '\r' from ending each
				// line; a trailing newline yields an empty last line.
				string [] tmp = value.Replace(System.Environment.NewLine , "\n").Split(new char[]{'\n'});
				pLogtext = tmp;
			}
		}
		/// <summary>Den aktuellen Pfad auf das gewünschte Verzeichnis setzen.
		/// </summary>
		public string DXC_AktuellerPfad
		{
			set 
			{
				pVerzeichnis = value;
				// Sets the folder the save dialog opens in.
				saveFileDialog1.InitialDirectory = value;
			}
		}

	}

}
