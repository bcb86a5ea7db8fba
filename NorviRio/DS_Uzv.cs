using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using LorreTia;
using FennoTec;
using DorleTix;
using DraraVio;
using SelneLin;

namespace NorviRio
{
	#region Speziale Datenfelder

	/// <summary>
	/// Bericht-Typen
	/// </summary>
	public enum BerichtsTypen {
		/// <summary>
		/// Undefined is the default value 0.
		/// </summary>
		Undefined = 0,
		UzvStandard = 1,
		UzvKompakt = 2,
		Stundentafel = 3,
		/// <summary>
		/// Report values are explicit and not contiguous, so a new member needs its own explicit
		/// number.
		/// </summary>
		KlassenStunden = 11,
		KlassenInfo = 12,
		Klassenhistorie = 13,
		LehrerStunden = 21,
		LehrerKompakt = 22,
		LehrerAusfuehrlich1 = 23,
		LehrerAusfuehrlich2 = 24,
		Faecher = 31,
		UzvStundenKorrekturen = 41
	} ;


	/// <summary>
	/// Richtungen bei den Methoden zur Blockverschiebung
	/// </summary>
	public enum MoveDirection {
		Left = 0,
		Right =	1,
		Up = 2,
		Down = 3
	} ;


	/// <summary>
	/// Struktur SeitenInfo zum Drucken
	/// </summary>
	public struct Prt_SeitenInfo {

		public int	Anfzeile;
		public int	Endzeile;
		public int	Blockzeile;
		public int	Anfspalte;
		public int	Endspalte;
	};	//Prt_SeitenInfo


	public enum UZVContentType {
		/// <summary>
		/// Values are implicit (Header = 0, Fronter = 1, ...), so inserting or reordering members
		/// shifts every later value.
		/// </summary>
		Header,
		Fronter,
		Aufklappicon,
		Klasse,
		Lehrer,
		Fachfremd,
		Stundenzahl,
		Kopplung,
		KopplungZiel,
		Gruppierung,
		Hervorhebung
	} ;


	/// <summary>
	/// SchulJahr/Uzv neu laden? oder global neu laden?
	/// </summary>
	public enum eChangeData {
		/// <summary>
		/// Numbering starts at 1, so a default eChangeData is 0 and matches no member.
		/// </summary>
		Complete = 1,
		SchoolYearList = 2,
		SchoolYear = 3,
		Uzv = 4,
		School = 5
	}


	/// <summary>
	/// Koennen wir um einen Block oder nur um eine einzelne Liste aufklappen?
	/// </summary>
	public enum eKlappzustand {
		/// <summary>
		/// Numbering starts at 1, so a default eKlappzustand is 0 and is neither Open nor Closed.
		/// </summary>
		Open = 1,
		Closed = 2
	}


	/// <summary>
	/// Was wird als Parameter fuer RenewDisplay gefuehrt? Zeilen, Spalten, oder beides
	/// </summary>
	public enum eRenewTyp {
		/// <summary>
		/// Both equals Rows | Columns (1 | 2 = 3), so the values can be combined or tested as bit
		/// flags; new members need to keep that pattern.
		/// </summary>
		None = 0,
		Rows = 1,
		Columns = 2,
		Both = 3
	}


	#endregion

}
