/*
 * Models a named, numbered transformer/rectifier between an input device and an output device,
 * with its own failure alarm and current data point, both labelled from the name. The constructor
 * wires the graph, stores the nodes and number, registers the alarm and hooks ReadCurrent as the
 * data point's value source. Tick, ResetState, GetCurrentHistory and ReadCurrent are carried out
 * by handlers fetched through Module1.Invoke, with exceptions rethrown as is.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BeldaLor;
using SharpDX.DirectInput;

namespace FlightSimInterop
{
    internal class TransformerRectifier : Device, IMeasurementSource
    {
        private Device loadNode;
        private Device sourceNode;
        private double outputCurrent;
        private double inputCurrent;
        private int unitNumber;

        /// <summary>
        /// Same as the five-argument form with a null alarm id.
        /// </summary>
        public TransformerRectifier(Device input, Device output, string name, int number) : this(input, output, name, null, number)
        {
        }

        public TransformerRectifier(Device input, Device output, string name, BeldaLor.GlobalEntityId alarmId, int number) : base(name)
        {
            // Graph edges are added before the fields are set, so a null output throws before
            // sourceNode, loadNode and unitNumber are assigned.
            AddInput(input);
            output.AddInput(this);
            sourceNode = input;
            loadNode = output;
            unitNumber = number;
            // Alarm and data point titles derive from name: for name "TR1" they become "TR1
            // failure" and "Ampere TR1".
            AddAlarm(new Alarm(name + " failure", alarmId, new EntityCode(new short[]
            {
                24,
                30
            }), "Transformer/Rectifier unit has failed and will not provide DC power.", "TR Failure", name, Array.Empty<AlarmAction>()));
            new DataPoint("Ampere " + name, Categories.Electrical, new DataPoint.ValueProvider(ReadCurrent));
        }

        public override void ResetState()
        {
            try
            {
                ((TickHandler)Module1.Invoke.Invoke(6630)).Invoke(this);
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
                ((ResetHandler)Module1.Invoke.Invoke(6631)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetInputCurrent()
        {
            return inputCurrent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        double IMeasurementSource.GetOutputCurrent()
        {
            return outputCurrent;
        }

        /// <summary>
        /// Nothing is cached here, and each call goes to the handler.
        /// </summary>
        public double[] GetCurrentHistory()
        {
            try
            {
                return ((GetHistoryHandler)Module1.Invoke.Invoke(6632)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        private double ReadCurrent(out int status)
        {
            try
            {
                return ((ReadCurrentHandler)Module1.Invoke.Invoke(6633)).Invoke(this, out status);
            }
            catch
            {
                throw;
            }
        }

        private delegate void TickHandler(TransformerRectifier unit);

        private delegate void ResetHandler(TransformerRectifier unit);

        private delegate double[] GetHistoryHandler(TransformerRectifier unit);

        private delegate double ReadCurrentHandler(TransformerRectifier unit, out int status);
    }
}
