/*
 * Appends text to a log file at the combined directory and file name, and rotates the file once it
 * grows past 2,000,000 bytes. Text is split on '\n'; with timestamps on, the first line gets a
 * date and time prefix and later lines are indented by mTimestampSpace. Any exception during
 * rotation or writing turns logging off for the instance and reports the failure in a message box
 * on a separate thread.
 */
namespace SelneLin
{
	using System;
	using System.Windows.Forms;
	using System.IO;			// Lesen/Schreiben einer Datei
	using System.Threading;		// Thread


	public class SimpleLog
	{
		bool mbDoLog;
		bool mUseTimestamp;
		bool mUseMiliseconds;
		string mFilename;
		string mDirname;
		string mPathname;
		string mApplicationname;
		string mTimestampSpace;

		SimpleLog()
		{
			mbDoLog = true;
			mUseTimestamp = true;
			mUseMiliseconds = false;
			mPathname = "";
			mFilename = "";
			mDirname = "";
			mApplicationname = "";
			mTimestampSpace = "                      ";  // 22 Spaces
		}


		public SimpleLog(string dirname, string filename, string applicationname) : this()
		{
			mDirname = dirname;
			mFilename = filename;
			mPathname = Path.Combine(dirname, filename);
			mApplicationname = applicationname;
		}


		public bool UseTimestamp
		{
			get
			{
				return mUseTimestamp;
			}
			set
			{
				mUseTimestamp = value;
			}
		}


		public bool UseMiliseconds
		{
			get
			{
				return mUseMiliseconds;
			}
			set
			{
				mUseMiliseconds = value;
				if (UseMiliseconds) {
					// Four more spaces than the plain padding, the width of the '.' and
					// three-digit millisecond suffix.
					mTimestampSpace = "                          ";
				}
				else {
					mTimestampSpace = "                      ";
				}
			}
		}


		/// <summary>
		/// SimpleLog Log
		/// </summary>
		/// <param name="text">String, der angehängt werden soll</param>
		public void Log (string text)
		{
			if (! mbDoLog)
				return;

			try {
				FileInfo fi = new FileInfo (mPathname);
				if (fi.Exists && fi.Length>2000000) {
					// Copies backups from .8 to .9 down to .1 to .2, so each is copied before it
					// is overwritten; the old .9 is lost, leaving at most nine backups.
					for (int i=8 ; i>0 ; i--) {
						if (File.Exists(mPathname + "." + i.ToString())) {
							File.Copy(mPathname + "." + i.ToString(), mPathname + "." + (i+1).ToString(), true);
						}
					}
					fi.CopyTo(mPathname + ".1", true);
					fi.Delete();
				}
			
				StreamWriter sw = new StreamWriter (mPathname, true);
				// Empty text writes a bare blank line with no timestamp.
				if (text == "") {
					sw.WriteLine ();
				}
				else {
					string[] stext = text.Split('\n');
					if (this.UseTimestamp) {
						DateTime dt = DateTime.Now;
						text = dt.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
						if (this.UseMiliseconds) {
							text += "." + DateTime.Now.Millisecond.ToString("000");
						}
						text += ":  " + stext[0];
					}
					else {
						text = stext[0];
					}
					for (int i=1 ; i<stext.Length ; i++) {
						if (this.UseTimestamp) {
							text += Environment.NewLine + mTimestampSpace + stext[i];
						}
						else {
							text += Environment.NewLine + stext[i];
						}
					}
					sw.WriteLine (text);
				}
				sw.Close ();
			}
			catch {
				// mbDoLog stays false afterwards, so later calls return at the top and the box
				// appears once per instance; Log returns without waiting for it to close.
				new Thread(new ThreadStart(LogFehlerMeldung)).Start();
				mbDoLog = false;
			}
		}


		private void LogFehlerMeldung ()
		{
			MessageBox.Show (
				"Fehler, aufgetreten " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + ":\n" +
				"Logfile '" + mFilename + "' kann nicht geschrieben werden.", mApplicationname,
				MessageBoxButtons.OK, MessageBoxIcon.Error);
		}


	} // SelneLin.SimpleLog

}
