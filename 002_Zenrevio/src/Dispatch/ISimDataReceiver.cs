/*
 * Returns a CyvoTor.TheData snapshot and records timestamped event messages.
 */
using System;

namespace Dispatch
{
	internal interface ISimDataReceiver
	{
		CyvoTor.TheData ReadSnapshot();

        void RecordEvent(DateTime time, string message);
	}
}
