/*
 * Exports the school year's data for WinLD into up to four text files, whose paths the user can
 * edit in Ctrl_DateiAuswahl controls. All four controls share one SaveFileDialog. Picking a file
 * in any control moves pVerzeichnis to that file's folder, and ErzeugeExportDateiNamen then
 * rebuilds all four paths there. Start_ImportExport checks every path and asks once about
 * overwriting. After that, ExportiereDaten builds the data with ImportExportWinLD.Export and saves
 * each collection whose path is not empty.
 */
namespace DraraVio
{
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


using System.Collections.Specialized;
using System.IO;
using DorleTix;
using FennoTec;
using DataIO = FennoTec.DataIO;



public class Form_Export_WinLD : Form_ImportExportBasis
{
private System.Windows.Forms.Label Lbl_Titel;
private System.Windows.Forms.Label Lbl_Info_1;
private System.Windows.Forms.SaveFileDialog saveFileDialog1;
private Ctrl_DateiAuswahl ctrlDaw_UZV;
private Ctrl_DateiAuswahl ctrlDaw_Klassen;
private Ctrl_DateiAuswahl ctrlDaw_Lehrer;
private Ctrl_DateiAuswahl ctrlDaw_Faecher;
private System.ComponentModel.Container components = null;

public Form_Export_WinLD()
{
	InitializeComponent();
	saveFileDialog1.Filter = "WinLD-Dateien (*.txt)|*.txt|Alle Dateien (*.*)|*.*";
	// The dialog neither asks about overwriting nor requires an existing file, because
	// Start_ImportExport checks all paths and asks a single overwrite question for the whole
	// export.
	saveFileDialog1.OverwritePrompt = false;
	saveFileDialog1.CheckFileExists = false;
	saveFileDialog1.Title = "Name der zu speichernden Datei festlegen";
	// Because the four controls share one dialog, its filter, title and initial directory apply to
	// all of them.
	ctrlDaw_Faecher.SaveDialog = this.saveFileDialog1;
	ctrlDaw_Lehrer.SaveDialog = this.saveFileDialog1;
	ctrlDaw_Klassen.SaveDialog = this.saveFileDialog1;
	ctrlDaw_UZV.SaveDialog = this.saveFileDialog1;
	
	mHilfeSeite = "05-programm-hilfe/Dialoge/Export-WinLD.htm";
}


/// <summary> Die verwendeten Ressourcen bereinigen. </summary>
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


private void InitializeComponent()
{
	this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
	this.Lbl_Info_1 = new System.Windows.Forms.Label();
	this.Lbl_Titel = new System.Windows.Forms.Label();
	this.ctrlDaw_UZV = new DraraVio.Ctrl_DateiAuswahl();
	this.ctrlDaw_Klassen = new DraraVio.Ctrl_DateiAuswahl();
	this.ctrlDaw_Lehrer = new DraraVio.Ctrl_DateiAuswahl();
	this.ctrlDaw_Faecher = new DraraVio.Ctrl_DateiAuswahl();
	this.SuspendLayout();
	// 
	// But_Hilfe
	// 
	this.But_Hilfe.Location = new System.Drawing.Point(368, 361);
	this.But_Hilfe.TabIndex = 6;
	this.But_Hilfe.Visible = true;
	// 
	// But_Abbrechen
	// 
	this.But_Abbrechen.Location = new System.Drawing.Point(168, 361);
	this.But_Abbrechen.TabIndex = 4;
	this.But_Abbrechen.Visible = true;
	// 
	// But_ImportExport
	// 
	this.But_ImportExport.Location = new System.Drawing.Point(264, 361);
	this.But_ImportExport.TabIndex = 5;
	this.But_ImportExport.Visible = true;
	// 
	// saveFileDialog1
	// 
	this.saveFileDialog1.FileName = "doc1";
	// 
	// Lbl_Info_1
	// 
	this.Lbl_Info_1.Anchor = (AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right));
	this.Lbl_Info_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f);
	this.Lbl_Info_1.Location = new System.Drawing.Point(13, 48);
	this.Lbl_Info_1.Name = "Lbl_Info_1";
	this.Lbl_Info_1.Size = new System.Drawing.Size(459, 96);
	this.Lbl_Info_1.TabIndex = 24;
	this.Lbl_Info_1.Text = "EasyTime Unterrichtsverteilung bietet Ihnen das zuletzt verwendete Ver- zeichnis" +
		" und die von WinLD standardmäßig verwendeten Dateinamen für den Datenexport an." +
		" Sie können diese Dateinamen verändern und auch andere Verzeichnisse zum Speich" +
		"ern der Dateien auswählen.  Bei Daten, die Sie nicht exportieren möchten, deakti" +
		"vieren Sie einfach das entspre- chende Kontrollkästchen.";
	// 
	// Lbl_Titel
	// 
	this.Lbl_Titel.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Bold);
	this.Lbl_Titel.ForeColor = System.Drawing.Color.Blue;
	this.Lbl_Titel.Location = new System.Drawing.Point(13, 16);
	this.Lbl_Titel.Name = "Lbl_Titel";
	this.Lbl_Titel.Size = new System.Drawing.Size(240, 23);
	this.Lbl_Titel.TabIndex = 23;
	this.Lbl_Titel.Text = "Export von WinLD-Daten";
	// 
	// ctrlDaw_UZV
	// 
	this.ctrlDaw_UZV.Caption = "Unterricht:";
	this.ctrlDaw_UZV.DialogCaption = "Name der zu speichernden Klassendatei festlegen";
	this.ctrlDaw_UZV.Filename = "stdplan.txt";
	this.ctrlDaw_UZV.Location = new System.Drawing.Point(8, 296);
	this.ctrlDaw_UZV.Name = "ctrlDaw_UZV";
	this.ctrlDaw_UZV.Path = "";
	this.ctrlDaw_UZV.Size = new System.Drawing.Size(448, 40);
	this.ctrlDaw_UZV.TabIndex = 3;
	this.ctrlDaw_UZV.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
	// 
	// ctrlDaw_Klassen
	// 
	this.ctrlDaw_Klassen.Caption = "Klassen:";
	this.ctrlDaw_Klassen.DialogCaption = "Name der zu speichernden Klassendatei festlegen";
	this.ctrlDaw_Klassen.Filename = "stdklas.txt";
	this.ctrlDaw_Klassen.Location = new System.Drawing.Point(8, 248);
	this.ctrlDaw_Klassen.Name = "ctrlDaw_Klassen";
	this.ctrlDaw_Klassen.Path = "";
	this.ctrlDaw_Klassen.Size = new System.Drawing.Size(448, 40);
	this.ctrlDaw_Klassen.TabIndex = 2;
	this.ctrlDaw_Klassen.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
	// 
	// ctrlDaw_Lehrer
	// 
	this.ctrlDaw_Lehrer.Caption = "Lehrer:";
	this.ctrlDaw_Lehrer.DialogCaption = "Name der zu speichernden Lehrerdatei festlegen";
	this.ctrlDaw_Lehrer.Filename = "stdlehr.txt";
	this.ctrlDaw_Lehrer.Location = new System.Drawing.Point(8, 200);
	this.ctrlDaw_Lehrer.Name = "ctrlDaw_Lehrer";
	this.ctrlDaw_Lehrer.Path = "";
	this.ctrlDaw_Lehrer.Size = new System.Drawing.Size(448, 40);
	this.ctrlDaw_Lehrer.TabIndex = 1;
	this.ctrlDaw_Lehrer.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
	// 
	// ctrlDaw_Faecher
	// 
	this.ctrlDaw_Faecher.Caption = "Fächer:";
	this.ctrlDaw_Faecher.DialogCaption = "Name der zu speichernden Fächerdatei festlegen";
	this.ctrlDaw_Faecher.Filename = "stdfach.txt";
	this.ctrlDaw_Faecher.Location = new System.Drawing.Point(8, 152);
	this.ctrlDaw_Faecher.Name = "ctrlDaw_Faecher";
	this.ctrlDaw_Faecher.Path = "";
	this.ctrlDaw_Faecher.Size = new System.Drawing.Size(448, 40);
	this.ctrlDaw_Faecher.TabIndex = 0;
	this.ctrlDaw_Faecher.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
	// 
	// Form_Export_WinLD
	// 
	this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
	this.ClientSize = new System.Drawing.Size(474, 400);
	this.Controls.AddRange(new System.Windows.Forms.Control[] {
		this.ctrlDaw_UZV,
		this.ctrlDaw_Klassen,
		this.ctrlDaw_Lehrer,
		this.ctrlDaw_Faecher,
		this.But_ImportExport,
		this.But_Abbrechen,
		this.But_Hilfe,
		this.Lbl_Info_1,
		this.Lbl_Titel});
	this.Name = "Form_Export_WinLD";
	this.Text = "WinLD-Export";
	this.Load += new System.EventHandler(this.Form_Export_WinLD_Load);
	this.ResumeLayout(false);

}


