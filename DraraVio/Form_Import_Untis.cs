/*
 * Lets the user pick up to six text files by their fixed names (gpu006, gpu004, gpu008, gpu011,
 * gpu003 and gpu002 .txt), reads each into a string collection and passes all six together to
 * ImportExportUntisDif.Import, then shows the collected report in a modal dialog. Choosing a file
 * in any selection control scans that file's folder and fills in every other enabled control whose
 * path is still empty. The shared openFileDialog1 and the inherited pVerzeichnis carry the last
 * used folder between selections and into the report dialog. Start_ImportExport sets mAktion from
 * the checkbox before reading the files, because the import call receives that value.
 */
using System;
using System.Drawing;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace DraraVio
    {
    /// <summary>
    /// Dialog zum Import von Untis-Daten im Untis-Dif-Format.
    /// </summary>
    public class Form_Import_Untis : DraraVio.Form_ImportExportBasis
        {
        private System.Windows.Forms.Label Lbl_Titel;
        private System.Windows.Forms.Label Lbl_Info_1;
        private System.Windows.Forms.Label Lbl_Info_2;
        /// <summary>
        /// One dialog is shared by all six selection controls, so a folder set as InitialDirectory
        /// after one selection is where the next browse starts in any control.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog1;

        /// <summary>
        /// Owns the tooltip created in InitializeComponent; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Checked means the existing data are replaced; unchecked means they are added to.
        /// Start_ImportExport reads it only when the import starts.
        /// </summary>
        private System.Windows.Forms.CheckBox ChkBoxDatenLoeschen;
        /// <summary>
        /// Each selection control gets a preset Filename and the same FileSelected handler in
        /// InitializeComponent; an empty Path means no file is chosen, and FindeImportDateien only
        /// fills controls in that state.
        /// </summary>
        private DraraVio.Ctrl_DateiAuswahl ctrlDaw_Klassen;
        private DraraVio.Ctrl_DateiAuswahl ctrlDaw_Lehraemter;
        private DraraVio.Ctrl_DateiAuswahl ctrlDaw_Lehrer;
        private DraraVio.Ctrl_DateiAuswahl ctrlDaw_Faecher;
        private DraraVio.Ctrl_DateiAuswahl ctrlDaw_Stundentafel;
        private DraraVio.Ctrl_DateiAuswahl ctrlDaw_Unterricht;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public Form_Import_Untis() : base()
            {
            // Must run first, because the assignments below use controls that InitializeComponent
            // creates.
            InitializeComponent();

            // OpenDialog auf die ctrls legen
            openFileDialog1.Filter = "Untis DIF-Dateien (*.txt)|*.txt|Alle Dateien (*.*)|*.*";
            // All six controls get the same dialog instance.
            ctrlDaw_Faecher.OpenDialog        = openFileDialog1;
            ctrlDaw_Lehrer.OpenDialog         = openFileDialog1;
            ctrlDaw_Lehraemter.OpenDialog     = openFileDialog1;
            ctrlDaw_Stundentafel.OpenDialog   = openFileDialog1;
            ctrlDaw_Klassen.OpenDialog        = openFileDialog1;
            ctrlDaw_Unterricht.OpenDialog     = openFileDialog1;

            // HilfeSeite festlegen
            mHilfeSeite                    = "05-programm-hilfe/Dialoge/Import-Untis.htm";
            }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
            {
            // Managed components are released only on explicit disposal, not when called from a
            // finalizer.
            if( disposing )
                {
                if (components != null) 
                    {
                    components.Dispose();
                    }
                }
            base.Dispose( disposing );
            }


        #region Vom Designer generierter Code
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
            this.ctrlDaw_Lehraemter = new DraraVio.Ctrl_DateiAuswahl();
            this.ctrlDaw_Lehrer = new DraraVio.Ctrl_DateiAuswahl();
            this.ctrlDaw_Faecher = new DraraVio.Ctrl_DateiAuswahl();
            this.ctrlDaw_Stundentafel = new DraraVio.Ctrl_DateiAuswahl();
            this.ctrlDaw_Unterricht = new DraraVio.Ctrl_DateiAuswahl();
            this.SuspendLayout();
            // 
            // But_Hilfe
            // 
            this.But_Hilfe.Location = new System.Drawing.Point(368, 465);
            this.But_Hilfe.TabIndex = 9;
            this.But_Hilfe.Visible = true;
            // 
            // But_Abbrechen
            // 
            this.But_Abbrechen.Location = new System.Drawing.Point(168, 465);
            this.But_Abbrechen.TabIndex = 7;
            this.But_Abbrechen.Visible = true;
            // 
            // But_ImportExport
            // 
            this.But_ImportExport.Location = new System.Drawing.Point(264, 465);
            this.But_ImportExport.TabIndex = 8;
            this.But_ImportExport.Text = "Importieren";
            this.But_ImportExport.Visible = true;
            // 
            // Lbl_Titel
            // 
            this.Lbl_Titel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Lbl_Titel.ForeColor = System.Drawing.Color.Blue;
            this.Lbl_Titel.Location = new System.Drawing.Point(16, 16);
            this.Lbl_Titel.Name = "Lbl_Titel";
            this.Lbl_Titel.Size = new System.Drawing.Size(240, 23);
            this.Lbl_Titel.TabIndex = 18;
            this.Lbl_Titel.Text = "Import von Untis-Daten";
            // 
            // Lbl_Info_1
            // 
            this.Lbl_Info_1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right;
            this.Lbl_Info_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Lbl_Info_1.Location = new System.Drawing.Point(16, 48);
            this.Lbl_Info_1.Name = "Lbl_Info_1";
            this.Lbl_Info_1.Size = new System.Drawing.Size(448, 40);
            this.Lbl_Info_1.TabIndex = 19;
            this.Lbl_Info_1.Text = "Wählen Sie die Dateien aus, die Sie importieren möchten. Für Felder, in denen kei" +
                "n Dateiname steht, werden keine Daten importiert.";
            // 
            // Lbl_Info_2
            // 
            this.Lbl_Info_2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right;
            this.Lbl_Info_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Lbl_Info_2.Location = new System.Drawing.Point(16, 88);
            this.Lbl_Info_2.Name = "Lbl_Info_2";
            this.Lbl_Info_2.Size = new System.Drawing.Size(448, 40);
            this.Lbl_Info_2.TabIndex = 20;
            this.Lbl_Info_2.Text = "Die Bezeichnungen (Fächer, Lehrer, Lehrbefähigungen etc.) entsprechen den Bezeich" +
                "nungen in Untis, unter denen die Daten dort exportiert werden.";
            // 
            // ChkBoxDatenLoeschen
            // 
            this.ChkBoxDatenLoeschen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ChkBoxDatenLoeschen.Location = new System.Drawing.Point(16, 424);
            this.ChkBoxDatenLoeschen.Name = "ChkBoxDatenLoeschen";
            this.ChkBoxDatenLoeschen.Size = new System.Drawing.Size(328, 24);
            this.ChkBoxDatenLoeschen.TabIndex = 6;
            this.ChkBoxDatenLoeschen.Text = "Vorhandene Daten vor dem Import löschen.";
            // 
            // ctrlDaw_Klassen
            // 
            this.ctrlDaw_Klassen.Caption = "Klassen:";
            this.ctrlDaw_Klassen.Filename = "gpu003.txt";
            this.ctrlDaw_Klassen.Location = new System.Drawing.Point(8, 328);
            this.ctrlDaw_Klassen.Name = "ctrlDaw_Klassen";
            this.ctrlDaw_Klassen.Path = "";
            this.ctrlDaw_Klassen.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Klassen.TabIndex = 4;
            this.ctrlDaw_Klassen.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // ctrlDaw_Lehraemter
            // 
            this.ctrlDaw_Lehraemter.Caption = "Lehrbefähigungen:";
            this.ctrlDaw_Lehraemter.Filename = "gpu008.txt";
            this.ctrlDaw_Lehraemter.Location = new System.Drawing.Point(8, 232);
            this.ctrlDaw_Lehraemter.Name = "ctrlDaw_Lehraemter";
            this.ctrlDaw_Lehraemter.Path = "";
            this.ctrlDaw_Lehraemter.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Lehraemter.TabIndex = 2;
            this.ctrlDaw_Lehraemter.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // ctrlDaw_Lehrer
            // 
            this.ctrlDaw_Lehrer.Caption = "Lehrer:";
            this.ctrlDaw_Lehrer.Filename = "gpu004.txt";
            this.ctrlDaw_Lehrer.Location = new System.Drawing.Point(8, 184);
            this.ctrlDaw_Lehrer.Name = "ctrlDaw_Lehrer";
            this.ctrlDaw_Lehrer.Path = "";
            this.ctrlDaw_Lehrer.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Lehrer.TabIndex = 1;
            this.ctrlDaw_Lehrer.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // ctrlDaw_Faecher
            // 
            this.ctrlDaw_Faecher.Caption = "Fächer:";
            this.ctrlDaw_Faecher.Filename = "gpu006.txt";
            this.ctrlDaw_Faecher.Location = new System.Drawing.Point(8, 136);
            this.ctrlDaw_Faecher.Name = "ctrlDaw_Faecher";
            this.ctrlDaw_Faecher.Path = "";
            this.ctrlDaw_Faecher.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Faecher.TabIndex = 0;
            this.ctrlDaw_Faecher.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // ctrlDaw_Stundentafel
            // 
            this.ctrlDaw_Stundentafel.Caption = "Stundentafel:";
            this.ctrlDaw_Stundentafel.Filename = "gpu011.txt";
            this.ctrlDaw_Stundentafel.Location = new System.Drawing.Point(8, 280);
            this.ctrlDaw_Stundentafel.Name = "ctrlDaw_Stundentafel";
            this.ctrlDaw_Stundentafel.Path = "";
            this.ctrlDaw_Stundentafel.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Stundentafel.TabIndex = 3;
            this.ctrlDaw_Stundentafel.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // ctrlDaw_Unterricht
            // 
            this.ctrlDaw_Unterricht.Caption = "Unterricht:";
            this.ctrlDaw_Unterricht.Filename = "gpu002.txt";
            this.ctrlDaw_Unterricht.Location = new System.Drawing.Point(8, 376);
            this.ctrlDaw_Unterricht.Name = "ctrlDaw_Unterricht";
            this.ctrlDaw_Unterricht.Path = "";
            this.ctrlDaw_Unterricht.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Unterricht.TabIndex = 5;
            this.ctrlDaw_Unterricht.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // Form_Import_Untis
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(474, 504);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.ctrlDaw_Unterricht,
                                                                          this.ctrlDaw_Stundentafel,
                                                                          this.ctrlDaw_Klassen,
                                                                          this.ctrlDaw_Lehraemter,
                                                                          this.ctrlDaw_Lehrer,
                                                                          this.ctrlDaw_Faecher,
                                                                          this.ChkBoxDatenLoeschen,
                                                                          this.But_ImportExport,
                                                                          this.But_Abbrechen,
                                                                          this.But_Hilfe,
                                                                          this.Lbl_Info_2,
                                                                          this.Lbl_Info_1,
                                                                          this.Lbl_Titel});
            this.Name = "Form_Import_Untis";
            this.Text = "Untis-Import";
            this.Load += new System.EventHandler(this.Form_Import_Untis_Load);
            this.ResumeLayout(false);

            }
        #endregion

        /// <summary>
        /// Copies the remembered folder into the dialog so the first browse starts there.
        /// </summary>
        private void Form_Import_Untis_Load(object sender, System.EventArgs e)
            {
            openFileDialog1.InitialDirectory = pVerzeichnis;
            }

        private void Ctrl_Dateiauswahl_FileSelected(object sender, FileSelectedEventArgs fse)
            {
            // Whichever control raised the event, the folder scan below runs for all six controls.
            FindeImportDateien(fse.Filename);
            }

        /// <summary>
        /// Import der Daten starten
        /// </summary>
        protected override void Start_ImportExport(object sender, System.EventArgs e)
            {
            // mAktion must be set before ImportiereDaten, which passes it on to the import.
            if (ChkBoxDatenLoeschen.Checked)
                mAktion = Aktionen.Import_Ersetzen;
            else 
                mAktion = Aktionen.Import_Ergaenzen;

            ImportiereDaten();

            // ImportiereDaten returns only after the modal report dialog closes, so this dialog
            // closes after the report.
            Close();
            }

        /// <summary>
        /// Versuchen, die übrigen Import-Dateien im selben Ordner zu finden
        /// </summary>
        private void FindeImportDateien(string dateiname)
            {
            FileInfo fiEingabedatei;
            FileInfo[] fiAlleDateien;
            DirectoryInfo diEingabeordner;

            // An empty name falls back to the dialog's current InitialDirectory, and pVerzeichnis
            // is then left unchanged.
            if (dateiname == "")
                diEingabeordner = new DirectoryInfo(openFileDialog1.InitialDirectory);
            else
                {
                fiEingabedatei = new FileInfo(dateiname);
                diEingabeordner = fiEingabedatei.Directory;
                // Stores the folder so the next browse in any control and the report dialog use
                // it.
                pVerzeichnis = diEingabeordner.FullName;
                openFileDialog1.InitialDirectory = diEingabeordner.FullName;
                }

            // Textdateien im Ordner suchen
            fiAlleDateien = diEingabeordner.GetFiles("*.txt");

            // Names are compared in lower case, so GPU004.TXT also matches. A control is filled
            // only if it is enabled and its Path is empty, so paths already set are never
            // overwritten. Example: a file chosen in C:\x, where that folder holds GPU004.TXT and
            // gpu002.txt, fills Lehrer and Unterricht if both are still empty.
            foreach (FileInfo fi in fiAlleDateien)
                {
                if (ctrlDaw_Faecher.Enabled && fi.Name.ToLower() == "gpu006.txt" && ctrlDaw_Faecher.Path == "")
                    ctrlDaw_Faecher.Path = fi.FullName;
                if (ctrlDaw_Lehrer.Enabled && fi.Name.ToLower() == "gpu004.txt" && ctrlDaw_Lehrer.Path == "")
                    ctrlDaw_Lehrer.Path = fi.FullName;
                if (ctrlDaw_Lehraemter.Enabled && fi.Name.ToLower() == "gpu008.txt" && ctrlDaw_Lehraemter.Path == "")
                    ctrlDaw_Lehraemter.Path = fi.FullName;
                if (ctrlDaw_Stundentafel.Enabled && fi.Name.ToLower() == "gpu011.txt" && ctrlDaw_Stundentafel.Path == "")
                    ctrlDaw_Stundentafel.Path = fi.FullName;
                if (ctrlDaw_Klassen.Enabled && fi.Name.ToLower() == "gpu003.txt" && ctrlDaw_Klassen.Path == "")
                    ctrlDaw_Klassen.Path = fi.FullName;
                if (ctrlDaw_Unterricht.Enabled && fi.Name.ToLower() == "gpu002.txt" && ctrlDaw_Unterricht.Path == "")
                    ctrlDaw_Unterricht.Path = fi.FullName;
                }
            }

        /// <summary>
        /// Daten aus den Untis-Importdateien holen und importieren.
        /// </summary>
        private void ImportiereDaten()
            {
            string            pfad_faecher, pfad_lehrer, pfad_lehraemter, pfad_stundentafel, pfad_klassen, pfad_unterricht;
            string            logtext;
            StringCollection  scFaecher, scLehrer, scLehraemter, scStundentafel, scKlassen, scUnterricht;

            // Dateinamen auslesen
            pfad_faecher       = ctrlDaw_Faecher.Path;
            pfad_lehrer        = ctrlDaw_Lehrer.Path;
            pfad_lehraemter    = ctrlDaw_Lehraemter.Path;
            pfad_stundentafel  = ctrlDaw_Stundentafel.Path;
            pfad_klassen       = ctrlDaw_Klassen.Path;
            pfad_unterricht    = ctrlDaw_Unterricht.Path;

            // Verhindert eine Fehlermeldung, falls die entsprechenden Dateien nicht angegeben wurden
            scFaecher       = new StringCollection();
            scLehrer        = new StringCollection();
            scLehraemter    = new StringCollection();
            scStundentafel  = new StringCollection();
            scKlassen       = new StringCollection();
            scUnterricht    = new StringCollection();

            // Dateien einlesen
            logtext = "";

            // Each file is read in its own try block, so one unreadable file does not stop the
            // others. The exception message goes into the report, and that category's collection
            // stays empty.
            try
                {
                if (pfad_faecher != "")
                    scFaecher      = FennoTec.DataIO.LoadFileText(pfad_faecher, false);
                else
                    logtext += "Sie haben keine Fächer-Datei ausgewählt.\nEs wurden keine Fächer importiert.\n\n";
                }
            catch (Exception e)
                {
                logtext += "Fächer-Datei '" + pfad_faecher + "' konnte nicht gelesen werden.\n";
                logtext += e.Message + "\n";
                logtext += "Es wurden keine Fächer importiert.\n\n";
                }

            try
                {
                if (pfad_lehrer != "")
                    scLehrer       = FennoTec.DataIO.LoadFileText(pfad_lehrer, false);
                else
                    logtext += "Sie haben keine Lehrer-Datei ausgewählt.\nEs wurden keine Lehrkräfte importiert.\n\n";
                }
            catch (Exception e)
                {
                logtext += "Lehrkräfte-Datei '" + pfad_lehrer + "' konnte nicht gelesen werden.\n";
                logtext += e.Message + "\n";
                logtext += "Es wurden keine Lehrkräfte importiert.\n\n";
                
                }

            try
                {
                if (pfad_lehraemter != "")
                    scLehraemter   = FennoTec.DataIO.LoadFileText(pfad_lehraemter, false);
                else
                    logtext += "Sie haben keine Lehrbefähigungs-Datei ausgewählt.\nDen Lehrkräften wurden keine Lehrbefähigungen zugeordnet.\n\n";
                }
            catch (Exception e)
                {
                logtext += "Lehrbefähigungs-Datei '" + pfad_lehraemter + "' konnte nicht gelesen werden.\n";
                logtext += e.Message + "\n";
                logtext += "Den Lehrkräften wurden keine Lehrbefähigungen zugeordnet.\n\n";
                }

            try
                {
                if (pfad_stundentafel != "")
                    scStundentafel = FennoTec.DataIO.LoadFileText(pfad_stundentafel, false);
                else
                    logtext += "Sie haben keine Stundentafel-Datei ausgewählt.\nEs wurden keine Stundentafeln importiert.\n\n";
                }
            catch (Exception e)
                {
                logtext += "Stundentafel-Datei '" + pfad_stundentafel + "' konnte nicht gelesen werden.\n";
                logtext += e.Message + "\n";
                logtext += "Es wurden keine Stundentafeln importiert.\n\n";
                }

            try
                {
                if (pfad_klassen != "")
                    scKlassen      = FennoTec.DataIO.LoadFileText(pfad_klassen, false);
                else
                    logtext += "Sie haben keine Klassen-Datei ausgewählt.\nEs wurden keine Klassen importiert.\n\n";
                }
            catch (Exception e)
                {
                logtext += "Klassn-Datei '" + pfad_klassen + "' konnte nicht gelesen werden.\n";
                logtext += e.Message + "\n";
                logtext += "Es wurden keine Klassen importiert.\n\n";
                }

            try
                {
                if (pfad_unterricht != "")
                    scUnterricht   = FennoTec.DataIO.LoadFileText(pfad_unterricht, false);
                else
                    logtext += "Sie haben keine Unterrichts-Datei ausgewählt.\nEs wurde kein Unterricht importiert.\n\n";
                }
            catch (Exception e)
                {
                logtext += "Unterrichts-Datei '" + pfad_unterricht + "' konnte nicht gelesen werden.\n";
                logtext += e.Message + "\n";
                logtext += "Es wurde kein Unterricht importiert.\n\n";
                }

            // The text is still empty only if every path was set and every file was read, so the
            // success line replaces it.
            if (logtext == "")
                logtext = "Alle Dateien konnten geöffnet und eingelesen werden.\n\n";

            // A header with the UTC date and time is put in front of the messages collected so
            // far.
            logtext = "Bericht Import Untis-Daten\nImport vom " + DateTime.UtcNow.ToLongDateString() + " " + DateTime.UtcNow.ToLongTimeString() + "\n\n--------------------------------------------------\n\n" + logtext;

            // The collections are passed with Klassen before Stundentafel, which differs from the
            // order they were read in. logtext is passed by ref so Import can append to the
            // report. The last two arguments are the form's centre in screen coordinates, for
            // example Left 100 and Right 574 give (100+574)/2 = 337.
            ImportExportUntisDif.Import(scFaecher, scLehrer, scLehraemter, scKlassen, scStundentafel, scUnterricht, mAktion, pSchuljahr, ',', ref logtext, (this.Right+this.Left)/2, (this.Bottom + this.Top)/2);

            logtext += "--------------------------------------------------\nImport-Bericht Ende.";
            Form_Logmeldung FormLog;
            // The report dialog gets the name bericht-import-untis.txt and the current folder
            // pVerzeichnis, then ShowDialog blocks until the user closes it.
            FormLog = new Form_Logmeldung("bericht-import-untis.txt");
            FormLog.Text = "Bericht Import Untis-Dateien";
            FormLog.DXC_Logtext = logtext;
            FormLog.DXC_AktuellerPfad = pVerzeichnis;
            FormLog.ShowDialog();
            }


        }
    }
