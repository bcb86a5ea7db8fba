/*
 * Enumerates activation outcomes; zero Keine is the default of unset fields.
 */
namespace FennoTec
{
	public enum Aktivierungsarten
	{
		Keine_Rechte = -1,
		Keine = 0,
		Lizenzierung = 1,
		AktOnline = 2,
		AktLokal = 3
	}
}
