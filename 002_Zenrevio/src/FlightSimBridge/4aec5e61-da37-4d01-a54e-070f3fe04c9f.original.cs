/*
 * Models one throttle lever, left or right by the constructor flag. It wires an analog throttle
 * input and an analog reverser input to looked-up entities, and registers a calibration for each
 * with Min 0 and Max 255 points. The two raw readings are exposed as data points.
 */
using ObdeTro;
using System.Runtime.CompilerServices;

namespace FlightSimBridge
{
	internal class ThrottleLever : BaseSystem
	{
		internal AnalogInput ThrottleInput;

		private int _index;

		internal AnalogInput ReverserInput;

		private TrimGauge _mapper;

		internal ButtonControl ReverserSwitch;

		private double _lastPosition;

		[DataPointAttribute]
		public double InputValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ThrottleInput.GetValue();
			}
		}

		[DataPointAttribute]
		public double ReverserInputValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ReverserInput.GetValue();
			}
		}

		private static readonly InterpolationTable ForwardTable = new InterpolationTable(new double[4] { 0.0, 0.0, 255.0, 60.6 });

		private static readonly InterpolationTable ReverseTable = new InterpolationTable(new double[4] { 0.0, 0.0, 255.0, 109.0 });

		/// <summary>
		/// The last key 60.6 equals the forward table's top output, and the first key -109 is the
		/// negative of the reverse table's top output.
		/// </summary>
		private static readonly InterpolationTable PositionTable = new InterpolationTable(new double[26]
		{
			-109.0, 6.0, -103.8, 8.0, -97.8, 10.3, -62.2, 24.0, -56.5, 26.0,
			-36.25, 32.0, -17.5, 35.3, 0.0, 36.0, 2.4, 38.0, 44.0, 72.0,
			52.0, 78.0, 58.3, 82.5, 60.6, 84.0
		});

		private bool _reverserEngaged;

		public ThrottleLever(bool v)
			: base("Throttle " + (v ? "left" : "right"))
		{
			// Left maps to 0 and right to 1.
			_index = (v ? 0 : 1);
			string text = (v ? "left" : "right");
			ThrottleInput = new AnalogInput("Throttle input " + text, Availability.Always, EntityLookup.GetEntity((GlobalEntityEnum)(v ? 789 : 790)));
			ReverserInput = new AnalogInput("Throttle reverser input " + text, Availability.Always, EntityLookup.GetEntity((GlobalEntityEnum)(v ? 791 : 792)));
			// Built from the throttle input and handed to the throttle calibration below.
			_mapper = new LeverMapper(v, ThrottleInput);
			InputCalibration item = new InputCalibration("Throttle " + text, Availability.Always, ThrottleInput, _mapper);
			item.AddPoint(new InputCalibration.RangePoint
			{
				Name = "Min",
				Value = 0.0
			});
			item.AddPoint(new InputCalibration.RangePoint
			{
				Name = "Max",
				Value = 255.0
			});
			ReverserSwitch = new ButtonControl("Throttle " + text + " reverser switch", Availability.Always, new string[2] { "Off", "Reverse" });
			// Unlike the throttle calibration, this one gets no mapper and carries the two-state
			// reverser switch.
			InputCalibration item2 = new InputCalibration("Throttle reverser " + text, Availability.Always, ReverserInput, null, ReverserSwitch);
			item2.AddPoint(new InputCalibration.RangePoint
			{
				Name = "Min",
				Value = 0.0
			});
			item2.AddPoint(new InputCalibration.RangePoint
			{
				Name = "Max",
				Value = 255.0
			});
		}
	}
}
