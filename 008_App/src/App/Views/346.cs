/*
 * Delegate type for callbacks that take one ArmedFailureInfo and return nothing.
 */
namespace App.Views {
    using System.Runtime.CompilerServices;
    
    
    internal delegate void ArmedFailureHandler(ArmedFailureInfo armedFailure);
}
