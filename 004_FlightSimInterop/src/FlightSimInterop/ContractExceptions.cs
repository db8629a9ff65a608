using System;

namespace FlightSimInterop
{
    /// <summary>Thrown by Contracts when a required or asserted condition is false.</summary>
    internal class AssertionException : Exception
    {
        public AssertionException()
        {
        }

        public AssertionException(string message) : base(message)
        {
        }
    }

    /// <summary>Thrown by Contracts when a value that must be set (or not empty) is missing.</summary>
    internal class ValueNullException : Exception
    {
        public ValueNullException()
        {
        }

        public ValueNullException(string message) : base(message)
        {
        }
    }
}
