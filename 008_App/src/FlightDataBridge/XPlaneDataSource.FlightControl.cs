using System;
using ObdeTro;

namespace FlightDataBridge;

/// <summary>
/// The other half of XPlaneDataSource: the status event over notifyCallback, raised when the X-Plane connection
/// changes, the flight director slots, and the IFlightControl readings. Readings with no dataref behind them in the source stop with
/// NotSupportedException.
/// </summary>
internal partial class XPlaneDataSource
{
	public event MainForm.NotifyCallback StatusChanged
	{
		add { notifyCallback += value; }
		remove { notifyCallback -= value; }
	}

	private void OnConnectionChanged()
	{
		notifyCallback?.Invoke();
	}

	/// <summary>The float slots are the flight director's pitch (0) and roll (1), which this program drives.</summary>
	private void WriteIndexedFloat(int index, float value)
	{
		flightDirector[index].Value = value;
	}

	private float ReadIndexedFloatValue(int index)
	{
		return flightDirector[index].Value;
	}

	public bool IsAvailable() => IsConnected();

	/// <summary>X-Plane's hpath: the direction of flight over the ground.</summary>
	public double GetTrack() => GetFlightPathAngle();

	bool IFlightControl.IsValid => throw NotInSource("IsValid");
	double IFlightControl.GetAltitude() => throw NotInSource("GetAltitude");
	double IFlightControl.GetTurnRate() => throw NotInSource("GetTurnRate");
	float[] IFlightControl.GetDefaultSizes() => throw NotInSource("GetDefaultSizes");

	private static NotSupportedException NotInSource(string member) => new NotSupportedException("XPlaneDataSource: IFlightControl." + member + " is not in the source");
}
