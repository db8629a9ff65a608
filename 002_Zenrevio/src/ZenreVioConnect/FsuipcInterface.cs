/*
 * Exposes simulator state as typed properties and methods that read and write offset fields,
 * converting raw integers to scaled values and back. ProcessFrame drives the connection: while the
 * bridge is inactive it starts an upload, and when the bridge turns active with a nonzero
 * identifier it flags a fresh start, which makes ProcessFrame return true for that one frame.
 * Per-engine readings index parallel offset arrays by engine number. The toggle setters all write
 * command codes into the same command offset.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace ZenreVioConnect;

public abstract partial class FsuipcInterface<T> : IDisposable, IAircraftState where T : IDrawTarget {
    /// <summary>
    /// Without a connection nothing is registered, so traffic and selector events are never raised.
    /// </summary>
    protected void SubscribeToTraffic() {
        if (connection is null) {
            return;
        }

        connection.AddTrafficObjectHandler(this.RaiseTrafficReceived);
        connection.AddSelectorHandler(this.RaiseCommandReceived);
    }

    public bool IsEngineOn() {
        return ByteOffsetM.Value != 0u;
    }

    public AircraftSource Source {
        set {
            if (connection is null) {
                return;
            }

            connection.Source = value;
        }
    }

    public bool Enabled {
        [MethodImpl(MethodImplOptions.NoInlining)] get => isEnabled;

        [MethodImpl(MethodImplOptions.NoInlining)] set => isEnabled = value;
    }

    /// <summary>
    /// Only assigning true clears the three counters; assigning false does nothing.
    /// </summary>
    public bool ResetCounters {
        set {
            if (!value) {
                return;
            }

            firstCounter = 0;
            secondCounter = 0;
            thirdCounter = 0;
        }
    }

    public bool ReservedFlag {
        [MethodImpl(MethodImplOptions.NoInlining)] set {}
    }

    public double ThrottleLever {
        // Inverted scale: 0 gives 16384, 1 gives 0, and 0.25 gives 12288.
        set => UnsignedOffsetW.Value = (ushort)Math.Round(0x4000 - 0x4000 * value);
    }

    public double ElevatorTrim {
        // Maps -1..1 onto -127..127 and casts through sbyte so negative values keep their
        // two's-complement byte; for example, -0.5 rounds to -64 and is stored as 192. The other
        // trim setters below use the same scheme.
        set => ElevatorTrimOffset.Value = (byte)(sbyte)Math.Round(127 * value);
    }

    public double AileronTrim {
        set => ByteOffsetP.Value = (byte)(sbyte)Math.Round(127 * value);
    }

    public double RudderTrim {
        set => UnsignedOffsetX.Value = (byte)(sbyte)Math.Round(127 * value);
    }

    public double AutopilotTrim {
        set => UnsignedOffsetY.Value = (byte)(sbyte)Math.Round(127 * value);
    }

    public double StabilizerTrim {
        set => StabilizerTrimOffset.Value = (byte)(sbyte)Math.Round(127 * value);
    }

    public bool ProcessFrame() {
        var returnValue = false;

        try {
            if (!InvokeBridge.IsActive) {
                // The upload runs without being awaited, so this frame reports false.
                TaskExtensions.Observe(InvokeBridge.UploadAsync(null));

                return false;
            }

            if (InvokeBridge.IsActive && !isConnected) {
                // A zero identifier means the details are not ready yet; returning here leaves
                // isConnected false, so the next frame retries.
                if (InvokeBridge.Bridge.Details.Identifier == 0) {
                    return false;
                }

                // Reached only on the transition into the connected state, so the 0x80 write
                // happens once per connection.
                isStarted = true; /* FS/P3D just connected */
                ByteOffsetK.Value = 0x80;
            }

            isConnected = InvokeBridge.IsActive;
        } catch (FsuipcException) when (GetLogLevel() != Logger.LogLevelEnum.Verbose) {} catch (Exception e) {
            Logger.Current.Log("FSUIPC process", e);
        }

        // isStarted is a one-shot flag: clearing it here means true is returned only on the frame
        // where the connection first appeared.
        if (isStarted) {
            returnValue = true;
            isStarted = false;
        }

        // The early returns above skip this call.
        connection?.IsReady();

        return returnValue;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsReady() => true;

    /// <summary>
    /// The first call starts the watch and returns true; after that it returns true only once the
    /// threshold has elapsed, restarting the watch. With a 500 ms threshold, calls at 0, 200 and
    /// 600 ms return true, false and true.
    /// </summary>
    protected bool TryTick(Stopwatch _variablePollingStopwatch, TimeSpan alteredPollingThreshold) {
        if (!_variablePollingStopwatch.IsRunning) {
            _variablePollingStopwatch.Start();
            return true;
        }

        if (_variablePollingStopwatch.Elapsed > alteredPollingThreshold) {
            _variablePollingStopwatch.Restart();
            return true;
        }

        return false;
    }

    public void EnqueueMessage(string _sentMessage) {
        // Locks on the collection itself, so any other access to SeenNames must take the same
        // lock.
        lock (SeenNames) {
            SeenNames.Add(_sentMessage);
        }
    }

    public void SetWarningLight(bool _select) {
        ByteOffsetG.Value = (byte)(_select ? 1 : 0);
    }

    public bool IsConnected {
        [MethodImpl(MethodImplOptions.NoInlining)] get => InvokeBridge.IsActive;
    }

    public bool IsPaused {
        [MethodImpl(MethodImplOptions.NoInlining)] get => isPaused;
    }

    public bool IsIdle {
        get => ByteOffsetL.Value == 0 && ByteOffsetF.Value == 0;
    }

    public bool HasPendingChanges {
        // Changes count as pending while the state is unsynchronized or while either offset is
        // nonzero.
        get => !isSynchronized || UnsignedOffsetJ.Value != 0 || ShortOffsetS.Value != 0;
    }

    public virtual double[] GetSurfacePositions() {
        // Positive and non-positive readings are scaled by different factors.
        var hdgIndicatorDegs = DoubleOffsetD.Value;

        if (hdgIndicatorDegs > 0) {
            hdgIndicatorDegs *= 2.291831180523293;
        } else {
            hdgIndicatorDegs *= 2.864788975654116;
        }

        int leftInt = ShortOffsetL.Value;
        int rightInt = ShortOffsetI.Value;
        var hdgDbl = DoubleOffsetE.Value * 180d / 59.56459671206248;
        // Dividing by 0x4000 maps a raw 16384 to 1.0.
        var pitchDbl = PitchOffset.Value / (double)0x4000;
        var rollDbl = UnsignedOffsetU.Value / (double)0x4000;

        var aoaInt = ShortOffsetJ.Value;
        var tasInt = ShortOffsetM.Value;

        // Only the left value feeds this slot.
        var leftAndrightInt = leftInt;

        // The first two entries are the same value with opposite signs; dividing the last four raw
        // values by 0x3FFF maps 16383 to 1.0.
        return [-hdgDbl, hdgDbl, hdgIndicatorDegs, leftAndrightInt / (double)0x3FFF, pitchDbl, rollDbl, rightInt / (double)0x3FFF, aoaInt / (double)0x3FFF, tasInt / (double)0x3FFF];
    }

    public double GetDerivedValue {
        get => Interpolation.Evaluate(0x68, derivedInput, connectionLock.Read(), derivedLimit);
    }

    public DateTime SimulatorDate {
        get {
            // Falls back to local time when the simulator is unavailable, when year or day-of-year
            // is not positive, or when building the date throws. Otherwise the date is January 1
            // of the year plus the day-of-year minus one: year 2020, day 60 gives February 29.
            if (!isSimulatorAvailable) {
                return DateTime.Now;
            }

            DateTime returnDate;

            try {
                if (ShortOffsetB.Value > 0 && ShortOffsetC.Value > 0) {
                    returnDate = new(ShortOffsetB.Value, 1, 1, HourOffset.Value, ByteOffsetD.Value, ByteOffsetC.Value, DateTimeKind.Utc);

                    returnDate = returnDate.AddDays(ShortOffsetC.Value - 1);
                } else {
                    return DateTime.Now;
                }
            } catch {
                return DateTime.Now;
            }

            return returnDate;
        }

        set {
            if (!isSimulatorAvailable) {
                return;
            }

            try {
                // Each component is cast without range checks, and any exception ends the write
                // early.
                ShortOffsetB.Value = (short)value.Year;
                ShortOffsetC.Value = (short)value.DayOfYear;
                HourOffset.Value = (byte)value.Hour;
                ByteOffsetD.Value = (byte)value.Minute;
                ByteOffsetC.Value = (byte)value.Second;
            } catch {
                return;
            }
        }
    }

    public double CruiseSpeed {
        get {
            // The raw value is divided by 128 and clamped to 0..1000, so 32000 reads as 250; the
            // setter does not clamp.
            var _return = IntOffsetI.Value / 128d;

            if (_return < 0) {
                _return = 0;
            } else if (_return > 1000) {
                _return = 1000;
            }

            return _return;
        }

        set => IntOffsetI.Value = (int)Math.Round(128 * value);
    }

    public double ElevatorPosition {
        // Uses fixed point with 8 fractional bits: 384 reads as 1.5, and the setter truncates.
        get => UnsignedOffsetR.Value / 256d;

        set => UnsignedOffsetR.Value = (ushort)(256d * value);
    }

    public double ScaleFactor {
        get => 32768d / UnsignedOffsetAa.Value;
    }

    public bool AutopilotToggle {
        // Write-only: any assigned value sends the same command code.
        [MethodImpl(MethodImplOptions.NoInlining)] set => FsCommandOffsetA.Value = 0x10037;
    }

    public string StatusText {
        [MethodImpl(MethodImplOptions.NoInlining)] get => StringOffsetC.Value;
    }

    public bool HeadingHoldToggle {
        [MethodImpl(MethodImplOptions.NoInlining)] set => FsCommandOffsetA.Value = 0x1001C;
    }

    public int RadioSelector {
        set {
            // Values outside 0..9 are ignored. Zero has its own code, and 1 to 9 map to
            // consecutive codes, so 3 sends 0x1027E.
            if (value < 0 || value > 9) {
                return;
            }

            if (value == 0) {
                FsCommandOffsetA.Value = 0x10285;
            } else {
                FsCommandOffsetA.Value = 0x1027B + value;
            }
       }
    }

    public bool AltitudeHoldToggle {
        [MethodImpl(MethodImplOptions.NoInlining)] set => FsCommandOffsetA.Value = 0x10487;
    }

    public double Mixture {
        get => UIntOffsetH.Value / 128d;
    }

    public double GetFuelFlowRate(int e) {
        if (!isSimulatorAvailable) {
            // Without a simulator this returns placeholders: 0 for index 1 and 3700 for any other
            // index.
            return e == 1 ? 0 : 3700;
        }

        // The rate is the product of the two per-engine offsets and fixed constants, divided by
        // 8388608; SetFuelFlowRate inverts this formula.
        return UIntOffsetsB[e].Value * 3.78541178d * 0.8075d * FuelFlowOffsets[e].Value / 8.388608E6;
    }

    public void SetFuelFlowRate(int e, double value) {
        if (value < 0) {
            value = 0;
        }

        // Solves the getter's formula for the flow offset, with negative rates first clamped to 0.
        FuelFlowOffsets[e].Value = (uint)(8.388608E6 * value / (UIntOffsetsB[e].Value * 3.78541178d * 0.8075d));
    }

    public virtual double GetEngineThrottle(int e) {
        // A raw 16384 reads as 100 percent. Above an engine speed of 80 a floor applies, rising
        // from 8: an engine speed of 250 gives 8 + 170 / 170 × 4 = 12.
        var value = ShortOffsetsB[e].Value / 16384d * 100d;

        if (engineSpeed > 80) {
            value = Math.Max(value, 8 + (engineSpeed - 80) / 170d * 4);
        }

        return value;
    }

    public virtual double GetEnginePower(int e) {
        var value = ShortOffsetsC[e].Value / 16384d * 100d;

        if (engineSpeed > 80) {
            value = Math.Max(value, 8 + (engineSpeed - 80) / 170d * 4);
        }

        return value;
    }

    public virtual double GetExhaustGasTemperature(int e) {
        return ShortOffsetsD[e].Value / 16384d * 860;
    }

    public virtual double GetEngineTemperature(int e) {
        return DoubleOffsetsB[e].Value;
    }

    public virtual double GetPropellerSpeed(int e) {
        return ShortOffsetsG[e].Value / 16384d * 100d;
    }

    public virtual void setThrottlePosition(int e, double level) {
        // A level of 100 writes 16384. A negative level is scaled by ShortOffsetH instead: -50
        // with ShortOffsetH at 4096 writes 2048.
        if (level >= 0) {
            ShortOffsetsG[e].Value = (short)(level * 16384d / 100d);
        } else {
            ShortOffsetsG[e].Value = (short)(level * -ShortOffsetH.Value / 100d);
        }
    }

    public virtual double GetFuelWeight(int e) {
        return DoubleOffsetsA[e].Value * 0.4536d / 1000;
    }

    public double GetFlapPosition(int e) {
        // A raw 16384 reads as 55; speed brake and auxiliary gauge scale the same way, to 140 and
        // 18.
        return ShortOffsetsE[e].Value * 55 / 16384d;
    }

    public double GetSpeedBrakePosition(int e) {
        return ShortOffsetsF[e].Value * 140 / 16384d;
    }

    public double GetTrimPosition(int e) {
        return UIntOffsetsD[e].Value * 0.5 / 16384d;
    }

    public double GetAuxiliaryGauge(int e) {
        return UIntOffsetsC[e].Value * 18u / 16384d;
    }

    public bool IsBelowThreshold {
        get => UIntOffsetE.Value < 2000;
    }

    /// <summary>
    /// Maps pos 0..1 into 5620..16383, and the int cast truncates: 0.5 gives 11001.
    /// </summary>
    public virtual void setSpoiler(float pos, bool armed) {
        /* P3D Range : 5620 - 16383 */

        var ToPosition = (int)(5620 + pos * (16383 - 5620));

        // On the ground below a ground speed of 20, arming is cancelled and the position is
        // zeroed, so 0 is written.
        if (armed && isOnGround && groundSpeed < 20) {
            armed = false;
            ToPosition = 0;
        }

        // Armed writes the marker 4800, zero pos writes 0, and anything else writes the scaled
        // position.
        var newValue = armed ? 4800 : pos == 0 ? 0 : ToPosition;

        IntOffsetC.Value = newValue;

        IntOffsetD.Value = armed ? 1 : 0;
    }

    public bool IsSpoilerDeployed() {
        return IntOffsetD.Value == 1;
    }

    public bool IsSpoilerExtended() {
        return IntOffsetC.Value > 5620;
    }

    public double GetSpoilerPercent() {
        // At or above 4800 with the flag clear, the percentage runs from 4800 upward, so 16385
        // reads as 100; with the flag set it reads 1, and anything below 4800 reads 0.
        if (IntOffsetC.Value >= 4800) {
            /* Spoiler Deployed */
            if (!IsSpoilerDeployed()) {
                /* Deployed Normally */
                return 100 * (IntOffsetC.Value - 4800) / 11585d;
            }

            return 1;
        }

        /* Fully Retracted */
        return 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetAircraftTitle() {
        return StringOffsetB.Value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetAircraftType() {
        return StringOffsetA.Value;
    }

    public TimeSpan SimulatorElapsed {
        // The setter stores only the TimeSpan Hours component, so whole days are dropped.
        get => new(ElapsedHoursOffset.Value, ByteOffsetB.Value, ByteOffsetC.Value);

        set {
            ElapsedHoursOffset.Value = (byte)value.Hours;
            ByteOffsetB.Value = (byte)value.Minutes;
            ByteOffsetC.Value = (byte)value.Seconds;
        }
    }
}
