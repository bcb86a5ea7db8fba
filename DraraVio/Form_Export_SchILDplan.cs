/*
 * Exports the school year's data for SchILDplan as a set of eight text files with fixed names, all
 * in one folder the user picks. The folder comes from pVerzeichnis when the form loads and can
 * only be changed through the folder browser, which also writes the new choice back to
 * pVerzeichnis. Start_ImportExport checks every target path first and stops before any file is
 * written if a check fails or the user declines overwriting. Only then does ExportiereDaten fill
 * string collections through ImportExportUntisDif.Export and save each one under its fixed name.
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


public class Form_Export_SchILDplan : Form_ImportExportBasis
{
	/// <summary>
	/// These names cannot be edited on the form, because the receiving program expects exactly this
	/// set of file names.
	/// </summary>
	private const string cDatNameFaecher = "gpu006.txt";
	private const string cDatNameLehrer = "gpu004.txt";
	private const string cDatNameLehraemter = "gpu008.txt";
	private const string cDatNameStundentafel = "gpu011.txt";
	private const string cDatNameKlassen = "gpu003.txt";
	private const string cDatNameUnterricht = "gpu002.txt";
	private const string cDatNameStundenplan = "gpu001.txt";
	private const string cDatNameRaeume = "gpu005.txt";
	private const string cExportIdentifier = "schildplan";

private System.ComponentModel.Container components = null;

	
	private System.Windows.Forms.Label Lbl_Titel;
	private System.Windows.Forms.Label Lbl_Info_1;
	private System.Windows.Forms.Label Lbl_Info_2;
	private System.Windows.Forms.TextBox txtFolder;
	private System.Windows.Forms.Label lblFolder;
	private System.Windows.Forms.Button But_VerzeichnisSuchen;
	private System.Windows.Forms.FolderBrowserDialog fbdSpeicherort;
	private System.Windows.Forms.Label Lbl_Info_3;
	
	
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
	
	
	/// <summary>
	/// txtFolder is read-only, so the browse button is the only way to change the target folder;
	/// But_Hilfe, But_Abbrechen and But_ImportExport belong to the base form and are only
	/// repositioned here.
	/// </summary>
	private void InitializeComponent()
	{
		this.Lbl_Info_1 = new System.Windows.Forms.Label();
		this.Lbl_Titel = new System.Windows.Forms.Label();
		this.Lbl_Info_2 = new System.Windows.Forms.Label();
		this.txtFolder = new System.Windows.Forms.TextBox();
		this.lblFolder = new System.Windows.Forms.Label();
		this.But_VerzeichnisSuchen = new System.Windows.Forms.Button();
		this.fbdSpeicherort = new System.Windows.Forms.FolderBrowserDialog();
		this.Lbl_Info_3 = new System.Windows.Forms.Label();
		this.SuspendLayout();
		// 
		// But_Hilfe
		// 
		this.But_Hilfe.Location = new System.Drawing.Point(368, 293);
		this.But_Hilfe.TabIndex = 4;
		this.But_Hilfe.Text = "   Hilfe";
		// 
		// But_Abbrechen
		// 
		this.But_Abbrechen.Location = new System.Drawing.Point(168, 293);
		this.But_Abbrechen.TabIndex = 2;
		// 
		// But_ImportExport
		// 
		this.But_ImportExport.Location = new System.Drawing.Point(264, 293);
		this.But_ImportExport.TabIndex = 3;
		// 
		// Lbl_Info_1
		// 
		this.Lbl_Info_1.Anchor = (AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right));
		this.Lbl_Info_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f);
		this.Lbl_Info_1.Location = new System.Drawing.Point(13, 48);
		this.Lbl_Info_1.Name = "Lbl_Info_1";
		this.Lbl_Info_1.Size = new System.Drawing.Size(449, 51);
		this.Lbl_Info_1.TabIndex = 24;
		this.Lbl_Info_1.Text = "SchILDplan erwartet einen bestimmten Satz an Dateien mit festgelegten Dateinamen" +
			". Sie können daher die Dateinamen für den Export nicht verändern.";
		// 
		// Lbl_Titel
		// 
		this.Lbl_Titel.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Bold);
		this.Lbl_Titel.ForeColor = System.Drawing.Color.Blue;
		this.Lbl_Titel.Location = new System.Drawing.Point(13, 16);
		this.Lbl_Titel.Name = "Lbl_Titel";
		this.Lbl_Titel.Size = new System.Drawing.Size(289, 23);
		this.Lbl_Titel.TabIndex = 23;
		this.Lbl_Titel.Text = "Export von Daten für SchILDplan";
		// 
		// Lbl_Info_2
		// 
		this.Lbl_Info_2.Anchor = (AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right));
		this.Lbl_Info_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f);
		this.Lbl_Info_2.Location = new System.Drawing.Point(14, 108);
		this.Lbl_Info_2.Name = "Lbl_Info_2";
		this.Lbl_Info_2.Size = new System.Drawing.Size(448, 53);
		this.Lbl_Info_2.TabIndex = 25;
		this.Lbl_Info_2.Text = "Sie können das Verzeichnis zum Speichern der Dateien auswählen. Die Voreinstellu" +
			"ng ist das zuletzt verwendete Verzeichnis für den Export von SchILDplan-Daten.";
		// 
		// txtFolder
		// 
		this.txtFolder.Location = new System.Drawing.Point(17, 233);
		this.txtFolder.Name = "txtFolder";
		this.txtFolder.ReadOnly = true;
		this.txtFolder.Size = new System.Drawing.Size(327, 20);
		this.txtFolder.TabIndex = 0;
		// 
		// lblFolder
		// 
		this.lblFolder.AutoSize = true;
		this.lblFolder.Location = new System.Drawing.Point(14, 216);
		this.lblFolder.Name = "lblFolder";
		this.lblFolder.Size = new System.Drawing.Size(61, 13);
		this.lblFolder.TabIndex = 27;
		this.lblFolder.Text = "Speicherort";
		// 
		// But_VerzeichnisSuchen
		// 
		this.But_VerzeichnisSuchen.Anchor = (AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right));
		this.But_VerzeichnisSuchen.BackColor = System.Drawing.SystemColors.Control;
		this.But_VerzeichnisSuchen.Location = new System.Drawing.Point(360, 223);
		this.But_VerzeichnisSuchen.Name = "But_VerzeichnisSuchen";
		this.But_VerzeichnisSuchen.Size = new System.Drawing.Size(88, 23);
		this.But_VerzeichnisSuchen.TabIndex = 1;
		this.But_VerzeichnisSuchen.Text = "Durchsuchen";
		this.But_VerzeichnisSuchen.UseVisualStyleBackColor = false;
		this.But_VerzeichnisSuchen.Click += new System.EventHandler(this.But_VerzeichnisSuchen_Click);
		// 
		// fbdSpeicherort
		// 
		this.fbdSpeicherort.Description = "Wählen Sie das Verzeichnis aus, in dem die Exportdateien gespeichert werden sollen" +
			".";
		this.fbdSpeicherort.RootFolder = System.Environment.SpecialFolder.MyComputer;
		this.fbdSpeicherort.SelectedPath = "D:\\EasyTime\\Produkt\\Daten";
		// 
		// Lbl_Info_3
		// 
		this.Lbl_Info_3.Anchor = (AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right));
		this.Lbl_Info_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f);
		this.Lbl_Info_3.Location = new System.Drawing.Point(14, 168);
		this.Lbl_Info_3.Name = "Lbl_Info_3";
		this.Lbl_Info_3.Size = new System.Drawing.Size(448, 37);
		this.Lbl_Info_3.TabIndex = 29;
		this.Lbl_Info_3.Text = "Vorsicht beim Import der Daten in SchILDplan! Das Programm löscht vor dem Import " +
			"alle alten Daten.";
		// 
		// Form_Export_SchILDplan
		// 
		this.AcceptButton = this.But_ImportExport;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.But_Abbrechen;
		this.ClientSize = new System.Drawing.Size(474, 332);
		this.Controls.Add(this.Lbl_Info_3);
		this.Controls.Add(this.But_VerzeichnisSuchen);
		this.Controls.Add(this.lblFolder);
		this.Controls.Add(this.txtFolder);
		this.Controls.Add(this.Lbl_Info_2);
		this.Controls.Add(this.Lbl_Info_1);
		this.Controls.Add(this.Lbl_Titel);
		this.Name = "Form_Export_SchILDplan";
		this.Text = " SchILDplan-Export";
		this.Load += new System.EventHandler(this.Form_Export_Untis_Load);
		this.Controls.SetChildIndex(this.Lbl_Titel, 0);
		this.Controls.SetChildIndex(this.Lbl_Info_1, 0);
		this.Controls.SetChildIndex(this.But_Hilfe, 0);
		this.Controls.SetChildIndex(this.But_Abbrechen, 0);
		this.Controls.SetChildIndex(this.But_ImportExport, 0);
		this.Controls.SetChildIndex(this.Lbl_Info_2, 0);
		this.Controls.SetChildIndex(this.txtFolder, 0);
		this.Controls.SetChildIndex(this.lblFolder, 0);
		this.Controls.SetChildIndex(this.But_VerzeichnisSuchen, 0);
		this.Controls.SetChildIndex(this.Lbl_Info_3, 0);
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	public Form_Export_SchILDplan()
	{
		InitializeComponent();
		mHilfeSeite = "05-programm-hilfe/Dialoge/Export-SchILDPlan.htm";
	}

	/// <summary>
	/// Both the text box and the dialog's SelectedPath are set, because the checks and
	/// ExportiereDaten read the folder from the dialog, not from the text box.
	/// </summary>
	private void Form_Export_Untis_Load(object sender, System.EventArgs e)
	{
		txtFolder.Text = pVerzeichnis;
		fbdSpeicherort.SelectedPath = pVerzeichnis;
	}

	/// <summary>
	/// Cancelling changes nothing; on OK the folder is shown and stored in pVerzeichnis, so
	/// pVerzeichnis and SelectedPath stay equal.
	/// </summary>
	private void But_VerzeichnisSuchen_Click(object sender, System.EventArgs e)
	{
		DialogResult result;
		result = fbdSpeicherort.ShowDialog(this);
		if(result == DialogResult.OK)
		{
			txtFolder.Text = fbdSpeicherort.SelectedPath;
			pVerzeichnis = fbdSpeicherort.SelectedPath;
		}
	}

	/// <summary>
	/// Each of the eight target paths is checked in turn: a negative result aborts at once with
	/// nothing written, and other results are summed. If the sum is positive, the overwrite
	/// question is asked once for all files; for example, results 0,1,0,0,1,0,0,0 sum to 2 and
	/// produce a single prompt.
	/// </summary>
	protected override void Start_ImportExport(object sender, System.EventArgs e)
	{
		int Rueckgabe;
		int ueberschreiben;
		
		ueberschreiben = 0;

		Rueckgabe = Form_ImportExportBasis.PruefeExportDateiName(
			Path.Combine(fbdSpeicherort.SelectedPath, cDatNameFaecher));
		if(Rueckgabe < 0)
			return;
		else
			ueberschreiben += Rueckgabe;

		Rueckgabe = Form_ImportExportBasis.PruefeExportDateiName(
			Path.Combine(fbdSpeicherort.SelectedPath, cDatNameLehrer));
		if(Rueckgabe < 0)
			return;
		else
			ueberschreiben += Rueckgabe;

		Rueckgabe = Form_ImportExportBasis.PruefeExportDateiName(
			Path.Combine(fbdSpeicherort.SelectedPath, cDatNameLehraemter));
		if(Rueckgabe < 0)
			return;
		else
			ueberschreiben += Rueckgabe;

		Rueckgabe = Form_ImportExportBasis.PruefeExportDateiName(
			Path.Combine(fbdSpeicherort.SelectedPath, cDatNameStundentafel));
		if(Rueckgabe < 0)
			return;
		else
			ueberschreiben += Rueckgabe;

		Rueckgabe = Form_ImportExportBasis.PruefeExportDateiName(
			Path.Combine(fbdSpeicherort.SelectedPath, cDatNameKlassen));
		if(Rueckgabe < 0)
			return;
		else
			ueberschreiben += Rueckgabe;

		Rueckgabe = Form_ImportExportBasis.PruefeExportDateiName(
			Path.Combine(fbdSpeicherort.SelectedPath, cDatNameUnterricht));
		if(Rueckgabe < 0)
			return;
		else
			ueberschreiben += Rueckgabe;

		Rueckgabe = Form_ImportExportBasis.PruefeExportDateiName(
			Path.Combine(fbdSpeicherort.SelectedPath, cDatNameStundenplan));
		if(Rueckgabe < 0)
			return;
		else
			ueberschreiben += Rueckgabe;

		Rueckgabe = Form_ImportExportBasis.PruefeExportDateiName(
			Path.Combine(fbdSpeicherort.SelectedPath, cDatNameRaeume));
		if(Rueckgabe < 0)
			return;
		else
			ueberschreiben += Rueckgabe;
		
		if(ueberschreiben > 0)
		{
			DialogResult result;
			result = Form_ImportExportBasis.OverwriteMessageBox();
			// Answering No returns without Close, so the form stays open and another folder can be
			// chosen.
			if(result == DialogResult.No)
				return;
		}

		// The form closes only after the save calls have run.
		ExportiereDaten();
		Close();
	}

	private void ExportiereDaten()
	{
		StringCollection sc_Faecher;
		StringCollection sc_Lehrer;
		StringCollection sc_Lehraemter;
		StringCollection sc_Stundentafel;
		StringCollection sc_Klassen;
		StringCollection sc_UZN;
		StringCollection sc_ZP;
		StringCollection sc_UZVRaume;

		sc_Faecher = new StringCollection();
		sc_Lehrer = new StringCollection();
		sc_Lehraemter = new StringCollection();
		sc_Stundentafel = new StringCollection();
		sc_Klassen = new StringCollection();
		sc_UZN = new StringCollection();
		sc_ZP = new StringCollection();
		sc_UZVRaume = new StringCollection();

		// Export fills the collections passed to it and uses ';' as the separator.
		ImportExportUntisDif.Export(this.pSchuljahr, cExportIdentifier,
			sc_Faecher, sc_Lehrer, sc_Lehraemter, sc_Klassen, sc_Stundentafel,
			sc_UZN, ';');

		// Each collection goes to the same folder and fixed name that Start_ImportExport checked.
		DataIO.SaveFileText(Path.Combine(fbdSpeicherort.SelectedPath, cDatNameFaecher), sc_Faecher, true);
		DataIO.SaveFileText(Path.Combine(fbdSpeicherort.SelectedPath, cDatNameLehrer), sc_Lehrer, true);
		DataIO.SaveFileText(Path.Combine(fbdSpeicherort.SelectedPath, cDatNameLehraemter), sc_Lehraemter, true);
		DataIO.SaveFileText(Path.Combine(fbdSpeicherort.SelectedPath, cDatNameStundentafel), sc_Stundentafel, true);
		DataIO.SaveFileText(Path.Combine(fbdSpeicherort.SelectedPath, cDatNameKlassen), sc_Klassen, true);
		DataIO.SaveFileText(Path.Combine(fbdSpeicherort.SelectedPath, cDatNameUnterricht), sc_UZN, true);
		DataIO.SaveFileText(Path.Combine(fbdSpeicherort.SelectedPath, cDatNameStundenplan), sc_ZP, true);
		DataIO.SaveFileText(Path.Combine(fbdSpeicherort.SelectedPath, cDatNameRaeume), sc_UZVRaume, true);

	}
} // class Form_Export_SchILDplan
} // namespace DraraVio
