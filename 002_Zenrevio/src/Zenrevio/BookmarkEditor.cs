/*
 * Hashes a string into a fixed-length Base64 fingerprint: the string is serialized to bytes, then
 * SHA-256 is applied 132 times in a row.
 */
using System;
using System.Security.Cryptography;

namespace ZenreVio
{
    internal static class BookmarkEditor
    {
        private const int parentVersion = 132;

        public static string AttachTemplate(string parentVersion)
        {
            var sh = new SHA256Managed();
            var hash = ToolbarToken.DisableDisk(parentVersion);
            for (var i = 0; i < BookmarkEditor.parentVersion; ++i)
                hash = sh.ComputeHash(hash);

            return Convert.ToBase64String(hash);
        }
    }
}
