/*
 * Groups several helpers: float lookup tables, a string-keyed time cache, double and exception
 * extensions, a self-drawn track-bar gauge, a lambda name resolver, a lap timer and small
 * immutable value structs. Many public members follow one pattern: the body asks
 * Module1.Invoke.Invoke for the object registered under an integer id, casts it to a private
 * delegate type with the same signature, and calls it with the arguments (and the instance, for
 * instance members). Other members compute locally, such as PackedCode decoding, AllocationInfo
 * sizing and stopwatch access. The classes share no state except that id lookup.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Dispatch
{
    /// <summary>
    /// Has only static members that do work; the instance constructor is empty. The public methods
    /// forward their arguments unchanged to looked-up delegates, while LookupBaseTable and the
    /// tables below it work locally.
    /// </summary>
    internal class AeroTables
    {
        /// <summary>
        /// Being void, its only visible effect is whatever the RowFiller does with the three input
        /// tables, the start and end values and the result table it is handed.
        /// </summary>
        public static void FillTables(float[][] first, float[][] second, float[][] third, float start, float end, float[][] result)
        {
            // The cast throws InvalidCastException if the object returned for this id is not a
            // RowFiller. The bare throw in the catch rethrows the same exception with its stack
            // trace, so callers see the failure unchanged.
            try
            {
                ((RowFiller)Module1.Invoke.Invoke(3477)).Invoke(first, second, third, start, end, result);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Passes all four doubles in order to CurveEvaluator. It has the same signature as
        /// EvaluateValue, but the two use separate delegate types and ids, and a delegate of one
        /// type cannot be cast to the other.
        /// </summary>
        public static double EvaluateCurve(double x, double y, double z, double w)
        {
            try
            {
                return ((CurveEvaluator)Module1.Invoke.Invoke(3478)).Invoke(x, y, z, w);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards x and y, in that order, to the PairMapper registered under its id and returns
        /// its float unchanged.
        /// </summary>
        public static float MapPair(float x, float y)
        {
            try
            {
                return ((PairMapper)Module1.Invoke.Invoke(3479)).Invoke(x, y);
            }
            catch
            {
                throw;
            }
        }

        public static double EvaluateValue(double x, double y, double z, double w)
        {
            try
            {
                return ((ValueEvaluator)Module1.Invoke.Invoke(3480)).Invoke(x, y, z, w);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// NoInlining keeps this method as its own call frame. The arguments reach the native call
        /// as y first, then x, then baseTable, so swapping them here changes the lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static float LookupBaseTable(float x, float y)
        {
            return NativeMethods._QoY4IScyoEasXiVe2OMU5Hkctye(y, x, baseTable);
        }

        /// <summary>
        /// rangeStart and rangeEnd hold the same two values as row 12 of baseTable.
        /// </summary>
        private static float rangeStart = 0f;
        private static float rangeEnd = 0.9f;
        /// <summary>
        /// Fourteen rows: twelve two-value rows, the first all zeros from new float[2], then the
        /// pair 0 and 0.9, then a final row of twelve values from 0 to 110 in steps of 10, one per
        /// two-value row.
        /// </summary>
        private static float[][] baseTable = new float[][]
        {
        new float[2],
        new float[] { 1.1f, 1f },
        new float[] { 2.7f, 2.4f },
        new float[] { 5.7f, 4.7f },
        new float[] { 9f, 8.4f },
        new float[] { 14f, 12.8f },
        new float[] { 20.3f, 20.2f },
        new float[] { 46.4f, 41.6f },
        new float[] { 69.5f, 60.4f },
        new float[] { 90.6f, 85.9f },
        new float[] { 105.5f, 102.4f },
        new float[] { 118f, 114.1f },
        new float[] { 0f, 0.9f },
        new float[]
        {
            0f,
            10f,
            20f,
            30f,
            40f,
            50f,
            60f,
            70f,
            80f,
            90f,
            100f,
            110f
        }
        };
        /// <summary>
        /// Eight two-value rows, a row holding 1 and 22.57, and a final row of eight ascending
        /// values from 0 to 1, one per two-value row. The last two rows and every second column
        /// from the second row on match lowerTable.
        /// </summary>
        private static float[][] upperTable = new float[][]
        {
        new float[] { 60f, 87.5f },
        new float[] { 78.8f, 95.4f },
        new float[] { 82.4f, 98.5f },
        new float[] { 87.3f, 101.1f },
        new float[] { 91.9f, 103.1f },
        new float[] { 96.1f, 105.7f },
        new float[] { 103f, 108.06f },
        new float[] { 107f, 108.06f },
        new float[] { 1f, 22.57f },
        new float[] { 0f, 0.42f, 0.51f, 0.61f, 0.7f, 0.79f, 0.93f, 1f }
        };
        /// <summary>
        /// Same layout as upperTable: only the first column of the eight two-value rows differs,
        /// and the first row's second value is 85.5 here against 87.5 there.
        /// </summary>
        private static float[][] lowerTable = new float[][]
        {
        new float[] { 71f, 85.5f },
        new float[] { 77f, 95.4f },
        new float[] { 80.2f, 98.5f },
        new float[] { 84.8f, 101.1f },
        new float[] { 89.1f, 103.1f },
        new float[] { 93.2f, 105.7f },
        new float[] { 97f, 108.06f },
        new float[] { 105.2f, 108.06f },
        new float[] { 1f, 22.57f },
        new float[] { 0f, 0.42f, 0.51f, 0.61f, 0.7f, 0.79f, 0.93f, 1f }
        };
        /// <summary>
        /// Zero-length jagged array, so any index into it throws IndexOutOfRangeException and any
        /// loop over it runs zero times.
        /// </summary>
        private static float[][] emptyTable = new float[0][];

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AeroTables()
        {
        }

        /// <summary>
        /// Each private delegate type matches the signature of the public method that casts to it,
        /// so an id and its delegate type must be changed together.
        /// </summary>
        private delegate void RowFiller(float[][] first, float[][] second, float[][] third, float start, float end, float[][] result);
        private delegate double CurveEvaluator(double x, double y, double z, double w);
        private delegate float PairMapper(float x, float y);
        private delegate double ValueEvaluator(double x, double y, double z, double w);
    }

    internal class TimeSeriesCache
    {
        /// <summary>
        /// Passes the key and mask straight to SpanLoader. The two static dictionaries below are
        /// not passed along.
        /// </summary>
        public static TimeSpan[] LoadSpans(string key, bool[] mask)
        {
            try
            {
                return ((SpanLoader)Module1.Invoke.Invoke(3481)).Invoke(key, mask);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Static, so every caller in the process shares these two maps. Dictionary rejects a null
        /// key and is not safe for concurrent writes.
        /// </summary>
        private static Dictionary<string, bool[]> flags = new Dictionary<string, bool[]>();
        private static Dictionary<string, DateTime[]> timestamps = new Dictionary<string, DateTime[]>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimeSeriesCache()
        {
        }

        private delegate TimeSpan[] SpanLoader(string key, bool[] mask);

        /// <summary>
        /// Holds one DateTime and answers questions relative to it; a new instance starts with
        /// Anchor at default(DateTime) until a caller sets the public field.
        /// </summary>
        private sealed class TimeAnchor
        {
            public DateTime Anchor;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public TimeAnchor()
            {
            }

            /// <summary>
            /// The flag is ignored; the result is always the stored Anchor.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal DateTime GetAnchor(bool flag) => Anchor;

            /// <summary>
            /// Returns Anchor minus start. For example, an Anchor of 10:00:05 and a start of
            /// 10:00:00 gives 5 seconds, and a start later than Anchor gives a negative span.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal TimeSpan GetElapsed(DateTime start) => Anchor.Subtract(start);
        }
    }

    internal static class DoubleExtensions
    {
        /// <summary>
        /// The cast truncates toward zero: 2.9 gives 2 and -2.9 gives -2. In the default unchecked
        /// context, NaN or values outside the int range give an unspecified result rather than an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ToInt(this double value) => (int)value;

        /// <summary>
        /// Forwards the value, other and weight unchanged to BlendFunc; how weight is applied is
        /// decided by that delegate.
        /// </summary>
        public static double Blend(this double value, double other, double weight)
        {
            try
            {
                return ((BlendFunc)Module1.Invoke.Invoke(3482)).Invoke(value, other, weight);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forwards min and max in the order given; nothing here checks that min is not greater
        /// than max.
        /// </summary>
        public static bool IsWithin(this double value, double min, double max)
        {
            try
            {
                return ((WithinFunc)Module1.Invoke.Invoke(3483)).Invoke(value, min, max);
            }
            catch
            {
                throw;
            }
        }

        private delegate double BlendFunc(double value, double other, double weight);
        private delegate bool WithinFunc(double value, double min, double max);
    }

    internal static class ExceptionExtensions
    {
        /// <summary>
        /// ExceptionDispatchInfo rethrows the exception object with its original stack trace kept
        /// and the current frame appended, so this method never returns normally. A null argument
        /// makes Capture throw ArgumentNullException instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ThrowCaptured(this Exception exception) => System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();

        /// <summary>
        /// Hands the whole AggregateException, inner exceptions included, to the handler registered
        /// under its id.
        /// </summary>
        public static void HandleAggregate(this AggregateException exception)
        {
            try
            {
                ((AggregateHandler)Module1.Invoke.Invoke(3484)).Invoke(exception);
            }
            catch
            {
                throw;
            }
        }

        private delegate void AggregateHandler(AggregateException exception);
    }

    /// <summary>
    /// A TrackBar that draws itself. Its Value, ValueChanged and Painted members are routed through
    /// looked-up handlers, and its pens, font and label map are set up in the constructor.
    /// </summary>
    internal class GaugeTrackBar : TrackBar, IGaugeControl
    {
        /// <summary>
        /// Declared with new, so it hides TrackBar.ValueChanged. Code holding the control as a
        /// TrackBar still subscribes to the base event, not this one.
        /// </summary>
        public new event GaugeTrackBar.ChangeHandler ValueChanged
        {
            add
            {
                try
                {
                    ((AddValueChangedHandler)Module1.Invoke.Invoke(3485)).Invoke(this, value);
                }
                catch
                {
                    throw;
                }
            }

            remove
            {
                try
                {
                    ((RemoveValueChangedHandler)Module1.Invoke.Invoke(3486)).Invoke(this, value);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Backs the hiding Value property. The getter returns this field, not TrackBar.Value, so
        /// the two can differ unless the setter keeps them in step.
        /// </summary>
        private int currentValue;
        private GaugeTrackBar.ChangeHandler valueChanged;
        private PaintEventHandler painted;

        /// <summary>
        /// The setter, and with it AssignValue, goes through the ValueSetter handler. Reading Value
        /// through a TrackBar reference bypasses this property entirely.
        /// </summary>
        public new int Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => currentValue;
            set
            {
                try
                {
                    ((ValueSetter)Module1.Invoke.Invoke(3487)).Invoke(this, value);
                }
                catch
                {
                    throw;
                }
            }
        }

        private Brush backgroundBrush;
        private Pen activePen;
        private Pen backgroundPen;
        private Pen thinPen;
        private Font labelFont = new Font(FontFamily.GenericSerif, 9f);
        /// <summary>
        /// Maps a label string to an int array, one entry per key; a repeated key cannot be added
        /// twice with Dictionary.Add.
        /// </summary>
        private Dictionary<string, int[]> labels = new Dictionary<string, int[]>();

        public event PaintEventHandler Painted
        {
            add
            {
                try
                {
                    ((AddPaintedHandler)Module1.Invoke.Invoke(3488)).Invoke(this, value);
                }
                catch
                {
                    throw;
                }
            }

            remove
            {
                try
                {
                    ((RemovePaintedHandler)Module1.Invoke.Invoke(3489)).Invoke(this, value);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// The pens are created before any painting can use them. Maximum is raised to 100, giving
        /// a 0 to 100 range with TrackBar's default Minimum of 0.
        /// </summary>
        public GaugeTrackBar()
        {
            // Dark grey fill with RGB 30, 30, 30. The backgroundPen and thinPen below are built
            // from this same brush, at widths 4 and 2.
            backgroundBrush = new SolidBrush(Color.FromArgb(30, 30, 30));
            activePen = new Pen(Brushes.Green, 4f);
            backgroundPen = new Pen(backgroundBrush, 4f);
            thinPen = new Pen(backgroundBrush, 2f);
            // AllPaintingInWmPaint with OptimizedDoubleBuffer makes all drawing happen in WM_PAINT
            // into an off-screen buffer, which avoids visible flicker when the value changes.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            Maximum = 100;
        }

        /// <summary>
        /// Every window message for the control is passed by reference to the handler, so that
        /// handler can set m.Result and decides how the message is processed.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                ((WndProcHandler)Module1.Invoke.Invoke(3490)).Invoke(this, ref m);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Internal and forwarded with the instance and index; the returned int is whatever
        /// SegmentComputer yields for that gauge and index.
        /// </summary>
        internal int ComputeSegment(int index)
        {
            try
            {
                return ((SegmentComputer)Module1.Invoke.Invoke(3491)).Invoke(this, index);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Protected virtual, so a subclass can replace the drawing; an override that does not call
        /// this skips the looked-up PaintHandler.
        /// </summary>
        protected virtual void OnGaugePaint(PaintEventArgs e)
        {
            try
            {
                ((PaintHandler)Module1.Invoke.Invoke(3492)).Invoke(this, e);
            }
            catch
            {
                throw;
            }
        }

        public void AddLabel(string text, int position, int width)
        {
            try
            {
                ((LabelAdder)Module1.Invoke.Invoke(3493)).Invoke(this, text, position, width);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Shorter overload without a width; it uses its own handler id rather than calling the
        /// three-argument overload.
        /// </summary>
        public void AddLabel(string text, int position)
        {
            try
            {
                ((ShortLabelAdder)Module1.Invoke.Invoke(3494)).Invoke(this, text, position);
            }
            catch
            {
                throw;
            }
        }

        public void SetTitle(string title)
        {
            try
            {
                ((TitleSetter)Module1.Invoke.Invoke(3495)).Invoke(this, title);
            }
            catch
            {
                throw;
            }
        }

        public void SetCaption(string caption, int position)
        {
            try
            {
                ((CaptionSetter)Module1.Invoke.Invoke(3496)).Invoke(this, caption, position);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Assigns through the hiding Value property, so its ValueSetter handler runs, and not the
        /// base TrackBar setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AssignValue(int newValue) => Value = newValue;

        /// <summary>
        /// Takes no arguments, so subscribers learn that the value changed but must read Value
        /// themselves.
        /// </summary>
        public delegate void ChangeHandler();

        private delegate void AddValueChangedHandler(GaugeTrackBar gauge, GaugeTrackBar.ChangeHandler handler);
        private delegate void RemoveValueChangedHandler(GaugeTrackBar gauge, GaugeTrackBar.ChangeHandler handler);
        private delegate void ValueSetter(GaugeTrackBar gauge, int value);
        private delegate void AddPaintedHandler(GaugeTrackBar gauge, PaintEventHandler handler);
        private delegate void RemovePaintedHandler(GaugeTrackBar gauge, PaintEventHandler handler);
        private delegate void WndProcHandler(GaugeTrackBar gauge, ref Message message);
        private delegate int SegmentComputer(GaugeTrackBar gauge, int index);
        private delegate void PaintHandler(GaugeTrackBar gauge, PaintEventArgs e);
        private delegate void LabelAdder(GaugeTrackBar gauge, string text, int position, int width);
        private delegate void ShortLabelAdder(GaugeTrackBar gauge, string text, int position);
        private delegate void TitleSetter(GaugeTrackBar gauge, string title);
        private delegate void CaptionSetter(GaugeTrackBar gauge, string caption, int position);
    }

    internal static class ExpressionNameExtensions
    {
        /// <summary>
        /// The source argument is never used; it only lets the compiler infer T0 from the receiver.
        /// The selector lambda converts to LambdaExpression, since Expression of a Func derives
        /// from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string NameOf<T0, T1>(this T0 source, Expression<Func<T0, T1>> selector) => ResolveName(selector);

        /// <summary>
        /// Same as the single-object overload, but T0 is inferred from the element type of a
        /// sequence; the sequence is never enumerated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string NameOf<T0, T1>(this IEnumerable<T0> source, Expression<Func<T0, T1>> selector) => ResolveName(selector);

        private static string ResolveName(LambdaExpression expression)
        {
            try
            {
                return ((NameResolver)Module1.Invoke.Invoke(3497)).Invoke(expression);
            }
            catch
            {
                throw;
            }
        }

        private delegate string NameResolver(LambdaExpression expression);
    }

    /// <summary>
    /// Wraps a Stopwatch together with a fixed period and a queue of stopwatch and time entries.
    /// Tick, Sample and Rate go through looked-up handlers, while Restart and Elapsed use the
    /// stopwatch directly.
    /// </summary>
    internal class LapTimer
    {
        /// <summary>
        /// Set once in the constructor and readonly afterwards; any TimeSpan is accepted, including
        /// zero or negative.
        /// </summary>
        private readonly TimeSpan period;
        private Stopwatch stopwatch = new Stopwatch();
        [TraceLabel(new string[] { "sw", "time" })]
        private readonly Queue<KeyedEntry<Stopwatch, TimeSpan>> laps = new Queue<KeyedEntry<Stopwatch, TimeSpan>>();

        public LapTimer(TimeSpan period)
        {
            this.period = period;
        }

        /// <summary>
        /// Stopwatch.Restart sets the elapsed time back to zero and starts timing, even if the
        /// stopwatch was stopped. The laps queue is left as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Restart() => stopwatch.Restart();

        /// <summary>
        /// Reads the stopwatch directly, so it reports time since the last Restart, or zero if
        /// Restart was never called.
        /// </summary>
        public TimeSpan Elapsed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => stopwatch.Elapsed;
        }

        public void Tick()
        {
            try
            {
                ((TickAction)Module1.Invoke.Invoke(3498)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        public TimeSpan Sample()
        {
            try
            {
                return ((ElapsedGetter)Module1.Invoke.Invoke(3499)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        public double Rate
        {
            get
            {
                try
                {
                    return ((RateGetter)Module1.Invoke.Invoke(3500)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        private delegate void TickAction(LapTimer timer);
        private delegate TimeSpan ElapsedGetter(LapTimer timer);
        private delegate double RateGetter(LapTimer timer);

        [Serializable]
        private sealed class TicksSelectors
        {
            /// <summary>
            /// A single shared instance, created when the class is first used; the constructor
            /// itself does nothing.
            /// </summary>
            public static readonly TicksSelectors Instance = new TicksSelectors();

            /// <summary>
            /// Static and not assigned here, so it stays null until some code sets it.
            /// </summary>
            [TraceLabel(new string[] { "sw", "time" })]
            public static Func<KeyedEntry<Stopwatch, TimeSpan>, long> TicksSelector;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public TicksSelectors()
            {
            }

            /// <summary>
            /// Returns the Ticks of one member of the entry as a long, for use as a selector over
            /// the laps queue entries.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal long SelectTicks([TraceLabel(new string[] { "sw", "time" })] KeyedEntry<Stopwatch, TimeSpan> entry) => entry._lIyABhQOXeLDzdro49WSm0MNzZc.Ticks;
        }
    }

    /// <summary>
    /// Immutable pairing of a FlightSim and a short slot. default(FlightSimRef) has a null
    /// FlightSim and slot 0.
    /// </summary>
    internal struct FlightSimRef
    {
        private readonly BeldaLor.FlightSim flightSim;
        private readonly short slot;

        public BeldaLor.FlightSim FlightSim
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => flightSim;
        }

        public short Slot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => slot;
        }

        internal FlightSimRef(BeldaLor.FlightSim flightSim,
          short slot)
        {
            this.flightSim = flightSim;
            this.slot = slot;
        }

        /// <summary>
        /// Passes this struct by reference to the formatter registered under its id and returns
        /// that formatter's string.
        /// </summary>
        public override string ToString()
        {
            try
            {
                return ((TextFormatter)Module1.Invoke.Invoke(3501)).Invoke(ref this);
            }
            catch
            {
                throw;
            }
        }

        private delegate string TextFormatter(ref FlightSimRef value);
    }

    /// <summary>
    /// Decodes one uint into a group, a three-digit number and a letter; the fields are readonly,
    /// so a value never changes after construction.
    /// </summary>
    internal struct PackedCode
    {
        private readonly uint group;
        private readonly uint number;
        private readonly char letter;

        public uint Group
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => group;
        }

        public uint Number
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => number;
        }

        public char Letter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => letter;
        }

        internal PackedCode(uint code)
        {
            // The low byte selects the letter: 0 gives char.MinValue, 1 gives a, 2 gives b and 26
            // gives z. Values from 27 up give the characters after z, such as 27 giving an opening
            // brace.
            var num = code & byte.MaxValue;
            if (num == unchecked(0U))
                letter = char.MinValue;
            else
                letter = (char)('a' + (num - 1U));
            // The top four bits give the group, so it ranges from 0 to 15. Bits 8 to 15 are not
            // used by any field.
            group = code >> 28;
            // Three four-bit fields are read as hundreds, tens and ones. For 0x12340003: the group
            // is 1, the nibbles 2, 3 and 4 give 234, and the low byte 3 gives c. A nibble above 9
            // still counts, so the number can reach 1665.
            number = (code >> 24 & 15U) * 100U + (code >> 20 & 15U) * 10U + (code >> 16 & 15U);
        }

        public override string ToString()
        {
            try
            {
                return ((TextFormatter)Module1.Invoke.Invoke(3502)).Invoke(ref this);
            }
            catch
            {
                throw;
            }
        }

        private delegate string TextFormatter(ref PackedCode value);
    }

    /// <summary>
    /// Records an element size, a length and a rank, plus a handle that this constructor always
    /// leaves as IntPtr.Zero.
    /// </summary>
    internal struct AllocationInfo
    {
        private readonly int elementSize;
        private readonly int length;
        private readonly int rank;
        private readonly IntPtr handle;

        public int ElementSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => elementSize;
        }

        public int Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => length;
        }

        public int Rank
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => rank;
        }

        public IntPtr Handle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => handle;
        }

        public AllocationInfo(int length, int rank)
        {
            // The element size depends only on the process bitness: 1 when pointers are 4 bytes,
            // as in a 32-bit process, and 4 otherwise.
            elementSize = IntPtr.Size == 4 ? 1 : 4;
            this.length = length;
            this.rank = rank;
            handle = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Like AllocationInfo but without a handle, and with an element size fixed at 2 on every
    /// platform.
    /// </summary>
    internal struct CompactAllocationInfo
    {
        private readonly int elementSize;
        private readonly int length;
        private readonly int rank;

        public int ElementSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => elementSize;
        }

        public int Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => length;
        }

        public int Rank
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => rank;
        }

        public CompactAllocationInfo(int length, int rank)
        {
            elementSize = 2;
            this.length = length;
            this.rank = rank;
        }
    }
}
