/*
 * Lets the user choose five SchiLD/WinPlan export files (subjects, teachers, teaching
 * qualifications, special times, classes) and passes their text lines to
 * ImportExportSchiLD.Import. All file-selection controls share one OpenFileDialog. When any
 * control reports a chosen file, FindeImportDateien moves the shared folder to that file's
 * directory and fills every still-empty field whose standard file name exists there. On import,
 * the checkbox picks replace or append mode, each chosen file is read, and a text report is built
 * and shown modally before the form closes. The folder is kept in the base-class field
 * pVerzeichnis, which is read on Load and written on each selection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.IO;
using FennoTec;


namespace DraraVio
{
	/// <summary>
	/// Import der SchiLD-Daten über ImportExportSchiLD.
	/// </summary>
	public class Form_Import_SchiLD : Form_ImportExportBasis
	{
		private System.Windows.Forms.Label Lbl_Titel;
		private System.Windows.Forms.Label Lbl_Info_1;
		private System.Windows.Forms.Label Lbl_Info_2;
		/// <summary>
		/// One dialog shared by all five selection controls, so a folder reached in one becomes the
		/// start folder for the others.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
	    /// <summary>
	    ///  Erforderliche Designervariable.
	    /// </summary>
	    private System.ComponentModel.IContainer components;
		/// <summary>
		/// Checked means Import_Ersetzen (existing data removed before import) and unchecked means
		/// Import_Ergaenzen; the box is read only when the import starts.
		/// </summary>
		private System.Windows.Forms.CheckBox ChkBoxDatenLoeschen;
		private Ctrl_DateiAuswahl ctrlDaw_Faecher;
		private Ctrl_DateiAuswahl ctrlDaw_Lehrer;
		private Ctrl_DateiAuswahl ctrlDaw_Lehraemter;
		private Ctrl_DateiAuswahl ctrlDaw_Sonderzeiten;
		private Ctrl_DateiAuswahl ctrlDaw_Klassen;
	    private System.Windows.Forms.ToolTip toolTip;
		public Form_Import_SchiLD()
		{
			//
			// Erforderlich für die Unterstützung des Windows Form-Designers
			//
			InitializeComponent();

			// The first filter entry matches the *.dat scan in FindeImportDateien, and the second
			// still lets the user pick any file by hand.
			openFileDialog1.Filter = "WinPlan-/SchiLD-Dateien (*.dat)|*.dat|Alle Dateien (*.*)|*.*";

			ctrlDaw_Faecher.OpenDialog = openFileDialog1;
			ctrlDaw_Lehrer.OpenDialog = openFileDialog1;
			ctrlDaw_Lehraemter.OpenDialog = openFileDialog1;
			ctrlDaw_Sonderzeiten.OpenDialog = openFileDialog1;
			ctrlDaw_Klassen.OpenDialog = openFileDialog1;

			// Hilfeseite
			mHilfeSeite = @"05-programm-hilfe/Dialoge/Import-SchiLD.htm";
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not on the finalizer
			// path.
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
            this.components = new System.ComponentModel.Container();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.Lbl_Titel = new System.Windows.Forms.Label();
            this.Lbl_Info_1 = new System.Windows.Forms.Label();
            this.Lbl_Info_2 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ChkBoxDatenLoeschen = new System.Windows.Forms.CheckBox();
            this.ctrlDaw_Faecher = new DraraVio.Ctrl_DateiAuswahl();
            this.ctrlDaw_Lehrer = new DraraVio.Ctrl_DateiAuswahl();
            this.ctrlDaw_Lehraemter = new DraraVio.Ctrl_DateiAuswahl();
            this.ctrlDaw_Sonderzeiten = new DraraVio.Ctrl_DateiAuswahl();
            this.ctrlDaw_Klassen = new DraraVio.Ctrl_DateiAuswahl();
            this.SuspendLayout();
            // 
            // But_Hilfe
            // 
            this.But_Hilfe.Location = new System.Drawing.Point(368, 409);
            this.But_Hilfe.TabIndex = 8;
            // 
            // But_Abbrechen
            // 
            this.But_Abbrechen.Location = new System.Drawing.Point(168, 409);
            this.But_Abbrechen.TabIndex = 6;
            // 
            // But_ImportExport
            // 
            this.But_ImportExport.Location = new System.Drawing.Point(264, 409);
            this.But_ImportExport.TabIndex = 7;
            this.But_ImportExport.Text = "Importieren";
            // 
            // Lbl_Titel
            // 
            this.Lbl_Titel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Titel.ForeColor = System.Drawing.Color.Blue;
            this.Lbl_Titel.Location = new System.Drawing.Point(10, 16);
            this.Lbl_Titel.Name = "Lbl_Titel";
            this.Lbl_Titel.Size = new System.Drawing.Size(344, 23);
            this.Lbl_Titel.TabIndex = 18;
            this.Lbl_Titel.Text = "Import von SchiLD- und WinPlan-Daten";
            // 
            // Lbl_Info_1
            // 
            this.Lbl_Info_1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.Lbl_Info_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Info_1.Location = new System.Drawing.Point(10, 48);
            this.Lbl_Info_1.Name = "Lbl_Info_1";
            this.Lbl_Info_1.Size = new System.Drawing.Size(448, 40);
            this.Lbl_Info_1.TabIndex = 19;
            this.Lbl_Info_1.Text = "Wählen Sie die Dateien aus, die Sie importieren möchten. Für Felder, in denen kei" +
                "n Dateiname steht, werden keine Daten importiert.";
            // 
            // Lbl_Info_2
            // 
            this.Lbl_Info_2.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.Lbl_Info_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Info_2.Location = new System.Drawing.Point(10, 88);
            this.Lbl_Info_2.Name = "Lbl_Info_2";
            this.Lbl_Info_2.Size = new System.Drawing.Size(464, 40);
            this.Lbl_Info_2.TabIndex = 20;
            this.Lbl_Info_2.Text = "Die Bezeichnungen (Fächer, Lehrer, Lehrbefähigungen etc.) entsprechen den Bezeich" +
                "nungen in SchiLD, unter denen die Daten dort exportiert werden.";
            // 
            // ChkBoxDatenLoeschen
            // 
            this.ChkBoxDatenLoeschen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ChkBoxDatenLoeschen.Location = new System.Drawing.Point(16, 369);
            this.ChkBoxDatenLoeschen.Name = "ChkBoxDatenLoeschen";
            this.ChkBoxDatenLoeschen.Size = new System.Drawing.Size(328, 24);
            this.ChkBoxDatenLoeschen.TabIndex = 5;
            this.ChkBoxDatenLoeschen.Text = "Vorhandene Daten vor dem Import löschen.";
            // 
            // ctrlDaw_Faecher
            // 
            this.ctrlDaw_Faecher.Caption = "Fächer:";
            this.ctrlDaw_Faecher.Filename = "Faecher.dat";
            this.ctrlDaw_Faecher.Location = new System.Drawing.Point(8, 128);
            this.ctrlDaw_Faecher.Name = "ctrlDaw_Faecher";
            this.ctrlDaw_Faecher.Path = "";
            this.ctrlDaw_Faecher.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Faecher.TabIndex = 0;
            this.ctrlDaw_Faecher.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // ctrlDaw_Lehrer
            // 
            this.ctrlDaw_Lehrer.Caption = "Lehrer:";
            this.ctrlDaw_Lehrer.Filename = "lehrkraefte.dat";
            this.ctrlDaw_Lehrer.Location = new System.Drawing.Point(8, 176);
            this.ctrlDaw_Lehrer.Name = "ctrlDaw_Lehrer";
            this.ctrlDaw_Lehrer.Path = "";
            this.ctrlDaw_Lehrer.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Lehrer.TabIndex = 1;
            this.ctrlDaw_Lehrer.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // ctrlDaw_Lehraemter
            // 
            this.ctrlDaw_Lehraemter.Caption = "Lehrbefähigungen:";
            this.ctrlDaw_Lehraemter.Filename = "LehrkraefteLehraemter.dat";
            this.ctrlDaw_Lehraemter.Location = new System.Drawing.Point(8, 224);
            this.ctrlDaw_Lehraemter.Name = "ctrlDaw_Lehraemter";
            this.ctrlDaw_Lehraemter.Path = "";
            this.ctrlDaw_Lehraemter.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Lehraemter.TabIndex = 2;
            this.ctrlDaw_Lehraemter.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // ctrlDaw_Sonderzeiten
            // 
            this.ctrlDaw_Sonderzeiten.Caption = "Sonderzeiten:";
            this.ctrlDaw_Sonderzeiten.Filename = "LehrkraefteSonderzeiten.dat";
            this.ctrlDaw_Sonderzeiten.Location = new System.Drawing.Point(8, 272);
            this.ctrlDaw_Sonderzeiten.Name = "ctrlDaw_Sonderzeiten";
            this.ctrlDaw_Sonderzeiten.Path = "";
            this.ctrlDaw_Sonderzeiten.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Sonderzeiten.TabIndex = 3;
            this.ctrlDaw_Sonderzeiten.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // ctrlDaw_Klassen
            // 
            this.ctrlDaw_Klassen.Caption = "Klassen:";
            this.ctrlDaw_Klassen.Filename = "Klassen.dat";
            this.ctrlDaw_Klassen.Location = new System.Drawing.Point(8, 320);
            this.ctrlDaw_Klassen.Name = "ctrlDaw_Klassen";
            this.ctrlDaw_Klassen.Path = "";
            this.ctrlDaw_Klassen.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Klassen.TabIndex = 4;
            this.ctrlDaw_Klassen.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // Form_Import_SchiLD
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(474, 448);
            this.Controls.Add(this.ctrlDaw_Klassen);
            this.Controls.Add(this.ctrlDaw_Sonderzeiten);
            this.Controls.Add(this.ctrlDaw_Lehraemter);
            this.Controls.Add(this.ctrlDaw_Lehrer);
            this.Controls.Add(this.ctrlDaw_Faecher);
            this.Controls.Add(this.ChkBoxDatenLoeschen);
            this.Controls.Add(this.Lbl_Info_2);
            this.Controls.Add(this.Lbl_Info_1);
            this.Controls.Add(this.Lbl_Titel);
            this.Name = "Form_Import_SchiLD";
            this.Text = "SchiLD-Import";
            this.Load += new System.EventHandler(this.Form_Import_SchiLD_Load);
            this.Controls.SetChildIndex(this.Lbl_Titel, 0);
            this.Controls.SetChildIndex(this.Lbl_Info_1, 0);
            this.Controls.SetChildIndex(this.Lbl_Info_2, 0);
            this.Controls.SetChildIndex(this.ChkBoxDatenLoeschen, 0);
            this.Controls.SetChildIndex(this.ctrlDaw_Faecher, 0);
            this.Controls.SetChildIndex(this.ctrlDaw_Lehrer, 0);
            this.Controls.SetChildIndex(this.ctrlDaw_Lehraemter, 0);
            this.Controls.SetChildIndex(this.But_Hilfe, 0);
            this.Controls.SetChildIndex(this.But_Abbrechen, 0);
            this.Controls.SetChildIndex(this.But_ImportExport, 0);
            this.Controls.SetChildIndex(this.ctrlDaw_Sonderzeiten, 0);
            this.Controls.SetChildIndex(this.ctrlDaw_Klassen, 0);
            this.ResumeLayout(false);

		}
		#endregion

		private void Form_Import_SchiLD_Load(object sender, System.EventArgs e)
		{
			// Restores the last used folder as the dialog's start folder; FindeImportDateien falls
			// back to this value when it gets an empty file name.
			openFileDialog1.InitialDirectory = pVerzeichnis;
		}

		private void Ctrl_Dateiauswahl_FileSelected(object sender, FileSelectedEventArgs fse)
		{
			// All five controls trigger the same lookup, so choosing one file can auto-fill the
			// others from the same folder.
			FindeImportDateien(fse.Filename);
		}

		protected override void Start_ImportExport(object sender, System.EventArgs e)
		{
			// The mode must be set before ImportiereDaten, which hands mAktion on to the import.
			if(ChkBoxDatenLoeschen.Checked)
				mAktion = Aktionen.Import_Ersetzen;
			else
				mAktion = Aktionen.Import_Ergaenzen;

			ImportiereDaten();
			// ImportiereDaten shows its report with ShowDialog, so this form closes only after the
			// user dismisses the report.
			Close();
		}

		private void FindeImportDateien(string dateiname)
		{
			FileInfo fi;
			FileInfo[] sfi;
			DirectoryInfo di = null;

			// Aktuelle Verzeichnis feststellen
			if(dateiname == "")
				di = new DirectoryInfo(openFileDialog1.InitialDirectory);
			else
			{
				// A non-empty name moves both pVerzeichnis and the dialog's start folder to that
				// file's directory, so a file picked in folder A makes A the folder for the next
				// selection.
				fi = new FileInfo(dateiname);
				di = fi.Directory;
				pVerzeichnis = di.FullName;
				openFileDialog1.InitialDirectory = di.FullName;
			}

			// Only .dat files directly in this folder are listed, and each name is lowercased
			// before comparison, so "FAECHER.DAT" still matches the subjects field.
			sfi = di.GetFiles("*.dat");
			// A field is filled only if it is enabled and its path is still empty, so paths the
			// user already set are kept.
			foreach(FileInfo dfi in sfi)
			{
				// Standard-Dateinamen prüfen
				if(ctrlDaw_Faecher.Enabled && dfi.Name.ToLower() == @"faecher.dat" && ctrlDaw_Faecher.Path == "")
					ctrlDaw_Faecher.Path = dfi.FullName;
				if(ctrlDaw_Lehrer.Enabled && dfi.Name.ToLower() == @"lehrkraefte.dat" && ctrlDaw_Lehrer.Path == "")
					ctrlDaw_Lehrer.Path = dfi.FullName;
				if(ctrlDaw_Lehraemter.Enabled && dfi.Name.ToLower() == @"lehrkraeftelehraemter.dat" && ctrlDaw_Lehraemter.Path == "")
					ctrlDaw_Lehraemter.Path = dfi.FullName;
				if(ctrlDaw_Sonderzeiten.Enabled && dfi.Name.ToLower() == @"lehrkraeftesonderzeiten.dat" && ctrlDaw_Sonderzeiten.Path == "")
					ctrlDaw_Sonderzeiten.Path = dfi.FullName;
				if(ctrlDaw_Klassen.Enabled && dfi.Name.ToLower() == @"klassen.dat" && ctrlDaw_Klassen.Path == "")
					ctrlDaw_Klassen.Path = dfi.FullName;
			}
		}

		private void ImportiereDaten()
		{
			string fach;
			string lehrer;
			string lehraemter;
			string sonderzeiten;
			string klasse;
			string fehler;
			// Each collection starts empty, so a skipped or unreadable file passes an empty list
			// to the import.
			StringCollection scFach = new StringCollection();
			StringCollection scLehrer = new StringCollection();
			StringCollection scLehraemter = new StringCollection();
			StringCollection scSonderzeiten = new StringCollection();
			StringCollection scKlasse = new StringCollection();

			// Dateinamen aus der Oberfläche holen
			fach = ctrlDaw_Faecher.Path;
			lehrer = ctrlDaw_Lehrer.Path;
			lehraemter = ctrlDaw_Lehraemter.Path;
			sonderzeiten = ctrlDaw_Sonderzeiten.Path;
			klasse = ctrlDaw_Klassen.Path;
			
			// Dateien einlesen
			fehler = "";
			try
			{
				// Each file has its own try block, so one failing file adds its exception message
				// to the report and the remaining files are still read.
				if(fach != "")
					scFach = DataIO.LoadFileText(fach,false);
				else
				{
					// Plain assignment works here because fehler is still empty for the first
					// file; the later blocks append with +=.
					fehler = "Sie haben keine Fächer-Datei ausgewählt.\n" + "Es wurden keine Fächer importiert.\n\n";
				}

			}
			catch(Exception e)
			{
				fehler =	"Fächer-Datei '" + fach + "' konnte nicht gelesen werden.\n" ;
				fehler +=	e.Message + "\n";
				fehler +=	"Es wurden keine Fächer importiert.\n\n";
			}

			try
			{
				if(lehrer != "")
					scLehrer = DataIO.LoadFileText(lehrer,false);
				else
				{
					fehler += "Sie haben keine Lehrer-Datei ausgewählt.\n" + "Es wurden keine Lehrkräfte importiert.\n\n";
				}

			}
			catch(Exception e)
			{
				fehler +=	"Lehrkräfte-Datei '" + lehrer + "' konnte nicht gelesen werden.\n" ;
				fehler +=	e.Message + "\n";
				fehler +=	"Es wurden keine Lehrkräfte importiert.\n\n";
			}

			try
			{
				if(lehraemter != "")
					scLehraemter = DataIO.LoadFileText(lehraemter,false);
				else
				{
					fehler += "Sie haben keine Lehrbefähigungs-Datei ausgewählt.\n" + "Den Lehrkräften wurden keine Lehrbefähigungen zugeordnet.\n\n";
				}

			}
			catch(Exception e)
			{
				fehler +=	"Lehrbefähigungs-Datei '" + lehraemter + "' konnte nicht gelesen werden.\n" ;
				fehler +=	e.Message + "\n";
				fehler +=	"Den Lehrkräften wurden keine Lehrbefähigungen zugeordnet.\n\n";
			}

			try
			{
				if(sonderzeiten != "")
					scSonderzeiten = DataIO.LoadFileText(sonderzeiten,false);
				else
				{
					fehler += "Sie haben keine Sonderzeiten-Datei ausgewählt.\n" + "Es wurden keine Sonderzeiten für die Lehrkräfte importiert.\n\n";
				}

			}
			catch(Exception e)
			{
				fehler +=	"Sonderzeiten-Datei '" + sonderzeiten + "' konnte nicht gelesen werden.\n" ;
				fehler +=	e.Message + "\n";
				fehler +=	"Es wurden keine Sonderzeiten importiert.\n\n";
			}

			try
			{
				if(klasse != "")
					scKlasse = DataIO.LoadFileText(klasse,false);
				else
				{
					fehler += "Sie haben keine Klassen-Datei ausgewählt.\n" + "Es wurden keine Klassen importiert.\n\n";
				}

			}
			catch(Exception e)
			{
				fehler +=	"Klassn-Datei '" + klasse + "' konnte nicht gelesen werden.\n" ;
				fehler +=	e.Message + "\n";
				fehler +=	"Es wurden keine Klassen importiert.\n\n";
			}

			// The success line appears only when no file was missing or failed to load.
			if(fehler == "")
				fehler =	"Alle Dateien konnten geöffnet und eingelesen werden.\n\n";

			// Bericht vorbereiten
			fehler = "Bericht Import SchiLD-Daten\n" + "Import vom " + DateTime.UtcNow.ToLongDateString() + " " + DateTime.UtcNow.ToLongTimeString() + "\n\n" + 
				"--------------------------------------------------\n\n" + 
				fehler;

			// Import der Daten
			ImportExportSchiLD.Import(scFach,scLehrer,scLehraemter,scSonderzeiten,scKlasse, mAktion, pSchuljahr, '|', ref fehler, (Right + Left) / 2, (Bottom + Top) / 2);
			// Import received the report by ref and may have added its own lines, so the footer is
			// appended after that call. The call also gets '|' and the form's centre, for example
			// Left 100 and Right 574 give x = 337.
			fehler += "--------------------------------------------------\n" + "Import-Bericht Ende.";

			// Meldung / Fehlerbericht anzeigen
			Form_Logmeldung flog = new Form_Logmeldung("bericht-import-schild.txt");
			// The log window receives the finished report and the current folder; ShowDialog
			// blocks until it is closed.
			flog.Text = "Bericht Import SchiLD-Dateien";
			flog.DXC_Logtext = fehler;
			flog.DXC_AktuellerPfad = pVerzeichnis;
			flog.ShowDialog();
		}
	}
}
