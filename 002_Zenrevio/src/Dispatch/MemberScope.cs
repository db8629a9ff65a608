/*
 * Default and Itself share value 1; WithMembers is 3, which is Itself | Members.
 */
using System;

namespace Dispatch
{
	[Flags]
	internal enum MemberScope
	{
		Default = 1,
		Itself = 1,
		Members = 2,
		WithMembers = 3
	}
}
