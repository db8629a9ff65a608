/*
 * Models a unit's power and boot cycle as an Off, Booting, On state machine stepped each slice. If
 * the primary bus drops while the unit is On, the holdup bus carries it for 2 seconds. A unit that
 * is Off, has primary power and has no failure boots for 90 seconds before ReduceServer reports it
 * On.
 */
using System;

using BeldaLor;
using GalveVio;

namespace ZenreVio
{
	internal sealed class ResourceOptions : CyvoTor.Element
	{
		#region Members

		CyvoTor.Bus primary;
		CyvoTor.Bus holdup;
		State state = State.Off;
		DateTime bootEnd;
		DateTime holdupEnd = DateTime.MinValue;
		CyvoTor.Failure boot;
		CyvoTor.ArmedFailure bootIndication;
		private enum State : int { Off, Booting, On }
		#endregion


		#region Initialization

		/// <summary>
		/// DEU 1 or 2 (index 0 or 1), powered from primary with holdup as its backup; as the other
		/// version's DeuFault: a failure of its own, and the boot indication, whose removal skips the
		/// rest of the boot. The display source switch is not kept here, as in DeuFault.
		/// </summary>
		internal ResourceOptions(CyvoTor.Bus primary, CyvoTor.Bus holdup, CyvoTor.ISwitch source, int index)
			: base("DEU " + (index == 0 ? "1" : "2"))
		{
			addFailure(new CyvoTor.Failure(Name + " failure", null, new CyvoTor.ATA(new short[] { 31, 62 }), Name + " has failed on cannot drive the associated instruments", "DEU", index == 0 ? "1" : "2"));
			boot = new CyvoTor.Failure(Name + " is booting. Remove to instantly activate the DEU.", CyvoTor.FailDomainEnum.Misc);
			// Resetting the boot failure ends a boot in progress by moving its deadline to now; at
			// any other time it does nothing.
			boot.onReset += SkipBoot;
			this.primary = primary;
			this.holdup = holdup;
		}

		#endregion

		#region Processing (Time Slice)

		private void SkipBoot()
		{
			if (state == State.Booting)
			{
				bootEnd = DateTime.Now;
			}
		}


		public override void processState()
		{
			if (failed == true)
			{
				state = State.Off;
			}

			if (holdupEnd == DateTime.MinValue)
			{
				if ((primary.isActive() == false) && state != State.Off)
				{
					// Holdup only covers a unit that is On. A unit still booting, or one whose
					// holdup bus is also dead, goes straight to Off.
					if ((holdup.isActive() == true) && state != State.Booting)
					{
						holdupEnd = DateTime.Now.AddSeconds(2);
					}
					else
					{
						state = State.Off;
					}
				}
			}
			else
			{
				if (holdupEnd != DateTime.MinValue && DateTime.Now.CompareTo(holdupEnd) > 0)
				{
					holdupEnd = DateTime.MinValue;
					// When the 2 seconds are up, the unit stays up only if primary power has
					// returned.
					if (primary.isActive() == false)
					{
						state = State.Off;
					}
				}
			}


			if (state == State.Off)
			{
				if ((primary.isActive() == true) && failed == false)
				{
					state = State.Booting;
					// If the boot failure is already active, no indication is raised and the boot
					// simply runs its 90 seconds.
					bootIndication = (boot.failed) ? null : boot.softwareTrigger();
					bootEnd = DateTime.Now.AddSeconds(90);
				}
			}
			else if (state == State.Booting)
			{
				if (DateTime.Now.CompareTo(bootEnd) > 0)
				{
					state = State.On;
				}
			}

			// The indication exists only while booting, so it is removed once the state becomes On
			// or Off.
			if (state != State.Booting && bootIndication != null)
			{
				bootIndication?.remove();
				bootIndication = null;
			}
			if (holdupEnd != DateTime.MinValue)
			{
				// If primary power returns within the window, holdup is cancelled, so a later loss
				// starts a fresh 2 seconds.
				if (primary.isActive() == true)
				{
					holdupEnd = DateTime.MinValue;
				}
			}
		}
		#endregion


		#region Cockpit Interaction Methods

		internal bool ReduceServer()
		{
			return state == State.On;
		}

		#endregion

	}
}
