/*
 * Registers a "Ground call" audio element for GroundCall.wav, gated by ShouldPlay, with two
 * timestamps starting at DateTime.MinValue.
 */
using System;
using System.Windows.Forms;
using ObdeTro;
using AlteLin;

internal partial class GroundCallAlert : Element
{
	private DateTime lastCallTime = DateTime.MinValue;

	private DateTime callStartTime = DateTime.MinValue;

	internal GroundCallAlert()
	{
		_ = new AudioElement("Ground call", "GroundCall.wav", true, new AudioElement.ActivationTest(ShouldPlay), true, 1);
	}
}
