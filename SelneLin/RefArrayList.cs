namespace SelneLin
{
	using System;
	using System.Collections;

	/// <summary>
	/// SelneLin.RefArrayList.
	/// Referenziert jeweils ein Objekt in von RefObject abgeleiteten Objektbäumen.
	/// </summary>
	[Serializable()]
	public class RefArrayList : ArrayList
	{
		protected int pAktID;

		public RefArrayList() : base()
		{
			pAktID = 1;
		}


		public virtual int Add(RefObject value)
		{
			/// Fügt das übergebene Objekt an das *Ende* der RefArrayList,
			/// so dass das Objekt das letzte Element in der List ist.
			/// Evt. In diesem Objekt enthaltene Fremd-IDs werden 
			/// nicht verändert.
			///
			/// Parameters:
			///     value:Das Objekt, das zu List hinzugefügt werden soll. 
			///
			/// Returns:
			///	Index, in dem das Objekt hinzugefügt wurde.

			int retInt;

			retInt = base.Add(value);
			// An object without an ID gets the next free one; an existing ID is kept and pushes
			// the counter past it, so later IDs never collide with it.
			value.ID = SetId(value.ID);
			return retInt;
		}


		public virtual int Add(RefObject value, bool reference)
		{
			/// Inserts the given element into the RefArrayList at the end.
			///
			/// Parameters:
			///     value:The Object to be added to the List. 
			///
			///	reference: If true List will add 1 to references of value. 
			///
			/// Returns:
			///	Index where added item is.

			int retInt;

			retInt = Add(value);
			if (reference) {
				// The reference is counted only after the add has succeeded.
				value.AktualisiereReferenz(1);
			}
			return retInt;
		}


		public virtual void Insert(int index, RefObject value)
		{
			/// Fügt den Parameter 'value' in 'index' ein. Der Wert an der Stelle
			/// 'index' wird zurückgeschoben. Evt. In diesem Objekt enthaltene Fremd-IDs werden 
			/// nicht verändert. 
			/// <param name="index">Die zero-based Position, an die sich der Wert anschließen soll.</param>
			/// <param name="value">Der Wert, der eingefügt werden soll</param>

			base.Insert(index, value);
			// Inserting assigns IDs exactly as Add does, regardless of position.
			value.ID = SetId(value.ID);
		}


		public virtual void Insert(int index, RefObject value, bool reference)
		{
			/// Inserts the given element into the List.
			///
			/// Parameters:
			///     value:The Object to be added to the List. 
			///
			///	reference: If true List will add 1 to references of value. 

			Insert(index, value);
			if (reference) {
				value.AktualisiereReferenz(1);
			}
		}


		public virtual void Remove(RefObject value, bool reference)
		{
			///
			/// Referenzen in diesem Objekt und seinen Kindern auf andere 
			/// RefObjects enthalten werden nicht verändert. Das aufrufende
			/// Programm muss dieses ggf. tun
			///
			/// Parameter:
			/// value: Das Entferne Objekt
			///
			/// reference: Wenn reference = true, dann werden Referenzen auf
			/// value um 1 verringert.
			///
			
			if (reference) {
				// The reference is decremented even if value is not in the list, because Remove
				// does not report a miss.
				value.AktualisiereReferenz(-1);
			}
			base.Remove(value);
		}


		public virtual void RemoveAt(int index, bool reference)
		{
			///
			/// Referenzen in diesem Objekt und seinen Kindern auf andere 
			/// RefObjects enthalten werden nicht verändert. Das aufrufende
			/// Programm muss dieses ggf. tun
			///
			/// Parameter:
			/// index: Position des zu entfernenden Objekts
			///
			/// reference: Wenn reference = true, dann werden Referenzen auf
			/// das Objekt um 1 verringert.
			///
			
			if (reference) {
				// The count is decremented before removal, while the index still refers to the
				// object.
				this[index].AktualisiereReferenz(-1);
			}
			base.RemoveAt(index);
		}


		/// <summary>
		/// Example: with pAktID 5, ID 0 gets 5 and pAktID becomes 6; ID 9 stays 9 and pAktID
		/// becomes 10; ID 3 leaves pAktID unchanged.
		/// </summary>
		private int SetId(int iid)
		{
			// Feststellen der ID des Objekts
			if (iid == 0) {
				iid = pAktID;
				pAktID++;
			}
			else if (pAktID <= iid) {
				pAktID = iid + 1;
			}
			return iid;
		}


		/// <summary>
		/// Aktuell zu arbeitender Eintrag in der Liste.
		/// </summary>
		public virtual RefObject this[int index]
		{
			get
			{
				// The cast throws if the entry was stored through the untyped ArrayList members as
				// something other than a RefObject.
				return (RefObject) base[index];
			}
			set
			{
				base[index] = value;
			}
		}
	}
	
}
