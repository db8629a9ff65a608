/*
 * Public contract mapping a Type to a ResolvedPath.
 */
using System;

namespace FlightSimInterop;

public interface IPathResolver
{
	ResolvedPath Resolve(Type p0);
}
