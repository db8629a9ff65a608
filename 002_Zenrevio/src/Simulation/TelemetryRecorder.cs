/*
 * Keeps Sample values in a private list, each stamped with local time and holding an
 * AircraftController's Lower and Upper. The Current getter resolves its instance through a
 * delegate instead of reading the current field, which only the setter writes. FlushBuffers and
 * Clear forward to delegates in the same way.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using static ZenreVio.Module1;

namespace Simulation
{
	public class TelemetryRecorder : Element
	{
		private static TelemetryRecorder current;
		public static TelemetryRecorder Current
		{
			get
			{
				try
				{
					return ((InstanceFactory)((object)Invoke.Invoke(12546))).Invoke();
				}
				catch
				{
					throw;
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				current = value;
			}
		}
		public override void FlushBuffers(double value)
		{
			try
			{
				((RecordHandler)((object)Invoke.Invoke(12547))).Invoke(this, value);
			}
			catch
			{
				throw;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerable<Sample> GetSamples()
		{
			// Returns the live list itself, so callers see entries added later.
			return samples;
		}
		public void Clear()
		{
			try
			{
				((ClearHandler)((object)Invoke.Invoke(12548))).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
		private List<Sample> samples = new List<Sample>();
		/// <summary>
		/// MinValue marks that no sample time has been recorded yet.
		/// </summary>
		private DateTime lastSample = DateTime.MinValue;
		public struct Sample
		{
			public Sample(AircraftController v)
			{
				// DateTime.Now is local time, so timestamps shift with the machine's time zone.
				Time = DateTime.Now;
				Primary = v.Lower;
				Secondary = v.Upper;
			}

			public DateTime Time;
			public double Primary;
			public double Secondary;
		}
		private delegate TelemetryRecorder InstanceFactory();
		private delegate void RecordHandler(TelemetryRecorder p0, double p1);
		private delegate void ClearHandler(TelemetryRecorder p0);
	}
}
