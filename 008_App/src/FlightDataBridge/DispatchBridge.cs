using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FSUIPC;

namespace FlightDataBridge
{
    /// <summary>
    /// Bridges the autopilot panel to the simulator's shared memory through IFloatRegister and
    /// IFlightControl. A few members read or write an Offset or a field directly. Every other
    /// member looks up an entry by number in Module1.Invoke and casts it to the matching private
    /// delegate type, with this instance as the first argument.
    /// </summary>
    internal class DispatchBridge : IFloatRegister, IFlightControl
    {
        // Module fields
        private bool statusFlag1;
        private bool statusFlag2;
        private bool isBypassed;
        private bool statusFlag3;
        private bool statusFlag4;
        private MainForm.NotifyCallback notifyCallback;
        private bool statusFlag5;
        /// <summary>
        /// Null is a separate state from any stored ulong, so code that reads it has to handle the
        /// no-value case on its own.
        /// </summary>
        private ulong? pendingTimestamp;
        private ulong timestamp;
        private bool statusFlag6;
        private bool statusFlag7;
        /// <summary>
        /// DateTime.MinValue is earlier than any real time, so the first elapsed-time comparison
        /// against it always counts as out of date.
        /// </summary>
        private DateTime lastUpdate = DateTime.MinValue;
        /// <summary>
        /// Each Offset is built against the one static sharedProxy, so every instance of this class
        /// reads and writes the same proxy.
        /// </summary>
        private Offset<int> offset0574 = new Offset<int>(sharedProxy, 0x574);
        private Offset<uint> offset0570 = new Offset<uint>(sharedProxy, 0x570);
        /// <summary>
        /// In each paired array, index 0 and index 1 are two separate slots of the same type. An
        /// index outside 0..1 throws IndexOutOfRangeException.
        /// </summary>
        private Offset<short>[] offsets0898 = { new Offset<short>(sharedProxy, 0x898), new Offset<short>(sharedProxy, 0x930) };
        private Offset<short>[] offsets0896 = { new Offset<short>(sharedProxy, 0x896), new Offset<short>(sharedProxy, 0x92E) };
        private Offset<short>[] offsets088C = { new Offset<short>(sharedProxy, 0x88C), new Offset<short>(sharedProxy, 0x924) };
        private Offset<short>[] offsets0C4E = { new Offset<short>(sharedProxy, 0xC4E), new Offset<short>(sharedProxy, 0xC5E) };
        private Offset<ushort>[] offsets0350 = { new Offset<ushort>(sharedProxy, 0x350), new Offset<ushort>(sharedProxy, 0x352) };
        private Offset<byte>[] offsets0C4C = { new Offset<byte>(sharedProxy, 0xC4C), new Offset<byte>(sharedProxy, 0xC6F) };
        /// <summary>
        /// This Offset passes an extra true argument, unlike most others here. Keep that argument
        /// when moving or copying the declaration.
        /// </summary>
        private Offset<byte> modeOffset = new Offset<byte>(sharedProxy, 0x505, true);
        private Offset<int> offset31E4 = new Offset<int>(sharedProxy, 0x31E4);
        private Offset<uint> offset0BDC = new Offset<uint>(sharedProxy, 0xBDC);
        private Offset<uint>[] offsets0BE0 = { new Offset<uint>(sharedProxy, 0xBE0), new Offset<uint>(sharedProxy, 0xBE4) };
        private Offset<ushort> offset0366 = new Offset<ushort>(sharedProxy, 0x366);
        private Offset<int> offset0578 = new Offset<int>(sharedProxy, 0x578);
        private Offset<int> offset057C = new Offset<int>(sharedProxy, 0x57C);
        private Offset<int> offset02BC = new Offset<int>(sharedProxy, 0x2BC);
        private Offset<uint> offset02B4 = new Offset<uint>(sharedProxy, 0x2B4);
        private Offset<ushort> offset11C6 = new Offset<ushort>(sharedProxy, 0x11C6);
        private Offset<int> offset02C8 = new Offset<int>(sharedProxy, 0x2C8);
        /// <summary>
        /// These are 64-bit slots. The Offset type parameter has to match the slot width, or
        /// neighbouring bytes get read or overwritten.
        /// </summary>
        private Offset<long> offset0560 = new Offset<long>(sharedProxy, 0x560);
        private Offset<long> offset0568 = new Offset<long>(sharedProxy, 0x568);
        private Offset<uint> offset0580 = new Offset<uint>(sharedProxy, 0x580);
        private Offset<short> offset02A0 = new Offset<short>(sharedProxy, 0x2A0);
        private Offset<double> offset28C8 = new Offset<double>(sharedProxy, 0x28C8);
        private Offset<ushort> nominalValueOffset = new Offset<ushort>(sharedProxy, 0xE90);
        private Offset<double> offset3490 = new Offset<double>(sharedProxy, 0x3490);
        private Offset<double> offset31A8 = new Offset<double>(sharedProxy, 0x31A8);
        private Offset<double> offset31B0 = new Offset<double>(sharedProxy, 0x31B0);
        private Offset<double> offset2ED0 = new Offset<double>(sharedProxy, 0x2ED0);
        private Offset<ushort> offset5408 = new Offset<ushort>(sharedProxy, 0x5408);
        private Offset<ushort> offset540A = new Offset<ushort>(sharedProxy, 0x540A);
        private Offset<ushort> offset5406 = new Offset<ushort>(sharedProxy, 0x5406);
        private Offset<short> bufferSizeOffset = new Offset<short>(sharedProxy, 0x540C);
        private Offset<double> offset3070 = new Offset<double>(sharedProxy, 0x3070);
        private Offset<int> offset02B8 = new Offset<int>(sharedProxy, 0x2B8);
        private Offset<int> offset0810 = new Offset<int>(sharedProxy, 0x810);
        private Offset<ushort> offset0330 = new Offset<ushort>(sharedProxy, 0x330);
        private Offset<double> offset34A0 = new Offset<double>(sharedProxy, 0x34A0);
        private Offset<ushort> offset0BC8 = new Offset<ushort>(sharedProxy, 0xBC8);
        private Offset<ushort> limitOffset = new Offset<ushort>(sharedProxy, 0x4F0);
        private Offset<ulong> offset5410 = new Offset<ulong>(sharedProxy, 0x5410);
        private Offset<uint> offset5418 = new Offset<uint>(sharedProxy, 0x5418);
        private Offset<ushort> offset051C = new Offset<ushort>(sharedProxy, 0x51C);
        private Offset<ushort>[] offsets0894 = { new Offset<ushort>(sharedProxy, 0x894), new Offset<ushort>(sharedProxy, 0x92C) };
        private Offset<uint> offset07BC = new Offset<uint>(sharedProxy, 0x7BC, true);
        /// <summary>
        /// This array has three entries, not two, so valid indexes are 0..2.
        /// </summary>
        private Offset<int>[] offsets0BEC = { new Offset<int>(sharedProxy, 0xBEC), new Offset<int>(sharedProxy, 0xBF0), new Offset<int>(sharedProxy, 0xBF4) };
        private Offset<double>[] offsets3190 = { new Offset<double>(sharedProxy, 0x3190), new Offset<double>(sharedProxy, 0x3198) };
        private Offset<int> offset0BCC = new Offset<int>(sharedProxy, 0xBCC);
        private Offset<short> offset0E8C = new Offset<short>(sharedProxy, 0xE8C);
        private Offset<int> offset0BD0 = new Offset<int>(sharedProxy, 0xBD0);
        private Offset<double> offset30D8 = new Offset<double>(sharedProxy, 0x30D8);
        private Offset<byte> offset3365 = new Offset<byte>(sharedProxy, 0x3365);
        private Offset<short> offset0264 = new Offset<short>(sharedProxy, 0x264);
        private Offset<short> offset05DC = new Offset<short>(sharedProxy, 0x5DC);
        private Offset<short> slotOffset = new Offset<short>(sharedProxy, 0xBC0);
        private Offset<double> offset2EA0 = new Offset<double>(sharedProxy, 0x2EA0);
        private Offset<short> offset0BB2 = new Offset<short>(sharedProxy, 0xBB2);
        private Offset<short> offset0BB6 = new Offset<short>(sharedProxy, 0xBB6);
        private Offset<short> offset332A = new Offset<short>(sharedProxy, 0x332A);
        private Offset<short> offset3328 = new Offset<short>(sharedProxy, 0x3328);
        private Offset<short> offset0BBA = new Offset<short>(sharedProxy, 0xBBA);
        private Offset<float>[] offsets2AAC = { new Offset<float>(sharedProxy, 0x2AAC), new Offset<float>(sharedProxy, 0x2AB4) };
        private Offset<float>[] offsets2AB0 = { new Offset<float>(sharedProxy, 0x2AB0), new Offset<float>(sharedProxy, 0x2AB8) };
        private Offset<ushort>[] offsets0870 = { new Offset<ushort>(sharedProxy, 0x870), new Offset<ushort>(sharedProxy, 0x844) };
        private Offset<byte>[] offsets0C4D = { new Offset<byte>(sharedProxy, 0xC4D), new Offset<byte>(sharedProxy, 0xC70) };
        private Offset<ushort> offset0C1A = new Offset<ushort>(sharedProxy, 0xC1A);
        private Offset<int>[] offsets0874 = { new Offset<int>(sharedProxy, 0x874), new Offset<int>(sharedProxy, 0x84C) };
        private Offset<int>[] offsets0878 = { new Offset<int>(sharedProxy, 0x878), new Offset<int>(sharedProxy, 0x850) };
        private Offset<short>[] offsets0872 = { new Offset<short>(sharedProxy, 0x872), new Offset<short>(sharedProxy, 0x846) };
        private Offset<double> offset0490 = new Offset<double>(sharedProxy, 0x490);
        private Offset<double> offset0498 = new Offset<double>(sharedProxy, 0x498, true);
        private Offset<byte> offset04A0 = new Offset<byte>(sharedProxy, 0x4A0, true);
        private Offset<short> offset11BA = new Offset<short>(sharedProxy, 0x11BA);

