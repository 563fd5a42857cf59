using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Garrino.Testing
{
	public class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new MainForm1());

			// downloaded updates wait beside the executable: Update.exe moves them into place
			if (Directory.GetFiles(Application.StartupPath, "*.new").Length > 0)
			{
				// Runs only after Application.Run returns, when the main window is closed.
				Process.Start(Path.Combine(Application.StartupPath, "Update.exe"), "tv");
			}
		}
	}
}
