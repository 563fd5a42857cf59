/*
 * Small tool window owned by the main window that tells the user about the demo limits and offers
 * to order the product, request a registration key or import one. Each button only calls the
 * matching MainForm1 method, with Register given true. Its place is computed from the main window,
 * so SetPosition must be called again whenever that window moves or resizes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garrino.Testing
{
	public class DemoModeForm : System.Windows.Forms.Form
	{
		private MainForm1 mainForm;

		public DemoModeForm(MainForm1 mainForm)
		{
			this.mainForm = mainForm;
			Owner = mainForm;
			Text = "Demo Mode";
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			ClientSize = new Size(300, 160);

			Label label = new Label();
			label.Text = Application.ProductName + " runs in demo mode: a check reads only the first 2 objects and no object with an ID of 50000 or higher.";
			label.SetBounds(10, 10, 280, 45);
			Button buy = new Button();
			buy.Text = "Order Product...";
			buy.SetBounds(90, 60, 200, 23);
			buy.Click += new EventHandler(buy_Click);
			Button register = new Button();
			register.Text = "Request Registration Key...";
			register.SetBounds(90, 93, 200, 23);
			register.Click += new EventHandler(register_Click);
			Button import = new Button();
			import.Text = "Import Registration Key...";
			import.SetBounds(90, 126, 200, 23);
			import.Click += new EventHandler(import_Click);
			Controls.AddRange(new Control[] {label, buy, register, import});
			// Called after ClientSize is set, since the position uses the form's final Width and
			// Height.
			SetPosition();
		}

		/// <summary>
		/// keeps the form at the lower right corner of the main window
		/// </summary>
		public void SetPosition()
		{
			// Example: a main window with Right 1000 and Bottom 800 and this form at 306 by 190
			// gives (674, 570).
			Location = new Point(mainForm.Right - Width - 20, mainForm.Bottom - Height - 40);
		}

		private void buy_Click(object sender, EventArgs e)
		{
			mainForm.Buy();
		}

		private void register_Click(object sender, EventArgs e)
		{
			mainForm.Register(true);
		}

		private void import_Click(object sender, EventArgs e)
		{
			mainForm.ImportKeyFile();
		}
	}
}
