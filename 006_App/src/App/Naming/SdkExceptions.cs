/*
 * Defines an exception hierarchy rooted at SdkException, so callers can catch the base type or a
 * specific subtype. Only the base and the connection subtype can wrap an inner exception.
 */
using System;

namespace App.Naming
{
    class SdkException : Exception
    {
        public SdkException()
        {
        }

        /// <summary>
        /// A null message makes Exception supply its default message text while still keeping the
        /// wrapped cause.
        /// </summary>
        public SdkException(Exception innerException) : base(null, innerException)
        {
        }
    }

    class SdkConnectionException : SdkException
    {
        internal SdkConnectionException()
        {
        }

        internal SdkConnectionException(Exception innerException) : base(innerException)
        {
        }
    }

    class SdkFaultException : SdkException
    {
        public SdkFaultException()
        {
        }
    }

    class SdkLimitException : SdkException
    {
        public SdkLimitException()
        {
        }
    }

    class SdkUnavailableException : SdkException
    {
        public SdkUnavailableException()
        {
        }
    }
}
