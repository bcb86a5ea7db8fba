/*
 * Provides a base dialog for import and export forms, with a help button, a cancel button and an
 * action button whose click goes to the virtual Start_ImportExport. The base versions of
 * Start_ImportExport and ErzeugeExportDateiNamen throw MissingMethodException, so subclasses must
 * override them. Callers hand in the school, school year and folder through the DXC_ properties,
 * and they read the chosen action back from DXC_Aktion. Static helpers build a target path inside
 * a folder, check the folder and file of a name, and ask the user before overwriting.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FennoTec;
using DorleTix;
using LorreTia;
using SelneLin;
using System.IO;


namespace DraraVio
{
	/// <summary>
	/// Zusammenfassung für Form_ImportExport.
	/// </summary>
	public class Form_ImportExportBasis:Form
	{
		#region Windows-Klassenausschüsse
		protected string		pVerzeichnis;
		protected Aktionen		mAktion;
		protected string		mHilfeSeite;
		#endregion
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		protected Schuljahr pSchuljahr;
		protected Schule pSchule;
		protected DSHelpButton But_Hilfe;
		protected Button But_Abbrechen;
		protected Button But_ImportExport;

		public Form_ImportExportBasis()
		{
			//
			// Erforderlich für Windows Form-Designer-Unterstützung
			//
			InitializeComponent();
			// The action starts as Keine, so DXC_Aktion reports no action unless a subclass
			// changes mAktion.
			mAktion	= Aktionen.Keine;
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
			this.But_Hilfe = new LorreTia.DSHelpButton();
			this.But_Abbrechen = new System.Windows.Forms.Button();
			this.But_ImportExport = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// But_Hilfe
			// 
			this.But_Hilfe.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.But_Hilfe.BackColor = System.Drawing.SystemColors.Control;
			this.But_Hilfe.Location = new System.Drawing.Point(264, 224);
			this.But_Hilfe.Name = "But_Hilfe";
			this.But_Hilfe.Size = new System.Drawing.Size(80, 23);
			this.But_Hilfe.TabIndex = 17;			
			this.But_Hilfe.Text = "Hilfe";
			this.But_Hilfe.Click += new System.EventHandler(this.But_Hilfe_Click);
			// 
			// But_Abbrechen
			// 
			this.But_Abbrechen.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.But_Abbrechen.BackColor = System.Drawing.SystemColors.Control;
			this.But_Abbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.But_Abbrechen.Location = new System.Drawing.Point(64, 224);
			this.But_Abbrechen.Name = "But_Abbrechen";
			this.But_Abbrechen.Size = new System.Drawing.Size(80, 23);
			this.But_Abbrechen.TabIndex = 15;
			this.But_Abbrechen.Text = "Abbrechen";
			// 
			// But_ImportExport
			// 
			this.But_ImportExport.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.But_ImportExport.BackColor = System.Drawing.SystemColors.Control;
			this.But_ImportExport.Location = new System.Drawing.Point(160, 224);
			this.But_ImportExport.Name = "But_ImportExport";
			this.But_ImportExport.Size = new System.Drawing.Size(80, 23);
			this.But_ImportExport.TabIndex = 16;
			this.But_ImportExport.Text = "Exportieren";
			this.But_ImportExport.Click += new System.EventHandler(this.But_ImportExport_Click);
			// 
			// Form_ImportExportBasis
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(370, 266);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.But_Hilfe,
																		  this.But_Abbrechen,
																		  this.But_ImportExport});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_ImportExportBasis";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Form_ImportExportBasis";
			this.ResumeLayout(false);

		}
		#endregion

		protected virtual void ErzeugeExportDateiNamen(string dateiname)
		{
			// The base class has no naming logic, so any call that a subclass does not override
			// fails here.
			throw new MissingMethodException(this.Name, "ErzeugeExportDateiNamen");
		}

		protected virtual void Start_ImportExport(object sender, System.EventArgs e)
		{
			throw new MissingMethodException(this.Name, "Start_ImportExport");
		}

		private void But_ImportExport_Click(object sender, System.EventArgs e)
		{
			// Clicking the action button lands in the base throw unless Start_ImportExport is
			// overridden.
			Start_ImportExport(sender, e);
		}

		private void But_Hilfe_Click(object sender, System.EventArgs e)
		{			
			// The help page comes from mHilfeSeite, which nothing in this class assigns, so
			// subclasses supply it.
			Help.ShowHelp(this, UZV_Environment.GetHelpPath() + UZV_Environment.GetHelpFile(), 
				mHilfeSeite);
		}

		#region Eigenschaften
		public Schule DXC_Schule
		{
			// Write-only, so only subclasses read the school, through pSchule.
			set{ pSchule = value; }
		}
		
		public Schuljahr DXC_Schuljahr
		{
			set{ pSchuljahr = value; }
		}

		public string DXC_AktuellerPfad
		{
			get{ return pVerzeichnis; }
			set{ pVerzeichnis =value; }
		}


		public Aktionen DXC_Aktion
		{
			get{ return mAktion; }
		}
		#endregion

		#region Methoden
		/// <summary>
		/// Only the part after the last backslash or slash is kept and moved into di. Without one,
		/// LastIndexOfAny gives -1 and the whole name is kept. For example, "a\b\schueler.txt" in
		/// folder "X:\ziel" becomes "X:\ziel\schueler.txt".
		/// </summary>
		protected static string ErzeugeExportDateiName(DirectoryInfo di, string dateiname, string standard)
		{
			int		strP = dateiname.LastIndexOfAny(new char[] {'\\', '/'});
			string	dn   = dateiname.Substring(strP + 1);

			// dn is empty when dateiname is empty or ends with a separator, so the standard name
			// is used then.
			if(dn == "")	dn = di.FullName + "\\" + standard;
			else			dn = di.FullName + "\\" + dn;
			return dn;
		}

		/// <summary>
		/// Returns -1 after a warning when the folder is missing, 1 when the file already exists,
		/// and 0 when it does not or when the name is empty.
		/// </summary>
		protected static int PruefeExportDateiName(string dateiname)
		{
			int cnt = 0;

			if (dateiname != "")
			{
				FileInfo fi = new FileInfo(dateiname);
				if(!fi.Directory.Exists)
				{
					MessageBox.Show("Das Verzeichnis " + fi.DirectoryName + " für Datei " + fi.Name + 
						" existiert nicht. Bitte wählen Sie ein anderes Verzeichnis aus.", "Verzeichnis nicht vorhanden", 
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return -1;
				}
				if (SelneLin.Validating.checkFileExist(dateiname)) cnt++;
			}
			return cnt;
		}

		protected static DialogResult OverwriteMessageBox()
		{
			// Button2 ("No") is the default, so pressing Enter cancels the export instead of
			// overwriting files.
			DialogResult result = MessageBox.Show(
				"Eine oder mehrere der von Ihnen angegebenen Dateien sind bereits vorhanden." +
				"\n\nMöchten Sie diese Dateien ersetzen?\n\n" +
				"Wenn Sie 'Nein' drücken, wird der Exportvorgang abgebrochen und Sie können ein anderes Verzeichnis oder andere" +
				" Dateinamen festlegen.",
				"Daten exportieren", 
				MessageBoxButtons.YesNo, 
				MessageBoxIcon.Warning, 
				MessageBoxDefaultButton.Button2);
			return result;
		}
		#endregion
	}
}
