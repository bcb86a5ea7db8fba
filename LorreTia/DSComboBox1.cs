using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LorreTia
{
	/// <summary>
	/// Vergleich des eingegebenen Textes mit den Einträgen der Liste: NoAdaption vergleicht genau,
	/// Both lässt Groß- und Kleinschreibung beide gelten.
	/// </summary>
	public enum CaseCheckType
	{
		NoAdaption,
		Both
	}

	/// <summary>
	/// ComboBox, die mit ItemsOnly nur Einträge ihrer Liste annimmt: ein anderer Text wird beim
	/// Verlassen mit der Meldung ErrMsg_NoListMember abgewiesen.
	/// </summary>
	public class DSComboBox1 : ComboBox
	{
		private CaseCheckType pCaseSensitive = CaseCheckType.NoAdaption;
		private bool pItemsOnly;
		private string pErrMsg_NoListMember = "Der eingegebene Wert ist nicht in der Liste enthalten.";

		/// <summary>
		/// Zweite Schreibweise von CaseCheckType (DSComboBox1.CompareCaseType.Both).
		/// </summary>
		public static class CompareCaseType
		{
			public const CaseCheckType NoAdaption = CaseCheckType.NoAdaption;
			public const CaseCheckType Both = CaseCheckType.Both;
		}

		#region Eigenschaften
		[Category("Behavior")]
		public CaseCheckType CaseSensitive
		{
			get { return pCaseSensitive; }
			set { pCaseSensitive = value; }
		}

		/// <summary>
		/// Nur Einträge der Liste sind als Text erlaubt.
		/// </summary>
		[Category("Behavior")]
		public bool ItemsOnly
		{
			get { return pItemsOnly; }
			set { pItemsOnly = value; }
		}

		/// <summary>
		/// Meldung, wenn der Text kein Eintrag der Liste ist.
		/// </summary>
		[Category("Behavior")]
		public string ErrMsg_NoListMember
		{
			get { return pErrMsg_NoListMember; }
			set { pErrMsg_NoListMember = value; }
		}
		#endregion

		#region Prüfung
		/// <summary>
		/// Prüft mit ItemsOnly, ob der Text ein Eintrag der Liste ist, und zeigt sonst ErrMsg_NoListMember.
		/// Gibt true zurück, wenn die Eingabe abgewiesen wird.
		/// </summary>
		public bool ValidateListOptions()
		{
			if (!pItemsOnly)
			{
				return false;
			}
			foreach (object item in Items)
			{
				if (String.Compare(item.ToString(), Text, pCaseSensitive == CaseCheckType.Both) == 0)
				{
					return false;
				}
			}
			MessageBox.Show(pErrMsg_NoListMember, "Unzulässige Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return true;
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			base.OnValidating(e);
			if (!e.Cancel)
			{
				e.Cancel = ValidateListOptions();
			}
		}
		#endregion
	}
}
