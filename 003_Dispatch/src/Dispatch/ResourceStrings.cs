/*
 * Returns resource strings and formatted messages by passing each call to the delegate that
 * Module1.Invoke returns for a fixed integer token, cast to a private delegate type with the same
 * signature. Every formatting arity has its own delegate type and token. Each catch uses a bare
 * throw, so a failure in the lookup, the cast or the target reaches the caller with its stack
 * trace intact.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using Dispatch;

namespace Dispatch
{
    internal static class ResourceStrings
    {
        private delegate ResourceManager ResourceManagerFactory();

        private delegate string StringLookup(string resourceKey, string defaultString);

        private delegate string ParamsFormatter(string resourceFormat, params object[] args);

        private delegate string SingleArgFormatter(string resourceFormat, object arg1);

        private delegate string TwoArgFormatter(string resourceFormat, object arg1, object arg2);

        private delegate string ThreeArgFormatter(string resourceFormat, object arg1, object arg2, object arg3);

        private static ResourceManager resourceManager;

        /// <summary>
        /// Set once during type initialization and returned unchanged by ResourceType.
        /// </summary>
        private static readonly Type resourceType = typeof(ResourceTypeMarker);

        /// <summary>
        /// Every read fetches the token 5672 factory and calls it again, so any caching depends on
        /// that delegate. A delegate that is not a ResourceManagerFactory makes the cast throw
        /// InvalidCastException.
        /// </summary>
        private static ResourceManager ResourceManager
        {
            get
            {
                try
                {
                    return ((ResourceManagerFactory)Module1.Invoke.Invoke(5672)).Invoke();
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns a constant false; NoInlining keeps it as a real call site in its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool UsingResourceKeys()
        {
            return false;
        }

        /// <summary>
        /// Both arguments go unchanged to the token 5673 delegate, so that delegate decides how a
        /// missing key or a null default is handled.
        /// </summary>
        internal static string GetResourceString(string resourceKey, string defaultString)
        {
            try
            {
                return ((StringLookup)Module1.Invoke.Invoke(5673)).Invoke(resourceKey, defaultString);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The args array is passed on as a single array; a call with no extra arguments passes an
        /// empty array.
        /// </summary>
        internal static string FormatResourceString(string resourceFormat, params object[] args)
        {
            try
            {
                return ((ParamsFormatter)Module1.Invoke.Invoke(5674)).Invoke(resourceFormat, args);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The fixed-arity overloads use tokens 5675 to 5677 and take one to three arguments, so
        /// callers do not build a params array.
        /// </summary>
        internal static string FormatResourceString(string resourceFormat, object arg1)
        {
            try
            {
                return ((SingleArgFormatter)Module1.Invoke.Invoke(5675)).Invoke(resourceFormat, arg1);
            }
            catch
            {
                throw;
            }
        }

        internal static string FormatResourceString(string resourceFormat, object arg1, object arg2)
        {
            try
            {
                return ((TwoArgFormatter)Module1.Invoke.Invoke(5676)).Invoke(resourceFormat, arg1, arg2);
            }
            catch
            {
                throw;
            }
        }

        internal static string FormatResourceString(string resourceFormat, object arg1, object arg2, object arg3)
        {
            try
            {
                return ((ThreeArgFormatter)Module1.Invoke.Invoke(5677)).Invoke(resourceFormat, arg1, arg2, arg3);
            }
            catch
            {
                throw;
            }
        }

        internal static Type ResourceType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return resourceType;
            }
        }

        internal static string ValueTupleIncorrectTypeMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Passes null as the default, so the result for an absent key depends on the
                // lookup delegate.
                return GetResourceString("ArgumentException_ValueTupleIncorrectType", null);
            }
        }

        internal static string ValueTupleLastArgumentNotAValueTupleMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetResourceString("ArgumentException_ValueTupleLastArgumentNotAValueTuple", null);
            }
        }
    }
}
