/*
 * Represents a generator whose output is a level in OutputLevel, readable publicly but set only
 * inside the class. IsEnergized, IsActive and IsOff are derived from that level. Tick, Reset,
 * CanReset, IsPowered and Evaluate each fetch a typed handler from Module1.Invoke by an integer
 * key and call it with this generator, rethrowing any exception as is. The shorter constructors
 * fill in nulls or false and chain down to the thirteen-argument form. A nested IndicatorContext
 * bundles a generator with a data provider and a pending flag for indicator queries.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BeldaLor;
using CyvoTor;

namespace FlightSimInterop
{
    internal partial class Generator : ElectricalUnit
    {
        public double voltage;
        private double outputLevel;
        private double targetLevel;
        /// <summary>
        /// Nullable, so availability can be true, false or unset.
        /// </summary>
        public bool? available;
        public NullableBoolProvider mode;
        private int number;
        private Device parentNode;
        private GeneratorControl control;
        private bool isEnabled;
        private bool isStarted;

        public double OutputLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return outputLevel;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                outputLevel = value;
            }
        }

        public bool IsEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isEnabled;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                isEnabled = value;
            }
        }

        /// <summary>
        /// Supplies the entity code directly and passes null for controlName, controlId and
        /// linkedNode, and false for isExternal.
        /// </summary>
        public Generator(string name, IDataProvider provider, BeldaLor.GlobalEntityId alarmId, EntityCode code, Device source, int index, string label, string description, params Device[][] inputs) : this(name, provider, alarmId, code, source, null, null, null, false, index, label, description, inputs)
        {
        }

        /// <summary>
        /// Chains to the twelve-argument constructor with a null alarm id and no control or linked
        /// node.
        /// </summary>
        public Generator(string name, IDataProvider provider, Device source, int index, string label, string description, params Device[][] inputs) : this(name, provider, null, source, null, null, null, false, index, label, description, inputs)
        {
        }

        /// <summary>
        /// Chains to the eleven-argument constructor with linkedNode null, and that constructor in
        /// turn adds a null alarm id.
        /// </summary>
        public Generator(string name, IDataProvider provider, Device source, string controlName, BeldaLor.GlobalEntityId controlId, bool isExternal, int index, string label, string description, params Device[][] inputs) : this(name, provider, source, controlName, controlId, null, isExternal, index, label, description, inputs)
        {
        }

        public Generator(string name, IDataProvider provider, Device source, string controlName, BeldaLor.GlobalEntityId controlId, Device linkedNode, bool isExternal, int index, string label, string description, params Device[][] inputs) : this(name, provider, null, source, controlName, controlId, linkedNode, isExternal, index, label, description, inputs)
        {
        }

        /// <summary>
        /// Last step of the chain: passes a null entity code to the thirteen-argument constructor,
        /// so every overload except the first reaches it with code null.
        /// </summary>
        public Generator(string name, IDataProvider provider, BeldaLor.GlobalEntityId alarmId, Device source, string controlName, BeldaLor.GlobalEntityId controlId, Device linkedNode, bool isExternal, int index, string label, string description, params Device[][] inputs) : this(name, provider, alarmId, null, source, controlName, controlId, linkedNode, isExternal, index, label, description, inputs)
        {
        }

        public override void Tick()
        {
            try
            {
                ((TickHandler)Module1.Invoke.Invoke(6623)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only replaces the stored parent reference and does not call AddInput, so graph edges are
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParentNode(Device parent)
        {
            parentNode = parent;
        }

        public override void Reset()
        {
            try
            {
                ((ResetHandler)Module1.Invoke.Invoke(6624)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        public bool CanReset
        {
            get
            {
                try
                {
                    return ((CanResetHandler)Module1.Invoke.Invoke(6625)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        public bool IsPowered
        {
            get
            {
                try
                {
                    return ((IsPoweredHandler)Module1.Invoke.Invoke(6626)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        public override bool IsEnergized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Any positive level counts, so a level of 0.5 is energized while IsActive and
                // IsOff are both false.
                return OutputLevel > 0.0;
            }
        }

        public bool IsActive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Exact comparison: only a level of exactly 1.0 is active, so 0.999 is not.
                return OutputLevel == 1.0;
            }
        }

        public bool IsOff
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return OutputLevel == 0.0;
            }
        }

        public bool IsStarted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isStarted;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                isStarted = value;
            }
        }

        /// <summary>
        /// Virtual, so subclasses may replace it. The ref flag is passed straight to the handler,
        /// which can write to it as well as return a result.
        /// </summary>
        public virtual bool Evaluate(ref bool changed)
        {
            try
            {
                return ((EvaluateHandler)Module1.Invoke.Invoke(6627)).Invoke(this, ref changed);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Holds a generator, a data provider and a pending flag so GetIndicatorState can pass all
        /// three to its handler as one object.
        /// </summary>
        private sealed class IndicatorContext
        {
            public Generator generator;
            public IDataProvider systemBus;
            public bool isPending;

            /// <summary>
            /// Sets nothing, so generator and systemBus stay null and isPending stays false until
            /// assigned.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public IndicatorContext()
            {
            }

            internal CyvoTor.IndicatorState GetIndicatorState()
            {
                try
                {
                    return ((IndicatorQuery)Module1.Invoke.Invoke(6628)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }

            private delegate CyvoTor.IndicatorState IndicatorQuery(IndicatorContext context);
        }

        /// <summary>
        /// Each delegate type matches the signature its wrapper passes to the object Module1.Invoke
        /// returns. The cast throws InvalidCastException if that object is a different delegate
        /// type.
        /// </summary>
        private delegate void TickHandler(Generator generator);

        private delegate void ResetHandler(Generator generator);

        private delegate bool CanResetHandler(Generator generator);

        private delegate bool IsPoweredHandler(Generator generator);

        private delegate bool EvaluateHandler(Generator generator, ref bool changed);
    }
}
