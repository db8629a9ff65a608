/*
 * Models a named breaker whose on/off state is one flag. Activate, Deactivate and SetActive write
 * the flag and GetActive reads it. Each tick goes to a handler that Module1.Invoke returns for a
 * fixed key, and any exception from that handler propagates unchanged.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BeldaLor;

namespace FlightSimInterop
{
    internal class CircuitBreaker : Device
    {
        private bool isActive;
        private double rating;

        public CircuitBreaker(string name, double limit) : base(name)
        {
            // The limit is kept as rating, and a new breaker always starts active because the
            // constructor calls Activate.
            rating = limit;
            Activate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Activate()
        {
            isActive = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Deactivate()
        {
            isActive = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetActive(bool active)
        {
            isActive = active;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetActive()
        {
            return isActive;
        }

        public override void Tick()
        {
            try
            {
                ((ActivateHandler)Module1.Invoke.Invoke(6629)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        private delegate void ActivateHandler(CircuitBreaker breaker);
    }
}
