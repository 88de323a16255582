using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;

namespace DBLogonDialod.Properties
{
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
	internal sealed partial class Settings : ApplicationSettingsBase
	{
		public static Settings Default
		{
			get
			{
				return Settings.defaultInstance;
			}
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("XE")]
		public string ss_DB_Name
		{
			get
			{
				return (string)this["ss_DB_Name"];
			}
			set
			{
				this["ss_DB_Name"] = value;
			}
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("demo_user")]
		public string ss_User_Name
		{
			get
			{
				return (string)this["ss_User_Name"];
			}
			set
			{
				this["ss_User_Name"] = value;
			}
		}

		private static Settings defaultInstance = (Settings)ApplicationSettingsBase.Synchronized(new Settings());
	}
}
