/*
 * Wraps the untyped PropertyBase so callers read and write Value as T, with each access passing
 * through the base Value.
 */
using System.Runtime.CompilerServices;
using AircraftSystems;

namespace AircraftSystems
{
    internal class PropertyBase<T> : PropertyBase
    {
        /// <summary>
        /// The getter casts the stored object to T, so reading fails if the base holds a value of
        /// an incompatible type.
        /// </summary>
        public T Value { [MethodImpl(MethodImplOptions.NoInlining)] get { return (T)base.Value; } [MethodImpl(MethodImplOptions.NoInlining)] set { base.Value = value; } }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PropertyBase(string name, PropertyOwner owner) : base(name, owner)
        { }
        public PropertyBase(string name, int index, PropertyOwner owner) : base(name, index, owner, true)
        { }
    }
}
