/*
 * Dialog that lets the user pick four target files (subjects, teachers, classes and teaching
 * distribution) and writes the current school year's data into them. On load, and whenever a file
 * is picked in any of the four selection controls, all four default paths are rebuilt from the
 * shared directory pVerzeichnis. Starting the export checks every path first, asks about
 * overwriting at most once, and only then exports the data and closes. All four selection controls
 * share the one SaveFileDialog set up in the constructor.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections.Specialized;
using System.Windows.Forms;
using FennoTec;

namespace DraraVio
{
    /// <summary>
    /// Dialog zur Initiierung des Exports von Daten für SchiLD.
    /// </summary>
    public class Form_Export_SchiLD : DraraVio.Form_ImportExportBasis
    {
        private System.Windows.Forms.Label Lbl_Titel;
        private System.Windows.Forms.Label Lbl_Info_1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.CheckBox ChkBox_Kopplungen;
        private DraraVio.Ctrl_DateiAuswahl ctrlDaw_Faecher;
        private DraraVio.Ctrl_DateiAuswahl ctrlDaw_Klassen;
        private DraraVio.Ctrl_DateiAuswahl ctrlDaw_Lehrer;
        private DraraVio.Ctrl_DateiAuswahl ctrlDaw_UZV;
        private System.Windows.Forms.CheckBox ChkBox_Gruppierungen;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Dialog zur Festlegung von Dateien und Initiierung des Exports von Daten.
        /// </summary>
        public Form_Export_SchiLD()
        {
            InitializeComponent();
            saveFileDialog1.Filter = "WinPlan-/SchiLD-Dateien (*.dat)|*.dat|Alle Dateien (*.*)|*.*";
            // No per-file overwrite prompt here, because Start_ImportExport asks a single
            // overwrite question covering all four files.
            saveFileDialog1.OverwritePrompt = false;
            saveFileDialog1.CheckFileExists = false;
            saveFileDialog1.Title = "Name der zu speichernden Datei festlegen";
            // Each selection control opens the same dialog instance, so the filter and title set
            // above apply to all of them.
            ctrlDaw_Faecher.SaveDialog = saveFileDialog1;
            ctrlDaw_Lehrer.SaveDialog = saveFileDialog1;
            ctrlDaw_Klassen.SaveDialog = saveFileDialog1;
            ctrlDaw_UZV.SaveDialog = saveFileDialog1;
            mHilfeSeite = "05-programm-hilfe/Dialoge/Export-SchiLD.htm";
        }

        /// <summary>
        /// Bereinigung aller verwendeten Ressourcen.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Only the designer container is released here; the base form disposes its own
            // controls.
            if (disposing) {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }





		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode
		/// darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Export_SchiLD));
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.Lbl_Info_1 = new System.Windows.Forms.Label();
            this.Lbl_Titel = new System.Windows.Forms.Label();
            this.ChkBox_Kopplungen = new System.Windows.Forms.CheckBox();
            this.ctrlDaw_Faecher = new DraraVio.Ctrl_DateiAuswahl();
            this.ctrlDaw_Klassen = new DraraVio.Ctrl_DateiAuswahl();
            this.ctrlDaw_Lehrer = new DraraVio.Ctrl_DateiAuswahl();
            this.ctrlDaw_UZV = new DraraVio.Ctrl_DateiAuswahl();
            this.ChkBox_Gruppierungen = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // But_Hilfe
            // 
            this.But_Hilfe.Location = new System.Drawing.Point(368, 412);
            this.But_Hilfe.TabIndex = 7;
            // 
            // But_Abbrechen
            // 
            this.But_Abbrechen.Location = new System.Drawing.Point(168, 412);
            this.But_Abbrechen.TabIndex = 5;
            // 
            // But_ImportExport
            // 
            this.But_ImportExport.Location = new System.Drawing.Point(264, 412);
            this.But_ImportExport.TabIndex = 6;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileName = "doc1";
            // 
            // Lbl_Info_1
            // 
            this.Lbl_Info_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_Info_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Lbl_Info_1.Location = new System.Drawing.Point(13, 48);
            this.Lbl_Info_1.Name = "Lbl_Info_1";
            this.Lbl_Info_1.Size = new System.Drawing.Size(443, 96);
            this.Lbl_Info_1.TabIndex = 24;
            this.Lbl_Info_1.Text = resources.GetString("Lbl_Info_1.Text");
            // 
            // Lbl_Titel
            // 
            this.Lbl_Titel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Lbl_Titel.ForeColor = System.Drawing.Color.Blue;
            this.Lbl_Titel.Location = new System.Drawing.Point(13, 16);
            this.Lbl_Titel.Name = "Lbl_Titel";
            this.Lbl_Titel.Size = new System.Drawing.Size(347, 23);
            this.Lbl_Titel.TabIndex = 23;
            this.Lbl_Titel.Text = "Export von SchiLD- und WinPlan-Daten";
            // 
            // ChkBox_Kopplungen
            // 
            this.ChkBox_Kopplungen.Location = new System.Drawing.Point(16, 344);
            this.ChkBox_Kopplungen.Name = "ChkBox_Kopplungen";
            this.ChkBox_Kopplungen.Size = new System.Drawing.Size(344, 24);
            this.ChkBox_Kopplungen.TabIndex = 4;
            this.ChkBox_Kopplungen.Text = "Kopplungen bei der Unterrichtsverteilung mit exportieren.";
            // 
            // ctrlDaw_Faecher
            // 
            this.ctrlDaw_Faecher.Caption = "Fächer:";
            this.ctrlDaw_Faecher.DialogCaption = "Name der zu speichernden Fächerdatei festlegen";
            this.ctrlDaw_Faecher.Filename = "Faecher.dat";
            this.ctrlDaw_Faecher.Location = new System.Drawing.Point(8, 152);
            this.ctrlDaw_Faecher.Name = "ctrlDaw_Faecher";
            this.ctrlDaw_Faecher.Path = "";
            this.ctrlDaw_Faecher.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Faecher.TabIndex = 0;
            this.ctrlDaw_Faecher.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // ctrlDaw_Klassen
            // 
            this.ctrlDaw_Klassen.Caption = "Klassen:";
            this.ctrlDaw_Klassen.DialogCaption = "Name der zu speichernden Klassendatei festlegen";
            this.ctrlDaw_Klassen.Filename = "Klassen.dat";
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
            this.ctrlDaw_Lehrer.Filename = "Lehrkraefte.dat";
            this.ctrlDaw_Lehrer.Location = new System.Drawing.Point(8, 200);
            this.ctrlDaw_Lehrer.Name = "ctrlDaw_Lehrer";
            this.ctrlDaw_Lehrer.Path = "";
            this.ctrlDaw_Lehrer.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_Lehrer.TabIndex = 1;
            this.ctrlDaw_Lehrer.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // ctrlDaw_UZV
            // 
            this.ctrlDaw_UZV.Caption = "Unterrichtsverteilung:";
            this.ctrlDaw_UZV.DialogCaption = "Name der zu speichernden Unterrichtsverteilungsdatei festlegen";
            this.ctrlDaw_UZV.Filename = "Unterrichtsverteilung.dat";
            this.ctrlDaw_UZV.Location = new System.Drawing.Point(8, 296);
            this.ctrlDaw_UZV.Name = "ctrlDaw_UZV";
            this.ctrlDaw_UZV.Path = "";
            this.ctrlDaw_UZV.Size = new System.Drawing.Size(448, 40);
            this.ctrlDaw_UZV.TabIndex = 3;
            this.ctrlDaw_UZV.FileSelected += new DraraVio.Ctrl_DateiAuswahl.FileSelectedEventHandler(this.Ctrl_Dateiauswahl_FileSelected);
            // 
            // ChkBox_Gruppierungen
            // 
            this.ChkBox_Gruppierungen.Location = new System.Drawing.Point(17, 366);
            this.ChkBox_Gruppierungen.Name = "ChkBox_Gruppierungen";
            this.ChkBox_Gruppierungen.Size = new System.Drawing.Size(344, 24);
            this.ChkBox_Gruppierungen.TabIndex = 25;
            this.ChkBox_Gruppierungen.Text = "Fachgruppen bei der Unterrichtsverteilung mit exportieren.";
            // 
            // Form_Export_SchiLD
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(474, 452);
            this.Controls.Add(this.ChkBox_Gruppierungen);
            this.Controls.Add(this.ctrlDaw_UZV);
            this.Controls.Add(this.ctrlDaw_Klassen);
            this.Controls.Add(this.ctrlDaw_Lehrer);
            this.Controls.Add(this.ctrlDaw_Faecher);
            this.Controls.Add(this.ChkBox_Kopplungen);
            this.Controls.Add(this.Lbl_Info_1);
            this.Controls.Add(this.Lbl_Titel);
            this.Name = "Form_Export_SchiLD";
            this.Text = "SchiLD-Export";
            this.Load += new System.EventHandler(this.Form_Export_SchiLD_Load);
            this.Controls.SetChildIndex(this.Lbl_Titel, 0);
            this.Controls.SetChildIndex(this.Lbl_Info_1, 0);
            this.Controls.SetChildIndex(this.ChkBox_Kopplungen, 0);
            this.Controls.SetChildIndex(this.But_Hilfe, 0);
            this.Controls.SetChildIndex(this.But_Abbrechen, 0);
            this.Controls.SetChildIndex(this.But_ImportExport, 0);
            this.Controls.SetChildIndex(this.ctrlDaw_Faecher, 0);
            this.Controls.SetChildIndex(this.ctrlDaw_Lehrer, 0);
            this.Controls.SetChildIndex(this.ctrlDaw_Klassen, 0);
            this.Controls.SetChildIndex(this.ctrlDaw_UZV, 0);
            this.Controls.SetChildIndex(this.ChkBox_Gruppierungen, 0);
            this.ResumeLayout(false);
        }
		#endregion

        private void Form_Export_SchiLD_Load(object sender, System.EventArgs e)
        {
            // The empty name passed next tells ErzeugeExportDateiNamen to keep pVerzeichnis as the
            // directory for the default paths.
            this.saveFileDialog1.InitialDirectory = pVerzeichnis;
            ErzeugeExportDateiNamen("");
        }

        private void Ctrl_Dateiauswahl_FileSelected(object sender, FileSelectedEventArgs fse)
        {
            // A file chosen in any control moves pVerzeichnis to that file's folder and reassigns
            // the paths of all four controls, not just the sender.
            ErzeugeExportDateiNamen(fse.Filename);
        }


        protected override void Start_ImportExport(object sender, System.EventArgs e)
        {
            int _fi;
            // Running total of the check results; a negative result ends the method at once,
            // leaving the dialog open and nothing written.
            int _schreibe_datei = 0;
            _fi = PruefeExportDateiName(this.ctrlDaw_Faecher.Path);
            if (_fi < 0)
                return;
            _schreibe_datei += _fi;
            _fi = PruefeExportDateiName(this.ctrlDaw_Lehrer.Path);
            if (_fi < 0)
                return;
            _schreibe_datei += _fi;
            _fi = PruefeExportDateiName(this.ctrlDaw_Klassen.Path);
            if (_fi < 0)
                return;
            _schreibe_datei += _fi;
            _fi = PruefeExportDateiName(this.ctrlDaw_UZV.Path);
            if (_fi < 0)
                return;
            _schreibe_datei += _fi;
            // Example: results 0, 1, 0, 1 sum to 2, so the overwrite question appears once rather
            // than twice.
            if (_schreibe_datei > 0)
            {
                DialogResult _result = OverwriteMessageBox();
                if (_result == DialogResult.No)
                    return;
            }

            // Reached only after every path passed its check and any overwrite was confirmed;
            // Close then ends the dialog.
            ExportiereDaten();
            Close();
        }

        /// <summary>
        /// Erzeugt die unter pVerzeichnis gespeicherten Default-Name für die Exportdateien, je nachdem ob als Parameter
        /// dateiname der Ordner oder der ganze Pfad übergeben wird.
        /// </summary>
        /// <param name="dateiname">Ein eventuell ausgewählter Dateiname.</param>
        protected override void ErzeugeExportDateiNamen(string dateiname)
        {
            FileInfo _dateiInfo;
            DirectoryInfo _verzeichnisInfo;
            // With an empty name the directory comes from pVerzeichnis; otherwise pVerzeichnis is
            // updated from the chosen file's folder, so later calls start there.
            if (dateiname == "")
            {
                this.saveFileDialog1.InitialDirectory = this.pVerzeichnis;
                _verzeichnisInfo = new DirectoryInfo(this.saveFileDialog1.InitialDirectory);
            }
            else
            {
                _dateiInfo = new FileInfo(dateiname);
                _verzeichnisInfo = _dateiInfo.Directory;
                this.pVerzeichnis = _verzeichnisInfo.FullName;
            }
            // Each control's current Path and its default file name go in, and the returned name
            // replaces Path.
            this.ctrlDaw_Faecher.Path = ErzeugeExportDateiName(_verzeichnisInfo, this.ctrlDaw_Faecher.Path, this.ctrlDaw_Faecher.Filename);
            this.ctrlDaw_Lehrer.Path = ErzeugeExportDateiName(_verzeichnisInfo, this.ctrlDaw_Lehrer.Path, this.ctrlDaw_Lehrer.Filename);
            this.ctrlDaw_Klassen.Path = ErzeugeExportDateiName(_verzeichnisInfo, this.ctrlDaw_Klassen.Path, this.ctrlDaw_Klassen.Filename);
            this.ctrlDaw_UZV.Path = ErzeugeExportDateiName(_verzeichnisInfo, this.ctrlDaw_UZV.Path, this.ctrlDaw_UZV.Filename);
        }

        private void ExportiereDaten()
        {
            StringCollection _faecher = new StringCollection();
            StringCollection _lehrer = new StringCollection();
            StringCollection _klassen = new StringCollection();
            StringCollection _uzv = new StringCollection();

            // Subjects, teachers and classes are filled into the three collections with '|' as
            // separator, while the teaching distribution table is built separately with ';'.
            ImportExportSchiLD.Export(this.pSchuljahr, _faecher, _lehrer, _klassen, '|');
            // Both checkboxes are read here, at export time, to decide whether couplings and
            // subject groups go into the table.
            _uzv = ImportExport.Export_UZVTabelle(this.pSchuljahr, ";", "", ChkBox_Kopplungen.Checked, ChkBox_Gruppierungen.Checked);

            // A control with an empty path is skipped; the other files are still written.
            if (ctrlDaw_Faecher.Path != "")
                DataIO.SaveFileText(ctrlDaw_Faecher.Path, _faecher, true);
            if (ctrlDaw_Lehrer.Path != "")
                DataIO.SaveFileText(ctrlDaw_Lehrer.Path, _lehrer, true);
            if (ctrlDaw_Klassen.Path != "")
                DataIO.SaveFileText(ctrlDaw_Klassen.Path, _klassen, true);
            if (ctrlDaw_UZV.Path != "")
                DataIO.SaveFileText(ctrlDaw_UZV.Path, _uzv, true);
        }
    }
}
