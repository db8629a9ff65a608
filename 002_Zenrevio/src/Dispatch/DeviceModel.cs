/*
 * Assigns three device models the explicit integer codes 0, 1 and 2.
 */
namespace Dispatch
{
    internal enum DeviceModel
    {
        U10_8A = 0,
        U8 = 1,
        U13 = 2
    }
}
