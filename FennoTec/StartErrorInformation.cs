/*
 * Bundles an error message, exception text and integer level as plain fields.
 */
namespace FennoTec
{
	public struct StartErrorInformation
	{
		public string Message;
		public string ExceptionString;
		public int Level;
	}
}
