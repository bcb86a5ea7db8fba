/*
 * Provides a modal dialog that edits a school record: its name, editor, state and school type,
 * plus a ministry type and a four-character number that are shown only for Bayern. The caller sets
 * DXC_Vorlagen first, which fills the state list and the type list from the templates. It then
 * sets DXC_Schule, which copies the record into the controls. Each control's Validated handler
 * writes its value straight back into that shared record and sets the change flag. Changing the
 * state refills the type list, clears a type that the new state does not offer, and shows or hides
 * the Bayern rows while resizing the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FennoTec;
using DorleTix;

namespace NorviRio {
	/// <summary>
	/// Zusammenfassung für Form_Schule.
	/// </summary>
	public class Form_Schule : System.Windows.Forms.Form {
		private System.Windows.Forms.Button But_OK;
		private System.Windows.Forms.Button But_Abbrechen;
		private System.Windows.Forms.Button But_Hilfe;
		private System.Windows.Forms.Label Lbl_Schulname;
		private System.Windows.Forms.TextBox Txt_Schulname;
		private System.Windows.Forms.Label Lbl_Bearbeitername;
		private System.Windows.Forms.TextBox Txt_Bearbeitername;
		private System.Windows.Forms.ComboBox CmbBox_Schultyp;
		private System.Windows.Forms.ComboBox CmbBox_Bundesland;
		private System.Windows.Forms.Label Lbl_Schultyp;
		private System.Windows.Forms.Label Lbl_Bundesland;
		private System.Windows.Forms.Label Lbl_Info;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Template list from DXC_Vorlagen. Position i in it is the state at index i of
		/// CmbBox_Bundesland, and updateSchulInfo also looks up the template named Bayern in it.
		/// </summary>
		VorlagenListe pVorlagen;
		/// <summary>
		/// The record being edited. Validated handlers write into it as each control is left, not
		/// when OK is pressed, and DXC_Schule hands back this same object.
		/// </summary>
		Schule pSchule;
		private System.Windows.Forms.TextBox Txt_Schulnummer;
		private System.Windows.Forms.Label Lbl_Schulnummer;
		private System.Windows.Forms.ComboBox CmbBox_Schultyp_Bayern;
		private System.Windows.Forms.Label Lbl_Schultyp_Bayern;
		/// <summary>
		/// This becomes true when a field or combo box loses focus after validation, even if
		/// nothing was edited.
		/// </summary>
		private bool bChanged;

		public Form_Schule() {
			InitializeComponent();
			bChanged = false;
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// InitializeComponent never assigns components, so it stays null and only the base
			// disposal runs.
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
			
		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf mit dem Code-Editor nicht geändert werden.
		/// </summary>
		private void InitializeComponent() {
			this.But_OK = new System.Windows.Forms.Button();
			this.But_Abbrechen = new System.Windows.Forms.Button();
			this.But_Hilfe = new System.Windows.Forms.Button();
			this.Lbl_Schulname = new System.Windows.Forms.Label();
			this.Txt_Schulname = new System.Windows.Forms.TextBox();
			this.Lbl_Bearbeitername = new System.Windows.Forms.Label();
			this.Txt_Bearbeitername = new System.Windows.Forms.TextBox();
			this.CmbBox_Schultyp = new System.Windows.Forms.ComboBox();
			this.CmbBox_Bundesland = new System.Windows.Forms.ComboBox();
			this.Lbl_Schultyp = new System.Windows.Forms.Label();
			this.Lbl_Bundesland = new System.Windows.Forms.Label();
			this.Lbl_Info = new System.Windows.Forms.Label();
			this.Txt_Schulnummer = new System.Windows.Forms.TextBox();
			this.Lbl_Schulnummer = new System.Windows.Forms.Label();
			this.CmbBox_Schultyp_Bayern = new System.Windows.Forms.ComboBox();
			this.Lbl_Schultyp_Bayern = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// But_OK
			// 
			this.But_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_OK.Location = new System.Drawing.Point(24, 254);
			this.But_OK.Name = "But_OK";
			this.But_OK.TabIndex = 3;
			this.But_OK.Text = "OK";
			// 
			// But_Abbrechen
			// 
			this.But_Abbrechen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Abbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.But_Abbrechen.Location = new System.Drawing.Point(120, 254);
			this.But_Abbrechen.Name = "But_Abbrechen";
			this.But_Abbrechen.TabIndex = 4;
			this.But_Abbrechen.Text = "Abbrechen";
			// 
			// But_Hilfe
			// 
			this.But_Hilfe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.But_Hilfe.Location = new System.Drawing.Point(216, 254);
			this.But_Hilfe.Name = "But_Hilfe";
			this.But_Hilfe.TabIndex = 5;
			this.But_Hilfe.Text = "Hilfe";
			this.But_Hilfe.Click += new System.EventHandler(this.But_Hilfe_Click);
			// 
			// Lbl_Schulname
			// 
			this.Lbl_Schulname.Location = new System.Drawing.Point(16, 16);
			this.Lbl_Schulname.Name = "Lbl_Schulname";
			this.Lbl_Schulname.Size = new System.Drawing.Size(100, 16);
			this.Lbl_Schulname.TabIndex = 3;
			this.Lbl_Schulname.Text = "Name der Schule:";
			// 
			// Txt_Schulname
			// 
			this.Txt_Schulname.Location = new System.Drawing.Point(120, 13);
			this.Txt_Schulname.Name = "Txt_Schulname";
			this.Txt_Schulname.Size = new System.Drawing.Size(176, 20);
			this.Txt_Schulname.TabIndex = 0;
			this.Txt_Schulname.Text = "";
			this.Txt_Schulname.Validated += new System.EventHandler(this.Txt_Schulname_Validated);
			// 
			// Lbl_Bearbeitername
			// 
			this.Lbl_Bearbeitername.Location = new System.Drawing.Point(16, 48);
			this.Lbl_Bearbeitername.Name = "Lbl_Bearbeitername";
			this.Lbl_Bearbeitername.Size = new System.Drawing.Size(96, 16);
			this.Lbl_Bearbeitername.TabIndex = 6;
			this.Lbl_Bearbeitername.Text = "Bearbeiter:";
			// 
			// Txt_Bearbeitername
			// 
			this.Txt_Bearbeitername.Location = new System.Drawing.Point(120, 45);
			this.Txt_Bearbeitername.Name = "Txt_Bearbeitername";
			this.Txt_Bearbeitername.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.Txt_Bearbeitername.Size = new System.Drawing.Size(176, 20);
			this.Txt_Bearbeitername.TabIndex = 2;
			this.Txt_Bearbeitername.Text = "";
			this.Txt_Bearbeitername.Validated += new System.EventHandler(this.Txt_Bearbeitername_Validated);
			// 
			// CmbBox_Schultyp
			// 
			this.CmbBox_Schultyp.Enabled = false;
			this.CmbBox_Schultyp.Location = new System.Drawing.Point(120, 109);
			this.CmbBox_Schultyp.Name = "CmbBox_Schultyp";
			this.CmbBox_Schultyp.Size = new System.Drawing.Size(176, 21);
			this.CmbBox_Schultyp.TabIndex = 24;
			this.CmbBox_Schultyp.Validated += new System.EventHandler(this.CmbBox_Schultyp_Validated);
			// 
			// CmbBox_Bundesland
			// 
			this.CmbBox_Bundesland.Enabled = false;
			this.CmbBox_Bundesland.Location = new System.Drawing.Point(120, 77);
			this.CmbBox_Bundesland.Name = "CmbBox_Bundesland";
			this.CmbBox_Bundesland.Size = new System.Drawing.Size(176, 21);
			this.CmbBox_Bundesland.TabIndex = 23;
			this.CmbBox_Bundesland.Validated += new System.EventHandler(this.CmbBox_Bundesland_Validated);
			this.CmbBox_Bundesland.SelectedIndexChanged += new System.EventHandler(this.CmbBox_Bundesland_SelectedIndexChanged);
			// 
			// Lbl_Schultyp
			// 
			this.Lbl_Schultyp.Location = new System.Drawing.Point(16, 112);
			this.Lbl_Schultyp.Name = "Lbl_Schultyp";
			this.Lbl_Schultyp.Size = new System.Drawing.Size(96, 16);
			this.Lbl_Schultyp.TabIndex = 26;
			this.Lbl_Schultyp.Text = "Schultyp";
			// 
			// Lbl_Bundesland
			// 
			this.Lbl_Bundesland.Location = new System.Drawing.Point(16, 80);
			this.Lbl_Bundesland.Name = "Lbl_Bundesland";
			this.Lbl_Bundesland.Size = new System.Drawing.Size(96, 16);
			this.Lbl_Bundesland.TabIndex = 25;
			this.Lbl_Bundesland.Text = "Bundesland";
			// 
			// Lbl_Info
			// 
			this.Lbl_Info.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.Lbl_Info.Location = new System.Drawing.Point(16, 208);
			this.Lbl_Info.Name = "Lbl_Info";
			this.Lbl_Info.Size = new System.Drawing.Size(280, 32);
			this.Lbl_Info.TabIndex = 27;
			this.Lbl_Info.Text = "Änderungen bei Bundesland und Schultyp verändern nicht mehr Fächerliste und Stund" +
				"entafeln.";
			// 
			// Txt_Schulnummer
			// 
			this.Txt_Schulnummer.Location = new System.Drawing.Point(120, 174);
			this.Txt_Schulnummer.Name = "Txt_Schulnummer";
			this.Txt_Schulnummer.Size = new System.Drawing.Size(96, 20);
			this.Txt_Schulnummer.TabIndex = 65;
			this.Txt_Schulnummer.Text = "";
			this.Txt_Schulnummer.Visible = false;
			this.Txt_Schulnummer.Validated += new System.EventHandler(this.Txt_Schulnummer_Validated);
			// 
			// Lbl_Schulnummer
			// 
			this.Lbl_Schulnummer.Location = new System.Drawing.Point(16, 176);
			this.Lbl_Schulnummer.Name = "Lbl_Schulnummer";
			this.Lbl_Schulnummer.Size = new System.Drawing.Size(88, 16);
			this.Lbl_Schulnummer.TabIndex = 64;
			this.Lbl_Schulnummer.Text = "Schulnummer:";
			this.Lbl_Schulnummer.Visible = false;
			// 
			// CmbBox_Schultyp_Bayern
			// 
			this.CmbBox_Schultyp_Bayern.Items.AddRange(new object[] {
																		"- Keiner -",
																		"GYM",
																		"HS_",
																		"GS_",
																		"SS_",
																		"SSS"});
			this.CmbBox_Schultyp_Bayern.Location = new System.Drawing.Point(120, 142);
			this.CmbBox_Schultyp_Bayern.Name = "CmbBox_Schultyp_Bayern";
			this.CmbBox_Schultyp_Bayern.Size = new System.Drawing.Size(99, 21);
			this.CmbBox_Schultyp_Bayern.TabIndex = 63;
			this.CmbBox_Schultyp_Bayern.Visible = false;
			this.CmbBox_Schultyp_Bayern.Validated += new System.EventHandler(this.CmbBox_Schultyp_Bayern_Validated);
			// 
			// Lbl_Schultyp_Bayern
			// 
			this.Lbl_Schultyp_Bayern.Location = new System.Drawing.Point(16, 144);
			this.Lbl_Schultyp_Bayern.Name = "Lbl_Schultyp_Bayern";
			this.Lbl_Schultyp_Bayern.Size = new System.Drawing.Size(104, 32);
			this.Lbl_Schultyp_Bayern.TabIndex = 62;
			this.Lbl_Schultyp_Bayern.Text = "Schultyp lt. bayr. Kultusministerium:";
			this.Lbl_Schultyp_Bayern.Visible = false;
			// 
			// Form_Schule
			// 
			this.AcceptButton = this.But_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.But_Abbrechen;
			this.ClientSize = new System.Drawing.Size(314, 295);
			this.Controls.Add(this.Txt_Schulnummer);
			this.Controls.Add(this.Lbl_Schulnummer);
			this.Controls.Add(this.CmbBox_Schultyp_Bayern);
			this.Controls.Add(this.Lbl_Schultyp_Bayern);
			this.Controls.Add(this.Lbl_Info);
			this.Controls.Add(this.CmbBox_Schultyp);
			this.Controls.Add(this.CmbBox_Bundesland);
			this.Controls.Add(this.Lbl_Schultyp);
			this.Controls.Add(this.Lbl_Bundesland);
			this.Controls.Add(this.Txt_Bearbeitername);
			this.Controls.Add(this.Lbl_Bearbeitername);
			this.Controls.Add(this.Txt_Schulname);
			this.Controls.Add(this.Lbl_Schulname);
			this.Controls.Add(this.But_Hilfe);
			this.Controls.Add(this.But_Abbrechen);
			this.Controls.Add(this.But_OK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_Schule";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Schuldaten";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// pSchule is used without a null check, so DXC_Schule must be assigned before the user can
		/// leave any edit field.
		/// </summary>
		private void Txt_Schulname_Validated(object sender, System.EventArgs e) {
			pSchule.Name = Txt_Schulname.Text;
			bChanged = true;
		}

		private void Txt_Bearbeitername_Validated(object sender, System.EventArgs e) {
			pSchule.Bearbeiter = Txt_Bearbeitername.Text;
			bChanged = true;
		}

		private void CmbBox_Schultyp_Bayern_Validated(object sender, System.EventArgs e) {
			// Index 0 is the "- Keiner -" entry, which is stored as an empty string.
			if (CmbBox_Schultyp_Bayern.SelectedIndex > 0) 
				pSchule.TypWinLD = CmbBox_Schultyp_Bayern.Text;
			else 
				pSchule.TypWinLD = "";
			bChanged = true;
		}

		/// <summary>
		/// This field is visible only while Bayern is the selected state, so it is validated only
		/// then. updateSchulInfo limits it to four characters.
		/// </summary>
		private void Txt_Schulnummer_Validated(object sender, System.EventArgs e) {
			pSchule.IDKultmin = Txt_Schulnummer.Text;
			bChanged = true;
		}

		/// <summary>
		/// The order matters: the type list is refilled first, so that updateSchultyp checks the
		/// school's type against the new state's list.
		/// </summary>
		private void CmbBox_Bundesland_SelectedIndexChanged(object sender, System.EventArgs e) {
			updateSchultypen();
			updateSchultyp(); 
			updateSchulInfo();
		}

		/// <summary>
		/// The record's state is taken from the combo only when focus leaves it.
		/// SelectedIndexChanged alone refreshes the lists and controls but does not store the
		/// state.
		/// </summary>
		private void CmbBox_Bundesland_Validated(object sender, System.EventArgs e) {
			pSchule.Bundesland = CmbBox_Bundesland.Text;
			bChanged = true;
		}

		private void CmbBox_Schultyp_Validated(object sender, System.EventArgs e) {
			pSchule.Typ = CmbBox_Schultyp.Text;
			bChanged = true;
		}

		private void But_Hilfe_Click(object sender, System.EventArgs e) {
			// The help path and file name are joined directly, and the last argument names the
			// page to open inside that help file.
			Help.ShowHelp(this, UZV_Environment.GetHelpPath() + UZV_Environment.GetHelpFile(), 
				"05-programm-hilfe/Dialoge/Schule.htm");
		}

		/// <summary>
		/// The state combo is assumed to be in the same order as the templates, so its index
		/// selects the template. A template with no school types would make SelectedIndex = 0
		/// throw.
		/// </summary>
		private void updateSchultypen() {
			CmbBox_Schultyp.Items.Clear();
			// A disabled state combo means no templates were loaded. In that case, or with nothing
			// selected, the type list stays empty and disabled.
			if (!CmbBox_Bundesland.Enabled || CmbBox_Bundesland.SelectedIndex < 0) {
				CmbBox_Schultyp.Enabled = false;
				return;
			}
			CmbBox_Schultyp.Items.AddRange(pVorlagen.GetVorlage(CmbBox_Bundesland.SelectedIndex).GetSchultypen());
			CmbBox_Schultyp.SelectedIndex = 0;
			CmbBox_Schultyp.Enabled = true;
		}

		/// <summary>
		/// Clears the school's type when it is not offered for the selected state. This does
		/// nothing before a school is assigned.
		/// </summary>
		private void updateSchultyp() {
			if (pSchule == null) return;
			for (int i = 0; i < CmbBox_Schultyp.Items.Count; i++) {
				// The match is an exact string comparison. A type not in the list is cleared, and
				// with an empty list the loop never runs, so any type ends up as an empty string.
				if (pSchule.Typ == CmbBox_Schultyp.Items[i].ToString()) return;
			}
			pSchule.Typ = "";
		}
	
		private void updateSchulInfo() {
			int j = 1;
			// The list is rebuilt on every state change, restarting at the placeholder so that no
			// selection from another state can remain.
			CmbBox_Schultyp_Bayern.Items.Clear();
			CmbBox_Schultyp_Bayern.Items.Add("- Keiner -");
			CmbBox_Schultyp_Bayern.SelectedIndex = 0;
			// Only the exact text Bayern switches on the extra rows.
			if (CmbBox_Bundesland.Text == "Bayern") {
				Lbl_Schultyp_Bayern.Visible = true;
				// j is one ahead of the key position because of the placeholder, so a match on the
				// second key selects index 2.
				foreach (string s in pVorlagen.GetVorlage("Bayern").Schultypen.Keys) {
					CmbBox_Schultyp_Bayern.Items.Add(s);
					// While pSchule is still null, as during DXC_Vorlagen, or when no key matches,
					// the placeholder at index 0 stays selected.
					if (pSchule != null && pSchule.TypWinLD == s) CmbBox_Schultyp_Bayern.SelectedIndex = j;
					j++;
				}
				CmbBox_Schultyp_Bayern.Visible = true;
				Lbl_Schulnummer.Visible = true;
				Txt_Schulnummer.Visible = true;
				Txt_Schulnummer.MaxLength = 4;
				// The two heights differ by 64 pixels. Because the buttons and the info label are
				// anchored to the bottom, they move down below the Bayern rows here, or up into
				// their space in the other branch.
				this.Height = 320;
			}
			else {
				Lbl_Schultyp_Bayern.Visible = false;
				CmbBox_Schultyp_Bayern.Visible = false;
				Lbl_Schulnummer.Visible = false;
				Txt_Schulnummer.Visible = false;
				// Only the text box is cleared here. pSchule.IDKultmin keeps its value because no
				// Validated event runs.
				Txt_Schulnummer.Text = "";
				this.Height = 256;
			}
		}
		#region Properties
		/// <summary>
		/// Set this before DXC_Schule, because that setter uses the state selected here as the
		/// default. Setting SelectedIndex also raises SelectedIndexChanged.
		/// </summary>
		public VorlagenListe DXC_Vorlagen {
			set { 
				pVorlagen = value;
				if (pVorlagen.Count > 0) {
					CmbBox_Bundesland.Items.AddRange(pVorlagen.GetLaender());
					CmbBox_Bundesland.SelectedIndex = 0;
					CmbBox_Bundesland.Enabled = true;
					// Fills the type list even when the line above raised no SelectedIndexChanged
					// because the index was already 0.
					updateSchultypen();
				}
				else CmbBox_Bundesland.Enabled = false;
			}
		}
		public Schule DXC_Schule {
			get { return pSchule; }
			set { 
				pSchule = value;
				// value must not be null, since its members are read right away.
				Txt_Schulname.Text = pSchule.Name;
				Txt_Bearbeitername.Text = pSchule.Bearbeiter;
				// The state is applied before the type, so the type list already belongs to that
				// state when the type is matched. A type cleared by updateSchultyp then takes the
				// first listed type.
				if (pSchule.Bundesland == "") pSchule.Bundesland = CmbBox_Bundesland.Text;
				else CmbBox_Bundesland.Text = pSchule.Bundesland;
				// An empty type takes the combo's current text. That is the first listed type
				// after updateSchultypen, or an empty string when the list is empty.
				if (pSchule.Typ == "") pSchule.Typ = CmbBox_Schultyp.Text;
				else CmbBox_Schultyp.Text = pSchule.Typ;
				Txt_Schulnummer.Text = pSchule.IDKultmin;
				// An empty value leaves the placeholder chosen by updateSchulInfo selected.
				if (pSchule.TypWinLD != "") CmbBox_Schultyp_Bayern.Text = pSchule.TypWinLD;
				// Applies the short height for any non-Bayern state, even when assigning the state
				// text raised no SelectedIndexChanged.
				if (pSchule.Bundesland != "Bayern") this.Height = 256;
			}
		}
		public bool ValueChanged {
			get { return bChanged; }
		}
		#endregion
	}
}
