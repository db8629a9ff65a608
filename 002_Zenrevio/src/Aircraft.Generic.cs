/*
 * Exposes aircraft state held in typed simulator offset fields, converting raw fixed-point,
 * integer-angle and radian values into degrees, feet, knots and similar units, and converting
 * caller values back when writing. Getters read each offset's Value, and setters write it. Some
 * writes then queue a named message or send a byte block. Many readers return fixed defaults while
 * isConnected is false. Mode setters write a 1/0 parameter to IntOffsetD before writing a command
 * code to FsCommandOffsetA. PressurePsf keeps currentValue, previousValue and targetValue across
 * calls so it can extrapolate between raw updates.
 */
using System;
using System.Collections.Generic;
using System.Linq;


public abstract partial class Aircraft<TTarget> : IDisposable, IAircraftState where TTarget : IDrawTarget
{
    /// <summary>
    /// Hours, minutes and seconds live in three separate bytes. The setter drops whole days, so a
    /// 25-hour TimeSpan is stored as 01:00:00.
    /// </summary>
    public TimeSpan TimeOfDay { get { return new TimeSpan(ByteOffsetA.Value, ByteOffsetB.Value, ByteOffsetC.Value); } set { ByteOffsetA.Value = (byte)value.Hours; ByteOffsetB.Value = (byte)value.Minutes; ByteOffsetC.Value = (byte)value.Seconds; } }
    public double PressurePsf
    {
        get
        {
            if (!isConnected)
                return 101325d;
            double P = DoubleOffsetL.Value;
            if (P == 0)
                return 101325d;
            double p0 = altitude;
            // When a new raw value arrives, this branch recomputes the pressure-per-altitude
            // slope. For example, with currentValue 2000 at altitude 1000, a new P of 1990 at
            // altitude 1100 gives a slope of -0.1.
            if (P != currentValue && !double.IsNaN(P) && !double.IsNaN(p0))
            {
                double p0p = p0 - previousValue;
                if (p0p == 0)
                    targetValue = 0;

                else
                    targetValue = (P - currentValue) / p0p;
                // Slopes steeper than 0.1 in either direction are treated as noise and reset to
                // zero, which turns extrapolation off until the next update.
                if (Math.Abs(targetValue) > 0.1)
                    targetValue = 0;

                previousValue = p0;
                currentValue = P;
            }
            else
            {
                // With the slope of -0.1 from above and the altitude now at 1150, this
                // extrapolates 1990 + 50 × -0.1 = 1985.
                P = currentValue + (p0 - previousValue) * targetValue;
            }

            // 47.880259 is the number of pascals in one pound per square foot.
            return P * 47.880259;
        }
    }

    public double Airspeed { get { return UnsignedOffsetP.Value; } }

    public double Altitude { get { return DoubleOffsetN.Value; } }

    public double AltitudeAboveDatum { get { return DoubleOffsetN.Value - correction; } }

    public double TemperatureKelvin
    {
        get
        {
            if (!isConnected || double.IsNaN(DoubleOffsetM.Value))
                return 288d;
            // Converts Fahrenheit to kelvin using a 273 offset, so 59 °F gives 288, the same value
            // as the disconnected default.
            return 273d + (DoubleOffsetM.Value - 32d) * 5d / 9d;
        }
    }

    /// <summary>
    /// The raw value has 8 fractional bits, so 256 reads as 1.0.
    /// </summary>
    public double BaroCorrection { get { return ShortOffsetN.Value / 256.0; } }
    /// <summary>
    /// Angles map onto the integer range through 4294836225 / 360, with the sign flipped; the setter
    /// first wraps the value into [-180,180] so that it fits the int cast after scaling.
    /// </summary>
    public double Heading { get { return IntOffsetE.Value * -360d / 4294836225; } set { IntOffsetE.Value = (int)(Math.IEEERemainder(value, 360d) * 4294836225 / -360); } }

    public double Latitude { get { return DoubleOffsetH.Value * 180 / Math.PI; } }

    public double Pitch { get { return -DoubleOffsetI.Value * 180 / Math.PI; } }

    public double Roll { get { return -DoubleOffsetJ.Value * 180 / Math.PI; } }

    /// <summary>
    /// Unlike Heading, this setter does not wrap the angle first. For example, 90 is stored as
    /// (int)(-1073709056.25) = -1073709056.
    /// </summary>
    public double Yaw { get { return IntOffsetC.Value * -360d / 4294836225; } set { IntOffsetC.Value = (int)(value * 4294836225 / -360); } }

