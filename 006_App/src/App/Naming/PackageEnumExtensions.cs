namespace App.Naming
{
    static class PackageEnumExtensions
    {
        /// <summary>
        /// Returns the enum member's name, or null when the value has no named member.
        /// </summary>
        public static string GetPackageName(this BeldaLor.PackageEnum a)
        {
            return System.Enum.GetName(typeof(BeldaLor.PackageEnum), a);
        }
    }
}
