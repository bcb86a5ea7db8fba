using System;


namespace SelneLin
{
	/// <summary>
	/// Suchtyp
	/// </summary>
	public enum SearchType
	{
		/// <summary>
		/// The values start at 1, so a default of 0 is not a valid search type.
		/// </summary>
		Index = 1, Id = 2,
		/// <summary>
		/// Namen der Aufrufer für die Suche nach der gespeicherten ID.
		/// </summary>
		ID = Id, REFERENZ = Id, FIRST_IN_ARRAY = Id
	}
}
