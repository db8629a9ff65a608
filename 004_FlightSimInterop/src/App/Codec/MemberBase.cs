/*
 * Gives typed access to a MemberBase value: reads cast the base's stored value to T0, writes store
 * into it directly, and both constructors hand their arguments on to the base.
 */
using System.Runtime.CompilerServices;

namespace App.Codec
{
    internal class MemberBase<T0> : MemberBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MemberBase(string name, OwnerType owner) : base(name, owner)
        {
        }

        public MemberBase(string name, int index, OwnerType owner) : base(name, index, owner, true)
        {
        }


        public T0 Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws at run time if the stored value is not a T0.
                return (T0)base.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Value = value;
            }
        }
    }
}
