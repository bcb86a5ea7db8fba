namespace SelneLin
{
	using System;

	/// <summary>
	/// SelneLin.RefObject.
	/// Objektbaumelement mit Referenzzählern
	/// </summary>
	[Serializable()]
	public class RefObject
	{
		protected int pReferenz;
		protected int pRefId;

		/// <summary>
		/// Erstellt einen Referenzobjektcontainer.
		/// </summary>
		public RefObject()
		{
			pReferenz = 0;
			pRefId = 0;
		}


		/// <summary>
		/// Ändert den Referenzzähler in diesem Element um ein bestimmtes Delta 
		/// </summary>
		/// <param name="aenderung"></param>
		public void AktualisiereReferenz(int aenderung)
		{
			pReferenz += aenderung;
			// The count is clamped at zero, so extra decrements are absorbed instead of going
			// negative.
			if (pReferenz < 0) {
				// Zweimal aktualisieren. 1. Neue, 2. Alte Referenzen bzw. Neue, Alte ID
				pReferenz = 0;
			}
		}


		/// <summary>
		/// ID des Eintrags in der Liste.
		/// </summary>
		public int ID
		{
			get
			{
				return pRefId;
			}
			set
			{
				pRefId = value;
			}
		}
	}

}
