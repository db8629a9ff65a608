/*
 * Stores a flight profile's release list as bin\data.json under keywordsMap.BdsParentPath.
 * CloseDisk reads it back as a ReleasesDataCollection. FormatContext replaces it after copying the
 * previous file to a timestamped backup. keywordsMap must be set before either call. Each save
 * ends in DetachPciture, which on its first call per instance warns the user and opens a web page
 * when no activation keys exist.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BeldaLor;
using CyvoTor;
using Newtonsoft.Json;

namespace ZenreVio
{
    internal sealed partial class DirectoryDictionary
    {
        private static string AttachTemplate
        {
            get
            {
                return "ZenreVio";
            }
        }

        static object parentVersion = new object();    

        /// <summary>
        /// The flight profile whose release list this keeps.
        /// </summary>
        public TemplateOptions keywordsMap;

        /// <summary>
        /// Set once the activation keys have been checked.
        /// </summary>
        private bool IniDone;

        /// <summary>
        /// The backup name is the path plus .old_ and the current time as yyyy-MM-dd-HH-mm-ss. The
        /// copy overwrites, so two saves within one second keep only the later backup.
        /// </summary>
        public void FormatContext(ReleasesDataCollection data)
        {
            var txtPath = Path.Combine(this.keywordsMap.BdsParentPath, @"bin\data.json");
            var json = data.ToJson();

            // backup orginal file
            if (System.IO.File.Exists(txtPath))
            {
                File.Copy(txtPath, txtPath + ".old" + @"_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"), true);
            }

            System.IO.File.WriteAllText(txtPath, json);

            this.DetachPciture();
        }

        public void DetachPciture()
        {
            // one time execution
            if (this.IniDone) 
                return; 
           
            // The flag is set before the key count is read, so every later call returns at once,
            // whatever the first call found.
            this.IniDone = true;

            if (ClientInformation.ActivationKeys.Count <= 0)
            {
                DialogResult retchk;
                string aclink;
                // A past activation together with an active license means the profile is no longer
                // available; otherwise it was never activated. Each case has its own message and
                // its own page.
                if (CyvoTor.LicenseManager.Instance.LicenseInfo.ActivationCount > 0 && CyvoTor.LicenseManager.Instance.LicenseInfo.ActiveLicenses.Count > 0)
                {
                    retchk = MessageBox.Show("Sorry, your Flightprofile '" + this.keywordsMap.Product + "' is not available any more. Please contact support - opening support link now ...", "Product Activation Keys missing", MessageBoxButtons.OK);
                    aclink = "https://www.vendor.example/support/";
                }
                else
                {
                    retchk = MessageBox.Show("Sorry, your Flightprofile '" + this.keywordsMap.Product + "' has not been activated yet. Please make sure you followed the instructions to obtain your activation key(s). Opening my.vendor.example for your activation key - opening link now ...", "Product Activation Keys missing", MessageBoxButtons.OK);
                    aclink = "https://www.vendor.example/account/";
                }

                if (retchk == DialogResult.OK)
                {
                    System.Diagnostics.Process.Start(aclink);
                }


                this.keywordsMap.AttachTemplate();
                return;
            }
        }


        public ReleasesDataCollection CloseDisk()
        {
            
            var txtPath = Path.Combine(this.keywordsMap.BdsParentPath, @"bin\data.json");
            string json = File.ReadAllText(txtPath);

            ReleasesDataCollection rr = JsonConvert.DeserializeObject<ReleasesDataCollection>(json);

            // Empty content or a literal null deserialises to null and becomes this exception. A
            // missing file already throws inside ReadAllText.
            if (rr == null)
            {
                throw new FileLoadException("File data.json not found, please check!");
            }

            return rr;
        }
    }
}
