/*
 * Lets the user rename the current Schuljahr and change its description. The caller sets
 * DXC_Schuljahre and the two text properties, shows the form, and then reads the properties back.
 * Only the name box is checked on Validating. The Validated handlers copy accepted text into the
 * fields and set bChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Resources;

using LorreTia;
using SelneLin;
using FennoTec;
using DorleTix;


namespace NorviRio
{
	/// <summary>
	/// Formular zum Umbenennen des aktuellen Schuljahrs
	/// </summary>
	public class Form_SchuljahrUmbenennen : FormWhiteFixed
	{
		//Deklaration privater Variablen
		private string mSchuljahrName;
		/// <summary>
		/// Name as first passed in through DXC_SchuljahrName. The duplicate check lets this one
		/// name through, so the year can keep its own name.
		/// </summary>
		private string mSchuljahrNameOrig;
		private string mSchuljahrBeschreibung;
		private DorleTix.SchuljahrListe mSchuljahre;

		//Deklaration der Steuerelemente
		private LorreTia.DSHelpButton But_Hilfe;
		private System.Windows.Forms.Button But_Schliessen;
		private System.Windows.Forms.Button But_OK;
		private System.Windows.Forms.Label Lbl_Info;
		private System.Windows.Forms.TextBox Txt_NameSchuljahr;
		private System.Windows.Forms.Label Lbl_NameSchuljahr;
		private System.Windows.Forms.TextBox Txt_Beschreibung;
		private System.Windows.Forms.Label Lbl_Beschreibung;

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		//Konstruktor
		public Form_SchuljahrUmbenennen()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}


		/// <summary>
		/// Die verwendete Resource frei geben.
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
			base.Dispose( disposing );
		}



		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_SchuljahrUmbenennen));
			this.But_Hilfe = new LorreTia.DSHelpButton();
			this.But_Schliessen = new System.Windows.Forms.Button();
			this.But_OK = new System.Windows.Forms.Button();
			this.Lbl_Info = new System.Windows.Forms.Label();
			this.Txt_NameSchuljahr = new System.Windows.Forms.TextBox();
			this.Lbl_NameSchuljahr = new System.Windows.Forms.Label();
			this.Txt_Beschreibung = new System.Windows.Forms.TextBox();
			this.Lbl_Beschreibung = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// But_Hilfe
			// 
			this.But_Hilfe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.But_Hilfe.BackColor = System.Drawing.SystemColors.Control;
			this.But_Hilfe.Image = ((System.Drawing.Image)(resources.GetObject("But_Hilfe.Image")));
			this.But_Hilfe.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.But_Hilfe.Location = new System.Drawing.Point(238, 172);
			this.But_Hilfe.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.But_Hilfe.Name = "But_Hilfe";
			this.But_Hilfe.Size = new System.Drawing.Size(74, 23);
			this.But_Hilfe.TabIndex = 4;
			this.But_Hilfe.Text = "   Hilfe";
			this.But_Hilfe.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.But_Hilfe.UseVisualStyleBackColor = true;
			this.But_Hilfe.Click += new System.EventHandler(this.But_Hilfe_Click);
			// 
			// But_Schliessen
			// 
			this.But_Schliessen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.But_Schliessen.BackColor = System.Drawing.SystemColors.Control;
			this.But_Schliessen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.But_Schliessen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.But_Schliessen.Location = new System.Drawing.Point(138, 172);
			this.But_Schliessen.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.But_Schliessen.Name = "But_Schliessen";
			this.But_Schliessen.Size = new System.Drawing.Size(74, 23);
			this.But_Schliessen.TabIndex = 3;
			this.But_Schliessen.Text = "Abbrechen";
			this.But_Schliessen.UseVisualStyleBackColor = false;
			// 
			// But_OK
			// 
			this.But_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.But_OK.BackColor = System.Drawing.SystemColors.Control;
			this.But_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.But_OK.Location = new System.Drawing.Point(48, 172);
			this.But_OK.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.But_OK.Name = "But_OK";
			this.But_OK.Size = new System.Drawing.Size(74, 23);
			this.But_OK.TabIndex = 2;
			this.But_OK.Text = "OK";
			this.But_OK.UseVisualStyleBackColor = true;
			// 
			// Lbl_Info
			// 
			this.Lbl_Info.AutoSize = true;
			this.Lbl_Info.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Lbl_Info.Location = new System.Drawing.Point(10, 7);
			this.Lbl_Info.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.Lbl_Info.Name = "Lbl_Info";
			this.Lbl_Info.Size = new System.Drawing.Size(309, 48);
			this.Lbl_Info.TabIndex = 33;
			this.Lbl_Info.Text = "Hier können Sie für das aktuelle Schuljahr bzw. den\r\naktuellen Unterrichtszeitra" +
				"um die Bezeichnung und\r\nden beschreibenden Text ändern.";
			// 
			// Txt_NameSchuljahr
			// 
			this.Txt_NameSchuljahr.Location = new System.Drawing.Point(14, 86);
			this.Txt_NameSchuljahr.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.Txt_NameSchuljahr.Name = "Txt_NameSchuljahr";
			this.Txt_NameSchuljahr.Size = new System.Drawing.Size(298, 20);
			this.Txt_NameSchuljahr.TabIndex = 0;
			this.Txt_NameSchuljahr.Validated += new System.EventHandler(this.Txt_NameSchuljahr_Validated);
			this.Txt_NameSchuljahr.Validating += new System.ComponentModel.CancelEventHandler(this.Txt_NameSchuljahr_Validating);
			// 
			// Lbl_NameSchuljahr
			// 
			this.Lbl_NameSchuljahr.AutoSize = true;
			this.Lbl_NameSchuljahr.Location = new System.Drawing.Point(14, 71);
			this.Lbl_NameSchuljahr.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.Lbl_NameSchuljahr.Name = "Lbl_NameSchuljahr";
			this.Lbl_NameSchuljahr.Size = new System.Drawing.Size(181, 13);
			this.Lbl_NameSchuljahr.TabIndex = 35;
			this.Lbl_NameSchuljahr.Text = "Bezeichnung (Name) des Schuljahrs:";
			// 
			// Txt_Beschreibung
			// 
			this.Txt_Beschreibung.Location = new System.Drawing.Point(14, 130);
			this.Txt_Beschreibung.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.Txt_Beschreibung.Name = "Txt_Beschreibung";
			this.Txt_Beschreibung.Size = new System.Drawing.Size(298, 20);
			this.Txt_Beschreibung.TabIndex = 1;
			this.Txt_Beschreibung.Validated += new System.EventHandler(this.Txt_Beschreibung_Validated);
			// 
			// Lbl_Beschreibung
			// 
			this.Lbl_Beschreibung.AutoSize = true;
			this.Lbl_Beschreibung.Location = new System.Drawing.Point(14, 115);
			this.Lbl_Beschreibung.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.Lbl_Beschreibung.Name = "Lbl_Beschreibung";
			this.Lbl_Beschreibung.Size = new System.Drawing.Size(75, 13);
			this.Lbl_Beschreibung.TabIndex = 37;
			this.Lbl_Beschreibung.Text = "Beschreibung:";
			// 
			// Form_SchuljahrUmbenennen
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(330, 206);
			this.Controls.Add(this.Txt_NameSchuljahr);
			this.Controls.Add(this.Txt_Beschreibung);
			this.Controls.Add(this.Lbl_Beschreibung);
			this.Controls.Add(this.Lbl_NameSchuljahr);
			this.Controls.Add(this.Lbl_Info);
			this.Controls.Add(this.But_OK);
			this.Controls.Add(this.But_Hilfe);
			this.Controls.Add(this.But_Schliessen);
			this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.Name = "Form_SchuljahrUmbenennen";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Schuljahr umbenennen";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		//Eventhandler
		private void But_Hilfe_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Help.ShowHelp(this, UZV_Environment.GetHelpPath() + UZV_Environment.GetHelpFile(),
				"05-programm-hilfe/Dialoge/Schuljahr-umbenennen.htm");
		}

		/// <summary>
		/// Empty text is rejected first, so the list lookup never sees it. Any name the list
		/// already holds is then rejected unless it is the starting name. Example: a year started
		/// as A while B exists. Typing B is refused, and typing A again passes. Setting Cancel
		/// keeps the focus in the box.
		/// </summary>
		private void Txt_NameSchuljahr_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (Txt_NameSchuljahr.Text == "")
			{
				MessageBox.Show("Sie haben dem Schuljahr keinen Namen gegeben.\nBitte holen Sie das noch nach.", 
					"Keine Bezeichnung vergeben", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				e.Cancel = true;
			}
			else if (
				(mSchuljahre.GetSchuljahr(Txt_NameSchuljahr.Text, false)) != null &&
				Txt_NameSchuljahr.Text != mSchuljahrNameOrig)
			{
				MessageBox.Show("Dieses Schuljahr existiert bereits.\nSie können diesen Namen nicht noch einmal veerwenden.", 
					"Doppelte Bezeichnung vergeben", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				e.Cancel = true;
			}
			// Puts back the last accepted name, not the starting one, so an earlier valid rename
			// survives a later bad entry.
			if (e.Cancel)
				Txt_NameSchuljahr.Text = mSchuljahrName;
		}

		/// <summary>
		/// Runs only after Validating passed. bChanged is set only when the text really differs
		/// from the stored name.
		/// </summary>
		private void Txt_NameSchuljahr_Validated(object sender, System.EventArgs e)
		{
			if (Txt_NameSchuljahr.Text != mSchuljahrName)
			{
				mSchuljahrName = Txt_NameSchuljahr.Text;
				this.bChanged = true;
			}
		}

		private void Txt_Beschreibung_Validated(object sender, System.EventArgs e)
		{
			if (Txt_Beschreibung.Text != mSchuljahrBeschreibung)
			{
				mSchuljahrBeschreibung = Txt_Beschreibung.Text;
				this.bChanged = true;
			}
		}



		//Properties
		public SchuljahrListe DXC_Schuljahre
		{
			// Must be set before the name box can be validated, because the duplicate check looks
			// names up in this list.
			set {mSchuljahre = value;}
		}
		public string DXC_SchuljahrName
		{
			get {return mSchuljahrName;}
			// Sets the stored name, the starting name and the box together, so setting it again
			// also moves the name the duplicate check allows.
			set {mSchuljahrName = value;
				mSchuljahrNameOrig = value;
				Txt_NameSchuljahr.Text = value;}
		}
		public string DXC_SchuljahrBeschreibung
		{
			get {return mSchuljahrBeschreibung;}
			set {mSchuljahrBeschreibung = value;
				Txt_Beschreibung.Text = value;}
		}
	}
}
