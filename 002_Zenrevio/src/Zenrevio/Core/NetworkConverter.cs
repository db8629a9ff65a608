/*
 * The static constructor loads a byte table from an embedded resource once, and strings are then
 * read from it by offset. The resource name is stored as Base64 and decoded as UTF-8 before
 * lookup. Returned strings are interned, so repeated reads of one offset share a single instance.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace ZenreVio
{
    internal sealed class NetworkConverter
    {
        internal static readonly byte[] parentVersion;

        static NetworkConverter()
        {
            if (NetworkConverter.parentVersion == null)
            {
                string text = "UHJvU2ltNzM3JA==";
                byte[] array = Convert.FromBase64String(text);
                text = Encoding.UTF8.GetString(array, 0, array.Length);
                Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(text);
                parentVersion = BookmarkHelper.LoadMethod(97L, manifestResourceStream);
            }
        }

        /// <summary>
        /// The length prefix's top bits pick its width. A clear top bit means one byte, 10 means
        /// two bytes with the top bit masked off, and 11 means four bytes with both bits masked.
        /// For example, bytes 0x81 0x04 give 260, which is read as 260 bytes of UTF-16 and yields
        /// 130 characters.
        /// </summary>
        internal static string AttachTemplate(int offset)
        {
            int num = 0;

            // 8-bit
            if ((NetworkConverter.parentVersion[offset] & 128) == 0)
            {
                num = (int)NetworkConverter.parentVersion[offset];
                offset++;
            }
            // 16-bit
            else if ((NetworkConverter.parentVersion[offset] & 64) == 0)
            {
                num = ((int)NetworkConverter.parentVersion[offset] & -129) << 8;
                num |= (int)NetworkConverter.parentVersion[offset + 1];
                offset += 2;
            }
            // 32-bit
            else
            {
                num = ((int)NetworkConverter.parentVersion[offset] & -193) << 24;
                num |= (int)NetworkConverter.parentVersion[offset + 1] << 16;
                num |= (int)NetworkConverter.parentVersion[offset + 2] << 8;
                num |= (int)NetworkConverter.parentVersion[offset + 3];
                offset += 4;
            }

            // A zero length yields an empty string without touching the bytes after the prefix.
            if (num < 1)
            {
                return String.Empty;
            }

            string s = Encoding.Unicode.GetString(NetworkConverter.parentVersion, offset, num);

            return String.Intern(s);
        }
    }
}
