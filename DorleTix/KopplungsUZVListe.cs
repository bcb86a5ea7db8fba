/*
 * Counts how many UZVs share each coupling key, where the key is the coupling text followed by the
 * subject. AkualisiereKopplungsUZV clears the counts and recounts from a UZVListe, skipping UZVs
 * with an empty coupling; Add and Remove adjust one count. Example: two UZVs with coupling "K" and
 * subject "M" give key "KM" with count 2.
 */
using System.Collections;
using System.Collections.Generic;

namespace DorleTix
{
	/// <summary>
	/// Enthählt alle Kopplungsgruppen, d.h. alle UZVs aus der UZVListe
	/// mit einer Kopplung != "", gezählt je Kopplung und Fach. Um
	/// diese zu erstellen, muss AkualisiereKopplungsUZV() aufgerufen werden.
	/// </summary>
	public class KopplungsUZVListe
	{
		private System.Collections.Generic.SortedList<string, int> mListe;

		public KopplungsUZVListe()
		{
			this.mListe = new SortedList<string, int>();
		}

		public void Add( string uzvid )
		{
			if (this.mListe.ContainsKey(uzvid))
			{
				int temp = this.mListe[uzvid];
				temp++;
				this.mListe[uzvid] = temp;
			}
			else
			{
				this.mListe.Add(uzvid, 1);
			}
		}

		public void Remove( string uzvid )
		{
			if (this.mListe.ContainsKey(uzvid))
			{
				int temp = this.mListe[uzvid];
				if (temp > 1)
				{
					temp--;
					this.mListe[uzvid] = temp;
				}
				else
				{
					// A count that would reach zero removes the key, so ContainsKey is true only
					// for keys counted at least once.
					this.mListe.Remove(uzvid);
				}
			}
		}

		public bool ContainsKey(string key)
		{
			return this.mListe.ContainsKey(key);
		}

		public KopplungsUZVListe DeepCopy()
		{
			KopplungsUZVListe temp = new KopplungsUZVListe();
			foreach (string key in this.mListe.Keys)
			{
				temp.mListe.Add(key, this.mListe[key]);
			}
			return temp;
		}

		public void AkualisiereKopplungsUZV( UZVListe uzvListe )
		{
			this.mListe.Clear();
			foreach (UZV uzv in uzvListe.Values)
			{
				if (uzv.Kopplung != "")
					this.Add(uzv.Kopplung + uzv.Fach);
			}
		}
	}
}
