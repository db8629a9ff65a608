/*
 * Default and Itself share value 1; Members is 2, and WithMembers combines both bits.
 */
using System;

namespace Aviation.Simulation
{
	[Flags]
	internal enum BindingScope
	{
		Default = 1,
		Itself = 1,
		Members,
		WithMembers = 3
	}
}
