/*
 * Provides two fixed-size info dialogs and a borderless start screen for a WinForms program. Each
 * dialog fills a read-only rich text box from a file beside the executable when it is constructed.
 * Its button opens a web page and its close button returns DialogResult.OK. The start screen shows
 * the program version and takes status text from any thread by marshalling it to the UI thread. It
 * draws three nested border rectangles over its background.
 */
namespace NorviRio
{
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Diagnostics;
  using FennoTec;

  public class Form_Empfehlung : System.Windows.Forms.Form
  {
    private System.Windows.Forms.RichTextBox RTxt_Info;
    private System.Windows.Forms.Button But_Homepage;
    private System.Windows.Forms.Button But_Schliessen;
		private System.ComponentModel.Container components = null;

    public Form_Empfehlung()
    {
      InitializeComponent();
      // LoadFile with only a path expects rich text format, so a missing or non-RTF file throws
      // here and the dialog is never created.
      RTxt_Info.LoadFile(Application.StartupPath + "\\kondlg04.txr");
    }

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

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Empfehlung));
      this.RTxt_Info = new System.Windows.Forms.RichTextBox();
      this.But_Homepage = new System.Windows.Forms.Button();
      this.But_Schliessen = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // RTxt_Info
      // 
      this.RTxt_Info.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
      this.RTxt_Info.BackColor = System.Drawing.SystemColors.Window;
      this.RTxt_Info.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.RTxt_Info.Cursor = System.Windows.Forms.Cursors.Default;
      this.RTxt_Info.Location = new System.Drawing.Point(16, 8);
      this.RTxt_Info.Name = "RTxt_Info";
      this.RTxt_Info.ReadOnly = true;
      this.RTxt_Info.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
      this.RTxt_Info.Size = new System.Drawing.Size(402, 226);
      this.RTxt_Info.TabIndex = 0;
      this.RTxt_Info.Text = "";
      // 
      // But_Homepage
      // 
      this.But_Homepage.BackColor = System.Drawing.SystemColors.Control;
      this.But_Homepage.Location = new System.Drawing.Point(96, 192);
      this.But_Homepage.Name = "But_Homepage";
      this.But_Homepage.Size = new System.Drawing.Size(248, 23);
      this.But_Homepage.TabIndex = 1;
      this.But_Homepage.Text = "Kontaktseite auf der Homepage öffnen";
      this.But_Homepage.UseVisualStyleBackColor = false;
      this.But_Homepage.Click += new System.EventHandler(this.But_Homepage_Click);
      // 
      // But_Schliessen
      // 
      this.But_Schliessen.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.But_Schliessen.BackColor = System.Drawing.SystemColors.Control;
      this.But_Schliessen.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.But_Schliessen.Location = new System.Drawing.Point(176, 242);
      this.But_Schliessen.Name = "But_Schliessen";
      this.But_Schliessen.Size = new System.Drawing.Size(88, 23);
      this.But_Schliessen.TabIndex = 2;
      this.But_Schliessen.Text = "Schließen";
      this.But_Schliessen.UseVisualStyleBackColor = false;
      // 
      // Form_Empfehlung
      // 
      this.AcceptButton = this.But_Schliessen;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.BackColor = System.Drawing.SystemColors.Window;
      this.ClientSize = new System.Drawing.Size(434, 279);
      this.Controls.Add(this.But_Schliessen);
      this.Controls.Add(this.But_Homepage);
      this.Controls.Add(this.RTxt_Info);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Form_Empfehlung";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "EasyTime Unterrichtsverteilung empfehlen";
      this.ResumeLayout(false);
    }

    private void But_Homepage_Click(object sender, System.EventArgs e)
    {
      // Process.Start with a URL leaves the page to the system's default browser.
      Process.Start("http://www.stundenplan-software.example/index-software.php?aktion=empfehlen");
    }
  }

  public class Form_WunschMelden : System.Windows.Forms.Form
  {
    private System.Windows.Forms.RichTextBox RTxt_Info;
    private System.Windows.Forms.Button But_Homepage;
    private System.Windows.Forms.Button But_Schliessen;
    private System.Windows.Forms.LinkLabel Link_mail;
		private System.ComponentModel.Container components = null;

    public Form_WunschMelden()
    {
      this.InitializeComponent();
      // The same rule applies: this file must be valid rich text or construction fails.
      this.RTxt_Info.LoadFile(Application.StartupPath + "\\kondlg02.txr");
    }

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

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_WunschMelden));
      this.RTxt_Info = new System.Windows.Forms.RichTextBox();
      this.But_Homepage = new System.Windows.Forms.Button();
      this.But_Schliessen = new System.Windows.Forms.Button();
      this.Link_mail = new System.Windows.Forms.LinkLabel();
      this.SuspendLayout();
      // 
      // RTxt_Info
      // 
      this.RTxt_Info.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
      this.RTxt_Info.BackColor = System.Drawing.SystemColors.Window;
      this.RTxt_Info.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.RTxt_Info.Cursor = System.Windows.Forms.Cursors.Default;
      this.RTxt_Info.Location = new System.Drawing.Point(16, 8);
      this.RTxt_Info.Name = "RTxt_Info";
      this.RTxt_Info.ReadOnly = true;
      this.RTxt_Info.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
      this.RTxt_Info.Size = new System.Drawing.Size(402, 522);
      this.RTxt_Info.TabIndex = 0;
      this.RTxt_Info.Text = "";
      // 
      // But_Homepage
      // 
      this.But_Homepage.BackColor = System.Drawing.SystemColors.Control;
      this.But_Homepage.Location = new System.Drawing.Point(96, 171);
      this.But_Homepage.Name = "But_Homepage";
      this.But_Homepage.Size = new System.Drawing.Size(248, 23);
      this.But_Homepage.TabIndex = 1;
      this.But_Homepage.Text = "Kontaktseite auf der Homepage öffnen";
      this.But_Homepage.UseVisualStyleBackColor = false;
      this.But_Homepage.Click += new System.EventHandler(this.But_Homepage_Click);
      // 
      // But_Schliessen
      // 
      this.But_Schliessen.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.But_Schliessen.BackColor = System.Drawing.SystemColors.Control;
      this.But_Schliessen.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.But_Schliessen.Location = new System.Drawing.Point(176, 538);
      this.But_Schliessen.Name = "But_Schliessen";
      this.But_Schliessen.Size = new System.Drawing.Size(88, 23);
      this.But_Schliessen.TabIndex = 2;
      this.But_Schliessen.Text = "Schließen";
      this.But_Schliessen.UseVisualStyleBackColor = false;
      // 
      // Link_mail
      // 
      this.Link_mail.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Link_mail.Location = new System.Drawing.Point(72, 243);
      this.Link_mail.Name = "Link_mail";
      this.Link_mail.Size = new System.Drawing.Size(224, 16);
      this.Link_mail.TabIndex = 3;
      this.Link_mail.TabStop = true;
      this.Link_mail.Text = "et-support@stundenplan-software.example";
      this.Link_mail.UseMnemonic = false;
      this.Link_mail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Link_mail_LinkClicked);
      // 
      // Form_WunschMelden
      // 
      this.AcceptButton = this.But_Schliessen;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.BackColor = System.Drawing.SystemColors.Window;
      this.ClientSize = new System.Drawing.Size(434, 575);
      this.Controls.Add(this.Link_mail);
      this.Controls.Add(this.But_Schliessen);
      this.Controls.Add(this.But_Homepage);
      this.Controls.Add(this.RTxt_Info);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Form_WunschMelden";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Wunsch mitteilen";
      this.ResumeLayout(false);
    }

    private void But_Homepage_Click(object sender, System.EventArgs e)
    {
      Process.Start("http://www.stundenplan-software.example/index-software.php?aktion=wunschmeldung");
    }

    private void Link_mail_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
      // The link's text is not used; choosing the recipient and opening the mail client is left to
      // UZV_Environment.
      UZV_Environment.OpenMailApplication();
    }
  }

  public class Form_Startbildschirm : System.Windows.Forms.Form
  {
    private delegate void SetInformationDelegate(string info);
    /// <summary>
    /// This is built once in the constructor so that SetActionInformation can re-invoke itself on
    /// the UI thread.
    /// </summary>
    private SetInformationDelegate setActionInformation;
		private System.ComponentModel.IContainer components;

    /// <summary>
    /// DrawRectangle covers x through x+width. So sRecBoerder1, with width 599 from 0, ends on
    /// column 599, the last of the 600-pixel client area.
    /// </summary>
    private static Rectangle sRecBoerder1 = new Rectangle (0, 0, 599, 399);
    private static Rectangle sRecBoerder2 = new Rectangle (2, 2, 596, 396);
    private static Rectangle sRecBoerder3 = new Rectangle (5, 5, 590, 390);
    private static Pen sLinePen1 = new Pen(Color.Black, 1);
    private static Pen sLinePen2 = new Pen(Color.DarkBlue, 2);
    private static Pen sLinePen3 = new Pen(Color.LightSteelBlue, 4);

    private System.Windows.Forms.PictureBox pbLogo;
    protected System.Windows.Forms.Label EntryHeadline;
    private System.Windows.Forms.Label Label_Version;
    private System.Windows.Forms.Label Label_ActionInfo;
    private System.Windows.Forms.Label Label_CopyrightInfo;

    public Form_Startbildschirm()
	  {
      this.InitializeComponent();
      // This replaces the designer placeholder "Version 0.0".
      this.Label_Version.Text = "Version " +  UZV_Environment.ProgrammVersion;
      this.setActionInformation = new SetInformationDelegate(SetActionInformation);
	  }

    public void SetActionInformation(string info)
    {
      // Invoke is synchronous, so a worker thread calling this waits until the UI thread has set
      // the label.
      if (this.InvokeRequired)
      {
        this.Invoke(this.setActionInformation, new Object[] { info} );
      }
      else
      {
        this.Label_ActionInfo.Text= info;
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      Graphics g = e.Graphics;
      // The widest pen is drawn first so the narrower borders land on top of it. base.OnPaint runs
      // last, so Paint handlers draw over the frame.
      g.DrawRectangle(Form_Startbildschirm.sLinePen3, Form_Startbildschirm.sRecBoerder3);
      g.DrawRectangle(Form_Startbildschirm.sLinePen2, Form_Startbildschirm.sRecBoerder2);
      g.DrawRectangle(Form_Startbildschirm.sLinePen1, Form_Startbildschirm.sRecBoerder1);
      base.OnPaint(e);
    }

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

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Startbildschirm));
      this.pbLogo = new System.Windows.Forms.PictureBox();
      this.EntryHeadline = new System.Windows.Forms.Label();
      this.Label_Version = new System.Windows.Forms.Label();
      this.Label_ActionInfo = new System.Windows.Forms.Label();
      this.Label_CopyrightInfo = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
      this.SuspendLayout();
      // 
      // pbLogo
      // 
      this.pbLogo.BackColor = System.Drawing.Color.Transparent;
      this.pbLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbLogo.Image")));
      this.pbLogo.Location = new System.Drawing.Point(20, 20);
      this.pbLogo.Name = "pbLogo";
      this.pbLogo.Size = new System.Drawing.Size(80, 80);
      this.pbLogo.TabIndex = 24;
      this.pbLogo.TabStop = false;
      // 
      // EntryHeadline
      // 
      this.EntryHeadline.BackColor = System.Drawing.Color.Transparent;
      this.EntryHeadline.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.EntryHeadline.ForeColor = System.Drawing.Color.DarkBlue;
      this.EntryHeadline.Location = new System.Drawing.Point(109, 32);
      this.EntryHeadline.Name = "EntryHeadline";
      this.EntryHeadline.Size = new System.Drawing.Size(487, 55);
      this.EntryHeadline.TabIndex = 23;
      this.EntryHeadline.Text = "EasyTime Unterrichtsverteilung";
      // 
      // Label_Version
      // 
      this.Label_Version.AutoSize = true;
      this.Label_Version.BackColor = System.Drawing.Color.Transparent;
      this.Label_Version.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Label_Version.Location = new System.Drawing.Point(111, 81);
      this.Label_Version.Name = "Label_Version";
      this.Label_Version.Size = new System.Drawing.Size(105, 24);
      this.Label_Version.TabIndex = 25;
      this.Label_Version.Text = "Version 0.0";
      // 
      // Label_ActionInfo
      // 
      this.Label_ActionInfo.AutoSize = true;
      this.Label_ActionInfo.BackColor = System.Drawing.Color.Transparent;
      this.Label_ActionInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Label_ActionInfo.Location = new System.Drawing.Point(111, 158);
      this.Label_ActionInfo.Name = "Label_ActionInfo";
      this.Label_ActionInfo.Size = new System.Drawing.Size(136, 20);
      this.Label_ActionInfo.TabIndex = 26;
      this.Label_ActionInfo.Text = "Programm startet.";
      // 
      // Label_CopyrightInfo
      // 
      this.Label_CopyrightInfo.AutoSize = true;
      this.Label_CopyrightInfo.BackColor = System.Drawing.Color.Transparent;
      this.Label_CopyrightInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Label_CopyrightInfo.Location = new System.Drawing.Point(111, 318);
      this.Label_CopyrightInfo.Name = "Label_CopyrightInfo";
      this.Label_CopyrightInfo.Size = new System.Drawing.Size(241, 40);
      this.Label_CopyrightInfo.TabIndex = 27;
      this.Label_CopyrightInfo.Text = "(c) BririTra GmbH 2004 - 2015\r\nAlle Rechte vorbehalten";
      // 
      // Form_Startbildschirm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.WhiteSmoke;
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.ClientSize = new System.Drawing.Size(600, 400);
      this.ControlBox = false;
      this.Controls.Add(this.Label_CopyrightInfo);
      this.Controls.Add(this.Label_ActionInfo);
      this.Controls.Add(this.Label_Version);
      this.Controls.Add(this.pbLogo);
      this.Controls.Add(this.EntryHeadline);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "Form_Startbildschirm";
      this.Padding = new System.Windows.Forms.Padding(1);
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "EasyTime Start";
      this.TopMost = true;
      this.TransparencyKey = System.Drawing.Color.Transparent;
      ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }

}
