/*
 * Like the other kinds, it adds no state, so only its type tells callers which failure occurred.
 */
namespace FlightSimInterop {
    using System;
    
    
    internal class GammaException : CustomExceptionBase
    {
        public GammaException() : base() { }
        public GammaException(string message) : base(message) { }
        public GammaException(string message, Exception innerException) : base(message, innerException) { }
    }
}
