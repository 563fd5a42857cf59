/*
 * Status window with no buttons and no close box, centered on the main window while data is
 * transferred from a NAV client; the code that shows it must also close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garrino.Testing
{
	public class DirectAccessForm : System.Windows.Forms.Form
	{
		public DirectAccessForm(MainForm1 mainForm)
		{
			Owner = mainForm;
			Text = Application.ProductName;
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			ClientSize = new Size(340, 50);
			// Example: a main window at Left 100 with Width 1000 and a form Width of 350 give X
			// 425.
			Location = new Point(mainForm.Left + (mainForm.Width - Width) / 2, mainForm.Top + (mainForm.Height - Height) / 2);

			Label label = new Label();
			label.Text = "Transferring data from Microsoft Dynamics NAV Client...";
			label.SetBounds(10, 17, 320, 20);
			Controls.Add(label);
		}
	}
}
