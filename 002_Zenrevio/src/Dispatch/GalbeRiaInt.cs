/*
 * Defines a small exception hierarchy: one base type derived from ApplicationException and four
 * sibling types. Each sibling passes the three usual constructor forms (no arguments, a message,
 * or a message plus an inner exception) to that base. A catch on the base type handles all four
 * siblings, while a catch on one sibling handles only that kind.
 */
using System;
using System.Runtime.CompilerServices;

namespace Dispatch
{
    /// <summary>
    /// Its constructors are protected, so code outside the hierarchy cannot create this type
    /// directly; it is only ever thrown as one of its derived types.
    /// </summary>
    internal class AppExceptionBase : ApplicationException
    {
        /// <summary>
        /// NoInlining, used on every constructor here, stops the JIT from folding this call into
        /// its caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected AppExceptionBase()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected AppExceptionBase(string message) : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected AppExceptionBase(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Each sibling adds no state of its own, so the message and inner exception behave exactly as
    /// in System.Exception.
    /// </summary>
    internal class RequestException : AppExceptionBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestException(string message) : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    internal class ConfigException : AppExceptionBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConfigException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConfigException(string message) : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConfigException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    internal class DataException : AppExceptionBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataException(string message) : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    internal class ServiceException : AppExceptionBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServiceException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServiceException(string message) : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServiceException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
