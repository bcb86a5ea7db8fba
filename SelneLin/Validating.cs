/*
 * Static helpers for text input. ValNumber warns in a message box unless the string is all digits.
 * PassFloat and PassInt strip disallowed characters in place and return true when they changed the
 * string. ShortenPath and ShortenTextBrutal put "..." in the middle of long strings and return
 * true only when they did so.
 */
namespace SelneLin
{
	using System;

	/// <summary>
	/// SelneLin.Validating.
	/// </summary>
	public class Validating
	{
		public Validating()
		{
		}

		public static bool ValNumber(string str)
		{
			if (str == "") {
				System.Windows.Forms.MessageBox.Show("Die Eingabe muss aus mindestens einer Ziffer bestehen.", "Falsche Eingabe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return false;
			}

			for (int i = 0;i < str.Length;i++) {
				if (! Char.IsDigit(str, i)) {
					System.Windows.Forms.MessageBox.Show("Die Eingabe darf nur aus Ziffern bestehen.", "Falsche Eingabe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return false;
				}
			}

			return true;
		}


		public static bool PassFloat(ref string str)
		{
			bool valid = false;	// str ist schlecht und wurde korrigiert

			int i, n;
			char[] n_str;
			int n_anz = 0;		// Zähler für Dezimaltrennzeichen
			n = str.Length;
			if (n == 0) {
				return valid;
			}

			n_str = str.ToCharArray();
			i = 0;
			n_anz = 0;
			// Only the first character of the current culture's decimal separator counts.
			char trennzeichen = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];

			while (i < n) {
				if (n_str[i] == trennzeichen && n_anz == 0) {
					n_anz++;
				} else
					if (n_str[i] == trennzeichen) {
						n_str[i] = '_';
					}
				if (n_str[i] == '-' && i != 0) {
					n_str[i] = '_';
				}

				// Separators after the first, and any '-' past position 0, were turned into '_'
				// above, so they are removed here. Removal shifts the tail left and keeps i, so
				// the next character is checked at the same index; with '.' as separator,
				// "a1.2.3-" becomes "1.23" and returns true.
				if (!Char.IsDigit(n_str[i]) && n_str[i] != trennzeichen && n_str[i] != '-') {
					// Löschen des falschen Zeichens
					for (int j = i; j < n - 1; j++) {
						n_str[j] = n_str[j + 1];
					}
					n_str[n - 1] = ' ';
					n--;
					valid = true;
				} else {
					i++;
				}
			}

			str = "";

			if (n_str[0] == trennzeichen) {
				str = "0";
			}

			for (i = 0; i < n; i++) {
				str += n_str[i];
			}

			// Input with every character removed becomes "0"; a separator at either end is padded,
			// so "." becomes "0.0".
			if (str == "") {
				str = "0";
			} else
				if (n_str[n - 1] == trennzeichen) {
					str += "0";
				}
			return valid;
		}


		public static bool PassInt(ref string str)
		{
			bool valid = false;	// str ist schlecht und wurde korrigiert

			int i, n;
			char[] n_str;
			n = str.Length;
			if (n == 0) {
				return valid;
			}

			n_str = str.ToCharArray();
			i = 0;

			while (i < n) {
				// Every non-digit, '-' included, is removed; unlike PassFloat, stripping
				// everything leaves an empty string, not "0".
				if (!Char.IsDigit(n_str[i])) {
					// Löschen des falschen Zeichens
					for (int j = i; j < n - 1; j++) {
						n_str[j] = n_str[j + 1];
					}
					n_str[n - 1] = ' ';
					n--;
					valid = true;
				} else {
					i++;
				}
			}

			str = "";
			for (i = 0; i < n; i++) {
				str += n_str[i];
			}

			return valid;
		}

		public static bool checkFileExist(string filename)
		{
			System.IO.FileInfo fi = new System.IO.FileInfo(filename);

			if (fi.Exists) {
				return true;
			} else {
				return false;
			}
		}


		/// <summary>
		/// Alle Verzeichnesnemen die gelöscht werden können werden gelöscht.
		/// Ein Palfad wie z.B. "C:\Archiv\2004\03\07\BUH999999999.tif" oder "\\server\server3\Archiv\2004\03\07\BUH999999999.tif"
		/// der länger als maxlength ist wird auf
		/// "C:\Archiv\...\07\BUH999999999.tif" oder "\\server\server3\Archiv\...\07\BUH999999999.tif" gekürzt.
		/// </summary>
		/// <param name="str"></param>
		/// <param name="maxlength">Maximale Länge des Pfades</param>
		/// <returns>True wenn erfolgreich</returns>
		public static bool ShortenPath(ref string str, int maxlength)
		{
			if (maxlength < 0) {
				throw new System.ArgumentOutOfRangeException("maxlength", maxlength, "Maxlength must be greater than 0.");
			}
			if (str == null) {
				str = "";
				return false;
			}
			if (str.Length <= maxlength) {
				return false;
			}

			int p1, p2, p3, l;
			int headlength = str.Length;

			p1 = str.IndexOf("\\");
			p2 = p1;
			p3 = str.LastIndexOf("\\");
			l = p3 - p1;
			if (p3 < 0 || l <= 0) {
				// Ohne '\'
				return ShortenTextBrutal(ref str, maxlength/2-5, maxlength/2);
			}
			// Moves p1 through the backslashes while str.Length minus the span from p1 to the last
			// backslash is at most maxlength - 3, with p2 at the last position that passed. For
			// "C:\Archiv\2004\03\07\BUH999999999.tif" (37 characters) and maxlength 30, p2 ends at
			// the second backslash, giving "C:\Archiv\...\BUH999999999.tif" (30 characters). If
			// the first test fails, p2 stays at the first backslash.
			while (headlength - l <= maxlength - 3) {
				p2 = p1;
				p1 = str.IndexOf("\\", p1 + 1);
				l = p3 - p1;
			}
			l = p3 - p2;
			if (p3 < 0 || l <= 0) {
				// Ohne '\'
				return ShortenTextBrutal(ref str, maxlength/2-5, maxlength/2);
			}

			string s = str.Substring(p2 + 1, l - 1);
			// Keeps everything through the backslash at p2 and from the last backslash on,
			// replacing the directories between them with "...".
			str = str.Substring(0, p2 + 1) + "..." + str.Substring(p2 + 1 + s.Length);
			return true;
		}


		/// <summary>
		/// Ein Text wie z.B. "C:\Verzeichnesname\BUH999999999" oder '89080067834564' der länger als headlength+taillength ist wird auf 
		/// "C:\Ver..." oder '8908006...' gekürzt
		/// </summary>
		/// <param name="str"></param>
		/// <param name="headlength"></param>
		/// <param name="taillength"></param>
		/// <returns>True wenn erfolgreich</returns>
		public static bool ShortenTextBrutal(ref string str, int headlength, int taillength)
		{
			if (headlength < 0) {	// 0 möglich
				throw new System.ArgumentOutOfRangeException("headlength", headlength, "Headlength must be greater than 0.");
			}
			if (taillength < 0) {	// 0 möglich
				throw new System.ArgumentOutOfRangeException("taillength", taillength, "Taillength must be greater than 0.");
			}
			if (str.Length <= headlength + taillength) {
				return false;
			}

			// s spans everything between the first headlength and the last taillength characters,
			// so the result is headlength + taillength + 3 long; "89080067834564" with 7 and 0
			// gives "8908006...".
			string s = str.Substring(headlength, str.Length - taillength - headlength);
			str = str.Substring(0, headlength) + "..." + str.Substring(headlength + s.Length);
			return true;
		}


	}

}
