/*
 * Item exposing whether it is active and an integer priority.
 */
using System;
namespace FlightSimInterop
{
	internal interface IPriorityItem
	{
		bool IsActive { get; }
		Int32 Priority { get; }
	}
}
