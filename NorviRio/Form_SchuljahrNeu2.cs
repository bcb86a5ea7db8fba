/*
 * Defines the dialog that collects the name and description of a new school year and decides which
 * lists are carried over from the previous year. DXC_Schuljahre must be assigned before the dialog
 * is used. Its setter creates the Schuljahr object, links it to the last year in the list as
 * predecessor, and moves the proposed name past names that are already taken. With an empty list
 * it clears and locks every carry-over box. Validating the name and leaving the description both
 * write into that object, which DXC_Schuljahr returns. Each check-box change runs the virtual
 * SetControls, which keeps the chains Fächer → Lehrkräfte → Ausgleichsstunden and Fächer →
 * Stundentafeln; the Uebernehme properties report the result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using LorreTia;
using DorleTix;
using FennoTec;

namespace NorviRio
{
	/// <summary>
	/// Form_SchuljahrNeu2 ist der Dialog, über den neue Schuljahre angelegt werden könne
	/// </summary>
	public class Form_SchuljahrNeu2 : FormWhiteFixed
	{
		#region private Dateien

		/// <summary>
		/// Created only in the DXC_Schuljahre setter and null before that, so the Validating and
		/// Leave handlers depend on that setter having run.
		/// </summary>
		private Schuljahr			mSchuljahr;			//Die Klasse, die die Schuljahr-Daten enthält
		/// <summary>
		/// The existing years, used for the predecessor, the duplicate-name check and for skipping
		/// taken names in the proposal list.
		/// </summary>
		private SchuljahrListe		mSchuljahre;
		private System.Windows.Forms.ComboBox CmbBox_Name;
		/// <summary>
		/// The protected controls are exactly the ones the period dialog moves, relabels or gives
		/// new tool tips.
		/// </summary>
		protected System.Windows.Forms.Label Lbl_Name;
		private System.Windows.Forms.Label Lbl_Beschreibung;
		private System.Windows.Forms.TextBox Txt_Beschreibung;
		protected System.Windows.Forms.Label Lbl_Vorgaenger;

		protected System.Windows.Forms.Button But_OK;
		protected System.Windows.Forms.Button But_Abbrechen;
		private System.ComponentModel.IContainer components = null;
		protected System.Windows.Forms.Label Lbl_Uebernehmen;
		private System.Windows.Forms.CheckBox ChkBox_Faecherliste;
		private System.Windows.Forms.CheckBox ChkBox_Lehrerliste;
		private System.Windows.Forms.CheckBox ChkBox_Stundentafelliste;
		protected DSHelpButton But_Hilfe;
		protected System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label PF_Name;
		protected System.Windows.Forms.TextBox Txt_Vorgaenger;
		private System.Windows.Forms.CheckBox ChkBox_Fehlstunden;

		#endregion

		#region Konstruktor

		/// <summary>
		/// Der Konstruktor des Schuljahr-Dialogfensters
		/// </summary>
		public Form_SchuljahrNeu2()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			// Vorschlag für Schuljahr generieren.
			string[] names = new string[6];
			// Builds six proposals of the form "start / end", starting one year back. With the
			// current year Y, index 0 is "Y-1 / Y", index 1 is "Y / Y+1" and index 5 is "Y+4 /
			// Y+5".
			names[0] = (DateTime.Now.AddYears(-1).Year).ToString() + " / " + DateTime.Now.Year.ToString();
			names[1] = DateTime.Now.Year.ToString() + " / " + (DateTime.Now.AddYears(1).Year).ToString();
			names[2] = DateTime.Now.AddYears(1).Year.ToString() + " / " + (DateTime.Now.AddYears(2).Year).ToString();
			names[3] = DateTime.Now.AddYears(2).Year.ToString() + " / " + (DateTime.Now.AddYears(3).Year).ToString();
			names[4] = DateTime.Now.AddYears(3).Year.ToString() + " / " + (DateTime.Now.AddYears(4).Year).ToString();
			names[5] = DateTime.Now.AddYears(4).Year.ToString() + " / " + (DateTime.Now.AddYears(5).Year).ToString();

			CmbBox_Name.Items.AddRange(names);
			// Index 1, the year starting now, is the starting point that DXC_Schuljahre later
			// moves forward when that name already exists.
			CmbBox_Name.SelectedIndex = 1;
			bChanged = false;

			// create the tool tips
			toolTip1.SetToolTip(this.CmbBox_Name, "Für das Schuljahr können Sie auch\nbeliebige Namen eintragen.");
			toolTip1.SetToolTip(this.ChkBox_Faecherliste, "Wenn abgewählt, können Sie alle Fächer\nvon Hand eingeben.");
			toolTip1.SetToolTip(this.ChkBox_Lehrerliste, "Wenn abgewählt, können Sie die Lehrer\nvon Hand eingeben.");
			toolTip1.SetToolTip(this.ChkBox_Fehlstunden, "Wenn ausgewählt, berechnet das Programm\nzu viel oder zu wenig geleistete Arbeitsstunden\nund übernimmt den Ausgleich ins neue Schuljahr.");
			toolTip1.SetToolTip(this.ChkBox_Stundentafelliste, "Wenn abgewählt, können Sie alle Stundentafeln\nvon Hand eingeben.");

		} // Konstruktor

		#endregion

		#region Dispose

		/// <summary>
		/// Aufräumarbeiten nach der Benutzung.
		/// </summary>
		/// <param name="disposing">true, wenn die von Ressourcen verwaltet nach freigeben werden.</param>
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
		} // Dispose

		#endregion

		#region Code-Vom Windows Form Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.CmbBox_Name = new System.Windows.Forms.ComboBox();
			this.Lbl_Name = new System.Windows.Forms.Label();
			this.Lbl_Beschreibung = new System.Windows.Forms.Label();
			this.Txt_Beschreibung = new System.Windows.Forms.TextBox();
			this.Lbl_Vorgaenger = new System.Windows.Forms.Label();
			this.But_OK = new System.Windows.Forms.Button();
			this.But_Abbrechen = new System.Windows.Forms.Button();
			this.Lbl_Uebernehmen = new System.Windows.Forms.Label();
			this.ChkBox_Faecherliste = new System.Windows.Forms.CheckBox();
			this.ChkBox_Lehrerliste = new System.Windows.Forms.CheckBox();
			this.ChkBox_Stundentafelliste = new System.Windows.Forms.CheckBox();
			this.But_Hilfe = new LorreTia.DSHelpButton();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.Txt_Vorgaenger = new System.Windows.Forms.TextBox();
			this.PF_Name = new System.Windows.Forms.Label();
			this.ChkBox_Fehlstunden = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// CmbBox_Name
			// 
			this.CmbBox_Name.Location = new System.Drawing.Point(24, 32);
			this.CmbBox_Name.Name = "CmbBox_Name";
			this.CmbBox_Name.Size = new System.Drawing.Size(200, 21);
			this.CmbBox_Name.TabIndex = 0;
			this.CmbBox_Name.Validating += new System.ComponentModel.CancelEventHandler(this.CmbBox_Name_Validating);
			// 
			// Lbl_Name
			// 
			this.Lbl_Name.AutoSize = true;
			this.Lbl_Name.Location = new System.Drawing.Point(24, 16);
			this.Lbl_Name.Name = "Lbl_Name";
			this.Lbl_Name.Size = new System.Drawing.Size(146, 13);
			this.Lbl_Name.TabIndex = 1;
			this.Lbl_Name.Text = "Neu anzulegendes Schuljahr:";
			// 
			// Lbl_Beschreibung
			// 
			this.Lbl_Beschreibung.Location = new System.Drawing.Point(24, 64);
			this.Lbl_Beschreibung.Name = "Lbl_Beschreibung";
			this.Lbl_Beschreibung.Size = new System.Drawing.Size(88, 16);
			this.Lbl_Beschreibung.TabIndex = 2;
			this.Lbl_Beschreibung.Text = "Beschreibung:";
			// 
			// Txt_Beschreibung
			// 
			this.Txt_Beschreibung.Location = new System.Drawing.Point(24, 80);
			this.Txt_Beschreibung.Name = "Txt_Beschreibung";
			this.Txt_Beschreibung.Size = new System.Drawing.Size(200, 20);
			this.Txt_Beschreibung.TabIndex = 1;
			this.toolTip1.SetToolTip(this.Txt_Beschreibung, "Eine kurze Beschreibung des Schuljahrs");
			this.Txt_Beschreibung.Leave += new System.EventHandler(this.Txt_Beschreibung_Leave);
			// 
			// Lbl_Vorgaenger
			// 
			this.Lbl_Vorgaenger.AutoSize = true;
			this.Lbl_Vorgaenger.Location = new System.Drawing.Point(24, 242);
			this.Lbl_Vorgaenger.Name = "Lbl_Vorgaenger";
			this.Lbl_Vorgaenger.Size = new System.Drawing.Size(101, 13);
			this.Lbl_Vorgaenger.TabIndex = 5;
			this.Lbl_Vorgaenger.Text = "Vorjahres-Schuljahr:";
			// 
			// But_OK
			// 
			this.But_OK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.But_OK.BackColor = System.Drawing.SystemColors.Control;
			this.But_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_OK.Location = new System.Drawing.Point(16, 299);
			this.But_OK.Name = "But_OK";
			this.But_OK.Size = new System.Drawing.Size(75, 23);
			this.But_OK.TabIndex = 6;
			this.But_OK.Text = "OK";
			this.But_OK.UseVisualStyleBackColor = false;
			// 
			// But_Abbrechen
			// 
			this.But_Abbrechen.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.But_Abbrechen.BackColor = System.Drawing.SystemColors.Control;
			this.But_Abbrechen.CausesValidation = false;
			this.But_Abbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.But_Abbrechen.Location = new System.Drawing.Point(104, 299);
			this.But_Abbrechen.Name = "But_Abbrechen";
			this.But_Abbrechen.Size = new System.Drawing.Size(75, 23);
			this.But_Abbrechen.TabIndex = 7;
			this.But_Abbrechen.Text = "Abbrechen";
			this.But_Abbrechen.UseVisualStyleBackColor = false;
			// 
			// Lbl_Uebernehmen
			// 
			this.Lbl_Uebernehmen.AutoSize = true;
			this.Lbl_Uebernehmen.Location = new System.Drawing.Point(24, 112);
			this.Lbl_Uebernehmen.Name = "Lbl_Uebernehmen";
			this.Lbl_Uebernehmen.Size = new System.Drawing.Size(129, 13);
			this.Lbl_Uebernehmen.TabIndex = 7;
			this.Lbl_Uebernehmen.Text = "Vom Vorjahr übernehmen:";
			// 
			// ChkBox_Faecherliste
			// 
			this.ChkBox_Faecherliste.Checked = true;
			this.ChkBox_Faecherliste.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ChkBox_Faecherliste.Location = new System.Drawing.Point(40, 128);
			this.ChkBox_Faecherliste.Name = "ChkBox_Faecherliste";
			this.ChkBox_Faecherliste.Size = new System.Drawing.Size(104, 24);
			this.ChkBox_Faecherliste.TabIndex = 2;
			this.ChkBox_Faecherliste.Text = "Fächer";
			this.ChkBox_Faecherliste.CheckedChanged += new System.EventHandler(this.ChkBox_Faecherliste_CheckedChanged);
			// 
			// ChkBox_Lehrerliste
			// 
			this.ChkBox_Lehrerliste.Checked = true;
			this.ChkBox_Lehrerliste.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ChkBox_Lehrerliste.Location = new System.Drawing.Point(40, 148);
			this.ChkBox_Lehrerliste.Name = "ChkBox_Lehrerliste";
			this.ChkBox_Lehrerliste.Size = new System.Drawing.Size(104, 24);
			this.ChkBox_Lehrerliste.TabIndex = 3;
			this.ChkBox_Lehrerliste.Text = "Lehrkräfte";
			this.ChkBox_Lehrerliste.CheckedChanged += new System.EventHandler(this.ChkBox_Lehrerliste_CheckedChanged);
			// 
			// ChkBox_Stundentafelliste
			// 
			this.ChkBox_Stundentafelliste.Checked = true;
			this.ChkBox_Stundentafelliste.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ChkBox_Stundentafelliste.Location = new System.Drawing.Point(40, 188);
			this.ChkBox_Stundentafelliste.Name = "ChkBox_Stundentafelliste";
			this.ChkBox_Stundentafelliste.Size = new System.Drawing.Size(104, 24);
			this.ChkBox_Stundentafelliste.TabIndex = 5;
			this.ChkBox_Stundentafelliste.Text = "Stundentafeln";
			this.ChkBox_Stundentafelliste.CheckedChanged += new System.EventHandler(this.ChkBox_Stundentafelliste_CheckedChanged);
			// 
			// But_Hilfe
			// 
			this.But_Hilfe.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.But_Hilfe.BackColor = System.Drawing.SystemColors.Control;
			this.But_Hilfe.CausesValidation = false;
			this.But_Hilfe.Location = new System.Drawing.Point(192, 299);
			this.But_Hilfe.Name = "But_Hilfe";
			this.But_Hilfe.Size = new System.Drawing.Size(75, 23);
			this.But_Hilfe.TabIndex = 8;
			this.But_Hilfe.Text = "Hilfe";
			this.But_Hilfe.UseVisualStyleBackColor = false;
			this.But_Hilfe.Click += new System.EventHandler(this.But_Hilfe_Click);
			// 
			// Txt_Vorgaenger
			// 
			this.Txt_Vorgaenger.BackColor = System.Drawing.SystemColors.Info;
			this.Txt_Vorgaenger.Cursor = System.Windows.Forms.Cursors.Default;
			this.Txt_Vorgaenger.Location = new System.Drawing.Point(24, 258);
			this.Txt_Vorgaenger.Name = "Txt_Vorgaenger";
			this.Txt_Vorgaenger.ReadOnly = true;
			this.Txt_Vorgaenger.Size = new System.Drawing.Size(200, 20);
			this.Txt_Vorgaenger.TabIndex = 47;
			this.toolTip1.SetToolTip(this.Txt_Vorgaenger, "Der Name des Vorgängerschuljahrs.");
			// 
			// PF_Name
			// 
			this.PF_Name.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PF_Name.ForeColor = System.Drawing.Color.Red;
			this.PF_Name.Location = new System.Drawing.Point(224, 32);
			this.PF_Name.Name = "PF_Name";
			this.PF_Name.Size = new System.Drawing.Size(16, 23);
			this.PF_Name.TabIndex = 46;
			this.PF_Name.Text = "!";
			// 
			// ChkBox_Fehlstunden
			// 
			this.ChkBox_Fehlstunden.Checked = true;
			this.ChkBox_Fehlstunden.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ChkBox_Fehlstunden.Location = new System.Drawing.Point(64, 168);
			this.ChkBox_Fehlstunden.Name = "ChkBox_Fehlstunden";
			this.ChkBox_Fehlstunden.Size = new System.Drawing.Size(200, 24);
			this.ChkBox_Fehlstunden.TabIndex = 4;
			this.ChkBox_Fehlstunden.Text = "Ausgleichsstunden berechnen";
			// 
			// Form_SchuljahrNeu2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(282, 338);
			this.Controls.Add(this.ChkBox_Fehlstunden);
			this.Controls.Add(this.Txt_Vorgaenger);
			this.Controls.Add(this.PF_Name);
			this.Controls.Add(this.But_Hilfe);
			this.Controls.Add(this.ChkBox_Stundentafelliste);
			this.Controls.Add(this.ChkBox_Lehrerliste);
			this.Controls.Add(this.ChkBox_Faecherliste);
			this.Controls.Add(this.Lbl_Uebernehmen);
			this.Controls.Add(this.But_Abbrechen);
			this.Controls.Add(this.But_OK);
			this.Controls.Add(this.Txt_Beschreibung);
			this.Controls.Add(this.Lbl_Beschreibung);
			this.Controls.Add(this.CmbBox_Name);
			this.Controls.Add(this.Lbl_Name);
			this.Controls.Add(this.Lbl_Vorgaenger);
			this.Name = "Form_SchuljahrNeu2";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Neues Schuljahr anlegen";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Event-Handling

		#region CmbBox_Name_Validating

		private void CmbBox_Name_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling validation keeps the focus in the combo box. Abbrechen and Hilfe have
			// CausesValidation off, so they still respond while the name is invalid.
			if(this.CmbBox_Name.Text == "")
			{
				MessageBox.Show("Sie haben dem Schuljahr noch keinen Namen gegeben.\n" +
					"Bitte holen Sie das noch nach.",
					"Keine Bezeichnung vergeben",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				e.Cancel = true;
			} // bei Srtring.empty
			else
			{
				// The duplicate lookup uses the trimmed text, as the stored name is trimmed.
				if(this.mSchuljahre.GetSchuljahr(CmbBox_Name.Text.Trim(), false) != null)
				{
					MessageBox.Show("Dieses Schuljahr existiert bereits.\n" +
						"Sie können es nicht noch einmal anlegen.",
						"Doppelte Bezeichnung vergeben",
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					e.Cancel = true;
				} // bei schon vorhandenem Name
				else
				{
					// The name is stored only after it passes both checks, in trimmed form. Until
					// then mSchuljahr.Name stays unset, even though a proposal is shown.
					this.mSchuljahr.Name = CmbBox_Name.Text.Trim();
					bChanged = true;
				} // bei noch nicht vorhandenem Name
			}  // Ende: Name ist richtig
		}  // CmbBox_Name_Validating

		#endregion

		#region Txt_Beschreibung_Leave

		private void Txt_Beschreibung_Leave(object sender, System.EventArgs e)
		{
			// The description is copied untrimmed and without checks every time the box loses
			// focus.
			this.mSchuljahr.Beschreibung = Txt_Beschreibung.Text;
			bChanged = true;
		} // Txt_Beschreibung_Leave

		#endregion

		/// <summary>
		/// All three handlers route to the virtual SetControls, so a subclass override also reacts
		/// to these boxes.
		/// </summary>
		private void ChkBox_Faecherliste_CheckedChanged(object sender, System.EventArgs e)
		{
			SetControls();
		}

		private void ChkBox_Lehrerliste_CheckedChanged(object sender, System.EventArgs e)
		{
			SetControls();
		}

		private void ChkBox_Stundentafelliste_CheckedChanged(object sender, System.EventArgs e)
		{
			SetControls();
		}

		#endregion

		#region But_Hilfe_Click

		/// <summary>
		/// Zeigt die Hilfe-Datei
		/// </summary>
		protected virtual void But_Hilfe_Click(object sender, System.EventArgs e)
		{
			// This handler is virtual, so a subclass can point the Hilfe button at another help
			// page.
			Help.ShowHelp(this, 
				UZV_Environment.GetHelpPath() + UZV_Environment.GetHelpFile(),
				"05-programm-hilfe/Dialoge/Schuljahre.htm");
		}

		#endregion

		#region SetControls

		protected virtual void SetControls()
		{

			// Unticking Fächer clears and locks the three dependent boxes. Setting Checked raises
			// their CheckedChanged handlers, which re-enter this method through the same branch
			// and stop once no value changes. Ticking Fächer again only re-enables Lehrkräfte and
			// Stundentafeln and leaves them unchecked, and Ausgleichsstunden stays locked until
			// Lehrkräfte is ticked.
			if(!ChkBox_Faecherliste.Checked)
			{
				ChkBox_Lehrerliste.Checked = false;
				ChkBox_Lehrerliste.Enabled = false;
				ChkBox_Fehlstunden.Checked = false;
				ChkBox_Fehlstunden.Enabled = false;
				ChkBox_Stundentafelliste.Checked = false;
				ChkBox_Stundentafelliste.Enabled = false;
			}
			else
			{
				if(!ChkBox_Lehrerliste.Checked)
				{
					ChkBox_Fehlstunden.Checked = false;
					ChkBox_Fehlstunden.Enabled = false;
				}
				else
				{
					ChkBox_Fehlstunden.Enabled = true;
				}
				ChkBox_Lehrerliste.Enabled = true;
				ChkBox_Stundentafelliste.Enabled = true;
			}
		}

		#endregion

		#region DisableControls

		/// <summary>
		/// Used when there is no previous year. Clearing Fächer already raises its CheckedChanged
		/// and runs SetControls, including any subclass override, and the explicit steps below set
		/// the same final state directly.
		/// </summary>
		protected virtual void DisableControls()
		{

			ChkBox_Faecherliste.Checked = false;
			ChkBox_Faecherliste.Enabled = false;

			ChkBox_Lehrerliste.Checked = false;
			ChkBox_Lehrerliste.Enabled = false;
			ChkBox_Fehlstunden.Checked = false;
			ChkBox_Fehlstunden.Enabled = false;
			ChkBox_Stundentafelliste.Checked = false;
			ChkBox_Stundentafelliste.Enabled = false;
		}

		#endregion

		#region DXC_Schuljahr

		/// <summary>
		/// DXC_Schuljahr dient zum Rückgeben des neuen Schuljahrs.
		/// </summary>
		public Schuljahr DXC_Schuljahr
		{
			get
			{
				return this.mSchuljahr;
			}
		} // DXC_Schuljahr

		#endregion

		#region DXC_Schuljahre

		public SchuljahrListe DXC_Schuljahre
		{
			set
			{
				this.mSchuljahre = value;
				if(mSchuljahre.Count > 0)
				{
					this.mSchuljahr = new Schuljahr();
					// The entry at index Count - 1 becomes the predecessor, and its name is shown
					// read-only.
					this.mSchuljahr.Vorgaenger = this.mSchuljahre.GetSchuljahr(this.mSchuljahre.Count - 1);
					this.Txt_Vorgaenger.Text = this.mSchuljahr.Vorgaenger.Name;

					// Each pass compares the selected proposal with every existing name by exact,
					// untrimmed match and moves the selection down one slot on each hit. Passes
					// repeat until one finds no hit or the last item is reached. For example, if
					// the names at index 1 and index 2 both exist, the selection moves 1 → 2 → 3
					// and the next pass stops. If every later name is taken, the last item stays
					// selected and name validation rejects it.
					bool bWhile = true;
					int iAuswahl = this.CmbBox_Name.SelectedIndex;
					int iItems = this.CmbBox_Name.Items.Count;
					while(bWhile && (iAuswahl < iItems - 1))
					{
						bWhile = false;
						for(int i = 0; i < this.mSchuljahre.Count; i++)
						{
							if((this.CmbBox_Name.SelectedItem.ToString() == this.mSchuljahre.GetSchuljahr(i).Name)
								&& iAuswahl < iItems - 1)
							{
								bWhile = true;
								iAuswahl++;
								this.CmbBox_Name.SelectedIndex = iAuswahl;
							}
						}  //for i< SchuljahrListe.count
					} // while ...
				} // if Schuljahrliste.count > 0
				else
				{
					// With no earlier year there is no predecessor, so the predecessor box stays
					// empty and nothing can be carried over.
					this.mSchuljahr = new Schuljahr();
					this.DisableControls();
				} // if Schuljahrliste.count == 0
			}

		} // DXC_Schuljahre

		#endregion

		#region UebernehmeFaecher

		/// <summary>
		/// Gibt zurück, ob die Fächerliste übernommen werden soll
		/// </summary>
		public bool UebernehmeFaecher
		{
			get
			{
				return this.ChkBox_Faecherliste.Checked;
			}
		} // UebernehmeFaecher

		#endregion

		#region UebernehmeLehrer

		/// <summary>
		/// Gibt zurück, ob die Lehrerliste übernommen werden soll.
		/// Im Schuljahrs-Dialog geht das nur, wenn zuvor die Fächerliste übernommen wird.
		/// </summary>
		public bool UebernehmeLehrer
		{
			get
			{
				return this.ChkBox_Lehrerliste.Checked;
			}
		} // UebernehmeLehrer

		#endregion

		#region UebernehmeFehlstunden

		/// <summary>
		/// Gibt zurück, ob die Fehlstundenliste übernommen werden soll.
		/// Im Schuljahrs-Dialog geht das nur, wenn zuvor die Lehrerliste übernommen wird.
		/// </summary>
		public bool UebernehmeFehlstunden
		{
			get
			{
				return this.ChkBox_Fehlstunden.Checked;
			}
		} // UebernehmeFehlstunden

		#endregion

		#region UebernehmeTafeln

		/// <summary>
		/// Gibt zurück, ob die Stundentafelliste übernommen werden soll.
		/// Im Schuljahrs-Dialog geht das nur, wenn zuvor die Fächerliste übernommen wird.
		/// </summary>
		public bool UebernehmeTafeln
		{
			get
			{
				return this.ChkBox_Stundentafelliste.Checked;
			}
		} // UebernehmeTafeln

		#endregion

		#region SetzeAlsAktulles

		/// <summary>
		/// Gibt zurück, ob das vorgewählte Schuljahr zum aktuellen ernannt wird.
		/// Der Default-Wert ist immer WAHR, damit es auch im SchuljahrsNeu-Periodendialog
		/// existiert.
		/// </summary>
		public bool SetzeAlsAktulles
		{
			get
			{
				return true;
			}
		} // SetzeAlsAktulles

		#endregion

	}
}
