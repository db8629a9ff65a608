/*
 * Decides when the PA horn audio plays. processSlow arms two 20-second timers: one for an IRS
 * running while exhaust and supply cooling are both off, and one for an IRS running while every
 * transfer bus is dead. IsHornActive, read through the audio's delegate, sounds the horn once an
 * armed timer has passed and the voice recorder option is 1, or when the ground call switch is on.
 */
using System;
using System.Linq;
using BeldaLor;
using ObdeTro;
using GalveVio;

using CyvoTor;

namespace ZenreVio
{
	internal sealed class DirectoryStack : Element
	{
		#region Members

		private DateTime equipCooling = DateTime.MinValue;
		private DateTime irs = DateTime.MinValue;
		
		#endregion

		#region Initialization

		internal DirectoryStack()
		{
			// PA
			new Audio("PA", "Tutorial_PA_02", true, new Audio.calculateState(IsHornActive), true);
		}
		#endregion

		#region Processing (Time Slice)

		public override void processSlow(double elapsed)
		{
			// With the battery bus dead both timers reset, so the countdowns start over when power
			// returns.
			if (PathTree.EditClient.electrical.batteryBus.isActive() == false)
			{
				irs = equipCooling = DateTime.MinValue;
				return;
			}

			bool irsOn = PathTree.EditClient.navigation.adirs.irs.Any(x => x.mode != CommandHelper.ConfigFactory.INSMode.OFF);

			if (irsOn && 
				(PathTree.EditClient.misc.exhaustCool.off && PathTree.EditClient.misc.supplyCool.off))
			{
				// Armed only on the first slice the condition holds, so the deadline stays 20
				// seconds after onset instead of moving forward.
				if (equipCooling == DateTime.MinValue)
					equipCooling = DateTime.Now.AddSeconds(20);
			}
			else
				equipCooling = DateTime.MinValue;

			if (irsOn && PathTree.EditClient.electrical.transferBus.All(x => !x.isActive()))
			{
				if (irs == DateTime.MinValue)
					irs = DateTime.Now.AddSeconds(20);
			}
			else
				irs = DateTime.MinValue;
		}

		private bool IsHornActive()
		{
			// In the air the horn stays silent, whatever the timers or the ground call say.
			if (PathTree.EditClient.onGround == false)
				return false;

			if (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.Misc_VoiceRecorder) == 1)
			{
				if (equipCooling != DateTime.MinValue && DateTime.Now.CompareTo(equipCooling) > 0)
					return true;
				if (irs != DateTime.MinValue && DateTime.Now.CompareTo(irs) > 0)
					return true;
			}

			return PathTree.EditClient.electrical.groundPower.groundCall.getState() == 1;

		}

		#endregion
	}
}
