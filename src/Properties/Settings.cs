/*
 * Exposes one application-scoped setting, a web service URL, through a single shared instance; the
 * value is read by key from ApplicationSettingsBase storage, with the URL in the attribute used
 * when no configured value exists.
 */
namespace Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        #region Class Static Members
		/// <summary>
		/// Synchronized wraps the instance so that concurrent threads reading Default get
		/// serialized access to the same settings object.
		/// </summary>
		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
		public static Settings Default {
			get {
				return defaultInstance;
			}
		}
		#endregion

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://openjobs.example/OpenJobWebService/service1.asmx")]
        public string en_com_brilabex_www1_GetCompanyOpenJobService {
            get {
                // The indexer key must match the property name exactly, or the lookup finds no
                // setting.
                return ((string)(this["en_com_brilabex_www1_GetCompanyOpenJobService"]));
            }
        }
    }
}
