/*
 * Generated application settings holding two read-only web service addresses for the
 * WFPWS_DataSource proxy, read through the shared Default instance. Values come from the
 * application configuration and fall back to the defaults given in the attributes.
 */
namespace WFPCSBase.Properties {
    
    
    // 这个类允许处理设置类的特定事件:
    //  在更改某个设置的值之前引发 SettingChanging 事件。
    //  在更改某个设置的值之后引发 PropertyChanged 事件。
    //  在加载设置值之后引发 SettingsLoaded 事件。
    //  在保存设置值之前引发 SettingsSaving 事件。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// ApplicationSettingsBase.Synchronized wraps the single instance so concurrent threads can
        /// read it without their own locking.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Application-scoped settings have only a getter, so they cannot be changed or saved at
        /// runtime. WebServiceUrl marks the value as a service address.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://service.example/WFPWS_DataSource.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string WFPCSBase_ZendazoService_WFPWS_DataSource {
            get {
                return ((string)(this["WFPCSBase_ZendazoService_WFPWS_DataSource"]));
            }
        }
        
        /// <summary>
        /// Same kind of setting, defaulting to a local-machine address. The indexer returns the
        /// configured value cast to string.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/midetor_program/WFPWS_DataSource.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string WFPCSBase_localhost_WFPWS_DataSource {
            get {
                return ((string)(this["WFPCSBase_localhost_WFPWS_DataSource"]));
            }
        }
    }
}
