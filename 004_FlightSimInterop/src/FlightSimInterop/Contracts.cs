using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

namespace FlightSimInterop {
    static class Contracts
    {
        static bool suppressed;
        public static bool Suppressed { get => suppressed; set => suppressed = value; }
        [System.Diagnostics.DebuggerStepThrough]
        public static void Require(bool o) => Require<AssertionException>(o, string.Empty);
        [System.Diagnostics.DebuggerStepThrough]
        public static void Require(bool o, string p, params object[] q) => Require<AssertionException>(o, p, q);
        public static void Require<T0>(bool o, string p, params object[] q) where T0 : System.Exception, new() => Evaluate(o, () => ThrowContractException<T0>(p, q), ContractFailureKind.Precondition, p, q);
        [System.Diagnostics.DebuggerStepThrough]
        public static void RequireNotNull(object o) => RequireNotNull<ValueNullException, object>(o, string.Concat(typeof(object).Name, "==Nothing"));
        [System.Diagnostics.DebuggerStepThrough]
        public static void RequireNotNull(object o, string p, params object[] q) => RequireNotNull<ValueNullException, object>(o, p, q);
        [System.Diagnostics.DebuggerStepThrough]
        public static void RequireNotEmpty(System.Collections.ICollection o, string p, params object[] q) { RequireNotNull<ValueNullException, System.Collections.ICollection>(o, p, q); Require<ValueNullException>(o == null || o.Count > 0, p, q); }
        public static void RequireNotEmpty(string o, string p, params object[] q) => Assert<ValueNullException>(! string.IsNullOrEmpty(o), p, q);
        public static void RequireNotNull<T0, T1>(object o, string p, params object[] q) where T0 : System.Exception, new() => Evaluate((bool)(((dynamic)o) != null), () => ThrowContractException<T0>(p + ". Object of type '" + typeof(T1).FullName + "' cannot be null.", q), ContractFailureKind.Precondition, p, q);
        static string GetCallerName() => (new System.Diagnostics.StackTrace().GetFrame(2).GetMethod().ReflectedType.ToString() + "." + new System.Diagnostics.StackTrace().GetFrame(2).GetMethod().Name);
        public static void Assert(bool o, string p, params object[] q) => Assert<AssertionException>(o, p, q);
        public static void Assert<T0>(bool o, string p, params object[] q) where T0 : System.Exception, new() => Evaluate(o, () => ThrowContractException<T0>(p, q), ContractFailureKind.PostCondition, p, q);
        [System.Diagnostics.DebuggerStepThrough]
        public static void Assert(bool o) => Assert<AssertionException>(o, string.Empty);
        public static void Assume(bool o, string p, params object[] q) => Evaluate(o, () => ThrowContractException<AssertionException>(p, q), ContractFailureKind.Assertion, p, q);
        public static void Assume(bool o) => Evaluate(o, () => ThrowContractException<AssertionException>(string.Empty, null), ContractFailureKind.Assertion, string.Empty, null);
        public static void Ensure(bool o, string p, params object[] q) => Evaluate(o, () => ThrowContractException<AssertionException>(p, q), ContractFailureKind.Invariant, p, q);
        public static void Ensure(bool o) => Evaluate(o, () => ThrowContractException<AssertionException>(string.Empty, null), ContractFailureKind.Invariant, string.Empty, null);
        static string FormatMessage(string o, params object[] p)
        {
            if ((null == p))
            {
                return o;
            }
            return string.Format(o, p);
        }
        static void Evaluate(bool o, System.Action p, ContractFailureKind q, string r, params object[] s)
        {
            if ((Suppressed == false))
            {
                if ((o == false))
                {
                    p();
                }
            }
        }
        static void ThrowContractException<T0>(string o, params object[] p) where T0 : System.Exception, new()
        {
            var q = FormatMessage(o, p);
            var r = typeof(T0);
            var s = r.GetConstructor(new Type[] {
                        q.GetType()});
            if ((null == s))
            {
                throw new System.Exception(string.Format("Cannot instantiate an exception of type \'{0}\' because no appropriate constructor is found. Add a constructor with a string argument to your exception class.", r.Name));
            }
            else
            {
                throw ((T0)(s.Invoke(new object[] {
                    q})));
            }
        }
        static bool IsEnforced { get { return (!Suppressed); } }
        enum ContractFailureKind
        {
            Precondition = 0,
            Invariant = 1,
            PostCondition = 2,
            Assertion = 3,
        }
    }
}
