namespace AircraftSystems
{
    /// <param name="armedFailure">The armed failure object</param>
    internal delegate void ArmedFailureHandler(_7ncDalLE78NDrknAWz1pypuvEJu armedFailure);
}
