/*
 * Lets the user choose three WinLD export text files (subjects, teachers, classes) and passes
 * their lines to ImportExportWinLD.Import. The three selection controls share one OpenFileDialog.
 * Choosing a file in any of them moves the shared folder, kept in pVerzeichnis, to that file's
 * directory and fills the other empty fields whose standard names are found there. On import, the
 * checkbox picks replace or append mode and each chosen file is read. A report is then built from
 * the load messages and the import's own output, and shown modally before the form closes.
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
	/// Import der WinLD-Daten über ImportExportWinLD.
	/// </summary>
	public class Form_Import_WinLD : Form_ImportExportBasis
	{
		private System.Windows.Forms.Label Lbl_Titel;
		private System.Windows.Forms.Label Lbl_Info_1;
		private System.Windows.Forms.Label Lbl_Info_2;
		/// <summary>
		/// Shared by all three selection controls so they all start in the same folder.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
	    /// <summary>
	    ///  Erforderliche Designervariable.
	    /// </summary>
	    private System.ComponentModel.IContainer components;
	    private System.Windows.Forms.ToolTip toolTip;
		private Ctrl_DateiAuswahl ctrlDaw_Klassen;
		private Ctrl_DateiAuswahl ctrlDaw_Lehrer;
		private Ctrl_DateiAuswahl ctrlDaw_Faecher;
		/// <summary>
		/// Checked selects Import_Ersetzen and unchecked selects Import_Ergaenzen; the box is read
		/// only when the import starts.
		/// </summary>
		private System.Windows.Forms.CheckBox ChkBoxDatenLoeschen;

		public Form_Import_WinLD()
		{
			//
			// Erforderlich für die Unterstützung des Windows Form-Designers
			//
			InitializeComponent();

			// The first filter entry matches the *.txt scan in FindeImportDateien.
			openFileDialog1.Filter = "WinLD-Dateien (*.txt)|*.txt|Alle Dateien (*.*)|*.*";

			ctrlDaw_Faecher.OpenDialog = openFileDialog1;
			ctrlDaw_Lehrer.OpenDialog = openFileDialog1;
			ctrlDaw_Klassen.OpenDialog = openFileDialog1;

			// Hilfeseite
			mHilfeSeite = @"05-programm-hilfe/Dialoge/Import-WinLD.htm";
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
            this.components = new System.ComponentModel.Container();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.Lbl_Titel = new System.Windows.Forms.Label();
            this.Lbl_Info_1 = new System.Windows.Forms.Label();
            this.Lbl_Info_2 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ChkBoxDatenLoeschen = new System.Windows.Forms.CheckBox();
            this.ctrlDaw_Klassen = new DraraVio.Ctrl_DateiAuswahl();
            this.ctrlDaw_Lehrer = new DraraVio.Ctrl_DateiAuswahl();
            this.ctrlDaw_Faecher = new DraraVio.Ctrl_DateiAuswahl();
            this.SuspendLayout();
            // 
            // But_Hilfe
            // 
            this.But_Hilfe.Location = new System.Drawing.Point(368, 321);
            this.But_Hilfe.TabIndex = 6;
            this.But_Hilfe.Visible = true;
            // 
            // But_Abbrechen
            // 
            this.But_Abbrechen.Location = new System.Drawing.Point(168, 321);
            this.But_Abbrechen.TabIndex = 4;
            this.But_Abbrechen.Visible = true;
            // 
            // But_ImportExport
            // 
            this.But_ImportExport.Location = new System.Drawing.Point(264, 321);
            this.But_ImportExport.TabIndex = 5;
            this.But_ImportExport.Text = "Importieren";
            this.But_ImportExport.Visible = true;
            // 
            // Lbl_Titel
            // 
            this.Lbl_Titel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Titel.ForeColor = System.Drawing.Color.Blue;
            this.Lbl_Titel.Location = new System.Drawing.Point(16, 16);
            this.Lbl_Titel.Name = "Lbl_Titel";
            this.Lbl_Titel.Size = new System.Drawing.Size(240, 23);
            this.Lbl_Titel.TabIndex = 18;
            this.Lbl_Titel.Text = "Import von WinLD-Daten";
            // 
            // Lbl_Info_1
            // 
            this.Lbl_Info_1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.Lbl_Info_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Info_1.Location = new System.Drawing.Point(16, 48);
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
            this.Lbl_Info_2.Location = new System.Drawing.Point(16, 88);
            this.Lbl_Info_2.Name = "Lbl_Info_2";
            this.Lbl_Info_2.Size = new System.Drawing.Size(448, 48);
            this.Lbl_Info_2.TabIndex = 20;
            this.Lbl_Info_2.Text = "Die Bezeichnungen (Fächer, Lehrer, etc.) entsprechen den Bezeichnungen in WinLD," +
                " unter denen die Daten dort exportiert werden.";
            // 
            // ChkBoxDatenLoeschen
            // 
            this.ChkBoxDatenLoeschen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ChkBoxDatenLoeschen.Location = new System.Drawing.Point(16, 272);
            this.ChkBoxDatenLoeschen.Name = "ChkBoxDatenLoeschen";
            this.ChkBoxDatenLoeschen.Size = new System.Drawing.Size(328, 24);
            this.ChkBoxDatenLoeschen.TabIndex = 3;
            this.ChkBoxDatenLoeschen.Text = "Vorhandene Daten vor dem Import löschen.";
            // 
            // ctrlDaw_Klassen
            // 
            this.ctrlDaw_Klassen.Caption = "Klassen:";
            this.ctrlDaw_Klassen.Filename = "Stdklas.txt";
            this.ctrlDaw_Klassen.Location = new System.Drawing.Point(8, 224);
            this.ctrlDaw_Klassen.Name = "ctrlDaw_Klassen";
            this.ctrlDaw_Klassen.Path = "";
            this.ctrlDaw_Klassen.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Klassen.TabIndex = 2;
            this.ctrlDaw_Klassen.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // ctrlDaw_Lehrer
            // 
            this.ctrlDaw_Lehrer.Caption = "Lehrer:";
            this.ctrlDaw_Lehrer.Filename = "Stdlehr.txt";
            this.ctrlDaw_Lehrer.Location = new System.Drawing.Point(8, 176);
            this.ctrlDaw_Lehrer.Name = "ctrlDaw_Lehrer";
            this.ctrlDaw_Lehrer.Path = "";
            this.ctrlDaw_Lehrer.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Lehrer.TabIndex = 1;
            this.ctrlDaw_Lehrer.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // ctrlDaw_Faecher
            // 
            this.ctrlDaw_Faecher.Caption = "Fächer:";
            this.ctrlDaw_Faecher.Filename = "Stdfach.txt";
            this.ctrlDaw_Faecher.Location = new System.Drawing.Point(8, 128);
            this.ctrlDaw_Faecher.Name = "ctrlDaw_Faecher";
            this.ctrlDaw_Faecher.Path = "";
            this.ctrlDaw_Faecher.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Faecher.TabIndex = 0;
            this.ctrlDaw_Faecher.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // Form_Import_WinLD
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(474, 360);
            this.Controls.Add(this.ctrlDaw_Klassen);
            this.Controls.Add(this.ctrlDaw_Lehrer);
            this.Controls.Add(this.ctrlDaw_Faecher);
            this.Controls.Add(this.ChkBoxDatenLoeschen);
            this.Controls.Add(this.But_ImportExport);
            this.Controls.Add(this.But_Abbrechen);
            this.Controls.Add(this.But_Hilfe);
            this.Controls.Add(this.Lbl_Info_2);
            this.Controls.Add(this.Lbl_Info_1);
            this.Controls.Add(this.Lbl_Titel);
            this.Name = "Form_Import_WinLD";
            this.Text = "WinLD-Import";
            this.Load += new System.EventHandler(this.Form_Import_WinLD_Load);
            this.ResumeLayout(false);

		}
		#endregion

		private void Form_Import_WinLD_Load(object sender, System.EventArgs e)
		{
			// Uses the base-class folder as the start folder; FindeImportDateien also falls back
			// to it when it gets an empty name.
			openFileDialog1.InitialDirectory = pVerzeichnis;
		}

		private void Ctrl_Dateiauswahl_FileSelected(object sender, FileSelectedEventArgs fse)
		{
			FindeImportDateien(fse.Filename);
		}

		protected override void Start_ImportExport(object sender, System.EventArgs e)
		{
			if(ChkBoxDatenLoeschen.Checked)
				mAktion = Aktionen.Import_Ersetzen;
			else
				mAktion = Aktionen.Import_Ergaenzen;

			// mAktion is set first because ImportiereDaten passes it on; Close runs only after the
			// modal report window is closed.
			ImportiereDaten();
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
				// A non-empty name makes its directory both pVerzeichnis and the dialog's start
				// folder.
				fi = new FileInfo(dateiname);
				di = fi.Directory;
				pVerzeichnis = di.FullName;
				openFileDialog1.InitialDirectory = di.FullName;
			}

			// Only .txt files directly in this folder are compared, in lowercase, so "STDFACH.TXT"
			// matches the subjects field. Only enabled fields whose path is still empty are
			// filled, so user-chosen paths stay.
			sfi = di.GetFiles("*.txt");
			foreach(FileInfo dfi in sfi)
			{
				// Standard-Dateinamen prüfen
				if(ctrlDaw_Faecher.Enabled && dfi.Name.ToLower() == @"stdfach.txt" && ctrlDaw_Faecher.Path == "")
					ctrlDaw_Faecher.Path = dfi.FullName;
				if(ctrlDaw_Lehrer.Enabled && dfi.Name.ToLower() == @"stdlehr.txt" && ctrlDaw_Lehrer.Path == "")
					ctrlDaw_Lehrer.Path = dfi.FullName;
				if(ctrlDaw_Klassen.Enabled && dfi.Name.ToLower() == @"stdklas.txt" && ctrlDaw_Klassen.Path == "")
					ctrlDaw_Klassen.Path = dfi.FullName;
			}
		}

		private void ImportiereDaten()
		{
			string fach;
			string lehrer;
			string klasse;
			string fehler;
			// Empty by default, so a skipped or unreadable file yields an empty list for the
			// import.
			StringCollection scFach = new StringCollection();
			StringCollection scLehrer = new StringCollection();
			StringCollection scKlasse = new StringCollection();

			// Dateinamen aus der Oberfläche holen
			fach = ctrlDaw_Faecher.Path;
			lehrer = ctrlDaw_Lehrer.Path;
			klasse = ctrlDaw_Klassen.Path;

			// Dateien einlesen
			fehler = "";
			// Separate try blocks per file: one unreadable file adds its exception message and the
			// other files are still read.
			try
			{
				if(fach != "")
					scFach = DataIO.LoadFileText(fach,false);
				else
				{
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

			// The success line is added only when every file loaded.
			if(fehler == "")
				fehler =	"Alle Dateien konnten geöffnet und eingelesen werden.\n\n";

			// Bericht vorbereiten
			fehler = "Bericht Import WinLD-Daten\n" + "Import vom " + DateTime.UtcNow.ToLongDateString() + " " + DateTime.UtcNow.ToLongTimeString() + "\n\n" + 
				"--------------------------------------------------\n\n" + 
				fehler;

			// Import der Daten
			ImportExportWinLD.Import(scFach,scLehrer,scKlasse, mAktion, pSchuljahr, ',', ref fehler, (Right + Left) / 2, (Bottom + Top) / 2);
			// Import may have appended to fehler through ref, so the footer comes after the call.
			// The call also gets ',' and the form's centre, for example Top 50 and Bottom 410 give
			// y = 230.
			fehler += "--------------------------------------------------\n" + "Import-Bericht Ende.";

			// Meldung / Fehlerbericht anzeigen
			Form_Logmeldung flog = new Form_Logmeldung("bericht-import-winld.txt");
			// The report window gets the full report text and the current folder, and blocks until
			// it is closed.
			flog.Text = "Bericht Import WinLD-Dateien";
			flog.DXC_Logtext = fehler;
			flog.DXC_AktuellerPfad = pVerzeichnis;
			flog.ShowDialog();
		}

	}
}
