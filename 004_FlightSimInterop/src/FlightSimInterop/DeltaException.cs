/*
 * Another exception kind that forwards each constructor to the base; the inner-exception overload
 * keeps the original cause attached.
 */
namespace FlightSimInterop {
    using System;
    
    
    internal class DeltaException : CustomExceptionBase
    {
        public DeltaException() : base() { }
        public DeltaException(string message) : base(message) { }
        public DeltaException(string message, Exception innerException) : base(message, innerException) { }
    }
}
