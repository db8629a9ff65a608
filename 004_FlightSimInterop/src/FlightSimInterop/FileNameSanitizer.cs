/*
 * Strips the characters < > : " / \ | ? * from strings using Regex.Replace; TransformPair instead
 * removes whatever the caller's pattern matches.
 */
using System;
using System.Text.RegularExpressions;

namespace FlightSimInterop
{
    internal static class FileNameSanitizer
    {
        public static string Sanitize()
        {
            // Sanitizing the empty string always returns the empty string.
            return Sanitize("");
        }
        public static string Sanitize(string input)
        {
            return Regex.Replace(input, @"[<>:""/\\\|\?\*]", "");
        }
        public static string TransformPair(string input, string pattern)
        {
            return Regex.Replace(input, pattern, "");
        }
        public static string RemoveInvalidFileNameChars(string input)
        {
            return Regex.Replace(input, @"[<>:""/\\\|\?\*]", "");
        }
    }
}
