/*
 * Lets the user enter a buyer name and license number and activates the product through the
 * inherited license object mLicObj. But_Lizenz_Click runs a fixed chain of checks: write rights,
 * whether product U5001 already validates, both fields filled, then ApplyActivationKey with each
 * known failure status turned into its own message. On success the buyer name is stored, a success
 * form is shown and its activation type is copied into pAktivierungsart. Callers read the outcome
 * afterwards through DXC_LizenzierungErfolgreich, which validates again, and DXC_Aktivierungsart.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LicProtector;


namespace FennoTec
{
	// ---------------- Eingabemaske zur Eingabe der Lizenznummer ------------------
	//
	// Das Programm zeigt diese Eingabemaske im WizardIf aktiv an, wenn der
	// Benutzer die Demo-Version erwirbt. Gibt der Benutzer eine giltige
	// Lizenznummer ein, wird die Lizenzierung vorgenommen.
	// Dieselbe Maske wird auch benutzt, um die Lizenzerierung bei einem schon
	// gekauften Programm durchzuführen, wenn der Benutzer eine Lizenznummer aus
	// dem im Programm integrierten Menu "Produkt lizenzieren" eingibt.
	//
	public class Form_LizenzEingeben : FennoTec.Form_LizenzDialogBase
	{
		// UI Components
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label Lbl_Titel;
		private System.Windows.Forms.Label Lbl_Info_1;
		private System.Windows.Forms.Label Lbl_Info_2;
		private System.Windows.Forms.Label Lbl_Name_Kaeufer;
		private System.Windows.Forms.TextBox Txt_Name_Kaeufer;
		private System.Windows.Forms.Label Lbl_Info_Name_Kaeufer;
		private System.Windows.Forms.TextBox Txt_Lizenznummer;
		private System.Windows.Forms.Label Lbl_Lizenznummer;
		private System.Windows.Forms.Button But_Lizenz;
		private System.Windows.Forms.Button But_Schliessen;
		// Others
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Starts as Keine and changes only to Keine_Rechte when the rights check fails or to the
		/// success form's value after activation; every other early return leaves it unchanged.
		/// </summary>
		private FennoTec.Aktivierungsarten pAktivierungsart;
		//
		// ********************* Konstruktor ***********************
		//
		public Form_LizenzEingeben()
		{
			InitializeComponent();
			pAktivierungsart = Aktivierungsarten.Keine;
		}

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

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Erforderliche Methode f? den Designer - Unterst?tzung
		/// Der Inhalt der Methode mu? nicht mit dem Code-Editor ge?dert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_LizenzEingeben));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.Lbl_Titel = new System.Windows.Forms.Label();
			this.Lbl_Info_1 = new System.Windows.Forms.Label();
			this.Lbl_Info_2 = new System.Windows.Forms.Label();
			this.Lbl_Name_Kaeufer = new System.Windows.Forms.Label();
			this.Txt_Name_Kaeufer = new System.Windows.Forms.TextBox();
			this.Lbl_Info_Name_Kaeufer = new System.Windows.Forms.Label();
			this.Txt_Lizenznummer = new System.Windows.Forms.TextBox();
			this.Lbl_Lizenznummer = new System.Windows.Forms.Label();
			this.But_Lizenz = new System.Windows.Forms.Button();
			this.But_Schliessen = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 40);
			this.pictureBox1.TabIndex = 25;
			this.pictureBox1.TabStop = false;
			// 
			// Lbl_Titel
			// 
			this.Lbl_Titel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Lbl_Titel.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_Titel.Location = new System.Drawing.Point(56, 24);
			this.Lbl_Titel.Name = "Lbl_Titel";
			this.Lbl_Titel.Size = new System.Drawing.Size(272, 24);
			this.Lbl_Titel.TabIndex = 24;
			this.Lbl_Titel.Text = "Eingabe der Lizenznummer";
			// 
			// Lbl_Info_1
			// 
			this.Lbl_Info_1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Lbl_Info_1.Location = new System.Drawing.Point(16, 64);
			this.Lbl_Info_1.Name = "Lbl_Info_1";
			this.Lbl_Info_1.Size = new System.Drawing.Size(312, 40);
			this.Lbl_Info_1.TabIndex = 26;
			this.Lbl_Info_1.Text = "Tragen Sie in die beiden Eingabefelder den Namen des Käufers und die Lizenznummer" +
				" ein.";
			// 
			// Lbl_Info_2
			// 
			this.Lbl_Info_2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Lbl_Info_2.Location = new System.Drawing.Point(16, 104);
			this.Lbl_Info_2.Name = "Lbl_Info_2";
			this.Lbl_Info_2.Size = new System.Drawing.Size(312, 24);
			this.Lbl_Info_2.TabIndex = 27;
			this.Lbl_Info_2.Text = "Drücken Sie dann auf \'Lizenz speichern\'.";
			// 
			// Lbl_Name_Kaeufer
			// 
			this.Lbl_Name_Kaeufer.Location = new System.Drawing.Point(16, 128);
			this.Lbl_Name_Kaeufer.Name = "Lbl_Name_Kaeufer";
			this.Lbl_Name_Kaeufer.Size = new System.Drawing.Size(240, 16);
			this.Lbl_Name_Kaeufer.TabIndex = 28;
			this.Lbl_Name_Kaeufer.Text = "Name des Käufers:";
			// 
			// Txt_Name_Kaeufer
			// 
			this.Txt_Name_Kaeufer.Location = new System.Drawing.Point(16, 144);
			this.Txt_Name_Kaeufer.Name = "Txt_Name_Kaeufer";
			this.Txt_Name_Kaeufer.Size = new System.Drawing.Size(296, 20);
			this.Txt_Name_Kaeufer.TabIndex = 29;
			// 
			// Lbl_Info_Name_Kaeufer
			// 
			this.Lbl_Info_Name_Kaeufer.Location = new System.Drawing.Point(16, 168);
			this.Lbl_Info_Name_Kaeufer.Name = "Lbl_Info_Name_Kaeufer";
			this.Lbl_Info_Name_Kaeufer.Size = new System.Drawing.Size(312, 40);
			this.Lbl_Info_Name_Kaeufer.TabIndex = 30;
			this.Lbl_Info_Name_Kaeufer.Text = "(Wenn Sie dieses Programm privat gekauft haben, tragen Sie hier Ihren Namen ein." +
				" Ansonsten ist es der Name der Schule oder Institution, für die das Produkt erwo" +
				"rben wurde.)";
			// 
			// Txt_Lizenznummer
			// 
			this.Txt_Lizenznummer.Location = new System.Drawing.Point(16, 232);
			this.Txt_Lizenznummer.Name = "Txt_Lizenznummer";
			this.Txt_Lizenznummer.Size = new System.Drawing.Size(296, 20);
			this.Txt_Lizenznummer.TabIndex = 31;
			// 
			// Lbl_Lizenznummer
			// 
			this.Lbl_Lizenznummer.Location = new System.Drawing.Point(16, 216);
			this.Lbl_Lizenznummer.Name = "Lbl_Lizenznummer";
			this.Lbl_Lizenznummer.Size = new System.Drawing.Size(128, 16);
			this.Lbl_Lizenznummer.TabIndex = 32;
			this.Lbl_Lizenznummer.Text = "Lizenznummer:";
			// 
			// But_Lizenz
			// 
			this.But_Lizenz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Lizenz.BackColor = System.Drawing.SystemColors.Control;
			this.But_Lizenz.Location = new System.Drawing.Point(160, 256);
			this.But_Lizenz.Name = "But_Lizenz";
			this.But_Lizenz.Size = new System.Drawing.Size(152, 23);
			this.But_Lizenz.TabIndex = 33;
			this.But_Lizenz.Text = "Lizenznummer speichern";
			this.But_Lizenz.UseVisualStyleBackColor = false;
			this.But_Lizenz.Click += new System.EventHandler(this.But_Lizenz_Click);
			// 
			// But_Schliessen
			// 
			this.But_Schliessen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Schliessen.BackColor = System.Drawing.SystemColors.Control;
			this.But_Schliessen.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_Schliessen.Location = new System.Drawing.Point(88, 304);
			this.But_Schliessen.Name = "But_Schliessen";
			this.But_Schliessen.Size = new System.Drawing.Size(144, 23);
			this.But_Schliessen.TabIndex = 34;
			this.But_Schliessen.Text = "Fenster schließen";
			this.But_Schliessen.UseVisualStyleBackColor = false;
			// 
			// Form_LizenzEingeben
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.CancelButton = this.But_Schliessen;
			this.ClientSize = new System.Drawing.Size(330, 343);
			this.Controls.Add(this.But_Schliessen);
			this.Controls.Add(this.But_Lizenz);
			this.Controls.Add(this.Lbl_Lizenznummer);
			this.Controls.Add(this.Txt_Lizenznummer);
			this.Controls.Add(this.Lbl_Info_Name_Kaeufer);
			this.Controls.Add(this.Txt_Name_Kaeufer);
			this.Controls.Add(this.Lbl_Name_Kaeufer);
			this.Controls.Add(this.Lbl_Info_2);
			this.Controls.Add(this.Lbl_Info_1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.Lbl_Titel);
			this.Name = "Form_LizenzEingeben";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Eingabe der Lizenznummer";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


	
		// ******************** Beginn User-Code **********************************

		// ************************** But_Lizenz_Click ****************************
		/// <summary>
		/// 
		/// Sobald der Benutzer auf den Knopf "Lizenz speichern" im Formular klickt,
		/// lizenziert die Prozedur die Software (falls alle eingegebenen Daten fehlerfrei
		/// sind).
		/// 
		/// </summary>
		/// <param name="sender">Das ausgelöste Ereignis</param>
		/// <param name="e">Ignoriert</param>
		private void But_Lizenz_Click(object sender, System.EventArgs e)
		{

			// Runs first so that no license action is attempted when the files or registry can't
			// be written; PruefeRechteMsg has already shown the reason.
			if(! Class_Validating.PruefeRechteMsg("Lizenzierung des Programms nicht möglich"))
			{
				pAktivierungsart = Aktivierungsarten.Keine_Rechte;
				return;
			}


			// Frage ob bereits lizenziert
			if (mLicObj.Validate("U5001","",true) == LPStatusDLL310.LPStatus_Success)
			{
				// Reached when Validate for U5001 already reports success; the method stops here
				// without applying the entered number and leaves pAktivierungsart as it was.
				MessageBox.Show("Das Programm ist bereits lizenziert. Sie brauchen " +
					"die Lizenzierung nicht noch einmal durchzuführen.",
					"Programm bereits lizenziert",MessageBoxButtons.OK,MessageBoxIcon.Information);
				Txt_Name_Kaeufer.Focus();
				return;
			}

			// Prüfen, ob der Benutzer im Textfeld für den Namen des Käufers einen Namen eingetragen hat
			if(Txt_Name_Kaeufer.Text == "")
			{
				MessageBox.Show("Sie haben noch keinen Namen eingegeben. Bitte holen Sie diese " +
					"Eingabe noch nach.",
					"Fehlende Eingabe",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				Txt_Name_Kaeufer.Focus();
				return;
			}

			// Prüfen, ob der Benutzer im Textfeld für die Lizenznummer eine Nummer eingetragen hat.
			if(Txt_Lizenznummer.Text == "")
			{
				MessageBox.Show("Sie haben noch keine Lizenznummer eingegeben. Bitte holen Sie diese " +
					"Eingabe noch nach.",
					"Fehlende Eingabe",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				Txt_Lizenznummer.Focus();
				return;
			}
			// Holds the status of ApplyActivationKey; three known failure statuses each get a
			// specific message, and any other non-success status is shown with its enum name as
			// error number.
			LPStatusDLL310 Antwort;  // result of actions with LicProtector-OCX

			// Aktivierung
			Antwort = mLicObj.ApplyActivationKey(Txt_Lizenznummer.Text);

			// The status checks run in sequence and each one returns, so a click shows at most one
			// error message.
			if (Antwort == LPStatusDLL310.LPStatus_InvalidLicenseKey)
			{
				MessageBox.Show("Die von Ihnen eingegebene Lizenznummer konnte nicht gelesen werden. " +
					"Bitte überprüfen Sie Ihre Eingabe und versuchen Sie es noch einmal. " +
					"Achten Sie dabei auch auf Groß- und Kleinschreibung der Buchstaben.",
					"Falsche Lizenznummer",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return;

			}
			if (Antwort == LPStatusDLL310.LPStatus_SystemKeyIsInvalid)
			{
				MessageBox.Show("Die von Ihnen eingegebene Lizenznummer wurde auf diesem Computer bereits verwendet. " +
					"Sie können das Programm mit dieser Lizenznummer auf diesem Computer nicht noch einmal lizenzieren.",
					"Alte Lizenznummer",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			if (Antwort == LPStatusDLL310.LPStatus_LpKeyNotValidOrIncompatible)
			{
				MessageBox.Show("Beim Versuch, die Software zu lizenzieren, trat ein Fehler auf. " +
					"Wahrscheinlich haben Sie die Lizenznummer einer früheren EasyTime-Version " +
					"verwendet.\n\n Bitte überprüfen Sie die Lizenznummer auf Ihre Richtigkeit. " +
					"Wenn Sie sicher sind, dass Sie die verwendete Lizenznummer für diese EasyTime-Version " +
					"erhalten haben, setzen Sie sich bitte mit dem Support in Verbindung.",
					"Fehler bei der Lizenzierung",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return;
			}
			// Catch-all for statuses not handled above; Antwort.ToString() gives the enum member
			// name, which the user is asked to pass on.
			if (Antwort != LPStatusDLL310.LPStatus_Success)
			{
				MessageBox.Show("Beim Versuch, die Software zu lizenzieren, trat ein unerwarteter Fehler auf " +
					"(Fehlernummer "+Antwort.ToString()+"). Bitte setzen Sie sich unter Angabe der Fehlernummer " +
					"mit dem Support in Verbindung.",
					"Fehler bei der Lizenzierung",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return;
			}

			// Erfolgreiche Lizenzierung Fenster anzeigen
			Form_LizenzErfolgreich Frm_ErfolgreicheDemoInstallierung = new Form_LizenzErfolgreich();
			// The buyer name is written into the license object under CST only here, after a
			// successful activation.
			mLicObj.SetVal("","CST",Txt_Name_Kaeufer.Text);
			Frm_ErfolgreicheDemoInstallierung.DXC_LicObj = mLicObj;
			Frm_ErfolgreicheDemoInstallierung.ShowDialog();
			// The activation type is taken from the success form only after its modal ShowDialog
			// returns.
			pAktivierungsart = Frm_ErfolgreicheDemoInstallierung.DXC_Aktivierungsart;
		}


		// ************************ .DXC_SchulName *************************
		//
		// Property Name des Käufers  (Schreibmethode)
		// Wird eingegeben, wenn das Programm im Intranet-Mode installiert wurde
		//
		public string DXC_SchulName
		{
			set
			{
				// When the product already validates, the customer name stored in the license
				// object wins over the passed value; this reads mLicObj, so the license object
				// must be available when the name is set, as Form_EndeNachricht1 ensures by
				// assigning DXC_LicObj first.
				if (mLicObj.Validate("U5001","",true) == LPStatusDLL310.LPStatus_Success)
				{
					Txt_Name_Kaeufer.Text = mLicObj.GetCustomer();
				}
				else
				{
					Txt_Name_Kaeufer.Text = value;
				}

			}
		}
		// *********************** .DXC_LizenzierungErfolgreich ***********************
		//
		// Property : Meldung an Programm im WizardIf, ob die Lizenzierung
		// erfolgreich durchgeführt wurde (Lesemethode)
		//
		public int DXC_LizenzierungErfolgreich
		{
			get
			{
				// Validates afresh on every read instead of caching, so the value reflects the
				// license state at the moment of reading: the remaining days of U5001 if valid,
				// else -1.
				if (mLicObj.Validate("U5001","",true) == LPStatusDLL310.LPStatus_Success)
				{
					return mLicObj.RemainingDays("U5001");
				}
				else
				{
					return -1;
				}
			}
		}
		// *********************** .DXC_Aktivierungsart ************************
		//
		// Property : Info ans Programm, wie die Lizenznummer eingegeben wurde
		// Ergibt Wert aus Aktivierungsarten (FennoTec-Interface)
		//
		public Aktivierungsarten DXC_Aktivierungsart
		{
			get
			{
				return pAktivierungsart;
			}
		}

	} // Ende Class Form_LizenzEingeben
}
