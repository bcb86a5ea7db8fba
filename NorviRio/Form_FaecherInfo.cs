/*
 * Builds and shows a per-subject report of teaching hours, split into open, assigned and coupled
 * hours, and draws the same table on screen, in a text export and on printed pages.
 * ErstelleAusgabe must run first, because it sets mFaecher and fills mFaecherinfo, and the paint,
 * export and print routines all read both of them. The draw helpers each take a y position and
 * return the next free one, so screen and printer share the same row layout. Printing spreads the
 * rows over several pages by keeping the next subject index in Prt_AktFach between PrintPage
 * calls.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Drawing.Printing;
using FennoTec;
using DorleTix;
using LorreTia;

namespace NorviRio
{
	/// <summary>
	/// Übersicht über die Unterrichtszeiten der einzelnen Fächer.
	/// </summary>
	public class Form_FaecherInfo : Form_BerichtsBasis
	{
		// Fachinformationen

		
		public struct FachInfo
		{
			public string name;
			public float vergeben1; // direkt vergeben
			public float vergeben2;// direkt vergeben
			/// <summary>
			/// The "1" fields count the hours of every teacher of an assignment. The "2" fields
			/// count only the hours of the second and later teachers, so the "2" value is never
			/// larger than the matching "1" value.
			/// </summary>
			public float offen1;
			public float offen2;
			public float gekoppelt1;
			public float gekoppelt2;
			/// <summary>
			/// Gesamt is open plus assigned and leaves coupled hours out.
			/// </summary>
			public float gesamt1;
			public float gesamt2;
			
			public FachInfo(string name)
			{
				this.name = name;
				offen1=0.0f;
				offen2=0.0f;
				vergeben1=0.0f;
				vergeben2=0.0f;
				gekoppelt1=0.0f;
				gekoppelt2=0.0f;
				gesamt1=0.0f;
				gesamt2=0.0f;
			}
		}

		/// <summary>
		/// Maps each subject's Kuerzel to a boxed FachInfo. Because FachInfo is a struct, reading
		/// an entry gives a copy, and any change must be written back under the same key.
		/// </summary>
		private Hashtable mFaecherinfo;

		private FaecherListe mFaecher = null;

		private static string sHeadline = "Übersicht über die Unterrichtszeiten der einzelnen Fächer.";
		private static string[] sInfoKopf ={"Die Stundenzahlen geben den Unterricht aller Lehrkräfte in einer Klasse an. Ein zweistündiges",
											  "Fach, das von zwei Lehrkräften unterrichtet wird, geht also mit vier Stunden in die Unterrichts-",
											  "zeiten ein.",
											  "In der zweiten Zeile steht jeweils der Untericht, der bei Teamunterrricht von den zusätzlichen",
											  "Lehrkräften geleistet wird."};

		#region Druckausgabe

		private int Prt_AnzSeiten;
		private int Prt_AktSeite;
		private int Prt_AktFach;	// bereits gedruckte Fächer


		#endregion
		
		#region Methoden

	
		#region Formular-Routinen

		// Konstruktoren

		public Form_FaecherInfo() : base()
		{
			// 
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The table is created once here and only filled by ErstelleAusgabe.
			mFaecherinfo = new Hashtable();
			
			// Standard-Seiteneinstellungen
			this.PrintDoc.DefaultPageSettings.Margins.Top = 59;	// Hundertstel
			this.PrintDoc.DefaultPageSettings.Margins.Bottom = 59;
			this.PrintDoc.DefaultPageSettings.Margins.Left = 79;
			this.PrintDoc.DefaultPageSettings.Margins.Right = 59;
			this.PrintDoc.DefaultPageSettings.Landscape = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is released here. The base class does the rest of the
			// cleanup.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region WindowsFormDesigner generated -Komponenten

		//Required by WinForms Designer
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Panel_Info.SuspendLayout();
			this.SuspendLayout();
			// 
			// PrintDoc
			// 
			this.PrintDoc.DocumentName = "Fächerübersicht";
			this.PrintDoc.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.PrintDoc_BeginPrint);
			this.PrintDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDoc_PrintPage);
			// 
			// Panel_Info
			// 
			this.Panel_Info.Size = new System.Drawing.Size(602, 410);
			this.Panel_Info.Visible = true;
			this.Panel_Info.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel_Info_Paint);
			// 
			// VScrollBar
			// 
			this.VScrollBar.Location = new System.Drawing.Point(582, 0);
			this.VScrollBar.Size = new System.Drawing.Size(16, 406);
			this.VScrollBar.Visible = true;
			// 
			// Lbl_Info
			// 
			this.Lbl_Info.Text = "In diesem Fenster werden Ihnen die Unterrichtszeiten in den einzelnen Fächern angezeigt.";
			this.Lbl_Info.Visible = true;
			// 
			// Form_FaecherInfo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.Berichtstyp = BerichtsTypen.Faecher;
			this.ClientSize = new System.Drawing.Size(616, 501);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.Lbl_Info,
																		  this.Panel_Info});
			this.ExportDateiName = "Faecheruebersicht";
			this.Name = "Form_FaecherInfo";
			this.Text = "Fächerübersicht";
			this.Panel_Info.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		#endregion

		#region Ausgabe

		/// <summary>
		/// Berechnet die Stundenzahlen aller Fächer
		/// </summary>
		public void ErstelleAusgabe(SchuljahrListe schuljahre, Schuljahr schuljahr, FaecherListe faecher, Schule schuldaten, DSProgressInfo progbar)
		{
			// SetDaten stores the school year data, and mSchuljahr is read from it in the loop
			// below.
			SetDaten(schuljahre, schuljahr, schuldaten);
			mFaecher = faecher;
			FachInfo info;
			float stunden;

			// Fachliste aufbauen
			foreach( Fach fach in mFaecher )
			{
				info = new FachInfo(fach.Name);
				// Hashtable.Add throws on a duplicate key, so every Kuerzel in the subject list
				// must be unique.
				mFaecherinfo.Add(fach.Kuerzel, info);
			}

			// Stunden der Unterrichtsverteilung aufsummieren
			foreach( UZV uzv in ((Hashtable)mSchuljahr.UZVliste).Values )
			{
				// Assignments whose subject is not in the list are skipped, and so are those with
				// zero hours.
				if( mFaecherinfo.ContainsKey(uzv.Fach) )
				{
					stunden = mSchuljahr.GetUZVStundenzahl(uzv);
					if( stunden != 0.0f )
					{
						info = (FachInfo)mFaecherinfo[uzv.Fach];
						// Each teacher adds the assignment's hours once, and every teacher after
						// the first also adds them to the "2" field. For example, with 2 teachers,
						// 2 hours and named teachers, vergeben1 grows by 4 and vergeben2 by 2. The
						// coupling test looks at the whole assignment, but the name test is made
						// per teacher. A named first teacher and a "?" second teacher therefore
						// put 2 hours into vergeben1 and 2 into both offen1 and offen2.
						for( int lehrer = 0; lehrer < uzv.AnzahlLehrer; lehrer++ )
						{
							if( uzv.Kopplung != "" )
							{
								if( lehrer != 0 )
								{
									info.gekoppelt2 += stunden;
								}
								info.gekoppelt1 += stunden;
							}
							else if( uzv.GetLehrer(lehrer) != "" && uzv.GetLehrer(lehrer) != "?" )
							{
								if( lehrer != 0 )
								{
									info.vergeben2 += stunden;
								}
								info.vergeben1 += stunden;
							}
							else
							{
								if( lehrer != 0 )
								{
									info.offen2 += stunden;
								}
								info.offen1 += stunden;
							}
						}
						// Writes the changed copy back into the table. Without this line the sums
						// would be lost.
						mFaecherinfo[uzv.Fach] = info;
					}
				}
			}

			// Gesamtstunden (ohne Kopplungen)
			for( int i = 0; i < mFaecher.Count; i++ )
			{
				if( mFaecherinfo.ContainsKey(mFaecher.GetFach(i).Kuerzel) )
				{
					info = (FachInfo)mFaecherinfo[mFaecher.GetFach(i).Kuerzel];
					info.gesamt1 = info.offen1 + info.vergeben1;
					info.gesamt2 = info.offen2 + info.vergeben2;
					mFaecherinfo[mFaecher.GetFach(i).Kuerzel] = info;
				}
			}
		}

		private void Panel_Info_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			float x1, x2, x3, x4, x5, x6, posy, hoehe, zeilenhoehe;
			Graphics gr = e.Graphics;

			zeilenhoehe = sFontRegular.GetHeight(gr);
			// Estimates the full content height for the scrollbar: two text lines per subject,
			// eleven lines for the header and sum, and three pixels of spacing per subject. With
			// 10 subjects and a 13-pixel line this gives 8 + 31*13 + 30 + 9 = 450.
			hoehe = 8f + (2f * mFaecher.Count + 11f) * zeilenhoehe + 3f * mFaecher.Count + 9f;
			SetScrollbar(hoehe);

			// Subtracting the scroll value moves all content up as the user scrolls.
			posy = 8f - VScrollBar.Value;
			x1 = 8f;
			x2 = x1 + 260f;
			x3 = x2 + 70f;
			x4 = x3 + 70f;
			x5 = x4 + 70f;
			x6 = x5 + 70f;

			gr.DrawString(sHeadline, sFontBold, sTextBrush, x1, posy);
			posy += 2f * sFontBold.GetHeight(gr);
			posy = ZeichneInfokopf(gr, sFontBold, sFontRegular, sTextBrush, sLinePen, x1, posy);
			posy = ZeichneTabellenkopf(gr, sFontBold, sFontRegular, sTextBrush, sLinePen, x1, x2, x3, x4, x5, x6, posy);
			for( int i = 0; i < mFaecher.Count; i++ )
			{
				posy = ZeichneTabellenZeile(mFaecher.GetFach(i).Kuerzel, mFaecherinfo, gr, sFontBold, sFontRegular, sTextBrush, sLinePen, x1, x2, x3, x4, x5, x6, posy);
			}
			posy = ZeichneSummenZeile(mFaecherinfo, gr, sFontBold, sFontRegular, sTextBrush, sLinePen, x1, x2, x3, x4, x5, x6, posy);
		}

		private float ZeichneInfokopf(Graphics gr, Font fonth, Font fontt, Brush brush, Pen pen, float posx, float posy)
		{
			foreach( string zeile in sInfoKopf )
			{
				gr.DrawString(zeile, fontt, brush, posx, posy);
				posy += fontt.GetHeight(gr);
			}
			// The extra line height leaves a blank line between the text block and the table.
			posy += fontt.GetHeight(gr);
			return posy;
		}

		private float ZeichneTabellenkopf(Graphics gr, Font fonth, Font fontt, Brush brush, Pen pen, float posx1, float posx2, float posx3, float posx4, float posx5, float posx6, float posy)
		{
			float abstand;
			// Screen drawing uses pixels, while printing sets millimeters, so the gap is 3 pixels
			// on screen and 1 mm on paper.
			if( gr.PageUnit == GraphicsUnit.Pixel )
			{
				abstand = 3f;
			}
			else
			{
				abstand = 1f;
			}

			gr.DrawString("Fach", fonth, brush, posx1, posy);
			gr.DrawString("Offen", fonth, brush, posx2, posy);
			gr.DrawString("Vergeben", fonth, brush, posx3, posy);
			gr.DrawString("Gekoppelt", fonth, brush, posx4, posy);
			gr.DrawString("Gesamt", fonth, brush, posx5, posy);
			posy += fontt.GetHeight(gr);
			gr.DrawString("(o. Koppl.)", fonth, brush, posx5, posy);
			posy += fontt.GetHeight(gr);
			posy += abstand;
			// The rule runs from the first column to x6, the right edge of the table.
			gr.DrawLine(pen, posx1, posy, posx6, posy);
			posy++;
			return posy;
		}

		private float ZeichneTabellenZeile(string fach_s, Hashtable fil, Graphics gr, Font fonth, Font fontt, Brush brush, Pen pen, float posx1, float posx2, float posx3, float posx4, float posx5, float posx6, float posy)
		{
			FachInfo info;
			float abstand;
			if( gr.PageUnit == GraphicsUnit.Pixel )
			{
				abstand = 3f;
			}
			else
			{
				abstand = 1f;
			}

			// The cast assumes the key exists. This holds for subjects taken from mFaecher,
			// because ErstelleAusgabe added each one of them.
			info = (FachInfo)fil[fach_s];
			gr.DrawString(fach_s + " (" + info.name + ")", fontt, brush, posx1, posy);
			// The "0.##" format shows at most two decimals and drops trailing zeros, so 4 becomes
			// "4" and 1.333 becomes "1.33".
			gr.DrawString(info.offen1.ToString("0.##"), fontt, brush, posx2, posy);
			gr.DrawString(info.vergeben1.ToString("0.##"), fontt, brush, posx3, posy);
			gr.DrawString(info.gekoppelt1.ToString("0.##"), fontt, brush, posx4, posy);
			gr.DrawString(info.gesamt1.ToString("0.##"), fontt, brush, posx5, posy);
			posy += fontt.GetHeight(gr);
			gr.DrawString(info.offen2.ToString("0.##"), fontt, brush, posx2, posy);
			gr.DrawString(info.vergeben2.ToString("0.##"), fontt, brush, posx3, posy);
			gr.DrawString(info.gekoppelt2.ToString("0.##"), fontt, brush, posx4, posy);
			gr.DrawString(info.gesamt2.ToString("0.##"), fontt, brush, posx5, posy);
			posy += fontt.GetHeight(gr);
			posy += abstand;
			return posy;
		}

		private float ZeichneSummenZeile(Hashtable fil, Graphics gr, Font fonth, Font fontt, Brush brush, Pen pen, float posx1, float posx2, float posx3, float posx4, float posx5, float posx6, float posy)
		{
			// The default struct constructor sets all sums to zero. Its name stays null and is
			// never drawn.
			FachInfo summe = new FachInfo();
			float abstand;
			if( gr.PageUnit == GraphicsUnit.Pixel )
			{
				abstand = 3f;
			}
			else
			{
				abstand = 1f;
			}

			// Sums every entry in the table, not only the rows drawn so far. This makes the
			// printed sum complete even though rows are spread over several pages.
			foreach( FachInfo info in fil.Values )
			{
				summe.offen1 += info.offen1;
				summe.offen2 += info.offen2;
				summe.vergeben1 += info.vergeben1;
				summe.vergeben2 += info.vergeben2;
				summe.gekoppelt1 += info.gekoppelt1;
				summe.gekoppelt2 += info.gekoppelt2;
				summe.gesamt1 += info.gesamt1;
				summe.gesamt2 += info.gesamt2;
			}

			posy += abstand;
			gr.DrawLine(pen, posx1, posy, posx6, posy);
			posy++;
			gr.DrawString("Summe", fonth, brush, posx1, posy);
			gr.DrawString(summe.offen1.ToString("0.##"), fontt, brush, posx2, posy);
			gr.DrawString(summe.vergeben1.ToString("0.##"), fontt, brush, posx3, posy);
			gr.DrawString(summe.gekoppelt1.ToString("0.##"), fontt, brush, posx4, posy);
			gr.DrawString(summe.gesamt1.ToString("0.##"), fontt, brush, posx5, posy);
			posy += fontt.GetHeight(gr);
			gr.DrawString(summe.offen2.ToString("0.##"), fontt, brush, posx2, posy);
			gr.DrawString(summe.vergeben2.ToString("0.##"), fontt, brush, posx3, posy);
			gr.DrawString(summe.gekoppelt2.ToString("0.##"), fontt, brush, posx4, posy);
			gr.DrawString(summe.gesamt2.ToString("0.##"), fontt, brush, posx5, posy);
			posy += fontt.GetHeight(gr);
			return posy;
		}

		/// <summary>
		/// Liefert die Daten für den Export als Text
		/// </summary>
		protected override StringCollection GetDatenFuerSpeichern(string dateiname)
		{
			string kuerzel;
			FachInfo info;
			StringCollection daten = new StringCollection();

			// Follows the screen layout (headline, info text, header, two lines per subject) but
			// uses tabs for columns. Unlike the screen and printed output, it has no sum line.
			daten.AddRange(DateiKopf());
			daten.Add(sHeadline);
			daten.Add("");
			daten.AddRange(sInfoKopf);
			daten.Add("");
			daten.Add("Fach\t\t\t\t\tOffen  Vergeben    Gekoppelt  Gesamt");
			daten.Add("\t\t\t\t\t\t\t\t(ohne Kopplungen)");
			daten.Add("-----------------------------------------------------------------------------------");

			StringBuilder zeile;
			for( int i = 0; i < mFaecher.Count; i++ )
			{
				zeile = new StringBuilder();
				kuerzel = mFaecher.GetFach(i).Kuerzel;
				info = (FachInfo)mFaecherinfo[kuerzel];
				// Pads the subject label to 32 characters, so the tab after it lands in a fixed
				// column for most labels.
				zeile.Append(string.Format("{0,-32}", kuerzel + " (" + info.name + ")")).Append("\t");
				zeile.Append(info.offen1.ToString("0.##")).Append("\t");
				zeile.Append(info.vergeben1.ToString("0.##")).Append("\t\t");
				zeile.Append(info.gekoppelt1.ToString("0.##")).Append("\t");
				zeile.Append(info.gesamt1.ToString("0.##"));
				daten.Add(zeile.ToString());

				zeile = new StringBuilder();
				// The second line starts with blank tabs so its values line up under the first
				// line's numbers.
				zeile.Append("\t\t\t\t\t");
				zeile.Append(info.offen2.ToString("0.##")).Append("\t");
				zeile.Append(info.vergeben2.ToString("0.##")).Append("\t\t");
				zeile.Append(info.gekoppelt2.ToString("0.##")).Append("\t");
				zeile.Append(info.gesamt2.ToString("0.##"));
				daten.Add(zeile.ToString());
			}
			daten.Add("");
			return daten;
		}

		#endregion

		#region Druckfunktionalität

		/// <summary>
		/// Opens the print selection dialog with this report preselected, instead of printing this
		/// document directly.
		/// </summary>
		protected override void But_Drucken_Click(object sender, System.EventArgs e)
		{
			Form_Druckauswahl druckauswahl = new Form_Druckauswahl();
			druckauswahl.DXC_Schule = mSchuldaten;
			druckauswahl.DXC_Schuljahre = mSchuljahre;
			druckauswahl.DXC_BerichtGewaehlt = Berichtstyp;
			druckauswahl.ShowDialog();
		}

		private void PrintDoc_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			// Resets the page and subject counters, so that every print job starts again at page 1
			// and the first subject.
			CalculatePrintArea();
			Prt_AktSeite = 1;
			Prt_AktFach = 0;
		}

		private void PrintDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			Prt_G = e.Graphics;
			// Switching to millimeters makes all positions below, and the 1 mm gap in the draw
			// helpers, page measurements.
			Prt_G.PageUnit = GraphicsUnit.Millimeter;
			int anzFaecher = mFaecher.Count;
			float x1, x2, x3, x4, x5, x6, versatz, posy, platzbedarf;
			Pen pen = new Pen(Brushes.Black, 0.1f);
			Brush textBrush = new SolidBrush(Color.Black);
			Brush wasserzeichenBrush = new SolidBrush(Color.LightGray);

			Drucken.druckeSeitenKopf("EasyTime Unterrichtsverteilung", mSchuldaten.Name, "Fächerübersicht", Prt_AktSeite, Prt_AnzSeiten, Prt_G, Drucken.Fontt, textBrush, pen, Prt_mmPrintArea.Left, Prt_mmPrintArea.Top, Prt_mmPrintArea.Width);
			Drucken.druckeWasserzeichen("Version " + UZV_Environment.ProgrammVersion, "Demo-Version", Prt_G, Drucken.Fontw, wasserzeichenBrush, Prt_mmPrintArea.Left, Prt_mmPrintArea.Top + 70f, Prt_mmPrintArea.Width);

			x1 = Prt_mmPrintArea.Left;
			x2 = x1 + 80f;
			x3 = x2 + 22f;
			x4 = x3 + 22f;
			x5 = x4 + 22f;
			x6 = x5 + 22f;
			versatz = 1f;
			posy = Prt_mmPrintArea.Top + Drucken.TextTop;
			// By default there must be room for one subject row, which is two text lines.
			platzbedarf = 2f * Drucken.Fontt.GetHeight(Prt_G);

			// The headline, school year and info text appear only on the first page. The table
			// header is repeated on every page.
			if( Prt_AktSeite <= 1 )
			{
				Prt_G.DrawString(sHeadline, Drucken.Fonth1, textBrush, x1, posy);
				posy = posy + Drucken.Fonth1.GetHeight(Prt_G) + Drucken.Fontt.GetHeight(Prt_G);
				Prt_G.DrawString("Schuljahr " + mSchuljahr.Name, Drucken.Fonth2, textBrush, x1, posy);
				posy = posy + Drucken.Fonth2.GetHeight(Prt_G) + Drucken.Fontt.GetHeight(Prt_G);
				posy = ZeichneInfokopf(Prt_G, Drucken.Fonttb, Drucken.Fontt, textBrush, pen, x1, posy);
			}

			// The header columns are shifted 1 mm to the left compared with the value columns.
			posy = ZeichneTabellenkopf(Prt_G, Drucken.Fonttb, Drucken.Fontt, textBrush, pen, x1, x2 - versatz, x3 - versatz, x4 - versatz, x5 - versatz, x6, posy);

			while( Prt_AktFach < anzFaecher )
			{
				// die letzten Fächer zusammen mit der Summenzeile drucken
				if( anzFaecher - Prt_AktFach < 3 )
				{
					// When fewer than three subjects remain, five lines of space are required, so
					// the last rows are kept together with the sum row. For example, with 10
					// subjects and Prt_AktFach at 8, two remain and five lines are needed.
					platzbedarf = 5f * Drucken.Fontt.GetHeight(Prt_G);
				}
				if( posy + platzbedarf > Prt_mmPrintArea.Top + Prt_mmPrintArea.Height )
				{
					// Ends this page without the sum row. The next PrintPage call continues at
					// Prt_AktFach on a new page.
					e.HasMorePages = true;
					Prt_AktSeite++;
					return;
				}
				posy = ZeichneTabellenZeile(mFaecher.GetFach(Prt_AktFach).Kuerzel, mFaecherinfo, Prt_G, Drucken.Fonttb, Drucken.Fontt, textBrush, pen, x1, x2, x3, x4, x5, x6, posy);
				Prt_AktFach++;
			}

			// This is reached only after all subjects are drawn. HasMorePages keeps its default of
			// false, so this is the last page.
			posy = ZeichneSummenZeile(mFaecherinfo, Prt_G, Drucken.Fonttb, Drucken.Fontt, textBrush, pen, x1, x2, x3, x4, x5, x6, posy);
		}
	
		#endregion

		#endregion
		
	}
}
