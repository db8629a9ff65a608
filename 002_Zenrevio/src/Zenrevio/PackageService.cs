/*
 * Returns the directory of the executing assembly as a local file path, converted from the file
 * URI that CodeBase gives.
 */
namespace ZenreVio
{
    using System;
    using System.IO;
    using System.Reflection;

    internal static class PackageService
    {
        public static string DisableDisk
        {
            get
            {
                return new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).LocalPath;
            }
        }
    }
}
