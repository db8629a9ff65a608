/*
 * Turns repeated feed calls into one-shot speedbrake events. It deploys from arm, or from
 * reversers, above 60 ground speed after landing, and restows once thrust is applied with the
 * speedbrake deployed. Airborne feeds arm landing handling and reset both one-shot flags.
 */
using System;

namespace ObdeTro
{
	class SpeedbrakeController
	{
		private bool landArm;
		private bool onGround;
		private bool deploySignaled;
		private bool restowSignaled;
		private bool RTOTrigger = false;

		public event Action onDeployFromArm;
		public event Action onDeployFromDown;

		public event Action onRestow;

		public void feed(bool onGround, bool speedbrakeArmed, bool reversers, double groundSpeed, bool thrustActive, bool speedBrakeDeployed)
		{
			// The RTO request is consumed even when airborne, so it is dropped unless that next
			// feed reports the aircraft on the ground.
			if (RTOTrigger)
			{
				RTOTrigger = false;
				if (onGround && onDeployFromArm != null && speedbrakeArmed)
					onDeployFromArm();
				else if (onGround && onDeployFromDown != null)
					onDeployFromDown();
			}

			if (!onGround)
			{
				landArm = true;
				deploySignaled = false;
				restowSignaled = false;
				return;
			}
			
			// landArm starts false and is never cleared here, so nothing fires on the ground until
			// at least one airborne feed has happened.
			if (landArm && (groundSpeed > 60) && !deploySignaled)
			{
				if (speedbrakeArmed)
				{
					deploySignaled = true;
					if (onDeployFromArm != null)
						onDeployFromArm();
				}
				if (reversers && !deploySignaled)
				{
					deploySignaled = true;
					if (onDeployFromDown != null)
						onDeployFromDown();
				}
			}

			if (thrustActive && speedBrakeDeployed && landArm && !restowSignaled)
			{
				restowSignaled = true;
				if (onRestow != null)
					onRestow();
			}
		}

		public void triggerRTO()
		{
			RTOTrigger = true;
		}
	}
}
