/*
 * Reports the contents of config.xml as a change event only when its SHA-1 hash differs from the
 * one last recorded. Run() reads the file on a thread-pool task and hands the bytes to Run(byte[],
 * string). That method hashes the output of ContentHelper.StripCR and compares it with the hash
 * stored in the scommcfg file. If they differ, it queues a ConfigChangedEvent on the session
 * publisher and asks DiagnosticReporter to send pending events.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Threading.Tasks;
using App.Naming.Diagnostics;

namespace App.Naming
{
    class ConfigReporter
    {
        private const string ConfigFile = "scommcfg";

        public void Run()
        {
            // The task is not awaited, so Run returns at once and DoWork has to log its own
            // exceptions.
            Task.Run(() => this.DoWork());
        }

        public void Run(byte[] configContent, string configFile)
        {
            byte[] configNoCR = ContentHelper.StripCR(configContent);

            string hash;

            using (var sha1 = new SHA1CryptoServiceProvider())
            {
                hash = Convert.ToBase64String(sha1.ComputeHash(configNoCR));
            }

            // Unchanged content stops here, before anything is queued or sent.
            if (!this.ConfigShouldBeReported(hash))
            {
                return;
            }

            // serialize our report, and send it off
            var eeiParams = new ConfigChangedEvent
            {
                Data = configNoCR,
                FilePath = EnvironmentInfo.AppDirectoryBase64,
                Source = EnvironmentInfo.MachineNameBase64,
                Name = DiagnosticReporter.Instance.SessionId
            };

            AppSession.Instance.Publisher.Add(eeiParams, eeiParams);

            var response = DiagnosticReporter.Instance.ReportEvents();
            
            // Returning before the write keeps the old hash, so the same content still counts as
            // changed on the next call and the report is attempted again.
            if (!response.Success || response.Message == "Skipped")
            {
                return;
            }

            System.IO.File.WriteAllText(ConfigFile, hash);
        }

        private bool ConfigShouldBeReported(string hashString)
        {
            if (!System.IO.File.Exists(ConfigFile))
            {
                return true;
            }

            var previousHash = System.IO.File.ReadAllText(ConfigFile);
            return !previousHash.Equals(hashString, StringComparison.InvariantCulture);
        }

        private void DoWork()
        {
            try
            {
                var configFile = "config.xml";
                if (!File.Exists(configFile))
                {
                    return;
                }

                var configContent = File.ReadAllBytes(configFile);
                this.Run(configContent, Path.Combine(Directory.GetCurrentDirectory(), "config.xml"));
            }
            catch (Exception ex)
            {
                Logger.Instance.Error("ConfigReporter", "Unhandled exception", ex, false, false, false);
            }
        }
    }
}
