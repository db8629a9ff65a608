using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Aviation.Simulation
{
	/// <summary>
	/// Members take implicit values from 0 upward, so inserting one in the middle renumbers every
	/// member after it.
	/// </summary>
	internal enum CameraColorizeMode
	{
		/// <summary>
		/// Normal
		/// </summary>
		SIMCONNECT_CAMERA_COLORIZE_NORMAL,
		/// <summary>
		/// Grayscale
		/// </summary>
		SIMCONNECT_CAMERA_COLORIZE_GRAYSCALE,
		/// <summary>
		/// Greenscale
		/// </summary>
		SIMCONNECT_CAMERA_COLORIZE_GREENSCALE,
		/// <summary>
		/// Black Hot
		/// </summary>
		SIMCONNECT_CAMERA_COLORIZE_BLACK_HOT,
		/// <summary>
		/// White Hot
		/// </summary>
		SIMCONNECT_CAMERA_COLORIZE_WHITE_HOT,
		/// <summary>
		/// Black Green Hot
		/// </summary>
		SIMCONNECT_CAMERA_COLORIZE_BLACK_GREEN_HOT,
		/// <summary>
		/// White Green Hot
		/// </summary>
		SIMCONNECT_CAMERA_COLORIZE_WHITE_GREEN_HOT,
	}
}
