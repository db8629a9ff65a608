using System;
using System.Security.Cryptography;

namespace CyvoTor
{
    /// <summary>
    /// Encrypted data with the salt its key was derived with. A new wrapper draws a fresh salt.
    /// </summary>
    [Serializable]
    public class DataWrapper
    {
        public byte[] Salt;

        private byte[] data;

        public DataWrapper()
        {
            Salt = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(Salt);
            }
        }

        /// <summary>Stores the encrypted data.</summary>
        public void AttachTemplate(byte[] encrypted)
        {
            data = encrypted;
        }

        /// <summary>The encrypted data.</summary>
        public byte[] FormatContext()
        {
            return data;
        }
    }
}
