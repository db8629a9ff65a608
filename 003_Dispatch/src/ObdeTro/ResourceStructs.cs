/*
 * Serializable data types: a preflight checklist, display options, BITE pages and VNAV state. It
 * also holds a helper that turns a NavModeEnum into text. Most types only carry DataMember fields.
 * PreflightComplete.complete and NavMode.NavModeString compute their results through delegates
 * from Module1.Invoke under keys 4113 and 4114.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace ObdeTro
{
	[DataContract]
	public struct PreflightComplete
	{
		/// <summary>
		/// Recomputed on every read and not a DataMember, so it is never serialized. Passing this
		/// by ref lets the delegate read the current flag values without copying the struct.
		/// </summary>
		public bool complete
		{
			get
			{
				try
				{
					return ((PreflightComplete.CompleteCheck)Module1.Invoke.Invoke(4113)).Invoke(ref this);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// The eight flags below default to false in a new or default struct.
		/// </summary>
		[DataMember]
		public bool aligned;

		[DataMember]
		public bool posInit;

		[DataMember]
		public bool perfInit;

		[DataMember]
		public bool route;

		[DataMember]
		public bool departure;

		[DataMember]
		public bool n1Limit;

		[DataMember]
		public bool flaps;

		[DataMember]
		public bool inFlight;

		private delegate bool CompleteCheck(ref PreflightComplete preflight);
	}

	[DataContract]
	public struct displayOption
	{
		/// <summary>
		/// Leaves upperString null.
		/// </summary>
		public displayOption(string displayString, string id) : this(displayString, null, id)
		{
		}

		public displayOption(string displayString, string upperString, string id)
		{
			this.displayString = displayString;
			this.id = id;
			this.upperString = upperString;
		}

		[DataMember]
		public string displayString;

		[DataMember]
		public string upperString;

		[DataMember]
		public string id;
	}

	[DataContract]
	public class BitePages
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BitePages()
		{
		}

		/// <summary>
		/// The constructor assigns nothing, so pages and id stay null until set or deserialized.
		/// </summary>
		[DataMember]
		public BitePage[] pages;

		[DataMember]
		public string id;
	}

	[DataContract]
	public class BitePage
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BitePage()
		{
		}

		[DataMember]
		public string title;

		[DataMember]
		public string[] activeSubsystems;

		[DataMember]
		public displayOption[] data;

		[DataMember]
		public string id;
	}

	/// <summary>
	/// Not a DataContract and has no fields; NavModeString is static, so instances carry no state.
	/// </summary>
	public class NavMode
	{
		public static string NavModeString(NavModeEnum mode)
		{
			try
			{
				return ((NavMode.NavModeStringHandler)Module1.Invoke.Invoke(4114)).Invoke(mode);
			}
			catch
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NavMode()
		{
		}

		private delegate string NavModeStringHandler(NavModeEnum mode);
	}

	[DataContract]
	public class VNAVOP
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VNAVOP()
		{
		}

		[DataMember]
		public int speed;

		[DataMember]
		public bool speedInMach;

		[DataMember]
		public int alt;

		[DataMember]
		public int cruiseAlt;

		[DataMember]
		public int reductionHeight;

		[DataMember]
		public bool climbing;

		[DataMember]
		public bool descending;

		/// <summary>
		/// Nullable, so null stays distinct from zero miles; descendPathAngle works the same way.
		/// </summary>
		[DataMember]
		public float? miles;

		[DataMember]
		public double vnavPathMilesAdd;

		[DataMember]
		public double vnavTargetLat;

		[DataMember]
		public double vnavTargetLon;

		[DataMember]
		public float? descendPathAngle;

		[DataMember]
		public bool levelOff;

		[DataMember]
		public bool earlyDescent;

		[DataMember]
		public bool cruiseDescent;

		[DataMember]
		public bool inApproach;

		[DataMember]
		public bool idleDescendLeg;
	}
}
