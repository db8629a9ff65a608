/*
 * Holds a context, an optional pending time and cached times keyed by integer.
 */
using BeldaLor;
using System.Collections.Generic;

namespace AlteLin
{
	internal class TurnSchedule
	{
		public _kCOfsWifIshrEwWKlgeMsNMAMuG Context;
		public double? PendingTime;
		public Dictionary<int, double> CachedTimes = new Dictionary<int, double>();
	}
}
