/*
 * Wraps a reference-type value and hands it to the base class constructor.
 */
namespace FlightSimInterop
{
    internal class ReferenceHolder<T> : _lajqRv9lxm6Zh5ciHbxNBrj7gtf<T> where T : class
    {
        public ReferenceHolder(T value) : base(value) { }
    }
}
