namespace ObdeTro
{
	#region Enums
	/// <summary>
	/// Values are set explicitly; keep them stable, as they may cross the remoting boundary as
	/// numbers.
	/// </summary>
	enum ChronoDisplayMode
	{
		Off = 0,
		Normal = 1,
		Dashed = 2
	}
	/// <summary>
	/// Each member's number is its setup item index; renumbering or reusing one changes which
	/// setting a stored or sent value refers to.
	/// </summary>
	enum CockpitSetupItemsEnum
	{
		WeightUnit = 0,
		AOA = 1,
		GPWS2500 = 2,
		GPWS1000 = 3,
		GPWS500 = 4,
		GPWS400 = 5,
		GPWS300 = 6,
		GPWS200 = 7,
		GPWS100 = 8,
		GPWS50 = 9,
		GPWS40 = 10,
		GPWS30 = 11,
		GPWS20 = 12,
		GPWS10 = 13,
		TrimIndicator = 14,
		CourseLines = 15,
		Time = 16,
		AltAlert = 17,
		RisingRunway = 18,
		Orientation = 19,
		radioAltimeter = 20,
		Barodefault = 21,
		RangeRings = 22,
		APMinimums = 23,
		AirspeedLow = 24,
		FuelOldStyle = 25,
		TrimIndicatorLower = 26,
		Layout = 27,
		FMSReset = 28,
		EFISLayout = 29,
		VSD = 30,
		TCASRangeRings = 31,
		AutoFailures = 32,
		BrakeTemp = 33,
		singleCue = 34,
		GroundSpeed = 35,
		OrientationVor = 36,
		EngineRating = 37,
		DoorLogic = 38,
		climbSpeed = 39,
		takeoffHDG = 40,
		showSimState = 41,
		groundHorn = 42,
		IAN = 43,
		Repositioning = 44,
		upperFuelFlow = 45,
		Attend = 46,
		AttendCallOn = 47,
		AcquisitionAlt = 48,
		APPCourseError = 49,
		NavdataSource = 50,
		ExtraTakeoffBug = 51,
		leFlapExtScheme = 52,
		StickshakerTrim = 53,
		ManualThrottle = 54,
		NPS = 55,
		seatbeltAltitude = 56,
		useARPElevation = 57,
		ACARSLink = 58,
		standbyNavdata = 59,
		flightSurfaces = 60,
		FMSautoOAT = 61,
		saveTunningData = 62,
		RTE_ALTNDEST = 63,
		PERFINIT_PLANFUEL = 64,
		datalinkAdvisories = 65,
		resetFMSWithNoPower = 66,
		ATArmLogic = 67,
		APEngageLogic = 68,
		fadingSweep = 69,
		wxRadarModel = 70,
		weatherInterval = 71,
		wxRadarResolution = 72,
		autoWindshear = 73,
		dualElevatorTrimSwitches = 74,
		irsAlignmentTime = 75,
		SlaveISFDBaroToCaptEFIS = 76,
		supressExcessData = 77,
		PLIMode = 78,
		startUpGndPwr = 79,
		HiAltLandOption = 80,
		rudderTrimMixer = 81,
		legacyRadios = 82,
		VoiceChannelSpacing = 83,
		ClassicOption = 84,
		DatalinkChime = 85,
		rmiEfisLink = 86,
		autoMute = 87,
		aileronTrimMixer = 88,
		SpeedTrim = 89,
		TransportDelayOnDisplays = 90,
		FlightControlsTriggerTransportDelay = 91,
		rudderTillerCombiner = 92,
		OperationalAutoland = 93
	}
	/// <summary>
	/// No explicit values, so numbering follows declaration order; inserting a member shifts every
	/// later value.
	/// </summary>
	enum DisplayTypeEnum
	{
		None,
		PFDCapt,
		PFDFO,
		NDCapt,
		NDFO,
		EICASNormal,
		EICASCompact,
		SEI,
		SysDisplay,
		EFISCaptOut,
		EFISCaptIn,
		EFISFOOut,
		EFISFOIn,
		EICASEFIS
	}
	/// <summary>
	/// Explicit numbers; keep them fixed when adding modes.
	/// </summary>
	enum IRSDisplayMode
	{
		Off = 0,
		Test = 1,
		LightTest = 2,
		Tk = 3,
		Gs = 4,
		W = 5,
		E = 6,
		N = 7,
		S = 8,
		H = 9,
		Wind = 10,
		Sts = 11,
		Hdg = 12
	}
	/// <summary>
	/// Implicit values 0 to 3; order matters if stored as numbers.
	/// </summary>
	enum MultiNavDisplayMode
	{
		Off,
		Normal,
		Error,
		LightTest
	}