    public double Course { get { return DoubleOffsetK.Value * 180 / Math.PI; } }

    public double MagneticCourse { get { return Course + 0.01217; } }

    public double MachNumber
    {
        get
        {
            if (!isConnected)
                return 1d;
            return UnsignedOffsetN.Value / 624d;
        }
    }

    /// <summary>
    /// A full unsigned range maps onto one turn, with no sign flip.
    /// </summary>
    public double Bearing { get { return UIntOffsetF.Value * 360d / 4294836225; } }

    /// <summary>
    /// A full 16-bit range is one turn, so 16384 reads as 90°.
    /// </summary>
    public double ClimbAngle { get { return ShortOffsetP.Value * 360 / 65536d; } }

    public double BaroAltitude
    {
        get { return heading - correction; }
        set
        {
            value += correction;
            UIntOffsetF.Value = (uint)Math.Round(value * 4294836225 / 360d);
        }
    }

    /// <summary>
    /// The value is 16.16 fixed point, so 65536 reads as 1.0.
    /// </summary>
    public double GroundSpeed { get { return UIntOffsetG.Value / 65536d; } }

    public double GroundSpeedKnots { get { return groundSpeedMps * 1.94384449; } }

    public double PowerLevel { get { return UnsignedOffsetO.Value / 20480.0; } }

    public double VerticalRate
    {
        get
        {
            // The raw rate is in 1/256 units per second and is scaled to feet per minute. For
            // example, a raw value of 256 gives 196.85. Magnitudes above 20000 are reported as 0.
            double rate = IntOffsetG.Value * 60 * 3.28084 / 256d;
            if (Math.Abs(rate) > 20000d)
                rate = 0d;
            return rate;
        }
    }

    public bool AutopilotEngaged
    {
        get
        {
            return UnsignedOffsetJ.Value == 1;
        }
        set
        {
            UnsignedOffsetI.Value = (ushort)(value ? 1 : 0);
        }
    }

    public bool FlightDirectorEngaged
    {
        get
        {
            return UnsignedOffsetK.Value == 1;
        }
        set
        {
            UnsignedOffsetK.Value = (ushort)(value ? 1 : 0);
        }
    }

    public bool ApproachMode
    {
        get
        {
            return GetBit(UIntOffsetB.Value, 7);
        }
        set
        {
            // Returns early when the requested state already matches, so no command is sent.
            // Otherwise the parameter is written before the command code.
            if (approachModeRequested == value)
                return;
            IntOffsetD.Value = value ? 1 : 0;
            FsCommandOffsetA.Value = 66831;
            isDisposed = true;
        }
    }
    private void SetBit(FsuipcOffset<uint> control, int bitIndex, bool value)
    {

        if (value)

            //set the bit
            control.Value |= (1u << bitIndex);

        else

            //clear the bit
            control.Value &= ~(1u << bitIndex);

    }

    /// <summary>
    /// Tests a single bit. ApproachMode, NavigationMode and HeadingHoldMode read bits 7, 6 and 5 of
    /// the same word.
    /// </summary>
    private bool GetBit(uint control, int bitIndex)
    {
        return (control & (1u << bitIndex)) != 0;
    }

    public bool NavigationMode
    {
        get
        {
            return GetBit(UIntOffsetB.Value, 6);
        }
        set
        {
            if (navigationModeRequested == value)
                return;
            IntOffsetD.Value = value ? 1 : 0;
            FsCommandOffsetA.Value = 66833;
            isDisposed = true;
        }
    }

    public bool HeadingHoldMode
    {
        get
        {
            return GetBit(UIntOffsetB.Value, 5);
        }
        set
        {
            if (headingHoldModeRequested == value)
                return;
            IntOffsetD.Value = value ? 1 : 0;
            FsCommandOffsetA.Value = 66827;
            isDisposed = true;
        }
    }

    /// <summary>
    /// Reports ready whenever the connection is down.
    /// </summary>
    public bool AutoThrottleReady { get { return UnsignedOffsetL.Value == 1 || !isConnected; } }

    /// <summary>
    /// The whole metres are held as an int and the fraction as a uint over uint.MaxValue. For
    /// example, 100 plus a fraction of 2^31 is about 100.5 m, which gives about 329.7 ft.
    /// </summary>
    public double AltitudeFeet { get { int v = IntOffsetA.Value;
                                   double f = UIntOffsetA.Value / (double)uint.MaxValue;
                                   return (v + f) * 3.2808399; } set { 
            // The setter rounds to whole metres and clears the fractional part, so sub-metre
            // precision is lost on write.
            double v = value / 3.2808399;
                                  IntOffsetA.Value = (int)Math.Round(v);
                                  UIntOffsetA.Value = 0;} }

