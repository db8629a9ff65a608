/*
 * Rewrites multi-line text line by line, trimming each line and giving it a fixed suffix. A header
 * line made of two templates around the product name is handled differently: FormatContext cuts it
 * after a marker and appends a value. The sequence overload of DisableDisk drops prefixed lines
 * and keeps only the text from the last header onward. The string overload keeps every line and
 * ends each one with CRLF. AttachTemplate splits text into CRLF lines, drops prefixed lines, and
 * sends each line through the string overload.
 */
namespace ZenreVio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal sealed class BuilderFactory
    {
        public string DisableDisk(IEnumerable<string> lines)
        {
            // Lines whose trimmed text starts with the 0x1c45 template are skipped. A header line
            // replaces the accumulator instead of extending it, so for the input A, header, B the
            // result is the formatted header followed by B and its suffix. Without a header, the
            // lines are joined with the suffix and no CRLF is added.
            return lines.Where(p => !p.Trim().StartsWith(NetworkConverter.AttachTemplate(0x1c45))).Aggregate(string.Empty,
                (current, line) => line.Trim() == NetworkConverter.AttachTemplate(0x1c8f) +
                                   ObdeTro.ProtocolData.ProductName + NetworkConverter.AttachTemplate(0x1ca2)
                    ? FormatContext(line.Trim())
                    : current + line.Trim() + NetworkConverter.AttachTemplate(0x1ca1));
        }

        public string DisableDisk(string text)
        {
            // Splits on a lone CR or LF, so a CRLF pair produces no empty entry. Unlike the
            // sequence overload, nothing is filtered and the accumulator only grows. A header gets
            // the CRLF from FormatContext plus this CRLF, so an empty line follows it.
            return text.Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries).Aggregate(
                string.Empty, (current, line) => current
                                                 + (line.Trim() == NetworkConverter.AttachTemplate(0x1c8f) +
                                                    ObdeTro.ProtocolData.ProductName + NetworkConverter.AttachTemplate(0x1ca2)
                                                     ? FormatContext(line.Trim())
                                                     : line.Trim() +
                                                       NetworkConverter.AttachTemplate(0x1ca1)) + "\r\n");
        }

        /// <summary>
        /// The prefix test runs on untrimmed lines, because only the whole text was trimmed, so an
        /// indented prefixed line is kept. Each remaining line goes through the string overload
        /// with its CRLF pairs removed.
        /// </summary>
        public IEnumerable<string> AttachTemplate(string text)
        {
            return
                text.Trim()
                    .Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)
                    .Where(p => !p.StartsWith(NetworkConverter.AttachTemplate(0x1c45)))
                    .Select(p => DisableDisk(p).Replace("\r\n", "")).ToList();
        }

        private string FormatContext(string line)
        {
            string formattedline = line;
            // Default appended value, computed from the full line length and the 0x1c57 template.
            string checksum = CRC64ITH.SortDeployment(formattedline.Length, NetworkConverter.AttachTemplate(0x1c57));

            // Header lines are cut at the 0x1cbf marker and other lines at the 0x1ca1 suffix; the
            // cut keeps two characters starting at the marker.
            int checksumStart = line.StartsWith(NetworkConverter.AttachTemplate(0x1c8f) +
                                                ObdeTro.ProtocolData.ProductName + NetworkConverter.AttachTemplate(0x1ca2))
                ? line.IndexOf(NetworkConverter.AttachTemplate(0x1cbf), StringComparison.Ordinal)
                : line.IndexOf(NetworkConverter.AttachTemplate(0x1ca1), StringComparison.Ordinal);

            // Lines with the 0x1c93 prefix append the template itself instead of the computed
            // value, and they always cut at the suffix.
            if (line.StartsWith(NetworkConverter.AttachTemplate(0x1c93)))
            {
                checksum = NetworkConverter.AttachTemplate(0x1c57);
                checksumStart = line.IndexOf(NetworkConverter.AttachTemplate(0x1ca1),
                    StringComparison.Ordinal);
            }

            // Example: a marker at index 10 keeps characters 0 to 11, then adds the value and
            // CRLF. If the marker is absent, IndexOf returns -1 and only the first character is
            // kept.
            return formattedline.Substring(0, checksumStart + 2) + checksum + "\r\n";
        }
    }
}