private void Form_Export_WinLD_Load(object sender, System.EventArgs e)
{
	saveFileDialog1.InitialDirectory = pVerzeichnis;
	// An empty name means no file has been chosen yet, so the paths are built in pVerzeichnis.
	ErzeugeExportDateiNamen("");
}


private void Ctrl_Dateiauswahl_FileSelected(object sender, FileSelectedEventArgs fse)
{
	ErzeugeExportDateiNamen(fse.Filename);
}


/// <summary>
/// A negative check result stops the export without writing anything. Positive results are summed,
/// and any positive sum triggers one overwrite prompt; answering No keeps the form open.
/// </summary>
protected override void Start_ImportExport(object sender, System.EventArgs e)
{
	int Rueckgabe;
	int ueberschreiben;
	
	ueberschreiben = 0;
	Rueckgabe = Form_ImportExportBasis.PruefeExportDateiName(ctrlDaw_Faecher.Path);
	if(Rueckgabe < 0)
		return;
	else
		ueberschreiben += Rueckgabe;

	Rueckgabe = Form_ImportExportBasis.PruefeExportDateiName(ctrlDaw_Lehrer.Path);
	if(Rueckgabe < 0)
		return;
	else
		ueberschreiben += Rueckgabe;

	Rueckgabe = Form_ImportExportBasis.PruefeExportDateiName(ctrlDaw_Klassen.Path);
	if(Rueckgabe < 0)
		return;
	else
		ueberschreiben += Rueckgabe;

	Rueckgabe = Form_ImportExportBasis.PruefeExportDateiName(ctrlDaw_UZV.Path);
	if(Rueckgabe < 0)
		return;
	else
		ueberschreiben += Rueckgabe;
	

	if(ueberschreiben > 0)
	{
		DialogResult result;
		result = Form_ImportExportBasis.OverwriteMessageBox();
		if(result == DialogResult.No)
			return;
	}

	ExportiereDaten();
	Close();
}