    public virtual double radioAlt()
    {
        return (double)IntOffsetB.Value * 3.281 / 65536;
    }

    public void SetGearDown(bool b)
    {
        // 0 selects gear down and 16383, the full-scale channel value, selects gear up.
        IntOffsetH.Value = b ? 0 : 16383;
    }

    public bool AreAllChannelsValid()
    {
        if (!isConnected) return true;
        // Returns true while disconnected, and also when the channel collection is empty, because
        // All is true for an empty sequence.
        return IntOffsetsF.All(n => n.Value > 0);
    }

    public bool IsChannelInRange(int n)
    {
        return IntOffsetsF[n].Value > 0 && IntOffsetsF[n].Value < 16383;
    }

    public bool IsChannelSaturated(int n)
    {
        return IntOffsetsF[n].Value == 16383;
    }

    public double AltitudeMeters
    {
        get
        {
            return DoubleOffsetO.Value * 0.3048;
        }
    }
    public virtual double IASAcceleration()
    { return 0; }

    /// <summary>
    /// The latitude and longitude scale factors here match those SetPosition uses to write the
    /// same offsets.
    /// </summary>
    public double LatitudeHighPrecision { get { return LongOffsetA.Value * 90d / 4.2957189152768e16; } }

    /// <summary>
    /// The whole 64-bit range spans 360°, so 90° corresponds to 2^62.
    /// </summary>
    public double LongitudeHighPrecision { get { return LongOffsetB.Value * 360d / 18446744073709551616d; } }

    public void RestoreState(AircraftPosition2 position, bool ac)
    {
        this.lastPosition = position;
        SerializeState(position);
        if (!ac)
        {
            // The extra command is written only when ac is false. stateRestored is set in either
            // case.
            FsCommandOffsetA.Value = 65562;
            isDisposed = true;
        }
        stateRestored = true;
    }

    public void SetPosition(double latitude, double longitude, double heading)
    {
        // Uses the same scale factors as LatitudeHighPrecision, LongitudeHighPrecision and
        // Bearing, so reading back gives the values that were written.
        long latitude2 = (long)(latitude * 4.2957189152768e16 / 90d);
        long longitude2 = (long)(longitude * 18446744073709551616d / 360d);
        uint head2 = (uint)(heading * 4294836225d / 360d);
        LongOffsetA.Value = latitude2;
        LongOffsetB.Value = longitude2;
        UIntOffsetF.Value = head2;
    }

    private void SerializeState(AircraftPosition2 simData)
    {
        double alt_in_m = simData.Altitude / 3.2808399;
        int alt = (int)alt_in_m;
        // Floors the metre value so the fraction is always in [0,1). For example, -10.25 m becomes
        // alt -11 with a fraction of 0.75.
        double fraction = alt_in_m - alt;
        if (fraction < 0)
        {
            fraction += 1;
            alt--;
        }
        uint alt_frac = (uint)(4294967295d * fraction);
        // The block is 44 bytes in field order: speed, enabled flag, latitude, longitude, altitude
        // fraction, whole altitude, pitch, bank and heading. BitConverter uses host byte order.
        List<byte> bytes = new List<byte>();
        bytes.AddRange(BitConverter.GetBytes((uint)simData.Speed));
        bytes.AddRange(BitConverter.GetBytes((uint)(simData.IsEnabled ? 1 : 0)));
        bytes.AddRange(BitConverter.GetBytes((long)(simData.Latitude * 4.2957189152768e16 / 90d)));
        bytes.AddRange(BitConverter.GetBytes((long)(simData.Longitude * 18446744073709551616d / 360d)));
        bytes.AddRange(BitConverter.GetBytes(alt_frac));
        bytes.AddRange(BitConverter.GetBytes(alt));
        bytes.AddRange(BitConverter.GetBytes((int)(simData.Pitch * 4294836225d / -360d)));
        bytes.AddRange(BitConverter.GetBytes((int)(simData.Bank * 4294836225d / -360d)));
        bytes.AddRange(BitConverter.GetBytes((uint)(simData.Heading * 4294836225d / 360d)));
        RepositioningOffset.Value = bytes.ToArray();
        RepositioningOffset.SendBlock();
        EnqueueMessage("repositioning");
    }

