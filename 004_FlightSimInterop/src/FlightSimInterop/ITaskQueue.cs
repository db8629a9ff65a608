/*
 * Schedules callbacks with a state object under short keys; slots are looked up and cancelled by
 * key.
 */
using System;

namespace FlightSimInterop;

internal interface ITaskQueue
{
	TaskState GetSlot(short p0);

	void Schedule(Action<object> p0, object p1, short p2, ScheduleOptions p3);

	void Cancel(short p0);
}
