/*
 * Keeps one shared TypeNameBinder in Instance; each binder routes lookups through GetCachedType
 * into a MemoizingTypeCache, keyed by the request, that wraps ResolveTypeName.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace App.Codec
{
	internal partial class TypeNameBinder : SerializationBinder, ITypeBindingHooks
	{
		public TypeNameBinder()
		{
			_typeCache = new MemoizingTypeCache<TypeNameRequest<string, string>, Type>(new Func<TypeNameRequest<string, string>, Type>(this.ResolveTypeName));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Type GetCachedType(TypeNameRequest<string, string> request)
		{
			return _typeCache.Get(request);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static TypeNameBinder()
		{
			// A static constructor runs once, before first use, so Instance is assigned once.
			Instance = new TypeNameBinder();
		}
	}
}
