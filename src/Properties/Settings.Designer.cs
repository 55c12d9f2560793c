using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Configuration;
using System.Windows.Forms;

namespace PhanBietChTa.Properties
{
	[System.Runtime.CompilerServices.CompilerGenerated()]
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
	internal sealed class Settings : ApplicationSettingsBase
	{
		private static Settings defaultInstance = ((Settings)(SettingsBase.Synchronized(new Settings())));
		public static Settings Default
		{
			get
			{
				return defaultInstance;
			}
		}

		public Settings()
		{
		}
	}
}
