/*
 * Connects one source device to one target device by adding the source as its own input and itself
 * as an input of the target. Tick, ResetState and GetLabel defer to handlers obtained from
 * Module1.Invoke and rethrow their exceptions unchanged.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BeldaLor;

namespace FlightSimInterop
{
    internal class PowerLink : Device
    {
        private Device source;
        private Device target;
        private bool isConnected;

        public PowerLink(Device input, Device output)
        {
            // source and target are stored before the links are made, so both are set even if
            // output is null and output.AddInput throws.
            source = input;
            target = output;
            AddInput(input);
            output.AddInput(this);
        }

        public override void Tick()
        {
            try
            {
                ((TickHandler)Module1.Invoke.Invoke(6617)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        public override void ResetState()
        {
            try
            {
                ((ResetHandler)Module1.Invoke.Invoke(6618)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        public override string GetLabel()
        {
            try
            {
                return ((LabelHandler)Module1.Invoke.Invoke(6619)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        private delegate void TickHandler(PowerLink unit);

        private delegate void ResetHandler(PowerLink unit);

        private delegate string LabelHandler(PowerLink unit);
    }
}
