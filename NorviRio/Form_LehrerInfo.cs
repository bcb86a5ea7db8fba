using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using DorleTix;
using FennoTec;
using DraraVio;

namespace NorviRio
{
	/// <summary>
	/// Zusammenfassende Beschreibung für Form_LehrerInfo.
	/// </summary>
	public class Form_LehrerInfo : System.Windows.Forms.Form
	{
        /// <summary>
        /// Datenstruktur für die Felder im Inforbereich
        /// </summary>
        public struct FachInfo
        {
            /// <summary>
            /// Name des Kästchens z.B. "de 5"
            /// </summary>
            public string fach_s;
            /// <summary>
            /// Stundenwert des Kästchens als float z.B. "5"
            /// </summary>
            public float stundenzahl;
            /// <summary>
            /// Stundenwert des Kästchens als string z.B. "5"
            /// </summary>
            public string stunden_s;
            /// <summary>
            /// Namen von Ermäßigungen oder Klassennamen z.B. "ä09a 5 St."
            /// </summary>
            public  string klassen_s;
            /// <summary>
            /// Anzahl der Zeilen in einem Kästchen
            /// </summary>
            public int zeilen;
            /// <summary>
            /// Methode zur Initialisierung der Struktur
            /// </summary>
            /// <param name="kuerzel">Fachkürzel des Kästchens z.B. "Fachfr."</param>
            public void Init(string kuerzel)
            {
                // A fresh entry shows "0" hours on one line until values are added.
                fach_s = kuerzel;
                stundenzahl = 0;
                stunden_s = "0";
                klassen_s = "";
                zeilen = 1;
            }
        }
        
        /// <summary>
        /// Datenstruktur für die Übergabe der Blöcke
        /// </summary>
        public struct Prt_BlockInfo
        {
            /// <summary>
            /// Nummer der Seite, auf der der Block begonnen wird
            /// </summary>
            public int seite;
            /// <summary>
            /// Anfangsspalte des Blocks
            /// </summary>
            public int anfS;
            /// <summary>
            /// Endspalte des Blocks
            /// </summary>
            public int endS;
            /// <summary>
            /// Anfangszeile des Blocks
            /// </summary>
            public int anfZ;
            /// <summary>
            /// Endzeile des Blocks
            /// </summary>
            public int endZ;
        }
        
        private DorleTix.LehrerListe   pLehrer;
        private DorleTix.Schuljahr     pSchuljahr;
        private DorleTix.SchuljahrListe  pSchuljahre;
        private DorleTix.Schule        pSchuldaten;
        private ArrayList pLehrerinfo;
        private bool pAusfuehrlich;
        // (private) Parameter für die Druckroutine
        private int Prt_AnzSeiten;
        private int Prt_AktSeite;
        private int Prt_AktLehrer;
        private int Prt_Aktzeile;
        private System.Drawing.RectangleF Prt_mmMargins;
        private ArrayList Prt_BlockList;
        private System.Drawing.Graphics Prt_G;
        private Boolean Prt_bFortlaufend;
        private PrintDocument Prt_Document;

