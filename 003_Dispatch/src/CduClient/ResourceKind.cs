/*
 * Three resource kinds: String at zero, then Symbol and DefaultValue.
 */
using System;
using CduClient;

namespace CduClient;

internal enum ResourceKind
{
	String,
	Symbol,
	DefaultValue
}
