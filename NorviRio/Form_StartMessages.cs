/*
 * Shows the problems collected while the program starts, in a topmost modal dialog that closes
 * through its OK button. The constructor sets a default caption and a hint naming the log file.
 * The caller then passes the message list to SetMessages. SetMessages writes each message to the
 * log, lists all of them in a read-only text box, and picks the caption, the header wording, the
 * explanation and the icon from the message count and the highest severity level.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using FennoTec;

namespace NorviRio {
	/// <summary>
	/// Zusammenfassung für Form_StartMessages.
	/// </summary>
	public class Form_StartMessages : System.Windows.Forms.Form {
		/// <summary>
		/// InitializeComponent never assigns this container, so Dispose only reaches the base
		/// disposal.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button But_OK;
		private System.Windows.Forms.Label Lbl_Info_1;
		private System.Windows.Forms.Label Lbl_Info_3;
		private System.Windows.Forms.PictureBox PBox_Icon;
		private System.Windows.Forms.Label Lbl_Info_2;

		#region Vom Windows Form Designer generierter Code

		/// <summary>
		/// The caption starts at severity 3 until SetMessages replaces it with the caption for the
		/// highest level found.
		/// </summary>
		public Form_StartMessages() {
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
			// Severity 3 is the caption that stays if SetMessages is never called.
			this.Text = UZV_Environment.GetErrorMsgCaption(3);
			// The log path from UZV_Environment is joined directly with the fixed log file name,
			// so that path must already end with a separator.
			Lbl_Info_3.Text = "Sie finden diese Fehlermeldung(en) mit zusätzlichen Hinweisen auch in der Logdatei\n" +
				UZV_Environment.GetLogPath() + "EasyTime.log\nFalls notwendig, senden Sie diese Datei bitte an den EasyTime-Support.";
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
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
		private void InitializeComponent() {
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.But_OK = new System.Windows.Forms.Button();
			this.Lbl_Info_1 = new System.Windows.Forms.Label();
			this.Lbl_Info_3 = new System.Windows.Forms.Label();
			this.PBox_Icon = new System.Windows.Forms.PictureBox();
			this.Lbl_Info_2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.PBox_Icon)).BeginInit();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBox1.Location = new System.Drawing.Point(12, 113);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.Size = new System.Drawing.Size(507, 133);
			this.textBox1.TabIndex = 1;
			// 
			// But_OK
			// 
			this.But_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.But_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_OK.Location = new System.Drawing.Point(444, 314);
			this.But_OK.Name = "But_OK";
			this.But_OK.Size = new System.Drawing.Size(75, 23);
			this.But_OK.TabIndex = 0;
			this.But_OK.Text = "OK";
			this.But_OK.UseVisualStyleBackColor = true;
			// 
			// Lbl_Info_1
			// 
			this.Lbl_Info_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Lbl_Info_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Lbl_Info_1.Location = new System.Drawing.Point(59, 9);
			this.Lbl_Info_1.Name = "Lbl_Info_1";
			this.Lbl_Info_1.Size = new System.Drawing.Size(461, 35);
			this.Lbl_Info_1.TabIndex = 2;
			this.Lbl_Info_1.Text = "Beim Starten ist ein Problem aufgetreten. Eine Beschreibung finden Sie unten.";
			// 
			// Lbl_Info_3
			// 
			this.Lbl_Info_3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Lbl_Info_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Lbl_Info_3.Location = new System.Drawing.Point(12, 257);
			this.Lbl_Info_3.Name = "Lbl_Info_3";
			this.Lbl_Info_3.Size = new System.Drawing.Size(507, 42);
			this.Lbl_Info_3.TabIndex = 3;
			// 
			// PBox_Icon
			// 
			this.PBox_Icon.Location = new System.Drawing.Point(12, 12);
			this.PBox_Icon.Name = "PBox_Icon";
			this.PBox_Icon.Size = new System.Drawing.Size(32, 32);
			this.PBox_Icon.TabIndex = 4;
			this.PBox_Icon.TabStop = false;
			// 
			// Lbl_Info_2
			// 
			this.Lbl_Info_2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Lbl_Info_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Lbl_Info_2.Location = new System.Drawing.Point(59, 44);
			this.Lbl_Info_2.Name = "Lbl_Info_2";
			this.Lbl_Info_2.Size = new System.Drawing.Size(461, 63);
			this.Lbl_Info_2.TabIndex = 5;
			this.Lbl_Info_2.Text = "Info zum weiteren Betrieb des Programms.";
			// 
			// Form_StartMessages
			// 
			this.AcceptButton = this.But_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(531, 349);
			this.Controls.Add(this.Lbl_Info_2);
			this.Controls.Add(this.PBox_Icon);
			this.Controls.Add(this.Lbl_Info_3);
			this.Controls.Add(this.Lbl_Info_1);
			this.Controls.Add(this.But_OK);
			this.Controls.Add(this.textBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_StartMessages";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Fehlermeldungen";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.PBox_Icon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Fills the dialog from the startup messages and logs each one with its exception text.
		/// The severity starts at 1, so an empty list shows the information level and the plural
		/// wording.
		/// </summary>
		public void SetMessages(IList<StartErrorInformation> messages) {
			int nMaxLevel = 1;
			string str = "";
			UZV_Log.Log("\nStartmeldungen:");
			foreach (StartErrorInformation info in messages) {
				// The dialog reflects the worst message, for example levels 1, 3 and 2 give 3.
				nMaxLevel = Math.Max(nMaxLevel, info.Level);
				// Each message is followed by a blank line. For "A" and "B" the text is
				// "A\n\nB\n\n", which becomes the lines A, "", B, "", "".
				str += info.Message;
				str += "\n\n";
				// A null exception text and an empty one are both logged with the no-exception
				// note.
				if (string.IsNullOrEmpty(info.ExceptionString)) UZV_Log.Log(info.Message + "\n(Keine Exception)");
				else UZV_Log.Log(info.Message + "\nFehlermeldung:\n" + info.ExceptionString);
			}
			// The text is split into Lines because a multiline TextBox breaks only on "\r\n", not
			// on a bare "\n".
			textBox1.Lines = str.Split('\n');
			// The caption is chosen only after all messages have been read, so it matches the
			// highest level.
			this.Text = UZV_Environment.GetErrorMsgCaption(nMaxLevel);
			// Only a count of exactly one gets the singular wording.
			if (messages.Count == 1)
				Lbl_Info_1.Text = "Beim Starten von EasyTime Unterrichtsverteilung ist ein Problem aufgetreten. Eine Beschreibung finden Sie unten.";
			else
				Lbl_Info_1.Text = "Beim Starten von EasyTime Unterrichtsverteilung sind Probleme aufgetreten. Eine Liste mit den Beschreibungen finden Sie unten.";

			// Levels mean 1 information, 2 warning, 3 error with a recommendation to quit.
			// Anything above 3 means the program cannot start.
			switch (nMaxLevel) {
			case 1:
				Lbl_Info_2.Text = "Sie können das Programm ohne Einschränkungen verwenden, sollten aber die genannten Punkte in nächster Zeit beheben.";
				// The system icons are converted to bitmaps because PictureBox.Image takes an
				// Image, not an Icon.
				PBox_Icon.Image = SystemIcons.Information.ToBitmap();
				break;
			case 2:
				Lbl_Info_2.Text = "Sie können das Programm verwenden, es kann aber zu Einschränkungen in der Funktionalität kommen.\n" +
					"Setzen Sie sich bitte mit dem Support in Verbindung.";
				PBox_Icon.Image = SystemIcons.Warning.ToBitmap();
				break;
			case 3:
				Lbl_Info_2.Text = "Das Programm ist lauffähig, aber es gibt Einschränkungen in der Funktionalität. Wir empfehlen, EasyTime zu beenden und "+
					"zunächst die Fehler zu beseitigen.\nSetzen Sie sich bitte mit dem Support in Verbindung.";
				PBox_Icon.Image = SystemIcons.Error.ToBitmap();
				break;
			// nMaxLevel never drops below 1, so only levels above 3 reach this branch. It shares
			// the error icon with level 3 and differs only in its text.
			default:
				Lbl_Info_2.Text = "Das Programm kann wegen der genannten Probleme leider nicht gestartet werden.\n" +
					"Setzen Sie sich bitte mit dem Support in Verbindung.";
				PBox_Icon.Image = SystemIcons.Error.ToBitmap();
				break;
			}
		}
		#endregion
	}
}
