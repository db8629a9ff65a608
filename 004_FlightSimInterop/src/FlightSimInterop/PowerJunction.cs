/*
 * Joins several input devices to one output device in the device graph. It holds an activeInput
 * index and a synchronized flag. Tick, reset and label behaviour come from handlers fetched
 * through Module1.Invoke, with exceptions rethrown unchanged.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BeldaLor;

namespace FlightSimInterop
{
    internal class PowerJunction : Device
    {
        private Device outputNode;
        private Device[] inputNodes;
        private int activeInput;
        private bool isSynchronized;

        public bool IsSynchronized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isSynchronized;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                isSynchronized = value;
            }
        }

        /// <summary>
        /// Each input is registered as an input of this junction, and the junction as an input of
        /// output, wiring inputs to junction to output. An empty inputs array still links the
        /// output. A null output throws at the last line, after the inputs are already added.
        /// </summary>
        public PowerJunction(Device output, params Device[] inputs)
        {
            // Starts unsynchronized, and activeInput stays at its default of 0.
            IsSynchronized = false;
            outputNode = output;
            inputNodes = inputs;
            foreach (Device input in inputs)
            {
                AddInput(input);
            }
            output.AddInput(this);
        }

        public override void ResetState()
        {
            try
            {
                ((TickHandler)Module1.Invoke.Invoke(6620)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        public override void Tick()
        {
            try
            {
                ((ResetHandler)Module1.Invoke.Invoke(6621)).Invoke(this);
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
                return ((LabelHandler)Module1.Invoke.Invoke(6622)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        private delegate void TickHandler(PowerJunction unit);

        private delegate void ResetHandler(PowerJunction unit);

        private delegate string LabelHandler(PowerJunction unit);
    }
}
