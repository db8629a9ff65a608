/*
 * Defines the program's exception types: one base class derived from ApplicationException and four
 * subclasses that derive from it. Every constructor only forwards its message and optional inner
 * exception to the base and adds no state. Each constructor is marked NoInlining, which stops the
 * JIT from inlining it into its caller.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;



namespace AircraftSystems
{
    /// <summary>
    /// Its constructors are protected, so other code can only create one of the subclasses below. A
    /// single catch of this type still handles all four of them.
    /// </summary>
    internal class AppExceptionBase : System.ApplicationException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected AppExceptionBase()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected AppExceptionBase(String message) : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected AppExceptionBase(String message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Its public constructors mirror the base's three forms: none, a message, or a message plus
    /// inner exception.
    /// </summary>
    internal class ParseException : AppExceptionBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParseException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParseException(String message) : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParseException(String message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Has the same three constructor forms as ParseException.
    /// </summary>
    internal class ValidationException : AppExceptionBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValidationException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValidationException(String message) : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValidationException(String message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// The two-argument constructor keeps an underlying error as InnerException.
    /// </summary>
    internal class StorageException : AppExceptionBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StorageException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StorageException(String message) : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StorageException(String message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Has the same three forwarding constructors as its siblings.
    /// </summary>
    internal class OperationException : AppExceptionBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OperationException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OperationException(String message) : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OperationException(String message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
