/*
 * Converts objects to and from BinaryFormatter bytes or Base64 text, and joins two byte arrays.
 * Serializing to bytes and to Base64 produces the same payload, differing only in encoding, so
 * FormatContext can read what AttachTemplate writes.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ZenreVio
{
    static class ToolbarToken
    {
        // Converts an object to a byte-array
        public static byte[] DisableDisk(object parentVersion)
        {
            BinaryFormatter bf = new BinaryFormatter();
            using (var ms = new MemoryStream())
            {
                bf.Serialize(ms, parentVersion);
                return ms.ToArray();
            }
        }

        // Converts an object to a base 64 encoded string
        public static string AttachTemplate(object parentVersion)
        {
            using (var ms = new MemoryStream())
            {
                (new BinaryFormatter()).Serialize(ms, parentVersion);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        // Converts a base 64 encoded string to an object
        public static parentVersion FormatContext<parentVersion>(string a) where parentVersion : class
        {
            var buf = Convert.FromBase64String(a);

            using (var ms = new MemoryStream(buf, 0, (int)ActivitySerializer.DisableDisk(buf)))
            {
                ms.Write(buf, 0, (int)ActivitySerializer.DisableDisk(buf));
                // The position is reset to 0 after the write so that deserialization reads from
                // the start.
                ms.Position = 0;
                // A graph of another type gives null here rather than an exception.
                return (new BinaryFormatter()).Deserialize(ms) as parentVersion;
            }
        }

        // Converts a byte array to an object
        public static parentVersion DetachPciture<parentVersion>(byte[] a) where parentVersion : class
        {
            using (var ms = new MemoryStream())
            {
                var bf = new BinaryFormatter();
                ms.Write(a, 0, (int)ActivitySerializer.DisableDisk(a)); ms.Seek(0, SeekOrigin.Begin);
                var result = bf.Deserialize(ms) as parentVersion;
                // Unlike FormatContext, a null or wrong-typed result throws
                // InvalidOperationException naming the expected type.
                if (null == result)
                    throw new InvalidOperationException(string.Format(NetworkConverter.AttachTemplate(12346), typeof(parentVersion).Name));
                return result;
            }
        }

        public static byte[] CloseDisk(byte[] parentVersion, byte[] propStoreLength)
        {
            // The result is sized from the sum of the two counts. The first array is copied at 0
            // and the second right after it, so counts of 3 and 4 give 7 bytes with the second
            // starting at index 3.
            var result = PluginOptions.DisableDisk((int)ActivitySerializer.DisableDisk(parentVersion) + (int)ActivitySerializer.DisableDisk(propStoreLength));
            parentVersion.CopyTo(result, 0);
            propStoreLength.CopyTo(result, (int)ActivitySerializer.DisableDisk(parentVersion));
            return result;
        }
    }
}
