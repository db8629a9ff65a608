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

        internal Int32 CurrentIndex;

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

        public PortLink? FindEntryByName(String p)
        {
            return ((FindEntryByNameInvoker)Module1.Invoke.Invoke(389))(this, p);
        }

        public double Position
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            { return this.altknobpos; }
            set { ((SetPositionInvoker)Module1.Invoke.Invoke(390))(this, value); }
        }

        /// <summary>
        /// Entries are keyed by string name.
        /// </summary>
        internal Dictionary<String, PortLink> Entries = new Dictionary<string, PortLink>();


        /// <summary>
        /// The parameterless constructor leaves digit1, Column and CurrentIndex at 0 and Entries
        /// empty.
        /// </summary>
        public FlightInstrument() { }

        /// <summary>
        /// p goes to digit1 and q to Column; the argument order is the reverse of the field order.
        /// </summary>
        public FlightInstrument(int p, int q)
        {
            this.Column = q;
            this.digit1 = p;

        }
        internal Int32 CurrentValue
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return GetValueAt(CurrentIndex); }
        }

        internal Int32 GetValueAt(Int32 p)
        {
            return ((GetValueAtInvoker)Module1.Invoke.Invoke(391))(this, p);
        }
        internal Int32? FindIndexOf(Int32 p)
        {
            return ((FindIndexOfInvoker)Module1.Invoke.Invoke(392))(this, p);

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PortLink? GetEntry()
        {
            // Looks up the entry at CurrentIndex, so the result follows whatever Select or
            // Position last set.
            return GetEntry(CurrentIndex);
        }
        public PortLink? GetEntry(Int32 p)
        {
            return ((GetEntryInvoker)Module1.Invoke.Invoke(393))(this, p);
        }
        public PortLink? GetEntry(Boolean? ident, int p)
        {
            return ((GetEntryWithFlagInvoker)Module1.Invoke.Invoke(394))(this, ident, p);
        }

        public PortLink? FindEntry(bool ident, int mode)
        {
            return ((FindEntryInvoker)Module1.Invoke.Invoke(395))(this, ident, mode);
        }


        public void AddEntry(PortLink p)
        {
            ((AddEntryInvoker)Module1.Invoke.Invoke(396))(this, p);
        }

        /// <summary>
        /// Global flag over all instruments, backed by the static isLocked field.
        /// </summary>
        public static Boolean IsLocked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return isLocked; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { isLocked = value; }
        }


        /// <summary>
        /// Static, so the lock is shared by every instrument instead of held per instance.
        /// </summary>
        private static bool isLocked;

        public void Select(Int32 p)
        {
            ((SelectInvoker)Module1.Invoke.Invoke(397))(this, p);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public XElement ToXml()
        {
            // The cast picks the string overload, so this is ToXml with a null name.
            return ToXml((string)null);
        }

        public XElement ToXml(String p)
        {
            return ((ToXmlNamedInvoker)Module1.Invoke.Invoke(398))(this, p);
        }

        public void LoadFromXml(XElement p)
        {
            ((LoadFromXmlInvoker)Module1.Invoke.Invoke(399))(this, p);
        }


        /// <summary>
        /// One input/output pin pairing with its label, margin and hidden flag. Being a struct, a
        /// link taken from Entries or returned by a lookup is a copy.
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
                return ((ToXmlInvoker)Module1.Invoke.Invoke(400))(ref this);
            }

            public PortLink(XElement p)
            {
                // input and output are required; a missing attribute makes Attribute return null
                // and Value throws NullReferenceException, and a non-integer value makes int.Parse
                // throw FormatException.
                InputPin = int.Parse(p.Attribute("input").Value);
                OutputPin = int.Parse(p.Attribute("output").Value);
                // label is required too; an absent label throws rather than leaving Label null.
                Label = p.Attribute("label").Value;
                // margin is optional and defaults to 0, so an element without it yields a link
                // with no margin rather than failing.
                Margin = 0;
                if (p.Attribute("margin") != null)
                {
                    Margin = int.Parse(p.Attribute("margin").Value);
                }

                // Hidden is never read from the XML; every link loaded this way starts visible
                // whatever the element holds.
                Hidden = false;
            }

            /// <summary>
            /// The shorter overloads chain down to the five-argument constructor, filling Hidden
            /// with false and Margin with 0 when they are not given.
            /// </summary>
            public PortLink(int p, int q, String r)
                : this(p, q, r, false)
            { }

            public PortLink(int p, int q, String r, int s) : this(p, q, r, false, s) { }

            public PortLink(int p, int q, String r, bool s)
                : this(p, q, r, s, 0)
            {

            }

            /// <summary>
            /// p is the input pin, q the output pin, r the label, s the hidden flag and t the
            /// margin; the shorter overloads keep this order.
            /// </summary>
            public PortLink(int p, int q, String r, bool s, int t)
            {
                this.InputPin = p;
                this.OutputPin = q;
                this.Label = r;
                Margin = t;
                Hidden = s;
            }
        }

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
