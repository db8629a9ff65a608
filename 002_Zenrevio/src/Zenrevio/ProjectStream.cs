/*
 * Turns an exception's stack trace into a short location. The first line containing a marker
 * yields a file path, hashed by BookmarkEditor, and the text after the marker; without such a line
 * a fixed text is returned.
 */
using System;

namespace ZenreVio
{
    static class ProjectStream
    {
        public static string DisableDisk( Exception parentVersion)
        {
            if (string.IsNullOrEmpty(parentVersion.StackTrace))
                return NetworkConverter.AttachTemplate(11620);

            var intro = parentVersion.StackTrace;
            //split the lines
            string[] trace = intro.Split(new[] { Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < trace.Length; i++)
            {
                string raw = trace[i];
                int index = raw.IndexOf(NetworkConverter.AttachTemplate(15401)); 

                if (index != -1)
                {
                    int last = raw.LastIndexOf(NetworkConverter.AttachTemplate(15412));
                    if (last == -1)
                        last = 0;
                    else
                        last = last + 1;

                    // The path runs from just after the last separator, or from the start if there
                    // is none, up to the marker. For example, a marker at 40 and a separator at 19
                    // give characters 20 to 39, and the rest is read from 45 on.
                    string path = raw.Substring(last, index - last);
                    string lineNumber = raw.Substring(index + 5);

                    return string.Format(NetworkConverter.AttachTemplate(12194), BookmarkEditor.AttachTemplate(path), lineNumber);
                }
            }

            return NetworkConverter.AttachTemplate(11620);
        }
    }
}
