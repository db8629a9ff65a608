/*
 * Locates a COM class in a registry listing, creates one instance of it, and exposes that single
 * object through three wrappers: a core handle, a secondary handle and a Tuning struct of
 * settings. The constructor builds a RegistryFilter that holds a fixed class GUID and takes the
 * first entry its Matches accepts. It then creates the object from that entry's CLSID and casts it
 * to each native interface. The getters only hand back the stored wrappers. Disposal, filter
 * matching and the Tuning property accessors and methods all call delegates fetched from
 * Module1.Invoke.Invoke by integer key, so those bodies are looked up at run time.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Buffers
{
    /// <summary>
    /// Holds wrappers that the constructor creates once. They are readonly and stay null, or
    /// default for Tuning, when no registry entry matches, so callers of the getters must handle
    /// that case.
    /// </summary>
    internal class ComObjectLoader : IDisposable, IComConfigurable<ComObjectLoader.Tuning>
    {
        [SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICoreHandle GetCoreHandle()
        {
            return this.coreHandle;
        }

        [SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ISecondaryHandle GetSecondaryHandle()
        {
            return this.secondaryHandle;
        }

        [SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComObjectLoader.Tuning GetSettings()
        {
            // Tuning is a struct, so this returns a copy. Each copy still refers to the same
            // native settings object through its native field, so writes through any copy reach
            // that one COM object.
            return this.settings;
        }

        public ComObjectLoader()
        {
            // The filter carries the class GUID to look for. Its Matches is passed as a method
            // group to FirstOrDefault, which returns null when no entry is accepted.
            RegistryFilter filter = new RegistryFilter();
            filter.ClassId = new Guid("EF985E71-D5C7-42D4-BA4D-2D073E2E96F4");
            RegistryEntry entry = Enumerable.FirstOrDefault<RegistryEntry>(ComRegistry.GetEntries(), filter.Matches);
            // When nothing matches, the constructor finishes without error and all three fields
            // keep their defaults.
            bool flag = entry != null;
            if (flag)
            {
                // The instance is created from the matched entry's ClassId, not from the filter's
                // GUID. Type.GetTypeFromCLSID yields a COM type and Activator.CreateInstance
                // activates it.
                object obj2 = Activator.CreateInstance(Type.GetTypeFromCLSID(entry.ClassId));
                // The one object is cast to three interfaces. For a COM object each cast queries
                // for that interface and throws InvalidCastException if it is not supported, which
                // leaves later fields unset and lets the exception escape the constructor.
                this.coreHandle = new ICoreHandle((ICoreNative)obj2);
                this.secondaryHandle = new ISecondaryHandle((ISecondaryNative)obj2);
                this.settings = new ComObjectLoader.Tuning((ISettingsNative)obj2);
            }
        }

        /// <summary>
        /// Passes this loader to a delegate looked up by key, so whatever is released is decided by
        /// that delegate.
        /// </summary>
        public void Dispose()
        {
            ((DisposeHandler)Module1.Invoke.Invoke(1282)).Invoke(this);
        }

        private readonly ICoreHandle coreHandle;

        private readonly ISecondaryHandle secondaryHandle;

        private readonly ComObjectLoader.Tuning settings;

        /// <summary>
        /// Acts only as a predicate holder: the constructor sets ClassId and then hands Matches to
        /// the LINQ search.
        /// </summary>
        private sealed class RegistryFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public RegistryFilter()
            {
            }

            internal bool Matches(RegistryEntry entry)
            {
                // Looks up the match delegate on every call and passes it both the filter and the
                // entry, so each entry that FirstOrDefault examines causes one lookup.
                return ((MatchHandler)Module1.Invoke.Invoke(1301)).Invoke(this, entry);
            }

            public Guid ClassId;

            private delegate bool MatchHandler(ComObjectLoader.RegistryFilter filter, RegistryEntry entry);
        }

        /// <summary>
        /// Its only field is the native settings reference. Every property getter except Tier reads
        /// a whole TuningState through Snapshot and returns one member, so reading several
        /// properties takes several native snapshots rather than one.
        /// </summary>
        public struct Tuning
        {
            public int Level
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.Snapshot().Level;
                }
                // Setters pass the struct by ref, together with the new value, to a keyed
                // delegate. The ref gives that delegate this copy, whose native field is shared
                // with all other copies.
                set
                {
                    ((ComObjectLoader.Tuning.LevelSetter)Module1.Invoke.Invoke(1283)).Invoke(ref this, value);
                }
            }

            public int Capacity
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.Snapshot().Capacity;
                }
                set
                {
                    ((ComObjectLoader.Tuning.CapacitySetter)Module1.Invoke.Invoke(1284)).Invoke(ref this, value);
                }
            }

            public float Speed
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.Snapshot().Speed;
                }
                set
                {
                    ((ComObjectLoader.Tuning.SpeedSetter)Module1.Invoke.Invoke(1285)).Invoke(ref this, value);
                }
            }

            public float Gain
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.Snapshot().Gain;
                }
                set
                {
                    ((ComObjectLoader.Tuning.GainSetter)Module1.Invoke.Invoke(1286)).Invoke(ref this, value);
                }
            }

            public float Weight
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.Snapshot().Weight;
                }
                set
                {
                    ((ComObjectLoader.Tuning.WeightSetter)Module1.Invoke.Invoke(1287)).Invoke(ref this, value);
                }
            }

            public int Count
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.Snapshot().Count;
                }
                set
                {
                    ((ComObjectLoader.Tuning.CountSetter)Module1.Invoke.Invoke(1288)).Invoke(ref this, value);
                }
            }

            public float Scale
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.Snapshot().Scale;
                }
                set
                {
                    ((ComObjectLoader.Tuning.ScaleSetter)Module1.Invoke.Invoke(1289)).Invoke(ref this, value);
                }
            }

            public int Mode
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.Snapshot().Mode;
                }
                set
                {
                    ((ComObjectLoader.Tuning.ModeSetter)Module1.Invoke.Invoke(1290)).Invoke(ref this, value);
                }
            }

            public float Threshold
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.Snapshot().Threshold;
                }
                set
                {
                    ((ComObjectLoader.Tuning.ThresholdSetter)Module1.Invoke.Invoke(1291)).Invoke(ref this, value);
                }
            }

            public float Ratio
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.Snapshot().Ratio;
                }
                set
                {
                    ((ComObjectLoader.Tuning.RatioSetter)Module1.Invoke.Invoke(1292)).Invoke(ref this, value);
                }
            }

            public float Offset
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.Snapshot().Offset;
                }
                set
                {
                    ((ComObjectLoader.Tuning.OffsetSetter)Module1.Invoke.Invoke(1293)).Invoke(ref this, value);
                }
            }

            public float Limit
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.Snapshot().Limit;
                }
                set
                {
                    ((ComObjectLoader.Tuning.LimitSetter)Module1.Invoke.Invoke(1294)).Invoke(ref this, value);
                }
            }

            public int Tier
            {
                get
                {
                    // Unlike the other getters, Tier does not go through Snapshot and uses its own
                    // getter delegate instead.
                    return ((ComObjectLoader.Tuning.TierGetter)Module1.Invoke.Invoke(1295)).Invoke(ref this);
                }
                set
                {
                    ((ComObjectLoader.Tuning.TierSetter)Module1.Invoke.Invoke(1296)).Invoke(ref this, value);
                }
            }

            /// <summary>
            /// Only stores the settings interface. A default Tuning, as held when no entry matched,
            /// has a null native field instead.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal Tuning(ISettingsNative s)
            {
                this.native = s;
            }

            /// <summary>
            /// Apply takes a TuningPayload and Resolve returns one. Both work through keyed
            /// delegates that receive this struct by ref.
            /// </summary>
            public void Apply(TuningPayload s)
            {
                ((ComObjectLoader.Tuning.ApplyHandler)Module1.Invoke.Invoke(1297)).Invoke(ref this, s);
            }

            public TuningPayload Resolve()
            {
                return ((ComObjectLoader.Tuning.ResolveHandler)Module1.Invoke.Invoke(1298)).Invoke(ref this);
            }

            /// <summary>
            /// Bind and Snapshot are the private counterparts that work on TuningState. Snapshot is
            /// the source that every getter except Tier reads from.
            /// </summary>
            private void Bind(TuningState s)
            {
                ((ComObjectLoader.Tuning.BindHandler)Module1.Invoke.Invoke(1299)).Invoke(ref this, s);
            }

            private TuningState Snapshot()
            {
                return ((ComObjectLoader.Tuning.SnapshotHandler)Module1.Invoke.Invoke(1300)).Invoke(ref this);
            }

            /// <summary>
            /// These are compile-time constants, so callers in other assemblies embed the values
            /// when they are built and must be recompiled to see any change made here.
            /// </summary>
            public const int IntSetting01 = -10000;

            public const int IntSetting02 = 0;

            public const int IntSetting03 = -1000;

            public const int IntSetting04 = -10000;

            public const int IntSetting05 = 0;

            public const int IntSetting06 = -100;

            public const float FloatSetting01 = 0f;

            public const float FloatSetting02 = 10f;

            public const float FloatSetting03 = 0f;

            public const float FloatSetting04 = 0.1f;

            public const float FloatSetting05 = 20f;

            public const float FloatSetting06 = 1.49f;

            public const float FloatSetting07 = 0.1f;

            public const float FloatSetting08 = 2f;

            public const float FloatSetting09 = 0.83f;

            public const int IntSetting07 = -10000;

            public const int IntSetting08 = 1000;

            public const int IntSetting09 = -2602;

            public const float FloatSetting10 = 0f;

            public const float FloatSetting11 = 0.3f;

            public const float FloatSetting12 = 0.007f;

            public const int IntSetting10 = -10000;

            public const int IntSetting11 = 2000;

            public const int IntSetting12 = 200;

            public const float FloatSetting13 = 0f;

            public const float FloatSetting14 = 0.1f;

            public const float FloatSetting15 = 0.011f;

            public const float FloatSetting16 = 0f;

            public const float FloatSetting17 = 100f;

            public const float FloatSetting18 = 100f;

            public const float FloatSetting19 = 0f;

            public const float FloatSetting20 = 100f;

            public const float FloatSetting21 = 100f;

            public const float FloatSetting22 = 20f;

            public const float FloatSetting23 = 20000f;

            public const float FloatSetting24 = 5000f;

            public const int IntSetting13 = 0;

            public const int IntSetting14 = 3;

            public const int IntSetting15 = 2;

            /// <summary>
            /// The sole instance field, so copies of the struct share the native object it
            /// references.
            /// </summary>
            private readonly ISettingsNative native;

            /// <summary>
            /// Each delegate takes the Tuning by ref so the looked-up implementation works on the
            /// caller's copy, not on a fresh copy made for the call.
            /// </summary>
            private delegate void LevelSetter(ref ComObjectLoader.Tuning tuning, int value);

            private delegate void CapacitySetter(ref ComObjectLoader.Tuning tuning, int value);

            private delegate void SpeedSetter(ref ComObjectLoader.Tuning tuning, float value);

            private delegate void GainSetter(ref ComObjectLoader.Tuning tuning, float value);

            private delegate void WeightSetter(ref ComObjectLoader.Tuning tuning, float value);

            private delegate void CountSetter(ref ComObjectLoader.Tuning tuning, int value);

            private delegate void ScaleSetter(ref ComObjectLoader.Tuning tuning, float value);

            private delegate void ModeSetter(ref ComObjectLoader.Tuning tuning, int value);

            private delegate void ThresholdSetter(ref ComObjectLoader.Tuning tuning, float value);

            private delegate void RatioSetter(ref ComObjectLoader.Tuning tuning, float value);

            private delegate void OffsetSetter(ref ComObjectLoader.Tuning tuning, float value);

            private delegate void LimitSetter(ref ComObjectLoader.Tuning tuning, float value);

            private delegate int TierGetter(ref ComObjectLoader.Tuning tuning);

            private delegate void TierSetter(ref ComObjectLoader.Tuning tuning, int value);

            private delegate void ApplyHandler(ref ComObjectLoader.Tuning tuning, TuningPayload payload);

            private delegate TuningPayload ResolveHandler(ref ComObjectLoader.Tuning tuning);

            private delegate void BindHandler(ref ComObjectLoader.Tuning tuning, TuningState state);

            private delegate TuningState SnapshotHandler(ref ComObjectLoader.Tuning tuning);
        }

        /// <summary>
        /// Dispose casts its lookup result to this delegate type. If Module1.Invoke.Invoke returns
        /// a delegate of another type for that key, the cast throws InvalidCastException.
        /// </summary>
        private delegate void DisposeHandler(ComObjectLoader loader);
    }
}
