/*
 * Gives the base Descriptor a typed Value, casting between T and the base's untyped value.
 */
namespace Dispatch {
    internal class Descriptor<T>:Descriptor {
        public Descriptor(string name, Accessor accessor) : base(name, accessor) {
        }
        public Descriptor(string name, int index, Accessor accessor) : base(name, index, accessor, true) {
        }
        /// <summary>
        /// The cast throws at runtime when the base value is not a T.
        /// </summary>
        public T Value { get => (T)base.Value; set => base.Value = value; }
    }
}
