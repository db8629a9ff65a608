/*
 * Models an instrument that holds PortLink entries in a string-keyed dictionary, plus a current
 * index, a column, a digit, a knob position and a lock flag shared by all instances. CurrentValue
 * and the parameterless GetEntry both resolve against CurrentIndex, so changing CurrentIndex
 * changes both results. Lookups, selection, event subscription, the Position setter and the
 * instrument's XML conversion forward to delegates fetched from Module1.Invoke.Invoke by numeric
 * key. The nested PortLink struct builds itself directly from arguments or from an XElement.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace FlightDataBridge
{
    public class FlightInstrument
    {
        internal Boolean IsActive;

        internal Int32 digit1;

        internal Int32 Column;

        /// <summary>
        /// Internal, so code in the same assembly can move this index directly without calling
        /// Select.
        /// </summary>
        internal Int32 CurrentIndex;

        /// <summary>
        /// The Position getter returns this field directly, whereas the Position setter forwards to
        /// a delegate instead of assigning it.
        /// </summary>
        double altknobpos;

        ValueChangedHandler valueChanged;

        TriggeredHandler triggered;

        public delegate void ValueChangedHandler(Int32 newValue);

        public event ValueChangedHandler ValueChanged
        {
            add { ((AddValueChangedInvoker)Module1.Invoke.Invoke(385))(this, value); }
            remove { ((RemoveValueChangedInvoker)Module1.Invoke.Invoke(386))(this, value); }
        }

        public delegate void TriggeredHandler();

        public event TriggeredHandler Triggered
        {
            add { ((AddTriggeredInvoker)Module1.Invoke.Invoke(387))(this, value); }
            remove { ((RemoveTriggeredInvoker)Module1.Invoke.Invoke(388))(this, value); }
        }

        public PortLink? FindEntryByName(String name)
        {
            return ((FindEntryByNameInvoker)Module1.Invoke.Invoke(389))(this, name);
        }

        public double Position
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            { return this.altknobpos; }
            set { ((SetPositionInvoker)Module1.Invoke.Invoke(390))(this, value); }
        }

        /// <summary>
        /// String keys allow at most one PortLink per key; the initializer runs for every
        /// constructor, so the dictionary is never null after construction.
        /// </summary>
        internal Dictionary<String, PortLink> Entries = new Dictionary<string, PortLink>();


        /// <summary>
        /// Leaves IsActive false, all integer fields 0 and Position 0.0, with Entries empty.
        /// </summary>
        public FlightInstrument() { }

        /// <summary>
        /// digit goes to digit1 and column to Column; the argument order is the reverse of the field order.
        /// </summary>
        public FlightInstrument(int digit, int column)
        {
            this.Column = column;
            this.digit1 = digit;

        }
        /// <summary>
        /// Recomputed on each read: for example, with CurrentIndex 2 this returns GetValueAt(2).
        /// </summary>
        internal Int32 CurrentValue
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return GetValueAt(CurrentIndex); }
        }

        internal Int32 GetValueAt(Int32 index)
        {
            return ((GetValueAtInvoker)Module1.Invoke.Invoke(391))(this, index);
        }
        /// <summary>
        /// The result is Int32?, so callers must handle null before using it as an index.
        /// </summary>
        internal Int32? FindIndexOf(Int32 value)
        {
            return ((FindIndexOfInvoker)Module1.Invoke.Invoke(392))(this, value);

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PortLink? GetEntry()
        {
            return GetEntry(CurrentIndex);
        }
        public PortLink? GetEntry(Int32 index)
        {
            return ((GetEntryInvoker)Module1.Invoke.Invoke(393))(this, index);
        }
        public PortLink? GetEntry(Boolean? ident, int p)
        {
            return ((GetEntryWithFlagInvoker)Module1.Invoke.Invoke(394))(this, ident, p);
        }

        public PortLink? FindEntry(bool ident, int mode)
        {
            return ((FindEntryInvoker)Module1.Invoke.Invoke(395))(this, ident, mode);
        }


        public void AddEntry(PortLink link)
        {
            ((AddEntryInvoker)Module1.Invoke.Invoke(396))(this, link);
        }

        /// <summary>
        /// Static, so setting it through any instance or the type changes it for all instances; it
        /// is a plain field read and write with no locking.
        /// </summary>
        public static Boolean IsLocked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return isLocked; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { isLocked = value; }
        }


        private static bool isLocked;

        public void Select(Int32 index)
        {
            ((SelectInvoker)Module1.Invoke.Invoke(397))(this, index);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public XElement ToXml()
        {
            // Forwards a null name to the named overload.
            return ToXml((string)null);
        }

        public XElement ToXml(String name)
        {
            return ((ToXmlNamedInvoker)Module1.Invoke.Invoke(398))(this, name);
        }

        public void LoadFromXml(XElement element)
        {
            ((LoadFromXmlInvoker)Module1.Invoke.Invoke(399))(this, element);
        }


        /// <summary>
        /// A value type, so entries returned as PortLink? are copies and changing them does not
        /// alter what Entries holds.
        /// </summary>
        public struct PortLink
        {
            public int InputPin;
            public int OutputPin;
            public int Margin;
            public String Label;
            public Boolean Hidden;
            private delegate XElement ToXmlInvoker(ref PortLink p0);

            public XElement ToXml()
            {
                // Passes this by ref, so the delegate works on this struct itself rather than on a
                // copy.
                return ((ToXmlInvoker)Module1.Invoke.Invoke(400))(ref this);
            }

            public PortLink(XElement element)
            {
                // A missing input, output or label attribute makes Attribute return null and
                // .Value throw NullReferenceException; text that is not an integer makes int.Parse
                // throw FormatException.
                InputPin = int.Parse(element.Attribute("input").Value);
                OutputPin = int.Parse(element.Attribute("output").Value);
                Label = element.Attribute("label").Value;
                Margin = 0;
                // Margin is optional: for input="3" output="7" label="A" with no margin attribute,
                // Margin stays 0.
                if (element.Attribute("margin") != null)
                {
                    Margin = int.Parse(element.Attribute("margin").Value);
                }

                // Hidden is not read from the XML; a struct constructor must assign every field,
                // so it is set to false here.
                Hidden = false;
            }

            public PortLink(int inputPin, int outputPin, String label)
                : this(inputPin, outputPin, label, false)
            { }

            /// <summary>
            /// PortLink(3, 7, "A", 2) yields InputPin 3, OutputPin 7, Label "A", Margin 2, Hidden
            /// false; PortLink(3, 7, "A", true) binds to the bool overload instead.
            /// </summary>
            public PortLink(int inputPin, int outputPin, String label, int margin) : this(inputPin, outputPin, label, false, margin) { }

            public PortLink(int inputPin, int outputPin, String label, bool hidden)
                : this(inputPin, outputPin, label, hidden, 0)
            {

            }

            /// <summary>
            /// The shorter overloads keep this argument order.
            /// </summary>
            public PortLink(int inputPin, int outputPin, String label, bool hidden, int margin)
            {
                this.InputPin = inputPin;
                this.OutputPin = outputPin;
                this.Label = label;
                Margin = margin;
                Hidden = hidden;
            }
        }

        /// <summary>
        /// Same pattern as the other invokers: the instance comes first, then the member's
        /// parameters in order.
        /// </summary>
        private delegate void AddValueChangedInvoker(FlightInstrument p0, ValueChangedHandler p1);
        private delegate void RemoveValueChangedInvoker(FlightInstrument p0, ValueChangedHandler p1);
        private delegate void AddTriggeredInvoker(FlightInstrument p0, TriggeredHandler p1);
        private delegate void RemoveTriggeredInvoker(FlightInstrument p0, TriggeredHandler p1);
        private delegate PortLink? FindEntryByNameInvoker(FlightInstrument p0, string p1);
        private delegate void SetPositionInvoker(FlightInstrument p0, double p1);
        private delegate int GetValueAtInvoker(FlightInstrument p0, int p1);
        private delegate int? FindIndexOfInvoker(FlightInstrument p0, int p1);
        private delegate PortLink? GetEntryInvoker(FlightInstrument p0, int p1);
        private delegate PortLink? GetEntryWithFlagInvoker(FlightInstrument p0, bool? p1, int p2);
        private delegate PortLink? FindEntryInvoker(FlightInstrument p0, bool p1, int p2);
        private delegate void AddEntryInvoker(FlightInstrument p0, PortLink p1);
        private delegate void SelectInvoker(FlightInstrument p0, int p1);
        private delegate XElement ToXmlNamedInvoker(FlightInstrument p0, string p1);
        private delegate void LoadFromXmlInvoker(FlightInstrument p0, XElement p1);
    }
}
