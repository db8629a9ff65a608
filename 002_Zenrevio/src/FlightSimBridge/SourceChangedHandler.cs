/*
 * Callback that receives the changed source and its SourceChangedArgs.
 */
namespace FlightSimBridge;

internal delegate void SourceChangedHandler(object source, SourceChangedArgs e);
