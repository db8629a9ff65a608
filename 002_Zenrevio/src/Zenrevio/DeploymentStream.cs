/*
 * Stores one static ZipEntry from Ionic.Zip, null until it is assigned.
 */
using Ionic.Zip;

namespace ZenreVio
{
    sealed class DeploymentStream
    {
        internal static ZipEntry parentVersion;
    }
}
