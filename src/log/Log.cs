/*
 * Collects the messages of a checking run in two WinForms text boxes and ends the run with a
 * summary. Callers fill the per-type counters, source file, source language, option strings and
 * known-issue settings through the properties. They call Add during the run and AddStats at the
 * end, and Clear resets the boxes and counters. Add and AddSingleLine re-run themselves on the
 * control's UI thread through AddDelegate when called from another thread. textBox gathers the
 * running log, while textBox2 shows only the latest single line.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Garrino.Logging
{
	/// <summary>
	/// Matches the signature of Add and AddSingleLine, so that each can pass itself to
	/// Control.Invoke.
	/// </summary>
	internal delegate void AddDelegate(string s);
	
	public class Log
	{		
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();	
		/// <summary>
		/// Null until OptionsStrings is set, and AddStats enumerates it, so it must be assigned
		/// before AddStats runs.
		/// </summary>
		private ArrayList optionsStrings;
		
		/// <summary>
		/// Holds the last entry written by Add or AddError.
		/// </summary>
		private string line = "";
		private string sourceFile = "";
		private string sourceLanguage = "";
		private string knownissueBehaviour = "";
		private string knownissueFiles = "";

		private System.Windows.Forms.TextBox textBox;
		private System.Windows.Forms.TextBox textBox2;
		
		/// <summary>
		/// AddStats sums the first eight counters into its object total; checkCount is reset by
		/// Clear but is not part of that sum.
		/// </summary>
		private int tableCount;
		private int formCount;
		private int reportCount;
		private int dataportCount;
		private int xmlportCount;
		private int codeunitCount;
		private int menusuiteCount;
		private int pageCount;
		private int checkCount;

		
		/// <summary>
		/// Constructor for log object
		/// </summary>
		/// <param name="textBox">The text box passed must be set to Multiline=true!</param>
		public Log(System.Windows.Forms.TextBox textBox, System.Windows.Forms.TextBox textBox2)
		{
			this.textBox = textBox;
			this.textBox2 = textBox2;
		}
		
		/// <summary>
		/// Clear the log.
		/// </summary>
		public void Clear()
		{
			// Source file, language, options and known-issue settings are kept, so they carry over
			// to the next run.
			textBox.Text = "";
			line = "";
			textBox2.Text = "";
			
			tableCount = 0;
			formCount = 0;
			reportCount = 0;
			dataportCount = 0;
			xmlportCount = 0;
			codeunitCount = 0;
			menusuiteCount = 0;
			pageCount = 0;
			checkCount = 0;
		}
		
		private string GetDateTime()
		{
			// Returns an empty string, so log entries get no time prefix.
			return "";
		}
				
		public void AddSingleLine(string s) 
		{
			// From a worker thread, Invoke runs this same method on the UI thread with a copy of
			// the string; textBox2's text is replaced, not appended to.
			if (textBox.InvokeRequired) 
				textBox2.Invoke(new AddDelegate(this.AddSingleLine), new Object[] {String.Copy(s)});
			else
				textBox2.Text = s;
		}

		/// <summary>
		/// Add a string to the log box.
		/// </summary>
		public void Add(string s)
		{
			if (textBox.InvokeRequired) 
				textBox.Invoke(new AddDelegate(this.Add), new Object[] {String.Copy(s)});
			else
			{
				// Each entry ends with CRLF so it shows on its own line in the multiline box.
				line = GetDateTime() + s + "\r\n";
				textBox.AppendText(line);
			}
		}
		
		/// <summary>
		/// Add an error mark
		/// </summary>
		public void AddError(string s) 
		{
			// Appends directly with no InvokeRequired check, so it is meant to be called on the UI
			// thread.
			line = GetDateTime() + "Error:" + s + "\r\n";
			textBox.AppendText(line);
		}
		
		public void AddStats(String time, int errorRows,int warningRows,int infoRows,int kiRows)
		{
			// With tableCount 3 and codeunitCount 2, this gives 5, and the summary prints "3
			// Tables checked", "2 Codeunits checked" and "5 Objects checked in " followed by time.
			int objectCount = tableCount + formCount + reportCount + dataportCount + xmlportCount + codeunitCount + menusuiteCount + pageCount;
			Add("");
			Add("Source: " + sourceFile);
			Add("Source Language: " + sourceLanguage);
			
			foreach (string s in optionsStrings)
				Add(s);
			
			Add("Use Known Issue Files: "+knownissueBehaviour);
			// The file list line appears only when the string is non-empty.
			if (knownissueFiles.Length > 0)
				Add("Known Issue Files: "+knownissueFiles);
			
			Add("");
			// Types with a zero count are left out, but the total and the four row counts are
			// always printed.
			if (tableCount > 0)
				Add(tableCount + " Tables checked");
			if (formCount > 0)
				Add(formCount + " Forms checked");
			if (reportCount > 0)
				Add(reportCount + " Reports checked");
			if (dataportCount > 0)
				Add(dataportCount + " Dataports checked");
			if (xmlportCount > 0)
				Add(xmlportCount + " XMLports checked");
			if (codeunitCount > 0)
				Add(codeunitCount + " Codeunits checked");
			if (menusuiteCount > 0)
				Add(menusuiteCount + " MenuSuites checked");
			if (pageCount > 0)
				Add(pageCount + " Pages checked");
			Add(objectCount + " Objects checked in " + time);
			Add(errorRows + " Errors");
			Add(warningRows + " Warnings");
			Add(infoRows + " Infos");
			Add(kiRows + " Known Issues");
		}
		
		#region Properties
		public ArrayList OptionsStrings
		{
			get
			{
				return optionsStrings;
			}
			set
			{
				optionsStrings = value;
			}
		}
		public int TableCount
		{
			get
			{
				return tableCount;
			}
			set
			{
				tableCount = value;
			}
		}
		public int FormCount
		{
			get
			{
				return formCount;
			}
			set
			{
				formCount = value;
			}
		}
		public int ReportCount
		{
			get
			{
				return reportCount;
			}
			set
			{
				reportCount = value;
			}
		}
		public int DataportCount
		{
			get
			{
				return dataportCount;
			}
			set
			{
				dataportCount = value;
			}
		}
		public int XmlportCount
		{
			get
			{
				return xmlportCount;
			}
			set
			{
				xmlportCount = value;
			}
		}
		public int CodeunitCount
		{
			get
			{
				return codeunitCount;
			}
			set
			{
				codeunitCount = value;
			}
		}
		public int MenusuiteCount
		{
			get
			{
				return menusuiteCount;
			}
			set
			{
				menusuiteCount = value;
			}
		}
		public int PageCount
		{
			get
			{
				return pageCount;
			}
			set
			{
				pageCount = value;
			}
		}
		public int CheckCount
		{
			get
			{
				return checkCount;
			}
			set
			{
				checkCount = value;
			}
		}
		public string SourceFile
		{
			get
			{
				return sourceFile;
			}
			set
			{
				sourceFile = value;
			}
		}
		public string SourceLanguage
		{
			get
			{
				return sourceLanguage;
			}
			set
			{
				sourceLanguage = value;
			}
		}
		public string KnownissueBehaviour
		{
			get
			{
				return knownissueBehaviour;
			}
			set
			{
				knownissueBehaviour = value;
			}
		}
		public string KnownissueFiles
		{
			get
			{
				return knownissueFiles;
			}
			set
			{
				knownissueFiles = value;
			}
		}
		#endregion
		
		private void timer_Tick(object myObject, EventArgs myEventArgs)
		{

		}
	}
}