    public double MagneticHeading
    {
        get
        {
            // While isEnabled is set, the stored value is returned instead of a live reading.
            if (isEnabled) return storedMagneticHeading;

            double angle;
            double unused;
            GetOrientationAngles(out unused, out angle);
            // Adding 360 before the modulo keeps small negative results in range. For example, -5
            // becomes 355.
            return (angle - correction + 360) % 360;
        }
    }

    public void Dispose()
    {
    }

    public virtual void SetChannelLevel(int n, int p)
    {
        // n is the percentage and p is the channel index. Integer division truncates, so 50 gives
        // 8191.
        UnsignedOffsetsH[p].Value = (ushort)(16383 * n / 100);
    }
    public virtual double GetChannelPercent(int p)
    {
        // Inverse of SetChannelLevel on the 16383 scale, so 8191 reads back as about 49.997.
        return 100 * UnsignedOffsetsH[p].Value / 16383d;
    }
    public double[] GetChannelFractions()
    {
        return new double[] { ShortOffsetsH[0].Value / 16383d,
        ShortOffsetsH[1].Value / 16383.0 };
    }

    public bool HasActiveChannels()
    {
        
        // A channel counts as active above 1000 out of 16383.
        return ShortOffsetsH[0].Value > 1000 || ShortOffsetsH[1].Value > 1000;
    }

    public bool InvalidSignal
    {
        get
       { return UnsignedOffsetM.Value == 32767; }
        set
        {
            UnsignedOffsetM.Value = (ushort)(value ? 32767 : 0);
        }

    }

    public void SetAPOFF(bool ap, bool at)
    {
        // Bit 0 carries ap and bit 1 carries at, so both set gives 3.
        byte val = (byte)((at ? 2 : 0) | (ap ? 1 : 0));

        ByteOffsetJ.Value = val;
    }
    public void SetChannelRaw(int n, ushort val)
    {
        ReadLengths[n] = val;
    }
    public virtual bool SignedIn(int n)

    { return engagedOffsets[n].Value > 0; }
    public void UpdateModeSignals(IStatusSource source)
    {
        {
              
                int appFlag;
            int throttleFlag;

            if (source.IsConnected())
            {
                // The flags are chosen in priority order: a connected source comes first, then a
                // supported one, then fuel in both slots, then fuel in slot 0 only, then the
                // fallback. For example, a supported source that is ready but not available yields
                // 2 and 2.
                appFlag = (source.IsConnected(0) || source.IsSupported()) ? 6 : 2;
                throttleFlag = (source.IsConnected(1) || source.IsSupported()) ? 6 : 3;
            }
            else if (source.IsSupported()) 
            {
                if (source.IsReady() && source.IsAvailable())
                {
                    appFlag = 16;
                    throttleFlag = 16;
                }
                else
                {
                    appFlag = source.IsAvailable() ? 3 : 2;
                    throttleFlag = source.IsReady() ? 2 : 3;
                }
            }
            else if (GetFuelWeight(0) > 0.1 && GetFuelWeight(1) > .1)
            {
                appFlag = 2;
                throttleFlag = 3;
            }
            else if (GetFuelWeight(0) > 0.1)
            {
                appFlag = 2;
                throttleFlag = 2;
            }
            else
            {
                appFlag = 3;
                throttleFlag = 3;
            }
            // Each offset is written only when its value differs, so unchanged flags are not
            // rewritten.
            if (IntOffsetK.Value != appFlag)
                IntOffsetK.Value = appFlag;
            if (IntOffsetL.Value != throttleFlag)
                IntOffsetL.Value = throttleFlag;
        }
    }
    public void SetTurnSign(bool b)
    {
        // 425 and 426 select the two turn-sign states. The message is queued after the value is
        // set.
        SignsOffset.Value = (ushort)(b ? 425 : 426);
        EnqueueMessage("signs");
    }

    public void SetWarningSign(bool b)
    {
        SignsOffset.Value = (ushort)(b ? 422 : 423);
        EnqueueMessage("signs");
    }
    public void setEngineFailure(int n, bool val)
    {
        byte ef = ByteOffsetD.Value;

        // Index 0 maps to bit 0, and any other index maps to bit 1.
        byte bit = (byte)(1 << (n == 0 ? 0 : 1));

        // Read-modify-write on the previously read byte leaves the other engine's bit unchanged.
        if (val)

            ByteOffsetD.Value = (byte)(ef | bit);

        else

            ByteOffsetD.Value = (byte)(ef & (~bit));
        EnqueueMessage("engine failure");
    }
}
