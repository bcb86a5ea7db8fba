using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using FennoTec;
using SelneLin;

namespace NorviRio
{
	/// <summary>
	/// Zusammenfassung für Drucken.
	/// </summary>
	public class Drucken
	{
		#region WIN32-API DEKLARIERUNGEN
		
		/// <summary>
		/// Dient zum Auslesen der Gerätekenndaten für den Drucker.
		/// </summary>
		/// <param name="hdc">Handle auf ein Device-Context</param>
		/// <param name="nIndex">Zu ermittelndes Element</param>
		[System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint="GetDeviceCaps")]
		static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

		#endregion WIN32-API DEKLARIERUNGEN

		#region DEVICECAPS-KONSTANTEN

		/// <summary>
		/// Die ersten beiden Konstanten sind in diesem Projekt nicht von
		/// Bedeutung
		/// </summary>
		private const int GDC_HORZSIZE = 4;		
		private const int GDC_VERTSIZE = 6; 

		//Im Regelfall sind die folgenden beiden Werte identisch
		private const int GDC_LOGPIXELSX = 88; //Pixel je inch in X-Richtung
		private const int GDC_LOGPIXELSY = 90; //Pixel je inch in Y-Richtung

		/// <summary>
		/// Die folgenden beiden Werte sind konfigurierbar (z.B. unter Systemsteuerung-Drucker)
		/// Beide Werte sollten im Regelfall identisch sein (zum Firstdruck unterschiedliche Werte
		/// möglich)
		/// </summary>
		private const int GDC_PHYSICALOFFSETX = 112;
		private const int GDC_PHYSICALOFFSETY = 113;
		
		#endregion DEVICECAPS-KONSTANTEN

		#region MEMBERVARIABLEN
		public static Font Fonth1 = new Font("Arial",16,FontStyle.Bold);
		public static Font Fonth2 = new Font("Arial",12,FontStyle.Bold);
		public static Font Fontt = new Font("Arial",10,FontStyle.Regular);
		public static Font Fonttb = new Font("Arial",10,FontStyle.Bold);
		public static Font Fontts = new Font("Arial",9,FontStyle.Regular);
		public static Font Fonttbs = new Font("Arial",9,FontStyle.Bold);
		public static Font Fontw = new Font("Arial",60,FontStyle.Bold);
		public static float TextTop=20;

		public static PrinterSettings PRTSettings=new PrinterSettings();
		#endregion MEMBERVARIABLEN

		#region METHODEN
		/// <summary>
		/// Berechnung des linken oberen Eckpunktes des druckbaren
		/// Bereiches (nach Berücksichtigung der Drucker-Randabstände!)
		/// </summary>
		public static PointF CalculatePrintAreaPosition() 
		{ 
			Graphics grfx = PRTSettings.CreateMeasurementGraphics();
			IntPtr hdc = grfx.GetHdc();
			int nLogPixelsX=GetDeviceCaps(hdc, GDC_LOGPIXELSX);
			int nLogPixelsY=GetDeviceCaps(hdc, GDC_LOGPIXELSY);
			// A Y resolution of zero would divide by zero below, so the X resolution is used in
			// its place; the X value itself is not checked.
			if (nLogPixelsY==0) nLogPixelsY=nLogPixelsX;
			PointF ret=new PointF();
			// Physical offset in device pixels is turned into millimetres: 25.4 mm per inch
			// divided by pixels per inch. Example: offset 50 at 600 dpi gives 50 * 25.4 / 600 ≈
			// 2.12 mm.
			ret.X = GetDeviceCaps(hdc, GDC_PHYSICALOFFSETX) * 25.4f/ nLogPixelsX ; 
			ret.Y = GetDeviceCaps(hdc, GDC_PHYSICALOFFSETY) * 25.4f/ nLogPixelsY ;
			// The HDC must be released before the Graphics object is used again; the Graphics
			// itself is not disposed here.
			grfx.ReleaseHdc(hdc);
			return ret;
		}

