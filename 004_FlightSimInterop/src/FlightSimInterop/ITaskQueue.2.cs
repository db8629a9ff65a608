/*
 * Same shape as ITaskQueue, except Cancel returns a covariant T0.
 */
using System;

namespace FlightSimInterop;

internal interface ITaskQueue<out T0>
{
	TaskState GetSlot(short p0);

	void Schedule(Action<object> p0, object p1, short p2, ScheduleOptions p3);

	T0 Cancel(short p0);
}
