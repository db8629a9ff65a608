using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Dispatch
{
    /// <summary>
    /// A rotary input from cockpit hardware. It carries a speed multiplier and a direction flag
    /// taken from its code.
    /// </summary>
    public class RotaryKnob
    {
        /// <summary>
        /// Static overload that works by name. The instance overload below works on this knob.
        /// </summary>
        internal static void SetState(string name, int state, bool notify)
        {
            try
            {
                ((SetStateByNameHandler)Module1.Invoke.Invoke(976))(name, state, notify);
            }
            catch
            {
                throw;
            }
        }

        internal void SetState(int state, bool notify)
        {
            try
            {
                ((SetStateHandler)Module1.Invoke.Invoke(977))(this, state, notify);
            }
            catch
            {
                throw;
            }
        }

        internal int ReadSpeed()
        {
            try
            {
                return ((ReadSpeedHandler)Module1.Invoke.Invoke(978))(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Public entry point for building a knob from a raw code. The int constructor shows how
        /// such a code's bits are read.
        /// </summary>
        public static RotaryKnob FromCode(int code)
        {
            try
            {
                return ((FromCodeHandler)Module1.Invoke.Invoke(979))(code);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Default knob: speed 1, not inverted.
        /// </summary>
        internal RotaryKnob()
        {
            speedMultiplier = 1;
            inverted = false;
        }

        /// <summary>
        /// Bits 16 and 17 pick the multiplier, and bit 16 is checked first. If both are set the
        /// result is 2, not 4. Examples: 65537 gives speed 2, not inverted; 131072 gives speed 4,
        /// inverted.
        /// </summary>
        internal RotaryKnob(int code)
        {
            speedMultiplier =
                (code & 65536) != 0 ? 2 :
                (code & 131072) != 0 ? 4 :
                1;
            // The knob is inverted when bit 0 is clear, so every even code turns the other way.
            inverted = (code & 1) == 0;
        }

        internal static RotaryKnob Create(string name, int code)
        {
            try
            {
                return ((CreateHandler)Module1.Invoke.Invoke(980))(name, code);
            }
            catch
            {
                throw;
            }
        }

        internal static void Register(CyvoTor.HardwareAddress address, bool replace = false)
        {
            try
            {
                ((RegisterHandler)Module1.Invoke.Invoke(981))(address, replace);
            }
            catch
            {
                throw;
            }
        }

        private bool inverted;

        private bool pressed;

        private bool changed;

        /// <summary>
        /// Nullable, so there are three states: locked, unlocked, or not set (null).
        /// </summary>
        public bool? Locked;

        private int position;

        /// <summary>
        /// Static and shared by every knob: keyed first by string, then by int.
        /// </summary>
        private static Dictionary<string, Dictionary<int, RotaryKnob>> registry =
            new Dictionary<string, Dictionary<int, RotaryKnob>>();

        public int Value;

        private int speedMultiplier;

        public bool IsActive;

        /// <summary>
        /// Per-knob gain and click counts, shown in text boxes and saved to or loaded from XML as
        /// arrays.
        /// </summary>
        public class KnobSetting
        {
            private int offset;

            private int gain;

            private int clicks;

            private string name;

            private KnobTextBoxes textBoxes;

            public int Offset
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return offset; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { offset = value; }
            }

            public int Gain
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return gain; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { gain = value; }
            }

            public int Clicks
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return clicks; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { clicks = value; }
            }

            public string Name
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return name; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { name = value; }
            }

            /// <summary>
            /// The chained constructor runs first, so Clicks and Gain are already set. Name must be
            /// assigned before the text boxes are built, because their names and text read it.
            /// </summary>
            internal KnobSetting(string name, int clicks, int gain) : this(clicks, gain)
            {
                Name = name;
                textBoxes = new KnobTextBoxes(this);
            }

            /// <summary>
            /// This overload creates no text boxes and leaves Name null. Offset always starts at 0.
            /// </summary>
            internal KnobSetting(int clicks, int gain)
            {
                Offset = 0;
                Clicks = clicks;
                Gain = gain;
            }

            /// <summary>
            /// All the static methods below take the whole array, so the order of the settings
            /// matters to the handler each one calls.
            /// </summary>
            public static void AttachTextBoxes(Control parent, KnobSetting[] settings)
            {
                try
                {
                    ((AttachHandler)Module1.Invoke.Invoke(982))(parent, settings);
                }
                catch
                {
                    throw;
                }
            }

            public void Apply()
            {
                try
                {
                    ((ApplyHandler)Module1.Invoke.Invoke(983))(this);
                }
                catch
                {
                    throw;
                }
            }

            public static void Save(KnobSetting[] settings)
            {
                try
                {
                    ((SaveHandler)Module1.Invoke.Invoke(984))(settings);
                }
                catch
                {
                    throw;
                }
            }

            public static void Load(KnobSetting[] settings)
            {
                try
                {
                    ((LoadHandler)Module1.Invoke.Invoke(985))(settings);
                }
                catch
                {
                    throw;
                }
            }

            public static void LoadFromXml(KnobSetting[] settings, XElement element)
            {
                try
                {
                    ((LoadXmlHandler)Module1.Invoke.Invoke(986))(settings, element);
                }
                catch
                {
                    throw;
                }
            }

            public static XElement SaveToXml(KnobSetting[] settings)
            {
                try
                {
                    return ((SaveXmlHandler)Module1.Invoke.Invoke(987))(settings);
                }
                catch
                {
                    throw;
                }
            }

            private delegate void AttachHandler(Control parent, KnobSetting[] settings);

            private delegate void ApplyHandler(KnobSetting setting);

            private delegate void SaveHandler(KnobSetting[] settings);

            private delegate void LoadHandler(KnobSetting[] settings);

            private delegate void LoadXmlHandler(KnobSetting[] settings, XElement element);

            private delegate XElement SaveXmlHandler(KnobSetting[] settings);

            /// <summary>
            /// Holds the two editors for one setting. Their text is copied once, at construction,
            /// so later changes to Gain or Clicks do not show up in them.
            /// </summary>
            private class KnobTextBoxes
            {
                public KnobTextBoxes(KnobSetting setting)
                {
                    owner = setting;
                    // A control name is built from the setting name. Settings with the same name
                    // produce controls with the same name.
                    gainTextBox = new TextBox()
                    {
                        Name = ("txtGain_" + setting.Name),
                        Width = 50,
                        Height = 10,
                        Text = setting.Gain.ToString()
                    };
                    clicksTextBox = new TextBox()
                    {
                        Name = ("txtClicks_" + setting.Name),
                        Width = 50,
                        Height = 10,
                        Text = setting.Clicks.ToString()
                    };
                }

                public KnobSetting Owner
                {
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    get { return owner; }
                }

                private readonly KnobSetting owner;

                public TextBox gainTextBox;

                public TextBox clicksTextBox;
            }
        }

        /// <summary>
        /// Flag values match the bits the int constructor tests: 65536 gives 2x and 131072 gives
        /// 4x. speedNormal is 0, meaning neither bit is set.
        /// </summary>
        public enum SpeedMode
        {
            speedNormal,

            /// <summary>
            /// 65535 is 0xFFFF, all sixteen bits below the speed flags.
            /// </summary>
            address = 65535,

            speed2x = 65536,

            speed4x = 131072
        }

        private delegate void SetStateByNameHandler(string name, int state, bool notify);

        private delegate void SetStateHandler(RotaryKnob knob, int state, bool notify);

        private delegate int ReadSpeedHandler(RotaryKnob knob);

        private delegate RotaryKnob FromCodeHandler(int code);

        private delegate RotaryKnob CreateHandler(string name, int code);

        private delegate void RegisterHandler(CyvoTor.HardwareAddress address, bool replace);
    }
}
