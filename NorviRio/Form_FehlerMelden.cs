/*
 * A fixed-size dialog that shows a read-only rich-text info file loaded from the program folder
 * and offers two contact routes: a web page opened in the browser and a link that starts the mail
 * program. The close button returns DialogResult.OK and is the accept button, so Enter also closes
 * the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorviRio
{
	/// <summary>
	/// Zusammenfassung für Form_FehlerMelden.
	/// </summary>
	public class Form_FehlerMelden : System.Windows.Forms.Form
    {
        private RichTextBox RTxt_Info;
        private Button But_Homepage;
        private Button But_Schliessen;
        private LinkLabel Link_mail;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private Container components = null;

		public Form_FehlerMelden()
		{
			
			//
			// Für die Unterstützung des Windows Form-Designers ist dieser Aufruf erforderlich.
			//
			InitializeComponent();
            // This must come after InitializeComponent, which creates the box; a missing or
            // unreadable file throws out of the constructor, so no form is created.
            this.RTxt_Info.LoadFile(Application.StartupPath + "\\kondlg01.txr");
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. Der Inhalt 
        /// der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_FehlerMelden));
            this.RTxt_Info = new System.Windows.Forms.RichTextBox();
            this.But_Homepage = new System.Windows.Forms.Button();
            this.But_Schliessen = new System.Windows.Forms.Button();
            this.Link_mail = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // RTxt_Info
            // 
            this.RTxt_Info.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.RTxt_Info.BackColor = System.Drawing.SystemColors.Window;
            this.RTxt_Info.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RTxt_Info.Cursor = System.Windows.Forms.Cursors.Default;
            this.RTxt_Info.Location = new System.Drawing.Point(16, 8);
            this.RTxt_Info.Name = "RTxt_Info";
            this.RTxt_Info.ReadOnly = true;
            this.RTxt_Info.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.RTxt_Info.Size = new System.Drawing.Size(402, 578);
            this.RTxt_Info.TabIndex = 0;
            this.RTxt_Info.Text = "";
            // 
            // But_Homepage
            // 
            this.But_Homepage.BackColor = System.Drawing.SystemColors.Control;
            this.But_Homepage.Location = new System.Drawing.Point(96, 184);
            this.But_Homepage.Name = "But_Homepage";
            this.But_Homepage.Size = new System.Drawing.Size(248, 23);
            this.But_Homepage.TabIndex = 1;
            this.But_Homepage.Text = "Kontaktseite auf der Homepage öffnen";
            this.But_Homepage.UseVisualStyleBackColor = false;
            this.But_Homepage.Click += new System.EventHandler(this.But_Homepage_Click);
            // 
            // But_Schliessen
            // 
            this.But_Schliessen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.But_Schliessen.BackColor = System.Drawing.SystemColors.Control;
            this.But_Schliessen.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.But_Schliessen.Location = new System.Drawing.Point(176, 594);
            this.But_Schliessen.Name = "But_Schliessen";
            this.But_Schliessen.Size = new System.Drawing.Size(88, 23);
            this.But_Schliessen.TabIndex = 2;
            this.But_Schliessen.Text = "Schließen";
            this.But_Schliessen.UseVisualStyleBackColor = false;
            // 
            // Link_mail
            // 
            this.Link_mail.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Link_mail.Location = new System.Drawing.Point(72, 258);
            this.Link_mail.Name = "Link_mail";
            this.Link_mail.Size = new System.Drawing.Size(224, 16);
            this.Link_mail.TabIndex = 3;
            this.Link_mail.TabStop = true;
            this.Link_mail.Text = "et-support@schoolsoft.example";
            this.Link_mail.UseMnemonic = false;
            this.Link_mail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Link_mail_LinkClicked);
            // 
            // Form_FehlerMelden
            // 
            this.AcceptButton = this.But_Schliessen;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(434, 631);
            this.Controls.Add(this.Link_mail);
            this.Controls.Add(this.But_Schliessen);
            this.Controls.Add(this.But_Homepage);
            this.Controls.Add(this.RTxt_Info);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_FehlerMelden";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Problem oder Fehler mitteilen";
            this.ResumeLayout(false);

        }
        #endregion

        private void But_Homepage_Click(object sender, System.EventArgs e)
        {
        // Process.Start hands the address to the shell, which opens the default browser.
        System.Diagnostics.Process.Start("http://www.schoolsoft.example/index-software.php?aktion=fehlermeldung");
        }

        private void Link_mail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        // Delegates to a shared helper; nothing from the clicked link is passed along.
        FennoTec.UZV_Environment.OpenMailApplication();
        }

    }
}
