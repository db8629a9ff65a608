/*
 * Lets callers read and write the underlying DataRecord's value typed as T, while construction and
 * storage stay in the base class.
 */
#pragma warning disable CS1591

namespace FlightSimInterop {
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    
    
    internal class DataRecord<T> : DataRecord {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataRecord(string name, RecordOptions options) : 
                base(name, options) {
        }
        
        /// <summary>
        /// Forwards the explicit size to the base together with a fixed true flag.
        /// </summary>
        public DataRecord(string name, int size, RecordOptions options) : 
                base(name, size, options, true) {
        }
        
        public T Value {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // The cast happens on every read, so a stored value of another type fails here.
                return ((T)(base.Value));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                base.Value = value;
            }
        }
    }
}