	/// <summary>
	/// Explicit numbers; keep existing values unchanged.
	/// </summary>
	enum RadioDisplayMode
	{
		Off = 0,
		Normal = 1,
		LightTest = 2,
		TestFail = 3,
		TestPass = 4
	}
	/// <summary>
	/// Implicit numbering from 0 in declaration order; add new controls only at the end so existing
	/// numbers keep their meaning.
	/// </summary>
	enum RemoteControlEnum
	{
		G_TQ_ATLeftPower,
		G_TQ_ATRightPower,
		G_TQ_TRIMUP,
		G_TQ_TRIMDOWN,
		S_TQ_TOGA,
		S_TQ_AT_DISENGAGE,
		S_TQ_CUTOFF1,
		S_TQ_CUTOFF2,
		S_TQ_HORNCUTOUT,
		S_MCP_N1,
		S_MCP_SPEED,
		S_MCP_AT,
		S_MCP_VNAV,
		S_MCP_LVLCHANGE,
		S_MCP_HDG_SEL,
		S_MCP_LNAV,
		S_MCP_VORLOC,
		S_MCP_APP,
		S_MCP_ALTHOLD,
		S_MCP_VS,
		S_MCP_CMDA,
		S_MCP_CMDB,
		S_MCP_CWSA,
		S_MCP_CWSB,
		S_MCP_AP_DISENGAGE,
		S_MCP_FD1,
		S_MCP_FD2,
		S_MCP_CO,
		S_MCP_BANK_LIMIT,
		S_MCP_SI,
		S_MCP_AI,
		V_MCP_SPEED,
		V_MCP_HEADING,
		V_MCP_ALT,
		V_MCP_VS,
		V_MSP_CRS1,
		V_MCP_CRS2,
		S_EFIS1_WXR,
		S_EFIS1_STA,
		S_EFIS1_WPT,
		S_EFIS1_ARPT,
		S_EFIS1_DATA,
		S_EFIS1_POS,
		S_EFIS1_TERR,
		S_EFIS1_TFC,
		S_EFIS1_CTR,
		S_EFIS1_FPV,
		S_EFIS1_METERS,
		S_EFIS1_SEL1,
		S_EFIS1_SEL2,
		S_EFIS1_MODE,
		S_EFIS1_RANGE,
		S_EFIS1_BAROMODE,
		S_EFIS1_MINSMODE,
		S_EFIS1_BAROSTD,
		S_EFIS1_MINSRESET,
		E_EFIS1_MINIMUMS,
		E_EFIS1_BARO,
		S_EFIS2_WXR,
		S_EFIS2_STA,
		S_EFIS2_WPT,
		S_EFIS2_ARPT,
		S_EFIS2_DATA,
		S_EFIS2_POS,
		S_EFIS2_TERR,
		S_EFIS2_TFC,
		S_EFIS2_CTR,
		S_EFIS2_FPV,
		S_EFIS2_METERS,
		S_EFIS2_SEL1,
		S_EFIS2_SEL2,
		S_EFIS2_MODE,
		S_EFIS2_RANGE,
		S_EFIS2_BAROMODE,
		S_EFIS2_MINSMODE,
		S_EFIS2_BAROSTD,
		S_EFIS2_MINSRESET,
		E_EFIS2_MINIMUMS,
		E_EFIS2_BARO,
		I_MCP_AT,
		I_MCP_N1,
		I_MCP_SPEED,
		I_MCP_LEVEL_CHANGE,
		I_MCP_HDG_SEL,
		I_MCP_LNAV,
		I_MCP_VORLOC,
		I_MCP_APP,
		I_MCP_ALT_HOLD,
		I_MCP_VS,
		I_MCP_CMDA,
		I_MCP_CMDB,
		I_MCP_CWSA,
		I_MCP_CWSB,
		I_MCP_FCCA,
		I_MCP_FCCB,
		I_MCP_VNAV,
		G_MCP_PITCH_CMD,
		G_MCP_PITCH_CWS,
		G_MCP_ROLL_CMD,
		G_MCP_ROLL_CWS,
		S_YOKE_AP_DISCONNECT,
		S_TQ_STAB_CUTOUT_MAIN,
		S_TQ_STAB_CUTOUT_AUTOPILOT,
		S_PEDESTAL_STAB_TRIM_OVERRIDE,
		E_MCP_SPEED_ENCODER,
		E_MCP_VS_ENCODER,
		N_THROTTLE_LEFT,
		N_THROTTLE_RIGHT
	}
	#endregion
}
