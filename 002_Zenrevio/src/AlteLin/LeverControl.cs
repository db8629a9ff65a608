/*
 * Builds a lever device element from an analog input plus optional gauge, gate and indicator
 * parts, and marks each supplied part as bypassed. Every shorter constructor forwards to the
 * six-argument one, passing null for the parts it omits. The element's own control is a Label
 * created at construction. LeverUpdate values are collected in a private list, which GetUpdates
 * hands out directly.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using System.Timers;
using System.Security.Permissions;
using CyvoTor;
using System.Runtime.CompilerServices;
using Phidgets.Events;

namespace AlteLin
{
    public class LeverControl : DeviceElement
    {
        public AnalogValueElement Input;
        public GaugeElement Gauge;
        public MultiStateSwitch Indicator;
        public NumericalField Gate;

        private List<Control> childControls;
        private List<LeverUpdate> updates = new List<LeverUpdate>();
        private Label label;

        public string Tag { get; set; }



        public LeverControl(string name, ElementCategory parent, AnalogValueElement input)
            : this(name, parent, input, null, null, null) { }

        public LeverControl(string name, ElementCategory parent, AnalogValueElement input, MultiStateSwitch indicator)
            : this(name, parent, input, null, null, indicator) { }

        public LeverControl(string name, ElementCategory parent, AnalogValueElement input, NumericalField gate)
            : this(name, parent, input, null, gate, null) { }

        public LeverControl(string name, ElementCategory parent, AnalogValueElement input, GaugeElement gauge) :
            this(name, parent, input, gauge, null, null) { }

        public LeverControl(string name, ElementCategory parent, AnalogValueElement input, GaugeElement gauge, MultiStateSwitch indicator) :
            this(name, parent, input, gauge, null, indicator) { }

        /// <summary>
        /// Sets IsBypassed only on non-null parts, so an overload that passes null for a part skips
        /// it instead of throwing.
        /// </summary>
        public LeverControl(string name, ElementCategory parent, AnalogValueElement input, GaugeElement gauge,
            NumericalField gate, MultiStateSwitch indicator) :
            base(name, parent, null)
        {
            label = new Label();
            Input = input;
            Gauge = gauge;
            Gate = gate;
            Indicator = indicator;


            if (indicator != null)
            {
                indicator.IsBypassed = true;
            }

            if (input != null)
            {
                input.IsBypassed = true;
            }

            if (gauge != null)
            {
                gauge.IsBypassed = true;
            }

            // Reads the Gate property, which already holds the gate argument from the assignment
            // above, so this is the same as checking the parameter.
            if (Gate != null)
            {
                Gate.IsBypassed = true;
            }

        }

        public override OutputCategory CreateSnapshot()
        {
            return OutputCategory.Levers;
        }

        public override Control GetControl()
        {
            return label;
        }

        public override CyvoTor.IOElementType GetElementType()
        {
            return CyvoTor.IOElementType.LEVER;

        }

        /// <summary>
        /// This is a value type, so RegisterUpdate stores a copy, and changing a caller's
        /// LeverUpdate afterwards does not alter the stored entry.
        /// </summary>
        public struct LeverUpdate
        {
            public string driverName;
            public int value;
            public bool isPending;
            public bool isEnabled;
        }

        public void AddControl(Control control)
        {
            (Module1.Invoke.Invoke(13366) as LeverControl.ControlHandler)(this, control);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RegisterUpdate(LeverUpdate update)
        {
            updates.Add(update);
        }

        /// <summary>
        /// As an iterator this runs only when enumerated, so the null check sees childControls as
        /// it is at that time. A null list yields an empty sequence rather than throwing.
        /// </summary>
        public IEnumerable<Control> GetChildControls()
        {
            if (childControls == null)
                yield break;

            foreach (Control control in childControls)
                yield return control;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<LeverUpdate> GetUpdates()
        {
            // Returns the private list itself, not a copy. Later RegisterUpdate calls show up in a
            // sequence the caller holds, and a RegisterUpdate during enumeration makes the
            // enumerator throw InvalidOperationException.
            return updates;
        }

        private delegate void ControlHandler(LeverControl owner, Control control);
    }
}
