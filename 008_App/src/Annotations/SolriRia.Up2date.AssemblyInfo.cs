#pragma warning disable 1591

namespace Annotations
{
	[global::System.Flags]
	internal enum ShadowFlags : int
	{
		INTERIOR_CAST = 1,
		INTERIOR_RECEIVE = 2,
		EXTERIOR_CAST = 4,
		EXTERIOR_RECEIVE = 8,
		SIMOBJECTS_CAST = 16,
		SIMOBJECTS_RECEIVE = 32,
		TERRAIN_CAST = 64,
		TERRAIN_RECEIVE = 128,
		VEGETATION_CAST = 256,
		VEGETATION_RECEIVE = 512,
		BUILDINGS_CAST = 1024,
		BUILDINGS_RECEIVE = 2048,
		CLOUDS_CAST = 4096,
		PARTICLES_CAST = 8192,
	}

	internal enum RequestStatus : int
	{
		None,
		Completed,
		Error,
		TimedOut,
		Aborted
	}

	internal enum FillStyle : int
	{
		None,
		Solid,
		Hatch,
		Texture
	}

	[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	internal struct NavFixRecord
	{
		public global::System.Guid Id;

		[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 32)]
		public string Name;

		public uint Rank;

		public uint Category;

		public Vector3d Position;

		public double Elevation;

		public uint Flags;

		public Vector3d Bounds;

		public double Radius;

		public double Offset;

		public double Width;

		public double Length;

		public double Heading;

		public double Slope;

		public double Threshold;

		public Vector3 PrimaryFrequency;

		public Vector3 SecondaryFrequency;

		public double Range;

		public int Priority;

		public int Group;

		public int Layer;

		public int Status;
	}

	[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	internal struct NavaidRecord
	{
		[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 16)]
		public string Code;

		[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 16)]
		public string Title;

