/*
 * Shows, prints and exports a per-teacher table of lesson hours for one school year.
 * ErstelleAusgabe must run first: it copies each teacher's hour figures from
 * mSchuljahr.Lehrerliste into mLehrerInfo, keyed by Kuerzel, and the screen, print and text
 * outputs all read from that table. Each output walks the teachers by index in Lehrerliste order
 * and looks each row up by Kuerzel. The screen and print paths share ZeichneTabellenkopf,
 * ZeichneTabellenZeile and ZeichneSummenZeile. Printing is paged through the Prt_ fields, which
 * BeginPrint resets and each PrintPage call advances.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using LorreTia;
using DorleTix;

namespace NorviRio
{
	/// <summary>
	/// Stundeninfo anzeigen.
	/// </summary>
	public class Form_StundenInfo : NorviRio.Form_BerichtsBasis
	{	/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Snapshot of one teacher's hour figures as shown in a table row; stundenZuHalten holds
		/// the hours still open, not the raw value from Lehrer.
		/// </summary>
		public struct LehrerInfo
		{
			public string name;
			public float stundenGesamt;
			public float stundenAbzug1;
			public float stundenAbzug2;
			public float stundenAusgleich;
			public float stundenVergeben;
			public float stundenZuHalten;
		};
		/// <summary>
		/// Maps Kuerzel to a boxed LehrerInfo; reading an entry unboxes a copy, so changing that
		/// copy does not change the stored value.
		/// </summary>
		Hashtable mLehrerInfo;

		public Form_StundenInfo()
			{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            mLehrerInfo = new Hashtable();

			//"besondere" Voreinstellung für Seitenränder (links größer, damit Lochung möglich ist)
			PrintDoc.DefaultPageSettings.Margins.Top	= 59;	// 59 = 2.5 cm
			PrintDoc.DefaultPageSettings.Margins.Bottom = 59;	
			PrintDoc.DefaultPageSettings.Margins.Left   = 79;	// 79 = 3.0 cm
			PrintDoc.DefaultPageSettings.Margins.Right  = 59;	// 59 = 2.5 cm
			PrintDoc.DefaultPageSettings.Landscape = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed designer components are released here; the base class handles the rest.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Wires PrintDoc's BeginPrint and PrintPage events and the panel's Paint event to this
		/// class, and sets Berichtstyp, which the print dialog later receives as the preselected
		/// report.
		/// </summary>
		private void InitializeComponent()
		{
			Panel_Info.SuspendLayout();
			this.SuspendLayout();
			// 
			// PrintDoc
			// 
			PrintDoc.DocumentName = "Lehrerliste";			
			PrintDoc.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.PrintDoc_BeginPrint);
			PrintDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDoc_PrintPage);
			// 
			// Panel_Info
			// 
			Panel_Info.Size = new System.Drawing.Size(698, 410);
			Panel_Info.Visible = true;			
			Panel_Info.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel_Info_Paint);
			// 
			// VScrollBar
			//			
			VScrollBar.Location = new System.Drawing.Point(678, 0);
			VScrollBar.Size = new System.Drawing.Size(16, 406);
			VScrollBar.Visible = true;
			// 
			// Lbl_Info
			// 
			Lbl_Info.Text = "In Diesem Fenster sehen Sie eine Liste aller Lehrkräfte. Angezeigt werden Kürzel, Langname und die Stndenzahlen.";
			Lbl_Info.Visible = true;			
			// 
			// Form_StundenInfo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);			
			Berichtstyp	= BerichtsTypen.LehrerStunden;
			this.ClientSize = new System.Drawing.Size(714, 503);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
														  Panel_Info,
														  Lbl_Info});
			ExportDateiName = "Lehrerliste";
			this.Name = "Form_StundenInfo";
			this.Text = "Lehrerliste mit Stundenübersicht";
			Panel_Info.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion


		#region Benuterservice: Drucken, Hilfe
		/// <summary>
		/// Druck-Click. 
		/// </summary>
		protected override void But_Drucken_Click(object sender, System.EventArgs e)
		{
			// Passes school data, years and this report type to the selection dialog and shows it
			// modally; this handler does not start PrintDoc itself.
			Form_Druckauswahl frm = new Form_Druckauswahl();
			frm.DXC_Schule = mSchuldaten;
			frm.DXC_Schuljahre = mSchuljahre;
			frm.DXC_BerichtGewaehlt = Berichtstyp;
			frm.ShowDialog();
		}


		#endregion
		#region Panel und Infobox

		/// <summary>
		/// Lehrerstundenliste.
		/// </summary>
		private void Panel_Info_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			float posx1, posx2, posx3, posx4, posx5, posx6, posx7, posx8, posx9, posy;
			posx1 = 8;	// x-Position lehrer_s
			posx2 = (posx1 + 60);	// x-Position lehrer_langs
			posx3 = (posx2 + 180);	// x-Position "Gesamt"
			posx4 = (posx3 + 70);	// x-Position "Ausgleich"
			posx5 = (posx4 + 70);	// x-Position "Verpflichtung"
			posx6 = (posx5 + 70);	// x-Position "v-Stunden"
			posx7 = (posx6 + 70);	// x-Position "verplant"
			posx8 = (posx7 + 70);	// x-Position "zh-Stunden"
			posx9 = (posx8 + 70);	// x-Position Scrollbar

			System.Drawing.Graphics gr = e.Graphics;
			float lineheight, height;
			lineheight = sFontRegular.GetHeight(gr);
			// Estimated content height that sizes the scrollbar. The five extra line heights cover
			// the title and header lines and the sum line, and 3 per teacher matches the pixel gap
			// added after each row. For example, 10 teachers with a 13-pixel line height give 8 +
			// 15*13 + 30 + 14 = 247.
			height = 8 + (mLehrerInfo.Count + 5) * lineheight + 3 * mLehrerInfo.Count + 14;
			SetScrollbar(height);
			// Subtracting the scroll value shifts all content up as the user scrolls down.
			posy = 8 - VScrollBar.Value;	// Ausgangsdesparung 8 Pixel.

			gr.DrawString("Übersicht über die Unterrichtszeiten der einzelnen Lehrkräfte.",
						   sFontBold, sTextBrush, posx1, posy);
			posy += (sFontBold.GetHeight(gr) * 2);
			
			posy = ZeichneTabellenkopf(gr, sFontBold, sFontRegular, sTextBrush, sLinePen,
											 posx1, posx2, posx3, posx4, posx5, posx6,
											 posx7, posx8, posx9, posy);

			// Rows follow Lehrerliste order; the hashtable only supplies the figures for each
			// Kuerzel.
			for (int i = 0; i < mLehrerInfo.Count; i++)
			{
				posy = ZeichneTabellenZeile(mSchuljahr.Lehrerliste.GetLehrer(i).Kuerzel, mLehrerInfo, 
									gr, sFontBold, sFontRegular, sTextBrush, sLinePen,
									posx1, posx2, posx3, posx4, posx5, posx6,
									posx7, posx8, posx9, posy); 
			}
			posy = ZeichneSummenZeile(mLehrerInfo, gr, sFontBold, sFontRegular, sTextBrush, sLinePen,
									posx1, posx2, posx3, posx4, posx5, posx6,
									posx7, posx8, posx9, posy); 

		}
		#endregion
		#region Daten sammeln und berechnen

		public override void ErstelleAusgabe(SchuljahrListe schuljahre,	Schuljahr schuljahr, 
														Schule schuldaten, DSProgressInfo progbar)
		{
			SetDaten(schuljahre, schuljahr, schuldaten);
			// With no school year or no teachers, mLehrerInfo stays empty, so the panel shows only
			// the title, headers and a zero sum line.
			if (null == mSchuljahr || 
				null == mSchuljahr.Lehrerliste || 
				0 == (mSchuljahr.Lehrerliste as ArrayList).Count)
			{
				return;
			}
			LehrerListe ll = mSchuljahr.Lehrerliste;
			LehrerInfo li;
			foreach (Lehrer l in ll as ArrayList)
			{
				li = new LehrerInfo();
				li.name			   = l.Name;
				li.stundenGesamt   = l.StundenGesamt;		// Gesamtzahl
				li.stundenAbzug1   = l.StundenAbzug1;		// Ermäßigungsstunden
				li.stundenAbzug2   = l.StundenAbzug2;		// sonstige Anrechnungsstunden
				li.stundenAusgleich= l.StundenAusgleich;	// Vorjahresausgleich
				li.stundenVergeben = l.StundenVergeben;	
				// Stores the remaining hours, e.g. 25 to hold with 20 already assigned gives 5.
				li.stundenZuHalten = l.StundenZuHalten - l.StundenVergeben;
				// Hashtable.Add throws ArgumentException when the key already exists, so each
				// Kuerzel must be unique and already present entries are not overwritten.
				mLehrerInfo.Add(l.Kuerzel, li);
			}
		}
		#endregion
		#region Grafikausgabe

		/// <summary>
		/// Draws the two header lines and a rule below them and returns the y position under the
		/// rule. The first line places upper words above their second-line labels. Lines advance by
		/// the text font height, not the header font height.
		/// </summary>
		private float ZeichneTabellenkopf(Graphics gr, 	
											System.Drawing.Font fonth, System.Drawing.Font fontt,
											Brush brush, Pen pen,
											float posx1, float posx2, float posx3, float posx4, float posx5,
											float posx6, float posx7, float posx8, float posx9, float posy)
		{
			float dy; 
			// The gap is 3 in pixel units and 1 in any other unit; the print path uses
			// millimetres, so there it is 1 mm.
			if (GraphicsUnit.Pixel == gr.PageUnit)
			{
				dy = 3;
			}
			else
			{
				dy = 1;
			}
			// Tabellenkopf
			gr.DrawString("Lehrkraft", fonth, brush, posx1, posy);
			gr.DrawString("Ausgleich", fonth, brush, posx4, posy);
			gr.DrawString("sonstige",  fonth, brush, posx6, posy);
			gr.DrawString("noch",      fonth, brush, posx8, posy);
			posy += fontt.GetHeight(gr);

			gr.DrawString("Kürzel",    fonth, brush, posx1, posy);
			gr.DrawString("Langname",  fonth, brush, posx2, posy);
			gr.DrawString("Gesamt",    fonth, brush, posx3, posy);
			gr.DrawString("Vorjahr",   fonth, brush, posx4, posy);
			gr.DrawString("Ermäßig.",  fonth, brush, posx5, posy);
			gr.DrawString("Verpfl.",   fonth, brush, posx6, posy);
			gr.DrawString("Verplant",  fonth, brush, posx7, posy);
			gr.DrawString("zu Halten", fonth, brush, posx8, posy);
			posy += fontt.GetHeight(gr);
			posy += dy;
			gr.DrawLine(pen, posx1, posy, posx9, posy);
			posy += 1;
			return posy;
		}

		private float ZeichneTabellenZeile(string lehrer_s, Hashtable lil, Graphics gr,	
											System.Drawing.Font fonth, System.Drawing.Font fontt,
											Brush brush, Pen pen,
											float posx1, float posx2, float posx3, float posx4, float posx5,
											float posx6, float posx7, float posx8, float posx9, float posy)
		{
			// An unknown key returns null, and unboxing null into the struct throws
			// NullReferenceException, so every Kuerzel drawn must have been added by
			// ErstelleAusgabe.
			LehrerInfo li = (LehrerInfo) lil[lehrer_s];
			float dy; 
			if (GraphicsUnit.Pixel == gr.PageUnit)
			{
				dy = 3;
			}
			else
			{
				dy = 1;
			}

			gr.DrawString(lehrer_s, fontt, brush, posx1, posy);				// Lehrerkürzel
			gr.DrawString(li.name, fontt, brush, posx2, posy);				// Lehrerlangname
			// The "0.##" format prints at most two decimals with the current culture's separator,
			// e.g. 12.5 becomes "12.5", 3.333 becomes "3.33" and 4 becomes "4".
			gr.DrawString((li.stundenGesamt    ).ToString("0.##"), fontt, brush, posx3, posy);	// Gesamt
			gr.DrawString((li.stundenAusgleich ).ToString("0.##"), fontt, brush, posx4, posy);	// Ausgleich
			gr.DrawString((li.stundenAbzug1    ).ToString("0.##"), fontt, brush, posx5, posy);	// Verpflichtungbonus
			gr.DrawString((li.stundenAbzug2    ).ToString("0.##"), fontt, brush, posx6, posy);	// val-Bonus
			// The assigned and still-open hours use the header font to make them stand out from
			// the other figures.
			gr.DrawString((li.stundenVergeben  ).ToString("0.##"), fonth, brush, posx7, posy);	// bislang verplant
			gr.DrawString((li.stundenZuHalten ).ToString("0.##"), fonth, brush, posx8, posy);	// Soll
			posy += fontt.GetHeight(gr);
			posy += dy;
			
			return posy;
		}
		private float ZeichneSummenZeile(Hashtable lil, Graphics gr,	
										System.Drawing.Font fonth, System.Drawing.Font fontt,
										Brush brush, Pen pen,
										float posx1, float posx2, float posx3, float posx4, float posx5,
										float posx6, float posx7, float posx8, float posx9, float posy)
		{
			// A fresh struct starts with every figure at zero, so an empty table yields a sum row
			// of zeros.
			LehrerInfo li = new LehrerInfo();
			float      dy; 
			if (GraphicsUnit.Pixel == gr.PageUnit)
			{
				dy = 3;
			}
			else
			{
				dy = 1;
			}

			// Hashtable order is unspecified, but that does not matter for the sums.
			foreach (LehrerInfo l in lil.Values)
			{
				li.stundenGesamt   = li.stundenGesamt   + l.stundenGesamt;		// Gesamtzahl
				li.stundenAusgleich= li.stundenAusgleich+ l.stundenAusgleich;	// Vorjahresausgleich
				li.stundenAbzug1   = li.stundenAbzug1   + l.stundenAbzug1;		// Ermäßigungsstunden
				li.stundenAbzug2   = li.stundenAbzug2   + l.stundenAbzug2;		// sonstige Anrechnungsstunden
				li.stundenVergeben = li.stundenVergeben + l.stundenVergeben;	
				li.stundenZuHalten = li.stundenZuHalten + l.stundenZuHalten;
			}
			// The rule is drawn one gap below the last row, and the label starts one unit below
			// the rule.
			posy += dy;
			gr.DrawLine(pen, posx1, posy, posx9, posy);
			posy++;

			gr.DrawString("Summe", fonth, brush, posx1, posy);
			gr.DrawString((li.stundenGesamt    ).ToString("0.##"), fontt, brush, posx3, posy);	// Gesamt
			gr.DrawString((li.stundenAusgleich ).ToString("0.##"), fontt, brush, posx4, posy);	// Ausgleich
			gr.DrawString((li.stundenAbzug1    ).ToString("0.##"), fontt, brush, posx5, posy);	// Verpflichtungbonus
			gr.DrawString((li.stundenAbzug2    ).ToString("0.##"), fontt, brush, posx6, posy);	// val-Buonus
			gr.DrawString((li.stundenVergeben  ).ToString("0.##"), fonth, brush, posx7, posy);	// bislang verplant
			gr.DrawString((li.stundenZuHalten ).ToString("0.##"), fonth, brush, posx8, posy);	// Soll
			posy += fontt.GetHeight(gr);
			return posy;		
		}
		
		#endregion
		#region Daten drucken

		private int Prt_AktLehrer;						// Lehrerzähler
		protected int	Prt_AnzSeiten;					// m-Anzahl der Seiten für dieses Schuljahr 
		protected int	Prt_AktSeite;					// Gerade bearbeitete Seite
		
		/// <summary>
		/// Druckbereich berechnen und Druck von vorn beginnen.
		/// </summary>
		protected void PrintDoc_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			CalculatePrintArea();
			Prt_AktSeite = 1;
			Prt_AktLehrer = 0;
		}

		/// <summary>
		/// Für alle Lehrer, Tabellenzeilen erzeugen.
		/// </summary>
		private void PrintDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Switching to millimetres makes all x and y values below, including the print area
			// and column offsets, millimetre values.
			Prt_G = e.Graphics;
			Prt_G.PageUnit = GraphicsUnit.Millimeter;	
			int anzLehrer = (mSchuljahr.Lehrerliste as ArrayList).Count;

			float posx1, posx2, posx3, posx4, posx5, posx6, posx7, posx8, posx9, posy, posdy;

			Pen pprint	    = new Pen(Brushes.Black, 0.1f);
			Brush bprint    = new SolidBrush(Color.Black);
			Brush bprintwz	= new SolidBrush(Color.LightGray);

			Drucken.druckeSeitenKopf("EasyTime Unterrichtsverteilung",
									mSchuldaten.Name, "Lehrerliste mit Stundenzahlen", 
									Prt_AktSeite, Prt_AnzSeiten,
									Prt_G, Drucken.Fontt, bprint, pprint,
									Prt_mmPrintArea.Left, Prt_mmPrintArea.Top,
									Prt_mmPrintArea.Width);
			// The watermark is placed 70 mm below the top of the print area on every page.
			Drucken.druckeWasserzeichen("Version " + FennoTec.UZV_Environment.ProgrammVersion,
									"Demo-Version", Prt_G, Drucken.Fontw, bprintwz,
									Prt_mmPrintArea.Left, Prt_mmPrintArea.Top + 70,
									Prt_mmPrintArea.Width);

			posx1 = Prt_mmPrintArea.Left; 		// Kürzel
			posx2 = posx1 + 15;		// Langname
			posx3 = posx2 + 60;		// Gesamt
			posx4 = posx3 + 18;		// Ausgleich
			posx5 = posx4 + 18;		// Ermäßigung
			posx6 = posx5 + 18;		// Verpflichtung
			posx7 = posx6 + 18;		// verplant
			posx8 = posx7 + 18;		// zu halten
			posx9 = posx8 + 18;		// Linienende
			
			// posdy is the space that must remain below posy before another row is started; by
			// default it is two text lines.
			posy   = Prt_mmPrintArea.Top + Drucken.TextTop; 
			posdy = 2 * Drucken.Fontt.GetHeight(Prt_G);

			// Bei der ersten Seite: Überschrift und Kopfdaten
			if (Prt_AktSeite <= 1)
			{
				Prt_G.DrawString("Übersicht über die Unterrichtszeiten der einzelnen Lehrkräfte",
							 Drucken.Fonth1, bprint, posx1, posy);
				posy = posy + Drucken.Fonth1.GetHeight(Prt_G) + Drucken.Fontt.GetHeight(Prt_G);
				Prt_G.DrawString("Schuljahr " + mSchuljahr.Name,
							 Drucken.Fonth2, bprint, posx1, posy);
				posy = posy + Drucken.Fonth2.GetHeight(Prt_G) + Drucken.Fontt.GetHeight(Prt_G);
			}
			// Header labels from the Gesamt column on are drawn 5 mm left of the values below
			// them.
			posy = ZeichneTabellenkopf(Prt_G, Drucken.Fonttb, Drucken.Fontt, 
											bprint, pprint,
											posx1, posx2, posx3 - 5, posx4 - 5, posx5 - 5, posx6 - 5,
											posx7 - 5, posx8 - 5, posx9 - 5, posy);

			// solange Zeilen drucken, bis diese Seite voll ist.
			while (Prt_AktLehrer < anzLehrer)
			{
				// Ist es die letzte Zeile, ist wahrscheinlich für die Ziffern mehr Platz erforderlich.
				if ((anzLehrer - Prt_AktLehrer) < 3)
				{
					// Once fewer than three teachers remain, the reserve grows to five lines, so
					// the final rows are only started where the sum line after them also fits.
					posdy = 5 * Drucken.Fontt.GetHeight(Prt_G);
				}
				// es muss noch abgerufen und gedruckt werden
				// Prüfen, ob das Ende des bedruckbaren Bereichs erreicht ist, 
				// also der nächste Datensatz auf die nächste Seite soll.
				if (posy + posdy > Prt_mmPrintArea.Top + Prt_mmPrintArea.Height)
				{
					// Returning with HasMorePages set makes PrintDocument call this handler again;
					// Prt_AktLehrer keeps its value, so the next page resumes at the same teacher.
					e.HasMorePages = true;	// nächste Seite wird gedruckt
					Prt_AktSeite++;
					return;					// Methode 	
				}
				// Zeile drucken, und dabei den y-Wert zurückbekommen.
				// posy übergeben und neuen Wert herausholen
				posy = ZeichneTabellenZeile(mSchuljahr.Lehrerliste.GetLehrer(Prt_AktLehrer).Kuerzel, 
									mLehrerInfo, Prt_G, 
									Drucken.Fonttb, Drucken.Fontt, 
									bprint, pprint,
									posx1, posx2, posx3, posx4, posx5, posx6,
									posx7, posx8, posx9, posy); 
				// This counter persists across pages and is reset only in BeginPrint.
				Prt_AktLehrer++;		// nächsten Lehrer zeichnen/drucken.
			}

			// Summenzeile //
			posy = ZeichneSummenZeile(mLehrerInfo, Prt_G, Drucken.Fonttb, Drucken.Fontt, 
									bprint, pprint,
									posx1, posx2, posx3, posx4, posx5, posx6,
									posx7, posx8, posx9 - 5, posy); 

		}
		#endregion
		#region Daten speichern und laden

		/// <summary>
		/// Builds the plain-text export line by line: the base class file header, the title, a
		/// blank line, two header lines, a dashed rule, one line per teacher and a final blank
		/// line.
		/// </summary>
		protected override StringCollection GetDatenFuerSpeichern(string dateiname)
		{
			StringCollection sl = new StringCollection();	
			sl.AddRange(Form_BerichtsBasis.DateiKopf());
			sl.Add("Übersicht über die Unterrichtszeiten der einzelnen Lehrkräfte.");
			sl.Add("");
			sl.Add("Lehrkraft\t\t\t\t  Ausgleich\t     sonstige\t\t   noch");
			sl.Add("Kürzel\tLangname\t\tGesamt\t  Vorjahr    Ermäßig.  Verpfl.\tVerplant   zu Halten");
			sl.Add("----------------------------------------------------------------------------------------------");
			string lehrer;
			LehrerInfo li;
			System.Text.StringBuilder sb;
			for (int i = 0; i < mLehrerInfo.Count; i++)
			{
				sb = new System.Text.StringBuilder();
				lehrer = mSchuljahr.Lehrerliste.GetLehrer(i).Kuerzel;
				li     = (LehrerInfo) mLehrerInfo[lehrer];
				sb.Append(lehrer).Append("\t");
				// The long name is left-aligned and padded to 25 characters so the figures start
				// in the same column; the other columns rely on tab stops.
				sb.Append(string.Format("{0,-25}", li.name)); 
				sb.Append((li.stundenGesamt    ).ToString("0.##")).Append("\t\t");
				sb.Append((li.stundenAusgleich ).ToString("0.##")).Append("\t");
				sb.Append((li.stundenAbzug1    ).ToString("0.##")).Append("\t");
				sb.Append((li.stundenAbzug2    ).ToString("0.##")).Append("\t   ");
				sb.Append((li.stundenVergeben  ).ToString("0.##")).Append("\t\t");
				sb.Append((li.stundenZuHalten  ).ToString("0.##"));
				sl.Add(sb.ToString());
			}
			sl.Add("");
			return sl;
		}
		#endregion
	}
}
