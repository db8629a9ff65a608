/*
 * Maps a Type to an IModule through ResolveConverter.
 */
using System;
using System.Configuration.Internal;

namespace Dispatch
{
	public interface ITypeResolver
	{
		IModule ResolveConverter(Type type);
	}
}
