// ReSharper disable once CheckNamespace
namespace FlightSimInterop
{
    /// <summary>
    /// Supplies a value on request, boxed as object.
    /// </summary>
    internal interface IValueProvider
    {
        object GetValue();
    }
}