        /// <summary>
        /// A static field is initialized before any instance field initializer runs. The Offset
        /// fields above can therefore use sharedProxy even though it is declared later.
        /// </summary>
        internal static OffsetProxy sharedProxy = new OffsetProxy();

        // Module methods
        public void OnEventRaised(MainForm.NotifyCallback callback) => ((EventRaiseDelegate)Module1.Invoke.Invoke(632))(this, callback);

        public void OnEventCleared(MainForm.NotifyCallback callback) => ((EventClearDelegate)Module1.Invoke.Invoke(633))(this, callback);

        // IFlightControl: the status event is the pair above. The readings that callers ask of the link are not in
        // this class under names that can be matched, so they stop here, like a hidden body.
        event MainForm.NotifyCallback IFlightControl.StatusChanged { add => OnEventRaised(value); remove => OnEventCleared(value); }
        bool IFlightControl.IsValid => throw NotInSource("IsValid");
        bool IFlightControl.IsAvailable() => throw NotInSource("IsAvailable");
        double IFlightControl.GetAltitude() => throw NotInSource("GetAltitude");
        double IFlightControl.GetVerticalSpeed() => throw NotInSource("GetVerticalSpeed");
        double IFlightControl.GetTrack() => throw NotInSource("GetTrack");
        double IFlightControl.GetTurnRate() => throw NotInSource("GetTurnRate");
        double IFlightControl.GetMagneticVariation() => throw NotInSource("GetMagneticVariation");
        float[] IFlightControl.GetDefaultSizes() => throw NotInSource("GetDefaultSizes");
        private static NotSupportedException NotInSource(string member) => new NotSupportedException("DispatchBridge: IFlightControl." + member + " is not in the source");

