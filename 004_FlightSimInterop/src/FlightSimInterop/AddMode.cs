/*
 * Two-valued mode where AddOnly is 0 and therefore the default, and AddOrUpdate is 1.
 */
namespace FlightSimInterop
{
    internal enum AddMode
    {
        AddOnly,
        AddOrUpdate
    }
}
