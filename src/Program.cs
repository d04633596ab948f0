/*
 * Starts the application with the main window running the message loop.
 */
using System;
using System.Windows.Forms;

namespace RALVAVO
{
	public class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new RalvavoMain());
		}
	}
}
