/*
 * Shows the dialog for deactivating a licence so it can be moved to another computer. The caller
 * sets DXC_LicObj and then DXC_Aktivierungsart; the latter chooses the explanatory text, the
 * window height and whether the online button is enabled. But_Online_Click checks user rights and
 * reads the serial number. It stops if there is no serial or the licence is not activated, then
 * contacts the web activation server through CheckLicence and DeactivateLicence. After a
 * successful server deactivation it writes two local licence values and the uninstall info.
 * Success is reported through DeaktivierungErfolgreich and the text in Lbl_Info_2.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LicProtector;

namespace FennoTec
{
	/// <summary>
	/// Zusammenfassung für Form_Deaktivierung.
	/// </summary>
	public class Form_Deaktivierung : System.Windows.Forms.Form
	{
		private LicProtectorDLL310 pLicObj;
		/// <summary>
		/// Set by the DXC_Aktivierungsart setter; the click handler overwrites it with Keine_Rechte
		/// when the rights check fails, or with Keine after a full deactivation.
		/// </summary>
		private Aktivierungsarten pAktivierungsart;
		private System.Windows.Forms.Button But_Schliessen;
		private System.Windows.Forms.Button But_Online;
		private System.Windows.Forms.Label Lbl_SubTitel_1;
		private System.Windows.Forms.Label Lbl_Info_1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label Lbl_Titel;
		private System.Windows.Forms.Label Lbl_Info_2;
		/// <summary>
		/// Becomes true only when the server deactivation and both local writes succeed; it stays
		/// false otherwise.
		/// </summary>
		private bool bErfolgreich;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form_Deaktivierung()
		{
			//
			// Erforderlich für Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		/// <summary>
		/// Bereinigen, alle verwendeten Ressourcen freigeben.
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

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form_Deaktivierung));
			this.But_Schliessen = new System.Windows.Forms.Button();
			this.But_Online = new System.Windows.Forms.Button();
			this.Lbl_SubTitel_1 = new System.Windows.Forms.Label();
			this.Lbl_Info_1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.Lbl_Titel = new System.Windows.Forms.Label();
			this.Lbl_Info_2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// But_Schliessen
			// 
			this.But_Schliessen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Schliessen.BackColor = System.Drawing.SystemColors.Control;
			this.But_Schliessen.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_Schliessen.Location = new System.Drawing.Point(144, 264);
			this.But_Schliessen.Name = "But_Schliessen";
			this.But_Schliessen.Size = new System.Drawing.Size(144, 23);
			this.But_Schliessen.TabIndex = 5;
			this.But_Schliessen.Text = "Fenster schließen";
			// 
			// But_Online
			// 
			this.But_Online.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Online.BackColor = System.Drawing.SystemColors.Control;
			this.But_Online.Location = new System.Drawing.Point(144, 224);
			this.But_Online.Name = "But_Online";
			this.But_Online.Size = new System.Drawing.Size(144, 23);
			this.But_Online.TabIndex = 36;
			this.But_Online.Text = "Online deaktivieren";
			this.But_Online.Click += new System.EventHandler(this.But_Online_Click);
			// 
			// Lbl_SubTitel_1
			// 
			this.Lbl_SubTitel_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.Lbl_SubTitel_1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_SubTitel_1.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_SubTitel_1.Location = new System.Drawing.Point(16, 64);
			this.Lbl_SubTitel_1.Name = "Lbl_SubTitel_1";
			this.Lbl_SubTitel_1.Size = new System.Drawing.Size(424, 24);
			this.Lbl_SubTitel_1.TabIndex = 40;
			this.Lbl_SubTitel_1.Text = "Warum deaktivieren?";
			// 
			// Lbl_Info_1
			// 
			this.Lbl_Info_1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Info_1.Location = new System.Drawing.Point(16, 88);
			this.Lbl_Info_1.Name = "Lbl_Info_1";
			this.Lbl_Info_1.Size = new System.Drawing.Size(424, 56);
			this.Lbl_Info_1.TabIndex = 39;
			this.Lbl_Info_1.Text = "Wenn Sie EasyTime Unterrichtsverteilung auf einen anderen Computer weiter benutze" +
				"n möchten, dann müssen Sie dazu Ihre Lizenz übertragen.";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 40);
			this.pictureBox1.TabIndex = 38;
			this.pictureBox1.TabStop = false;
			// 
			// Lbl_Titel
			// 
			this.Lbl_Titel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.Lbl_Titel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Titel.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_Titel.Location = new System.Drawing.Point(56, 24);
			this.Lbl_Titel.Name = "Lbl_Titel";
			this.Lbl_Titel.Size = new System.Drawing.Size(384, 24);
			this.Lbl_Titel.TabIndex = 37;
			this.Lbl_Titel.Text = "EasyTime Unterrichtsverteilung deaktivieren";
			// 
			// Lbl_Info_2
			// 
			this.Lbl_Info_2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.Lbl_Info_2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Info_2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Lbl_Info_2.Location = new System.Drawing.Point(16, 144);
			this.Lbl_Info_2.Name = "Lbl_Info_2";
			this.Lbl_Info_2.Size = new System.Drawing.Size(424, 72);
			this.Lbl_Info_2.TabIndex = 41;
			this.Lbl_Info_2.Text = "- Der Text wird programmmäßig gesetzt -";
			// 
			// Form_Deaktivierung
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.But_Schliessen;
			this.ClientSize = new System.Drawing.Size(450, 303);
			this.Controls.Add(this.Lbl_Info_2);
			this.Controls.Add(this.But_Online);
			this.Controls.Add(this.Lbl_SubTitel_1);
			this.Controls.Add(this.Lbl_Info_1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.Lbl_Titel);
			this.Controls.Add(this.But_Schliessen);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_Deaktivierung";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "EasyTime Unterrichtsverteilung deaktivieren";
			this.ResumeLayout(false);

		}
		#endregion

		private void But_Online_Click(object sender, System.EventArgs e)
		{
			// If the rights check fails, the handler records Keine_Rechte and leaves every licence
			// value untouched.
			if (! Class_Validating.PruefeRechteMsg("Deaktivierung des Programms nicht möglich"))
			{
				pAktivierungsart = Aktivierungsarten.Keine_Rechte;
				return;
			}

			// A value of 35 characters or more is cut to its first 35, so a 40-character value
			// keeps 35; null means no licence was entered.
			string SerienNr = pLicObj.GetVal("U5001", "KYS");
			if (SerienNr != null && SerienNr.Length >= 35)
				SerienNr = SerienNr.Substring(0, 35);
			if (SerienNr == null)
			{
				System.Windows.Forms.MessageBox.Show("Sie haben Ihr Programm noch nicht lizenziert. Eine Deaktivierung ist daher nicht notwendig.",
					"Keine Deaktivierung notwendig", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// The early exit applies only when validation returns OK. It happens if RemainingDays
			// is 0 or more, or the web activation state is anything other than 2. A failed
			// validation continues to the server call.
			if (pLicObj.Validate("U5001","",true) == LPStatusDLL310.LPDLL310_OK)
			{
				if (pLicObj.RemainingDays("U5001") >= 0 || pLicObj.GetWebActivation("U5001") != 2)
				{
					System.Windows.Forms.MessageBox.Show("Das Programm ist noch nicht aktiviert. Eine Deaktivierung ist daher nicht notwendig.",
						"Keine Deaktivierung notwendig", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}

			Lbl_Info_2.Text = "Das Programm verbindet sich mit unserem Web Aktivation Server. Bitte haben Sie einen Moment Gedult.";
			Lbl_Info_2.ForeColor = Color.Blue;

			// The licence object's web activation pages are hidden during the check and switched
			// back on right after it.
			pLicObj.ShowWAProgressPage = false;
			pLicObj.ShowWAStartPage = false;
			pLicObj.ShowWAResultPage = false;
			string Meld;
			LPStatusDLL310 ErrorCode = pLicObj.CheckLicence("",SerienNr,"U5001",true);
			
			// A proxy error or status 3018 is treated as OK, so deactivation is still attempted.
			if (ErrorCode == LPStatusDLL310.LPDLL310_WAPROXYERROR ||
				Convert.ToInt32(ErrorCode) == 3018)
				ErrorCode = LPStatusDLL310.LPDLL310_OK;

			pLicObj.ShowWAProgressPage = true;
			pLicObj.ShowWAStartPage = true;
			pLicObj.ShowWAResultPage = true;

			// On a service error no deactivation is attempted. Every other non-OK code falls
			// through to the final else branch, which shows the code.
			if (ErrorCode == LPStatusDLL310.LPDLL310_WASERVICEERROR)
			{
				Meld = "Der Web Aktivation Server konnte nicht erreicht werden. Bitte versuchen Sie es später noch einmal.";
				Lbl_Info_2.Text = Meld;
				Lbl_Info_2.ForeColor = Color.Red;
			}

			else if (ErrorCode == LPStatusDLL310.LPDLL310_OK)
			{ErrorCode = pLicObj.DeactivateLicence("",SerienNr);}


			if ( ErrorCode == LPStatusDLL310.LPDLL310_OK)
			{
				// 7 Tage in die Zukunft setzen
				System.DateTime Heute = System.DateTime.Now;
				// The date is formatted as four-digit year, two-digit month and two-digit day
				// joined by hyphens, so month 3 and day 9 become 03 and 09.
				Heute = Heute.AddDays(7);
				Meld = Heute.Year.ToString("0000") + "-" + Heute.Month.ToString("00") + "-" + Heute.Day.ToString("00");
				ErrorCode = pLicObj.SetVal("U5001","EXO",Meld);
				// Step records which local write failed: "1" for the first write and "2" for the
				// second. An empty value means both succeeded. ErrorCode then holds the failing
				// write's status for the message.
				string Step = "";
				if (ErrorCode == LPStatusDLL310.LPDLL310_OK)
				{
					ErrorCode = pLicObj.SetVal("U5001","WST","1");
					if (ErrorCode != LPStatusDLL310.LPDLL310_OK)
					{Step = "2";}
				}
				else
				{Step = "1";}

				if (Step == "")
				{
					Meld = "EasyTime Unterrichtsverwaltung wurde erfolgreich deaktiviert. Sie können das Programm nun auf einem anderen Computer " +
						"installieren und dort aktivieren.\nDie Zeitlimitierung auf diesem Computer wurde wieder gestartet.";
					pAktivierungsart = Aktivierungsarten.Keine;
					bErfolgreich = true;
					Lbl_Info_2.Text = Meld;
					Lbl_Info_2.ForeColor = SystemColors.ControlText;
					// Writes the uninstall info with empty strings and the Keine state.
					Class_Registry.WriteUninstallInfo("","","",pAktivierungsart);
				}
				else
				{
					Meld = "FEHLER:\nDas Programm wurde beim Web Activation Server deaktiviert, aber es trat " + 
						"ein lokaler Fehler beim Zurücksetzen der Lizenz auf!\nDer Fehlercode lautet: 'Step " + Step + 
						": " + ErrorCode.ToString() + "'.\nMelden Sie diesen Fehler mit Angabe der Fehlernummer bitte dem Support für weitere Hilfe.";
					// The window is enlarged to make room for the longer error text.
					this.Height = 360;
					Lbl_Info_2.Text = Meld;
					Lbl_Info_2.ForeColor = Color.Red;
					Lbl_Info_2.Font = new Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				}
			}
			else
			{
				Meld = "Das Programm konnte nicht deaktiviert werden. Der Web Activation Server gab den Fehlercode " + ErrorCode.ToString() + " zurück.";
				Lbl_Info_2.Text = Meld;
				Lbl_Info_2.ForeColor = Color.Red;				
			}
		}
		public LicProtectorDLL310 DXC_LicObj
		{
			set
			{pLicObj = value;}
		}

		public bool DeaktivierungErfolgreich
		{
			get
			{return bErfolgreich;}
		}

		public Aktivierungsarten DXC_Aktivierungsart
		{
			set
			{pAktivierungsart = value;
				// Only AktOnline enables the online button. Every other value, including Keine and
				// Keine_Rechte, falls to the default text and a height of 304.
				switch (pAktivierungsart)
				{
					case Aktivierungsarten.AktOnline:
						Lbl_Info_2.Text = "Sie haben EasyTime Unterrichtsverteilung auf diesem Computer online aktiviert. Daher können Sie das Programm " + 
							"nun auch ganz bequem online wieder deaktivieren. Drücken Sie dazu auf den Knopf [Online deaktivieren]";
						this.Height = 328;
						But_Online.Enabled = true;
						break;
					case Aktivierungsarten.AktLokal:
						Lbl_Info_2.Text = "Sie haben EasyTime Unterrichtsverteilung auf diesem Computer manuell mit Aktivierungscodes aktiviert, die wir Ihnen per Mail oder " + 
							"per Post zugesandt haben. Um das Programm auf einen anderen Computer transferieren zu können, müssen Sie es deinstallieren " + 
							"und dem EasyTime-Support das Deinstallationsprotokoll schicken. Bitte lesen Sie zuvor gründlich die Hilfe zu diesem Thema.";
						this.Height = 360;
						But_Online.Enabled = false;
						break;
					default:
						Lbl_Info_2.Text = "Auf diesem Computer haben Sie EasyTime Unterrichtsverteilung noch nicht aktiviert. " +
							"Eine Deaktivierung ist daher nicht notwendig.";													
						this.Height = 304;
						But_Online.Enabled = false;
						break;
				}
			}
		}
	}
}
