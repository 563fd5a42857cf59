/*
 * Binds a product to this machine and manages its registration key in a Windows Forms dialog. A
 * challenge key is built by hashing the product ID together with the C: volume serial number. A
 * stored key, customer ID and e-mail are loaded from a file beside the executable. Registration
 * holds when the stored key equals one derived from the challenge. CheckForRegistration runs that
 * comparison and, on failure, can show this form so the user can request a key through a web
 * service or a mailto link; a key entered there is checked again and saved. The constructor must
 * run first, since it sets the challenge and loads the stored values that every later check reads.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;

namespace Garrino.Registration
{
	public class Register : System.Windows.Forms.Form
	{
		/// <summary>
		/// Feeds both the challenge hash and the subject and body of the e-mail request.
		/// </summary>
		string productID = "";
		string challengeKey = "";
		string customerID = "";
		string emailAddress = "";
		string registrationKey = "";
		const string KEYFILE = ".ikey";
		const string GALNEVELMAIL = "register@vendor.example";
		const string IMPULSWEBSERVICE = "http://www.vendor.example/RegistrationWS/service1.asmx";
		const string HELPFILENAME = "galneVel.chm";
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button Cancelbutton;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.TextBox textBoxChallenge;
		public System.Windows.Forms.TextBox textBoxRegistration;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabPage CustIDtextbox;
		public System.Windows.Forms.TextBox textboxcustID;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button sendbtn;
		private System.Windows.Forms.Button regonlinebtn;
		private System.Windows.Forms.Label label5;
		public System.Windows.Forms.TextBox textBoxemail;
		
		public string CustomerID
		{
			get { return customerID; }
		}

		public string EmailAddress
		{
			get { return emailAddress; }
		}

		#region Registration

		/// <summary>
		/// GetHardwareNumber runs before ReadKey so that challengeKey is ready before any check.
		/// The help file is looked for in the executable's own directory.
		/// </summary>
		public Register(string productID)
		{
			Application.EnableVisualStyles();
			InitializeComponent();

			this.productID = productID;

			GetHardwareNumber();
			ReadKey(Application.ExecutablePath);
			int pos1 = Application.ExecutablePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
			string helpfile = Application.ExecutablePath.Substring(0, pos1) + System.IO.Path.DirectorySeparatorChar + HELPFILENAME;
			helpProvider1.HelpNamespace = helpfile;
		}

		/// <summary>
		/// Returns true only when the Import dialog ends with OK. In that case the key file is
		/// re-read, so the fields reflect whatever the executable's directory now holds.
		/// </summary>
		public bool Import()
		{
			Import i = new Import();
			if (i.ShowDialog() == DialogResult.OK)
			{
				ReadKey(Application.ExecutablePath);
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Releases the designer component container, if one was created, before the base form
		/// cleanup.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private System.ComponentModel.Container components = null;

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Register));
			this.panel1 = new System.Windows.Forms.Panel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.CustIDtextbox = new System.Windows.Forms.TabPage();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxemail = new System.Windows.Forms.TextBox();
			this.regonlinebtn = new System.Windows.Forms.Button();
			this.textboxcustID = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.sendbtn = new System.Windows.Forms.Button();
			this.textBoxRegistration = new System.Windows.Forms.TextBox();
			this.textBoxChallenge = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.Cancelbutton = new System.Windows.Forms.Button();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.panel1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.CustIDtextbox.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.tabControl1});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.DockPadding.All = 4;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(472, 262);
			this.panel1.TabIndex = 0;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.CustIDtextbox});
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(4, 4);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(464, 254);
			this.tabControl1.TabIndex = 38;
			// 
			// CustIDtextbox
			// 
			this.CustIDtextbox.BackColor = System.Drawing.SystemColors.Window;
			this.CustIDtextbox.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.label5,
																						this.textBoxemail,
																						this.regonlinebtn,
																						this.textboxcustID,
																						this.label4,
																						this.sendbtn,
																						this.textBoxRegistration,
																						this.textBoxChallenge,
																						this.label2,
																						this.label3,
																						this.panel5,
																						this.pictureBox1,
																						this.label1});
			this.CustIDtextbox.Location = new System.Drawing.Point(4, 22);
			this.CustIDtextbox.Name = "CustIDtextbox";
			this.CustIDtextbox.Size = new System.Drawing.Size(456, 228);
			this.CustIDtextbox.TabIndex = 0;
			this.CustIDtextbox.Text = "General";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.SystemColors.Window;
			this.label5.Location = new System.Drawing.Point(64, 112);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(113, 16);
			this.label5.TabIndex = 2;
			this.label5.Text = "Customer &e-mail";
			// 
			// textBoxemail
			// 
			this.helpProvider1.SetHelpKeyword(this.textBoxemail, "Customer e-mail (field)");
			this.helpProvider1.SetHelpNavigator(this.textBoxemail, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.helpProvider1.SetHelpString(this.textBoxemail, "");
			this.textBoxemail.Location = new System.Drawing.Point(184, 112);
			this.textBoxemail.Name = "textBoxemail";
			this.helpProvider1.SetShowHelp(this.textBoxemail, true);
			this.textBoxemail.Size = new System.Drawing.Size(176, 20);
			this.textBoxemail.TabIndex = 3;
			this.textBoxemail.Text = "";
			// 
			// regonlinebtn
			// 
			this.regonlinebtn.BackColor = System.Drawing.SystemColors.Window;
			this.regonlinebtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.helpProvider1.SetHelpKeyword(this.regonlinebtn, "Request Registration Key (button)");
			this.helpProvider1.SetHelpNavigator(this.regonlinebtn, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.regonlinebtn.Location = new System.Drawing.Point(184, 168);
			this.regonlinebtn.Name = "regonlinebtn";
			this.helpProvider1.SetShowHelp(this.regonlinebtn, true);
			this.regonlinebtn.Size = new System.Drawing.Size(176, 23);
			this.regonlinebtn.TabIndex = 6;
			this.regonlinebtn.Text = "Request Re&gistration Key...";
			this.regonlinebtn.Click += new System.EventHandler(this.regonlinebtn_Click);
			// 
			// textboxcustID
			// 
			this.helpProvider1.SetHelpKeyword(this.textboxcustID, "Customer ID (field)");
			this.helpProvider1.SetHelpNavigator(this.textboxcustID, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.helpProvider1.SetHelpString(this.textboxcustID, "");
			this.textboxcustID.Location = new System.Drawing.Point(184, 88);
			this.textboxcustID.Name = "textboxcustID";
			this.helpProvider1.SetShowHelp(this.textboxcustID, true);
			this.textboxcustID.Size = new System.Drawing.Size(176, 20);
			this.textboxcustID.TabIndex = 1;
			this.textboxcustID.Text = "";
			this.textboxcustID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textboxcustID_KeyPress);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.SystemColors.Window;
			this.label4.Location = new System.Drawing.Point(64, 88);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(113, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "C&ustomer ID";
			// 
			// sendbtn
			// 
			this.sendbtn.BackColor = System.Drawing.SystemColors.Window;
			this.sendbtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.helpProvider1.SetHelpKeyword(this.sendbtn, "Send by Email (button)");
			this.helpProvider1.SetHelpNavigator(this.sendbtn, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.sendbtn.Location = new System.Drawing.Point(184, 192);
			this.sendbtn.Name = "sendbtn";
			this.helpProvider1.SetShowHelp(this.sendbtn, true);
			this.sendbtn.Size = new System.Drawing.Size(176, 23);
			this.sendbtn.TabIndex = 7;
			this.sendbtn.Text = "&Send by e-mail...";
			this.sendbtn.Visible = false;
			this.sendbtn.Click += new System.EventHandler(this.sendmailbtnClick);
			// 
			// textBoxRegistration
			// 
			this.helpProvider1.SetHelpKeyword(this.textBoxRegistration, "Registration Key (field)");
			this.helpProvider1.SetHelpNavigator(this.textBoxRegistration, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.helpProvider1.SetHelpString(this.textBoxRegistration, "");
			this.textBoxRegistration.Location = new System.Drawing.Point(104, 192);
			this.textBoxRegistration.Name = "textBoxRegistration";
			this.helpProvider1.SetShowHelp(this.textBoxRegistration, true);
			this.textBoxRegistration.Size = new System.Drawing.Size(40, 20);
			this.textBoxRegistration.TabIndex = 5;
			this.textBoxRegistration.Text = "";
			this.textBoxRegistration.Visible = false;
			// 
			// textBoxChallenge
			// 
			this.helpProvider1.SetHelpKeyword(this.textBoxChallenge, "Challenge Key (field)");
			this.helpProvider1.SetHelpNavigator(this.textBoxChallenge, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.helpProvider1.SetHelpString(this.textBoxChallenge, "");
			this.textBoxChallenge.Location = new System.Drawing.Point(184, 136);
			this.textBoxChallenge.Name = "textBoxChallenge";
			this.textBoxChallenge.ReadOnly = true;
			this.helpProvider1.SetShowHelp(this.textBoxChallenge, true);
			this.textBoxChallenge.Size = new System.Drawing.Size(176, 20);
			this.textBoxChallenge.TabIndex = 5;
			this.textBoxChallenge.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(64, 136);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "&Challenge Key";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(63, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(369, 40);
			this.label3.TabIndex = 42;
			this.label3.Text = "To register this copy of your application, fill in your Customer ID and your e-ma" +
				"il address and press the Request Registration key. The Registration Key will be" +
				" sent to your e-mail address.";
			// 
			// panel5
			// 
			this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel5.Location = new System.Drawing.Point(64, 24);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(376, 4);
			this.panel5.TabIndex = 40;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 24);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 40);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.Window;
			this.label1.Location = new System.Drawing.Point(8, 192);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "&Registration Key";
			this.label1.Visible = false;
			// 
			// panel2
			// 
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.Cancelbutton});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 262);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(472, 40);
			this.panel2.TabIndex = 1;
			// 
			// Cancelbutton
			// 
			this.Cancelbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancelbutton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Cancelbutton.Location = new System.Drawing.Point(392, 8);
			this.Cancelbutton.Name = "Cancelbutton";
			this.Cancelbutton.TabIndex = 0;
			this.Cancelbutton.Text = "Close";
			this.Cancelbutton.Click += new System.EventHandler(this.Cancelbutton_Click);
			// 
			// Register
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.Cancelbutton;
			this.ClientSize = new System.Drawing.Size(472, 302);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1,
																		  this.panel2});
			this.HelpButton = true;
			this.helpProvider1.SetHelpKeyword(this, "Register (window)");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Register";
			this.helpProvider1.SetShowHelp(this, true);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Register";
			this.panel1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.CustIDtextbox.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Returns false only when the web call or reply parsing throws; the caller uses that to
		/// offer the e-mail fallback. A reply with an error element still returns true, after
		/// showing that element's text. A reply without one closes the form. The request is parsed
		/// before the try block, so a malformed request throws to the caller.
		/// </summary>
		public bool RegisterOnline()
		{
			registrationKey = "";
			string registrationRequest = "<galnevelrequest>";
			registrationRequest += "<customerid>";
			// The customer ID and e-mail are upper-cased here, matching the mailto request.
			registrationRequest += customerID.ToUpper();
			registrationRequest += "</customerid>";
			registrationRequest += "<emailaddress>";
			registrationRequest += emailAddress.ToUpper();
			registrationRequest += "</emailaddress>";
			registrationRequest += "<challengekey>";
			registrationRequest += challengeKey;
			registrationRequest += "</challengekey></galnevelrequest>";

			System.Xml.XmlDocument myxmlDocument = new System.Xml.XmlDocument();
			myxmlDocument.LoadXml(registrationRequest);

			try
			{
				galneVel.localhost.Service1 reg = new galneVel.localhost.Service1();
				reg.Url = IMPULSWEBSERVICE;
				string result = reg.RegisterGarrinoApplication(registrationRequest);

				myxmlDocument.LoadXml(result);
 
				System.Xml.XmlNode rootNode = myxmlDocument.DocumentElement;
				System.Xml.XmlNode errorNode = rootNode.SelectSingleNode("error");
				if (errorNode == null)
				{
					string msg = "Data has been transmitted." + "\r\n" + "Your Registration Key file will be sent to " + emailAddress + " .";
					MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					Close();
				}
				else
				{
					MessageBox.Show(errorNode.InnerXml, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return true;
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show("Cannot register online." + "\r\n" + exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Both fields are validated before anything is stored; each failure resets the cursor and
		/// moves focus to the offending box. Only valid input reaches RegisterOnline.
		/// </summary>
		private void regonlinebtn_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			if (textboxcustID.Text == "")
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show("Please enter a Customer ID.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				textboxcustID.Focus();
				return;
			}

			if (textBoxemail.Text == "" || !IsValidEmail(textBoxemail.Text))
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show("Please enter a valid e-mail address.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				textBoxemail.Focus();
				return;
			}

			customerID = textboxcustID.Text;
			emailAddress = textBoxemail.Text;
			bool reached = RegisterOnline();

			if (!reached)
			{
				Cursor.Current = Cursors.Default;
				if (MessageBox.Show("Due to an error, our Web Service is currently not available." + "\r\n" + "Do you want to send an e-mail to request your Registration Key?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					sendmailbtnClick(sender, e);
				}
			}

			textBoxRegistration.Text = registrationKey;
			// Locks the customer ID box while a key is held, so the ID shown cannot drift from the
			// key.
			if (registrationKey.Length > 0)
			{
				textboxcustID.ReadOnly = true;
			}
			else
			{
				textboxcustID.ReadOnly = false;
			}

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Repeats the field checks because it is also called directly from the online fallback. It
		/// then hands a mailto URI to the shell, which opens the default mail client. In the body,
		/// %0D%0A encodes each line break, and the blank Address/Phone/Contact lines are left for
		/// the user to fill in.
		/// </summary>
		private void sendmailbtnClick(object sender, System.EventArgs e)
		{
			if (textboxcustID.Text == "")
			{
				MessageBox.Show("Please enter a Customer ID.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				textboxcustID.Focus();
				return;
			}

			if (textBoxemail.Text == "" || !IsValidEmail(textBoxemail.Text))
			{
				MessageBox.Show("Please enter a valid e-mail address.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				textBoxemail.Focus();
				return;
			}

			string register = @"mailto:register@vendor.example?subject=" + productID + " Registration" + 
				"&body=" + "From:%0D%0A" +
				"  Customer ID: " + textboxcustID.Text.ToUpper() + "%0D%0A" +
				"  Customer e-mail: " + textBoxemail.Text.ToUpper() + "%0D%0A" +
				"  Address: %0D%0A" + "  Phone: %0D%0A" + "  Contact: %0D%0A" + "  e-mail: %0D%0A" +
				"  Challenge Key: " + textBoxChallenge.Text + "%0D%0A" + "%0D%0A" +
				"Please send me a Registration Key for " + productID + ".";

			Process.Start(register);
		}

		/// <summary>
		/// Scans every file in the executable's directory and keeps the last one whose extension is
		/// .ikey; a file named just ".ikey" also counts. Line one is the key, line two the customer
		/// ID, line three the e-mail, and further lines are ignored. With no match, keyPath stays
		/// empty, File.Exists is false and nothing is read. The customer ID and e-mail then keep
		/// their earlier values.
		/// </summary>
		private void ReadKey(string exePath)
		{
			registrationKey = "";
			int pos1 = exePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
			string exeDir = exePath.Substring(0, pos1);

			string keyPath = "";
			try
			{
				System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(exeDir);
				System.IO.FileInfo[] many = di.GetFiles();  // Finds all files
				foreach (System.IO.FileInfo Fi in many)
				{
					if (System.IO.Path.GetExtension(Fi.Name) == KEYFILE)
					{
						keyPath = exeDir + System.IO.Path.DirectorySeparatorChar + Fi.Name;
					}
				}
				if (System.IO.File.Exists(keyPath))
				{
					System.IO.StreamReader sr = new System.IO.StreamReader(keyPath);
					if (sr != null)
					{
						string currentLine;
						int count = 0;
						while ((currentLine = sr.ReadLine()) != null)
						{
							if (count == 0) registrationKey   = currentLine;
							else if (count == 1) customerID   = currentLine;
							else if (count == 2) emailAddress = currentLine;
							count++;
						}
						sr.Close();
					}
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show("Cannot read registration file." + "\r\n" + exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Writes to a file named exactly .ikey, holding only the key and the customer ID. After a
		/// reload, emailAddress therefore keeps its prior value. Returns false after showing the
		/// error if the write throws.
		/// </summary>
		private bool WriteKey(string exePath)
		{
			int pos1 = exePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
			string keyPath = exePath.Substring(0, pos1) + System.IO.Path.DirectorySeparatorChar + KEYFILE;

			try
			{
				System.IO.StreamWriter sw = new System.IO.StreamWriter(keyPath);
				sw.WriteLine(registrationKey);
				sw.WriteLine(customerID);
				sw.Close();
			}
			catch (Exception exc)
			{
				MessageBox.Show("Cannot write registration file." + "\r\n" + exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns an empty string unless the exact expected id is passed. Otherwise it hashes a
		/// fixed prefix plus the challenge with the default hash algorithm and Base64-encodes the
		/// result in 3-byte blocks. The block count comes from integer division, so for a 20-byte
		/// hash, 20/3 gives 6 blocks: 18 bytes in, 24 characters out.
		/// </summary>
		public string MakeRegistrationKey(double id, string challKey)
		{
			if (id != 234876.936) return "";

			string s1 = "ximpy" + challKey;
			byte[] ba = System.Text.Encoding.ASCII.GetBytes(s1);
			System.Security.Cryptography.HashAlgorithm ha = System.Security.Cryptography.HashAlgorithm.Create();
			byte[] baHash = ha.ComputeHash(ba);

			System.Security.Cryptography.ToBase64Transform temp2 = new System.Security.Cryptography.ToBase64Transform();
			int temp1 = (int)Math.Ceiling((decimal)(baHash.Length / temp2.InputBlockSize));
			byte[] baResult = new byte[temp1 * temp2.OutputBlockSize];
			for (int i = 0; i <= temp1 - 1; i++)
			{
				temp2.TransformBlock(baHash, i * temp2.InputBlockSize, temp2.InputBlockSize, baResult, i * temp2.OutputBlockSize);
			}

			string strRes = System.Text.Encoding.ASCII.GetString(baResult);
			return strRes;
		}

		/// <summary>
		/// Returns false for an unexpected id. When the check fails and no dialog is wanted, it
		/// returns false at once. Otherwise the form is shown modally, and its fields are copied
		/// back into the state. An empty key box gives false. A non-empty one is checked again, and
		/// the result is true only if it matches and WriteKey succeeds.
		/// </summary>
		public bool CheckForRegistration(double id, bool showDialog)
		{
			if (id != 234876.936) return false;

			bool res = true;

			if (CheckRegistration() == false)
			{
				if (showDialog)
				{
					textboxcustID.Text = customerID;
					textBoxChallenge.Text = challengeKey;
					textBoxRegistration.Text = registrationKey;
					this.ShowDialog();

					customerID     = textboxcustID.Text;
					emailAddress   = textBoxemail.Text;
					registrationKey = textBoxRegistration.Text;

					if (textBoxRegistration.Text != "")
					{
						if (CheckRegistration() == false)
						{
							MessageBox.Show("Wrong registration key.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							res = false;
						}
						else if (WriteKey(Application.ExecutablePath)) res = true;
						else res = false;
					}
					else
					{
						res = false;
					}
				}
				else
				{
					return false;
				}
			}
			return res;
		}

		/// <summary>
		/// Compares the stored key with a fresh derivation from the current challenge. An empty
		/// stored key matches only if the derivation is also empty.
		/// </summary>
		private bool CheckRegistration()
		{
			string newKey = MakeRegistrationKey(234876.936, challengeKey);

			if (newKey != registrationKey) 
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Appends the C: drive's volume serial, read through WMI, to the product ID. That text is
		/// hashed and Base64-encoded the same way as in MakeRegistrationKey. If WMI fails, the
		/// error is shown and challengeKey keeps its prior value, which is empty on first
		/// construction.
		/// </summary>
		private void GetHardwareNumber()
		{
			System.Text.StringBuilder s1 = new System.Text.StringBuilder(productID);

			try
			{
				//ManagementObject defines a specific instance of a WMI class. It can be used to represent any instance of a CIM class that the WMI infrastructure supports. 
				ManagementObject i1 = new ManagementObject("win32_logicaldisk.deviceid=\"c:\"");

				i1.Get();

				string volumeSerial = "";
				volumeSerial = i1.GetPropertyValue("VolumeSerialNumber").ToString();

				s1.Append(volumeSerial);
			}
			catch (Exception exc)
			{
				MessageBox.Show("Cannot read hardware information." + "\r\n" + exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			byte[] ba;
			ba = System.Text.Encoding.ASCII.GetBytes(s1.ToString());

			System.Security.Cryptography.HashAlgorithm ha;
			ha = System.Security.Cryptography.HashAlgorithm.Create();

			byte[] baHash;
			baHash = ha.ComputeHash(ba);

			System.Security.Cryptography.ToBase64Transform temp2;
			temp2 = new System.Security.Cryptography.ToBase64Transform();

			int temp1;
			temp1 = (int)Math.Ceiling((double)(baHash.Length /
				temp2.InputBlockSize));

			byte[] baResult;
			baResult = new byte[temp1 * temp2.OutputBlockSize];

			for (int i = 0; i < temp1; i++)
			{
				temp2.TransformBlock(baHash, i * temp2.InputBlockSize, temp2.InputBlockSize, baResult, i * temp2.OutputBlockSize);
			}
			challengeKey = System.Text.Encoding.ASCII.GetString(baResult);
		}

		/// <summary>
		/// Discards apostrophes and double quotes typed into the customer ID box.
		/// </summary>
		private void textboxcustID_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\'' || e.KeyChar == '"')
				e.Handled = true;
		}

		private bool IsValidEmail(string strIn)
		{
			return System.Text.RegularExpressions.Regex.IsMatch(strIn,
				@"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");

		}
		#endregion

		/// <summary>
		/// Closing is done by the button's Cancel DialogResult, which ends ShowDialog; this handler
		/// adds nothing.
		/// </summary>
		private void Cancelbutton_Click(object sender, System.EventArgs e)
		{
		}
	}
}
