/*
 * Models an analog device element whose integer value lives between MinimumValue and MaximumValue,
 * and which is edited through either a TrackBar or a TextBox. When a value adjuster is supplied,
 * it also gets an EncoderElement. The shorter constructors chain down to the last one and fill in
 * a 0–255 range, a visible slider and no adjuster. Most members fetch a delegate from
 * Module1.Invoke.Invoke with an integer key, cast it to one of the private delegate types below,
 * and call it with this as the first argument. The nested InitContext keeps the adjuster and owner
 * together so the encoder callback can reach both.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CyvoTor;

namespace AlteLin
{
    public class AnalogValueElement : DeviceElement
    {
        public delegate void ValueChangedHandler(int newValue);

        /// <summary>
        /// Takes the current input and a delta and returns the new value; it is handed to the
        /// encoder path through InitContext.
        /// </summary>
        public delegate int ValueAdjuster(int input, int delta);

        private TrackBar slider;

        private TextBox textBox;

        /// <summary>
        /// Stays null unless a non-null ValueAdjuster was passed to the constructor.
        /// </summary>
        public EncoderElement Encoder;

        private bool isConnected;

        private bool isHidden;

        public bool ShowSlider;

        public bool ShowTextEntry;

        internal int? DefaultValue;

        private int currentValue;

        /// <summary>
        /// Public and mutable, but the slider copies these bounds only once, in the constructor, so
        /// changing them later does not resize an existing slider.
        /// </summary>
        public int MinimumValue;

        public int MaximumValue;

        private ValueChangedHandler valueChangedHandlers;

        /// <summary>
        /// Same reference as InitContext.Adjuster, kept on the element itself after construction.
        /// </summary>
        private ValueAdjuster adjuster;

        public bool IsConnected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isConnected;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                isConnected = value;
            }
        }

        public bool IsHidden
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isHidden;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                isHidden = value;
            }
        }

        /// <summary>
        /// The delegate fetched by key decides the result; this property does no work of its own.
        /// </summary>
        private bool HasHardwareAddress
        {
            get
            {
                return ((ElementPredicate)Module1.Invoke.Invoke(13217))(this);
            }
        }

        /// <summary>
        /// Reads return the field directly, while writes go through the delegate fetched by key, so
        /// any side effects of setting the value happen only on assignment.
        /// </summary>
        private int CurrentValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return currentValue;
            }
            set
            {
                ((ValueSetter)Module1.Invoke.Invoke(13218))(this, value);
            }
        }

        /// <summary>
        /// Subscribing and unsubscribing are both routed through delegates fetched by key rather
        /// than a compiler-generated field accessor; valueChangedHandlers is the field available to
        /// hold the subscribers.
        /// </summary>
        public event ValueChangedHandler ValueChanged
        {
            add
            {
                ((ValueChangedAdder)Module1.Invoke.Invoke(13219))(this, value);
            }
            remove
            {
                ((ValueChangedRemover)Module1.Invoke.Invoke(13220))(this, value);
            }
        }

        /// <summary>
        /// Same as the entity-id overload with a null entity id, so the element starts with range
        /// 0–255, a slider and no encoder.
        /// </summary>
        public AnalogValueElement(string name, ElementCategory group) : this(name, group, null, 0, 255, true, null)
        {
        }

        public AnalogValueElement(string name, ElementCategory group, BeldaLor.GlobalEntityId entityId) : this(name, group, entityId, 0, 255, true, null)
        {
        }

        public AnalogValueElement(string name, ElementCategory group, BeldaLor.GlobalEntityId entityId, int minimum, int maximum) : this(name, group, entityId, minimum, maximum, true, null)
        {
        }

        public AnalogValueElement(string name, ElementCategory group, BeldaLor.GlobalEntityId entityId, int minimum, int maximum, bool showSlider, ValueAdjuster valueAdjuster) : this(name, group, entityId, minimum, maximum, showSlider, valueAdjuster, null)
        {
        }

        /// <summary>
        /// Passes showTextEntry as false, so only the last constructor can set it to true.
        /// </summary>
        public AnalogValueElement(string name, ElementCategory group, BeldaLor.GlobalEntityId entityId, int minimum, int maximum, bool showSlider, ValueAdjuster valueAdjuster, BeldaLor.GlobalEntityId encoderEntityId) : this(name, group, entityId, minimum, maximum, showSlider, false, valueAdjuster, encoderEntityId)
        {
        }

        public AnalogValueElement(string name, ElementCategory group, BeldaLor.GlobalEntityId entityId, int minimum, int maximum, bool showSlider, bool showTextEntry, ValueAdjuster valueAdjuster, BeldaLor.GlobalEntityId encoderEntityId) : base(name, group, entityId)
        {
            // The context is created before any control, so the encoder delegate built below can
            // capture the adjuster and this element.
            InitContext context = new InitContext();
            context.Adjuster = valueAdjuster;
            context.Owner = this;
            MinimumValue = minimum;
            MaximumValue = maximum;
            // This assignment goes through the CurrentValue setter delegate, and it runs before
            // adjuster, slider and textBox are assigned on this instance.
            CurrentValue = 0;
            adjuster = context.Adjuster;
            ShowSlider = showSlider;
            ShowTextEntry = showTextEntry;
            // Only a non-null adjuster creates the encoder; encoderEntityId may be null, since the
            // shorter overloads pass null.
            if (context.Adjuster != null)
            {
                Encoder = new EncoderElement(name + " encoder", encoderEntityId, group, null, new EncoderElement.DeltaHandler(context.OnEncoderChanged), false);
            }
            // Exactly one editing control is built: the slider path returns early, so textBox
            // stays null, and on the other path slider stays null.
            if (showSlider)
            {
                slider = new TrackBar();
                slider.Minimum = minimum;
                slider.Maximum = maximum;
                slider.Width = 300;
                slider.ValueChanged += OnSliderValueChanged;
                // This early return is what skips the text-box setup below; removing it would
                // create both controls.
                return;
            }
            // The text box starts with "0" to match the initial value of 0, and each edit fires
            // OnTextChanged.
            textBox = new TextBox();
            textBox.Width = 50;
            textBox.Text = "0";
            textBox.TextChanged += OnTextChanged;
        }

        /// <summary>
        /// Always reports the analog output category, whatever the current value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override OutputCategory CreateSnapshot()
        {
            return OutputCategory.Analog;
        }

        public void SetLevel(int level)
        {
            ((LevelSetter)Module1.Invoke.Invoke(13221))(this, level);
        }

        public void Refresh7()
        {
            ((RefreshAction)Module1.Invoke.Invoke(13222))(this);
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            ((TextChangedHandler)Module1.Invoke.Invoke(13223))(this, sender, e);
        }

        private void OnSliderValueChanged(object sender, EventArgs e)
        {
            ((SliderChangedHandler)Module1.Invoke.Invoke(13224))(this, sender, e);
        }

        public override Control GetControl()
        {
            return ((ControlProvider)Module1.Invoke.Invoke(13225))(this);
        }

        /// <summary>
        /// Returns the cached field through the CurrentValue getter, which involves no delegate
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetCurrentValue()
        {
            return CurrentValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IOElementType GetElementType()
        {
            return IOElementType.ANALOG;
        }

        public override IEnumerable<string> GetLabels()
        {
            return ((NameListProvider)Module1.Invoke.Invoke(13226))(this);
        }

        public override void Refresh()
        {
            ((UpdateAction)Module1.Invoke.Invoke(13227))(this);
        }

        /// <summary>
        /// With force left at false, the behaviour depends on the delegate fetched by key; callers
        /// pass true to request the forced path.
        /// </summary>
        public void SetValue(int value, bool force = false)
        {
            ((StateSetter)Module1.Invoke.Invoke(13228))(this, value, force);
        }

        /// <summary>
        /// Internal counterpart of SetValue where force must be given explicitly.
        /// </summary>
        internal void ApplyState(int value, bool force)
        {
            ((InternalStateSetter)Module1.Invoke.Invoke(13229))(this, value, force);
        }

        /// <summary>
        /// Carries the adjuster and owning element for the encoder's delta callback, which the
        /// constructor wires to OnEncoderChanged.
        /// </summary>
        private sealed class InitContext
        {
            public ValueAdjuster Adjuster;

            public AnalogValueElement Owner;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public InitContext()
            {
            }

            /// <summary>
            /// Called by the EncoderElement with each delta and forwarded, together with this
            /// context, to the delegate fetched by key.
            /// </summary>
            internal void OnEncoderChanged(int delta)
            {
                ((ValueInitializer)Module1.Invoke.Invoke(13230))(this, delta);
            }

            private delegate void ValueInitializer(InitContext context, int delta);
        }

        /// <summary>
        /// A single object that acts both as the sequence and its enumerator, with a state number
        /// in state and the value to yield in current.
        /// </summary>
        private sealed class StringEnumerator : IEnumerable<string>, IEnumerable, IEnumerator<string>, IEnumerator, IDisposable
        {
            private int state;

            private string current;

            private int threadId;

            public AnalogValueElement Owner;

            [DebuggerHidden]
            public StringEnumerator(int initialState)
            {
                state = initialState;
                // Records which managed thread created the object, for later comparison by the
                // enumeration steps.
                threadId = Environment.CurrentManagedThreadId;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [DebuggerHidden]
            void IDisposable.Dispose()
            {
            }

            bool IEnumerator.MoveNext()
            {
                return ((MoveNextStep)Module1.Invoke.Invoke(13231))(this);
            }

            string IEnumerator<string>.Current
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                [DebuggerHidden]
                get
                {
                    return current;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [DebuggerHidden]
            void IEnumerator.Reset()
            {
                // Reset is not supported, so a fresh enumeration has to come from GetEnumerator.
                throw new NotSupportedException();
            }

            object IEnumerator.Current
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                [DebuggerHidden]
                get
                {
                    return current;
                }
            }

            [DebuggerHidden]
            IEnumerator<string> IEnumerable<string>.GetEnumerator()
            {
                return ((GetEnumeratorStep)Module1.Invoke.Invoke(13232))(this);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
                // The non-generic form forwards to the generic GetEnumerator, so both go through
                // the same delegate.
                return ((IEnumerable<string>)this).GetEnumerator();
            }

            private delegate bool MoveNextStep(StringEnumerator enumerator);

            private delegate IEnumerator<string> GetEnumeratorStep(StringEnumerator enumerator);
        }

        /// <summary>
        /// Holds an owner and a step counter for two actions, RunFirst and RunSecond, whose bodies
        /// come from delegates fetched by key.
        /// </summary>
        private sealed class DeferredActions
        {
            public AnalogValueElement Owner;

            public int step;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DeferredActions()
            {
            }

            internal void RunFirst()
            {
                ((FirstStep)Module1.Invoke.Invoke(13233))(this);
            }

            internal void RunSecond()
            {
                ((SecondStep)Module1.Invoke.Invoke(13234))(this);
            }

            private delegate void FirstStep(DeferredActions actions);

            private delegate void SecondStep(DeferredActions actions);
        }

        [Serializable]
        private sealed class HardwareAddressFilters
        {
            /// <summary>
            /// A single shared instance, created when the class is first used, whose IsNotSdkFamily
            /// method can serve as a filter.
            /// </summary>
            public static readonly HardwareAddressFilters Instance = new HardwareAddressFilters();

            /// <summary>
            /// Static and unset here; it remains null until something assigns it.
            /// </summary>
            public static Func<HardwareAddress, bool> FamilyFilter;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public HardwareAddressFilters()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsNotSdkFamily(CyvoTor.HardwareAddress address)
            {
                // Uses string inequality, so a null family also returns true; only an exact,
                // case-sensitive "sdk" returns false.
                return address.family != "sdk";
            }
        }

        private delegate bool ElementPredicate(AnalogValueElement element);

        private delegate void ValueSetter(AnalogValueElement element, int value);

        private delegate void ValueChangedAdder(AnalogValueElement element, ValueChangedHandler handler);

        private delegate void ValueChangedRemover(AnalogValueElement element, ValueChangedHandler handler);

        private delegate void LevelSetter(AnalogValueElement element, int level);

        private delegate void RefreshAction(AnalogValueElement element);

        private delegate void TextChangedHandler(AnalogValueElement element, object sender, EventArgs e);

        private delegate void SliderChangedHandler(AnalogValueElement element, object sender, EventArgs e);

        private delegate Control ControlProvider(AnalogValueElement element);

        private delegate IEnumerable<string> NameListProvider(AnalogValueElement element);

        private delegate void UpdateAction(AnalogValueElement element);

        private delegate void StateSetter(AnalogValueElement element, int value, bool force = false);

        private delegate void InternalStateSetter(AnalogValueElement element, int value, bool force);
    }
}
