/*
 * Exposes an underlying array as an untyped System.Array.
 */
using System;

namespace Interop
{
	internal interface IArraySource
	{
		Array Source { get; }
	}
}
