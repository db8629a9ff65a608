/*
 * Provides guard checks that throw a chosen exception type when a condition is false, unless a
 * process-wide switch turns every check off. Each public helper builds a failure action and passes
 * it with the condition to Evaluate. Evaluate calls that action only when checks are enabled and
 * the condition is false. The action formats the message and creates the exception through
 * reflection. Require, Assert, Assume and Ensure differ only in default exception type and in the
 * kind label they pass along.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

namespace FlightSimInterop {
    static class Contracts
    {
        /// <summary>
        /// Static and shared by every caller; setting Suppressed to true makes every check below a
        /// no-op until it is cleared.
        /// </summary>
        static bool suppressed;
        public static bool Suppressed { get => suppressed; set => suppressed = value; }
        [System.Diagnostics.DebuggerStepThrough]
        public static void Require(bool condition) => Require<AssertionException>(condition, string.Empty);
        [System.Diagnostics.DebuggerStepThrough]
        public static void Require(bool condition, string message, params object[] args) => Require<AssertionException>(condition, message, args);
        public static void Require<T0>(bool condition, string message, params object[] args) where T0 : System.Exception, new() => Evaluate(condition, () => ThrowContractException<T0>(message, args), ContractFailureKind.Precondition, message, args);
        [System.Diagnostics.DebuggerStepThrough]
        public static void RequireNotNull(object value) => RequireNotNull<ValueNullException, object>(value, string.Concat(typeof(object).Name, "==Nothing"));
        [System.Diagnostics.DebuggerStepThrough]
        public static void RequireNotNull(object value, string message, params object[] args) => RequireNotNull<ValueNullException, object>(value, message, args);
        /// <summary>
        /// The "collection == null ||" guard keeps Count from being read on null while checks are
        /// suppressed: the first call then throws nothing, but this condition is still evaluated
        /// before Evaluate runs.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public static void RequireNotEmpty(System.Collections.ICollection collection, string message, params object[] args) { RequireNotNull<ValueNullException, System.Collections.ICollection>(collection, message, args); Require<ValueNullException>(collection == null || collection.Count > 0, message, args); }
        public static void RequireNotEmpty(string text, string message, params object[] args) => Assert<ValueNullException>(! string.IsNullOrEmpty(text), message, args);
        /// <summary>
        /// The value is compared through dynamic, so the null test happens at run time. The failure
        /// text appends T1's full name, e.g. "id. Object of type 'System.Object' cannot be null.".
        /// </summary>
        public static void RequireNotNull<T0, T1>(object value, string message, params object[] args) where T0 : System.Exception, new() => Evaluate((bool)(((dynamic)value) != null), () => ThrowContractException<T0>(message + ". Object of type '" + typeof(T1).FullName + "' cannot be null.", args), ContractFailureKind.Precondition, message, args);
        /// <summary>
        /// Frame 0 is this method and frame 1 is its caller, so frame 2 names the method that
        /// called that caller, as "Type.Method".
        /// </summary>
        static string GetCallerName() => (new System.Diagnostics.StackTrace().GetFrame(2).GetMethod().ReflectedType.ToString() + "." + new System.Diagnostics.StackTrace().GetFrame(2).GetMethod().Name);
        public static void Assert(bool condition, string message, params object[] args) => Assert<AssertionException>(condition, message, args);
        public static void Assert<T0>(bool condition, string message, params object[] args) where T0 : System.Exception, new() => Evaluate(condition, () => ThrowContractException<T0>(message, args), ContractFailureKind.PostCondition, message, args);
        [System.Diagnostics.DebuggerStepThrough]
        public static void Assert(bool condition) => Assert<AssertionException>(condition, string.Empty);
        public static void Assume(bool condition, string message, params object[] args) => Evaluate(condition, () => ThrowContractException<AssertionException>(message, args), ContractFailureKind.Assertion, message, args);
        /// <summary>
        /// Passing null args makes FormatMessage return the empty message as it is instead of
        /// calling string.Format.
        /// </summary>
        public static void Assume(bool condition) => Evaluate(condition, () => ThrowContractException<AssertionException>(string.Empty, null), ContractFailureKind.Assertion, string.Empty, null);
        public static void Ensure(bool condition, string message, params object[] args) => Evaluate(condition, () => ThrowContractException<AssertionException>(message, args), ContractFailureKind.Invariant, message, args);
        public static void Ensure(bool condition) => Evaluate(condition, () => ThrowContractException<AssertionException>(string.Empty, null), ContractFailureKind.Invariant, string.Empty, null);
        static string FormatMessage(string format, params object[] args)
        {
            // A null args array skips string.Format, so a message containing braces is passed
            // through untouched in that case.
            if ((null == args))
            {
                return format;
            }
            return string.Format(format, args);
        }
        /// <summary>
        /// The condition is evaluated by the caller before this runs, so suppression skips only the
        /// throw, not the work of computing the condition.
        /// </summary>
        static void Evaluate(bool condition, System.Action onFailure, ContractFailureKind kind, string message, params object[] args)
        {
            if ((Suppressed == false))
            {
                if ((condition == false))
                {
                    onFailure();
                }
            }
        }
        static void ThrowContractException<T0>(string message, params object[] args) where T0 : System.Exception, new()
        {
            var text = FormatMessage(message, args);
            var exceptionType = typeof(T0);
            // The exception is built by finding a public constructor that takes a single string;
            // the new() constraint does not supply one.
            var constructor = exceptionType.GetConstructor(new Type[] {
                        text.GetType()});
            if ((null == constructor))
            {
                // Exception types without a string constructor produce a plain System.Exception
                // that names the type instead of the requested one.
                throw new System.Exception(string.Format("Cannot instantiate an exception of type \'{0}\' because no appropriate constructor is found. Add a constructor with a string argument to your exception class.", exceptionType.Name));
            }
            else
            {
                throw ((T0)(constructor.Invoke(new object[] {
                    text})));
            }
        }
        static bool IsEnforced { get { return (!Suppressed); } }
        /// <summary>
        /// Tags each helper family: Require is Precondition, Ensure is Invariant, Assert is
        /// PostCondition and Assume is Assertion.
        /// </summary>
        enum ContractFailureKind
        {
            Precondition = 0,
            Invariant = 1,
            PostCondition = 2,
            Assertion = 3,
        }
    }
}
