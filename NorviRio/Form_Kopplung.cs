/*
 * Lets the user pick a second class to couple with the class of a given UZV. The caller first sets
 * DXC_UZV, which names the class and subject in the prompt. It then sets DXC_UZVListe, which fills
 * the combo box and the parallel pUzvIDs list in the same pass. After the dialog closes, reading
 * DXC_UZV writes the chosen class into Kopplung and returns the same object. That getter therefore
 * needs both setters to have run and an entry to be selected.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DorleTix;
using FennoTec;

namespace NorviRio
{
	/// <summary>
	/// Koppeln der Unterrichtseinheiten
	/// </summary>
	public class Form_Kopplung : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button But_OK;
		private System.Windows.Forms.Button But_Abbrechen;
		private System.Windows.Forms.Button But_Hilfe;
		private System.Windows.Forms.Label Lbl_Info;
		private System.Windows.Forms.ComboBox CmbBox_Klassen;
		private System.ComponentModel.Container components = null;
		
		private DorleTix.UZV pUZV;
		private System.Collections.SortedList pUZVListe;
		/// <summary>
		/// Holds the Klasse of each list entry at the same index as its combo box text, so
		/// SelectedIndex maps back to a class.
		/// </summary>
		private System.Collections.ArrayList pUzvIDs;
		private System.Windows.Forms.Label Lbl_Info_2;
		private System.Windows.Forms.Label Lbl_Info_Video;
		/// <summary>
		/// Starts false in the constructor and is returned by ValueChanged.
		/// </summary>
		private bool bChanged;

		public Form_Kopplung()
		{
			InitializeComponent();
			pUzvIDs = new ArrayList();
			bChanged = false;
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

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.But_OK = new System.Windows.Forms.Button();
			this.But_Abbrechen = new System.Windows.Forms.Button();
			this.But_Hilfe = new System.Windows.Forms.Button();
			this.Lbl_Info = new System.Windows.Forms.Label();
			this.CmbBox_Klassen = new System.Windows.Forms.ComboBox();
			this.Lbl_Info_2 = new System.Windows.Forms.Label();
			this.Lbl_Info_Video = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// But_OK
			// 
			this.But_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_OK.Location = new System.Drawing.Point(16, 176);
			this.But_OK.Name = "But_OK";
			this.But_OK.Size = new System.Drawing.Size(72, 23);
			this.But_OK.TabIndex = 0;
			this.But_OK.Text = "OK";
			// 
			// But_Abbrechen
			// 
			this.But_Abbrechen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Abbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.But_Abbrechen.Location = new System.Drawing.Point(112, 176);
			this.But_Abbrechen.Name = "But_Abbrechen";
			this.But_Abbrechen.Size = new System.Drawing.Size(72, 23);
			this.But_Abbrechen.TabIndex = 1;
			this.But_Abbrechen.Text = "Abbrechen";
			// 
			// But_Hilfe
			// 
			this.But_Hilfe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.But_Hilfe.Location = new System.Drawing.Point(208, 176);
			this.But_Hilfe.Name = "But_Hilfe";
			this.But_Hilfe.Size = new System.Drawing.Size(72, 23);
			this.But_Hilfe.TabIndex = 2;
			this.But_Hilfe.Text = "Hilfe";
			this.But_Hilfe.Click += new System.EventHandler(this.But_Hilfe_Click);
			// 
			// Lbl_Info
			// 
			this.Lbl_Info.Location = new System.Drawing.Point(8, 8);
			this.Lbl_Info.Name = "Lbl_Info";
			this.Lbl_Info.Size = new System.Drawing.Size(208, 16);
			this.Lbl_Info.TabIndex = 3;
			this.Lbl_Info.Text = "Klasse [NN] koppeln an:";
			// 
			// CmbBox_Klassen
			// 
			this.CmbBox_Klassen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbBox_Klassen.Location = new System.Drawing.Point(8, 32);
			this.CmbBox_Klassen.Name = "CmbBox_Klassen";
			this.CmbBox_Klassen.Size = new System.Drawing.Size(216, 21);
			this.CmbBox_Klassen.TabIndex = 4;
			// 
			// Lbl_Info_2
			// 
			this.Lbl_Info_2.Location = new System.Drawing.Point(8, 64);
			this.Lbl_Info_2.Name = "Lbl_Info_2";
			this.Lbl_Info_2.Size = new System.Drawing.Size(264, 32);
			this.Lbl_Info_2.TabIndex = 5;
			this.Lbl_Info_2.Text = "Angezeigt werden alle Klassen mit der gleichen Stundenzahl wie die ausgewählte Kl" +
				"asse.";
			// 
			// Lbl_Info_Video
			// 
			this.Lbl_Info_Video.Location = new System.Drawing.Point(8, 104);
			this.Lbl_Info_Video.Name = "Lbl_Info_Video";
			this.Lbl_Info_Video.Size = new System.Drawing.Size(272, 56);
			this.Lbl_Info_Video.TabIndex = 6;
			this.Lbl_Info_Video.Text = "Die Kopplung von Klassen ist eine sehr wichtige Funktion, kann aber auf den erste" +
				"n Blick etwas gewöhnungsbedürftig sein. Wir empfehlen ihnen daher, zunächst die " +
				"Hilfe zu diesem Dialog zu lesen.";
			// 
			// Form_Kopplung
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(306, 215);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.Lbl_Info_Video,
																		  this.Lbl_Info_2,
																		  this.CmbBox_Klassen,
																		  this.Lbl_Info,
																		  this.But_Hilfe,
																		  this.But_Abbrechen,
																		  this.But_OK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_Kopplung";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Kopplung erstellen";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Joins help path and help file with no separator added, then opens the Kopplung topic in
		/// that help file.
		/// </summary>
		private void But_Hilfe_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, UZV_Environment.GetHelpPath() + UZV_Environment.GetHelpFile(),
										"05-programm-hilfe/Dialoge/Kopplung.htm");
		}

		/// <summary>
		/// Eigenschaft setzt und holt das UZV (Unterrichtszuordnung mit Verwaltungsdaten)
		/// </summary>
		public UZV DXC_UZV
		{
			// Modifies the stored UZV in place each time it is read, so reading it after Cancel
			// still overwrites Kopplung with the current selection.
			get 
			{
				// hole Klasse der ausgewählten Kopplung
				// Zeiger auf Klasse wird in ArrayList mit den anderen IDs mitgeführt
				pUZV.Kopplung = pUzvIDs[CmbBox_Klassen.SelectedIndex].ToString();				
				return(pUZV);
			}
			// Keeps the reference as given; the label text is built from Klasse and Fach at this
			// moment and is not refreshed later.
			set 
			{
				pUZV = value;
				// setze LabelText, überschreibe $(Klasse) mit akutellem Wert
				Lbl_Info.Text = "Klasse " + pUZV.Klasse + " in Fach " + pUZV.Fach + " koppeln mit:";										   
			}
		}

		/// <summary>
		/// Eigenschaft setzt die bereits geladene Liste der Unterrichtseinheiten
		/// wird für Kombobox gebraucht
		/// </summary>
		public SortedList DXC_UZVListe
		{			
			set
			{
				int i;

				pUZVListe = value;
				// Alle Klassen in ComboBox eintragen
				String strClasses;
				// SortedList enumerates its values in key order, so the entries appear sorted by
				// key; setting the list again appends to both collections without clearing them.
				foreach(UZV CurUZV in pUZVListe.Values)
				{
 					pUzvIDs.Add(CurUZV.Klasse);					
					// ComboBox-Eintrag erstellen: "Klasse    (Lehrer1, Lehrer2, ...)"                  
					strClasses = CurUZV.Klasse + "  (";                                            
					// The first teacher is added outside the loop, and the loop starts at 1, so ",
					// " goes only between names: Klasse 7a with teachers A, B, C gives "7a  (A, B,
					// C)".
					strClasses = strClasses + CurUZV.GetLehrer(0);
					for (i = 1; i < CurUZV.AnzahlLehrer; i++)
					{
						strClasses = strClasses + ", " + CurUZV.GetLehrer(i);
					}
                    strClasses = strClasses + ")";                                                
					
					// Eintrag hinzufügen					
					CmbBox_Klassen.Items.Add(strClasses);
				}
                
				// Falls ein Eintrag existiert, dann wähle ersten Eintrag aus
				CmbBox_Klassen.Enabled = true;
				// Preselects the first entry so the getter has a valid index; with an empty list,
				// SelectedIndex stays -1.
				if (CmbBox_Klassen.Items.Count > 0)
				{
					CmbBox_Klassen.Text = CmbBox_Klassen.Items[0].ToString();
					CmbBox_Klassen.SelectedIndex = 0;
				}
			}
		}


		/// <summary>
		/// Gibt an, ob der Wert verändert wurde
		/// </summary>
		public bool ValueChanged 
		{
			get 
			{
				return(bChanged);
			}

		}
	}
}
