/*
 * Models the static inverter as a device between an input node and an output node. It owns one
 * failure alarm and publishes a current reading as a data point. Construction wires the graph,
 * builds and registers the alarm, and hooks ReadInverterCurrent as the data point's value source.
 * Tick, ResetState and the current read run through handlers fetched from Module1.Invoke. Input
 * and output current are plain field reads, and the output one is reachable only through
 * IMeasurementSource.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BeldaLor;

namespace FlightSimInterop
{
    internal class StaticInverter : Device, IMeasurementSource
    {
        private Device loadNode;
        private Device sourceNode;
        private double outputCurrent;
        private double inputCurrent;
        private Alarm failureAlert;

        public Alarm FailureAlert
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return failureAlert;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                failureAlert = value;
            }
        }

        /// <summary>
        /// alarmId is optional, and omitting it gives the alarm a null id.
        /// </summary>
        public StaticInverter(Device input, Device output, BeldaLor.GlobalEntityId alarmId = null)
        {
            sourceNode = output;
            loadNode = input;
            AddInput(input);
            output.AddInput(this);
            FailureAlert = new Alarm("Static inverter", alarmId, new EntityCode(new short[]
            {
                24,
                20
            }), "Static inverter has failed and will not be able to provide AC power from the battery system. Crew should establish AC power source from a generator or external power.", "Static inverter", "Static inverter", Array.Empty<AlarmAction>());
            AddAlarm(FailureAlert);
            // The created data point is not kept in a field. ReadInverterCurrent is handed over as
            // its value provider and reports a status code through its out parameter alongside the
            // returned current.
            new DataPoint("Ampere Inverter", Categories.Electrical, new DataPoint.ValueProvider(ReadInverterCurrent));
        }

        public override void Tick()
        {
            try
            {
                ((TickHandler)Module1.Invoke.Invoke(6634)).Invoke(this);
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
                ((ResetHandler)Module1.Invoke.Invoke(6635)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetLabel()
        {
            // Fixed label, unlike PowerLink and PowerJunction, whose labels come from handlers.
            return "Inverter";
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

        private double ReadInverterCurrent(out int status)
        {
            try
            {
                return ((ReadInverterCurrentHandler)Module1.Invoke.Invoke(6636)).Invoke(this, out status);
            }
            catch
            {
                throw;
            }
        }

        private delegate void TickHandler(StaticInverter unit);

        private delegate void ResetHandler(StaticInverter unit);

        private delegate double ReadInverterCurrentHandler(StaticInverter unit, out int status);
    }
}