		/// <summary>
		/// Ermittlung der linken oberen Ecke und der Breite und Höhe des druckbaren Bereiches.
		/// </summary>
		/// <param name="printDoc">aktuelles Dokument, welches Informationen über die Druckränder liefert.</param>
		public static RectangleF CalculatePrintArea(PrintDocument printDoc) 
		{ 
			PointF pos=Drucken.CalculatePrintAreaPosition();
			RectangleF PrintArea;
			if (printDoc.DefaultPageSettings.Landscape) 
			{
				// In landscape the top and bottom margins bound the width and left and right bound
				// the height, so the margins are swapped against the portrait case.
				PrintArea=new RectangleF
					(
					printDoc.DefaultPageSettings.Margins.Top * 0.254f - pos.Y,
					printDoc.DefaultPageSettings.Margins.Left * 0.254f - pos.X,
					(printDoc.DefaultPageSettings.Bounds.Width - printDoc.DefaultPageSettings.Margins.Top
					- printDoc.DefaultPageSettings.Margins.Bottom) * 0.254f, 
					(printDoc.DefaultPageSettings.Bounds.Height - printDoc.DefaultPageSettings.Margins.Left 
					- printDoc.DefaultPageSettings.Margins.Right) * 0.254f
					);
			} 
			else
			{
				// Margins and Bounds are in hundredths of an inch; 0.254 turns them into
				// millimetres. Example: a margin of 100 gives 25.4 mm, minus the physical offset
				// from CalculatePrintAreaPosition.
				PrintArea=new RectangleF
					(
					printDoc.DefaultPageSettings.Margins.Left * 0.254f - pos.X,
					printDoc.DefaultPageSettings.Margins.Top * 0.254f - pos.Y,
					(printDoc.DefaultPageSettings.Bounds.Width - printDoc.DefaultPageSettings.Margins.Left
					- printDoc.DefaultPageSettings.Margins.Right) * 0.254f, 
					(printDoc.DefaultPageSettings.Bounds.Height - printDoc.DefaultPageSettings.Margins.Top 
					- printDoc.DefaultPageSettings.Margins.Bottom) * 0.254f
					);
			}
			return PrintArea;
		}

		/// <summary>
		/// Prints three left-aligned texts and, in the same rows, right-aligned file name, print
		/// date and page number, then a line across width b.
		/// </summary>
		public static void druckeSeitenKopf(string text1,string text2,string text3,int aktseite,int seiten,Graphics gr,Font font,Brush brush,Pen pen,float x,float y,float b)
		{
			string text;
			StringFormat format=new StringFormat();
			RectangleF rect=new RectangleF(x,y,b,font.GetHeight(gr));
			format.Alignment = StringAlignment.Far;

			gr.DrawString(text1,font,brush,x,y);
			text=UZV_Environment.FileName;
			// String.Trim returns a new string; this result is discarded, so text stays unchanged.
			text.Trim();
			try
			{
				// If shortening the path to 70 characters throws, the full file name is printed
				// instead, so the header always shows a name.
				Validating.ShortenPath(ref text,70);
			}
			catch
			{
				//Wert wird einfach aus anderer Variable wiederhergestellt
				text=UZV_Environment.FileName;
			}
			gr.DrawString(text,font,brush,rect,format);
			y=y+font.GetHeight(gr);
			rect.Y=y;
			gr.DrawString(text2,font,brush,x,y);
			text="Gedruckt "+System.DateTime.Now.ToLongDateString()+", "+System.DateTime.Now.ToLongTimeString();
			text.Trim();
			gr.DrawString(text,font,brush,rect,format);
			y=y+font.GetHeight(gr);
			rect.Y=y;
			gr.DrawString(text3,font,brush,x,y);
			// With seiten equal to zero the total page count is left out and only the current page
			// is printed.
			if (seiten==0)
			{
				text="Seite "+aktseite.ToString();
			}
			else
			{
				text="Seite "+aktseite.ToString()+" von "+seiten.ToString();
			}
			text.Trim();
			gr.DrawString(text,font,brush,rect,format);
			// The extra unit keeps the separator line clear of the last text row.
			y=y+font.GetHeight(gr)+1;
			gr.DrawLine(pen,x,y,x+b,y);
		}

		public static void druckeWasserzeichen(string text1,string text2,Graphics gr,Font font,Brush brush,float x,float y,float b)
		{
			// The watermark is drawn only in demo mode; otherwise the method prints nothing.
			if (UZV_Environment.Demo)
			{
				// Each line is centred horizontally within width b by its measured width.
				gr.DrawString(text1,font,brush,x+(b-gr.MeasureString(text1,font).Width)/2,y);
				y=y+font.GetHeight(gr)+10;
				gr.DrawString(text2,font,brush,x+(b-gr.MeasureString(text2,font).Width)/2,y);
			}
		}

		#endregion METHODEN
	}
}
