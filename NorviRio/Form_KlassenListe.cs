/*
 * Builds one row per class with the class teacher and co-teacher, total hours, planned hours and
 * open hours, and outputs those rows three ways: drawn on Panel_Info with scrolling, printed page
 * by page in millimeters, and exported as tab-separated text. ErstelleAusgabe must run first,
 * since all outputs only read mKlassenInfo. Screen and print share ZeichneTabellenkopf and
 * ZeichneTabellenZeile, which draw at a given y and return the next y. PrintDoc_BeginPrint resets
 * the page and row counters, and each PrintPage call resumes from them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

using LorreTia;
using FennoTec;
using DorleTix;


namespace NorviRio
{
	/// <summary>
	/// Bericht Klassenübersicht: alle Klassen eines Schuljahres mit Klassenleitung,
	/// Stunden laut Stundentafel sowie bereits verplanten und noch offenen Stunden.
	/// </summary>
	public class Form_KlassenListe : Form_BerichtsBasis
	{
		private static string sHeadline = "Übersicht über die Klassen";

		/// <summary>
		/// One report row; Stunden, Verplant and Offen are sums of possibly fractional hours.
		/// </summary>
		public struct KlassenInfo
		{
			public string Klasse;
			public string Lehrer;
			public float  Stunden;
			public float  Verplant;
			public float  Offen;
		}

		private List<KlassenInfo> mKlassenInfo;

		/// <summary>
		/// Index of the next class to print; it persists between PrintPage calls so a new page
		/// resumes where the last one stopped.
		/// </summary>
		private int Prt_AktKlasse;
		protected int Prt_AnzSeiten;
		protected int Prt_AktSeite;

		public Form_KlassenListe()
		{
			InitializeComponent();

			mKlassenInfo = new List<KlassenInfo>();
		}

		#region Vom Windows Form Designer generierter Code
		private void InitializeComponent()
		{
			this.Panel_Info.SuspendLayout();
			this.SuspendLayout();
			// 
			// PrintDoc
			// 
			PrintDoc.DocumentName = "Klassenübersicht";
			PrintDoc.BeginPrint += new PrintEventHandler(this.PrintDoc_BeginPrint);
			PrintDoc.PrintPage += new PrintPageEventHandler(this.PrintDoc_PrintPage);
			// 
			// Panel_Info
			// 
			this.Panel_Info.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel_Info_Paint);
			// 
			// Lbl_Info
			// 
			this.Lbl_Info.Size = new System.Drawing.Size(419, 32);
			this.Lbl_Info.Text = "In diesem Fenster sehen Sie alle Klassen mit ihrer Klassenleitung und den bereits\r\n" +
				"verplanten und noch zu vergebenden Unterrichtsstunden.";
			// 
			// Form_KlassenListe
			// 
			this.Berichtstyp = BerichtsTypen.KlassenStunden;
			this.ExportDateiName = "Klassenübersicht";
			this.Name = "Form_KlassenListe";
			this.Text = "Klassenübersicht";
			this.Panel_Info.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		protected override void But_Drucken_Click(object sender, EventArgs e)
		{
			// Printing goes through the selection dialog, which gets the school data, the school
			// years and this report type as its preselection.
			Form_Druckauswahl frm = new Form_Druckauswahl();
			frm.DXC_Schule = mSchuldaten;
			frm.DXC_Schuljahre = mSchuljahre;
			frm.DXC_BerichtGewaehlt = Berichtstyp;
			frm.ShowDialog();
		}

		#region Daten sammeln

		/// <summary>
		/// Sammelt je Klasse die Klassenleitung und die Stunden. Wie in der Unterrichtsverteilung
		/// zählt jede Lehrerstelle die Stunden des Faches: "?" als offen, eine Lehrkraft oder
		/// eine Kopplung als verplant.
		/// </summary>
		public override void ErstelleAusgabe(SchuljahrListe schuljahre, Schuljahr schuljahr,
			Schule schuldaten, DSProgressInfo progbar)
		{
			SetDaten(schuljahre, schuljahr, schuldaten);
			// Clearing before the null check means a missing school year gives an empty report
			// instead of the previous rows.
			mKlassenInfo.Clear();
			if (mSchuljahr == null || mSchuljahr.Klassenliste == null)
				return;

			foreach (Klasse klasse in mSchuljahr.Klassenliste)
			{
				KlassenInfo ki = new KlassenInfo();
				ki.Klasse = klasse.Name;
				// Example: teacher "AB" and no co-teacher give "AB / ---".
				ki.Lehrer = (klasse.Lehrer != null ? klasse.Lehrer.Kuerzel : "---") + " / " +
					(klasse.KoLehrer != null ? klasse.KoLehrer.Kuerzel : "---");

				Stundenliste stundenliste = mSchuljahr.Stundenlistenliste.GetListe(klasse.Stundenliste);
				if (stundenliste != null)
				{
					for (int n = 0; n < stundenliste.Fachstunden.Count; n++)
					{
						FachStunden fs = stundenliste.Fachstunden.GetFachStunden(n);
						// The entry is found by class name joined to subject name, for example
						// "5a" + "Mathe" gives "5aMathe". A subject without an entry adds nothing,
						// not even to Stunden.
						UZV uzv = mSchuljahr.UZVliste.GetUZV(klasse.Name + fs.Fachname);
						if (uzv == null)
							continue;
						// The correction is applied before summing, so 4 hours with a correction
						// of -0.5 add 3.5 to Stunden and 3.5 per counted teacher slot.
						float stunden = fs.Stunden + uzv.StundenKorrektur;
						ki.Stunden += stunden;
						// Hours are counted once per teacher slot, so two assigned teachers add
						// twice the subject's hours to Verplant while Stunden gets them once.
						for (int i = 0; i < uzv.AnzahlLehrer; i++)
						{
							string lehrer = uzv.GetLehrer(i);
							// Empty slots never count, and "---" counts (as planned) only inside a
							// coupling.
							if (lehrer == "" || (lehrer == "---" && uzv.Kopplung == ""))
								continue;
							// Inside a coupling every non-empty slot, even "?", counts as planned.
							if (lehrer == "?" && uzv.Kopplung == "")
								ki.Offen += stunden;
							else
								ki.Verplant += stunden;
						}
					}
				}
				mKlassenInfo.Add(ki);
			}
		}
		#endregion

		#region Grafikausgabe

		private void Panel_Info_Paint(object sender, PaintEventArgs e)
		{
			Graphics gr = e.Graphics;
			// Column x positions in pixels; the last one is only the right end of the header rule.
			float[] posx = { 8, 88, 248, 338, 418, 500 };
			float y = sFontRegular.GetHeight(gr);

			// Content height is the top margin plus rows of y+3, with 5 extra rows for headline
			// and header. For example, 20 classes at y=13 give 8 + 25*16 + 14 = 422.
			SetScrollbar(8 + (mKlassenInfo.Count + 5) * (y + 3) + 14);
			// Drawing starts shifted up by the scroll offset, so scrolling moves headline and
			// table together.
			float posy = 8 - VScrollBar.Value;

			gr.DrawString(sHeadline, sFontBold, sTextBrush, posx[0], posy);
			posy += 2 * sFontBold.GetHeight(gr);
			posy = ZeichneTabellenkopf(gr, sFontBold, sFontRegular, sTextBrush, sLinePen, posx, posy);
			foreach (KlassenInfo ki in mKlassenInfo)
				posy = ZeichneTabellenZeile(ki, gr, sFontRegular, sTextBrush, posx, posy);
		}

		private float ZeichneTabellenkopf(Graphics gr, Font fonth, Font fontt, Brush brush, Pen pen,
			float[] posx, float posy)
		{
			// Bildschirm in Pixeln (3), Druck in Millimetern (1)
			float dy = (gr.PageUnit == GraphicsUnit.Pixel) ? 3 : 1;

			gr.DrawString("Klasse",         fonth, brush, posx[0], posy);
			gr.DrawString("Klassenleitung", fonth, brush, posx[1], posy);
			gr.DrawString("Stunden",        fonth, brush, posx[2], posy);
			gr.DrawString("Verplant",       fonth, brush, posx[3], posy);
			gr.DrawString("Offen",          fonth, brush, posx[4], posy);
			posy += fontt.GetHeight(gr) + dy;
			gr.DrawLine(pen, posx[0], posy, posx[5], posy);
			// The extra unit keeps the first row clear of the rule.
			return posy + 1;
		}

		private float ZeichneTabellenZeile(KlassenInfo ki, Graphics gr, Font fontt, Brush brush,
			float[] posx, float posy)
		{
			float dy = (gr.PageUnit == GraphicsUnit.Pixel) ? 3 : 1;

			gr.DrawString(ki.Klasse,                    fontt, brush, posx[0], posy);
			gr.DrawString(ki.Lehrer,                    fontt, brush, posx[1], posy);
			gr.DrawString(ki.Stunden.ToString("0.##"),  fontt, brush, posx[2], posy);
			gr.DrawString(ki.Verplant.ToString("0.##"), fontt, brush, posx[3], posy);
			gr.DrawString(ki.Offen.ToString("0.##"),    fontt, brush, posx[4], posy);
			return posy + fontt.GetHeight(gr) + dy;
		}
		#endregion

		#region Daten drucken

		/// <summary>
		/// Druckbereich berechnen und Druck von vorn beginnen.
		/// </summary>
		protected void PrintDoc_BeginPrint(object sender, PrintEventArgs e)
		{
			CalculatePrintArea();
			Prt_AktSeite = 1;
			Prt_AktKlasse = 0;
		}

		private void PrintDoc_PrintPage(object sender, PrintPageEventArgs e)
		{
			Prt_G = e.Graphics;
			// Millimeter units make the posx offsets below, and the dy of the shared drawing
			// methods, 1 mm.
			Prt_G.PageUnit = GraphicsUnit.Millimeter;

			Pen   pen   = new Pen(Brushes.Black, 0.1f);
			Brush brush = new SolidBrush(Color.Black);
			Brush brushhintergrund = new SolidBrush(Color.LightGray);

			Drucken.druckeSeitenKopf("EasyTime Unterrichtsverteilung", mSchuldaten.Name, sHeadline,
				Prt_AktSeite, Prt_AnzSeiten, Prt_G, Drucken.Fontt, brush, pen,
				Prt_mmPrintArea.Left, Prt_mmPrintArea.Top, Prt_mmPrintArea.Width);
			Drucken.druckeWasserzeichen("Version " + UZV_Environment.ProgrammVersion, "Demo-Version",
				Prt_G, Drucken.Fontw, brushhintergrund,
				Prt_mmPrintArea.Left, Prt_mmPrintArea.Top + 70, Prt_mmPrintArea.Width);

			float x = Prt_mmPrintArea.Left;
			float[] posx = { x, x + 20, x + 60, x + 85, x + 110, x + 130 };
			float posy = Prt_mmPrintArea.Top + Drucken.TextTop;

			// The headline and school year appear only on the first page; later pages begin with
			// the table header.
			if (Prt_AktSeite <= 1)
			{
				Prt_G.DrawString(sHeadline, Drucken.Fonth1, brush, posx[0], posy);
				posy = posy + Drucken.Fonth1.GetHeight(Prt_G) + Drucken.Fontt.GetHeight(Prt_G);
				Prt_G.DrawString("Schuljahr " + mSchuljahr.Name, Drucken.Fonth2, brush, posx[0], posy);
				posy = posy + Drucken.Fonth2.GetHeight(Prt_G) + Drucken.Fontt.GetHeight(Prt_G);
			}
			posy = ZeichneTabellenkopf(Prt_G, Drucken.Fonttb, Drucken.Fontt, brush, pen, posx, posy);

			while (Prt_AktKlasse < mKlassenInfo.Count)
			{
				// Ist die Seite voll, kommt die Zeile auf die nächste Seite.
				if (posy + 2 * Drucken.Fontt.GetHeight(Prt_G) > Prt_mmPrintArea.Top + Prt_mmPrintArea.Height)
				{
					// The row that did not fit is not drawn; Prt_AktKlasse still points to it, so
					// the next PrintPage call starts with it. A row needs room for two line
					// heights before the bottom of the print area.
					e.HasMorePages = true;
					Prt_AktSeite++;
					return;
				}
				posy = ZeichneTabellenZeile(mKlassenInfo[Prt_AktKlasse], Prt_G, Drucken.Fontt, brush, posx, posy);
				Prt_AktKlasse++;
			}
		}
		#endregion

		#region Daten speichern

		/// <summary>
		/// Numbers use "0.##", so 4 is written without decimals and 3.5 keeps one, in the same
		/// column order as the screen table.
		/// </summary>
		protected override StringCollection GetDatenFuerSpeichern(string dateiname)
		{
			StringCollection list = new StringCollection();
			list.AddRange(DateiKopf());
			list.Add(sHeadline + ".");
			list.Add("");
			list.Add("Klasse\tKlassenleitung\tStunden\tVerplant\tOffen");
			list.Add("------------------------------------------------------------");
			foreach (KlassenInfo ki in mKlassenInfo)
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(ki.Klasse).Append("\t");
				sb.Append(ki.Lehrer).Append("\t");
				sb.Append(ki.Stunden.ToString("0.##")).Append("\t");
				sb.Append(ki.Verplant.ToString("0.##")).Append("\t");
				sb.Append(ki.Offen.ToString("0.##"));
				list.Add(sb.ToString());
			}
			list.Add("");
			return list;
		}
		#endregion
	}
}
