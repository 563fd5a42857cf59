/*
 * Dialog that lets the user pick a registration key file (*.ikey) and copies it into the
 * executable's folder under its own name, overwriting any existing copy. OK closes with
 * DialogResult.OK only after the copy succeeds; a missing file or a failed copy shows a message
 * and keeps the dialog open.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Garrino.Registration
{
	public class Import : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.TextBox textBoxFile;
		private System.Windows.Forms.Button browsebtn;
		private System.Windows.Forms.Button OKbutton;
		private System.Windows.Forms.Button Cancelbutton;

		public Import()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxFile = new System.Windows.Forms.TextBox();
			this.browsebtn = new System.Windows.Forms.Button();
			this.OKbutton = new System.Windows.Forms.Button();
			this.Cancelbutton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Size = new System.Drawing.Size(136, 16);
			this.label1.Text = "&Registration Key file";
			// 
			// textBoxFile
			// 
			this.textBoxFile.Location = new System.Drawing.Point(8, 36);
			this.textBoxFile.Size = new System.Drawing.Size(296, 20);
			this.textBoxFile.TabIndex = 0;
			// 
			// browsebtn
			// 
			this.browsebtn.Location = new System.Drawing.Point(312, 35);
			this.browsebtn.TabIndex = 1;
			this.browsebtn.Text = "&Browse...";
			this.browsebtn.Click += new System.EventHandler(this.browsebtn_Click);
			// 
			// OKbutton
			// 
			this.OKbutton.Location = new System.Drawing.Point(232, 72);
			this.OKbutton.TabIndex = 2;
			this.OKbutton.Text = "OK";
			this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
			// 
			// Cancelbutton
			// 
			this.Cancelbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancelbutton.Location = new System.Drawing.Point(312, 72);
			this.Cancelbutton.TabIndex = 3;
			this.Cancelbutton.Text = "Cancel";
			// 
			// Import
			// 
			this.AcceptButton = this.OKbutton;
			this.CancelButton = this.Cancelbutton;
			this.ClientSize = new System.Drawing.Size(394, 106);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label1,
																		  this.textBoxFile,
																		  this.browsebtn,
																		  this.OKbutton,
																		  this.Cancelbutton});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Import Registration Key";
			this.ResumeLayout(false);
		}

		private void browsebtn_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "Registration Key (*.ikey)|*.ikey";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				textBoxFile.Text = openFileDialog.FileName;
			}
		}

		private void OKbutton_Click(object sender, System.EventArgs e)
		{
			if (!File.Exists(textBoxFile.Text))
			{
				MessageBox.Show("Please select an existing Registration Key file.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				textBoxFile.Focus();
				return;
			}

			try
			{
				// The third argument, true, overwrites a key file of the same name that is already
				// there.
				File.Copy(textBoxFile.Text, Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Path.GetFileName(textBoxFile.Text)), true);
			}
			catch (Exception exc)
			{
				MessageBox.Show("Cannot copy registration file." + "\r\n" + exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
