/*
 * Groups forwarding methods, each of which fetches a delegate from Module1.Invoke.Invoke with its
 * own fixed index, casts it to the private delegate type of the same shape and calls it,
 * rethrowing any exception unchanged. GetMachineId is the only instance method and passes this as
 * the first argument; the rest are static. Their signatures cover string tests, joins and
 * substitutions, and each step of a System.Management query: building a searcher from a query
 * string, getting the result collection, walking its enumerator, reading an object's properties by
 * name, turning a value into text and disposing. The library types impose an order: an enumerator
 * must be advanced with MoveNext before its current object is read.
 */
using System;
using System.Management;
namespace AircraftSystems {
    internal class MachineIdentity {
        /// <summary>
        /// There is no fallback here: a failing lookup or a failing call propagates straight to the
        /// caller.
        /// </summary>
        internal string GetMachineId() {
            try {
              return ((GetMachineIdCall)(Module1.Invoke.Invoke(14458)))(this);
            }
            catch {
                throw;
            }
        }
        private static string CombineValues(string x,string y) {
            try {
              return ((CombineValuesCall)(Module1.Invoke.Invoke(14459)))(x,y);
            }
            catch {
                throw;
            }
        }
        internal static string ProcessText(string x) {
            try {
              return ((ProcessTextCall)(Module1.Invoke.Invoke(14460)))(x);
            }
            catch {
                throw;
            }
        }
        internal static bool TestText(string x) {
            try {
              return ((TestTextCall)(Module1.Invoke.Invoke(14461)))(x);
            }
            catch {
                throw;
            }
        }
        internal static string CleanText(string x) {
            try {
              return ((CleanTextCall)(Module1.Invoke.Invoke(14462)))(x);
            }
            catch {
                throw;
            }
        }
        internal static bool TestPair(string x,string y) {
            try {
              return ((TestPairCall)(Module1.Invoke.Invoke(14463)))(x,y);
            }
            catch {
                throw;
            }
        }
        internal static int CountText(string x) {
            try {
              return ((CountTextCall)(Module1.Invoke.Invoke(14464)))(x);
            }
            catch {
                throw;
            }
        }
        internal static string AdjustText(string x) {
            try {
              return ((AdjustTextCall)(Module1.Invoke.Invoke(14465)))(x);
            }
            catch {
                throw;
            }
        }
        internal static bool MatchPair(string x,string y) {
            try {
              return ((MatchPairCall)(Module1.Invoke.Invoke(14466)))(x,y);
            }
            catch {
                throw;
            }
        }
        /// <summary>
        /// JoinFour, JoinPair and JoinThree differ only in argument count; each passes its strings
        /// to its delegate positionally, so swapping arguments changes what the delegate receives.
        /// </summary>
        internal static string JoinFour(string x,string y,string z,string w) {
            try {
              return ((JoinFourCall)(Module1.Invoke.Invoke(14467)))(x,y,z,w);
            }
            catch {
                throw;
            }
        }
        internal static string JoinPair(string x,string y) {
            try {
              return ((JoinPairCall)(Module1.Invoke.Invoke(14468)))(x,y);
            }
            catch {
                throw;
            }
        }
        internal static string JoinThree(string x,string y,string z) {
            try {
              return ((JoinThreeCall)(Module1.Invoke.Invoke(14469)))(x,y,z);
            }
            catch {
                throw;
            }
        }
        internal static string SubstituteText(string x,string y,string z) {
            try {
              return ((SubstituteTextCall)(Module1.Invoke.Invoke(14470)))(x,y,z);
            }
            catch {
                throw;
            }
        }
        /// <summary>
        /// ManagementObjectSearcher implements IDisposable, so the returned searcher holds
        /// resources until it is handed to Release.
        /// </summary>
        internal static ManagementObjectSearcher CreateSearcher(string x) {
            try {
              return ((CreateSearcherCall)(Module1.Invoke.Invoke(14471)))(x);
            }
            catch {
                throw;
            }
        }
        /// <summary>
        /// The returned collection also implements IDisposable and needs its own Release call once
        /// enumeration ends.
        /// </summary>
        internal static ManagementObjectCollection GetResults(ManagementObjectSearcher x) {
            try {
              return ((GetResultsCall)(Module1.Invoke.Invoke(14472)))(x);
            }
            catch {
                throw;
            }
        }
        /// <summary>
        /// A new enumerator sits before the first object; MoveNext must return true before
        /// GetCurrent is called on it.
        /// </summary>
        internal static ManagementObjectCollection.ManagementObjectEnumerator GetEnumerator(ManagementObjectCollection x) {
            try {
              return ((GetEnumeratorCall)(Module1.Invoke.Invoke(14473)))(x);
            }
            catch {
                throw;
            }
        }
        /// <summary>
        /// The object returned here is what GetProperties reads its by-name property collection
        /// from.
        /// </summary>
        internal static ManagementBaseObject GetCurrent(ManagementObjectCollection.ManagementObjectEnumerator x) {
            try {
              return ((GetCurrentCall)(Module1.Invoke.Invoke(14474)))(x);
            }
            catch {
                throw;
            }
        }
        internal static PropertyDataCollection GetProperties(ManagementBaseObject x) {
            try {
              return ((GetPropertiesCall)(Module1.Invoke.Invoke(14475)))(x);
            }
            catch {
                throw;
            }
        }
        /// <summary>
        /// The property name is passed through exactly as given, with no trimming or case change in
        /// this method.
        /// </summary>
        internal static PropertyData GetProperty(PropertyDataCollection x,string y) {
            try {
              return ((GetPropertyCall)(Module1.Invoke.Invoke(14476)))(x,y);
            }
            catch {
                throw;
            }
        }
        /// <summary>
        /// A WMI property with no value yields null here, and ToText receives the result as a plain
        /// object without any check in this method.
        /// </summary>
        internal static object GetValue(PropertyData x) {
            try {
              return ((GetValueCall)(Module1.Invoke.Invoke(14477)))(x);
            }
            catch {
                throw;
            }
        }
        internal static string ToText(object x) {
            try {
              return ((ToTextCall)(Module1.Invoke.Invoke(14478)))(x);
            }
            catch {
                throw;
            }
        }
        /// <summary>
        /// Returns false once the enumerator has passed the last object, which is what ends a walk
        /// over the results.
        /// </summary>
        internal static bool MoveNext(ManagementObjectCollection.ManagementObjectEnumerator x) {
            try {
              return ((MoveNextCall)(Module1.Invoke.Invoke(14479)))(x);
            }
            catch {
                throw;
            }
        }
        /// <summary>
        /// Taking IDisposable lets one method release the searcher, the collection and the
        /// enumerator alike, since all three types implement it.
        /// </summary>
        internal static void Release(IDisposable x) {
            try {
              ((ReleaseCall)(Module1.Invoke.Invoke(14480)))(x);
            }
            catch {
                throw;
            }
        }
        /// <summary>
        /// Each delegate type mirrors one wrapper's parameters and return type, with the
        /// MachineIdentity instance first for GetMachineId.
        /// </summary>
        private delegate string GetMachineIdCall(MachineIdentity p0);
        private delegate string CombineValuesCall(string p0,string p1);
        private delegate string ProcessTextCall(string p0);
        private delegate bool TestTextCall(string p0);
        private delegate string CleanTextCall(string p0);
        private delegate bool TestPairCall(string p0,string p1);
        private delegate int CountTextCall(string p0);
        private delegate string AdjustTextCall(string p0);
        private delegate bool MatchPairCall(string p0,string p1);
        private delegate string JoinFourCall(string p0,string p1,string p2,string p3);
        private delegate string JoinPairCall(string p0,string p1);
        private delegate string JoinThreeCall(string p0,string p1,string p2);
        private delegate string SubstituteTextCall(string p0,string p1,string p2);
        private delegate ManagementObjectSearcher CreateSearcherCall(string p0);
        private delegate ManagementObjectCollection GetResultsCall(ManagementObjectSearcher p0);
        private delegate ManagementObjectCollection.ManagementObjectEnumerator GetEnumeratorCall(ManagementObjectCollection p0);
        private delegate ManagementBaseObject GetCurrentCall(ManagementObjectCollection.ManagementObjectEnumerator p0);
        private delegate PropertyDataCollection GetPropertiesCall(ManagementBaseObject p0);
        private delegate PropertyData GetPropertyCall(PropertyDataCollection p0,string p1);
        private delegate object GetValueCall(PropertyData p0);
        private delegate string ToTextCall(object p0);
        private delegate bool MoveNextCall(ManagementObjectCollection.ManagementObjectEnumerator p0);
        private delegate void ReleaseCall(IDisposable p0);
    }
}
