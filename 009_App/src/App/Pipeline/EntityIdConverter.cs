/*
 * Interfaces for resolving types and for sequences. SplitTypeName breaks a Type into the assembly
 * and type names that ResolveType takes back. The fluent sequence methods each return a sequence
 * so that calls can be chained.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace App.Pipeline
{
	internal interface ITypeResolver
	{
		Type ResolveType(string assemblyName, string typeName);

		void SplitTypeName(Type serializedType, out string assemblyName, out string typeName);
	}

	internal interface IFluentSequence2<T0> : IEnumerable<T0>, IEnumerable
	{
		IFluentSequence2<T0> Clear();

		IFluentSequence2<T0> Prepend(T0 item);

		IFluentSequence2<T0> Distinct();

		T0 First();
	}

	internal interface ICountedSequence<out T0> : IEnumerable<T0>, IEnumerable
	{
		int Count { get; }
	}
}
