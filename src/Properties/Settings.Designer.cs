namespace homepage.Properties
{
    /// <summary>
    /// 用户设置：主窗口的位置、大小、背景色与背景图，关闭时保存，下次启动时恢复
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150, 100")]
        public global::System.Drawing.Point playerLocation
        {
            get { return ((global::System.Drawing.Point)(this["playerLocation"])); }
            set { this["playerLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1060, 600")]
        public global::System.Drawing.Size playerSize
        {
            get { return ((global::System.Drawing.Size)(this["playerSize"])); }
            set { this["playerSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Control")]
        public global::System.Drawing.Color productColor
        {
            get { return ((global::System.Drawing.Color)(this["productColor"])); }
            set { this["productColor"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Drawing.Image projectImage
        {
            get { return ((global::System.Drawing.Image)(this["projectImage"])); }
            set { this["projectImage"] = value; }
        }
    }
}
