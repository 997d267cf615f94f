using System.Configuration;

namespace ZALDANONetWork
{
    /// <summary>
    /// Reads the host program's appSettings; null where a key is absent.
    /// </summary>
    public static class ZALDANOConfigurationManager
    {
        public static string GetSettingToken()
        {
            return ConfigurationManager.AppSettings["token"];
        }

        public static string GetSettingUUID()
        {
            return ConfigurationManager.AppSettings["uuid"];
        }
    }
}
