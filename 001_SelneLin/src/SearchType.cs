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
		Index = 1, Id = 2
	}
}