        public bool IsReady() => ((IsReadyDelegate)Module1.Invoke.Invoke(634))(this);

        public void SetEnabled(bool value) => ((SetEnabledDelegate)Module1.Invoke.Invoke(635))(this, value);

        /// <summary>
        /// The returned Task comes from the dispatched entry. Callers must await or observe it
        /// themselves, or its exceptions go unobserved.
        /// </summary>
        private Task StartAsync() => ((StartAsyncDelegate)Module1.Invoke.Invoke(636))(this);

        private bool IsBusy => ((IsBusyDelegate)Module1.Invoke.Invoke(637))(this);

        public bool CanStart() => ((CanStartDelegate)Module1.Invoke.Invoke(638))(this);

        public double GetScale() => ((GetScaleDelegate)Module1.Invoke.Invoke(639))(this);

        /// <summary>
        /// The value is written straight to the shared slot with no dispatch and no range check.
        /// Any byte 0..255 is accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetMode(byte value) => modeOffset.Value = value;

        public uint GetCounter() => ((GetCounterDelegate)Module1.Invoke.Invoke(640))(this);

        public bool IsActive() => ((IsActiveDelegate)Module1.Invoke.Invoke(641))(this);

        public bool IsVisible() => ((IsVisibleDelegate)Module1.Invoke.Invoke(642))(this);

