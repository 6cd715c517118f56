namespace BRARITIA.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// Address of the Alimama service that the sign-in, the product search and the
        /// high-commission requests go to (the stand-in of stubs/alimama by default).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8092/")]
        public string AliServerPath
        {
            get => (string)this["AliServerPath"];
            set => this["AliServerPath"] = value;
        }
    }
}