protected override void ErzeugeExportDateiNamen(string dateiname)
{
	FileInfo fi;
	DirectoryInfo di = null;

	// With no file name, the directory is pVerzeichnis. Otherwise the chosen file's directory
	// becomes the new pVerzeichnis; for example, saving the teacher file into a folder Export
	// makes Export the folder for all four files.
	if(dateiname == "")
	{
		saveFileDialog1.InitialDirectory = pVerzeichnis;
		di = new DirectoryInfo(this.saveFileDialog1.InitialDirectory);
	}
	else
	{
		fi = new FileInfo(dateiname);
		di = fi.Directory;
		pVerzeichnis = di.FullName;
	}

	// The base method receives the directory, the control's current Path and its default Filename,
	// and its result replaces Path.
	ctrlDaw_Faecher.Path = Form_ImportExportBasis.ErzeugeExportDateiName(di, ctrlDaw_Faecher.Path, ctrlDaw_Faecher.Filename );
	ctrlDaw_Lehrer.Path = Form_ImportExportBasis.ErzeugeExportDateiName(di, ctrlDaw_Lehrer.Path, ctrlDaw_Lehrer.Filename );
	ctrlDaw_Klassen.Path = Form_ImportExportBasis.ErzeugeExportDateiName(di, ctrlDaw_Klassen.Path, ctrlDaw_Klassen.Filename );
	ctrlDaw_UZV.Path = Form_ImportExportBasis.ErzeugeExportDateiName(di, ctrlDaw_UZV.Path, ctrlDaw_UZV.Filename );
}




private void ExportiereDaten()
{
	StringCollection sc_Faecher;
	StringCollection sc_Lehrer;
	StringCollection sc_Klassen;
	StringCollection sc_UZV;
	
	sc_Faecher = new StringCollection();
	sc_Lehrer = new StringCollection();
	sc_Klassen = new StringCollection();
	sc_UZV = new StringCollection();
	
	
	// Export fills all four collections with ',' as the separator and uses the school's IDKultmin
	// and TypWinLD.
	ImportExportWinLD.Export(this.pSchuljahr, 
		sc_Faecher, sc_Lehrer, sc_Klassen, sc_UZV, ',', 
		this.pSchule.IDKultmin, this.pSchule.TypWinLD);
	
 
	// A control with an empty Path is skipped, so its collection is built but never written.
	if(ctrlDaw_Faecher.Path != "")
		DataIO.SaveFileText(ctrlDaw_Faecher.Path, sc_Faecher, true);
	
	if(ctrlDaw_Lehrer.Path != "")
		DataIO.SaveFileText(ctrlDaw_Lehrer.Path, sc_Lehrer, true);
	
	if(ctrlDaw_Klassen.Path != "")
		DataIO.SaveFileText(ctrlDaw_Klassen.Path, sc_Klassen, true);
	
	if(ctrlDaw_UZV.Path != "")
		DataIO.SaveFileText(ctrlDaw_UZV.Path, sc_UZV, true);
}
} // class
} // namespace DraraVio
