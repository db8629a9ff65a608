/*
 * Defines a small exception hierarchy: one base type derived from ApplicationException and four
 * categories derived from it. Callers can catch a single category, or the base type to handle all
 * four. Each type offers the usual three constructors (none, message, message plus inner
 * exception), which forward unchanged to the base and add no state.
 */
using System;
using System.Runtime.CompilerServices;

namespace AircraftSystems
{
	/// <summary>
	/// Its constructors are protected, so it is created only through a subclass. A catch for it
	/// also catches all four categories below.
	/// </summary>
	internal class AppExceptionBase: ApplicationException 
    {
		/// <summary>
		/// NoInlining stops the JIT from inlining this constructor, so it keeps its own stack
		/// frame. Every constructor in this file carries the same attribute.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected AppExceptionBase()
        {
			// Empty.
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected AppExceptionBase(string message)
            : base(message)
        {
			// Empty.
        }
		/// <summary>
		/// Passing innerException through keeps the original failure reachable through the
		/// InnerException property.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected AppExceptionBase(string message, Exception innerException)
            : base(message, innerException)
        {
			// Empty.
        }
    }
	
    /// <summary>
    /// Adds nothing beyond AppExceptionBase, so only its type tells it apart in a catch clause. The
    /// same holds for the three classes below.
    /// </summary>
    internal class ProcessingException: AppExceptionBase 
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
        public ProcessingException()
        {
			// Empty.
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
        public ProcessingException(string message)
            : base(message)
        {
			// Empty.
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
        public ProcessingException(string message, Exception innerException)
            : base(message, innerException)
        {
			// Empty.
        }
    } // End of ProcessingException
	
    internal class StorageException: AppExceptionBase 
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
        public StorageException()
        {
			// Empty.
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
        public StorageException(string message)
            : base(message)
        {
			// Empty.
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
        public StorageException(string message, Exception innerException)
            : base(message, innerException)
        {
			// Empty.
        }
    } // End of StorageException

    internal class ConfigurationException: AppExceptionBase 
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
        public ConfigurationException()
        {
			// Empty.
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
        public ConfigurationException(string message)
            : base(message)
        {
			// Empty.
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
        public ConfigurationException(string message, Exception innerException)
            : base(message, innerException)
        {
			// Empty.
        }
    } // End of ConfigurationException

    /// <summary>
    /// This class is not sealed, so a further subtype would also be caught by handlers for
    /// ValidationException and AppExceptionBase.
    /// </summary>
    internal class ValidationException: AppExceptionBase 
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
        public ValidationException()
        {
			// Empty.
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
        public ValidationException(string message)
            : base(message)
        {
			// Empty.
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
        public ValidationException(string message, Exception innerException)
            : base(message, innerException)
        {
			// Empty.
        }
    } // End of ValidationException
}
