/*
 * Models a switchable element whose closed flag is set by the constructor, Close, Open or
 * SetClosed, and becomes both its Energized value and its output on each render pass. A new
 * breaker starts closed.
 */
using System.Runtime.CompilerServices;
using AlteLin;

namespace Electrical
{
    public class Breaker : Element
    {
        private bool _closed;
        private double _rating;

        public Breaker(string name, double rating) : base((name))
        {
            _rating = rating;
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Close()
        {
            _closed=true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Open()
        {
            _closed=false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetClosed(bool closed)
        {
            _closed=closed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsClosed()
        {
            return _closed;
        }

        public override void OnRender()
        {
            // The lever call runs only while closed; an open breaker de-energizes and outputs
            // false.
            if(_closed==true) ElementCategory.ThrustLevers.ManualLeverLockState(Name);
            Energized=_closed;
            SetOutput(Energized);
        }
    }
}
