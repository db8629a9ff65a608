/*
 * Exposes held items through a get-only property typed as the untyped Array.
 */
using System;

namespace Annotations
{
	internal interface IArrayHolder
	{
		Array Items { get; }
	}
}
