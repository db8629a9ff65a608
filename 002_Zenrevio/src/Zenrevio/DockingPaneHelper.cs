/*
 * Checks the format of a license key once, in the constructor, and exposes the outcome as IsValid.
 */
namespace ZenreVio
{
    using System;
    using System.Linq;

    internal sealed class DockingPaneHelper
    {
        public DockingPaneHelper(string licenseKey)
        {
            AttachTemplate(licenseKey);
        }

        public bool IsValid
        {
            get;
            private set;
        }

        /// <summary>
        /// Any early return leaves IsValid false. Only a key like 1234-5678-9012-3456 sets it. A
        /// null key throws at Trim.
        /// </summary>
        private void AttachTemplate(string licenseKey)
        {
            string key = licenseKey.Trim();

            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            string[] keyTokens = key.Split('-');

            if (keyTokens.Length != 4)
            {
                return;
            }

            // The length test trims each group but the digit test does not, so a space anywhere in
            // a group makes it fail.
            if (keyTokens.Any(kt => kt.Trim().Length != 4 || kt.Any(k => !Char.IsDigit(k))))
            {
                return;
            }

            this.IsValid = true;
        }
    }
}
