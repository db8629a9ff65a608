/*
 * Supplies the machine name and the directory of the executing assembly as Base64 of their UTF-8
 * bytes, recomputed on each read.
 */
using System;
using System.Text;

namespace App.Naming
{
    static class EnvironmentInfo
    {
        #region Public Properties
        public static string MachineNameBase64
        {
            get
            {
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(System.Environment.MachineName));
            }
        }

        public static string AppDirectoryBase64
        {
            get
            {
                // CodeBase is a URI, so LocalPath turns it into a file path before the directory
                // part is taken.
                var executablePathName = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath;
                var executablePath =  System.IO.Path.GetDirectoryName(executablePathName);

                return Convert.ToBase64String(Encoding.UTF8.GetBytes(executablePath));
            }
        }
        #endregion
    }
}
