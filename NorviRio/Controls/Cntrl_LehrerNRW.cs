/*
 * Extends the standard teacher card with two extra abbreviation fields: an editable statistics
 * abbreviation of at most four characters and a read-only original abbreviation. enableInfo fills
 * both fields from SelectedLehrer and unlocks the editable one. disableInfo clears both fields and
 * locks the editable one again. When the editable field passes validation, its value is written
 * back to SelectedLehrer and OnItemChanged is raised.
 */
using System;
using System.Windows.Forms;
using FennoTec;

namespace NorviRio.Controls
{

            /// <summary>
            /// Stellt eine Karteikarte für einen Lehrer bereit
            /// </summary>
    public class Cntrl_LehrerNRW: Cntrl_LehrerStandard
    {
        private TextBox Txt_KuerzelStat;
        private Label Lbl_KuerzelStat;
        private TextBox Txt_KuerzelOrig;
        private Label Lbl_KuerzelOrig;
        /// <summary> 
        /// Erforderliche Designervariable.  
        /// </summary>
        private System.ComponentModel.IContainer components;

        public Cntrl_LehrerNRW()
        {
            // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
            InitializeComponent();
        }

                /// <summary> 
                /// Die verwendeten Ressourcen bereinigen.
                /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

                #region Vom Komponenten-Designer generierter Code
	
                /// <summary> 
                /// Erforderliche Methode für die Designerunterstützung. 
                /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden. 
                /// </summary>
        private void InitializeComponent()
        {
            this.Txt_KuerzelStat = new System.Windows.Forms.TextBox();
            this.Lbl_KuerzelStat = new System.Windows.Forms.Label();
            this.Txt_KuerzelOrig = new System.Windows.Forms.TextBox();
            this.Lbl_KuerzelOrig = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Txt_KuerzelStat
            // 
            this.Txt_KuerzelStat.Location = new System.Drawing.Point(208, 28);
            this.Txt_KuerzelStat.MaxLength = 4;
            this.Txt_KuerzelStat.Name = "Txt_KuerzelStat";
            this.Txt_KuerzelStat.Size = new System.Drawing.Size(72, 20);
            this.Txt_KuerzelStat.TabIndex = 8;
            this.Txt_KuerzelStat.Text = "";
            this.Txt_KuerzelStat.Validated += new System.EventHandler(this.Txt_KuerzelStat_Validated);
            // 
            // Lbl_KuerzelStat
            // 
            this.Lbl_KuerzelStat.Location = new System.Drawing.Point(208, 0);
            this.Lbl_KuerzelStat.Name = "Lbl_KuerzelStat";
            this.Lbl_KuerzelStat.Size = new System.Drawing.Size(144, 26);
            this.Lbl_KuerzelStat.TabIndex = 49;
            this.Lbl_KuerzelStat.Text = "Statistik-Kürzel laut SchiLD (max. 4 Zeichen):";
            // 
            // Txt_KuerzelOrig
            // 
            this.Txt_KuerzelOrig.Location = new System.Drawing.Point(208, 92);
            this.Txt_KuerzelOrig.Name = "Txt_KuerzelOrig";
            this.Txt_KuerzelOrig.ReadOnly = true;
            this.Txt_KuerzelOrig.Size = new System.Drawing.Size(128, 20);
            this.Txt_KuerzelOrig.TabIndex = 50;
            this.Txt_KuerzelOrig.Text = "";
            // 
            // Lbl_KuerzelOrig
            // 
            this.Lbl_KuerzelOrig.Location = new System.Drawing.Point(208, 64);
            this.Lbl_KuerzelOrig.Name = "Lbl_KuerzelOrig";
            this.Lbl_KuerzelOrig.Size = new System.Drawing.Size(128, 32);
            this.Lbl_KuerzelOrig.TabIndex = 51;
            this.Lbl_KuerzelOrig.Text = "Original-Kürzel aus SchiLD:";
            // 
            // Cntrl_LehrerNRW
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.Txt_KuerzelOrig,
                                                                                 this.Lbl_KuerzelOrig,
                                                                                 this.Txt_KuerzelStat,
                                                                                 this.Lbl_KuerzelStat});
            this.Name = "Cntrl_LehrerNRW";
            this.Size = new System.Drawing.Size(352, 376);
            this.ResumeLayout(false);

        }
        #endregion

        private void Txt_KuerzelStat_Validated(object sender, System.EventArgs e)
        {
            // The text is trimmed after the four-character input limit has already applied, so an
            // entry of "AB  " is stored as "AB".
            SelectedLehrer.StatistikKuerzel = Txt_KuerzelStat.Text.Trim();
            OnItemChanged(sender, e);
        }

        public override void enableInfo()
        {
            // The base class fills its own fields first, then the two extra fields are filled.
            base.enableInfo();
            Txt_KuerzelStat.Text = SelectedLehrer.StatistikKuerzel;
            Txt_KuerzelOrig.Text = SelectedLehrer.KuerzelOriginal;
            // Only the statistics field changes its enabled state, because the
            // original-abbreviation box is always read-only.
            Txt_KuerzelStat.Enabled = true;
        }

        public override void disableInfo()
        {
            base.disableInfo();
            Txt_KuerzelStat.Text = "";
            Txt_KuerzelOrig.Text = "";
            Txt_KuerzelStat.Enabled = false;
        }
    }
}
