namespace FlightSimInterop
{
    /// <summary>
    /// Map fills an existing target; Transform returns a new object.
    /// </summary>
    internal interface IObjectMapper
    {
        void Map(object source, object target);

        object Transform(object source);
    }
}
