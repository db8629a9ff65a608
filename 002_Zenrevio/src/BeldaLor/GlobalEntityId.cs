/*
 * Wraps one Int32 identifier in a data-contract type that serializes only that value, hashes to it
 * directly, and decides equality through a handler fetched at run time.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace BeldaLor
{
    [DataContract]
    public class GlobalEntityId
    {
        /// <summary>
        /// The only serialized member.
        /// </summary>
        [DataMember]
        public Int32 id;
        public GlobalEntityId(Int32 b)
        {
            id = b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return base.ToString();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Int32 GetId()
        {
            return id;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GlobalEntityId Create(Int32 b)
        {
            return new GlobalEntityId(b);
        }
        /// <summary>
        /// The hash is the id itself, so id 7 hashes to 7.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Int32 GetHashCode()
        {
            return id;
        }
        public override bool Equals(object b)
        {
            bool ret;
            try
            {
                // The handler looked up under 0x4143 is cast to EqualityHandler; any cast or
                // handler exception reaches the caller.
                ret = ((EqualityHandler)Module1.Invoke.Invoke(0x4143))(this, b);
            }
            catch
            {
                throw;
            }
            return ret;
        }
        private delegate bool EqualityHandler(GlobalEntityId p0, object p1);
    }
}
