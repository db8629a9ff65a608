namespace Dispatch
{
	/// <summary>
	/// Where audio is routed; None is the default value 0.
	/// </summary>
	public enum AudioSource
	{
    	None,
		Headset, // Headphones/Headset
		Speaker, // Cockpit speaker
		VHF1, // VHF COM 1
		VHF2 // VHF COM 2
	}
}
