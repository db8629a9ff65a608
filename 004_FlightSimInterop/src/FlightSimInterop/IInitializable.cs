namespace FlightSimInterop
{
    /// <summary>
    /// Declares one parameterless Initialize method for implementers to provide.
    /// </summary>
    internal interface IInitializable
    {
        void Initialize();
    }
}
