/*
 * Shows every Stundentafel of a Schuljahr as a grid of subjects by grade level, both on a
 * scrolling panel and as a printed report. ErstelleAusgabe must run first: it copies each table's
 * hours into a StundentafelInfo grid that the paint and print handlers read. On screen the grade
 * columns are cut into blocks of four for Bayern or five otherwise. For printing,
 * PrintDoc_BeginPrint splits each grid into rectangles of columns and rows, and PrintDoc_PrintPage
 * prints one rectangle per call while advancing the Prt_ counters. The Zeichne methods draw the
 * info head, the column header and the rows for both outputs.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Collections.Specialized;
using System.Resources;

using SelneLin;
using LorreTia;
using DorleTix;
using FennoTec;


namespace NorviRio
{
	/// <summary>
	/// Zusammenfassung für Form_StundentafelInfo.
	/// </summary>
	public class Form_StundentafelInfo : Form_BerichtsBasis
	{
		/// <summary>
		/// Snapshot of one Stundentafel. TabInhalt is indexed [subject row, grade column], with
		/// column 0 holding JahrgangsstufeVon. AnzSeitenX, AnzSeitenY and SeitenInhalt are filled
		/// only by PrintDoc_BeginPrint.
		/// </summary>
		public class StundentafelInfo
		{
			public string Name;
			public string Beschreibung;
			public int JahrgangsstufeVon; 

			public FachStunden[,] TabInhalt;
			public int AnzSeitenX, AnzSeitenY; 
			public System.Collections.Generic.List<Prt_SeitenInfo> SeitenInhalt;



			public StundentafelInfo()
			{
				SeitenInhalt = new System.Collections.Generic.List<Prt_SeitenInfo>();
			}

		}

		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		/// <summary>
		/// Rebuilt by ErstelleAusgabe, which must run before the panel paints or the document
		/// prints.
		/// </summary>
		System.Collections.Generic.List<StundentafelInfo> mStundentafelInfoListe;

		/// <summary>
		/// Print cursor. Prt_AktSeite is the 1-based page number shown in the page head.
		/// Prt_AktTafel indexes mStundentafelInfoListe, and Prt_AktTafelSeite indexes that table's
		/// SeitenInhalt. All three are reset in PrintDoc_BeginPrint.
		/// </summary>
		private int Prt_AktSeite;
		private int Prt_AktTafel;
		private int Prt_AktTafelSeite;
		private int Prt_AnzSeiten;
		/// <summary>
		/// Kept between PrintPage calls, so the other column pages of a table's first row band
		/// start at the same height as its first page, below the info head.
		/// </summary>
		private float Prt_TabStartPos;




		private static string sHeadline="Liste aller Stundentafeln";




		/// <summary>
		/// Die jeweils verwendete Resourcen aufräumen.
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
		/// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.Panel_Info.SuspendLayout();
			this.SuspendLayout();
			// 
			// PrintDoc
			// 
			this.PrintDoc.DocumentName = "Stundentafelliste";
			this.PrintDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDoc_PrintPage);
			this.PrintDoc.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.PrintDoc_BeginPrint);
			// 
			// Panel_Info
			// 
			this.Panel_Info.Size = new System.Drawing.Size(600, 410);
			this.Panel_Info.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel_Info_Paint);
			// 
			// VScrollBar
			// 
			this.VScrollBar.Size = new System.Drawing.Size(16, 406);
			// 
			// Lbl_Info
			// 
			this.Lbl_Info.Text = "In diesem Fenster werden Ihnen die Stundentafeln angezeigt.";
			// 
			// Berichtstyp
			// 
			this.Berichtstyp = BerichtsTypen.Stundentafel;
			// 
			// Form_StundentafelInfo
			// 
			this.ClientSize = new System.Drawing.Size(616, 501);
			this.ExportDateiName = "Stundentafeln";
			this.Name = "Form_StundentafelInfo";
			this.ShowSaveButton = false;
			this.Text = "Stundentafeln";
			this.Panel_Info.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		public Form_StundentafelInfo()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			// PageSettings margins are given in hundredths of an inch.
			PrintDoc.DefaultPageSettings.Margins.Top = 58 + 1;
			PrintDoc.DefaultPageSettings.Margins.Bottom = 58 + 1;
			PrintDoc.DefaultPageSettings.Margins.Left = 78 + 1;
			PrintDoc.DefaultPageSettings.Margins.Right = 58 + 1;
			PrintDoc.DefaultPageSettings.Landscape = false;

		}



		/// <summary>
		/// Does not print directly. It opens the print selection dialog with this report type
		/// preselected.
		/// </summary>
		protected override void But_Drucken_Click(object sender, System.EventArgs e)
		{
			Form_Druckauswahl formD = new Form_Druckauswahl();
			formD.DXC_Schule = mSchuldaten;
			formD.DXC_Schuljahre = mSchuljahre;
			formD.DXC_BerichtGewaehlt = this.Berichtstyp;
			formD.ShowDialog();

		}

		public override void ErstelleAusgabe(
			SchuljahrListe schuljahre, Schuljahr schuljahr, Schule schuldaten, DSProgressInfo progbar)
		{
			int iSpaltEnde;
			int s, j, k, z;



			mStundentafelInfoListe = new System.Collections.Generic.List<StundentafelInfo>();


			SetDaten(schuljahre, schuljahr, schuldaten);



			// Every grid gets one row per subject of the year, so all tables have the same row
			// count.
			iSpaltEnde = schuljahr.Faecherliste.Count;



			foreach (Stundentafel aStundentafel in schuljahr.Stundentafelliste)
			{
				StundentafelInfo aInfo = new StundentafelInfo();
				aInfo.Name = aStundentafel.Name;
				aInfo.Beschreibung = aStundentafel.Beschreibung;
				aInfo.JahrgangsstufeVon = aStundentafel.JahrgangsstufeVon;

				k = aStundentafel.JahrgangsstufenAnzahl;


				FachStunden[,] aTabScheme = new FachStunden[iSpaltEnde, k];
				aInfo.TabInhalt = aTabScheme;

				for (j=aStundentafel.JahrgangsstufeVon; j<=aStundentafel.JahrgangsstufeBis; j++)
				{
					// Grade j goes to column j minus JahrgangsstufeVon. Example: with
					// JahrgangsstufeVon 5, grade 7 lands in column 2.
					s = j-aStundentafel.JahrgangsstufeVon;

					Stundenliste aStdListe = schuljahr.Stundenlistenliste.GetListe(
						aStundentafel.Name, j);
					// Row z takes the z-th entry of each grade's list. Row labels are later read
					// from column 0 only, so the lists are expected to share one subject order.
					for (z=0; z<aStdListe.Fachstunden.Count; z++)
						aTabScheme[z, s] = (FachStunden)aStdListe.Fachstunden[z];
				}

				mStundentafelInfoListe.Add(aInfo);
			}//fuer alle vorhandenen Stundentafeln

		}

		private void Panel_Info_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			int i, j, bisSpalte, anzTafelSeiten, y, endeColSeite, iMaxSpalten;
			float posy;
			Graphics dc = e.Graphics;

			
			// Bayern tables show an extra Art value per grade, so fewer grade columns fit side by
			// side.
			if (mSchuldaten.Bundesland=="Bayern")
			{
				iMaxSpalten = 4;
			}
			else
			{
				iMaxSpalten = 5;
			}


			//Berechnen der gesamten Seitenlaenge
			float zeilenhoeheT;
			float posx1, posx2, posx3, posx4, posx5;
			zeilenhoeheT = sFontRegular.GetHeight(dc);

			// This first pass only measures. The total height goes to SetScrollbar, then drawing
			// restarts at the top, shifted by the scroll value. Example: 10 subjects and 6 grades
			// outside Bayern give 2 blocks and y = (10 + 2) × 2 = 24 lines. A further 2.5 lines
			// are added as a gap, plus half a line and 4 per block.
			posy = 8 + 2 * zeilenhoeheT;	//1 Zeile "Stundentafeln" + 1 Luft am Anfang
			foreach (StundentafelInfo aInfo in mStundentafelInfoListe)
			{
				endeColSeite = aInfo.TabInhalt.GetLength(1);

				anzTafelSeiten = endeColSeite / iMaxSpalten;
				if (endeColSeite % iMaxSpalten != 0)
					anzTafelSeiten++;

				//Zeile pro Fach + 2 Zeilen Kopfhöhe:
				y = (aInfo.TabInhalt.GetLength(0) + 2) * anzTafelSeiten;

				posy += 2.5f * zeilenhoeheT;	//Abstand zw. mehreren Stundentafeln
				posy += (y * zeilenhoeheT) + anzTafelSeiten * (0.5f * zeilenhoeheT + 4);
				//pro Seite: 1 halbe Zeile Luft, y-Wert Tabelleninhalt
			}

			SetScrollbar(posy);

			posy = 8 - VScrollBar.Value;

			// posx2 is where the first grade column starts, and posx3 and posx4 are the Lkr. and
			// Art offsets inside a column. posx5 is the width of one column. They are passed as
			// deltax1, deltax2 and deltax3.
			posx1 = 8;
			posx2 = posx1+70;
			posx3 = 60;
			posx4 = posx3+25;
			if (mSchuldaten.Bundesland=="Bayern")
				posx5 = posx4+35;
			else
				posx5 = posx4 + 15;


			dc.DrawString(sHeadline, sFontBold, sTextBrush, posx1, posy);
			posy += 2 * sFontBold.GetHeight(dc);

			
			foreach (StundentafelInfo aInfo in mStundentafelInfoListe)
			{
				endeColSeite = aInfo.TabInhalt.GetLength(1);

				anzTafelSeiten = endeColSeite / iMaxSpalten;
				if (endeColSeite % iMaxSpalten != 0)
					anzTafelSeiten++;

				posx1 = 8;
				posy = ZeichneInfokopf(aInfo, dc, sFontBold, sFontRegular, sTextBrush, sLinePen,
					posx1, posy);

				for (i=0; i<anzTafelSeiten; i++)
				{
					// Block i runs from column i × iMaxSpalten up to the last column. With 6
					// grades and 4 per block, the blocks are columns 0–3 and 4–5.
					j = i*iMaxSpalten;
					bisSpalte = Math.Min((i+1)*iMaxSpalten - 1, endeColSeite-1);
					posy = ZeichneTabellenkopf(aInfo, j, bisSpalte,
						dc, sFontBold, sFontRegular, sTextBrush, sLinePen,
						posx1, posx2, posx3, posx4, posx5, posy);


					for (y=0; y<aInfo.TabInhalt.GetLength(0); y++)
					{
						posy = ZeichneTabellenZeile(aInfo, y, j, bisSpalte,
							dc, sFontBold, sFontRegular, sTextBrush, sLinePen,
							posx1, posx2, posx3, posx4, posx5, posy);
					}//for y
					posy += sFontRegular.GetHeight(dc) * 0.5f;
				}//for i

				posy += sFontRegular.GetHeight(dc) * 0.5f;
			}//foreach StundentafelInfo

		}

		private float ZeichneInfokopf(StundentafelInfo info, Graphics gr,
			Font fonth, Font fontt, Brush brush, Pen pen, 
			float posx, float posy)
		{
			gr.DrawString(info.Name, fonth, brush, posx, posy);
			posy += fonth.GetHeight(gr);
			gr.DrawString(info.Beschreibung, fontt, brush, posx, posy);
			posy += fontt.GetHeight(gr) * 1.5f;

			return posy;
		}

		private float ZeichneTabellenkopf(StundentafelInfo info,
			int vonSpalte, int bisSpalte,
			Graphics gr, Font fonth, Font fontt, Brush brush, Pen pen,
			float posx1, float posx2,
			float deltax1, float deltax2, float deltax3,
			float posy)
		{
			int i;
			float linespace;

			// The screen draws in pixels and printing in millimetres, so the gap above the
			// separator line depends on the unit.
			if (gr.PageUnit == GraphicsUnit.Pixel)
				linespace=3; 
			else
				linespace=1;
			gr.DrawString("Fach", fonth, brush, posx1, posy);
			for (i=vonSpalte; i<=bisSpalte; i++)
			{
				// Column i is labelled with grade JahrgangsstufeVon + i.
				gr.DrawString("Jgs. "+(info.JahrgangsstufeVon+i).ToString(), fonth, brush, 
					posx2+deltax3*(i-vonSpalte), posy);
			}
			posy += fontt.GetHeight(gr);

			for (i=vonSpalte; i<=bisSpalte; i++)
			{
				gr.DrawString("Stunden", fonth, brush, 
					posx2+deltax3*(i-vonSpalte), posy);
				gr.DrawString("Lkr.", fonth, brush, 
					posx2+deltax3*(i-vonSpalte)+deltax1, posy);
				if (mSchuldaten.Bundesland=="Bayern")
				{
					gr.DrawString("Art", fonth, brush, 
						posx2+deltax3*(i-vonSpalte)+deltax2, posy);
				}
			}
			posy += fontt.GetHeight(gr);

			//Trennlinie zw. Unterrichtsfaechern und Infofaechern:
			posy += linespace;
			// The line spans every column of the block: the column count times the column width.
			gr.DrawLine(pen, posx1, posy,
				posx2+deltax3*(bisSpalte-vonSpalte+1), posy);
			posy++;


			return posy;
		}


		private float ZeichneTabellenZeile(StundentafelInfo info, int zeile, 
			int vonSpalte, int bisSpalte,
			Graphics gr, Font fonth, Font fontt, Brush brush, Pen pen,
			float posx1, float posx2,
			float deltax1, float deltax2, float deltax3,
			float posy)
		{
			// The subject name always comes from column 0, whichever block is drawn, so each block
			// repeats the labels.
			gr.DrawString(info.TabInhalt[zeile, 0].Fachname, fonth, brush, posx1, posy);

			for (int j = vonSpalte; j<=bisSpalte; j++)
			{
				ZeichneTabellenFeld(info.TabInhalt[zeile, j], gr, fontt, brush, pen,
					posx2+deltax3*(j-vonSpalte), deltax1, deltax2, posy);
			}
			posy += fontt.GetHeight(gr);

			return posy;
		}


		private void ZeichneTabellenFeld(FachStunden fs, 
			Graphics gr, Font fontt, Brush brush, Pen pen,
			float posx, float deltax1, float deltax2, 
			float posy)
		{
			// The format "0.##" prints at most two decimals and drops trailing zeros, so 3 prints
			// as 3.
			gr.DrawString(fs.Stunden.ToString("0.##"), fontt, brush, posx, posy);
			gr.DrawString(fs.AnzahlLehrer.ToString(), fontt, brush, posx+deltax1, posy);
			if (mSchuldaten.Bundesland=="Bayern")
				gr.DrawString(fs.Art, fontt, brush, posx+deltax2, posy);
		}

		/// <summary>
		/// Splits every table into pages before the first PrintPage call. Prt_AnzSeiten and the
		/// page lists are rebuilt here on every print run.
		/// </summary>
		private void PrintDoc_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			CalculatePrintArea();


			Prt_SeitenInfo aSeitenInfo;
			float zeilenhoeheT, zeilenhoeheK;
			int i;
			int iTafelStartS, iTafelEndeS,iTafelStartZ, iTafelEndeZ;
			int anzSpalSeite, iTafelSpalteIndex;
			float Prt_TextHeadHeight;
			float tabStartPos;

			
			Graphics mg = PrintDoc.PrinterSettings.CreateMeasurementGraphics();
			mg.PageUnit=GraphicsUnit.Millimeter;

			zeilenhoeheT = Drucken.Fontt.GetHeight(mg);
			zeilenhoeheK = Drucken.Fonth1.GetHeight(mg);

			
			float TabPosX0, TabPosY0;
			float deltax1, deltax2, deltax3;
			// Millimetre layout: Lkr. sits 17 and Art 27 into a column. The column width deltax3
			// is 37 for Bayern and 30 otherwise.
			deltax1 = 17.0f;
			deltax2 = deltax1 + 10;
			if (mSchuldaten.Bundesland=="Bayern")
				deltax3 = deltax2+10;
			else
				deltax3 = deltax2 + 3;

			TabPosX0 = 20.0f;


			Prt_TextHeadHeight = Prt_mmPrintArea.Top + Drucken.TextTop + 
				(2) * Drucken.Fontt.GetHeight(mg) + 1;
			TabPosY0 = Prt_TextHeadHeight + Drucken.Fonth2.GetHeight(mg) + 1.5f * Drucken.Fontt.GetHeight(mg);
			// The first row band of the first table also leaves room for the report headline above
			// the table's info head.
			tabStartPos = TabPosY0 + zeilenhoeheK + zeilenhoeheT;

			// Example: a print area 170 mm wide gives (170 − 20) / 37, truncated to 4 columns per
			// page for Bayern, and 150 / 30 = 5 otherwise.
			anzSpalSeite = (int)((Prt_mmPrintArea.Width - TabPosX0) / 
				((deltax3)));
			Prt_AnzSeiten = 0;


			foreach (StundentafelInfo aInfo in mStundentafelInfoListe)
			{
				aInfo.AnzSeitenX = aInfo.TabInhalt.GetLength(1) / anzSpalSeite;
				if (aInfo.TabInhalt.GetLength(1) % anzSpalSeite != 0)
					aInfo.AnzSeitenX++;


				aInfo.SeitenInhalt.Clear();
				aInfo.AnzSeitenY = 0;
				iTafelStartZ = 0;
				do
				{
					// Number of rows that fit below tabStartPos, rounded to the nearest whole
					// line.
					i = (int)((Prt_mmPrintArea.Height - tabStartPos) / zeilenhoeheT + 0.5f);
					iTafelEndeZ = Math.Min(iTafelStartZ + i, aInfo.TabInhalt.GetLength(0)-1);


					// Rectangles are added band by band: each column block of one row band, then
					// the next band. PrintPage walks them in this order.
					for (iTafelSpalteIndex=0; iTafelSpalteIndex<aInfo.AnzSeitenX; iTafelSpalteIndex++)
					{
						aSeitenInfo = new Prt_SeitenInfo();

						iTafelStartS = anzSpalSeite * iTafelSpalteIndex;
						iTafelEndeS = Math.Min(anzSpalSeite*(iTafelSpalteIndex+1) - 1, 
							aInfo.TabInhalt.GetLength(1)-1);

						aSeitenInfo.Anfspalte = iTafelStartS;
						aSeitenInfo.Endspalte = iTafelEndeS;
						aSeitenInfo.Anfzeile = iTafelStartZ;
						aSeitenInfo.Endzeile = iTafelEndeZ;
						aSeitenInfo.Blockzeile = 0;

						aInfo.SeitenInhalt.Add(aSeitenInfo);
						Prt_AnzSeiten++;
					}//for iTafelSpalteIndex

					iTafelStartZ = iTafelEndeZ + 1;

					aInfo.AnzSeitenY++;
					// Later row bands start just below the page head. After the table, the start
					// goes back to TabPosY0, which leaves room for the next table's info head but
					// not for the headline.
					tabStartPos = Prt_TextHeadHeight;
				}
				while (iTafelEndeZ < aInfo.TabInhalt.GetLength(0)-1);
				tabStartPos = TabPosY0;
			}

			Prt_AktSeite = 1;
			Prt_AktTafel = 0;
			Prt_AktTafelSeite = 0;
		}

		private void PrintDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			Prt_G = e.Graphics;
			Prt_G.PageUnit=GraphicsUnit.Millimeter;
			StundentafelInfo aInfo;
			Prt_SeitenInfo aSeitenInfo;
			float zeilenhoeheT, zeilenhoeheK;


			int j;
			float linespace;
			float TabPosX0, TabPosY0;
			float deltax1, deltax2, deltax3;
			deltax1 = 17.0f;
			deltax2 = deltax1 + 10;
			if (mSchuldaten.Bundesland=="Bayern")
				deltax3 = deltax2+10;
			else
				deltax3 = deltax2 + 3;


			Pen myPen = new Pen(Brushes.Black, 0.1f);

			Brush mybruch = new SolidBrush(Color.Black);
			Brush mybruchg = new SolidBrush(Color.LightGray);



			Drucken.druckeSeitenKopf("EasyTime Unterrichtsverteilung", 
				mSchuldaten.Name,										
				"Stundentafelliste",
				Prt_AktSeite, Prt_AnzSeiten, Prt_G, Drucken.Fontt, mybruch, myPen,
				Prt_mmPrintArea.Left, Prt_mmPrintArea.Top,
				Prt_mmPrintArea.Width);

			Drucken.druckeWasserzeichen(
				"Version " + FennoTec.UZV_Environment.ProgrammVersion, 
				"Demo-Version",
				Prt_G, 
				Drucken.Fontw, 
				mybruchg,
				Prt_mmPrintArea.Left, Prt_mmPrintArea.Top + 70,
				Prt_mmPrintArea.Width);



			zeilenhoeheT = Drucken.Fontt.GetHeight(Prt_G);
			zeilenhoeheK = Drucken.Fonth1.GetHeight(Prt_G);

			TabPosX0 = Prt_mmPrintArea.Left + 20;
			TabPosY0 = Prt_mmPrintArea.Top + Drucken.TextTop;

			float Prt_TextHeadHeight;
			Prt_TextHeadHeight = TabPosY0;

			aInfo = mStundentafelInfoListe[Prt_AktTafel];
			aSeitenInfo = aInfo.SeitenInhalt[Prt_AktTafelSeite];


			// The report headline is printed only on the first page.
			if (Prt_AktSeite <= 1)
			{
				Prt_G.DrawString(sHeadline, Drucken.Fonth1, mybruch, 
					Prt_mmPrintArea.Left, Prt_TextHeadHeight);
				Prt_TextHeadHeight += zeilenhoeheK + zeilenhoeheT;
			}

			// Only a table's first rectangle carries its name and description, and it sets the
			// start height for the rest of its first band.
			if (Prt_AktTafelSeite == 0)
			{
				Prt_TextHeadHeight = ZeichneInfokopf(aInfo, Prt_G,
					Drucken.Fonth2, Drucken.Fontt, mybruch, myPen,
					Prt_mmPrintArea.Left, Prt_TextHeadHeight);

				Prt_TabStartPos = Prt_TextHeadHeight;
			}

			//Vorher pruefen, ob das noch vom vorigen Rechteck war:
			if (Prt_AktTafelSeite >= aInfo.AnzSeitenX)
				Prt_TabStartPos = Prt_mmPrintArea.Top + Drucken.TextTop;


			Prt_TextHeadHeight = ZeichneTabellenkopf(aInfo,
				aSeitenInfo.Anfspalte, aSeitenInfo.Endspalte,
				Prt_G, Drucken.Fonttb, Drucken.Fontt, mybruch, myPen,
				Prt_mmPrintArea.Left, TabPosX0, deltax1, deltax2, deltax3,
				Prt_TabStartPos);
			for (j=aSeitenInfo.Anfzeile; j<=aSeitenInfo.Endzeile; j++)
			{
				Prt_TextHeadHeight = ZeichneTabellenZeile(aInfo, j,
					aSeitenInfo.Anfspalte, aSeitenInfo.Endspalte,
					Prt_G, Drucken.Fonttb, Drucken.Fontt, mybruch, myPen,
					Prt_mmPrintArea.Left, TabPosX0, deltax1, deltax2, deltax3,
					Prt_TextHeadHeight);
			}

			linespace = zeilenhoeheT;
			Prt_TextHeadHeight += linespace;



			// Moves to the next rectangle, or to the next table once the last one (AnzSeitenX ×
			// AnzSeitenY − 1) is printed. HasMorePages stays false on the last page, which ends
			// the job.
			if (Prt_AktSeite<this.Prt_AnzSeiten)
			{
				this.Prt_AktSeite++;
				if (Prt_AktTafelSeite == aInfo.AnzSeitenX * aInfo.AnzSeitenY - 1)
				{
					Prt_AktTafel++;
					Prt_AktTafelSeite = 0;
				}
				else
					Prt_AktTafelSeite++;


				e.HasMorePages = true;  //nächste Seite anfordern
			}
		}

		/// <summary>
		/// Returns an empty collection; the save button is hidden in InitializeComponent.
		/// </summary>
		protected override StringCollection GetDatenFuerSpeichern(string dateiname)
		{
			StringCollection myCol = new StringCollection();

	

			return myCol;
		}
	}
}
