namespace Garrino.Testing.Properties
{
	public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
	{
		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("-1")]
		public int X
		{
			get { return ((int)(this["X"])); }
			set { this["X"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("-1")]
		public int Y
		{
			get { return ((int)(this["Y"])); }
			set { this["Y"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("-1")]
		public int W
		{
			get { return ((int)(this["W"])); }
			set { this["W"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("-1")]
		public int H
		{
			get { return ((int)(this["H"])); }
			set { this["H"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("150")]
		public int SplitterSize
		{
			get { return ((int)(this["SplitterSize"])); }
			set { this["SplitterSize"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("ENU")]
		public string ReportingLanguage
		{
			get { return ((string)(this["ReportingLanguage"])); }
			set { this["ReportingLanguage"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("ENU")]
		public string ExportLanguage
		{
			get { return ((string)(this["ExportLanguage"])); }
			set { this["ExportLanguage"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("ENU")]
		public string ExportReportingLanguage
		{
			get { return ((string)(this["ExportReportingLanguage"])); }
			set { this["ExportReportingLanguage"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool StoreGroupHeader
		{
			get { return ((bool)(this["StoreGroupHeader"])); }
			set { this["StoreGroupHeader"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string GroupHeader
		{
			get { return ((string)(this["GroupHeader"])); }
			set { this["GroupHeader"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string ExportFile
		{
			get { return ((string)(this["ExportFile"])); }
			set { this["ExportFile"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string CheckSourceFile
		{
			get { return ((string)(this["CheckSourceFile"])); }
			set { this["CheckSourceFile"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string CheckObjectType
		{
			get { return ((string)(this["CheckObjectType"])); }
			set { this["CheckObjectType"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string CheckObjectID
		{
			get { return ((string)(this["CheckObjectID"])); }
			set { this["CheckObjectID"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string CheckDate
		{
			get { return ((string)(this["CheckDate"])); }
			set { this["CheckDate"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string CheckTime
		{
			get { return ((string)(this["CheckTime"])); }
			set { this["CheckTime"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string CheckVersionList
		{
			get { return ((string)(this["CheckVersionList"])); }
			set { this["CheckVersionList"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string CheckModified
		{
			get { return ((string)(this["CheckModified"])); }
			set { this["CheckModified"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string CheckAvailableVersions
		{
			get { return ((string)(this["CheckAvailableVersions"])); }
			set { this["CheckAvailableVersions"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("1")]
		public int ExportFormat
		{
			get { return ((int)(this["ExportFormat"])); }
			set { this["ExportFormat"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool CheckSource
		{
			get { return ((bool)(this["CheckSource"])); }
			set { this["CheckSource"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("ENU")]
		public string CheckSourceLanguage
		{
			get { return ((string)(this["CheckSourceLanguage"])); }
			set { this["CheckSourceLanguage"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("0")]
		public int CheckKnownIssues
		{
			get { return ((int)(this["CheckKnownIssues"])); }
			set { this["CheckKnownIssues"] = value; }
		}
	}
}