        public bool HasValue() => ((HasValueDelegate)Module1.Invoke.Invoke(643))(this);

        public float GetLevel(int index) => ((GetLevelDelegate)Module1.Invoke.Invoke(644))(this, index);

        public void SetGain(double value) => ((SetGainDelegate)Module1.Invoke.Invoke(645))(this, value);

        public double GetOffset() => ((GetOffsetDelegate)Module1.Invoke.Invoke(646))(this);

        public double GetRange() => ((GetRangeDelegate)Module1.Invoke.Invoke(647))(this);

        public void SetRange(double value) => ((SetRangeDelegate)Module1.Invoke.Invoke(648))(this, value);

        public double GetMinimum() => ((GetMinimumDelegate)Module1.Invoke.Invoke(649))(this);

        public double GetMaximum() => ((GetMaximumDelegate)Module1.Invoke.Invoke(650))(this);

        public double GetThreshold() => ((GetThresholdDelegate)Module1.Invoke.Invoke(651))(this);

        public double GetDelay() => ((GetDelayDelegate)Module1.Invoke.Invoke(652))(this);

        public double GetGain() => ((GetGainDelegate)Module1.Invoke.Invoke(653))(this);

        public bool IsLocked() => ((IsLockedDelegate)Module1.Invoke.Invoke(654))(this);

        public bool IsMuted() => ((IsMutedDelegate)Module1.Invoke.Invoke(655))(this);

        public double GetRatio() => ((GetRatioDelegate)Module1.Invoke.Invoke(656))(this);

        /// <summary>
        /// Reads the shared slot on every call, so the result is never cached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public short GetSlot() => slotOffset.Value;

        public void SetOffset(double value) => ((SetOffsetDelegate)Module1.Invoke.Invoke(657))(this, value);

        public double GetPhase() => ((GetPhaseDelegate)Module1.Invoke.Invoke(658))(this);

        public double GetCenter() => ((GetCenterDelegate)Module1.Invoke.Invoke(659))(this);

        public double GetWidth() => ((GetWidthDelegate)Module1.Invoke.Invoke(660))(this);

        public void SetCenter(double value) => ((SetCenterDelegate)Module1.Invoke.Invoke(661))(this, value);

        public void SetWidth(double value) => ((SetWidthDelegate)Module1.Invoke.Invoke(662))(this, value);

        public void SetPhase(double value) => ((SetPhaseDelegate)Module1.Invoke.Invoke(663))(this, value);

        public double GetWeight() => ((GetWeightDelegate)Module1.Invoke.Invoke(664))(this);

        public double GetSpeed() => ((GetSpeedDelegate)Module1.Invoke.Invoke(665))(this);

        public double GetAngle() => ((GetAngleDelegate)Module1.Invoke.Invoke(666))(this);

