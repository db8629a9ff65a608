/*
 * Default and Itself share the value 1, and WithMembers (3) equals Itself | Members.
 */
using System;
using CduClient;


#nullable disable
namespace CduClient;

[Flags]
internal enum MemberSerialization
{
	Default = 1,
	Itself = 1,
	Members = 2,
	WithMembers = 3
}
