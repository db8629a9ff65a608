/*
 * Encrypts objects into a data wrapper and back with AES. An object is serialized to bytes and
 * written through an encrypting CryptoStream into memory, and the cipher bytes are stored in the
 * wrapper. The AES instance is built by a static delegate from the wrapper's salt and this
 * instance.
 */
using System.IO;
using System.Security.Cryptography;

namespace ZenreVio
{
    internal sealed class MenuInfo
    {
        public MenuInfo(string parentVersion, int[] propStoreLength = null)
        {
            this.parentVersion = parentVersion;
            this.propStoreLength = propStoreLength;
        }

        /// <summary>
        /// Encrypts an object and stores the result
        /// </summary>
        public CyvoTor.DataWrapper FormatContext<parentVersion>(parentVersion a) where parentVersion : class
        {
            var result = new CyvoTor.DataWrapper();
            // The salt comes from the new wrapper, so each result carries the salt that its key
            // setup used.
            using (var aes = CloseDisk(result.Salt))
            {
                using (var ms = new MemoryStream())
                {
                    using (var stream = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        var buf = ToolbarToken.DisableDisk(a);
                        stream.Write(buf, 0, (int)ActivitySerializer.DisableDisk(buf));
                    }

                    // ToArray runs only after the CryptoStream's using block has closed it, which
                    // writes the final padded block; reading earlier would lose the tail.
                    result.AttachTemplate(ms.ToArray());
                }
            }

            return result;
        }

        /// <summary>
        /// Decrypts a previously encrypted object
        /// </summary>
        public parentVersion DetachPciture<parentVersion>(CyvoTor.DataWrapper a) where parentVersion : class
        {
            // Key setup uses the salt stored in the wrapper, the same one used when the data was
            // encrypted.
            using (var aes = CloseDisk(a.Salt))
            {
                using (var ms = new MemoryStream())
                {
                    using (var stream = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        var encryptedData = a.FormatContext();
                        stream.Write(encryptedData, 0, (int)ActivitySerializer.DisableDisk(encryptedData));
                    }

                    // Deserialization happens after the decrypting stream is closed and its last
                    // block flushed; a result that is not the requested type throws.
                    return ToolbarToken.DetachPciture<parentVersion>(ms.ToArray());
                }
            }
        }

        private AesManaged CloseDisk(byte[] parentVersion)
        {
            return ActivityStack.parentVersion.Invoke(this, parentVersion);
        }

        string BatchBuildStub(string parentVersion)
        {
            return PluginTable.parentVersion.Invoke(this, parentVersion);
        }

        private readonly string parentVersion;
        private readonly int[] propStoreLength;
    }
}