        public double GetDepth() => ((GetDepthDelegate)Module1.Invoke.Invoke(667))(this);

        public double GetFrequency() => ((GetFrequencyDelegate)Module1.Invoke.Invoke(668))(this);

        public double GetAmplitude() => ((GetAmplitudeDelegate)Module1.Invoke.Invoke(669))(this);

        public double GetTilt() => ((GetTiltDelegate)Module1.Invoke.Invoke(670))(this);

        public double GetPan() => ((GetPanDelegate)Module1.Invoke.Invoke(671))(this);

        public int GetStepCount() => ((GetStepCountDelegate)Module1.Invoke.Invoke(672))(this);

        public void SetPan(double value) => ((SetPanDelegate)Module1.Invoke.Invoke(673))(this, value);

        public int GetPriority() => ((GetPriorityDelegate)Module1.Invoke.Invoke(674))(this);

        public void SetPriority(int value) => ((SetPriorityDelegate)Module1.Invoke.Invoke(675))(this, value);

        public void SetChannel(int index, bool enabled) => ((SetChannelDelegate)Module1.Invoke.Invoke(676))(this, index, enabled);

        /// <summary>
        /// Writes the full ushort range with no clamping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLimit(ushort value) => limitOffset.Value = value;

        /// <summary>
        /// The int return and the out flag are separate results. Callers should read both rather
        /// than infer one from the other.
        /// </summary>
        public int TryGetStatus(out bool status) => ((TryGetStatusDelegate)Module1.Invoke.Invoke(677))(this, out status);

        /// <summary>
        /// Returns the in-memory field, not a shared-memory slot, so it only changes when this
        /// instance assigns it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ulong GetTimestamp() => timestamp;

        public void SetFlags(bool first, bool second) => ((SetFlagsDelegate)Module1.Invoke.Invoke(678))(this, first, second);

        /// <summary>
        /// The short is widened to int, so negative values in the slot stay negative. For example,
        /// -1 comes back as -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetBufferSize() => bufferSizeOffset.Value;

        /// <summary>
        /// The value is written as a short. Callers holding an int must narrow it first, and
        /// anything outside -32768..32767 has to be handled before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBufferSize(short value) => bufferSizeOffset.Value = value;

        public double GetSaturation() => ((GetSaturationDelegate)Module1.Invoke.Invoke(679))(this);

        public float[] GetSamples() => ((GetSamplesDelegate)Module1.Invoke.Invoke(680))(this);

        public float[] GetSpectrum() => ((GetSpectrumDelegate)Module1.Invoke.Invoke(681))(this);

        public float GetSample(int index) => ((GetSampleDelegate)Module1.Invoke.Invoke(682))(this, index);

        public float GetBand(int index) => ((GetBandDelegate)Module1.Invoke.Invoke(683))(this, index);

        public void SetBand(int index, float value) => ((SetBandDelegate)Module1.Invoke.Invoke(684))(this, index, value);

        /// <summary>
        /// Sets only the local flag. SetBypass below goes through the dispatch table instead, so
        /// the two calls are not interchangeable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIsBypassed(bool value) => isBypassed = value;

        public void SetSample(int index, float value) => ((SetSampleDelegate)Module1.Invoke.Invoke(685))(this, index, value);

        public bool IsOverloaded() => ((IsOverloadedDelegate)Module1.Invoke.Invoke(686))(this);

        public double GetBias() => ((GetBiasDelegate)Module1.Invoke.Invoke(687))(this);

        public double GetBoost() => ((GetBoostDelegate)Module1.Invoke.Invoke(688))(this);

        public double GetCutoff() => ((GetCutoffDelegate)Module1.Invoke.Invoke(689))(this);

        public bool HasFeature(int feature) => ((HasFeatureDelegate)Module1.Invoke.Invoke(690))(this, feature);

        public double GetResonance() => ((GetResonanceDelegate)Module1.Invoke.Invoke(691))(this);

        public int GetMode(int index) => ((GetModeDelegate)Module1.Invoke.Invoke(692))(this, index);

