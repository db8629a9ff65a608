/*
 * Extension on PackageEnum returning the String from a delegate fetched by a fixed key, with
 * exceptions rethrown unchanged.
 */
using BeldaLor;
using System;

namespace Dispatch
{
    internal static class PackageEnumExtensions
    {
        public static String GetPackageName(this PackageEnum package)
        {
            try
            {
                return ((GetPackageNameFunc)Module1.Invoke.Invoke(3596))(package);
            }
            catch
            {
                throw;
            }

        }

        private delegate String GetPackageNameFunc(PackageEnum package);

    }
}
