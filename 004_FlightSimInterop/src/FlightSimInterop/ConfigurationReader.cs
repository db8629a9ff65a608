/*
 * Reads typed values from the appSettings section: enum targets go through Enum.Parse, other
 * targets through Convert.ChangeType, and ResolveSetting is simply the string case.
 */
using System;
using System.Configuration;
using System.Resources;
using System.Windows.Forms;

namespace FlightSimInterop
{
    internal class ConfigurationReader : SettingsStore
    {
        public T GetSetting<T>(string key)
        {
            var value = ConfigurationManager.AppSettings[key];
            Contracts.RequireNotNull(value, "AppSetting with name {0} not found. Please check the application configuration file.", new object[] { key });
            // Enum.Parse accepts member names or numeric text, matched case-sensitively.
            return typeof(T).IsEnum ? (T)Enum.Parse(typeof(T), value) : (T)Convert.ChangeType(value, typeof(T));
        }
        public string ResolveSetting(string key)
        {
            return GetSetting<string>(key);
        }
    }
}
