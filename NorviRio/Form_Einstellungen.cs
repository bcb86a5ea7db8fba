/*
 * Edits two recovery settings in a modal dialog: whether and how often autosave runs, and how many
 * undo steps are kept. A caller sets DXC_AutoSaveIntervall and DXC_MaxUndoSteps before showing the
 * form and reads them back afterwards. Both properties read and write the controls directly, which
 * hold the only state. OK and Abbrechen end the dialog through their DialogResult. The undo box is
 * checked when focus leaves it, so clicking OK runs that check first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FennoTec;
using SelneLin;

namespace NorviRio

{
	/// <summary>
	/// Zusammenfassung für Form_Einstellungen.
	/// </summary>
	public class Form_Einstellungen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button But_Hilfe;
		private System.Windows.Forms.Button But_OK;
		private System.Windows.Forms.Button But_Abbrechen;
		private System.Windows.Forms.Label Lbl_AutosaveInfo_1;
		private System.Windows.Forms.CheckBox ChkBox_Autosave;
		/// <summary>
		/// Ticks every 5 minutes from 5 to 60, preset to 15.
		/// </summary>
		private System.Windows.Forms.TrackBar Trackbar_AutosaveInterval;
		private System.Windows.Forms.Label Lbl_Minwert;
		private System.Windows.Forms.Label Lbl_Maxwert;
		private System.Windows.Forms.Label Lbl_IntervallEingestellt;
		private System.Windows.Forms.Label Lbl_MaxUndoSteps;
		/// <summary>
		/// MaxLength 3 limits typed input to three characters, so at most 999 reaches Validating.
		/// </summary>
		private System.Windows.Forms.TextBox Txt_MaxUndoSteps;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Controls start with autosave unchecked and the interval at 15. CheckedChanged does not
		/// fire for this initial state, so the interval controls stay enabled until the box changes
		/// or DXC_AutoSaveIntervall is set.
		/// </summary>
		public Form_Einstellungen()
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
			this.But_Hilfe = new System.Windows.Forms.Button();
			this.But_OK = new System.Windows.Forms.Button();
			this.But_Abbrechen = new System.Windows.Forms.Button();
			this.Lbl_AutosaveInfo_1 = new System.Windows.Forms.Label();
			this.ChkBox_Autosave = new System.Windows.Forms.CheckBox();
			this.Trackbar_AutosaveInterval = new System.Windows.Forms.TrackBar();
			this.Lbl_Minwert = new System.Windows.Forms.Label();
			this.Lbl_Maxwert = new System.Windows.Forms.Label();
			this.Lbl_IntervallEingestellt = new System.Windows.Forms.Label();
			this.Lbl_MaxUndoSteps = new System.Windows.Forms.Label();
			this.Txt_MaxUndoSteps = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.Trackbar_AutosaveInterval)).BeginInit();
			this.SuspendLayout();
			// 
			// But_Hilfe
			// 
			this.But_Hilfe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Hilfe.Location = new System.Drawing.Point(232, 287);
			this.But_Hilfe.Name = "But_Hilfe";
			this.But_Hilfe.TabIndex = 5;
			this.But_Hilfe.Text = "Hilfe";
			this.But_Hilfe.Click += new System.EventHandler(this.But_Hilfe_Click);
			// 
			// But_OK
			// 
			this.But_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_OK.Location = new System.Drawing.Point(24, 287);
			this.But_OK.Name = "But_OK";
			this.But_OK.TabIndex = 3;
			this.But_OK.Text = "OK";
			// 
			// But_Abbrechen
			// 
			this.But_Abbrechen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Abbrechen.CausesValidation = false;
			this.But_Abbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.But_Abbrechen.Location = new System.Drawing.Point(128, 287);
			this.But_Abbrechen.Name = "But_Abbrechen";
			this.But_Abbrechen.TabIndex = 4;
			this.But_Abbrechen.Text = "Abbrechen";
			// 
			// Lbl_AutosaveInfo_1
			// 
			this.Lbl_AutosaveInfo_1.Location = new System.Drawing.Point(16, 8);
			this.Lbl_AutosaveInfo_1.Name = "Lbl_AutosaveInfo_1";
			this.Lbl_AutosaveInfo_1.Size = new System.Drawing.Size(312, 56);
			this.Lbl_AutosaveInfo_1.TabIndex = 7;
			this.Lbl_AutosaveInfo_1.Text = "Hier können Sie festlegen, ob und in welchen Abständen EasyTime Ihre Unterrichts" +
				"verteilung automatisch sichert. Die Sicherungen werden in eine eigene Datei ges" +
				"chrieben, und überschreiben nicht Ihre normale Projektdatei.";
			// 
			// ChkBox_Autosave
			// 
			this.ChkBox_Autosave.Location = new System.Drawing.Point(24, 64);
			this.ChkBox_Autosave.Name = "ChkBox_Autosave";
			this.ChkBox_Autosave.Size = new System.Drawing.Size(280, 32);
			this.ChkBox_Autosave.TabIndex = 0;
			this.ChkBox_Autosave.Text = "Unterrichtsverteilung automatisch sichern (empfohlen)";
			this.ChkBox_Autosave.CheckedChanged += new System.EventHandler(this.ChkBox_Autosave_CheckedChanged);
			// 
			// Trackbar_AutosaveInterval
			// 
			this.Trackbar_AutosaveInterval.Location = new System.Drawing.Point(32, 112);
			this.Trackbar_AutosaveInterval.Maximum = 60;
			this.Trackbar_AutosaveInterval.Minimum = 5;
			this.Trackbar_AutosaveInterval.Name = "Trackbar_AutosaveInterval";
			this.Trackbar_AutosaveInterval.Size = new System.Drawing.Size(280, 45);
			this.Trackbar_AutosaveInterval.SmallChange = 5;
			this.Trackbar_AutosaveInterval.TabIndex = 1;
			this.Trackbar_AutosaveInterval.TickFrequency = 5;
			this.Trackbar_AutosaveInterval.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.Trackbar_AutosaveInterval.Value = 15;
			this.Trackbar_AutosaveInterval.ValueChanged += new System.EventHandler(this.Trackbar_AutosaveInterval_ValueChanged);
			// 
			// Lbl_Minwert
			// 
			this.Lbl_Minwert.Location = new System.Drawing.Point(40, 96);
			this.Lbl_Minwert.Name = "Lbl_Minwert";
			this.Lbl_Minwert.Size = new System.Drawing.Size(40, 16);
			this.Lbl_Minwert.TabIndex = 10;
			this.Lbl_Minwert.Text = "5 min";
			// 
			// Lbl_Maxwert
			// 
			this.Lbl_Maxwert.Location = new System.Drawing.Point(264, 96);
			this.Lbl_Maxwert.Name = "Lbl_Maxwert";
			this.Lbl_Maxwert.Size = new System.Drawing.Size(40, 16);
			this.Lbl_Maxwert.TabIndex = 11;
			this.Lbl_Maxwert.Text = "60 min";
			// 
			// Lbl_IntervallEingestellt
			// 
			this.Lbl_IntervallEingestellt.Location = new System.Drawing.Point(40, 148);
			this.Lbl_IntervallEingestellt.Name = "Lbl_IntervallEingestellt";
			this.Lbl_IntervallEingestellt.Size = new System.Drawing.Size(272, 16);
			this.Lbl_IntervallEingestellt.TabIndex = 12;
			this.Lbl_IntervallEingestellt.Text = "Eingestelltes Zeitintervall:";
			// 
			// Lbl_MaxUndoSteps
			// 
			this.Lbl_MaxUndoSteps.Location = new System.Drawing.Point(16, 176);
			this.Lbl_MaxUndoSteps.Name = "Lbl_MaxUndoSteps";
			this.Lbl_MaxUndoSteps.Size = new System.Drawing.Size(312, 64);
			this.Lbl_MaxUndoSteps.TabIndex = 13;
			this.Lbl_MaxUndoSteps.Text = "Über diesen Wert stellen Sie ein, wie viele Undo-Schritte maximal gespeichert wer" +
				"den können. Je mehr Schritte Sie einstellen, desto mehr Hauptspeicher braucht d" +
				"as Programm. Wenn das Programm bei längererm Betrieb spürbar lang-samer wird, s" +
				"etzen Sie die Anzahl der Undo-Schritte zurück.";
			// 
			// Txt_MaxUndoSteps
			// 
			this.Txt_MaxUndoSteps.Location = new System.Drawing.Point(16, 248);
			this.Txt_MaxUndoSteps.MaxLength = 3;
			this.Txt_MaxUndoSteps.Name = "Txt_MaxUndoSteps";
			this.Txt_MaxUndoSteps.Size = new System.Drawing.Size(80, 20);
			this.Txt_MaxUndoSteps.TabIndex = 2;
			this.Txt_MaxUndoSteps.Text = "";
			this.Txt_MaxUndoSteps.Validating += new System.ComponentModel.CancelEventHandler(this.Txt_MaxUndoSteps_Validating);
			// 
			// Form_Einstellungen
			// 
			this.AcceptButton = this.But_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.But_Abbrechen;
			this.ClientSize = new System.Drawing.Size(330, 328);
			this.ControlBox = false;
			this.Controls.Add(this.Txt_MaxUndoSteps);
			this.Controls.Add(this.Lbl_MaxUndoSteps);
			this.Controls.Add(this.Lbl_IntervallEingestellt);
			this.Controls.Add(this.Lbl_Maxwert);
			this.Controls.Add(this.Lbl_Minwert);
			this.Controls.Add(this.Trackbar_AutosaveInterval);
			this.Controls.Add(this.ChkBox_Autosave);
			this.Controls.Add(this.Lbl_AutosaveInfo_1);
			this.Controls.Add(this.But_Hilfe);
			this.Controls.Add(this.But_OK);
			this.Controls.Add(this.But_Abbrechen);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Form_Einstellungen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Wiederherstellungsoptionen";
			((System.ComponentModel.ISupportInitialize)(this.Trackbar_AutosaveInterval)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		///////////////////////////////////////////////////////////////////
		// Event-Handling
		// Listener
		///////////////////////////////////////////////////////////////////
		private void ChkBox_Autosave_CheckedChanged(object sender, System.EventArgs e)
		{
			// Keeps the interval controls usable only while autosave is ticked.
			Trackbar_AutosaveInterval.Enabled		= ChkBox_Autosave.Checked;
			Lbl_IntervallEingestellt.Enabled	= ChkBox_Autosave.Checked;
			Lbl_Minwert.Enabled					= ChkBox_Autosave.Checked;
			Lbl_Maxwert.Enabled					= ChkBox_Autosave.Checked;
		}

		private void Trackbar_AutosaveInterval_ValueChanged(object sender, System.EventArgs e)
		{
			// For example, 20 gives "Eingestelltes Zeitintervall: 20 min.", the same format the
			// DXC_AutoSaveIntervall setter writes.
			Lbl_IntervallEingestellt.Text = "Eingestelltes Zeitintervall: " + Trackbar_AutosaveInterval.Value.ToString() + " min.";
		}

		private void But_Hilfe_Click(object sender, System.EventArgs e)
		{
			// Opens the autosave topic inside the help file whose folder and name come from
			// UZV_Environment.
			System.Windows.Forms.Help.ShowHelp(this,UZV_Environment.GetHelpPath()+UZV_Environment.GetHelpFile(),
				"05-programm-hilfe/Dialoge/autosave.htm");
		}

		/// <summary>
		/// Text that ValNumber rejects cancels validation, so focus stays in the box. Abbrechen has
		/// CausesValidation off, so it can still close the dialog. Numbers outside 10..100 are not
		/// cancelled but replaced by the nearest bound: 250 becomes 100, 3 becomes 10.
		/// </summary>
		private void Txt_MaxUndoSteps_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!SelneLin.Validating.ValNumber(Txt_MaxUndoSteps.Text))
			{
				e.Cancel=true;
				return;
			}
			int value = Convert.ToInt32(Txt_MaxUndoSteps.Text);
			// The two ranges exclude each other, so at most one message appears. e.Cancel stays
			// false afterwards, so focus moves on with the corrected text.
			if (value < 10)
			{
				MessageBox.Show("Sie müssen mindestens 10 Undo-Schritte angeben.","Falsche Eingabe",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                Txt_MaxUndoSteps.Text="10";
			}
			if (value > 100)
			{
				MessageBox.Show("Sie können höchstens 100 Undo-Schritte angeben.","Falsche Eingabe",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                Txt_MaxUndoSteps.Text="100";
			}
		}
		
	
		///////////////////////////////////////////////////////////////////
		// Feld für die PublicProperties der Form
		///////////////////////////////////////////////////////////////////
		public int DXC_AutoSaveIntervall
		{
			get {
					// Returns 0 when autosave is off, otherwise the interval in minutes (5..60).
					int Wert = Trackbar_AutosaveInterval.Value;
					if (!ChkBox_Autosave.Checked)
						Wert=0;
					return Wert;
				}
			set {
					int Wert = value;
					// Zero means off. The trackbar is parked at 5, its minimum, because 0 is
					// outside its range.
					if (Wert==0)
					{
						// Disabled here as well, since CheckedChanged fires only on an actual
						// change and the box may already be unchecked.
						ChkBox_Autosave.Checked = false;
						Trackbar_AutosaveInterval.Enabled		= false;
						Lbl_IntervallEingestellt.Enabled	= false;
						Lbl_Minwert.Enabled					= false;
						Lbl_Maxwert.Enabled					= false;
						Wert = 5;
					}
					else
					{
						// If the box was unchecked, this fires CheckedChanged, which enables the
						// interval controls again.
						ChkBox_Autosave.Checked = true;
					}
					// A non-zero value must lie in 5..60, or TrackBar throws
					// ArgumentOutOfRangeException.
					Trackbar_AutosaveInterval.Value = Wert;
					// Set directly because ValueChanged does not fire when the value is unchanged,
					// such as 15 staying 15.
					Lbl_IntervallEingestellt.Text = "Eingestelltes Zeitintervall: " + Wert.ToString() + " min.";
				}
		}

		/// <summary>
		/// The setter raises low values but does not lower high ones, so 150 is shown as 150.
		/// Validating brings it down to 100 when the box loses focus.
		/// </summary>
		public int DXC_MaxUndoSteps
		{
			// Set this first. The box starts empty, and Convert.ToInt32 throws FormatException on
			// empty or non-numeric text.
			get {return Convert.ToInt32(Txt_MaxUndoSteps.Text);}
			set {
					int Wert = value;
					// Values below 10 are raised to 10, so 3 is shown as 10.
					if (Wert<10)
						Wert = 10;
					Txt_MaxUndoSteps.Text = Wert.ToString();
				}
		}

	}
}
