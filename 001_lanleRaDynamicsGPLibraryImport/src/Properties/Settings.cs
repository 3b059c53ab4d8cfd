using System.Configuration;

namespace lanleRa.Dynamics.GP.LibraryImport.Properties
{
    /// <summary>
    /// The add-in's settings: the address of the library's web service.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("http://127.0.0.1:8731/")]
        public string LibraryUrl
        {
            get { return (string)this["LibraryUrl"]; }
            set { this["LibraryUrl"] = value; }
        }
    }
}
