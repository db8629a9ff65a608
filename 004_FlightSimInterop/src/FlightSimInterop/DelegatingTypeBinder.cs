/*
 * Maps serialized assembly and type names to CLR types and back. BindToType and BindToName hand
 * their arguments unchanged to another object's members. Type lookups keyed by a pair of two
 * strings pass through a cache built in the constructor.
 */
namespace FlightSimInterop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    
    partial class DelegatingTypeBinder : SerializationBinder, ITypeNameResolver
    {
        public DelegatingTypeBinder()
        {
            // The cache receives ResolveType as a lambda that takes a pair of two strings and
            // returns a Type.
            _typeCache = new ResolverCache<TypeNamePair<string, string>, Type>(e => ResolveType(e));
        }
        Type ResolveType(TypeNamePair<string, string> e)
        {
            return LookupType(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        Type LookupType(TypeNamePair<string, string> e)
        {
            return _typeCache._1SRxKbJu1rk6dRuGAssyTV4MhgR(e);
        }
        public override Type BindToType(string e, string f)
        {
            // The assembly name and then the type name, in the order SerializationBinder supplies
            // them, are forwarded as-is.
            return _105K9YKSaiurNlsRizV3jUeqqCHy._ZgbPUGznoJxjqaKR1NeJ0aCRdBi._KupRoWlKjQAeM0OnMgzekzO97bm(e, f);
        }
        public override void BindToName(Type e, out string f, out string g)
        {
            _105K9YKSaiurNlsRizV3jUeqqCHy._ZgbPUGznoJxjqaKR1NeJ0aCRdBi._kkifKd0tCj9xworXKqa9YKUXIe5(e, out f, out g);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static DelegatingTypeBinder()
        {
            // Runs once, before the class is first used, and stores one shared binder in Instance.
            Instance = new DelegatingTypeBinder();
        }
    }
}
