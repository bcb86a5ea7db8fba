/*
 * Shows, prints and exports a table of the lesson-hour corrections per class and subject.
 * ErstelleAusgabe fills a sorted list from the school year's assignment entries that carry a
 * nonzero correction; until it runs, the list is empty and every output shows only headings. The
 * panel paint handler, the print handler and the text export all read that same list, and screen
 * and print share the header and row helpers, which return the next vertical position. Printing is
 * paged: BeginPrint resets the page and row counters, and each PrintPage call resumes at the
 * stored row index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

using SelneLin;
using LorreTia;

using FennoTec;
using DorleTix;
using DraraVio;


namespace NorviRio {
    public partial class Form_StundenKorrekturInfo : Form_BerichtsBasis {

        private static string sHeadline = "\x00DCbersicht über die Stundenkorrekturen";

        private static string[] sInfoKopf = {
            "\x00DCbersicht über die Stundenkorrekturen in den einzelnen Klassen."
        };


        /// <summary>
        /// One table row. The constructor starts Lehrer as an empty string so that ErstelleAusgabe
        /// can test it before appending a comma separator.
        /// </summary>
        public struct KorrekturInfo {
            public string Klasse;
            public string Fach;
            public float Korrektur;
            public string Lehrer;

            public KorrekturInfo(string klasse, string fach) {
                Klasse = klasse;
                Fach = fach;
                Korrektur = 0.0f;
                Lehrer = "";
            }
        }

        /// <summary>
        /// Keyed by class index times 1000 plus subject index, so rows come out ordered by class
        /// first and subject second.
        /// </summary>
        private SortedList<int, KorrekturInfo> mKorrekturListe;

        /// <summary>
        /// Index of the next row to print; it carries the position from one PrintPage call to the
        /// next.
        /// </summary>
        private int Prt_AktInfo;
        protected int Prt_AnzSeiten;
        protected int Prt_AktSeite;


        public Form_StundenKorrekturInfo() {
            InitializeComponent();

            mKorrekturListe = new SortedList<int, KorrekturInfo>();

            // Seiten-Einstellungen
            PrintDoc.DefaultPageSettings.Margins.Top = 59;
            // PageSettings margins are given in hundredths of an inch.
            PrintDoc.DefaultPageSettings.Margins.Bottom = 59;
            PrintDoc.DefaultPageSettings.Margins.Left = 79;
            PrintDoc.DefaultPageSettings.Margins.Right = 59;
            PrintDoc.DefaultPageSettings.Landscape = false;
        }


        // ************************************************************ private

        protected override void But_Drucken_Click(object sender, EventArgs e) {
            // The print button opens a modal selection dialog handed the school, the school years
            // and this report's type, instead of printing this form directly.
            Form_Druckauswahl neuesDialogfenster = new Form_Druckauswahl();

            neuesDialogfenster.DXC_Schule = mSchuldaten;
            neuesDialogfenster.DXC_Schuljahre  = mSchuljahre;
            neuesDialogfenster.DXC_BerichtGewaehlt = Berichtstyp;

            neuesDialogfenster.ShowDialog();
        }


        private void Panel_Info_Paint(object sender, PaintEventArgs e) {
            float y;
            float posy;
            float posx1;
            float posx2;
            float posx3;
            float posx4;
            float posx5;

            Graphics gr = e.Graphics;

            // One regular text line height, used as the unit for the content height below.
            y = sFontRegular.GetHeight(gr);

            // min. Höhe der Ausgabefläche berechnen
            posy = 8.0f // Startwert
                 + (mKorrekturListe.Count + 7) * y // Höhe des Inhalts
                 + 9.0f; // Abstand nach unten

            // Scrollbar ggf. anzeigen
            SetScrollbar(posy);

            // Startwerte (ggf. um Verschiebung nach oben verschoben)
            posy = 8.0f - VScrollBar.Value;

            // Pixel columns for class, subject, correction and teachers at 8, 88, 328 and 408;
            // posx5 at 568 is only where the header rule ends.
            posx1 = 8.0f;
            posx2 = posx1 + 80.0f;
            posx3 = posx2 + 240.0f;
            posx4 = posx3 + 80.0f;
            posx5 = posx4 + 160.0f;

            // Überschrift ausgeben
            gr.DrawString(sHeadline, sFontBold, sTextBrush, posx1, posy);
            posy += 2 * sFontBold.GetHeight(gr);

            // Infokopf
            posy = ZeichneInfokopf(gr, sFontBold, sFontRegular, sTextBrush, sLinePen, posx1, posy);

            // Tabellenkopf
            posy = ZeichneTabellenkopf(gr, sFontBold, sFontRegular, sTextBrush, sLinePen,
                                       posx1, posx2, posx3, posx4, posx5, posy);

            for (int i = 0; i < mKorrekturListe.Count; i++) {
                posy = ZeichneTabellenZeile(mKorrekturListe.Values[i], gr, sFontBold, sFontRegular,
                                            sTextBrush, sLinePen, posx1, posx2, posx3, posx4, posx5, posy);
            }
        }


        // ============================================================ ErstelleAusgabe()

        public override void ErstelleAusgabe(SchuljahrListe schuljahre, Schuljahr schuljahr, Schule schuldaten, DSProgressInfo progbar) {
            // SetDaten stores the passed school data, so the mSchuljahr read below is the one just
            // passed in.
            SetDaten(schuljahre, schuljahr, schuldaten);

            Klasse        klasse;
            Fach          fach;
            KorrekturInfo ki;
            int           index;
            string        lehrer;
            int           i;

            foreach (UZV uzv in mSchuljahr.UZVliste.Values) {
                // Only entries whose correction is nonzero produce a row.
                if (uzv.StundenKorrektur != 0.0f) {
                    klasse = mSchuljahr.Klassenliste.GetKlasse(uzv.Klasse, true);
                    fach   = mSchuljahr.Faecherliste.GetFach(uzv.Fach, true);

                    // Example: class index 2 and subject index 15 give key 2015. SortedList.Add
                    // throws an ArgumentException if a key is already present, so each class and
                    // subject pair may occur only once.
                    index = mSchuljahr.Klassenliste.IndexOf(klasse) * 1000 + mSchuljahr.Faecherliste.IndexOf(fach);

                    ki = new KorrekturInfo(uzv.Klasse, fach.Kuerzel + "  (" + fach.Name + ")");
                    ki.Korrektur = uzv.StundenKorrektur;

                    // Teachers are joined with ", ", skipping "", "?" and "---". For example,
                    // "MUE", "?", "SCH" becomes "MUE, SCH".
                    for (i = 0; i < uzv.AnzahlLehrer; i++) {
                        lehrer = uzv.GetLehrer(i);
                        if ((lehrer != "") && (lehrer != "?") && (lehrer != "---")) {
                            if (ki.Lehrer != "") ki.Lehrer += ", ";
                            ki.Lehrer += lehrer;
                        }
                    }

                    mKorrekturListe.Add(index, ki);
                }
            }
        }


        // ============================================================ private

        private float ZeichneInfokopf(Graphics gr, Font fonth, Font fontt,
                               Brush brush, Pen pen, float posx, float posy) {

            foreach (string line in sInfoKopf) {
                gr.DrawString(line, fontt, brush, posx, posy);
                posy += fontt.GetHeight(gr);
            }

            // One blank line separates the info header from the table.
            posy += fontt.GetHeight(gr);

            return posy;
        }


        private float ZeichneTabellenkopf(Graphics gr, Font fonth, Font fontt,
                       Brush brush, Pen pen, float posx1, float posx2, float posx3, float posx4, float posx5,
                       float posy) {
            float delta;

            // The gap before the rule is 3 units on screen, where the unit is pixels, and 1 unit
            // when printing, where PrintPage switches to millimetres.
            if (gr.PageUnit == GraphicsUnit.Pixel) {
                delta = 3.0f;
            }
            else {
                delta = 1.0f;
            }

            gr.DrawString("Klasse", fonth, brush, posx1, posy);
            gr.DrawString("Fach", fonth, brush, posx2, posy);
            gr.DrawString("Korrektur", fonth, brush, posx3, posy);
            gr.DrawString("Unterrichtende Lehrkräfte", fonth, brush, posx4, posy);
            // The header is drawn in fonth but advanced by the fontt line height. The final
            // increment keeps the first row from touching the rule.
            posy += fontt.GetHeight(gr);
            posy += delta;
            gr.DrawLine(pen, posx1, posy, posx5, posy);
            posy++;

            return posy;
        }


        private float ZeichneTabellenZeile(KorrekturInfo ki,
                       Graphics gr, Font fonth, Font fontt, Brush brush, Pen pen,
                       float posx1, float posx2, float posx3, float posx4, float posx5,
                       float posy) {

            gr.DrawString(ki.Klasse, fontt, brush, posx1, posy);
            gr.DrawString(ki.Fach, fontt, brush, posx2, posy);
            // "0.##" prints at most two decimals and drops trailing zeros: 1.5 gives "1.5", 2
            // gives "2", 0.333 gives "0.33", using the current culture's decimal separator.
            gr.DrawString(ki.Korrektur.ToString("0.##"), fontt, brush, posx3, posy);
            gr.DrawString(ki.Lehrer, fontt, brush, posx4, posy);
            posy += fontt.GetHeight(gr);

            return posy;
        }
        #region --- Druck-Methoden ---

        /// <summary>
        /// Runs once per print job before the first page, so that each job starts at page 1 and the
        /// first row.
        /// </summary>
        protected void PrintDoc_BeginPrint(object sender, PrintEventArgs e) {
            CalculatePrintArea();
            Prt_AktSeite = 1;
            Prt_AktInfo = 0;
        }


        private void PrintDoc_PrintPage(object sender, PrintPageEventArgs e) {
            Prt_G = e.Graphics;
            // All coordinates below are in millimetres, matching Prt_mmPrintArea.
            Prt_G.PageUnit = GraphicsUnit.Millimeter;

            int anzinfo = mKorrekturListe.Count;

            float posx1;
            float posx2;
            float posx3;
            float posx4;
            float posx5;
            float posy;
            float delta;

            // Zeichenfarben
            Pen   pen   = new Pen(Brushes.Black, 0.1f);
            Brush brush = new SolidBrush(Color.Black);
            Brush brushhintergrund = new SolidBrush(Color.LightGray);

            // Kopf
            Drucken.druckeSeitenKopf("EasyTime Unterrichtsverteilung", mSchuldaten.Name, "Übersicht über die Stundenkorrekturen",
                                     Prt_AktSeite, Prt_AnzSeiten, Prt_G, Drucken.Fontt, brush, pen,
                                     Prt_mmPrintArea.Left, Prt_mmPrintArea.Top, Prt_mmPrintArea.Width);

            // A watermark with the program version is drawn 70 mm below the top of the print area.
            Drucken.druckeWasserzeichen("Version " + UZV_Environment.ProgrammVersion, "Demo-Version",
                                        Prt_G, Drucken.Fontw, brushhintergrund,
                                        Prt_mmPrintArea.Left, Prt_mmPrintArea.Top + 70, Prt_mmPrintArea.Width);

            // Millimetre columns 15, 70 and 20 wide; the header labels are drawn 5 mm left of the
            // correction and teacher row columns.
            posx1 = Prt_mmPrintArea.Left;
            posx2 = posx1 + 15;
            posx3 = posx2 + 70;
            posx4 = posx3 + 20;
            posx5 = posx4 + 70;

            posy = Prt_mmPrintArea.Top + Drucken.TextTop;
            // Space a row needs below the current position before it may be printed on this page.
            delta = 2 * Drucken.Fontt.GetHeight(Prt_G);

            // Only the first page carries the headline and the school-year line; every page
            // repeats the table header.
            if (Prt_AktSeite <= 1) {
                // Überschrift ausgeben
                Prt_G.DrawString(sHeadline, Drucken.Fonth1, brush, posx1, posy);
                posy = posy + Drucken.Fonth1.GetHeight(Prt_G) + Drucken.Fontt.GetHeight(Prt_G);

                Prt_G.DrawString("Schuljahr " + mSchuljahr.Name, Drucken.Fonth2, brush, posx1, posy);
                posy = posy + Drucken.Fonth2.GetHeight(Prt_G) + Drucken.Fontt.GetHeight(Prt_G);

                posy = ZeichneTabellenkopf(Prt_G, Drucken.Fonttb, Drucken.Fontt, brush, pen,
                                           posx1, posx2, posx3 - 5, posx4 - 5, posx5, posy);
            }
            else {
                posy = ZeichneTabellenkopf(Prt_G, Drucken.Fonttb, Drucken.Fontt, brush, pen,
                                            posx1, posx2, posx3 - 5, posx4 - 5, posx5, posy);
            }

            while (Prt_AktInfo < anzinfo) {
                // When fewer than three rows remain, five line heights are required, so the last
                // rows go to a new page unless the current page has extra room left below them.
                if (anzinfo - Prt_AktInfo < 3) {
                    delta = 5 * Drucken.Fontt.GetHeight(Prt_G);
                }

                // If the row does not fit, the page ends here and the next PrintPage call
                // continues at the same Prt_AktInfo with a new header.
                if ((posy + delta) > (Prt_mmPrintArea.Top + Prt_mmPrintArea.Height)) {
                    e.HasMorePages = true;
                    Prt_AktSeite++;
                    return;
                }

                posy = ZeichneTabellenZeile(mKorrekturListe.Values[Prt_AktInfo], Prt_G, Drucken.Fonttb, Drucken.Fontt, brush, pen,
                                            posx1, posx2, posx3, posx4, posx5, posy);

                Prt_AktInfo++;
            }
        }
        #endregion


        /// <summary>
        /// Builds the plain-text export line by line: the shared file header, a title, a
        /// tab-aligned table and a closing blank line.
        /// </summary>
        protected override StringCollection GetDatenFuerSpeichern(string dateiname) {
            KorrekturInfo         ki;
            StringBuilder         info;
            StringCollection      list = new StringCollection();

            // Datei-Kopf
            list.AddRange(DateiKopf());
            list.Add("Übersicht über die Stundenkorrekturen in den einzelnen Klassen.");
            list.Add("");

            // Tabellenkopf
            list.Add("Klasse\t   Fach\t\t\t\t   Korrektur   Unterrichtende Lehrkräfte");
            list.Add("------------------------------------------------------------------------------------");

            // Tabelle
            for (int i = 0; i < mKorrekturListe.Count; i++) {
                info = new StringBuilder();

                ki   = mKorrekturListe.Values[i];

                info.Append(ki.Klasse).Append("\t   ");
                // The subject text is left-aligned and padded to 35 characters so that the
                // correction values line up when subject names differ in length.
                info.Append(String.Format("{0,-35}", ki.Fach)).Append(" ");
                info.Append(ki.Korrektur.ToString("0.##")).Append("\t");
                info.Append(ki.Lehrer);

                list.Add(info.ToString());
            }

            // Ende
            list.Add("");

            return list;
        }
    }
}
