/*
 * Dialog that exports the school year's data into Untis text files. Six file-selection controls
 * each hold a default Untis file name and a full path, and all of them share one save dialog. On
 * load, and whenever a file is picked in any control, ErzeugeExportDateiNamen rebuilds all six
 * paths in the chosen directory, which it keeps in pVerzeichnis. Start_ImportExport checks every
 * path, asks once before overwriting, then ExportiereDaten fills six string collections and writes
 * each non-empty path. After that it writes lusdi.txt next to the Unterricht file.
 */
using System;
using System.Drawing;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using FennoTec;
using LorreTia;

namespace DraraVio
{
	/// <summary>
	/// Export der UZV-Daten in UNTIS-Format
	/// </summary>
	public class Form_Export_Untis : Form_ImportExportBasis
	{
		// Konstanten im Dialog
		private const string cExportIdentifier = "untis";

		private System.Windows.Forms.Label Lbl_Titel;
		private System.Windows.Forms.Label Lbl_Info_1;
		private SaveFileDialog saveFileDialog1;
		private Ctrl_DateiAuswahl ctrlDaw_Stundentafel;
		private Ctrl_DateiAuswahl ctrlDaw_Klassen;
		private Ctrl_DateiAuswahl ctrlDaw_Lehraemter;
		private Ctrl_DateiAuswahl ctrlDaw_Lehrer;
		private Ctrl_DateiAuswahl ctrlDaw_Unterricht;
		private Ctrl_DateiAuswahl ctrlDaw_Faecher;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form_Export_Untis()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Overwrite prompting is switched off here because Start_ImportExport asks once for
            // all files through OverwriteMessageBox.
            saveFileDialog1.Filter = "Untis DIF-Dateien (*.txt)|*.txt|Alle Dateien (*.*)|*.*";
            saveFileDialog1.OverwritePrompt = false;
            saveFileDialog1.CheckFileExists = false;
            saveFileDialog1.Title = "Name der zu speichernden Datei festlegen";
            // A single SaveFileDialog instance is shared by all six controls, so the
            // InitialDirectory set on load applies to each of them.
            ctrlDaw_Faecher.SaveDialog = saveFileDialog1;
			ctrlDaw_Lehrer.SaveDialog = saveFileDialog1;
			ctrlDaw_Lehraemter.SaveDialog = saveFileDialog1;
			ctrlDaw_Stundentafel.SaveDialog = saveFileDialog1;
			ctrlDaw_Klassen.SaveDialog = saveFileDialog1;
			ctrlDaw_Unterricht.SaveDialog = saveFileDialog1;

