/// <summary>
/// Callback that takes an ArmedFailure argument and returns nothing.
/// </summary>
internal delegate void ArmedFailureHandler(ArmedFailure armedFailure);
