using System;
using System.Collections;
using System.Collections.Generic;

using FennoTec;
using DorleTix;



namespace NorviRio
{
	/// <summary>
	/// History of project states with the newest at index 0. Index counts how many steps back the
	/// user has gone. All four lists are kept at the same length and order.
	/// </summary>
	public class UnReDo
	{
		#region Private Member
		/// <summary>
		/// Liste der Schuljahre wie sie waren
		/// um UnDo/ReDo zu implementieren
		/// </summary>
		ArrayList mReDoList1;
		/// <summary>
		/// Liste der Schulen wie sie waren
		/// um UnDo/ReDo zu implementieren
		/// </summary>
		List<Schule> mReDoList2;
		/// <summary>
		/// Art der Daten, die sich geändert haben
		/// </summary>
		List<eChangeData> mChangetype;
		/// <summary>
		/// Mit diesen Texten
		/// </summary>
		List<string> mReDoMsgs;
		/// <summary>
		/// Um diese Indizes wurde zurückgegangen.
		/// Wird nach SaveProjectState wieder auf 0 gesetzt
		/// </summary>
		int pReDoIndex;
		#endregion

		#region Konstruktoren
		public UnReDo()
		{
			mReDoList1 = new ArrayList();
			mReDoList2 = new List<Schule>();
			mChangetype = new List<eChangeData>();
			mReDoMsgs = new List<string>();
			pReDoIndex = 0;
		}
		#endregion

		public List<string> Msgs
		{
			get { return mReDoMsgs; }
		}

		public int Index
		{
			get { return this.pReDoIndex; }
			set { this.pReDoIndex = value; }
		}
		#region Public Methods

		public void ResetProjectState()
		{
			pReDoIndex = 0;
			mReDoList1.Clear();
			mReDoList2.Clear();
			mChangetype.Clear();
			mReDoMsgs.Clear();
		}

		public void SaveProjectState(Schule sch1, SchuljahrListe sjl1, eChangeData dataType, string command, Object data)
		{
			SchuljahrListe tmpSjL = sjl1.DeepCopy(true);
			Schule tmpSch = sch1.DeepCopy(true);

			// A new change after undo drops the states that were newer than the current one, so
			// redo is no longer possible. Example: Index 2 removes entries 0 and 1.
			if (pReDoIndex > 0)
			{
				//Alle Undo/Redo - Schritte ab der aktuellen Schrittnummer nach hinten löschen, 
				//da das Redo an dieser Stelle nicht mehr möglich ist und die höheren UndoSchritte nicht mehr nötig sind
				mReDoList1.RemoveRange(0, pReDoIndex);
				mReDoList2.RemoveRange(0, pReDoIndex);
				mChangetype.RemoveRange(0, pReDoIndex);
				mReDoMsgs.RemoveRange(0, pReDoIndex);
				pReDoIndex = 0;
			}

			switch (dataType)
			{
				// Only the changed part gets a new copy. The other part reuses the reference at
				// index 0. This assumes the history is not empty; an empty history makes [0]
				// throw.
				case eChangeData.School:
					//Schuljahresliste speichern wie sie war
					mReDoList1.Insert(0, mReDoList1[0]);
					//Schule speichern wie sie ist
					mReDoList2.Insert(0, tmpSch);
					break;

				case eChangeData.SchoolYearList:
				case eChangeData.Uzv: //gilt im öffentlichen Teil als Datenänderung der Schuljahresliste
					//Schuljahresliste speichern wie sie ist
					mReDoList1.Insert(0, tmpSjL);
					//Schule speichern wie sie war
					mReDoList2.Insert(0, mReDoList2[0]);
					break;

				default:
					//Schuljahresliste speichern wie sie ist
					mReDoList1.Insert(0, tmpSjL);
					//Schule speichern wie sie ist
					mReDoList2.Insert(0, tmpSch);
					break;
			}

			//Speichern, was gemacht wurde
			mChangetype.Insert(0, dataType);
			//Text für den Menueeintrag
			mReDoMsgs.Insert(0, command);
			//Undo-Speicher begrenzen
			while (mReDoList1.Count > UZV_Environment.MaxUndoSteps)
			{
				mReDoList1.RemoveAt(UZV_Environment.MaxUndoSteps);
				mReDoList2.RemoveAt(UZV_Environment.MaxUndoSteps);
				mChangetype.RemoveAt(UZV_Environment.MaxUndoSteps);
				mReDoMsgs.RemoveAt(UZV_Environment.MaxUndoSteps);
			}
		}
		#endregion

		#region Public UnDo/ReDo-Methods
		public void UnDo(ref SchuljahrListe schuljahre, ref Schuljahr aktSchuljahr, ref Schule schule)
		{
			// The oldest stored state is the limit. Undo at the last entry does nothing.
			if (Index < mReDoList1.Count - 1)
				Index++;
			else
				return;
			eChangeData dataType = mChangetype[Index - 1];
			// Returning a deep copy keeps later edits from changing the stored history entry.
			schuljahre = ((SchuljahrListe)mReDoList1[Index]).DeepCopy(true);
			aktSchuljahr = schuljahre.GetAktuellesSchuljahr();
			schule = mReDoList2[Index].DeepCopy(false);
		}

		public void ReDo(ref SchuljahrListe schuljahre, ref Schuljahr aktSchuljahr, ref Schule schule)
		{
			// At Index 0 the newest state is already active, so redo does nothing.
			if (Index > 0)
				Index -= 1;
			else
				return;
			eChangeData dataType = mChangetype[Index];
			schuljahre = ((SchuljahrListe)mReDoList1[Index]).DeepCopy(true);
			aktSchuljahr = schuljahre.GetAktuellesSchuljahr();
			schule = mReDoList2[Index].DeepCopy(false);
		}
		#endregion

		#region Privat Methods
		private void SetDataUzv(Schuljahr curschuljahr, object[] data, int dataIndex)
		{
			UZV neu = (UZV)data[dataIndex];
			UZV curUzv = curschuljahr.UZVliste.GetUZV(neu.Id);
			if (curUzv.StundenKorrektur != neu.StundenKorrektur)
			{
				curschuljahr.SetUZVStundenKorrektur(curUzv, neu.StundenKorrektur);
				return;
			}
			for (int i = 0; i < curUzv.AnzahlLehrer; i++)
			{
				if (curUzv.GetLehrer(i) != neu.GetLehrer(i))
				{
					curschuljahr.SetUZVLehrer(curUzv, neu.GetLehrer(i), i);
				}
			}
		}
		#endregion
	}
}
