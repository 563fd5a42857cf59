/*
 * About box showing the product caption, name and version, with a label the caller fills with the
 * registration status.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garrino.Testing
{
	public class About : System.Windows.Forms.Form
	{
		/// <summary>
		/// Public and empty here, so whoever opens the box sets its text.
		/// </summary>
		public Label labelRegistered = new Label();

		public About()
		{
			Text = "About";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 130);

			Label product = new Label();
			product.Text = MainForm1.CAPTION + "\r\n" + Application.ProductName + " Version " + Application.ProductVersion;
			product.SetBounds(10, 10, 340, 40);
			labelRegistered.SetBounds(10, 60, 340, 20);
			Button ok = new Button();
			ok.Text = "OK";
			ok.SetBounds(275, 97, 75, 23);
			ok.DialogResult = DialogResult.OK;
			AcceptButton = ok;
			// OK is both the accept and the cancel button, so Enter and Esc both close the box
			// with DialogResult.OK.
			CancelButton = ok;
			Controls.AddRange(new Control[] {product, labelRegistered, ok});
		}
	}
}
