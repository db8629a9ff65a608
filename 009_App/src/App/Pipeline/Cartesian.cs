/*
 * Small contracts: one exposes an integer index, another tests whether a value matches.
 */
using System;

namespace App.Pipeline
{
	internal interface IIndexed
	{
		int Index { get; }
	}

	internal interface ValueIndex<T0, T1>
	{
		bool Matches(T1 value);
	}
}