        public void SetRoute(int index, short value) => ((SetRouteDelegate)Module1.Invoke.Invoke(693))(this, index, value);

        public byte GetRawValue(int index) => ((GetRawValueDelegate)Module1.Invoke.Invoke(694))(this, index);

        public bool CanRead() => ((CanReadDelegate)Module1.Invoke.Invoke(695))(this);

        public bool HasBit(int bit) => ((HasBitDelegate)Module1.Invoke.Invoke(696))(this, bit);

        public double GetLevelAt(int index) => ((GetLevelAtDelegate)Module1.Invoke.Invoke(697))(this, index);

        public double GetRateAt(int index) => ((GetRateAtDelegate)Module1.Invoke.Invoke(698))(this, index);

        public bool IsIndexValid(int index) => ((IsIndexValidDelegate)Module1.Invoke.Invoke(699))(this, index);

        public bool IsIndexActive(int index) => ((IsIndexActiveDelegate)Module1.Invoke.Invoke(700))(this, index);

        public float GetWeightAt(int index) => ((GetWeightAtDelegate)Module1.Invoke.Invoke(701))(this, index);

        public double GetHeadroom() => ((GetHeadroomDelegate)Module1.Invoke.Invoke(702))(this);

        public double GetNoiseFloor() => ((GetNoiseFloorDelegate)Module1.Invoke.Invoke(703))(this);

        public double GetTapAt(int index) => ((GetTapAtDelegate)Module1.Invoke.Invoke(704))(this, index);

        public double GetDelayAt(int index) => ((GetDelayAtDelegate)Module1.Invoke.Invoke(705))(this, index);

        public double GetReleaseTime() => ((GetReleaseTimeDelegate)Module1.Invoke.Invoke(706))(this);

        public string GetLabelAt(int index) => ((GetLabelAtDelegate)Module1.Invoke.Invoke(707))(this, index);

        public bool IsInitialized() => ((IsInitializedDelegate)Module1.Invoke.Invoke(708))(this);

        public double GetFeedback() => ((GetFeedbackDelegate)Module1.Invoke.Invoke(709))(this);

        public void SetBypass(bool value) => ((SetBypassDelegate)Module1.Invoke.Invoke(710))(this, value);

        /// <summary>
        /// The ushort is widened to double without scaling, so the result is always a whole number
        /// in 0..65535. For example, 250 comes back as 250.0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetNominalValue() => nominalValueOffset.Value;

        public double GetReference() => ((GetReferenceDelegate)Module1.Invoke.Invoke(711))(this);

        public double ScaleValue(double value) => ((ScaleValueDelegate)Module1.Invoke.Invoke(712))(this, value);

        public int GetIndexFor(double value) => ((GetIndexForDelegate)Module1.Invoke.Invoke(713))(this, value);

        public void SetInputGain(float value) => ((SetInputGainDelegate)Module1.Invoke.Invoke(714))(this, value);

        public double GetOutputGain() => ((GetOutputGainDelegate)Module1.Invoke.Invoke(715))(this);

        public bool IsEngaged() => ((IsEngagedDelegate)Module1.Invoke.Invoke(716))(this);

        /// <summary>
        /// Part of IFloatRegister. Writes go through SetBand, while reads in GetFloat go through
        /// GetSample, so a value written here is returned by GetFloat only if those two dispatched
        /// entries use the same storage.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetFloat(int index, float value) => SetBand(index, value);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public float GetFloat(int index) => GetSample(index);

        /// <summary>
        /// Always reports a single slot, so callers that loop over slots make exactly one pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetSlotCount() => 1;

        /// <summary>
        /// These handlers are intentionally empty. The events are accepted and ignored, and calling
        /// them has no effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnPlaybackStop(double value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnTick(double value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnFlagChanged(bool value)
        {
        }

        public int GetChannelCount() => ((GetChannelCountDelegate)Module1.Invoke.Invoke(717))(this);

        public bool IsStereo() => ((IsStereoDelegate)Module1.Invoke.Invoke(718))(this);

