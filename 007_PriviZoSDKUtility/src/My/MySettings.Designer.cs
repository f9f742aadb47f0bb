namespace PriviZo.SDK.Utility.My
{
    [global::System.Runtime.CompilerServices.CompilerGenerated(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0"), global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    sealed partial class MySettings : global::System.Configuration.ApplicationSettingsBase
    {

        private static MySettings defaultInstance = ((MySettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MySettings())));
        #region 我的設定管理的自動儲存功能

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public MySettings() : base()
        {
        }
        #endregion
        public static MySettings Default
        {
            get
            {
                return defaultInstance;
            }
        }
    }
}
namespace PriviZo.SDK.Utility.My
{
    [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.CompilerGenerated(), global::Microsoft.VisualBasic.HideModuleName()]
    sealed partial class MySettingsProperty
    {
        [global::System.Diagnostics.DebuggerNonUserCode(), global::System.ComponentModel.Design.HelpKeyword("My.Settings")]
        static internal global::PriviZo.SDK.Utility.My.MySettings Settings
        {
            get
            {
                return global::PriviZo.SDK.Utility.My.MySettings.Default;
            }
        }
    }
}