        private System.Windows.Forms.Button But_OK;
        private System.Windows.Forms.Button But_Drucken;
        private System.Windows.Forms.Label Lbl_Info;
        private System.Windows.Forms.Panel Panel_Info;
        private System.Windows.Forms.VScrollBar VScrollBar;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        public System.Drawing.Printing.PrintDocument PrintDoc_Lehrer_Lang;
        public System.Drawing.Printing.PrintDocument PrintDoc_Lehrer;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Konstruktor des Informationsformulars
        /// </summary>
		public Form_LehrerInfo()
		{
			//
			// Erforderlich für die Unterstützung des Windows Form-Designers
			//
			InitializeComponent();
            pLehrerinfo = new ArrayList();
            pAusfuehrlich = false;
            // Page scroll is half the panel height and a line step a twentieth of it. At 408 px
            // that is 204 and 20.
            VScrollBar.LargeChange = Panel_Info.Height / 2;
            VScrollBar.SmallChange = Panel_Info.Height / 20;
            PrintDoc_Lehrer.PrinterSettings = Drucken.PRTSettings;
            // PrintDocument margins are in hundredths of an inch: 59 is about 15 mm and 79 about
            // 20 mm.
            PrintDoc_Lehrer.DefaultPageSettings.Margins.Top    = 59;
            PrintDoc_Lehrer.DefaultPageSettings.Margins.Bottom = 59;
            PrintDoc_Lehrer.DefaultPageSettings.Margins.Left   = 79;
            PrintDoc_Lehrer.DefaultPageSettings.Margins.Right  = 59;
            PrintDoc_Lehrer.DefaultPageSettings.Landscape      = false;
            Prt_BlockList = new ArrayList();
            Prt_Document = PrintDoc_Lehrer;
            Prt_bFortlaufend = true;
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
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

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_LehrerInfo));
            this.But_OK = new System.Windows.Forms.Button();
            this.Lbl_Info = new System.Windows.Forms.Label();
            this.Panel_Info = new System.Windows.Forms.Panel();
            this.VScrollBar = new System.Windows.Forms.VScrollBar();
            this.But_Drucken = new System.Windows.Forms.Button();
            this.PrintDoc_Lehrer = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.PrintDoc_Lehrer_Lang = new System.Drawing.Printing.PrintDocument();
            this.Panel_Info.SuspendLayout();
            this.SuspendLayout();
            // 
            // But_OK
            // 
            this.But_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.But_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.But_OK.Location = new System.Drawing.Point(528, 464);
            this.But_OK.Name = "But_OK";
            this.But_OK.Size = new System.Drawing.Size(75, 23);
            this.But_OK.TabIndex = 1;
            this.But_OK.Text = "Schließen";
            // 
            // Lbl_Info
            // 
            this.Lbl_Info.Location = new System.Drawing.Point(8, 8);
            this.Lbl_Info.Name = "Lbl_Info";
            this.Lbl_Info.Size = new System.Drawing.Size(360, 32);
            this.Lbl_Info.TabIndex = 2;
            this.Lbl_Info.Text = "In diesem Fenster werden Ihnen die Unterrichtszeiten der einzelnen Lehrkräfte ange" +
                "zeigt.";
            // 
            // Panel_Info
            // 
            this.Panel_Info.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Panel_Info.BackColor = System.Drawing.SystemColors.Window;
            this.Panel_Info.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel_Info.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                      this.VScrollBar});
            this.Panel_Info.Location = new System.Drawing.Point(8, 40);
            this.Panel_Info.Name = "Panel_Info";
            this.Panel_Info.Size = new System.Drawing.Size(600, 408);
            this.Panel_Info.TabIndex = 3;
            this.Panel_Info.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.Panel_Info_MouseWheel);
            this.Panel_Info.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel_Info_Paint);
            this.Panel_Info.Click += new System.EventHandler(this.Panel_Info_Click);
            this.Panel_Info.MouseEnter += new System.EventHandler(this.Panel_Info_MouseEnter);
            // 
            // VScrollBar
            // 
            this.VScrollBar.BackColor = System.Drawing.SystemColors.Window;
            this.VScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.VScrollBar.Location = new System.Drawing.Point(580, 0);
            this.VScrollBar.Name = "VScrollBar";
            this.VScrollBar.Size = new System.Drawing.Size(16, 404);
            this.VScrollBar.TabIndex = 0;
            this.VScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.VScrollBar_Scroll);
            // 
            // But_Drucken
            // 
            this.But_Drucken.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.But_Drucken.Image = ((System.Drawing.Image)(resources.GetObject("But_Drucken.Image")));
            this.But_Drucken.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.But_Drucken.Location = new System.Drawing.Point(24, 464);
            this.But_Drucken.Name = "But_Drucken";
            this.But_Drucken.Size = new System.Drawing.Size(96, 23);
            this.But_Drucken.TabIndex = 0;
            this.But_Drucken.Text = "Drucken...";
            this.But_Drucken.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.But_Drucken.Click += new System.EventHandler(this.But_Drucken_Click);
            // 
            // PrintDoc_Lehrer
            // 
            this.PrintDoc_Lehrer.DocumentName = "Lehrerübersicht kompakt";
            this.PrintDoc_Lehrer.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDoc_Lehrer_PrintPage);
            this.PrintDoc_Lehrer.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.PrintDoc_Lehrer_BeginPrint);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.PrintDoc_Lehrer;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // PrintDoc_Lehrer_Lang
            // 
            this.PrintDoc_Lehrer_Lang.DocumentName = "Lehrerübersicht ausführlich";
            this.PrintDoc_Lehrer_Lang.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDoc_Lehrer_Lang_PrintPage);
            this.PrintDoc_Lehrer_Lang.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.PrintDoc_Lehrer_Lang_BeginPrint);
            // 
            // Form_LehrerInfo
            // 
            this.AcceptButton = this.But_OK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.But_OK;
            this.ClientSize = new System.Drawing.Size(618, 503);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.But_Drucken,
                                                                          this.Panel_Info,
                                                                          this.Lbl_Info,
                                                                          this.But_OK});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_LehrerInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lehrerübersicht kompakt";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Form_LehrerInfo_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_LehrerInfo_KeyDown);
            this.Panel_Info.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Methode zum Bereinigen der System-Control-Tasten
        /// </summary>
        /// <param name="sender">Auslöser des Events</param>
        /// <param name="e">Parameter mit den Key-Daten</param>
        private void Form_LehrerInfo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            SeperateKeys(sender, e);
        }

        /// <summary>
        /// Methode zum Bereinigen der System-Control-Tasten
        /// </summary>
        /// <param name="sender">Auslöser des Events</param>
        /// <param name="e">Parameter mit den Key-Daten</param>
        private void Form_LehrerInfo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // KeyPreview is on, so the form sees every key first. Marking KeyPress handled
            // swallows all character input in this dialog.
            e.Handled = true;
        }

        /// <summary>
        /// Methode zum Bereinigen der System-Control-Tasten
        /// </summary>
        /// <param name="sender">Auslöser des Events</param>
        /// <param name="e">Parameter mit den Key-Daten</param>
        private void VScrollBar_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            SeperateKeys(sender, e);
        }

        /// <summary>
        /// Methode zur Ansteuerung des Druckformulars
        /// </summary>
        /// <param name="sender">Auslöser des Events</param>
        /// <param name="e">Parameter der Events</param>
        private void But_Drucken_Click(object sender, System.EventArgs e)
        {
            Form_Druckauswahl druck = new Form_Druckauswahl();
            druck.DXC_Schule = pSchuldaten;
            druck.DXC_Schuljahre = pSchuljahre;
            if (!pAusfuehrlich)
            {
                druck.DXC_BerichtGewaehlt = BerichtsTypen.LehrerKompakt;
            }
            else
            {
                druck.DXC_BerichtGewaehlt = BerichtsTypen.LehrerAusfuehrlich1;
            }   
            druck.ShowDialog();
        }

        /// <summary>
        /// Repanieren im Panel bei verschieben des Scrollbalkens
        /// </summary>
        /// <param name="sender">Auslöser des Events</param>
        /// <param name="e">Parameter des Events</param>
        private void VScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            Panel_Info.Refresh();
        }

        /// <summary>
        /// Methode um das Panel in den Fokus zu nehmen, damit die Mausradfunktion freigegeben wird
        /// </summary>
        /// <param name="sender">Auslöser des Events</param>
        /// <param name="e">Parameter des Events</param>
        private void Panel_Info_MouseEnter(object sender, System.EventArgs e)
        {
            Panel_Info.Focus();
        }

        /// <summary>
        /// Methode um das Panel bei Maus-Klick auf das Feld in den Fokus zu nehmen
        /// </summary>
        /// <param name="sender">Auslöser des Events</param>
        /// <param name="e">Parameter des Events</param>
        private void Panel_Info_Click(object sender, System.EventArgs e)
        {
           Panel_Info.Focus();
        }
        /// <summary>
        /// Methode für das Mausrad um im Panel hoch und runter zu bewegen
        /// </summary>
        /// <param name="sender">Auslöser des Events</param>
        /// <param name="e">Parameter des Events</param>
        private void Panel_Info_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (VScrollBar.Enabled)
            {
                // e.Delta is 120 per wheel notch. With 3 lines per notch, one notch moves 120*3/20
                // = 18 px.
                int val = e.Delta * SystemInformation.MouseWheelScrollLines / 20;
                // A forward wheel turn gives a positive delta, so the value decreases and the view
                // moves up.
                val = VScrollBar.Value - val;
                // Clamped to Maximum - LargeChange, the largest value the scrollbar can reach by
                // dragging.
                if (val > VScrollBar.Maximum - VScrollBar.LargeChange)
                {
                    VScrollBar.Value = VScrollBar.Maximum - VScrollBar.LargeChange; // Maximalwert um LargeChange verringern, damit noch etwas zu sehen ist
                }
                else if (val < VScrollBar.Minimum)
                {
                    VScrollBar.Value = VScrollBar.Minimum;// minimalwert immer oben
                }
                else
                {
                    VScrollBar.Value = val;// sonst einfach die werte setzen
                }// und panel refreshen
                Panel_Info.Refresh();
            }
        }
        /// <summary>
        /// Zeichnen der Lehrertabellen in den Infobereich
        /// </summary>
        /// <param name="sender">Auslöser des Events</param>
        /// <param name="e">Parameter der Events</param>
        private void Panel_Info_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            int anfzeile = 0;       // Variable wird benötigt für die Ausführlich-Funktion
            float posx1, posx2, posx3, posx4, posx5, posy;
            Graphics g = e.Graphics;
            Color ownColor = SystemColors.WindowText;
            Font ownFontt = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);
            Font ownFonth = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            using (Pen pen = new Pen(ownColor, 1))
            using (Brush brush = new SolidBrush(ownColor))
            {
                // Content starts 8 px from the top and moves up as the scroll value grows.
                posy = 8 - VScrollBar.Value;

                if (!pAusfuehrlich)
                {
                    posx1 = 8;
                    posx2 = posx1 + 20;
                    posx3 = posx1 + 180;
                    posx4 = posx1 + 240;
                    posx5 = posx4 + 40; // ist für den Strich
                    // pLehrerinfo holds two lists per teacher: reductions at even indexes,
                    // subjects at odd ones. Teacher i/2 must match the order in which
                    // ErstelleAusgabe walked pLehrer.
                    for (int i = 0; i < pLehrerinfo.Count; i += 2)
                    {
                        posy = ZeichneLehrerTabelle((Schuljahr)pSchuljahr, (Lehrer)pLehrer.GetLehrer(i / 2),
                            (ArrayList)pLehrerinfo[i], (ArrayList)pLehrerinfo[i + 1],
                            g, ownFonth, ownFontt, brush, pen, posx1, posx2, posx3, posx4, posx5, posy);
                    }
                }
                else
                {
                    posx1 = 12;     // von links aus in mm
                    posx2 = posx1 + 120;     // von links aus in mm
                    posx3 = posx1 + 180;     // von links aus in mm
                    posx4 = posx1 + 220;    // von links aus in mm
                    float end = Panel_Info.Width - 30;

                    for (int i = 0; i < pLehrerinfo.Count; i += 2)
                    {
                        posy = ZeichneLehrerTabelleLang((Schuljahr)pSchuljahr, (Lehrer)pLehrer.GetLehrer(i / 2),
                            (ArrayList)pLehrerinfo[i], (ArrayList)pLehrerinfo[i + 1], g, ownFonth, ownFontt, brush,
                            pen, posx1, posx2, posx3, posx4, end, posy, ref anfzeile, 0);
                    }
                }
                // Adding the scroll offset back turns posy into the total content height,
                // independent of the current scroll position.
                posy += VScrollBar.Value;
                if (posy < Panel_Info.Height)
                {
                    VScrollBar.Enabled = false;
                }
                else
                {
                    VScrollBar.Enabled = true;
                    // The maximum is the content height minus 45% of the panel height. Example:
                    // 1000 px of content in a 408 px panel gives 1000 - 183.6 ≈ 816.
                    VScrollBar.Maximum = Convert.ToInt32(posy - Panel_Info.Height * 0.45);
                }
            }
        }
        /// <summary>
        /// Übergabe der Daten an von der aufrufenen Funktion
        /// </summary>
        /// <param name="schuljahre">Schuljahresliste</param>
        /// <param name="schuljahr">Zu dieser Funktion gehöriges Schuljahr</param>
        /// <param name="lehrerListe">Lehrerliste zu diesem Schuljahr</param>
        /// <param name="schuldaten">Schuldaten für diese Schule</param>
        /// <param name="progbar">Fortschrittsanzeige</param>
        public void ErstelleAusgabe(SchuljahrListe schuljahre, Schuljahr schuljahr, LehrerListe lehrerListe, Schule schuldaten, LorreTia.DSProgressInfo progbar)
        {
            // DXC_Ausfuehrlich must be set before this call, because the mode decides which
            // entries are built. pLehrerinfo is only appended to, so each call adds two more
            // entries per teacher.
            SetzeDaten(schuljahre, schuljahr, lehrerListe, schuldaten);
            ArrayList l, u;
            
            if (!pAusfuehrlich)
            {
                foreach (Lehrer le in pLehrer)
                {
                    // 45 characters per explanation line on screen; printing uses 60. The limit
                    // matters only in the detailed view, where explanations are added.
                    l = BestimmeErmaessigungen(pSchuljahr, le, 45);
                    u = BestimmeFaecher(pSchuljahr, le);
                    pLehrerinfo.Add(l);
                    pLehrerinfo.Add(u);
                }
            }
            else
            {
                // The progress dialog is touched only in the detailed view. The compact branch
                // never uses progbar.
                progbar.DlgTitle = "Lehrerübersicht wird erstellt";
                progbar.DlgInfo = "Ausgabe für Lehrerübersicht wird erstellt.";
                progbar.DlgMaximum = pLehrer.Count;
                progbar.DlgProgress = 0;
                progbar.Show();
                int akt = 0;
                foreach (Lehrer le in pLehrer)
                {
                    akt++;
                    progbar.DlgInfo = "Ausgabe für Lehrerübersicht wird erstellt.\n"
                                      + "Lehrkraft " + le.Kuerzel + " wird bearbeitet.";
                    progbar.DlgProgress = akt;
                    progbar.Refresh();
                    l = BestimmeErmaessigungen(pSchuljahr, le, 45);
                    u = BestimmeFaecher(pSchuljahr, le);
                    pLehrerinfo.Add(l);
                    pLehrerinfo.Add(u);
                }
                progbar.Close();
            }
        }
        /// <summary>
        /// Setze Daten, die von Main empfangen wurden.
        /// </summary>
        /// <param name="schuljahre">Schuljahre Liste</param>
        /// <param name="schuljahr">Schuljahr zu dem die Lehrer gehören</param>
        /// <param name="lehrerListe">Lehrer des Schuljahres</param>
        /// <param name="schuldaten">Schuldaten</param>
        public void SetzeDaten(DorleTix.SchuljahrListe schuljahre, DorleTix.Schuljahr schuljahr, DorleTix.LehrerListe lehrerListe, DorleTix.Schule schuldaten)
        {
            pSchuljahre = schuljahre;
            pSchuljahr = schuljahr;
            pLehrer = lehrerListe;
            pSchuldaten = schuldaten;
        }
        /// <summary>
        /// Funktion für einen Zeilenumbruch bei der ausführlichen Funktion, 
        /// wenn ein Wert nach materialien z.B. zu lang für eine Zeile ist
        /// </summary>
        /// <param name="fi">Die komplette Datenstruktur für einen Wert im Block erhalten</param>
        /// <param name="maxzeichen">Zeile so brechen, dass die Zeichenanzahl an dieser Stelle überschritten wird. Berechnet für die anfängliche Breite des Blocks</param>
        /// <returns></returns>
        private FachInfo BreakString(FachInfo fi, int maxzeichen)
        {
            int zeichen = 0;
            // Starts after the 15-character prefix "Erläuterungen:\n", so the heading line is
            // never broken. A break goes only after a space once more than maxzeichen characters
            // have passed since the last break. A word longer than the limit therefore stays on
            // one line.
            for (int i = 15; i < fi.klassen_s.Length; i++)
            {
                zeichen++;
                if (fi.klassen_s[i - 1] == ' ' && zeichen > maxzeichen)
                {
                    fi.klassen_s = fi.klassen_s.Insert(i, "\n");
                    // Each inserted break adds a line, which drives the row height when drawing
                    // and the page estimate when printing.
                    fi.zeilen++;
                    zeichen = 0;
                }
            }
            return fi;
        }  
        /// <summary>
        /// Funktion wird in BestimmeFaecher aufgerufen. Ruft die Klassennamen mit den bestimmten Stunden für ein 
        /// bestimmtes Fach auf
        /// </summary>
        /// <param name="kllist">Sortierte Liste mit den Klassennamen</param>
        /// <param name="maxzeichen">Übergabe des maxzeichen für die Umbrüche</param>
        /// <param name="fi">Die gesamte Datenstruktur wird übergeben um ein Fach zu bestimmen</param>
        private static void BestimmeKlassenFuerFach(SortedList kllist, int maxzeichen, ref FachInfo fi)
        {
            System.Text.StringBuilder zeile = new System.Text.StringBuilder("");
            if (kllist.Count == 0)
            {
                return;
            }
 
            // Length is checked before appending, so a line can exceed maxzeichen by one entry.
            // Every entry is followed by three spaces. An empty list leaves klassen_s unchanged.
            foreach (string strKlasseStundenbezeichner in kllist.Values)
            {
                if (zeile.Length <= maxzeichen)
                {
                    zeile.Append(strKlasseStundenbezeichner).Append("   ");
                    
                }
                else
                {
                    // Appends to klassen_s as it stands rather than replacing it.
                    fi.klassen_s = fi.klassen_s + zeile.ToString() + "\n";
                    fi.zeilen++;
                    zeile =new System.Text.StringBuilder(strKlasseStundenbezeichner);
                    zeile.Append("   ");
                }
            }
            fi.klassen_s = fi.klassen_s + zeile.ToString();
        }
        /// <summary>
        ///  Ermäßigungen des Lehrers werden bestimmt und eine ArrayList returned
        /// </summary>
        /// <param name="schuljahr">Schuljahr des Lehrers</param>
        /// <param name="lehrer">Lehrer in diesem Schuljahr</param>
        /// <param name="anzzeichen">Maximale Breite für den Klassennamen im ausführlichen Modus</param>
        /// <returns>ArrayList mit den Funktionsinhalten der Ermäßigungen</returns>
        private ArrayList BestimmeErmaessigungen(DorleTix.Schuljahr schuljahr, DorleTix.Lehrer lehrer, int anzzeichen)
        {
            ArrayList all = new ArrayList();
            FachInfo fi;
            fi.fach_s = "Ausgleichsstunden vom Vorjahr:";
            fi.stundenzahl = lehrer.StundenAusgleich;
            fi.stunden_s = (lehrer.StundenAusgleich).ToString("0.##");
            fi.klassen_s = "";
            fi.zeilen = 1;
            all.Add(fi);

            fi.fach_s = "Ermäßigungen:";
            fi.stundenzahl = lehrer.StundenAbzug1;
            fi.stunden_s = (lehrer.StundenAbzug1).ToString("0.##");
            fi.klassen_s = "";
            fi.zeilen = 1;
            if (pAusfuehrlich && lehrer.StundenAbzug1Erl != "")
            {
                fi.klassen_s = "Erläuterungen:\n" + lehrer.StundenAbzug1Erl;
                // Two lines: the "Erläuterungen:" heading and the first line of text.
                fi.zeilen = 2;
                fi = BreakString(fi, anzzeichen);
            }
            all.Add(fi);

            fi.fach_s = "sonst. Verpflichtungen:";
            fi.stundenzahl = lehrer.StundenAbzug2;
            fi.stunden_s = (lehrer.StundenAbzug2).ToString("0.##");
            fi.klassen_s = "";
            fi.zeilen = 1;
            if (pAusfuehrlich && lehrer.StundenAbzug2Erl != "")
            {
                fi.klassen_s = "Erläuterungen:\n" + lehrer.StundenAbzug2Erl;
                fi.zeilen = 2;
                fi = BreakString(fi, anzzeichen);
            }
            all.Add(fi);
            return all;
        }
        /// <summary>
        /// Funktion bestimmt die Fächer und die zugehörigen Klassen zu diesem Lehrer
        /// </summary>
        /// <param name="schuljahr">Schuljahr des Lehrers</param>
        /// <param name="lehrer">Lehrer seines Schuljahres</param>
        /// <returns>Arraylist</returns>
        private ArrayList BestimmeFaecher(DorleTix.Schuljahr schuljahr, DorleTix.Lehrer lehrer)
        {
            int anzFach;
            string kuerzel, stun;
            Klasse cl;

            ArrayList alllist = new ArrayList();

            kuerzel = lehrer.Kuerzel;
            DorleTix.UZVListe uzvproles = new DorleTix.UZVListe();
            // Each UZV is collected once by Id, even when the teacher holds several of its slots.
            foreach (UZV uzv in schuljahr.UZVliste.Values)
            {
                for (int iLehrer = 0; iLehrer < uzv.AnzahlLehrer; iLehrer++)
                {
                    if (uzv.GetLehrer(iLehrer) == kuerzel)
                    {
                        if (!uzvproles.ContainsKey(uzv.Id))
                        {
                            uzvproles.Add(uzv.Id, uzv);
                        }
                    }
                }
            }

            FachInfo fcii;
            for (int iFach = lehrer.Faecher.Count - 1; iFach >= 0; iFach--) // rückwärts kommt die klassenliste in die richtige, sortierte Reihenfolge
            {
                SortedList klllist = new SortedList();
                fcii = new FachInfo();
                fcii.Init(lehrer.Faecher[iFach].ToString());
                foreach (UZV uzv in uzvproles.Values)
                {
                    for (int iLehrer = 0; iLehrer < uzv.AnzahlLehrer; iLehrer++)
                    {
                        // Every slot is checked, so hours are added once for each slot this
                        // teacher holds in a UZV.
                        if (uzv.Fach == fcii.fach_s && uzv.GetLehrer(iLehrer) == kuerzel)
                        {
                            float stz = schuljahr.GetUZVStundenzahl(uzv);
                            fcii.stundenzahl += stz;
                            
                            cl = schuljahr.Klassenliste.GetKlasse(uzv.Klasse, false);
                            // Class text is built only in the detailed view. The compact view
                            // shows hours alone.
                            if (cl != null && pAusfuehrlich)
                            {
                                stun = stz.ToString("0.0#");
                                // The key sorts entries by the class's position in the class list,
                                // then by teacher slot, which assumes fewer than 100 slots per
                                // UZV. SortedList.Add throws ArgumentException on a duplicate key.
                                klllist.Add(schuljahr.Klassenliste.IndexOf(cl) * 100 + iLehrer, uzv.Klasse + " " + stun + " St.");
                            }
                        }
                    }
                }
                // Class lines are broken after about 65 characters.
                BestimmeKlassenFuerFach(klllist, 65, ref fcii);
                fcii.stunden_s = (fcii.stundenzahl).ToString("0.##");
                alllist.Add(fcii);
            }

            // Fremde Fächer zusammengefasst, wenn nicht „ausführlich“ gewählt wurde
            if (!pAusfuehrlich)
            {
                // The compact view sums all hours in subjects the teacher is not registered for
                // under "Fremdf.". The entry is shown only when that sum is not zero.
                fcii = new FachInfo();
                fcii.Init("Fremdf.");
                foreach (UZV uzv in uzvproles.Values)
                {
                    for (int iLehrer = 0; iLehrer < uzv.AnzahlLehrer; iLehrer++)
                    {
                        if (uzv.GetLehrer(iLehrer) == kuerzel)
                        {
                            if (!lehrer.UnterrichtetFach(uzv.Fach))
                            {
                                fcii.stundenzahl += schuljahr.GetUZVStundenzahl(uzv);
                            }
                        }
                    }
                }
                if (fcii.stundenzahl != 0)
                {
                    fcii.stunden_s = (fcii.stundenzahl).ToString("0.##");
                    alllist.Add(fcii);
                }
                return alllist;
            }
            else // und hier wird die Liste bei „ausführlich“ nach Fächern aufgeschlüsselt...
            {
                anzFach = 0;
                foreach (DorleTix.Fach f in schuljahr.Faecherliste)
                {
                    SortedList kllist = new SortedList();
                    fcii = new FachInfo();
                    fcii.Init(f.Kuerzel);
                    foreach (UZV uzv in uzvproles.Values)
                    {
                        for (int iLehrer = 0; iLehrer < uzv.AnzahlLehrer; iLehrer++)
                        {
                            if (uzv.Fach == fcii.fach_s && uzv.GetLehrer(iLehrer) == kuerzel)
                            {
                                float stz = schuljahr.GetUZVStundenzahl(uzv);
                                fcii.stundenzahl += stz;
                                
                                cl = schuljahr.Klassenliste.GetKlasse(uzv.Klasse, false);
                                if (cl != null && pAusfuehrlich)
                                {
                                    stun = stz.ToString("0.0#");
                                    kllist.Add(schuljahr.Klassenliste.IndexOf(cl) * 100 + iLehrer, uzv.Klasse + " " + stun + " St.");
                                }
                            }
                        }
                    }
                    
                    // The detailed view lists each such foreign subject with positive hours
                    // separately, in the order of the school's subject list.
                    if (fcii.stundenzahl > 0 && !lehrer.UnterrichtetFach(fcii.fach_s))
                    {
                        if (anzFach == 0)
                        {
                            // A heading entry with empty hours and 0 hours goes before the first
                            // foreign subject, so it adds nothing to the sum.
                            FachInfo fc2 = new FachInfo();
                            fc2.Init("Fachfr.:");
                            fc2.stunden_s = "";
                            alllist.Add(fc2);
                        }
                        BestimmeKlassenFuerFach(kllist, 65, ref fcii);
                        fcii.stunden_s = (fcii.stundenzahl).ToString("0.##");
                        alllist.Add(fcii);
                        anzFach++;
                    }
                }
                return alllist;
            }
        }
        /// <summary>
        /// Funktion zur zeilen zählung bei der Infobereich-Ansicht
        /// </summary>
        /// <param name="al">Die ARraylist, deren Zeilen gezählt werden soll</param>
        /// <returns>Anzahl der Zeilen</returns>
        private int ZaehleZeilen(ArrayList al)
        {
            int zeilen = 0;
            // Sums the line counts of all entries; an empty list gives 0.
            foreach (FachInfo fi in al)
            {
                zeilen += fi.zeilen;
            }
            return zeilen;
        } 
        /// <summary>
        /// Zeichnet die Lehrertabellen in der kompakten Darstellung
        /// </summary>
        /// <param name="schuljahr">Übergabe des Schuljahres, um die UZV's abzufragen, etc.</param>
        /// <param name="lehrer">Übergabe des Lehrers zur Abfrage der Lehrerdaten</param>
        /// <param name="erm">ArrayList der bestimmten Ermäßigungen</param>
        /// <param name="uf">ArrayList der bestimmten unterrichteten Fächer</param>
        /// <param name="gr">Graphics zum Zeichnen der Daten</param>
        /// <param name="fonth">Schriftart Header</param>
        /// <param name="fontt">Schriftart Rest</param>
        /// <param name="brush">Grafikobjekt Füllung</param>
        /// <param name="pen">Grafikobjekt Strichzeichen</param>
        /// <param name="posx1">Linke Seite</param>
        /// <param name="posx2">Linke Seite der Beschriftungen</param>
        /// <param name="posx3">Spalte der Fachkürzel</param>
        /// <param name="posx4">Zahlenspalte</param>
        /// <param name="posx5">Endbreite der Trennlinien</param>
        /// <param name="posy">Anfangszeile für die Tabellenerzeugung</param>
        /// <returns>Die letzte beschrebene Zeile</returns>
        private float ZeichneLehrerTabelle(Schuljahr schuljahr, Lehrer lehrer, ArrayList erm, ArrayList uf,
            Graphics gr, Font fonth, Font fontt, Brush brush, Pen pen, 
            float posx1, float posx2, float posx3, float posx4, float posx5, float posy)
        {
            float stunden=0;

            string line = lehrer.Kuerzel;
            if (((Lehrer)lehrer).Name != "")
            {
                line += "  (" + ((Lehrer)lehrer).Name + ")";
            }    
            gr.DrawString(line, fonth, brush, posx1, posy);
            posy += fontt.GetHeight(gr);

            // Gesamtstundenzahl
            gr.DrawString("Unterrichtsstunden gesamt:", fontt, brush, posx2, posy);
            gr.DrawString(lehrer.StundenGesamt.ToString("0.##"), fontt, brush, posx4, posy);
            posy += fontt.GetHeight(gr);
            // Ermaeßigung
            int i;
            for (i = 0; i < erm.Count; i++)
            {
                gr.DrawString(((FachInfo)erm[i]).fach_s, fontt, brush, posx2, posy);
                gr.DrawString(((FachInfo)erm[i]).stunden_s, fontt, brush, posx4, posy);
                posy += ((FachInfo)erm[i]).zeilen * fontt.GetHeight(gr);
            }
            // One unit of space above and below the separator line.
            posy++;
            gr.DrawLine(pen, posx2, posy, posx5, posy);
            posy++;
            
            // Zuhalten 
            gr.DrawString("Zu haltende Stunden:", fontt, brush, posx2, posy);
            gr.DrawString(lehrer.StundenZuHalten.ToString("0.##"), fontt, brush, posx4, posy);
            posy = posy + fontt.GetHeight(gr) + 5;

            // Vergeben
            gr.DrawString("Unterrichtsstunden verplant:", fontt, brush, posx2, posy);
            for (i = 0; i < uf.Count; i++)
            {
                gr.DrawString(((FachInfo)uf[i]).fach_s, fontt, brush, posx3, posy);
                gr.DrawString(((FachInfo)uf[i]).stunden_s, fontt, brush, posx4, posy);
                stunden += ((FachInfo)uf[i]).stundenzahl;
                posy += ((FachInfo)uf[i]).zeilen * fontt.GetHeight(gr);
            }
            if (uf.Count > 0)
            {
                gr.DrawString("Summe:", fontt, brush, posx2, posy);
            }
            // The sum is drawn even with no subjects; it then shows 0 without the "Summe:" label.
            gr.DrawString(stunden.ToString("0.##"), fontt, brush, posx4, posy);
            posy = posy + fontt.GetHeight(gr) + 1;
            gr.DrawLine(pen, posx2, posy, posx5, posy);
            posy++;
            
            // verfügbar
            gr.DrawString("Noch zur Verfügung:", fontt, brush, posx2, posy);
            // The remaining hours come from the teacher's StundenVergeben, not from the sum drawn
            // above.
            gr.DrawString(((float)(lehrer.StundenZuHalten - lehrer.StundenVergeben)).ToString("0.##"),fontt , brush, posx4, posy);
            posy += 2 * fontt.GetHeight(gr);
            return posy;
        }
        /// <summary>
        /// Funktion zum Zeichnen der Lehrerübersicht ausführlich
        /// </summary>
        /// <param name="schuljahr">Übergabe des Schuljahres, um die UZV's abzufragen, etc.</param>
        /// <param name="lehrer">Übergabe des Lehrers zur Abfrage der Lehrerdaten</param>
        /// <param name="erm">ArrayList der Ermäßigungen</param>
        /// <param name="uf">ArrayList der Fächer</param>
        /// <param name="gr">Graphics zum Zeichnen der Daten</param>
        /// <param name="fonth">Schriftart Header</param>
        /// <param name="fontt">Schriftart Rest</param>
        /// <param name="brush">Grafikobjekt Füllung</param>
        /// <param name="pen">Grafikobjekt Strichzeichen</param>
        /// <param name="posx1">Linke Außenseite</param>
        /// <param name="posx2">Linke Seite, wo das erste Fachkürzel beginnt</param>
        /// <param name="posx3">Rechte Außenseite des Fachkürzels, wo die Stundenzahl rechtsbündig beginnt</param>
        /// <param name="posx4">Spaltenbeginn für die ausführliche Klassenliste</param>
        /// <param name="posx5">Endbreite des Druckbereichs</param>
        /// <param name="posy">Anfangszeile für die Tabellenerzeugung</param>
        /// <param name="anfzeile">Wenn der Bereich auf der Seite nicht einfachgenug ist, wird der aktuelle Wert zum Weiterdrucken hier gespeichert</param>
        /// <param name="maxzeilen">Maximalzeilen der aktuellen Druckseite</param>
        /// <returns>Die letzte beschrebene Zeile</returns>
        private float ZeichneLehrerTabelleLang(Schuljahr schuljahr, Lehrer lehrer, ArrayList erm, ArrayList uf,
            Graphics gr, Font fonth, Font fontt, Brush brush, Pen pen,
            float posx1, float posx2, float posx3, float posx4, float posx5, float posy, ref int anfzeile, int maxzeilen)
        {
            float stunden;

            string line = lehrer.Kuerzel;
            if (((Lehrer)lehrer).Name != "")
            {
                line += "  (" + ((Lehrer)lehrer).Name + ")";
            }    
            gr.DrawString(line, fonth, brush, posx1, posy);
            // One and a half line heights leave a gap below the teacher's header.
            posy += (float)1.5 * fontt.GetHeight(gr);
            // Two lines are counted for the header and the gap after it, because 1.5 line heights
            // are rounded up.
            maxzeilen -= 2;    // für die Kopfzeile und den Abstand danach

            // Block Vor- u. Dienstliches Profil
            if (anfzeile == 0)
            {
                line = "Vorname:  " + lehrer.Vorname;
                gr.DrawString(line, fontt, brush, posx1, posy);
                line = "Amtsbezeichnung:  " + lehrer.Amtsbezeichnung;
                gr.DrawString(line, fontt, brush, posx4, posy);
                posy += fontt.GetHeight(gr);
                maxzeilen--;

                line = "Familienname: " + lehrer.Familienname;
                gr.DrawString(line, fontt, brush, posx1, posy);
                line = "Geschlecht:  " + lehrer.Geschlecht;
                gr.DrawString(line, fontt, brush, posx4, posy);
                posy += fontt.GetHeight(gr);
                maxzeilen--;

                line = "Titel / Namensvorsatz:  " + lehrer.Titel;
                gr.DrawString(line, fontt, brush, posx1, posy);
                line = "Geburtsdatum:  " + lehrer.GebdatNatuerlich.ToShortDateString();
                gr.DrawString(line, fontt, brush, posx4, posy);
                posy += fontt.GetHeight(gr);
                maxzeilen--;

                line = "Personalnummer: " + lehrer.Personalnummer;
                gr.DrawString(line, fontt, brush, posx4, posy);
                posy += (float)1.5 * fontt.GetHeight(gr);
                maxzeilen -= 2;
            }
            // Gesamtstundenzahl und Ermäßigungen mit den Stundenzahlen und Berichterläuterungen einfügen
            int i;
            if (anfzeile == 0)
            {
                gr.DrawString("Unterrichtsstunden gesamt:", fontt, brush, posx1, posy);
                gr.DrawString(lehrer.StundenGesamt.ToString("0.##"), fontt, brush, posx3, posy);
                posy += fontt.GetHeight(gr);
                maxzeilen--;

                for (i = 0; i < erm.Count; i++)
                {
                    gr.DrawString(((FachInfo)erm[i]).fach_s, fontt, brush, posx1, posy);
                    gr.DrawString(((FachInfo)erm[i]).stunden_s, fontt, brush, posx3, posy);
                    gr.DrawString(((FachInfo)erm[i]).klassen_s, fontt, brush, posx4, posy);
                    posy += ((FachInfo)erm[i]).zeilen * fontt.GetHeight(gr);
                    maxzeilen -= ((FachInfo)erm[i]).zeilen;
                }

                posy++;
                gr.DrawLine(pen, posx1, posy, posx4, posy);
                posy++;


                // Zuhalten + unterrichtet
                gr.DrawString("Zu haltende Stunden:", fontt, brush, posx1, posy);
                gr.DrawString(lehrer.StundenZuHalten.ToString("0.##"), fontt, brush, posx3, posy);
                posy = posy + fontt.GetHeight(gr) + 5;
                maxzeilen--;

                gr.DrawString("Unterrichtsstunden verplant:", fontt, brush, posx1, posy);
                posy += fontt.GetHeight(gr);
                maxzeilen--;
            }

            


            // Starts at the resume index, so subjects drawn on an earlier page are not repeated.
            for (i = anfzeile > 0 ? anfzeile - 1 : 0; i < uf.Count; i++) // hier wird dann die Liste nach Fächer mit Klassen aufgemacht, die unterrichtet werden
            {
                // A negative count means no limit. Callers that pass 0 end up negative after the
                // header subtraction, so the list is drawn in full. A positive count admits an
                // entry only if all its lines still fit.
                if (maxzeilen < 0 || maxzeilen >= ((FachInfo)uf[i]).zeilen)
                {
                    gr.DrawString(((FachInfo)uf[i]).fach_s, fontt, brush, posx2, posy);
                    gr.DrawString(((FachInfo)uf[i]).stunden_s, fontt, brush, posx3, posy);
                    gr.DrawString(((FachInfo)uf[i]).klassen_s, fontt, brush, posx4, posy);
                    posy += ((FachInfo)uf[i]).zeilen * fontt.GetHeight(gr);
                    maxzeilen -= ((FachInfo)uf[i]).zeilen;
                }
                else
                {
                    // Remember where the list was cut, so the caller can continue on the next
                    // page.
                    anfzeile = i + 1;
                    return posy;
                }
            }

            // summe der stunden daraus ziehen
            stunden = 0;
            // The sum covers all subjects, including those drawn on earlier pages, so a split
            // table still shows the full total.
            for (i = 0; i < uf.Count; i++)
            {
                stunden += ((FachInfo)uf[i]).stundenzahl;
            }


            
            gr.DrawString("Summe:", fontt, brush, posx1, posy);
            gr.DrawString(stunden.ToString("0.##"), fontt, brush, posx3, posy);
            posy = posy + fontt.GetHeight(gr) + 1;
            gr.DrawLine(pen, posx1, posy, posx4, posy);
            posy++;

            // Zur Verfügung stehendes Profil
            gr.DrawString("Noch zur Verfügung:", fontt, brush, posx1, posy);
            gr.DrawString(((float)(lehrer.StundenZuHalten - lehrer.StundenVergeben)).ToString("0.##"), fontt, brush, posx3, posy);
            posy = posy + fontt.GetHeight(gr) + 1;
            gr.DrawLine(pen, posx1, posy, posx5, posy);
            posy += fontt.GetHeight(gr);

            // Zero tells the caller this teacher is finished and resets the resume point for the
            // next one.
            anfzeile = 0;
            return posy;
       }
        /// <summary>
        /// Funktion für den Beginn des Ausdruckens der Lehrerübersicht kompakt
        /// </summary>
        /// <param name="sender">Auslöser des Events</param>
        /// <param name="e">Parameter des Events</param>
        private void PrintDoc_Lehrer_BeginPrint(object sender, PrintEventArgs e)
        {
            // Counters are reset at each print start, so a preview followed by a print starts
            // again from the first teacher.
            Prt_mmMargins = Drucken.CalculatePrintArea(PrintDoc_Lehrer);
            Prt_AktSeite = 1;
            Prt_AktLehrer = 0;
            Prt_Aktzeile = 0;
        }

        /// <summary>
        /// Methode zum Erstellen der Seite von der "Lehrerübersicht kompakt" erstellen
        /// </summary>
        /// <param name="sender">Auslöser des Event</param>
        /// <param name="e">Parameter des Event</param>
        private void PrintDoc_Lehrer_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            int seite;
            Prt_G = e.Graphics;
            // From here on, all coordinates and font heights from GetHeight(Prt_G) are in
            // millimetres.
            Prt_G.PageUnit = GraphicsUnit.Millimeter;

            float posx1, posx2, posx3, posx4, posy;
            ArrayList erm, uf;
            // Pen width 0.1 mm in millimetre page units.
            Pen ownPen = new Pen(Brushes.Black, 0.1f);
            Brush ownBrushBlack = new SolidBrush(Color.Black);
            Brush ownBrushGray = new SolidBrush(Color.LightGray);
            Drucken.druckeSeitenKopf("EasyTime Unterrichtsverteilung", pSchuldaten.Name, 
                                     "Lehrerübersicht", Prt_AktSeite, Prt_AnzSeiten,
                                     Prt_G, Drucken.Fontt, ownBrushBlack, ownPen, 
                                     Prt_mmMargins.Left, Prt_mmMargins.Top, Prt_mmMargins.Width);
            Drucken.druckeWasserzeichen("Version " + UZV_Environment.ProgrammVersion, "Demo-Version", Prt_G,
                                        Drucken.Fontw, ownBrushGray, Prt_mmMargins.Left,
                                        Prt_mmMargins.Top + 70, Prt_mmMargins.Width);

            // Column counter for this page: 1 is the left half, 2 the right half. It is local, so
            // every page starts in the left column.
            seite = 1;
            posx1 = Prt_mmMargins.Left;
            posx2 = posx1;
            posx3 = posx2 + 50;
            posx4 = posx3 + 20;
            // Text starts TextTop below the top margin, under the page header drawn above.
            posy = Prt_mmMargins.Top + Drucken.TextTop;
            // The report title and school year are printed on the first page only.
            if (Prt_AktSeite <= 1)
            {
                Prt_G.DrawString("Lehrerübersicht", Drucken.Fonth1, ownBrushBlack,
                    posx1, posy);
                posy += Drucken.Fonth1.GetHeight(Prt_G) + Drucken.Fontt.GetHeight(Prt_G);

                Prt_G.DrawString("Schuljahr " + pSchuljahr.Name, Drucken.Fonth2, ownBrushBlack,
                    posx1, posy);
                posy += Drucken.Fonth2.GetHeight(Prt_G) + Drucken.Fontt.GetHeight(Prt_G);
            }
            float hoehe;
            for (int i = Prt_AktLehrer; i < pLehrer.Count; i++)
            {
                // Entries are rebuilt per teacher on every page with a 60-character break limit,
                // independent of the lists built for the screen.
                erm = BestimmeErmaessigungen(pSchuljahr, pLehrer.GetLehrer(i), 60);
                uf = BestimmeFaecher(pSchuljahr, pLehrer.GetLehrer(i));
                // Height is estimated before drawing, from subject count plus 12 fixed lines plus
                // 9 mm. Example: 4 subjects at 4 mm per line gives (4+12)*4+9 = 73 mm.
                hoehe = ((float)pLehrer.GetLehrer(i).Faecher.Count + 12) * Drucken.Fontt.GetHeight(Prt_G) + 9;
                // A teacher that does not fit in the left column moves to the right column. If it
                // also does not fit there, the page ends and the same teacher starts the next
                // page.
                if (posy + hoehe > Prt_mmMargins.Top + Prt_mmMargins.Height)
                {
                    if (seite == 1)
                    {
                        seite = 2;
                        // The right column starts 5 mm right of the middle of the printable width.
                        posx1 = Prt_mmMargins.Left + 5 + Prt_mmMargins.Width / 2;
                        posx2 = posx1;
                        posx3 = posx2 + 50;
                        posx4 = posx3 + 20;
                        posy = Prt_mmMargins.Top + Drucken.TextTop;
                        if (Prt_AktSeite <= 1)
                        {
                            // On the first page the right column starts lower, below the heading
                            // that the left column prints.
                            posy = posy + Drucken.Fonth1.GetHeight(Prt_G) + Drucken.Fontt.GetHeight(Prt_G);
                        }
                    }
                    else
                    {
                        // Prt_AktLehrer is not advanced, so the next page starts with the teacher
                        // that did not fit.
                        e.HasMorePages = true;
                        Prt_AktSeite++;
                        return;
                    }
                    
                }
                posy = ZeichneLehrerTabelle(pSchuljahr, pLehrer.GetLehrer(i), erm, uf,
                   Prt_G, Drucken.Fonttb, Drucken.Fontt, ownBrushBlack,
                   ownPen, posx1, posx2, posx3, posx4, posx4 + 10, posy);
                posy += Drucken.Fontt.GetHeight(Prt_G);
                // Counts teachers already printed, so the next page continues after them.
                Prt_AktLehrer++;
            }
        }
        /// <summary>
        /// Methode für Beginn des Drucks bei "Lehrerübersicht ausführlich"
        /// </summary>
        /// <param name="sender">Auslöser des Events</param>
        /// <param name="e">Parameter des Events</param>
        private void PrintDoc_Lehrer_Lang_BeginPrint(object sender, PrintEventArgs e)
        {
            Prt_mmMargins = Drucken.CalculatePrintArea(PrintDoc_Lehrer);
            Prt_AktSeite = 1;
            Prt_AktLehrer = 0;
        }

        /// <summary>
        /// Methode zum Erstellen der Seite Lehrerübersicht ausführlich in den Printbereich
        /// </summary>
        /// <param name="sender">Auslöser des Event</param>
        /// <param name="e">Parameter des Event</param>
        private void PrintDoc_Lehrer_Lang_PrintPage(object sender, PrintPageEventArgs e)
        {
           // Zero means no line limit for ZeichneLehrerTabelleLang.
           int maxzeilen = 0;
            Prt_G = e.Graphics;
            Prt_G.PageUnit = GraphicsUnit.Millimeter;
            float posx1, posx2, posx3, posx4, posy, h;
            ArrayList erm, uf;
            Pen ownPen = new Pen(Brushes.Black, 0.1f);
            Brush ownBrushBlack = new SolidBrush(Color.Black);
            Brush ownBrushGray = new SolidBrush(Color.LightGray);
            Drucken.druckeSeitenKopf("EasyTime Unterrichtsverteilung", pSchuldaten.Name,
                                    "Lehrerübersicht", Prt_AktSeite, Prt_AnzSeiten,
                                    Prt_G, Drucken.Fontt, ownBrushBlack, ownPen, 
                                    Prt_mmMargins.Left, Prt_mmMargins.Top, Prt_mmMargins.Width);
            Drucken.druckeWasserzeichen("Version " + UZV_Environment.ProgrammVersion, "Demo-Version", Prt_G,
                                        Drucken.Fontw, ownBrushGray, Prt_mmMargins.Left,
                                        Prt_mmMargins.Top + 70, Prt_mmMargins.Width);

            // Column positions in millimetres: labels at 0, subject at 30, hours at 55, class list
            // at 65 from the left margin.
            posx1 = Prt_mmMargins.Left;    // so viel einrücken
            posx2 = posx1 + 30;
            posx3 = posx2 + 25;
            posx4 = posx3 + 10;

            posy = Prt_mmMargins.Top + Drucken.TextTop;
            if (Prt_AktSeite <= 1)
            {
                Prt_G.DrawString("Lehrerübersicht", Drucken.Fonth1, ownBrushBlack,
                    posx1, posy);
                posy += Drucken.Fonth1.GetHeight(Prt_G) + Drucken.Fontt.GetHeight(Prt_G);

                Prt_G.DrawString("Schuljahr " + pSchuljahr.Name, Drucken.Fonth2, ownBrushBlack,
                    posx1, posy);
                posy += Drucken.Fonth2.GetHeight(Prt_G) + Drucken.Fontt.GetHeight(Prt_G);
            }
            // Top of the text area on this page, below the title on page 1. It is used to tell
            // whether anything was printed on this page yet.
            float temp_y = posy;
            for (int i = Prt_AktLehrer; i < pLehrer.Count; i++)
            {
                erm = BestimmeErmaessigungen(pSchuljahr, pLehrer.GetLehrer(i), 60);
                uf = BestimmeFaecher(pSchuljahr, pLehrer.GetLehrer(i));
                // Line count is the reduction and subject entries plus 8 fixed lines. Example: 3 +
                // 6 + 8 = 17 lines, at 4 mm per line plus 6 mm gives 74 mm.
                int anzahl = ZaehleZeilen(erm) + ZaehleZeilen(uf) + 8;  // 2 line, je 2 "Block"titel, 2 "Block"zwischenzeilen, 2 Linienzeilen
                h = anzahl * Drucken.Fontt.GetHeight(Prt_G) + 6;
                if (posy + h > Prt_mmMargins.Top + Prt_mmMargins.Height)
                {
                    // The teacher is taller than the page by the estimate. If the block would fit
                    // on a fresh page, or something is already printed on this page, the page ends
                    // so the block starts fresh. Only a block taller than a whole page, sitting at
                    // the top, is printed here in parts.
                    if (h < Prt_mmMargins.Height - temp_y || posy != temp_y)
                    {
                        // The page ends before this teacher, and the same teacher starts the next
                        // page.
                        e.HasMorePages = true;
                        Prt_AktSeite++;
                        return;
                    }
                    else
                    {
                        // Text lines left on this page. Example: 100 mm left at 4 mm per line
                        // gives 25. ZeichneLehrerTabelleLang stops the subject list once this is
                        // used up.
                        maxzeilen = (int)((Prt_mmMargins.Height - posy) / Drucken.Fontt.GetHeight(Prt_G));
                    }
                }

                // Prt_Aktzeile is passed by ref. On return it is 0 when the teacher finished, or one
                // more than the index of the first subject that did not fit. A nonzero value makes the next
                // call skip the profile and reduction blocks and resume at that subject.
                posy = ZeichneLehrerTabelleLang(pSchuljahr, pLehrer.GetLehrer(i), erm, uf,
                    Prt_G, Drucken.Fonttb, Drucken.Fontt, ownBrushBlack, ownPen,
                    posx1, posx2, posx3, posx4, Prt_mmMargins.Left + Prt_mmMargins.Width, posy, ref Prt_Aktzeile, maxzeilen);
                posy += Drucken.Fontt.GetHeight(Prt_G);

                // The teacher index advances only after the whole table is printed. A cut teacher
                // is printed again on the next page from Prt_Aktzeile.
                if (Prt_Aktzeile == 0)
                {
                    Prt_AktLehrer++;    // komplett ausgedruckt
                }
                else
                {
                    e.HasMorePages = true;
                    Prt_AktSeite++;     // Seite reicht nicht, weiter mit lehrer[i, i+1])
                    return;
                }
                // When not printing continuously, each teacher gets a page of their own. No page
                // is added after the last one.
                if (!Prt_bFortlaufend && Prt_AktLehrer < pLehrer.Count)
                {
                    e.HasMorePages = true;
                    Prt_AktSeite++;
                    return;
                }
            }
        }

        /// <summary>
        /// Eigenschaft für den Inhalt Ausführliche Darstellung, nur setzen
        /// </summary>
        public bool DXC_Ausfuehrlich
        {
            set
            {
                pAusfuehrlich = value;
                // Only the title changes here. The content follows from ErstelleAusgabe, which
                // reads the mode.
                if (pAusfuehrlich)
                {
                    this.Text = "Lehrerübersicht ausführlich";
                }
            }
        }

        /// <summary>
        ///  Eigenschaft zum Festlegen wie seitenweise zu Drucken ist.
        ///  Muss unbedingt mit dem DXC-Interfaxe der LehrerListe synchronisiert sein.
        /// </summary>
        public bool DXC_DruckFortlaufend
        {
            set{Prt_bFortlaufend = value;}            
        }
        /// <summary>
        /// Seperate die System-Tasten. Wird aus den KeyDown-Event von dem Panel und dem VScrollBar augerufen.
        /// </summary>
        /// <param name="sender">Löser der Methode.</param>
        /// <param name="e">KeyDown-Event parameter.</param>
        private void SeperateKeys(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            Keys nKey = e.KeyData;	// Key welcher gedrückt wurde - damit er nicht Überschrieben wird
            switch (nKey)
            {
                case Keys.Up:
                    {
                        break;
                    }

                case Keys.Right:
                    {
                        break;
                    }

                case Keys.Down:
                    {
                        break;
                    }

            }
        }

	}
}