        public string GetTitle() => ((GetTitleDelegate)Module1.Invoke.Invoke(719))(this);

        public double GetPeak() => ((GetPeakDelegate)Module1.Invoke.Invoke(720))(this);

        public double GetRms() => ((GetRmsDelegate)Module1.Invoke.Invoke(721))(this);

        public double Blend(double value1, double value2, double value3, double value4) => ((BlendDelegate)Module1.Invoke.Invoke(722))(this, value1, value2, value3, value4);

        /// <summary>
        /// These are fixed constants, not read from shared memory. They never change at run time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetOrder() => 3;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public float GetUnityGain() => 1f;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetCoefficient() => 0.07581498645406355;

        /// <summary>
        /// These private delegates give the call signatures used for the dispatch casts. The first
        /// parameter is always the DispatchBridge instance. Changing a parameter list here without
        /// changing the matching table entry breaks that cast.
        /// </summary>
        private delegate double GetPhaseDelegate(DispatchBridge p0);

        private delegate double GetCenterDelegate(DispatchBridge p0);

        private delegate double GetWidthDelegate(DispatchBridge p0);

        private delegate void SetCenterDelegate(DispatchBridge p0, double p1);

        private delegate void SetWidthDelegate(DispatchBridge p0, double p1);

        private delegate void SetPhaseDelegate(DispatchBridge p0, double p1);

        private delegate double GetWeightDelegate(DispatchBridge p0);

        private delegate double GetSpeedDelegate(DispatchBridge p0);

        private delegate double GetAngleDelegate(DispatchBridge p0);

        private delegate double GetDepthDelegate(DispatchBridge p0);

        private delegate void EventRaiseDelegate(DispatchBridge p0, MainForm.NotifyCallback p1);

        private delegate byte GetRawValueDelegate(DispatchBridge p0, int p1);

        private delegate bool CanReadDelegate(DispatchBridge p0);

        private delegate bool HasBitDelegate(DispatchBridge p0, int p1);

        private delegate double GetLevelAtDelegate(DispatchBridge p0, int p1);

        private delegate double GetRateAtDelegate(DispatchBridge p0, int p1);

        private delegate bool IsIndexValidDelegate(DispatchBridge p0, int p1);

        private delegate bool IsIndexActiveDelegate(DispatchBridge p0, int p1);

        private delegate float GetWeightAtDelegate(DispatchBridge p0, int p1);

        private delegate double GetHeadroomDelegate(DispatchBridge p0);

        private delegate double GetNoiseFloorDelegate(DispatchBridge p0);

        private delegate double GetFrequencyDelegate(DispatchBridge p0);

        private delegate double GetAmplitudeDelegate(DispatchBridge p0);

        private delegate double GetTiltDelegate(DispatchBridge p0);

        private delegate double GetPanDelegate(DispatchBridge p0);

        private delegate int GetStepCountDelegate(DispatchBridge p0);

        private delegate void SetPanDelegate(DispatchBridge p0, double p1);

        private delegate int GetPriorityDelegate(DispatchBridge p0);

        private delegate void SetPriorityDelegate(DispatchBridge p0, int p1);

        private delegate void SetChannelDelegate(DispatchBridge p0, int p1, bool p2);

        /// <summary>
        /// The out parameter has to be declared out here as well, so the caller's variable gets
        /// assigned through the cast delegate.
        /// </summary>
        private delegate int TryGetStatusDelegate(DispatchBridge p0, out bool p1);

        private delegate void SetFlagsDelegate(DispatchBridge p0, bool p1, bool p2);

        private delegate double GetSaturationDelegate(DispatchBridge p0);

        private delegate float[] GetSamplesDelegate(DispatchBridge p0);

        private delegate float[] GetSpectrumDelegate(DispatchBridge p0);

        private delegate float GetSampleDelegate(DispatchBridge p0, int p1);

        private delegate float GetBandDelegate(DispatchBridge p0, int p1);

        private delegate void SetBandDelegate(DispatchBridge p0, int p1, float p2);

