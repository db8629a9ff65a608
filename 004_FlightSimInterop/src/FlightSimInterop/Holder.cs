/*
 * Gives the untyped base Holder a typed Value, casting its stored object to T0 on read and passing
 * writes straight through.
 */
namespace FlightSimInterop {
    internal class Holder<T0> : Holder {
        public Holder(string name, Options options) : base(name, options) {
        }

        public Holder(string name, int index, Options options) : base(name, index, options, true) {
        }

        public new T0 Value {
            get {
                // The cast throws if the stored object is not a T0.
                return (T0)base.Value;
            }
            set {
                base.Value = value;
            }
        }
    }
}
