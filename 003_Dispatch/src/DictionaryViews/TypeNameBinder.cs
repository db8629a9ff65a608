/*
 * Binds type names to System.Type for serialization. Each _pthumgEGFwca873cSbgFI53Ro8BA<string,
 * string> key goes through a resolver object built for each instance around ResolveTypeName. One
 * shared Instance is set by the static constructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace DictionaryViews
{
    internal partial class TypeNameBinder : SerializationBinder, _3J5QE5rBDj17gx2fd1JPFP83cFd
    {
        public TypeNameBinder()
        {
            typeResolver = new _MBab9osQ2UifeNNA3ZBBYHjaQUBA<_pthumgEGFwca873cSbgFI53Ro8BA<string, string>, System.Type>(new Func<_pthumgEGFwca873cSbgFI53Ro8BA<string, string>, System.Type>(ResolveTypeName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.Type GetCachedType(_pthumgEGFwca873cSbgFI53Ro8BA<string, string> typeNameKey)
        {
            return typeResolver._DnTQ3cJfelkBKCyNxFbFsXOv3oM(typeNameKey);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static TypeNameBinder()
        {
            Instance = new TypeNameBinder();
        }
    }
}