        private delegate void SetSampleDelegate(DispatchBridge p0, int p1, float p2);

        private delegate bool IsOverloadedDelegate(DispatchBridge p0);

        private delegate double GetBiasDelegate(DispatchBridge p0);

        private delegate double GetBoostDelegate(DispatchBridge p0);

        private delegate double GetCutoffDelegate(DispatchBridge p0);

        private delegate bool HasFeatureDelegate(DispatchBridge p0, int p1);

        private delegate double GetResonanceDelegate(DispatchBridge p0);

        private delegate int GetModeDelegate(DispatchBridge p0, int p1);

        private delegate void SetRouteDelegate(DispatchBridge p0, int p1, short p2);

        private delegate void EventClearDelegate(DispatchBridge p0, MainForm.NotifyCallback p1);

        private delegate double GetTapAtDelegate(DispatchBridge p0, int p1);

        private delegate double GetDelayAtDelegate(DispatchBridge p0, int p1);

        private delegate double GetReleaseTimeDelegate(DispatchBridge p0);

        private delegate string GetLabelAtDelegate(DispatchBridge p0, int p1);

        private delegate bool IsInitializedDelegate(DispatchBridge p0);

        private delegate double GetFeedbackDelegate(DispatchBridge p0);

        private delegate void SetBypassDelegate(DispatchBridge p0, bool p1);

        private delegate double GetReferenceDelegate(DispatchBridge p0);

        private delegate double ScaleValueDelegate(DispatchBridge p0, double p1);

        private delegate int GetIndexForDelegate(DispatchBridge p0, double p1);

        private delegate void SetInputGainDelegate(DispatchBridge p0, float p1);

        private delegate double GetOutputGainDelegate(DispatchBridge p0);

        private delegate bool IsEngagedDelegate(DispatchBridge p0);

        private delegate int GetChannelCountDelegate(DispatchBridge p0);

        private delegate bool IsStereoDelegate(DispatchBridge p0);

        private delegate string GetTitleDelegate(DispatchBridge p0);

        private delegate double GetPeakDelegate(DispatchBridge p0);

        private delegate double GetRmsDelegate(DispatchBridge p0);

        private delegate double BlendDelegate(DispatchBridge p0, double p1, double p2, double p3, double p4);

        private delegate bool IsReadyDelegate(DispatchBridge p0);

        private delegate void SetEnabledDelegate(DispatchBridge p0, bool p1);

        private delegate Task StartAsyncDelegate(DispatchBridge p0);

        private delegate bool IsBusyDelegate(DispatchBridge p0);

        private delegate bool CanStartDelegate(DispatchBridge p0);

        private delegate double GetScaleDelegate(DispatchBridge p0);

        private delegate uint GetCounterDelegate(DispatchBridge p0);

        private delegate bool IsActiveDelegate(DispatchBridge p0);

        private delegate bool IsVisibleDelegate(DispatchBridge p0);

        private delegate bool HasValueDelegate(DispatchBridge p0);

        private delegate float GetLevelDelegate(DispatchBridge p0, int p1);

        private delegate void SetGainDelegate(DispatchBridge p0, double p1);

        private delegate double GetOffsetDelegate(DispatchBridge p0);

        private delegate double GetRangeDelegate(DispatchBridge p0);

        private delegate void SetRangeDelegate(DispatchBridge p0, double p1);

        private delegate double GetMinimumDelegate(DispatchBridge p0);

        private delegate double GetMaximumDelegate(DispatchBridge p0);

        private delegate double GetThresholdDelegate(DispatchBridge p0);

        private delegate double GetDelayDelegate(DispatchBridge p0);

        private delegate double GetGainDelegate(DispatchBridge p0);

        private delegate bool IsLockedDelegate(DispatchBridge p0);

        private delegate bool IsMutedDelegate(DispatchBridge p0);

        private delegate double GetRatioDelegate(DispatchBridge p0);

        private delegate void SetOffsetDelegate(DispatchBridge p0, double p1);
    }
}
