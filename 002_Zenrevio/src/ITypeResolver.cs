/*
 * Contract that maps a runtime Type to its TypeContract.
 */
using System;

public interface ITypeResolver
{
	TypeContract ResolveFor(Type type);
}
