/*
 * Callback delegate types plus enums for license tiers, member scope and data tagging.
 */
using System;

namespace AircraftSystems
{
	internal delegate void FailureCallback(FailureDetails armedFailure);
	internal enum LicenseLevel
	{
		ACADEMIC,
		PROFESSIONAL,
		PROFESSIONAL_PLUS,
		UNKNOWN,
	}
	[Flags]
	internal enum MemberScope
	{
		/// <summary>
		/// Default and Itself share the value 1, and WithMembers (3) is Itself | Members.
		/// </summary>
		Default = 1,
		Itself = 1,
		Members = 2,
		WithMembers = 3,
	}
	public delegate System.Nullable<bool> NullableBoolProvider();
	internal delegate void StatusChangedHandler(object sender, StatusEventArgs e);
	[Flags]
	public enum DataTagMode
	{
		
		DEFAULT = 0,
		TAGGED = 1,
	}
}