		[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 64)]
		public string Description;

		public WaypointType Kind;

		public Vector3d Location;

		public int Frequency;

		public int Channel;

		public uint MaxRange;

		[global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 10)]
		public string Ident;
	}

	internal enum FsuipcErrorCode : int
	{
		FSUIPC_ERR_OK,
		FSUIPC_ERR_OPEN,
		FSUIPC_ERR_NOFS,
		FSUIPC_ERR_REGMSG,
		FSUIPC_ERR_ATOM,
		FSUIPC_ERR_MAP,
		FSUIPC_ERR_VIEW,
		FSUIPC_ERR_VERSION,
		FSUIPC_ERR_WRONGFS,
		FSUIPC_ERR_NOTOPEN,
		FSUIPC_ERR_NODATA,
		FSUIPC_ERR_TIMEOUT,
		FSUIPC_ERR_SENDMSG,
		FSUIPC_ERR_DATA,
		FSUIPC_ERR_RUNNING,
		FSUIPC_ERR_SIZE,
		FSUIPC_ERR_WRITE_OVERFLOW = 999,
		FSUIPC_KEY_SLOTS_FULL = 65536,
		FSUIPC_BUTTON_SLOTS_FULL,
		FSUIPC_PARENT_MENU_NOT_FOUND,
		FSUIPC_TYPE_NOT_SUPPORTED,
		FSUIPC_WRITE_OFFSET_NEVER_READ
	}

	internal enum SimObjectKind2 : int
	{
		OBJECT_PANEL,
		OBJECT_VIRTUAL,
		OBJECT_CENTER,
		OBJECT_PILOT,
		TOWER,
		FIXED,
		WORLD_OBJECT,
		LATLONALT_ORTHOGONAL,
		OBJECT_AI_VIRTUAL
	}

	internal enum NameSource : int
	{
		String,
		Symbol,
		DefaultValue
	}

	[global::System.Flags]
	internal enum DirtyState : int
	{
		DEFAULT = 0,
		CHANGED = 1,
		TAGGED = 2
	}

	[global::System.Flags]
	internal enum ObjectEvents : int
	{
		CREATE = 1,
		DESTROY = 2,
		SIMULATE = 4,
		LOCATION_CHANGED = 8,
		EVENT = 16
	}

	internal enum ErrorPolicy : int
	{
		Ignore,
		Error
	}

	[global::System.Serializable]
	[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Explicit, Size = 22)]
	public struct DriveStatusWord
	{
		[global::System.Runtime.InteropServices.FieldOffset(0)]
		private DriveHeader head;

		[global::System.Runtime.InteropServices.FieldOffset(6)]
		[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool Ready_to_switch_on;

		[global::System.Runtime.InteropServices.FieldOffset(7)]
		[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool Switched_on;

		[global::System.Runtime.InteropServices.FieldOffset(8)]
		[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool Operation_enabled;

		[global::System.Runtime.InteropServices.FieldOffset(9)]
		[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool Fault;

		[global::System.Runtime.InteropServices.FieldOffset(10)]
		[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool Voltage_enabled;

		[global::System.Runtime.InteropServices.FieldOffset(11)]
		[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool Quick_stop;

		[global::System.Runtime.InteropServices.FieldOffset(12)]
		[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool Switch_on_disabled;

		[global::System.Runtime.InteropServices.FieldOffset(13)]
		[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool Warning;

		[global::System.Runtime.InteropServices.FieldOffset(14)]
		[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool Manufacturer_specific;

		[global::System.Runtime.InteropServices.FieldOffset(15)]
		[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool Remote;

		[global::System.Runtime.InteropServices.FieldOffset(16)]
		[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool Target_reached;

		[global::System.Runtime.InteropServices.FieldOffset(17)]
		[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool Internal_Limit_active;

		[global::System.Runtime.InteropServices.FieldOffset(18)]
		[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool Setpoint_acknowledge;

		[global::System.Runtime.InteropServices.FieldOffset(19)]
		[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool Following_error;

		[global::System.Runtime.InteropServices.FieldOffset(20)]
		[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool Manufacturer_Specific_1;

		[global::System.Runtime.InteropServices.FieldOffset(21)]
		[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool Manufacturer_Specific_2;
	}

	internal interface IArrayHolder
	{
		global::System.Array Buffer { get; }
	}

	internal enum TrimMode : int
	{
		None,
		Character,
		Word,
		EllipsisCharacter,
		EllipsisWord,
		EllipsisPath
	}

	[global::System.Flags]
	internal enum SendMessageTimeoutFlags : uint
	{
		SMTO_NORMAL = 0U,
		SMTO_BLOCK = 1U,
		SMTO_ABORTIFHUNG = 2U,
		SMTO_NOTIMEOUTIFNOTHUNG = 8U
	}

	internal enum McpProIoBits : uint
	{
		GFMCPPRO_SW_1 = 1U,
		GFMCPPRO_LED_1 = 1U,
		GFMCPPRO_SW_2 = 2U,
		GFMCPPRO_LED_2 = 2U,
		GFMCPPRO_SW_3 = 4U,
		GFMCPPRO_LED_3 = 4U,
		GFMCPPRO_SW_4 = 8U,
		GFMCPPRO_LED_4 = 8U,
		GFMCPPRO_SW_5 = 16U,
		GFMCPPRO_LED_5 = 16U,
		GFMCPPRO_SW_6 = 32U,
		GFMCPPRO_LED_6 = 32U,
		GFMCPPRO_SW_7 = 64U,
		GFMCPPRO_LED_7 = 64U,
		GFMCPPRO_SW_8 = 128U,
		GFMCPPRO_LED_8 = 128U,
		GFMCPPRO_SW_9 = 256U,
		GFMCPPRO_LED_9 = 256U,
		GFMCPPRO_SW_10 = 512U,
		GFMCPPRO_LED_10 = 512U,
		GFMCPPRO_SW_11 = 1024U,
		GFMCPPRO_LED_11 = 1024U,
		GFMCPPRO_SW_12 = 2048U,
		GFMCPPRO_LED_12 = 2048U,
		GFMCPPRO_SW_13 = 4096U,
		GFMCPPRO_LED_13 = 4096U,
		GFMCPPRO_SW_14 = 8192U,
		GFMCPPRO_LED_14 = 8192U,
		GFMCPPRO_SW_15 = 16384U,
		GFMCPPRO_LED_15 = 16384U,
		GFMCPPRO_SW_16 = 32768U,
		GFMCPPRO_LED_16 = 32768U,
		GFMCPPRO_SW_17 = 65536U,
		GFMCPPRO_LED_17 = 65536U,
		GFMCPPRO_SW_18 = 131072U,
		GFMCPPRO_LED_18 = 131072U,
		GFMCPPRO_SW_19 = 262144U,
		GFMCPPRO_LED_19 = 262144U,
		GFMCPPRO_SW_20 = 524288U,
		GFMCPPRO_LED_20 = 524288U,
		GFMCPPRO_SW_21 = 1048576U,
		GFMCPPRO_LED_21 = 1048576U,
		GFMCPPRO_SW_22 = 2097152U,
		GFMCPPRO_LED_22 = 2097152U,
		GFMCPPRO_SW_23 = 4194304U,
		GFMCPPRO_LED_23 = 4194304U,
		GFMCPPRO_SW_24 = 8388608U,
		GFMCPPRO_LED_24 = 8388608U,
		GFMCPPRO_SW_25 = 16777216U,
		GFMCPPRO_LED_25 = 16777216U,
		GFMCPPRO_SW_26 = 33554432U,
		GFMCPPRO_LED_26 = 33554432U,
		GFMCPPRO_SW_27 = 67108864U,
		GFMCPPRO_LED_27 = 67108864U,
		GFMCPPRO_SW_28 = 134217728U,
		GFMCPPRO_LED_28 = 134217728U,
		GFMCPPRO_SW_29 = 268435456U,
		GFMCPPRO_LED_29 = 268435456U,
		GFMCPPRO_SW_30 = 536870912U,
		GFMCPPRO_LED_30 = 536870912U,
		GFMCPPRO_SW_31 = 1073741824U,
		GFMCPPRO_LED_31 = 1073741824U,
		GFMCPPRO_SW_32 = 2147483648U,
		GFMCPPRO_LED_32 = 2147483648U,
		GFMCPPRO_BACKLIGHT = 2147483648U
	}

	internal interface ITreeNode
	{
		ITreeNode Left { get; }

		ITreeNode Right { get; }
	}

	internal interface ITreeNode<out T> : ITreeNode
	{
		ITreeNode<T> Left { get; }

		ITreeNode<T> Right { get; }
	}

	[global::System.Flags]
	internal enum ChangeFlags : int
	{
		DEFAULT = 0,
		CHANGED = 1,
		TAGGED = 2
	}

	internal interface IRefreshable
	{
		void Refresh();
	}

	internal enum AtcMessageSource : int
	{
		SIMCONNECT_ATC_TEXT_NONE,
		SIMCONNECT_ATC_TEXT_ATC_USER,
		SIMCONNECT_ATC_TEXT_USER_ATC,
		SIMCONNECT_ATC_TEXT_ATC_AI,
		SIMCONNECT_ATC_TEXT_AI_ATC,
		SIMCONNECT_ATC_TEXT_ATIS
	}

	internal interface IFormHost
	{
		void OpenForm<T>(string name) where T : global::System.Windows.Forms.Form, new();

		void OpenForm<T>(string name, global::System.Func<T> factory) where T : global::System.Windows.Forms.Form;
	}

	internal enum PanelType : int
	{
		MCP_PRO = 12,
		EFIS = 13
	}

	internal enum ObjectiveKind : int
	{
		GOAL,
		MISSION_OBJECTIVE,
		FLIGHT_SEGMENT,
		LANDING_TRIGGER
	}

	internal enum FacilityType : int
	{
		AIRPORT,
		WAYPOINT,
		NDB,
		VOR,
		TACAN,
		COUNT
	}

	internal interface IIdentified
	{
		int Id { get; }
	}

	[global::System.Flags]
	internal enum MasterFlags : int
	{
		MASTER = 1
	}

	internal enum ReadMode : int
	{
		Default,
		ReadAhead,
		Ignore
	}

	public interface IFlightDataSource : IStatusSource
	{
		double GetAirspeed();

		double GetVerticalSpeed();

		double GetPitch();

		double GetBank();

		double GetHeading();

		double GetLatitude();

		double GetLongitude();

		double GetGroundSpeed();

		double GetFuelQuantity();

		double GetFuelFlow();

		double GetThrottle();

		bool IsOnGround();

		float GetEngineN1(int engine);

		short GetFlapsIndex();

		double GetEngineTemperature(int engine);

		bool IsEngineRunning(int engine);

		double GetEngineFuelFlow(int engine);

		float GetEngineOilPressure(int engine);

		int GetTransponderCode();

		ulong GetSimulationTicks();

		int GetAutopilotMode();

		uint GetFlightPhase();

		int ReadAvionicsState(out bool state);

		int GetWaypointCount();

		double GetNavFrequency(int index);

		double GetNavCourse(int index);

		float GetEngineN2(int engine);

		byte GetSwitchState(int index);

		int GetLightState(int index);

		double GetCabinAltitude();

		double GetVerticalTarget();

		double GetAirDensity();

		double ScaleValue(double value);

		bool IsSwitchOn(int index);

		double GetWindSpeed();

		double GetWindDirection();

		double GetOutsideTemperature();

		int GetIndexForValue(double value);

		double GetElevatorTrim();

		double GetRudderTrim();

		double GetAileronTrim();

		float[] GetEngineParameters();

		bool IsFlagSet(int index);

		bool IsWarningActive(int index);

		bool IsParkingBrakeSet();

		string GetLabel(int index);

		bool IsAutopilotEngaged();

		bool IsAirborne();

		double GetGrossWeight();

		double GetFuelCapacity();

		bool IsDoorOpen();

		double GetTrueAirspeed();

		double GetCalibratedAirspeed();

		bool IsStalling();

		int GetSelectedRunway();

		void SetAltitudeTarget(double value);

		void SetHeadingTarget(double value);

		void SetSpeedTarget(double value);

		double GetMachTarget();

		void SetAutopilotEnabled(bool enabled);

		void SetLightOn(bool on);

		void SetMode(int mode);

		void SetThrottle(double value);

		void SetFlags(bool first, bool second);

		void SetButtonMask(ushort mask);

		void SetSwitch(int index, bool on);

		void SetFlapsIndex(short index);

		void SetIndexedFlaps(int index, short value);

		void SetTrim(float value);

		void SetEngineValue(int engine, float value);

		void SetEngineLimit(int engine, float value);

		bool IsRecording();

		void SetSwitchState(byte state);

		void SetAileronTrim(double value);

		float GetEngineThrust(int engine);

		double GetNavDistance();

		double GetRadarAltitude();

		double GetDeltaTime();

		double GetFrameRate();

		void SetElevatorTrim(double value);

		void SetRudderTrimValue(double value);

		double GetDistanceToWaypoint();

		double GetBearingToWaypoint();

		void SetLeftBrake(double value);

		void SetRightBrake(double value);

		void SetParkingBrake(bool set);

		double GetSlope();

		bool IsOverspeed();

		bool IsGearDown();

		double GetGearPosition();

		double Interpolate(double value, double fromLow, double fromHigh, double toScale);

		int GetAutothrottleMode();

		float GetVibration();

		double GetSideslip();

		double GetYawRate();
	}

	internal enum TimeReference : int
	{
		Unspecified,
		Utc,
		LocalWestOfUtc,
		LocalEastOfUtc
	}

	internal enum LoadPolicy : int
	{
		Ignore,
		Load
	}

	[global::System.Flags]
	internal enum BlockFlags : int
	{
		DEFAULT = 0,
		BLOCK = 1
	}

	[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	internal struct DeviceVersion
	{
		public uint Major;

		public uint Minor;

		public uint Build;
	}

	internal interface ISequence<T>
	{
		T Current { get; }

		bool MoveNext();
	}
}
