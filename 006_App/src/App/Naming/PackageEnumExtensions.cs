/*
 * Returns a package enum value's declared member name through Enum.GetName.
 */
namespace App.Naming
{
    static class PackageEnumExtensions
    {
        public static string GetPackageName(this BeldaLor.PackageEnum package)
        {
            return System.Enum.GetName(typeof(BeldaLor.PackageEnum), package);
        }
    }
}
