/*
 * Describes one license: its host id, key, signature, edition, features, seats and dates, with its
 * type taken from the host's kind. The public constructor, SetKey, IsValid and TrialEnd each hand
 * their work to a helper: Initialize, ApplyKey, CheckValid and GetTrialEnd.
 */
using System;
using System.Collections.Generic;

namespace CyvoTor.Lic
{
    internal partial class LicenseRecord
    {
        public LicenseId Host { get; private set; }

        /// <summary>
        /// Type is not stored; it reads Host.Kind on each access, so it follows whatever Host
        /// holds.
        /// </summary>
        public Core.LicenseType Type
        {
            get { return Host.Kind; }
        }

        public ExpiryInfo State { get; private set; }

        public string Key { get; private set; }

        public string Signature { get; private set; }

        public string Edition { get; private set; }

        public IList<TrieNode> Features { get; private set; }

        public int? Seats { get; set; }

        public DateTime? IssuedOn { get; private set; }

        public int Revision { get; private set; }

        public string Label { get; set; }

        public DateTime? ExpiresOn { get; set; }

        public DateTime? TrialEnd
        {
            get { return GetTrialEnd(); }
        }

        public LicenseRecord(IntPtr first, IntPtr second, LicenseId host, string label)
        {
            Initialize(first, second, host, label);
        }

        private LicenseRecord()
        {
            // Features starts as an empty list here; the public constructor does not set it
            // directly.
            Features = new List<TrieNode>();
        }

        public void SetKey(string key)
        {
            ApplyKey(key);
        }

        public bool IsValid()
        {
            return CheckValid();
        }
    }
}
