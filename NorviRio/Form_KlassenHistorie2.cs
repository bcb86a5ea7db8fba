/*
 * Builds a class history report for one class: it follows the chain of predecessor classes and
 * school years back in time, collecting a class-teacher table and a subject-teacher table, then
 * paints it in a scrolling panel, prints it across pages, or exports it as tab-separated lines.
 * ErstelleAusgabe has to run first, because it fills mKlassenInfo, mKlassenlehrerInfo and
 * mFachlehrerInfo, and the paint handler, the print handlers and GetDatenFuerSpeichern only read
 * those lists. The Zeichne methods are shared by screen and printer: each takes fonts, column
 * positions and the current y position, draws its part and returns the next y. They tell screen
 * from printer by gr.PageUnit, which changes spacing and whether the title row is drawn. When
 * printing, BestimmeSeiteninhalte splits the subject rows into pages on the first PrintPage call,
 * and each later page draws only its own slice of rows.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using SelneLin;
using LorreTia;
using DorleTix;

namespace NorviRio
{
	// #########################################################################
	// #########################################################################
	public class Form_Klassenhistorie2 : Form_BerichtsBasis
	{
		/// <summary>
		/// Used as the printed headline on page one and as the first line of the export after the
		/// file head.
		/// </summary>
		private static string sHeadline = "Klassenhistorie";
		
		/// <summary>
		/// Holds a named history table of FachStunden cells, how many pages it spans across and
		/// down, and one Prt_SeitenInfo per page; the list is created in the constructor.
		/// </summary>
		public class KlassenHistorieInfo
		{
			public string            Name;
			public string            Beschreibung;
			public int               JahrgangsstufeVon;
			public FachStunden[,]    TabInhalt;
			public int               AnzSeitenX;
			public int               AnzSeitenY;
			public List<Prt_SeitenInfo> SeitenInhalt;
			public KlassenHistorieInfo()
			{
				SeitenInhalt = new List<Prt_SeitenInfo>();
			}
		}

		/// <summary>
		/// One row of the subject-teacher table. A row with Blockkopf set is a block header, and
		/// its Fachinfo holds subject abbreviations. A data row's Folgezeilen counts the
		/// continuation rows after it that list further teachers. A header's Folgezeilen is one
		/// more than the Folgezeilen of its first data row.
		/// </summary>
		public class FachlehrerInfo
		{
			public string   Schuljahr;
			public string   Klasse;
			public string[] Fachinfo;
			public bool     Blockkopf;
			public int      Folgezeilen;
		}

		/// <summary>
		/// One row of the class-teacher table; entry 0 of mKlassenlehrerInfo holds the column
		/// labels instead of data.
		/// </summary>
		public struct KlassenlehrerInfo
		{
			public string Schuljahr;
			public string Klasse;
			public string Lehrer;
			public string KoLehrer;
		}

		private Klasse mKlasse;
		
		private List<Form_Klassenhistorie2.KlassenHistorieInfo> mKlassenHistorieInfoListe;

		/// <summary>
		/// Entry 0 is the label row, followed by one row per class in the predecessor chain, newest
		/// first.
		/// </summary>
		private ArrayList mKlassenlehrerInfo;
		/// <summary>
		/// A flat sequence of blocks. Each block is a header row, then per class a data row and its
		/// continuation rows; indices into this list are what page splitting stores.
		/// </summary>
		private ArrayList mFachlehrerInfo;

		/// <summary>
		/// Pairs of label and value. Row 0 is the title "Klasse &lt;name&gt;", and there are 5
		/// rows, or 6 when the class has a description.
		/// </summary>
		private string[,] mKlassenInfo;
		
		/// <summary>
		/// Set by BestimmeSeiteninhalte to the number of entries in Prt_SeitenInfos.
		/// </summary>
		protected int Prt_AnzSeiten;
		/// <summary>
		/// One-based page number; it also indexes Prt_SeitenInfos after subtracting one.
		/// </summary>
		protected int Prt_AktSeite;
		protected ArrayList Prt_SeitenInfos;

		private System.ComponentModel.IContainer components;

		//*************************************************************************
		//*************************************************************************
		#region Klassenhistorie2 constructor
		public Form_Klassenhistorie2()
		{
			InitializeComponent();

			// Created once here; each ErstelleAusgabe call clears and refills them.
			mKlassenlehrerInfo = new ArrayList();
			mFachlehrerInfo    = new ArrayList();

			// PageSettings margins are in hundredths of an inch, so these are roughly 15 mm at
			// top, bottom and right and 20 mm at the left, on a portrait page.
			PrintDoc.DefaultPageSettings.Margins.Top    = 59;
			PrintDoc.DefaultPageSettings.Margins.Bottom = 59;
			PrintDoc.DefaultPageSettings.Margins.Left   = 79;
			PrintDoc.DefaultPageSettings.Margins.Right  = 59;
			PrintDoc.DefaultPageSettings.Landscape      = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form Designer generierter Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Panel_Info.SuspendLayout();
			this.SuspendLayout();
			PrintDoc.DocumentName = "Klassenhistorie";
			PrintDoc.BeginPrint += new PrintEventHandler(this.PrintDoc_BeginPrint);
			PrintDoc.PrintPage  += new PrintPageEventHandler(this.PrintDoc_PrintPage);
			Panel_Info.Size      = new Size(602, 410);
			Panel_Info.Visible   = true;
			Panel_Info.Paint    += new PaintEventHandler(this.Panel_Info_Paint);
			VScrollBar.Location  = new Point(Panel_Info.Width - 20, 0);
			VScrollBar.Size      = new Size(16, 406);
			VScrollBar.Visible   = true;
			Lbl_Info.Text        = "In diesem Fenster wird Ihnen die Historie der von Ihnen ausgewählten Klasse angezeigt.";
			Lbl_Info.Visible     = true;
			// 
			// Form_Klassenhistorie2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.Berichtstyp       = BerichtsTypen.Klassenhistorie;
			this.ClientSize        = new System.Drawing.Size(618, 503);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
									this.Lbl_Info,
									this.Panel_Info});
			ExportDateiName = "Klassenhistorie";
			this.Name = "Form_Klassenhistorie2";
			this.Text = "Klassenhistorie";
			this.Panel_Info.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#endregion

		//*************************************************************************
		#region But_Drucken_Click: rufe Druck-Dialog auf
		protected override void But_Drucken_Click(object sender, EventArgs e)
		{
			// Hands the current class, school data and school years to the print selection dialog,
			// preselecting this report type, and shows it modally.
			Form_Druckauswahl dlg = new Form_Druckauswahl();

			dlg.DXC_Klasse        = mKlasse;
			dlg.DXC_Schule        = mSchuldaten;
			dlg.DXC_Schuljahre    = mSchuljahre;
			dlg.DXC_BerichtGewaehlt = this.Berichtstyp;
			dlg.ShowDialog();
		}
		#endregion

		//*************************************************************************
		#region Panel_Info_Paint: zeigt den Inhalt des Fensters an
		private void Panel_Info_Paint(object sender, PaintEventArgs e)
		{
			float posx1;
			float posx2;
			float posx3;
			float posxd;
			float posy;
			float loch;

			Graphics gr = e.Graphics;

			// Height of one regular text line in panel pixels; all scroll height estimates are
			// counted in these lines.
			loch = (float) (sFontRegular.GetHeight(gr));

			// Estimates the total content height for the scrollbar: 7 lines for the class info,
			// the class-teacher rows plus 2 lines plus 3, the subject rows plus 3, and one more
			// line plus 4 for each block header. Example with a line height of 13, 3 class-teacher
			// entries and 10 subject rows including 2 headers: 91 + 68 + 133 + 34 = 326.
			posy = 7.0f * loch;
			posy += loch * (mKlassenlehrerInfo.Count + 2) + 3.0f;
			posy += loch * mFachlehrerInfo.Count + 3.0f;
			foreach (FachlehrerInfo fli in mFachlehrerInfo)
			{
				if (fli.Blockkopf)
				{
					posy = posy + loch + 4.0f;    // ein wenig Platz um zwischen des Fachkopfs anzubringen
				}
			}
			SetScrollbar(posy);

			// Starting above the top by the scroll value moves all content up as the scrollbar
			// moves down.
			posy  = (float) (8.0 - VScrollBar.Value);
			posx1 = 8.0f;
			posx2 = posx1 + 100.0f;
			posx3 = posx2 +  80.0f;
			posxd = 100.0f;
			
			posy = ZeichneKlasseninfo(gr, sFontBold, sFontRegular, sTextBrush, sLinePen, posx1, posx2, posy);
			posy = ZeichneKlassenlehrerTabelle(gr, sFontBold, sFontRegular, sTextBrush, sLinePen, posx1, posx2, posx3, posxd, posy);
			
			// Subject columns are 55 pixels apart, narrower than the 100 pixels used between the
			// two class-teacher columns.
			posxd = 55.0f;
			posy = posy + sFontBold.GetHeight(gr);
			gr.DrawString("Übersicht Fachlehrer:", sFontBold, sTextBrush, posx1, posy);
			// Draws every subject row. Passing 0 as both start and header row means no extra
			// header is drawn at the start, since the repeat only happens when the start is past
			// the header row.
			posy = ZeichneFachlehrerTabelle(0, mFachlehrerInfo.Count, 0, gr, sFontBold, sFontRegular, sTextBrush, sLinePen, posx1, posx2, posx3, posxd, posy);
		}
		#endregion
		
		//*************************************************************************
		#region ErstelleAusgabe: Erstellt die Daten für die Darstellung
		public void ErstelleAusgabe(SchuljahrListe schuljahre, Schuljahr schuljahr, Klasse klasse, Schule schuldaten, DSProgressInfo progbar, int anzspalten)
		{
			// Fills the report lists for a single class. Both the class and schuljahr parameters
			// are used up while walking back through their Vorgaenger chains; mKlasse and
			// mSchuljahr keep the starting points for the second pass.
			int anzahl;
			int anz;
			int i;
			int j;
			int folgezeilen;

			//  bereite Daten auf
			SetDaten(schuljahre, schuljahr, schuldaten);

			// Must be set before ErstelleKlassenInfo, which reads only mKlasse.
			mKlasse = klasse;

			mKlassenlehrerInfo.Clear();
			mFachlehrerInfo.Clear();

			ErstelleKlassenInfo();

			// Label row at index 0; the draw and export code read it separately from the data
			// rows.
			KlassenlehrerInfo kli;
			kli = new KlassenlehrerInfo();
			kli.Schuljahr = "Schuljahr";
			kli.Klasse    = "Klasse";
			kli.Lehrer    = "Klassenlehrer";
			kli.KoLehrer  = "Vertretung";
			mKlassenlehrerInfo.Add(kli);

			// One row per class from the selected class back to its oldest predecessor. The school
			// year steps back in step, and once the year chain runs out the Schuljahr cell stays
			// empty.
			while (klasse != null)
			{
				kli = new KlassenlehrerInfo();
				kli.Klasse = klasse.Name;
				kli.Schuljahr = "";
				if (schuljahr != null)
				{
					kli.Schuljahr = schuljahr.Name;
					schuljahr = schuljahr.Vorgaenger;
				}

				if (klasse.Lehrer != null)
				{
					kli.Lehrer = klasse.Lehrer.Kuerzel;
				}
				else
				{
					kli.Lehrer = "---";
				}

				if (klasse.KoLehrer != null)
				{
					kli.KoLehrer = klasse.KoLehrer.Kuerzel;
				}
				else
				{
					kli.KoLehrer = "---";
				}

				klasse = klasse.Vorgaenger;

				mKlassenlehrerInfo.Add(kli);
			}

			FachlehrerInfo fl;
			FachlehrerInfo flk;
			// Union of all subjects in the selected year and every earlier year, so that subjects
			// which were dropped still get a column.
			FaecherListe flist = ErstelleFaecherListe(mSchuljahr);

			// Cuts the subjects into blocks of anzspalten columns. For example, 11 subjects with 5
			// columns give blocks of 5, 5 and 1, and anz is the width of the current block.
			for (i = 0; i < flist.Count; i += anzspalten)
			{
				// Restarts both chains for each block, because the class-teacher loop above
				// already consumed the parameters.
				klasse = mKlasse;
				schuljahr = mSchuljahr;

				anz = Math.Min(anzspalten, flist.Count - i);

				// Header row for this block, holding the subject abbreviations; it is added to the
				// list only in front of the first data row.
				flk = new FachlehrerInfo();
				flk.Fachinfo    = new string[anz];
				flk.Schuljahr   = "Schuljahr";
				flk.Klasse      = "Klasse";
				flk.Blockkopf   = true;
				flk.Folgezeilen = 0;

				for (j = 0; j < anz; j++)
				{
					flk.Fachinfo[j] = flist.GetFach(i + j).Kuerzel;
				}

				while (klasse != null)
				{
					fl = new FachlehrerInfo();
					fl.Fachinfo = new string[anz];

					fl.Schuljahr = "";
					if (schuljahr != null)
					{
						fl.Schuljahr = schuljahr.Name;
					}

					fl.Klasse = klasse.Name;
					fl.Blockkopf = false;
					fl.Folgezeilen = 0;

					for (j = 0; j < anz; j++)
					{
						// When the class chain is longer than the year chain, the cells stay empty
						// and Folgezeilen stays 0, so no continuation rows are built and
						// ErstelleFachText is never called with a null year.
						if (schuljahr == null)
						{
							fl.Fachinfo[j] = "";
							continue;
						}
						// The number of continuation rows is the largest teacher count among the
						// block's subjects minus one. For example, counts of 1, 3 and 2 give 2
						// extra rows.
						fl.Folgezeilen = Math.Max(fl.Folgezeilen, schuljahr.Stundenlistenliste.GetAnzahlLehrer(flk.Fachinfo[j]) - 1);
						fl.Fachinfo[j] = ErstelleFachText(schuljahr, flk.Fachinfo[j], klasse.Name, 0);
					}

					// Adds the header just before the first data row and sets its Folgezeilen to
					// that row's count plus one. BestimmeSeiteninhalte uses this to keep the
					// header on the same page as its first data row and continuations. If the
					// class chain is empty, no header is added.
					if (flk.Folgezeilen == 0)
					{
						flk.Folgezeilen = fl.Folgezeilen + 1;
						mFachlehrerInfo.Add(flk);
					}
					mFachlehrerInfo.Add(fl);

					folgezeilen = fl.Folgezeilen;
					// Each continuation row asks ErstelleFachText for the teacher at position 1, 2
					// and so on, and leaves the year and class cells blank.
					for (anzahl = 0; anzahl < folgezeilen; anzahl++)
					{
						fl = new FachlehrerInfo();
						fl.Fachinfo = new string[anz];
						fl.Schuljahr = "";
						fl.Klasse = "";
						fl.Blockkopf = false;
						fl.Folgezeilen = 0;

						for (j = 0; j < anz; j++)
						{
							fl.Fachinfo[j] = ErstelleFachText(schuljahr, flk.Fachinfo[j], klasse.Name, anzahl + 1);
						}

						mFachlehrerInfo.Add(fl);
					}

					if (schuljahr != null)
					{
						schuljahr = schuljahr.Vorgaenger;
					}

					klasse = klasse.Vorgaenger;
				}
			}
		}

		/// <summary>
		/// Same as the single-class overload, except that the class history starts from the first
		/// entry of the list.
		/// </summary>
		public void ErstelleAusgabe(SchuljahrListe schuljahre, Schuljahr schuljahr, KlassenListe klassen, Schule schuldaten, DSProgressInfo progbar, int anzspalten)
		{
			int anz;
			int i;
			int j;
			int flanz;
			int folgezeilen;

			//  bereite Daten auf
			SetDaten(schuljahre, schuljahr, schuldaten);

			mKlasse = klassen.GetKlasse(0);

			// A separate cursor walks the chain, so mKlasse still holds the start of the chain for
			// the subject pass.
			Klasse klstlst = klassen.GetKlasse(0);
			mKlassenlehrerInfo.Clear();
			mFachlehrerInfo.Clear();

			ErstelleKlassenInfo();

			KlassenlehrerInfo kli;
			kli = new KlassenlehrerInfo();
			kli.Schuljahr = "Schuljahr";
			kli.Klasse = "Klasse";
			kli.Lehrer = "Klassenlehrer";
			kli.KoLehrer = "Vertretung";
			mKlassenlehrerInfo.Add(kli);

			while (klstlst != null)
			{
				kli = new KlassenlehrerInfo();
				kli.Klasse = klstlst.Name;
				kli.Schuljahr = "";
				if (schuljahr != null)
				{
					kli.Schuljahr = schuljahr.Name;
					schuljahr = schuljahr.Vorgaenger;
				}

				if (klstlst.Lehrer != null)
				{
					kli.Lehrer = klstlst.Lehrer.Kuerzel;
				}
				else
				{
					kli.Lehrer = "---";
				}

				if (klstlst.KoLehrer != null)
				{
					kli.KoLehrer = klstlst.KoLehrer.Kuerzel;
				}
				else
				{
					kli.KoLehrer = "---";
				}

				klstlst = klstlst.Vorgaenger;

				mKlassenlehrerInfo.Add(kli);
			}

			FachlehrerInfo fl;
			FachlehrerInfo flk;
			FaecherListe flist = ErstelleFaecherListe(mSchuljahr);

			// Blocks of anzspalten subjects, built exactly as in the single-class overload.
			for (i = 0; i < flist.Count; i += anzspalten)
			{
				// Both chains are reset for each block from the stored starting points.
				klstlst = mKlasse;
				schuljahr = mSchuljahr;

				anz = Math.Min(anzspalten, flist.Count - i);

				flk = new FachlehrerInfo();
				flk.Fachinfo  = new string[anz];
				flk.Schuljahr = "Schuljahr";
				flk.Klasse    = "Klasse";
				flk.Blockkopf = true;
				flk.Folgezeilen = 0;

				for (j = 0; j < anz; j++)
				{
					flk.Fachinfo[j] = flist.GetFach(i + j).Kuerzel;
				}

				while (klstlst != null)
				{
					fl = new FachlehrerInfo();
					fl.Fachinfo = new string[anz];

					fl.Schuljahr = "";
					if (schuljahr != null)
					{
						fl.Schuljahr = schuljahr.Name;
					}

					fl.Klasse = klstlst.Name;
					fl.Blockkopf = false;
					fl.Folgezeilen = 0;

					for (j = 0; j < anz; j++)
					{
						// Classes older than the year chain get empty cells and no continuation
						// rows.
						if (schuljahr == null)
						{
							fl.Fachinfo[j] = "";
							continue;
						}
						// The largest teacher count in the block, minus one, decides how many
						// continuation rows this class gets.
						fl.Folgezeilen = Math.Max(fl.Folgezeilen, schuljahr.Stundenlistenliste.GetAnzahlLehrer(flk.Fachinfo[j]) - 1);
						fl.Fachinfo[j] = ErstelleFachText(schuljahr, flk.Fachinfo[j], klstlst.Name, 0);
					}

					// Adds the header lazily, with room for itself plus the first data row and its
					// continuations.
					if (flk.Folgezeilen == 0)
					{
						flk.Folgezeilen = fl.Folgezeilen + 1;
						mFachlehrerInfo.Add(flk);
					}
					mFachlehrerInfo.Add(fl);

					folgezeilen = fl.Folgezeilen;
					// Continuation rows list the teacher at each later position for every subject
					// of the block.
					for (flanz = 0; flanz < folgezeilen; flanz++)
					{
						fl = new FachlehrerInfo();
						fl.Fachinfo   = new string[anz];
						fl.Schuljahr  = "";
						fl.Klasse     = "";
						fl.Blockkopf  = false;
						fl.Folgezeilen = 0;

						for (j = 0; j < anz; j++)
						{
							fl.Fachinfo[j] = ErstelleFachText(schuljahr, flk.Fachinfo[j], klstlst.Name, flanz + 1);
						}

						mFachlehrerInfo.Add(fl);
					}

					if (schuljahr != null)
					{
						schuljahr = schuljahr.Vorgaenger;
					}

					klstlst = klstlst.Vorgaenger;
				}
			}
		}
		#endregion

		//*************************************************************************
		#region ErstelleKlassenInfo: 
		private void ErstelleKlassenInfo()
		{
			// Five fixed rows (title, class teacher, deputy, timetable, year level), plus one when
			// the class has a non-empty description, which goes in right after the title.
			int i = 5;
			if (mKlasse.Beschreibung != "")
			{
				i++;
			}
      
			mKlassenInfo = new string[i, 2];
			int j = 0;

			mKlassenInfo[j, 0] = "Klasse " + mKlasse.Name;
			mKlassenInfo[j, 1] = "";
			j++;

			if (mKlasse.Beschreibung != "")
			{
				mKlassenInfo[j, 0] = mKlasse.Beschreibung;
				mKlassenInfo[j, 1] = "";
				j++;
			}

			mKlassenInfo[j, 0] = "Klassenlehrer:";
			if (mKlasse.Lehrer != null)
			{
				mKlassenInfo[j, 1] = mKlasse.Lehrer.Kuerzel;
			}
			else
			{
				mKlassenInfo[j, 1] = "---";
			}
			j++;

			mKlassenInfo[j, 0] = "Vertreter:";
			if (mKlasse.KoLehrer != null)
			{
				mKlassenInfo[j, 1] = mKlasse.KoLehrer.Kuerzel;
			}
			else
			{
				mKlassenInfo[j, 1] = "---";
			}
			j++;

			mKlassenInfo[j, 0] = "Stundentafel:";
			// Looks up the class's timetable in the selected year and shows "Keine" when it isn't
			// found.
			Stundentafel stdtl = mSchuljahr.Stundentafelliste.GetTafel(mKlasse.Stundentafel, SearchType.FIRST_IN_ARRAY);
			if (stdtl != null)
			{
				mKlassenInfo[j, 1] = stdtl.Name;
			}
			else
			{
				mKlassenInfo[j, 1] = "Keine";
			}
			j++;

			mKlassenInfo[j, 0] = "Jahrgangsstufe:";
			mKlassenInfo[j, 1] = mKlasse.Jahrgangsstufe_Str;
		}
		#endregion
		
		//*************************************************************************
		#region ErstelleFaecherListe: 
		private FaecherListe ErstelleFaecherListe(Schuljahr sj)
		{
			Schuljahr sjt;
			FaecherListe flist = new FaecherListe();
      
			// Walks from the given year back to the oldest one. Only the first subject seen for
			// each abbreviation is kept, so the current year's subjects come first, followed by
			// subjects found only in earlier years.
			for (sjt = sj; sjt != null; sjt = sjt.Vorgaenger)
			{
				foreach (Fach fch in sjt.Faecherliste)
				{
					if (flist.GetFach(fch.Kuerzel, true) == null)
					{
						flist.Add(fch);
					}
				}
			}
      
			return flist;
		}
		#endregion
		
		//*************************************************************************
		#region ErstelleFachText: Erstelle Eintrag in Tabelle
		private string ErstelleFachText(Schuljahr schuljahr, string fachname, string klassenname, int position)
		{
			// Decides one cell. If the subject is not in that year, the cell is "---" on the main
			// row and empty otherwise. A coupled assignment shows "--> " plus its target on every
			// row position. Nonzero hours show the teacher at the position. Zero hours show "---"
			// on the main row only.
			string text = "";
      
			if (schuljahr.Faecherliste.GetFach(fachname, true) != null)
			{
				// Assignments are looked up by the class name followed directly by the subject
				// abbreviation.
				UZV uzv = schuljahr.UZVliste.GetUZV(klassenname + fachname);
        
				if (uzv.Kopplung != "")
				{
					text = "--> " + uzv.Kopplung;
				}
				else if (schuljahr.GetUZVStundenzahl(uzv) != 0.0F)
				{
					text = uzv.GetLehrer(position);
				}
				else if (position == 0)
				{
					text = "---";
				}
			}
			else if (position == 0)
			{
				text = "---";
			}
      
			return text;
		}
		#endregion

		//*************************************************************************
		#region ZeichneKlasseninfo: 
		private float ZeichneKlasseninfo(Graphics gr, Font fonth, Font fontt, Brush brush, Pen pen, float posx1, float posx2, float posy)
		{
			// In millimetre mode the title row is skipped, because PrintPage already prints
			// "Klasse" and the name in its own font.
			if (gr.PageUnit != GraphicsUnit.Millimeter)
			{
				gr.DrawString(mKlassenInfo[0, 0], fonth, brush, posx1, posy);
				posy = posy + fonth.GetHeight(gr);
			}

			// Label in the first column and value in the second, one regular line each, then one
			// blank line.
			for (int i = 1; i < mKlassenInfo.GetLength(0); i++)
			{
				gr.DrawString(mKlassenInfo[i, 0], fontt, brush, posx1, posy);
				gr.DrawString(mKlassenInfo[i, 1], fontt, brush, posx2, posy);
				posy = posy + fontt.GetHeight(gr);
			}

			posy = posy + fontt.GetHeight(gr);

			return posy;
		}
		#endregion

		//*************************************************************************
		#region ZeichneKlassenlehrerTabelle: 
		private float ZeichneKlassenlehrerTabelle(Graphics gr, Font fonth, Font fontt, Brush brush, Pen pen, float posx1, float posx2, float posx3, float posxd, float posy)
		{
			float pxmm;
			float len;

			KlassenlehrerInfo vli;
			
			// Gap below the header row: 3 units on screen in pixels, 1 unit in millimetres on
			// paper.
			if (gr.PageUnit == GraphicsUnit.Pixel)
			{
				pxmm = 3.0f;
			}
			else
			{
				pxmm = 1.0f;
			}

			gr.DrawString("Übersicht Klassenlehrer:", fonth, brush, posx1, posy);
			posy = posy + fonth.GetHeight(gr);
			vli = (KlassenlehrerInfo) (mKlassenlehrerInfo[0]);

			gr.DrawString(vli.Schuljahr, fonth, brush, posx1, posy);
			gr.DrawString(vli.Klasse, fonth, brush, posx2, posy);
			gr.DrawString(vli.Lehrer, fonth, brush, posx3, posy);
			gr.DrawString(vli.KoLehrer, fonth, brush, posx3 + posxd, posy);
			posy = posy + fonth.GetHeight(gr);
			posy = posy + pxmm;
			// The rule under the labels runs to the end of the deputy column, one posxd past where
			// that column starts.
			gr.DrawLine(pen, posx1, posy, posx3 + 2.0F * posxd, posy);
			posy = posy + 1.0f;

			len = fontt.GetHeight(gr);

			for (int i = 1; i < mKlassenlehrerInfo.Count; i++)
			{
				vli = (KlassenlehrerInfo) (mKlassenlehrerInfo[i]);

				gr.DrawString(vli.Schuljahr, fontt, brush, posx1, posy);
				gr.DrawString(vli.Klasse, fontt, brush, posx2, posy);
				gr.DrawString(vli.Lehrer, fontt, brush, posx3, posy);
				gr.DrawString(vli.KoLehrer, fontt, brush, posx3 + posxd, posy);
				posy = posy + len;
			}
			return posy;
		}
		#endregion

		//*************************************************************************
		#region ZeichneFachlehrerTabelle: 
		private float ZeichneFachlehrerTabelle(int anfzeile, int endzeile, int kopfzeile, Graphics gr, Font fonth, Font fontt, Brush brush, Pen pen, float posx1, float posx2, float posx3, float posxd, float posy)
		{
			FachlehrerInfo fli;

			// When a printed page starts in the middle of a block, that block's header is drawn
			// first, so the columns stay labelled on every page.
			if (anfzeile > kopfzeile)
			{
				fli = (FachlehrerInfo) (mFachlehrerInfo[kopfzeile]);
				posy = ZeichneFachlehrerBlockKopf(fli, gr, fonth, fontt, brush, pen, posx1, posx2, posx3, posxd, posy);
			}
			
			for (int i = anfzeile; i < endzeile; i++)
			{
				fli = (FachlehrerInfo) (mFachlehrerInfo[i]);

				// Every header gets a blank line above it, including the first one in the range.
				if (fli.Blockkopf)
				{
					posy = posy + fontt.GetHeight(gr);
					posy = ZeichneFachlehrerBlockKopf(fli, gr, fonth, fontt, brush, pen, posx1, posx2, posx3, posxd, posy);
				}
				else
				{
					gr.DrawString(fli.Schuljahr, fontt, brush, posx1, posy);
					gr.DrawString(fli.Klasse, fontt, brush, posx2, posy);

					for (int j = 0; j < fli.Fachinfo.Length; j++)
					{
						// Subject cells start at posx3 and are posxd apart, matching the header
						// columns.
						gr.DrawString(fli.Fachinfo[j], fontt, brush, (float) (posx3 + j * posxd), posy);
					}
					posy = posy + fontt.GetHeight(gr);
				}
			}
			return posy;
		}
		#endregion

		//*************************************************************************
		#region ZeichneFachlehrerBlockKopf: 
		private float ZeichneFachlehrerBlockKopf(FachlehrerInfo fli, Graphics gr, Font fonth, Font fontt, Brush brush, Pen pen, float posx1, float posx2, float posx3, float posxd, float posy)
		{
			float len;
			float pxmm;
			
			// The line height comes from the regular font even though the header text is bold, so
			// that row heights match what BestimmeSeiteninhalte counts.
			len = fontt.GetHeight(gr);

			if (gr.PageUnit == GraphicsUnit.Pixel)
			{
				pxmm = 3.0f;
			}
			else
			{
				pxmm = 1.0f;
			}
			
			gr.DrawString(fli.Schuljahr, fonth, brush, posx1, posy);
			gr.DrawString(fli.Klasse, fonth, brush, posx2, posy);

			for (int j = 0; j < fli.Fachinfo.Length; j++)
			{
				gr.DrawString(fli.Fachinfo[j], fonth, brush, posx3 + j * posxd, posy);
			}
			posy = posy + len + pxmm;

			// The rule is as wide as the block's subject columns, so a narrow last block gets a
			// shorter line.
			gr.DrawLine(pen, posx1, posy, posx3 + fli.Fachinfo.Length * posxd, posy);
			posy = posy + 1.0f;

			return posy;
		}
		#endregion

		//#########################################################################
		protected void PrintDoc_BeginPrint(object sender, PrintEventArgs e)
		{
			// Restarting at page 1 makes the next PrintPage call work out the page split again for
			// this print job.
			CalculatePrintArea();

			Prt_AktSeite = 1;
		}

		//*************************************************************************
		#region BestimmeSeiteninhalte: 
		private void BestimmeSeiteninhalte(Graphics gr)
		{
			// Runs the printed layout in millimetres without drawing. Page one starts below the
			// headline, the class info and the class-teacher table. A row fits if it and its
			// Folgezeilen continuation lines stay above the bottom of the print area. Otherwise
			// the page is closed and a new one starts at that row.
			int    lfz;
			int    blz;
			float  len;
			float  pos;
			float  maxpos;
			Prt_SeitenInfo sli;
			len = (float) (Drucken.Fontt.GetHeight(gr));
			
			// The bottom of the usable print area; row positions are compared against this.
			maxpos = Prt_mmPrintArea.Top + Prt_mmPrintArea.Height;
			Prt_SeitenInfos = new ArrayList();
			pos = Prt_mmPrintArea.Top + 20.0f;
			// Reserves room for the two headline fonts, 7 lines of class info, the class-teacher
			// rows plus 3 lines, and one spacing line.
			pos = pos + Drucken.Fonth1.GetHeight(gr) + Drucken.Fonth2.GetHeight(gr) + 7.0f * len;
			pos = pos + (mKlassenlehrerInfo.Count + 3) * len;
			pos = pos + len;

			lfz = 0;
			sli = new Prt_SeitenInfo();
			sli.Anfzeile  = lfz;
			sli.Endzeile  = lfz;
			blz = lfz;
			sli.Blockzeile = blz;
			foreach (FachlehrerInfo fli in mFachlehrerInfo)
			{
				// Header rows reserve space for their first data row and its continuations as
				// well, so a header is never left alone at the bottom of a page.
				if (pos + (fli.Folgezeilen + 1) * len < maxpos)
				{
					pos = pos + len;
					sli.Endzeile = lfz;
					if (fli.Blockkopf)
					{
						// A header takes an extra line and 2 mm, for the blank line and the rule
						// drawn above and below it.
						pos = pos + len + 2.0f;
						blz = lfz;
					}
				}
				else
				{
					// Endzeile is exclusive, because the drawing loop runs while the index is
					// below it, so the row that did not fit opens the next page.
					sli.Endzeile = lfz;
					Prt_SeitenInfos.Add(sli);
					pos = Prt_mmPrintArea.Top + 20.0f + 2.0f * len;
					sli = new Prt_SeitenInfo();
					sli.Anfzeile  = lfz;
					sli.Endzeile  = lfz;

					// Blockzeile records which header to repeat. For example, a page that starts
					// at data row 12 of a block whose header is row 8 gets Anfzeile 12 and
					// Blockzeile 8.
					if (fli.Blockkopf)
					{
						sli.Blockzeile = lfz;
						blz = lfz;
					}
					else
					{
						sli.Blockzeile = blz;
					}
				}
				lfz++;
			}
			// The last page runs to the end of the list.
			sli.Endzeile = lfz;
			Prt_SeitenInfos.Add(sli);
			Prt_AnzSeiten = Prt_SeitenInfos.Count;
		}
		#endregion

		//*************************************************************************
		#region PrintDoc_PrintPage: 
		private void PrintDoc_PrintPage(object sender, PrintPageEventArgs ev)
		{
			Prt_G = ev.Graphics;
			// Millimetre units make the shared Zeichne methods use 1 mm gaps and skip their title
			// row.
			Prt_G.PageUnit = GraphicsUnit.Millimeter;

			// The page split is only computed on page one, using the printer's Graphics, so that
			// font heights match the real output.
			if (Prt_AktSeite == 1)
			{
				BestimmeSeiteninhalte(Prt_G);
			}

			Pen   pen;
			Brush brushs;
			Brush brushl;
			float left;
			float left1;
			float left2;
			float leftx;
			float top;
			float height;
			Prt_SeitenInfo sli;

			pen    = new Pen(Brushes.Black, 0.1f);
			brushs = new SolidBrush(Color.Black);
			brushl = new SolidBrush(Color.LightGray);

			// Draws the page head with the school name, report name and "page x of n", then a
			// watermark text a little below the top.
			Drucken.druckeSeitenKopf("EasyTime Unterrichtsverteilung", mSchuldaten.Name, "Klassenhistorie", Prt_AktSeite, Prt_AnzSeiten, Prt_G, Drucken.Fontt, brushs, pen, Prt_mmPrintArea.Left, Prt_mmPrintArea.Top, Prt_mmPrintArea.Width);
			Drucken.druckeWasserzeichen("Version " + FennoTec.UZV_Environment.ProgrammVersion, "Demo-Version", Prt_G, Drucken.Fontw, brushl, Prt_mmPrintArea.Left, Prt_mmPrintArea.Top + 70.0f, Prt_mmPrintArea.Width);

			left   = Prt_mmPrintArea.Left;
			// Column positions in mm: year at the left edge, class 30 mm in, subject columns from
			// 50 mm in.
			left1  = left + 30.0f;
			left2  = left1 + 20.0f;
			leftx  = 35.0f;

			top    = Prt_mmPrintArea.Top + Drucken.TextTop;
			height = Drucken.Fontt.GetHeight(Prt_G);
			// Only page one shows the headline, the class title, the class info and the
			// class-teacher table; later pages start the subject rows at the text top.
			if (Prt_AktSeite == 1)
			{
				Prt_G.DrawString(sHeadline, Drucken.Fonth1, brushs, left, top);
				top = top + Drucken.Fonth1.GetHeight(Prt_G) + Drucken.Fontt.GetHeight(Prt_G);
				Prt_G.DrawString("Klasse " + mKlasse.Name, Drucken.Fonth2, brushs, left, top);
				top = top + Drucken.Fonth2.GetHeight(Prt_G) + Drucken.Fontt.GetHeight(Prt_G);

				top = ZeichneKlasseninfo(Prt_G, Drucken.Fonttb, Drucken.Fontt, brushs, pen, left, left1, top);
				top = ZeichneKlassenlehrerTabelle(Prt_G, Drucken.Fonttb, Drucken.Fontt, brushs, pen, left, left1, left2, leftx, top);
			}

			// Subject columns are 15 mm apart on paper.
			leftx = 15.0F;

			// Takes this page's row range and header row from the split worked out on page one.
			sli = (Prt_SeitenInfo)Prt_SeitenInfos[Prt_AktSeite - 1];

			top = ZeichneFachlehrerTabelle(sli.Anfzeile, sli.Endzeile, sli.Blockzeile, Prt_G, Drucken.Fonttb, Drucken.Fontt, brushs, pen, left, left1, left2, leftx, top);

			// HasMorePages asks for another PrintPage call. After the last page the counter stays
			// put until BeginPrint resets it.
			if (Prt_AktSeite < Prt_AnzSeiten)
			{
				Prt_AktSeite++;
				ev.HasMorePages = true;
			}
		}
		#endregion

		//*************************************************************************
		#region GetDatenFuerSpeichern: 
		protected override StringCollection GetDatenFuerSpeichern(string dateiname)
		{
			// Writes the report as text lines: the file head, the headline, label/value pairs from
			// the class info, the class-teacher table and the subject table, with tabs between
			// columns and dashed lines under the header rows.
			KlassenlehrerInfo kli;
			StringCollection sc = new StringCollection();
			sc.AddRange(DateiKopf());

			sc.Add(sHeadline);
			sc.Add("");

			for (int i = 0; i < mKlassenInfo.GetLength(0); i++)
			{
				sc.Add(mKlassenInfo[i, 0] + '\t' + mKlassenInfo[i, 1]);
			}

			sc.Add("");
			sc.Add("Übersicht Klassenlehrer:");
			kli = (KlassenlehrerInfo) (mKlassenlehrerInfo[0]);

			StringBuilder sb = new StringBuilder();
			sb.Append(kli.Schuljahr).Append('\t');
			sb.Append(kli.Klasse).Append('\t');
			sb.Append(kli.Lehrer).Append('\t');
			sb.Append(kli.KoLehrer);
			sc.Add(sb.ToString());
			sc.Add("-------------------------------------------------------");

			for (int i = 1; i < mKlassenlehrerInfo.Count; i++)
			{
				kli = (KlassenlehrerInfo)(mKlassenlehrerInfo[i]);

				sb = new StringBuilder();
				sb.Append(kli.Schuljahr).Append('\t');
				sb.Append(kli.Klasse).Append('\t');
				// Data rows put two tabs before the deputy column, while the label row above uses
				// one.
				sb.Append(kli.Lehrer).Append('\t').Append('\t');
				sb.Append(kli.KoLehrer);

				sc.Add(sb.ToString());
			}

			sc.Add("");
			sc.Add("Übersicht Fachlehrer:");

			for (int i = 0; i < mFachlehrerInfo.Count; i++)
			{
				FachlehrerInfo fli = (FachlehrerInfo)(mFachlehrerInfo[i]);

				sb = new StringBuilder();
				sb.Append(fli.Schuljahr).Append('\t');
				sb.Append(fli.Klasse).Append('\t');

				// Joins the cells with tabs and no trailing tab. Every row has at least one cell,
				// because a block is only built when there is at least one subject left; for
				// example, D, M and E become "D\tM\tE".
				for (int j = 0; j < fli.Fachinfo.Length - 1; j++)
				{
					sb.Append(fli.Fachinfo[j]).Append('\t');
				}
				sb.Append(fli.Fachinfo[fli.Fachinfo.Length - 1]);

				// A blank line separates each block from the one before it, but not before the
				// first block.
				if (fli.Blockkopf && i > 0)
				{
					sc.Add("");
				}
				sc.Add(sb.ToString());
				if (fli.Blockkopf)
				{
					sc.Add("--------------------------------------------------------------------------------");
				}
			}
			return sc;
		}
		#endregion
	}
}
