/*
 * Runs the program's activation dialog, offering online activation or entry of two activation
 * codes that the user gets after sending the buyer name, license number and installation code
 * shown on the form. OnLicObjectSet fills those read-only fields from mLicObj, the license object
 * held by the base dialog. Both button handlers run the same checks in the same order: user
 * rights, a stored license number, and whether the program is already activated. Only then do they
 * call the license library. The outcome is stored in mAktivierungsart, which the caller reads
 * through DXC_Aktivierungsart after the dialog closes. The close button returns DialogResult.OK
 * and is also the form's cancel button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LicProtector;

namespace FennoTec
{
	/// <summary>
	/// Dialogfenster für die Aktivierung des Programms. Wird abgeleitet vom Dialogfenster für die Lizenzierung.
	/// </summary>
	public class Form_Aktivierung : Form_LizenzDialogBase
	{
		/// <summary>
		/// Outcome of this dialog for the caller. The constructor sets it to Keine, a failed rights
		/// check sets Keine_Rechte, and a successful activation sets AktOnline or AktLokal. Other
		/// failures leave it unchanged, so an earlier result survives a later failed attempt.
		/// </summary>
		private Aktivierungsarten mAktivierungsart;

		#region Vom Designer erzeugter Code
		
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label Lbl_Titel;
		private System.Windows.Forms.Label Lbl_Info_1;
		private System.Windows.Forms.Label Lbl_Info_2;
		private System.Windows.Forms.Label Lbl_Name_Kaeufer;
		private System.Windows.Forms.TextBox Txt_Name_Kaeufer;
		private System.Windows.Forms.TextBox Txt_Lizenznummer;
		private System.Windows.Forms.Label Lbl_Lizenznummer;
		private System.Windows.Forms.Button But_Lizenz;
		private System.Windows.Forms.Button But_Schliessen;
		/// <summary>
		/// Stays null unless the designer adds non-control components, which is why Dispose checks
		/// it before use.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label Lbl_SubTitel_1;
		private System.Windows.Forms.Button But_Online;
		private System.Windows.Forms.Label Lbl_SubTitel_2;
		private System.Windows.Forms.Label Lbl_InstCode;
		private System.Windows.Forms.TextBox Txt_InstCode;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label Lbl_AktCode1;
		private System.Windows.Forms.TextBox Txt_AktCode1;
		private System.Windows.Forms.Label Lbl_AktCode2;
		private System.Windows.Forms.TextBox Txt_AktCode2;
		private System.Windows.Forms.Label Lbl_SubTitel_3;

		#endregion


		/// <summary>
		/// Konstruktor
		/// </summary>
		public Form_Aktivierung()
		{
			InitializeComponent();           
			// Set after InitializeComponent so that closing the dialog without pressing a button
			// reports Keine.
			mAktivierungsart = Aktivierungsarten.Keine;
        }


        /// <summary>
        /// Ressourcenbereinigung
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                // Only managed components are released here; the controls are released by
                // base.Dispose through the form's Controls collection.
                if (components != null) components.Dispose();
            }
			base.Dispose( disposing );
		}

		#region Vom Designer generierter Code
        //***********************************************************************************

        /// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Aktivierung));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.Lbl_Titel = new System.Windows.Forms.Label();
			this.Lbl_Info_1 = new System.Windows.Forms.Label();
			this.Lbl_Info_2 = new System.Windows.Forms.Label();
			this.Lbl_Name_Kaeufer = new System.Windows.Forms.Label();
			this.Txt_Name_Kaeufer = new System.Windows.Forms.TextBox();
			this.Txt_Lizenznummer = new System.Windows.Forms.TextBox();
			this.Lbl_Lizenznummer = new System.Windows.Forms.Label();
			this.But_Lizenz = new System.Windows.Forms.Button();
			this.But_Schliessen = new System.Windows.Forms.Button();
			this.Lbl_SubTitel_1 = new System.Windows.Forms.Label();
			this.But_Online = new System.Windows.Forms.Button();
			this.Lbl_SubTitel_2 = new System.Windows.Forms.Label();
			this.Lbl_InstCode = new System.Windows.Forms.Label();
			this.Txt_InstCode = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.Lbl_AktCode1 = new System.Windows.Forms.Label();
			this.Txt_AktCode1 = new System.Windows.Forms.TextBox();
			this.Lbl_AktCode2 = new System.Windows.Forms.Label();
			this.Txt_AktCode2 = new System.Windows.Forms.TextBox();
			this.Lbl_SubTitel_3 = new System.Windows.Forms.Label();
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
			this.Lbl_Titel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Titel.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_Titel.Location = new System.Drawing.Point(66, 24);
			this.Lbl_Titel.Name = "Lbl_Titel";
			this.Lbl_Titel.Size = new System.Drawing.Size(272, 24);
			this.Lbl_Titel.TabIndex = 24;
			this.Lbl_Titel.Text = "Aktivierung des Programms";
			// 
			// Lbl_Info_1
			// 
			this.Lbl_Info_1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Info_1.Location = new System.Drawing.Point(16, 88);
			this.Lbl_Info_1.Name = "Lbl_Info_1";
			this.Lbl_Info_1.Size = new System.Drawing.Size(288, 72);
			this.Lbl_Info_1.TabIndex = 26;
			this.Lbl_Info_1.Text = "Wenn Sie über einen Online-Zugang verfügen, können Sie Ihre Lizenz online aktivie" +
				"ren. Drücken Sie dazu auf \'Online-Aktivierung\'. Der Rest erfolgt automatisch.";
			// 
			// Lbl_Info_2
			// 
			this.Lbl_Info_2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_Info_2.Location = new System.Drawing.Point(344, 88);
			this.Lbl_Info_2.Name = "Lbl_Info_2";
			this.Lbl_Info_2.Size = new System.Drawing.Size(312, 24);
			this.Lbl_Info_2.TabIndex = 27;
			this.Lbl_Info_2.Text = "Schicken Sie uns die folgenden Daten:";
			// 
			// Lbl_Name_Kaeufer
			// 
			this.Lbl_Name_Kaeufer.Location = new System.Drawing.Point(344, 112);
			this.Lbl_Name_Kaeufer.Name = "Lbl_Name_Kaeufer";
			this.Lbl_Name_Kaeufer.Size = new System.Drawing.Size(112, 16);
			this.Lbl_Name_Kaeufer.TabIndex = 28;
			this.Lbl_Name_Kaeufer.Text = "Name des Käufers:";
			// 
			// Txt_Name_Kaeufer
			// 
			this.Txt_Name_Kaeufer.BackColor = System.Drawing.SystemColors.Info;
			this.Txt_Name_Kaeufer.Location = new System.Drawing.Point(344, 128);
			this.Txt_Name_Kaeufer.Name = "Txt_Name_Kaeufer";
			this.Txt_Name_Kaeufer.ReadOnly = true;
			this.Txt_Name_Kaeufer.Size = new System.Drawing.Size(296, 20);
			this.Txt_Name_Kaeufer.TabIndex = 29;
			this.Txt_Name_Kaeufer.TabStop = false;
			// 
			// Txt_Lizenznummer
			// 
			this.Txt_Lizenznummer.BackColor = System.Drawing.SystemColors.Info;
			this.Txt_Lizenznummer.Location = new System.Drawing.Point(344, 168);
			this.Txt_Lizenznummer.Name = "Txt_Lizenznummer";
			this.Txt_Lizenznummer.ReadOnly = true;
			this.Txt_Lizenznummer.Size = new System.Drawing.Size(296, 20);
			this.Txt_Lizenznummer.TabIndex = 31;
			this.Txt_Lizenznummer.TabStop = false;
			// 
			// Lbl_Lizenznummer
			// 
			this.Lbl_Lizenznummer.Location = new System.Drawing.Point(344, 152);
			this.Lbl_Lizenznummer.Name = "Lbl_Lizenznummer";
			this.Lbl_Lizenznummer.Size = new System.Drawing.Size(128, 16);
			this.Lbl_Lizenznummer.TabIndex = 32;
			this.Lbl_Lizenznummer.Text = "Lizenznummer:";
			// 
			// But_Lizenz
			// 
			this.But_Lizenz.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
			this.But_Lizenz.BackColor = System.Drawing.SystemColors.Control;
			this.But_Lizenz.Location = new System.Drawing.Point(488, 384);
			this.But_Lizenz.Name = "But_Lizenz";
			this.But_Lizenz.Size = new System.Drawing.Size(152, 23);
			this.But_Lizenz.TabIndex = 3;
			this.But_Lizenz.Text = "Aktivieren";
			this.But_Lizenz.UseVisualStyleBackColor = false;
			this.But_Lizenz.Click += new System.EventHandler(this.But_Lizenz_Click);
			// 
			// But_Schliessen
			// 
			this.But_Schliessen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
			this.But_Schliessen.BackColor = System.Drawing.SystemColors.Control;
			this.But_Schliessen.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_Schliessen.Location = new System.Drawing.Point(240, 440);
			this.But_Schliessen.Name = "But_Schliessen";
			this.But_Schliessen.Size = new System.Drawing.Size(144, 23);
			this.But_Schliessen.TabIndex = 4;
			this.But_Schliessen.Text = "Fenster schließen";
			this.But_Schliessen.UseVisualStyleBackColor = false;
			// 
			// Lbl_SubTitel_1
			// 
			this.Lbl_SubTitel_1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_SubTitel_1.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_SubTitel_1.Location = new System.Drawing.Point(16, 64);
			this.Lbl_SubTitel_1.Name = "Lbl_SubTitel_1";
			this.Lbl_SubTitel_1.Size = new System.Drawing.Size(272, 24);
			this.Lbl_SubTitel_1.TabIndex = 35;
			this.Lbl_SubTitel_1.Text = "Schnell und bequem: Online-Aktivierung";
			// 
			// But_Online
			// 
			this.But_Online.BackColor = System.Drawing.SystemColors.Control;
			this.But_Online.Location = new System.Drawing.Point(72, 168);
			this.But_Online.Name = "But_Online";
			this.But_Online.Size = new System.Drawing.Size(152, 23);
			this.But_Online.TabIndex = 0;
			this.But_Online.Text = "Online-Aktivierung";
			this.But_Online.UseVisualStyleBackColor = false;
			this.But_Online.Click += new System.EventHandler(this.But_Online_Click);
			// 
			// Lbl_SubTitel_2
			// 
			this.Lbl_SubTitel_2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_SubTitel_2.ForeColor = System.Drawing.Color.Blue;
			this.Lbl_SubTitel_2.Location = new System.Drawing.Point(344, 64);
			this.Lbl_SubTitel_2.Name = "Lbl_SubTitel_2";
			this.Lbl_SubTitel_2.Size = new System.Drawing.Size(312, 24);
			this.Lbl_SubTitel_2.TabIndex = 37;
			this.Lbl_SubTitel_2.Text = "Aktivierung per eMail, Brief, Telefon oder Fax";
			// 
			// Lbl_InstCode
			// 
			this.Lbl_InstCode.Location = new System.Drawing.Point(344, 192);
			this.Lbl_InstCode.Name = "Lbl_InstCode";
			this.Lbl_InstCode.Size = new System.Drawing.Size(128, 16);
			this.Lbl_InstCode.TabIndex = 39;
			this.Lbl_InstCode.Text = "Installationscode:";
			// 
			// Txt_InstCode
			// 
			this.Txt_InstCode.BackColor = System.Drawing.SystemColors.Info;
			this.Txt_InstCode.Location = new System.Drawing.Point(344, 208);
			this.Txt_InstCode.Name = "Txt_InstCode";
			this.Txt_InstCode.ReadOnly = true;
			this.Txt_InstCode.Size = new System.Drawing.Size(128, 20);
			this.Txt_InstCode.TabIndex = 38;
			this.Txt_InstCode.TabStop = false;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(344, 248);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(312, 57);
			this.label1.TabIndex = 40;
			this.label1.Text = "Sie erhalten dann von uns zwei Aktivierungscodes. Tragen Sie diese hier ein und d" +
				"rücken Sie dann auf \'Aktivieren\'.";
			// 
			// Lbl_AktCode1
			// 
			this.Lbl_AktCode1.Location = new System.Drawing.Point(344, 304);
			this.Lbl_AktCode1.Name = "Lbl_AktCode1";
			this.Lbl_AktCode1.Size = new System.Drawing.Size(128, 16);
			this.Lbl_AktCode1.TabIndex = 42;
			this.Lbl_AktCode1.Text = "Aktivierungscode 1:";
			// 
			// Txt_AktCode1
			// 
			this.Txt_AktCode1.BackColor = System.Drawing.SystemColors.Window;
			this.Txt_AktCode1.Location = new System.Drawing.Point(344, 320);
			this.Txt_AktCode1.Name = "Txt_AktCode1";
			this.Txt_AktCode1.Size = new System.Drawing.Size(296, 20);
			this.Txt_AktCode1.TabIndex = 1;
			// 
			// Lbl_AktCode2
			// 
			this.Lbl_AktCode2.Location = new System.Drawing.Point(344, 344);
			this.Lbl_AktCode2.Name = "Lbl_AktCode2";
			this.Lbl_AktCode2.Size = new System.Drawing.Size(128, 16);
			this.Lbl_AktCode2.TabIndex = 44;
			this.Lbl_AktCode2.Text = "Aktivierungscode 2:";
			// 
			// Txt_AktCode2
			// 
			this.Txt_AktCode2.BackColor = System.Drawing.SystemColors.Window;
			this.Txt_AktCode2.Location = new System.Drawing.Point(344, 360);
			this.Txt_AktCode2.Name = "Txt_AktCode2";
			this.Txt_AktCode2.Size = new System.Drawing.Size(296, 20);
			this.Txt_AktCode2.TabIndex = 2;
			// 
			// Lbl_SubTitel_3
			// 
			this.Lbl_SubTitel_3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Lbl_SubTitel_3.Location = new System.Drawing.Point(296, 64);
			this.Lbl_SubTitel_3.Name = "Lbl_SubTitel_3";
			this.Lbl_SubTitel_3.Size = new System.Drawing.Size(47, 24);
			this.Lbl_SubTitel_3.TabIndex = 45;
			this.Lbl_SubTitel_3.Text = "oder";
			// 
			// Form_Aktivierung
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.CancelButton = this.But_Schliessen;
			this.ClientSize = new System.Drawing.Size(666, 479);
			this.Controls.Add(this.Lbl_SubTitel_3);
			this.Controls.Add(this.Lbl_AktCode2);
			this.Controls.Add(this.Txt_AktCode2);
			this.Controls.Add(this.Lbl_AktCode1);
			this.Controls.Add(this.Txt_AktCode1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.Lbl_InstCode);
			this.Controls.Add(this.Txt_InstCode);
			this.Controls.Add(this.Lbl_SubTitel_2);
			this.Controls.Add(this.But_Online);
			this.Controls.Add(this.Lbl_SubTitel_1);
			this.Controls.Add(this.But_Schliessen);
			this.Controls.Add(this.But_Lizenz);
			this.Controls.Add(this.Lbl_Lizenznummer);
			this.Controls.Add(this.Txt_Lizenznummer);
			this.Controls.Add(this.Txt_Name_Kaeufer);
			this.Controls.Add(this.Lbl_Name_Kaeufer);
			this.Controls.Add(this.Lbl_Info_2);
			this.Controls.Add(this.Lbl_Info_1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.Lbl_Titel);
			this.Name = "Form_Aktivierung";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Aktivierung";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_Aktivierung_Paint);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        //***********************************************************************************
        #endregion

        //**************************************************************
        //* Behandlung von Benutzeraktionen
        //***************************************************************

        /// <summary>
        /// Benutzer will das Programm über's Internet aktivieren
        /// </summary>
        private void But_Online_Click(object sender, System.EventArgs e)
		{
            // On a failed rights check, Keine_Rechte is recorded so the caller can tell missing
            // rights apart from "nothing done".
            if (!Class_Validating.PruefeRechteMsg("Aktivierung des Programms nicht möglich"))
            {
                mAktivierungsart = Aktivierungsarten.Keine_Rechte;
                return;
            }

            // A null result means no license number is stored yet; online registration needs it,
            // so the handler stops here.
            string seriennr = mLicObj.GetVal("U5001", "KYS");
            if (seriennr == null)
            {
                MessageBox.Show("Sie haben Ihr Programm noch nicht lizenziert. Bitte geben Sie zunächst Ihre " +
                    "Lizenznummer ein.", "Fehlende Lizenznummer", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Ist das Programm bereits aktiviert? ==========================================>

            if (mLicObj.Validate("U5001", "", true) == LPStatusDLL310.LP_OK)
            {
                // The program counts as already activated only when Validate returns LP_OK and
                // either RemainingDays is negative or GetWebActivation returns 2. If Validate
                // fails, the handler goes on to register.
                if (mLicObj.RemainingDays("U5001") < 0
                    || mLicObj.GetWebActivation("U5001") == 2)
                {
                    MessageBox.Show("Das Programm ist bereits aktiviert. Sie brauchen die Aktivierung " +
                        "nicht noch einmal durchzuführen.", "Programm bereits aktiviert", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            // Seriennummer auf 35-Zeichen-String kürzen:
            seriennr = seriennr.Substring(0, 35);
            // Only LP_OK changes any state. Any other status returns silently, with no message
            // from this handler and mAktivierungsart left as it was.
            LPStatusDLL310 status = mLicObj.WebRegister("", "U5001", seriennr, "");
            if (status == LPStatusDLL310.LP_OK)
            {
                // The fixed value is written into the license store before the outcome is
                // recorded.
                mLicObj.SetVal("U5001", "EXO", "1899-12-30");
                mAktivierungsart = Aktivierungsarten.AktOnline;
                // Passes the installation code already shown in Txt_InstCode, which OnLicObjectSet
                // filled, so the form must be populated before activation.
                Class_Registry.WriteUninstallInfo(mLicObj.GetCustomer(), seriennr, Txt_InstCode.Text, mAktivierungsart);
            }
        }

        /// <summary>
        /// Benutzer will das Programm durch Eingabe eines AktivierungsCodes freischalten
        /// </summary>
        private void But_Lizenz_Click(object sender, System.EventArgs e)
		{
            // Same rights check as the online path, with the same Keine_Rechte result on failure.
            if (!Class_Validating.PruefeRechteMsg("Aktivierung des Programms nicht möglich"))
            {
                mAktivierungsart = Aktivierungsarten.Keine_Rechte;
                return;
            }

            // Ist die Seriennummer eingegeben? =============================================>

            string seriennr = mLicObj.GetVal("U5001", "KYS");
			if (seriennr == null)
			{
				MessageBox.Show("Sie haben Ihr Programm noch nicht lizenziert. Bitte geben Sie zunächst Ihre " +
					"Lizenznummer ein.", "Fehlende Lizenznummer", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

            // Ist das Programm bereits aktiviert? ==========================================>

            if (mLicObj.Validate("U5001", "", true) == LPStatusDLL310.LP_OK)
            {
                if (mLicObj.RemainingDays("U5001") < 0
                    || mLicObj.GetWebActivation("U5001") == 2)
                {
                    MessageBox.Show("Das Programm ist bereits aktiviert. Sie brauchen die Aktivierung " +
                        "nicht noch einmal durchzuführen.", "Programm bereits aktiviert", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // Erster Aktivierungscode ======================================================>

            if (Txt_AktCode1.Text == "")
			{
                // Both codes are checked for emptiness before either is applied, so the first key
                // is never used up while the second is still missing.
                MessageBox.Show("Sie haben den ersten Aktivierungscode noch nicht eingegeben. Bitte holen Sie diese Eingabe noch nach.", 
                    "Fehlende Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Information);
				// Puts the cursor back into the empty box so the user can type the missing code
				// straight away.
				Txt_AktCode1.Focus();
				return;
			}

            // Zweiter Aktivierungscode =====================================================>

            if (Txt_AktCode2.Text == "")
            {
                MessageBox.Show("Sie haben den zweiten Aktivierungscode noch nicht eingegeben. Bitte holen Sie diese Eingabe noch nach.",
                    "Fehlende Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Txt_AktCode2.Focus();
                return;
            }

            // Lizenzierungscodes verarbeiten ===============================================>

			LPStatusDLL310 status = mLicObj.ApplyActivationKey(Txt_AktCode1.Text);
			// Any failure of the first key stops here, before the second key is applied.
			if (status != LPStatusDLL310.LP_OK)
			{
				MessageBox.Show("Der von Ihnen eingegebene 1. Aktivierungscode ist leider falsch. Bitte überprüfen Sie Ihre " +
					"Eingabe und versuchen Sie es noch einmal.\n" +
					"- Achten Sie dabei auch auf Groß- und Kleinschreibung der Buchstaben.\n" + 
					"- Vergewissern Sie sich, dass Sie die beiden Codes nicht vertauscht haben.", 
					"Falscher Aktivierungscode", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Rechnerspezifischen Aktivierungscode verarbeiten
			status = mLicObj.ApplyActivationKey(Txt_AktCode2.Text);
			// Fehlerbehandlung
			switch ((int) status)
			{
				// The status is compared as int. Each case shows its own message and returns
				// without changing mAktivierungsart.
				case (int) LPStatusDLL310.LP_ACTIVATIONKEY_CORRUPT:
					// Der zweite Schlüssel wurde gar nicht erkannt
					MessageBox.Show("Der von Ihnen eingegebene 2. Aktivierungscode konnte nicht gelesen werden. Bitte überprüfen Sie Ihre " +
						"Eingabe und versuchen Sie es noch einmal. Achten Sie dabei auch auf Groß- und Kleinschreibung der Buchstaben.", 
						"Falscher Aktivierungscode", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				case (int) LPStatusDLL310.LP_MAXIMUMUSAGECOUNT_REACHED:
					// der zweite Schlüssel war bereits benutzt
					MessageBox.Show("Der von Ihnen eingegebene 2. Aktivierungscode wurde bereits verwendet. Sie können mit diesem Aktivierungscode " +
						"die Zeitlimitierung des Programm nicht noch einmal aufheben.", 
						"Alter Aktivierungscode", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				case (int) LPStatusDLL310.LP_HARDWARE_NOT_FOUND:
					// der zweite Schlüssel gehört zu einem anderen Rechner
					MessageBox.Show("Der 2. Aktivierungscode ist Rechnerspezifisch. Der von Ihnen eingegebene Code gehört nicht zu diesem Computer.\n" +
						"Möglicherweise haben Sie die Codes für Ihre Rechner vertauscht.", 
						"Falscher Aktivierungscode", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				// The default branch covers both LP_OK and any status not listed above; only LP_OK
				// breaks out to the success path.
				default:
					// Unlisted errors show the status name so the user can quote it to support.
					if (status != LPStatusDLL310.LP_OK)
					{
						// irgendwelche anderen Fehler
						MessageBox.Show("Beim Versuch, die Software zu aktivieren, trat ein unerwarteter Fehler auf (Fehlernummer " + 
							status.ToString() + "). Bitte setzen Sie sich unter Angabe der Fehlernummer mit dem Support in Verbindung.", 
							"Fehler bei der Aktivierung", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					break;
			}
			
			// Bei erfolgreicher Aktivierung
			MessageBox.Show("EasyTime Unterrichtsverwaltung wurde erfolgreich aktiviert. Die Zeitlimitierung für Ihr Programm wurde aufgehoben.", 
				"Erfolgreiche Aktivierung", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Reached only when both keys returned LP_OK.
            mAktivierungsart = Aktivierungsarten.AktLokal;
			Class_Registry.WriteUninstallInfo(mLicObj.GetCustomer(), seriennr.Substring(0, 35), Txt_InstCode.Text, mAktivierungsart);

		}


		//**************************************************************
		//* Nachform
		//***************************************************************

		/// <summary>
		/// Linie neben der Überschrift
		/// </summary>
		private void Form_Aktivierung_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Pen pen = new Pen(System.Drawing.Color.DarkBlue, 1);
			Pen pen2 = new Pen(System.Drawing.Color.LightSteelBlue, 1);
			Pen pen3 = new Pen(System.Drawing.Color.LightSteelBlue, 1);
			float x1, x2, y1, y2;
			
			// The line sits 24 pixels left of the middle of the outer form width and runs from y
			// 80 to 80 pixels above the bottom. For example, a Width of 682 puts the three lines
			// at x 317, 318 and 319.
			x1 = this.Width / 2F - 24;
			y1 = 80;
			x2 = x1;
			y2 = this.Height - 80;
			
			// Draws a dark blue line followed by two light steel blue lines, one pixel apart each,
			// to give a three-pixel divider between the online half and the code-entry half.
			g.DrawLine(pen, x1, y1, x2, y2);
			
			x1 += 1;
			x2 += 1;
			g.DrawLine(pen2, x1, y1, x2, y2);
			
			x1 += 1;
			x2 += 1;
			g.DrawLine(pen3, x1, y1, x2, y2);
		}
		
		/// <summary>
		/// Felder füllen
		/// </summary>
		protected override void OnLicObjectSet()
		{
			// Override of the base dialog's hook; it reads everything the form displays from
			// mLicObj.
			Txt_Name_Kaeufer.Text = mLicObj.GetCustomer();
			Txt_Lizenznummer.Text = mLicObj.GetVal("U5001", "KYS");
			// The license number is shown cut to at most 35 characters, matching the length passed
			// to WriteUninstallInfo. For example, a 40-character value shows its first 35.
			if (Txt_Lizenznummer.Text != null && Txt_Lizenznummer.Text.Length > 35)
                Txt_Lizenznummer.Text = Txt_Lizenznummer.Text.Substring(0, 35);

			// The installation code is requested in MAC-address copy-protection mode. The same
			// text is later handed to WriteUninstallInfo by both activation paths.
			Txt_InstCode.Text = mLicObj.GetInstCode(LPCopyProtectDLL310.LP_CP_MACADDRESS);
		}

       
        /// <summary>
        /// Lesen von Eigenschaften
        /// </summary>
		public Aktivierungsarten DXC_Aktivierungsart
		{
			// Read-only property; the value changes only inside the two button handlers.
			get { return mAktivierungsart; }
		}

    }
}
