namespace Aircraft_Systems
{
    /// <summary>
    /// Pairs an IsAvailable check returning bool with a parameterless Reset.
    /// </summary>
    internal interface IResettable
    {
        bool IsAvailable();
        void Reset();
    }
}
