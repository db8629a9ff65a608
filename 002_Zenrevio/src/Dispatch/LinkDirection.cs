/*
 * Link direction, either Uplink (the zero default) or Downlink.
 */
namespace Dispatch
{
    public enum LinkDirection
    {
        Uplink,
        Downlink
    }
}
