/*
 * Enables visual styles, then runs frmPrincipale as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace Pinch_1_windows
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new frmPrincipale());
		}
	}
}
