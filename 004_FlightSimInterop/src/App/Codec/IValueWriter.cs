/*
 * Only reports, through CanWrite, whether writing is currently possible.
 */
namespace App.Codec
{
    interface IValueWriter
    {
        bool
        CanWrite();
    }
}
