using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace NorviRio {
    partial class Form_StundenKorrekturInfo {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.Panel_Info.SuspendLayout();
            this.SuspendLayout();
            // 
            // PrintDoc
            // 
            PrintDoc.DocumentName = "Stundenkorrekturen";
            PrintDoc.PrintPage += new PrintPageEventHandler(this.PrintDoc_PrintPage);
            PrintDoc.BeginPrint += new PrintEventHandler(this.PrintDoc_BeginPrint);
            // 
            // Panel_Info
            // 
            this.Panel_Info.Size = new System.Drawing.Size(600, 409);
            this.Panel_Info.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel_Info_Paint);
            // 
            // VScrollBar
            // 
            this.VScrollBar.Size = new System.Drawing.Size(16, 405);
            // 
            // Lbl_Info
            // 
            this.Lbl_Info.Size = new System.Drawing.Size(419, 32);
            this.Lbl_Info.Text = "In diesem Fenster sehen Sie eine Übersicht über alle Anpassungen,\r\ndie für die U" +
                "nterrichtsstunden einer Klasse in einem Fach vorgenommen wurden.";
            // 
            // Berichtstyp
            // 
            this.Berichtstyp = NorviRio.BerichtsTypen.UzvStundenKorrekturen;
            // 
            // Form_StundenKorrekturInfo
            // 
            this.ClientSize = new System.Drawing.Size(616, 501);
            this.ExportDateiName = "Stundenkorrekturen";
            this.Name = "Form_StundenKorrekturInfo";
            this.Text = "Stundenkorrekturen";
            this.Panel_Info.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
