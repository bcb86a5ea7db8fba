/*
 * A dialog for entering a new school type, which writes the name, description and predecessor
 * straight into the Schuljahr object it was given. The caller sets DXC_Schuljahre and
 * DXC_Schuljahr before showing it, because the event handlers look up names in that list and write
 * into that object. Setting the list fills the predecessor box and preselects the first default
 * name not yet taken. After the dialog closes, the caller reads the edited object, the copy
 * checkboxes and the ValueChanged flag through the properties.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorviRio
{
  /// <summary>
  /// Fenster für das Anlegen eines neuen Schultyps
  /// </summary>
  public class Form_Vorl_SchultypNeu : System.Windows.Forms.Form
	{
    private System.Windows.Forms.ComboBox CmbBox_Name;
    private System.Windows.Forms.Label Lbl_Name;
    private System.Windows.Forms.Label Lbl_Beschreibung;
    private System.Windows.Forms.TextBox Txt_Beschreibung;
    private System.Windows.Forms.Button But_OK;
    private System.Windows.Forms.Button But_Abbrechen;
		private System.ComponentModel.Container components;
    private System.Windows.Forms.Label Lbl_Uebernehmen;
    private System.Windows.Forms.CheckBox ChkBox_Faecherliste;
    private System.Windows.Forms.CheckBox ChkBox_Lehrerliste;
    private System.Windows.Forms.CheckBox ChkBox_Stundentafelliste;
    private System.Windows.Forms.CheckBox ChkBox_Aktuell;
    private DorleTix.Schuljahr     pSchuljahr;
    private DorleTix.SchuljahrListe pSchuljahre;
    private System.Windows.Forms.Button But_Hilfe;
    private System.Windows.Forms.Label Lbl_Vorgaenger;
    private System.Windows.Forms.ComboBox CmbBox_Vorgaenger;
    private bool bChanged;

    public Form_Vorl_SchultypNeu()
    {
      //
      // Required für den Windows-Formular-Designer
      //
      InitializeComponent();
      
      // These are the default names. Index 0 is selected first, and the DXC_Schuljahre setter may
      // move the selection past names that already exist.
      String[] objArray = {
				  "Anderer",
				  "Hauptschule",
				  "Realschule",
				  "Gymnasium"
			  };
      CmbBox_Name.Items.AddRange(objArray);
      CmbBox_Name.SelectedIndex = 0;
      bChanged = false;
    }

    /// <summary>
    /// Die verwendeten Ressourcen bereinigen.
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
      this.CmbBox_Name = new System.Windows.Forms.ComboBox();
      this.Lbl_Name = new System.Windows.Forms.Label();
      this.Lbl_Beschreibung = new System.Windows.Forms.Label();
      this.Txt_Beschreibung = new System.Windows.Forms.TextBox();
      this.But_OK = new System.Windows.Forms.Button();
      this.But_Abbrechen = new System.Windows.Forms.Button();
      this.Lbl_Uebernehmen = new System.Windows.Forms.Label();
      this.ChkBox_Faecherliste = new System.Windows.Forms.CheckBox();
      this.ChkBox_Lehrerliste = new System.Windows.Forms.CheckBox();
      this.ChkBox_Stundentafelliste = new System.Windows.Forms.CheckBox();
      this.ChkBox_Aktuell = new System.Windows.Forms.CheckBox();
      this.But_Hilfe = new System.Windows.Forms.Button();
      this.Lbl_Vorgaenger = new System.Windows.Forms.Label();
      this.CmbBox_Vorgaenger = new System.Windows.Forms.ComboBox();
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
      this.Lbl_Name.Location = new System.Drawing.Point(24, 16);
      this.Lbl_Name.Name = "Lbl_Name";
      this.Lbl_Name.Size = new System.Drawing.Size(160, 23);
      this.Lbl_Name.TabIndex = 1;
      this.Lbl_Name.Text = "Neu anzulegender Schuljtyp:";
      // 
      // Lbl_Beschreibung
      // 
      this.Lbl_Beschreibung.Location = new System.Drawing.Point(24, 84);
      this.Lbl_Beschreibung.Name = "Lbl_Beschreibung";
      this.Lbl_Beschreibung.Size = new System.Drawing.Size(88, 16);
      this.Lbl_Beschreibung.TabIndex = 2;
      this.Lbl_Beschreibung.Text = "Beschreibung:";
      // 
      // Txt_Beschreibung
      // 
      this.Txt_Beschreibung.Location = new System.Drawing.Point(24, 100);
      this.Txt_Beschreibung.Name = "Txt_Beschreibung";
      this.Txt_Beschreibung.Size = new System.Drawing.Size(200, 20);
      this.Txt_Beschreibung.TabIndex = 1;
      this.Txt_Beschreibung.Text = "";
      this.Txt_Beschreibung.Leave += new System.EventHandler(this.Txt_Beschreibung_Leave);
      // 
      // But_OK
      // 
      this.But_OK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
      this.But_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.But_OK.Location = new System.Drawing.Point(16, 272);
      this.But_OK.Name = "But_OK";
      this.But_OK.TabIndex = 3;
      this.But_OK.Text = "OK";
      // 
      // But_Abbrechen
      // 
      this.But_Abbrechen.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
      this.But_Abbrechen.CausesValidation = false;
      this.But_Abbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.But_Abbrechen.Location = new System.Drawing.Point(104, 272);
      this.But_Abbrechen.Name = "But_Abbrechen";
      this.But_Abbrechen.TabIndex = 4;
      this.But_Abbrechen.Text = "Abbrechen";
      // 
      // Lbl_Uebernehmen
      // 
      this.Lbl_Uebernehmen.Location = new System.Drawing.Point(24, 132);
      this.Lbl_Uebernehmen.Name = "Lbl_Uebernehmen";
      this.Lbl_Uebernehmen.Size = new System.Drawing.Size(248, 23);
      this.Lbl_Uebernehmen.TabIndex = 7;
      this.Lbl_Uebernehmen.Text = "Von vorhandenem Schultyp übernehmen:";
      // 
      // ChkBox_Faecherliste
      // 
      this.ChkBox_Faecherliste.Checked = true;
      this.ChkBox_Faecherliste.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ChkBox_Faecherliste.Location = new System.Drawing.Point(40, 148);
      this.ChkBox_Faecherliste.Name = "ChkBox_Faecherliste";
      this.ChkBox_Faecherliste.TabIndex = 8;
      this.ChkBox_Faecherliste.Text = "Fächer";
      this.ChkBox_Faecherliste.CheckedChanged += new System.EventHandler(this.ChkBox_Faecherliste_CheckedChanged);
      // 
      // ChkBox_Lehrerliste
      // 
      this.ChkBox_Lehrerliste.Checked = true;
      this.ChkBox_Lehrerliste.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ChkBox_Lehrerliste.Location = new System.Drawing.Point(40, 168);
      this.ChkBox_Lehrerliste.Name = "ChkBox_Lehrerliste";
      this.ChkBox_Lehrerliste.TabIndex = 9;
      this.ChkBox_Lehrerliste.Text = "Lehrkräfte";
      // 
      // ChkBox_Stundentafelliste
      // 
      this.ChkBox_Stundentafelliste.Checked = true;
      this.ChkBox_Stundentafelliste.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ChkBox_Stundentafelliste.Location = new System.Drawing.Point(40, 188);
      this.ChkBox_Stundentafelliste.Name = "ChkBox_Stundentafelliste";
      this.ChkBox_Stundentafelliste.TabIndex = 10;
      this.ChkBox_Stundentafelliste.Text = "Stundentafeln";
      // 
      // ChkBox_Aktuell
      // 
      this.ChkBox_Aktuell.Checked = true;
      this.ChkBox_Aktuell.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ChkBox_Aktuell.Location = new System.Drawing.Point(32, 56);
      this.ChkBox_Aktuell.Name = "ChkBox_Aktuell";
      this.ChkBox_Aktuell.Size = new System.Drawing.Size(192, 24);
      this.ChkBox_Aktuell.TabIndex = 11;
      this.ChkBox_Aktuell.Text = "Als aktuellen Schultyp setzen";
      // 
      // But_Hilfe
      // 
      this.But_Hilfe.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
      this.But_Hilfe.CausesValidation = false;
      this.But_Hilfe.Location = new System.Drawing.Point(192, 272);
      this.But_Hilfe.Name = "But_Hilfe";
      this.But_Hilfe.TabIndex = 12;
      this.But_Hilfe.Text = "Hilfe";
      this.But_Hilfe.Click += new System.EventHandler(this.But_Hilfe_Click);
      // 
      // Lbl_Vorgaenger
      // 
      this.Lbl_Vorgaenger.Location = new System.Drawing.Point(24, 216);
      this.Lbl_Vorgaenger.Name = "Lbl_Vorgaenger";
      this.Lbl_Vorgaenger.Size = new System.Drawing.Size(152, 24);
      this.Lbl_Vorgaenger.TabIndex = 5;
      this.Lbl_Vorgaenger.Text = "Kopieren von Schultyp:";
      // 
      // CmbBox_Vorgaenger
      // 
      this.CmbBox_Vorgaenger.ItemHeight = 13;
      this.CmbBox_Vorgaenger.Location = new System.Drawing.Point(24, 232);
      this.CmbBox_Vorgaenger.Name = "CmbBox_Vorgaenger";
      this.CmbBox_Vorgaenger.Size = new System.Drawing.Size(200, 21);
      this.CmbBox_Vorgaenger.TabIndex = 2;
      this.CmbBox_Vorgaenger.Leave += new System.EventHandler(this.CmbBox_Vorgaenger_Leave);
      // 
      // Form_Vorl_SchultypNeu
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(282, 311);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                   this.But_Hilfe,
                                                                   this.ChkBox_Aktuell,
                                                                   this.ChkBox_Stundentafelliste,
                                                                   this.ChkBox_Lehrerliste,
                                                                   this.ChkBox_Faecherliste,
                                                                   this.Lbl_Uebernehmen,
                                                                   this.But_Abbrechen,
                                                                   this.But_OK,
                                                                   this.CmbBox_Vorgaenger,
                                                                   this.Txt_Beschreibung,
                                                                   this.Lbl_Beschreibung,
                                                                   this.CmbBox_Name,
                                                                   this.Lbl_Name,
                                                                   this.Lbl_Vorgaenger});
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Form_Vorl_SchultypNeu";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Neuen Schultyp anlegen";
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Runs when focus leaves the name box, including when OK is clicked. Abbrechen and Hilfe have
    /// CausesValidation set to false, so they skip this check. Cancelling keeps the focus here, and
    /// only a name that passes both checks is stored.
    /// </summary>
    private void CmbBox_Name_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (CmbBox_Name.Text == "")
      {
        MessageBox.Show("Sie haben dem Schultyp noch keinen Namen gegeben.\nBitte holen Sie das noch nach.",
          "Keine Bezeichnung vergeben", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        e.Cancel = true;
        return;
      }
      // Any non-null lookup result counts as a duplicate name.
      if (pSchuljahre.GetSchuljahr(CmbBox_Name.Text,false) != null)
      {
        MessageBox.Show("Dieser Schultyp existiert bereits.\nSie können ihn nicht noch einmal anlegen.",
          "Doppelte Bezeichnung vergeben", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        e.Cancel = true;
        return;
      }
      pSchuljahr.Name = CmbBox_Name.Text;
      bChanged = true;
    }

    private void Txt_Beschreibung_Leave(object sender, System.EventArgs e)
    {
      pSchuljahr.Beschreibung = Txt_Beschreibung.Text;
      bChanged = true;
    }

    private void CmbBox_Vorgaenger_Leave(object sender, System.EventArgs e)
    {
      // Whatever the lookup returns for the typed text is stored as the predecessor.
      DorleTix.Schuljahr vorg = pSchuljahre.GetSchuljahr(CmbBox_Vorgaenger.Text, true);
      pSchuljahr.Vorgaenger = vorg;
      bChanged = true;
    }

    /// <summary>
    /// Unchecking subjects also clears and disables teachers and timetables, so those can only be
    /// copied together with subjects. Checking it again re-enables them but leaves them unchecked.
    /// </summary>
    private void ChkBox_Faecherliste_CheckedChanged(object sender, System.EventArgs e)
    {
      if (ChkBox_Faecherliste.Checked)
      {
        ChkBox_Lehrerliste.Enabled = true;
        ChkBox_Stundentafelliste.Enabled = true;
      }
      else
      {
        ChkBox_Lehrerliste.Checked = false;
        ChkBox_Lehrerliste.Enabled = false;
        ChkBox_Stundentafelliste.Checked = false;
        ChkBox_Stundentafelliste.Enabled = false;
      }
    }

    private void But_Hilfe_Click(object sender, System.EventArgs e)
    {
      Help.ShowHelp(this, FennoTec.UZV_Environment.GetHelpPath() + FennoTec.UZV_Environment.GetHelpFile(), "Text/Dialoge/Schuljahre.htm");
    }

    /// <summary>
    /// Property für das einzutragende Schuljahr
    /// </summary>
    public DorleTix.Schuljahr DXC_Schuljahr
    {
      get
      {
        // The predecessor is looked up again from the current combo text, so the returned object
        // matches the box even if the Leave handler never ran.
        pSchuljahr.Vorgaenger = pSchuljahre.GetSchuljahr(CmbBox_Vorgaenger.Text, true);
        return pSchuljahr;
      }
      set
      {
        pSchuljahr = value;
      }
    }

    /// <summary>
    /// Property für die Schultypen
    /// </summary>
    public DorleTix.SchuljahrListe DXC_Schuljahre
    {
      set
      {
        // Names are added to the predecessor box in list order, so box index i matches list index
        // i.
        pSchuljahre = value;
        
        //Vorhandene Einträge in die Vorgänger-Box eintragen
        for (int i=0; i<pSchuljahre.Count; i++)
        {
          CmbBox_Vorgaenger.Items.Add(pSchuljahre.GetSchuljahr(i).Name);
        }

        if (pSchuljahre.Count > 0)
        {
          //Es sind schon Einträge vorhanden.
          //Den letzten als Vorgänger voreintragen
          bool go_on = true;
          int item_idx = CmbBox_Name.SelectedIndex;
          int max_items = CmbBox_Name.Items.Count;
          // For example, if "Anderer" and "Hauptschule" already exist, the first pass moves the
          // selection from 0 to 1, and the second pass moves it to 2 ("Realschule"). The third
          // pass finds no match and stops. The loop never goes past the last item, even if that
          // name is already taken.
          while (go_on && (item_idx < max_items-1))
          {
            go_on = false;
            for (int i = 0; i<pSchuljahre.Count; i++)
            {
              if ((CmbBox_Name.SelectedItem.ToString() == pSchuljahre.GetSchuljahr(i).Name) &&
                (item_idx < max_items-1))
              {
                go_on = true;
                item_idx = item_idx + 1;
                CmbBox_Name.SelectedIndex = item_idx;
              }
            }
          }
          //Name ist jetzt der erste noch nicht vorhandene
          CmbBox_Vorgaenger.Enabled = true;
          // The last existing entry is preselected as the predecessor.
          CmbBox_Vorgaenger.SelectedIndex = pSchuljahre.Count-1;

        }
        else
        {
          //es gibt noch keine Vorgänger
          CmbBox_Vorgaenger.Enabled       = false;
          // With an empty list there is nothing to copy from, so every copy option is cleared and
          // locked.
          ChkBox_Faecherliste.Checked     = false;
          ChkBox_Faecherliste.Enabled     = false;
          ChkBox_Lehrerliste.Checked      = false;
          ChkBox_Lehrerliste.Enabled      = false;
          ChkBox_Stundentafelliste.Checked= false;
          ChkBox_Stundentafelliste.Enabled= false;
        }
      }
    }

    /// <summary>
    /// Properties für die abgefragten Werte
    /// </summary>
    public bool UebernehmeFaecher
    {
      get {return ChkBox_Faecherliste.Checked;}
    }

    public bool UebernehmeLehrer
    {
      get {return ChkBox_Lehrerliste.Checked;}
    }

    public bool UebernehmeTafeln
    {
      get {return ChkBox_Stundentafelliste.Checked;}
    }

    public bool SetzeAlsAktulles
    {
      get {return ChkBox_Aktuell.Checked;}
    }

    /// <summary>
    /// This becomes true once any handler has written to the Schuljahr object. Changing only the
    /// checkboxes leaves it false.
    /// </summary>
    public bool ValueChanged
    {
      get {return bChanged;}
    }
	}
}
