using System.Configuration;

namespace WelnoMex
{
    /// <summary>
    /// Reads the launcher's appSettings (App.config).
    /// </summary>
    static class Settings
    {
        internal static string GetSettingValue(string p_key)
        {
            return ConfigurationManager.AppSettings[p_key];
        }
    }
}
