/*
 * An exception kind that adds no data; each constructor passes its arguments unchanged to the
 * shared base.
 */
namespace FlightSimInterop {
    using System;
    
    
    internal class AlphaException : CustomExceptionBase
    {
        public AlphaException() : base() { }
        public AlphaException(string message) : base(message) { }
        public AlphaException(string message, Exception innerException) : base(message, innerException) { }
    }
}
