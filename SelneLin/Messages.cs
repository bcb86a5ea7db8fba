/*
 * Shows a modal message box with the text, a blank line and a display-only addition. It then
 * writes the text, plus any log-only detail, to a shared SimpleLog and returns the button the user
 * pressed. Init has to run first, because every overload logs through the static sLog.
 */
using System;
using System.Windows.Forms;


namespace SelneLin
{

	/// <summary>
	/// SelneLin.Messages.
	/// </summary>
	public class Messages
	{
		static private SimpleLog sLog;
		Messages ()
		{
		}


		public static void Init (SimpleLog log)
		{
			sLog = log;
		}


		public static DialogResult ShowAndLogMsg (string caption, string text, string showonlytext, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return ShowAndLogMsg (caption, text, showonlytext, "", buttons, icon);
		}


		public static DialogResult ShowAndLogMsg (string caption, string text, string showonlytext, string logonlytext, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			DialogResult dr;
			string ltext;

			dr = MessageBox.Show(text + "\n\n" + showonlytext, caption, buttons, icon);
			ltext = text;
			// The five-argument overload passes an empty string here, so nothing is appended.
			if (logonlytext != "") {
				ltext += "\n" + logonlytext;
			}
			sLog.Log(ltext);
			return dr;
		}


		public static DialogResult ShowAndLogMsg (string caption, string text, string showonlytext, Exception logex, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			DialogResult dr;
			string ltext;

			dr = MessageBox.Show(text + "\n\n" + showonlytext, caption, buttons, icon);
			ltext = text;
			if (logex != null) {
				// Exception details go only to the log: type, message and stack trace on separate
				// lines.
				ltext += "\nFehlermeldung:\n" + logex.GetType().ToString() + "\n" + logex.Message + "\n" + logex.StackTrace;
			}
			sLog.Log(ltext);
			return dr;
		}
	}
}
