/*
 * Runs the application with an ImportTestForm as its main window.
 */
using System;
using System.Windows.Forms;

namespace Garrino.Testing
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new ImportTestForm());
		}
	}
}
