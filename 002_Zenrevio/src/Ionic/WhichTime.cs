/*
 * Selects one of three timestamps: atime, mtime or ctime.
 */
namespace Ionic
{
    internal enum WhichTime
    {
        atime,
        mtime,
        ctime,
    }
}
