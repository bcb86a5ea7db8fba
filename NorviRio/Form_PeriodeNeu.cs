/*
 * Defines the dialog for creating a new teaching period, built on the school-year dialog. It
 * reuses that dialog's name, description and carry-over controls, and adds two check boxes that
 * decide whether the class list and the Uzv list are taken over. Its SetControls override applies
 * the base dependency rules first and then allows these two boxes only while subjects, teachers
 * and Stundentafeln are all carried over. Callers read the choices through UebernehmeKlassen and
 * UebernehmeUzv.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using LorreTia;
using FennoTec;

namespace NorviRio
{
	/// <summary>
	/// Dialog zum Anlegen einer neuen Unterrichtsperiode.
	/// </summary>
	public class Form_PeriodeNeu : Form_SchuljahrNeu2
	{

		#region private Dateien

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.CheckBox ChkBox_Uzvliste;
		private System.Windows.Forms.CheckBox ChkBox_Klassenliste;

		#endregion

		#region Konstruktor

		public Form_PeriodeNeu()
		{
			// The base constructor has already built and placed the inherited controls, so this
			// call only moves and relabels them and creates the two new check boxes. It must run
			// before the tool tips are set, because the check box fields are null until then.
			InitializeComponent();

			// create the tool tips
			this.toolTip1.SetToolTip(this.ChkBox_Klassenliste, "Wenn abgewählt, können Sie alle Klassen\nvon Hand eingeben.");
			this.toolTip1.SetToolTip(this.ChkBox_Uzvliste, "Wenn abgewählt, können Sie die Unterrichtsverteilung\nvon Hand eingeben.");
		}

		#endregion

		#region SetControls

		protected override void SetControls()
		{
			base.SetControls ();

			// Classes and the Uzv list can only be carried over when all three base lists are. For
			// example, unticking Lehrkräfte makes UebernehmeLehrer false, so both boxes are
			// cleared and locked. The else branch only enables the boxes again and leaves them
			// unchecked.
			if(!( UebernehmeFaecher && UebernehmeLehrer && UebernehmeTafeln))
			{
				ChkBox_Klassenliste.Checked = false;
				ChkBox_Klassenliste.Enabled = false;
				ChkBox_Uzvliste.Checked = false;
				ChkBox_Uzvliste.Enabled = false;
			} else
			{
				ChkBox_Klassenliste.Enabled = true;
				ChkBox_Uzvliste.Enabled = true;
			}
		}

		#endregion

		#region But_Hilfe_Click

		/// <summary>
		/// Zeigt die Hilfe-Datei
		/// </summary>
		protected override void But_Hilfe_Click(object sender, System.EventArgs e)
		{
			// This override is wired to the Hilfe button by the base InitializeComponent, so the
			// period help page replaces the school-year page.
			Help.ShowHelp(this, 
				UZV_Environment.GetHelpPath() + UZV_Environment.GetHelpFile(),
				"05-programm-hilfe/Dialoge/Unterrichtsperioden.htm");
		}

		#endregion

		#region UebernehmeKlassen

		/// <summary>
		/// Gibt zurück, ob die Klassenliste übernommen werden soll
		/// </summary>
		public bool UebernehmeKlassen
		{
			get
			{
				return this.ChkBox_Klassenliste.Checked;
			}
		} // UebernehmeKlassen

		#region UebernehmeUzv

		/// <summary>
		/// Gibt zurück, ob die Uzv-Liste übernommen werden soll
		/// </summary>
		public bool UebernehmeUzv
		{
			get
			{
				return this.ChkBox_Uzvliste.Checked;
			}
		} // UebernehmeUzv

		#endregion

		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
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
			// base.Dispose runs last so the base class can release its own container and the
			// form's controls.
			base.Dispose( disposing );
		}
		#endregion

		#region Code-Vom Windows Form Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.ChkBox_Uzvliste = new System.Windows.Forms.CheckBox();
			this.ChkBox_Klassenliste = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// Lbl_Name
			// 
			this.Lbl_Name.Size = new System.Drawing.Size(183, 13);
			this.Lbl_Name.Text = "Neu anzulegende Unterrichtsperiode:";
			// 
			// Lbl_Vorgaenger
			// 
			this.Lbl_Vorgaenger.Location = new System.Drawing.Point(24, 268);
			this.Lbl_Vorgaenger.Size = new System.Drawing.Size(144, 13);
			this.Lbl_Vorgaenger.Text = "Vorherige Unterrichtsperiode:";
			// 
			// But_OK
			// 
			this.But_OK.Location = new System.Drawing.Point(16, 323);
			this.But_OK.TabIndex = 8;
			// 
			// But_Abbrechen
			// 
			this.But_Abbrechen.Location = new System.Drawing.Point(104, 323);
			this.But_Abbrechen.TabIndex = 9;
			// 
			// Lbl_Uebernehmen
			// 
			this.Lbl_Uebernehmen.Size = new System.Drawing.Size(180, 13);
			this.Lbl_Uebernehmen.Text = "Von vorheriger Periode übernehmen:";
			// 
			// But_Hilfe
			// 
			this.But_Hilfe.Location = new System.Drawing.Point(192, 323);
			this.But_Hilfe.TabIndex = 10;
			// 
			// Txt_Vorgaenger
			// 
			this.Txt_Vorgaenger.Location = new System.Drawing.Point(24, 284);
			this.toolTip1.SetToolTip(this.Txt_Vorgaenger, "Der Name der vorherigen Unterrichtsperiode.");
			// 
			// ChkBox_Uzvliste
			// 
			this.ChkBox_Uzvliste.Checked = true;
			this.ChkBox_Uzvliste.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ChkBox_Uzvliste.Location = new System.Drawing.Point(40, 228);
			this.ChkBox_Uzvliste.Name = "ChkBox_Uzvliste";
			this.ChkBox_Uzvliste.Size = new System.Drawing.Size(139, 24);
			this.ChkBox_Uzvliste.TabIndex = 7;
			this.ChkBox_Uzvliste.Text = "Unterrichtsverteilung";
			// 
			// ChkBox_Klassenliste
			// 
			this.ChkBox_Klassenliste.Checked = true;
			this.ChkBox_Klassenliste.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ChkBox_Klassenliste.Location = new System.Drawing.Point(40, 208);
			this.ChkBox_Klassenliste.Name = "ChkBox_Klassenliste";
			this.ChkBox_Klassenliste.Size = new System.Drawing.Size(104, 24);
			this.ChkBox_Klassenliste.TabIndex = 6;
			this.ChkBox_Klassenliste.Text = "Klassen";
			// 
			// Form_PeriodeNeu
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(282, 366);
			this.Controls.Add(this.ChkBox_Klassenliste);
			this.Controls.Add(this.ChkBox_Uzvliste);
			this.Name = "Form_PeriodeNeu";
			this.Text = "Neue Unterrichtsperiode anlegen";
			this.Controls.SetChildIndex(this.Lbl_Uebernehmen, 0);
			this.Controls.SetChildIndex(this.Lbl_Name, 0);
			this.Controls.SetChildIndex(this.Lbl_Vorgaenger, 0);
			this.Controls.SetChildIndex(this.But_OK, 0);
			this.Controls.SetChildIndex(this.But_Abbrechen, 0);
			this.Controls.SetChildIndex(this.But_Hilfe, 0);
			this.Controls.SetChildIndex(this.Txt_Vorgaenger, 0);
			this.Controls.SetChildIndex(this.ChkBox_Uzvliste, 0);
			this.Controls.SetChildIndex(this.ChkBox_Klassenliste, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
