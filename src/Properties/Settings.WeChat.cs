namespace BRARITIA.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// Base address of the web-WeChat service the client signs in to (the stand-in of
        /// stubs/wechat listens there).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8091/")]
        public string WxServerPath
        {
            get => (string)this["WxServerPath"];
            set => this["WxServerPath"] = value;
        }
    }
}
