/*
 * Pairs an integer Tag with a RawDisplayMode Value; both fields are public and mutable.
 */
namespace FlightSimInterop
{
    internal struct TaggedValue
    {
        public int Tag;
        public RawDisplayMode Value;
    }
}
