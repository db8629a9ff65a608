/*
 * The common base for the exception kinds: its protected constructors mean only subclasses create
 * instances, and one catch clause handles them all.
 */
namespace FlightSimInterop {
    using System;
    
    
    internal class CustomExceptionBase : System.ApplicationException
    {
        protected CustomExceptionBase() { }
        protected CustomExceptionBase(string message) : base(message) { }
        protected CustomExceptionBase(string message, Exception innerException) : base(message, innerException) { }
    }
}
