/*
 * Turns per-update readings into three speedbrake events: deploy from armed, deploy after
 * triggerRTO, and restow. feed keeps the previous on-ground reading and updates it last, so
 * touchdown shows up as an edge between calls.
 */
using System;

namespace ObdeTro
{
    class SpeedbrakeController
    {
        private bool landArm = false;
        private bool onGround = false;
        private bool deploySignaled = false;
        private bool restowSignaled = false;
        private bool RTOTrigger = false;

        public event Action onDeployFromArm;
        public event Action onDeployFromDown;
        public event Action onRestow;

        /// <summary>
        /// The checks form one else-if chain, so at most one event fires per call, and only with a
        /// subscriber. Example: a touchdown call that is armed, with reversers, groundSpeed 130 and
        /// no thrust, fires onDeployFromArm while landArm is still false.
        /// </summary>
        public void feed(bool onGround, bool speedbrakeArmed, bool reversers, double groundSpeed, bool thrustActive, bool speedBrakeDeployed)
        {
            if (speedbrakeArmed && landArm == false && groundSpeed > 70 && !thrustActive)
            {
                deploySignaled = true;
            }
            else if (groundSpeed < 40 || speedBrakeDeployed)
            {
                deploySignaled = false;
            }
            if (onDeployFromArm != null && reversers && groundSpeed > 70 && !thrustActive && speedbrakeArmed && !landArm)
            {
                onDeployFromArm();
                restowSignaled = true;
                landArm = false;
            }
            else if (onDeployFromDown != null && RTOTrigger && reversers && this.onGround && !speedbrakeArmed && landArm)
            {
                // Fires only after triggerRTO and with landArm set; clearing RTOTrigger makes it
                // one-shot.
                onDeployFromDown();
                restowSignaled = true;
                landArm = false;
                RTOTrigger = false;
            }
            else if (onRestow != null && restowSignaled && groundSpeed < 40 && speedBrakeDeployed)
            {
                onRestow();
                landArm = speedbrakeArmed;
                restowSignaled = false;
            }
            else if (!onGround && this.onGround && speedbrakeArmed && !landArm)
            {
                deploySignaled = false;
            }
            // Runs after the event checks, so a deploy check in the same call still sees the old
            // landArm.
            if (!this.onGround && onGround && speedbrakeArmed)
            {
                landArm = true;
            }
            this.onGround = onGround;
        }

        public void triggerRTO()
        {
            RTOTrigger = true;
        }
    }
}
