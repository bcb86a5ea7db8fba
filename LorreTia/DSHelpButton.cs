using System;
using System.Windows.Forms;

namespace LorreTia
{
	/// <summary>
	/// Schaltfläche "Hilfe" der Dialoge; die Dialoge öffnen die Hilfe in ihrem Click-Ereignis.
	/// </summary>
	public class DSHelpButton : Button
	{
	}
}