			// Relative help page used by the base dialog's help button.
			mHilfeSeite = "05-programm-hilfe/Dialoge/Export-Untis.htm";
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.Lbl_Info_1 = new System.Windows.Forms.Label();
			this.Lbl_Titel = new System.Windows.Forms.Label();
			this.SuspendLayout();
            // 
            // ctrlDaw_Unterricht
            // 
            this.ctrlDaw_Unterricht = new DraraVio.Ctrl_DateiAuswahl();
            this.ctrlDaw_Unterricht.Caption = "Unterricht:";
            this.ctrlDaw_Unterricht.DialogCaption = "Name der zu speichernden Unterrichtsdatei festlegen";
            this.ctrlDaw_Unterricht.Filename = "GPU002.txt";
            this.ctrlDaw_Unterricht.Location = new System.Drawing.Point(8, 392);
            this.ctrlDaw_Unterricht.Name = "ctrlDaw_Unterricht";
            this.ctrlDaw_Unterricht.Path = "";
            this.ctrlDaw_Unterricht.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Unterricht.TabIndex = 5;
            this.ctrlDaw_Unterricht.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // ctrlDaw_Stundentafel
            // 
            this.ctrlDaw_Stundentafel = new DraraVio.Ctrl_DateiAuswahl();
            this.ctrlDaw_Stundentafel.Caption = "Stundentafel:";
            this.ctrlDaw_Stundentafel.DialogCaption = "Name der zu speichernden Stundentafeldatei festlegen";
            this.ctrlDaw_Stundentafel.Filename = "GPU011.txt";
            this.ctrlDaw_Stundentafel.Location = new System.Drawing.Point(8, 296);
            this.ctrlDaw_Stundentafel.Name = "ctrlDaw_Stundentafel";
            this.ctrlDaw_Stundentafel.Path = "";
            this.ctrlDaw_Stundentafel.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Stundentafel.TabIndex = 3;
            this.ctrlDaw_Stundentafel.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // ctrlDaw_Klassen
            // 
            this.ctrlDaw_Klassen = new DraraVio.Ctrl_DateiAuswahl();
            this.ctrlDaw_Klassen.Caption = "Klassen:";
            this.ctrlDaw_Klassen.DialogCaption = "Name der zu speichernden Klassendatei festlegen";
            this.ctrlDaw_Klassen.Filename = "GPU003.txt";
            this.ctrlDaw_Klassen.Location = new System.Drawing.Point(8, 344);
            this.ctrlDaw_Klassen.Name = "ctrlDaw_Klassen";
            this.ctrlDaw_Klassen.Path = "";
            this.ctrlDaw_Klassen.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Klassen.TabIndex = 4;
            this.ctrlDaw_Klassen.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // ctrlDaw_Lehraemter
            // 
            this.ctrlDaw_Lehraemter = new DraraVio.Ctrl_DateiAuswahl();
            this.ctrlDaw_Lehraemter.Caption = "Lehrbefähigungen:";
            this.ctrlDaw_Lehraemter.DialogCaption = "Name der zu speichernden Lehrbefähigungs-Datei festlegen";
            this.ctrlDaw_Lehraemter.Filename = "GPU008.txt";
            this.ctrlDaw_Lehraemter.Location = new System.Drawing.Point(8, 248);
            this.ctrlDaw_Lehraemter.Name = "ctrlDaw_Lehraemter";
            this.ctrlDaw_Lehraemter.Path = "";
            this.ctrlDaw_Lehraemter.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Lehraemter.TabIndex = 2;
            this.ctrlDaw_Lehraemter.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // ctrlDaw_Lehrer
            // 
            this.ctrlDaw_Lehrer = new DraraVio.Ctrl_DateiAuswahl();
            this.ctrlDaw_Lehrer.Caption = "Lehrer:";
            this.ctrlDaw_Lehrer.DialogCaption = "Name der zu speichernden Lehrerdatei festlegen";
            this.ctrlDaw_Lehrer.Filename = "GPU004.txt";
            this.ctrlDaw_Lehrer.Location = new System.Drawing.Point(8, 200);
            this.ctrlDaw_Lehrer.Name = "ctrlDaw_Lehrer";
            this.ctrlDaw_Lehrer.Path = "";
            this.ctrlDaw_Lehrer.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Lehrer.TabIndex = 1;
            this.ctrlDaw_Lehrer.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // ctrlDaw_Faecher
            // 
            this.ctrlDaw_Faecher = new DraraVio.Ctrl_DateiAuswahl();
            this.ctrlDaw_Faecher.Caption = "Fächer:";
            this.ctrlDaw_Faecher.DialogCaption = "Name der zu speichernden Fächerdatei festlegen";
            this.ctrlDaw_Faecher.Filename = "GPU006.txt";
            this.ctrlDaw_Faecher.Location = new System.Drawing.Point(8, 152);
            this.ctrlDaw_Faecher.Name = "ctrlDaw_Faecher";
            this.ctrlDaw_Faecher.Path = "";
            this.ctrlDaw_Faecher.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Faecher.TabIndex = 0;
            this.ctrlDaw_Faecher.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // But_Hilfe
            // 
            this.But_Hilfe.Location = new System.Drawing.Point(368, 457);
            this.But_Hilfe.TabIndex = 8;
            this.But_Hilfe.Visible = true;
            // 
            // But_Abbrechen
            // 
            this.But_Abbrechen.Location = new System.Drawing.Point(168, 457);
            this.But_Abbrechen.TabIndex = 6;
            this.But_Abbrechen.Visible = true;
            // 
            // But_ImportExport
            // 
            this.But_ImportExport.Location = new System.Drawing.Point(264, 457);
            this.But_ImportExport.TabIndex = 7;
            this.But_ImportExport.Visible = true;
			// 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileName = "doc1";
			// 
			// Lbl_Info_1
			// 
            this.Lbl_Info_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_Info_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Info_1.Location = new System.Drawing.Point(13, 48);
            this.Lbl_Info_1.Name = "Lbl_Info_1";
            this.Lbl_Info_1.Size = new System.Drawing.Size(459, 96);
            this.Lbl_Info_1.TabIndex = 24;
            this.Lbl_Info_1.Text = "EasyTime Unterrichtsverteilung bietet Ihnen das zuletzt verwendete Ver- zeichnis " +
                "und die von Untis standardmäßig verwendeten Dateinamen für den Datenexport an. " +
                "Sie können diese Dateinamen verändern und auch andere Verzeichnisse zum Speicher" +
                "n der Dateien auswählen. Bei Daten, die Sie nicht exportieren möchten, deaktiviere" +
                "n Sie einfach das entsprechende Kontrollkästchen.";
			// 
			// Lbl_Titel
			// 
            this.Lbl_Titel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Titel.ForeColor = System.Drawing.Color.Blue;
            this.Lbl_Titel.Location = new System.Drawing.Point(13, 16);
            this.Lbl_Titel.Name = "Lbl_Titel";
            this.Lbl_Titel.Size = new System.Drawing.Size(240, 23);
            this.Lbl_Titel.TabIndex = 23;
            this.Lbl_Titel.Text = "Export von Untis-Daten";
			// 
			// Form_Export_Untis
			// 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(474, 496);
            this.Controls.Add(this.ctrlDaw_Unterricht);
            this.Controls.Add(this.ctrlDaw_Stundentafel);
            this.Controls.Add(this.ctrlDaw_Klassen);
            this.Controls.Add(this.ctrlDaw_Lehraemter);
            this.Controls.Add(this.ctrlDaw_Lehrer);
            this.Controls.Add(this.ctrlDaw_Faecher);
			this.Controls.Add(this.But_ImportExport);
			this.Controls.Add(this.But_Abbrechen);
			this.Controls.Add(this.But_Hilfe);
			this.Controls.Add(this.Lbl_Info_1);
			this.Controls.Add(this.Lbl_Titel);
			this.Name = "Form_Export_Untis";
			this.Text = "Untis-Export";
			this.Load += new System.EventHandler(this.Form_Export_Untis_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Ereignisbehandlung für Steuerelemente des Fensters

		/// <summary>
		/// Form_ExportUntis_Load: Den Dialog mit den gespeicherten Werten initialisieren
		/// </summary>
		private void Form_Export_Untis_Load(object sender, System.EventArgs e)
		{
			// pVerzeichnis holds the base class's stored directory; passing an empty name makes
			// ErzeugeExportDateiNamen build all proposals in that directory.
			saveFileDialog1.InitialDirectory = pVerzeichnis;
			ErzeugeExportDateiNamen("");
		}

		private void Ctrl_Dateiauswahl_FileSelected(object sender, FileSelectedEventArgs fse)
		{
			// Picking a file in any one control moves all six proposals into that file's
			// directory.
			ErzeugeExportDateiNamen(fse.Filename);
		}

		/// <summary>
		/// Import- bzw. Exportvorgang beginnen
		/// </summary>
		protected override void Start_ImportExport(object sender, System.EventArgs e)
		{
			int ret;
			int vorhCount = 0;

			// A negative result aborts at once, and the later paths are not checked. Any other
			// result is added to vorhCount, so results of 1 and 1 give 2, which still triggers
			// only one prompt.
			ret = PruefeExportDateiName(ctrlDaw_Faecher.Path);
			if (ret < 0)
				return;
			vorhCount += ret;
			ret = PruefeExportDateiName(ctrlDaw_Lehrer.Path);
			if (ret < 0)
				return;
			vorhCount += ret;
			ret = PruefeExportDateiName(ctrlDaw_Lehraemter.Path);
			if (ret < 0)
				return;
			vorhCount += ret;
			ret = PruefeExportDateiName(ctrlDaw_Stundentafel.Path);
			if (ret < 0)
				return;
			vorhCount += ret;
			ret = PruefeExportDateiName(ctrlDaw_Klassen.Path);
			if (ret < 0)
				return;
			vorhCount += ret;
			ret = PruefeExportDateiName(ctrlDaw_Unterricht.Path);
			if (ret < 0)
				return;
			vorhCount += ret;

			// Wenn eine Datei vorhanden, ist aber nicht angehakt, dann Sicherheitsabfrage
			if (vorhCount > 0)
			{
                // Only No cancels; any other answer goes on to the export.
                DialogResult dRes = OverwriteMessageBox();
				if (dRes == DialogResult.No) 
					return;
			}


			ExportiereDaten();
			// The dialog closes only after a completed export, so a cancelled prompt leaves it
			// open for changes.
			Close();
		}

		#endregion

		/// <summary>
		/// ErzeugeExportDateiNamen
		/// Generiert Vorschläge für die Exportdateinamen.
		/// </summary>
		/// <param name="dateiname">Der Name der zuletzt angeklickten Datei, wird aus der Groupbox Dateiname() verwendet</param>
		protected override void ErzeugeExportDateiNamen(string dateiname)
		{
			FileInfo fi;
			DirectoryInfo di;

			// An empty name means no file was picked, so the stored directory is used. Otherwise
			// the picked file's directory becomes the new pVerzeichnis.
			if (dateiname == "")
			{
				saveFileDialog1.InitialDirectory = pVerzeichnis;
				di = new DirectoryInfo(saveFileDialog1.InitialDirectory);
			}
			else
			{
				fi = new FileInfo(dateiname);
				di = fi.Directory;
				pVerzeichnis = di.FullName;
			}
			
			// Each control's current Path and default Filename go in, and the result replaces that
			// Path.
			ctrlDaw_Faecher.Path = ErzeugeExportDateiName(di, ctrlDaw_Faecher.Path, ctrlDaw_Faecher.Filename);
			ctrlDaw_Lehrer.Path = ErzeugeExportDateiName(di, ctrlDaw_Lehrer.Path, ctrlDaw_Lehrer.Filename);
			ctrlDaw_Lehraemter.Path = ErzeugeExportDateiName(di, ctrlDaw_Lehraemter.Path, ctrlDaw_Lehraemter.Filename);
			ctrlDaw_Stundentafel.Path = ErzeugeExportDateiName(di, ctrlDaw_Stundentafel.Path, ctrlDaw_Stundentafel.Filename);
			ctrlDaw_Klassen.Path = ErzeugeExportDateiName(di, ctrlDaw_Klassen.Path, ctrlDaw_Klassen.Filename);
			ctrlDaw_Unterricht.Path = ErzeugeExportDateiName(di, ctrlDaw_Unterricht.Path, ctrlDaw_Unterricht.Filename);
		}

		/// <summary>
		/// Builds all record lists in one call and writes each to its control's path. A control
		/// whose path is empty gets no file.
		/// </summary>
		private void ExportiereDaten()
		{
			// Listen für die Sätze anlegen
			StringCollection raumSatz = new StringCollection();
			StringCollection lehrerSatz = new StringCollection();
			StringCollection lehrbefaehigungSatz = new StringCollection();
			StringCollection klassenSatz = new StringCollection();
			StringCollection stundentafelSatz = new StringCollection();
			StringCollection unterrichtSatz = new StringCollection();

			// Datenstruktur bilden
            ImportExportUntisDif.Export(pSchuljahr, cExportIdentifier, raumSatz, lehrerSatz, lehrbefaehigungSatz, klassenSatz, stundentafelSatz, unterrichtSatz, ',');

			// und speichern
			if (ctrlDaw_Faecher.Path != "")
				DataIO.SaveFileText(ctrlDaw_Faecher.Path, raumSatz, true);
			if (ctrlDaw_Lehrer.Path != "")
				DataIO.SaveFileText(ctrlDaw_Lehrer.Path, lehrerSatz, true);
			if (ctrlDaw_Lehraemter.Path != "")
				DataIO.SaveFileText(ctrlDaw_Lehraemter.Path, lehrbefaehigungSatz, true);
			if (ctrlDaw_Stundentafel.Path != "")
				DataIO.SaveFileText(ctrlDaw_Stundentafel.Path, stundentafelSatz, true);
			if (ctrlDaw_Klassen.Path != "")
				DataIO.SaveFileText(ctrlDaw_Klassen.Path, klassenSatz, true);
			if (ctrlDaw_Unterricht.Path != "")
				DataIO.SaveFileText(ctrlDaw_Unterricht.Path, unterrichtSatz, true);

			// Jetzt noch die Optionen im Untis-Dateinamen "lusdi.txt" (im Untis sonst "lusd.txt") kodieren!
			int ind = ctrlDaw_Unterricht.Path.LastIndexOfAny(new char[] {'\\', '/'});
			// LastIndexOfAny returns -1 when there is no separator; Substring(0, 0) then yields an
			// empty prefix and lusdi.txt is written to the relative current directory. Example:
			// "C:\Export\GPU002.txt" gives ind 9 and the prefix "C:\Export\".
			string ptmp = ctrlDaw_Unterricht.Path.Substring(0, ind+1);
			ptmp += "lusdi.txt";

			// Unterricht mit Optionen belegen!
            ImportExport.Export_Lusd(pSchuljahr, ref raumSatz, ref lehrerSatz, ref lehrbefaehigungSatz, ref klassenSatz, ref stundentafelSatz, ref unterrichtSatz, ';');

			// Export_Lusd receives the collections by ref, so it runs after the GPU files are
			// saved. This way those files keep the content from the first export, and only this
			// file gets the reworked unterrichtSatz.
			DataIO.SaveFileText(ptmp, unterrichtSatz, true);
		}
	}
}
