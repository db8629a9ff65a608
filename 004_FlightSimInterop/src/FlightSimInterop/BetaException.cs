/*
 * A second exception kind, and a catch clause on the shared base type also catches this one.
 */
namespace FlightSimInterop {
    using System;
    
    
    internal class BetaException : CustomExceptionBase
    {
        public BetaException() : base() { }
        public BetaException(string message) : base(message) { }
        public BetaException(string message, Exception innerException) : base(message, innerException) { }
    }
}
