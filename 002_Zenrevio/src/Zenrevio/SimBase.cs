/*
 * Exposes aircraft state by reading and writing typed offset fields, turning raw integers into
 * degrees, hex frequency strings, quantities and flags with fixed scale factors. Setters mostly
 * use read-modify-write on shared words, so bits they don't own are kept. When
 * `HasInstructorStation` is false, several readers return fixed defaults instead of reading the
 * offset. Visibility, camera, traffic and weather calls go through `connection` when it is
 * present; with no connection they do nothing or return null, and the weather setters reset the
 * `updateTimer` cache either way.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ObdeTro;
using GalveVio;
using GalveVio.Weather;
using BeldaLor;

namespace ZenreVio
{
    public abstract partial class SimBase<T> : IDisposable, IAircraftState
        where T : IDrawTarget
    {
        /// <summary>
        /// Sets or clears only bits 0x0002 and 0x0200 and keeps the rest; for example, 0x0001 with
        /// state true and bright false becomes 0x0003.
        /// </summary>
        public void SetStatusBits(bool state, bool bright)
        {
            short value = ShortOffsetQ.Value;
            if (state)
                value |= 0x0002;
            else
                value &= ~0x0002;
            if (bright)
                value |= 0x0200;
            else
                value &= ~0x0200;
            ShortOffsetQ.Value = value;
        }

        /// <summary>
        /// Writes 1 or 0 and then queues "squawk" so the change is sent on; `SetTransponderStandby`
        /// does the same with the second offset.
        /// </summary>
        public void SetTransponderEnabled(bool state)
        {
            SquawkOffsetA.Value = (byte) ((state) ? 1 : 0);
            EnqueueMessage("squawk");
        }

        public void SetTransponderStandby()
        {
            SquawkOffsetB.Value = 1;
            EnqueueMessage("squawk");
        }

        /// <summary>
        /// Elevation is the arctangent of z over the horizontal length, and bearing is atan2(y, x),
        /// both in degrees; x=1, y=1, z=0 gives elevation 0 and bearing 45.
        /// </summary>
        public void GetOrientationAngles(out double elevation, out double bearing)
        {
            var xm = DoubleOffsetsC[0].Value;
            var ym = DoubleOffsetsC[1].Value;
            var zm = DoubleOffsetsC[2].Value;
            var distc = xm * xm + ym * ym;
            elevation = Math.Atan(zm / Math.Sqrt(distc)) * 180.0 / Math.PI;
            bearing = Math.Atan2(ym, xm) * 180.0 / Math.PI;
        }

        public double GetVectorX() => DoubleOffsetsC[0].Value;

        public double GetVectorY() => DoubleOffsetsC[1].Value;

        public double GetVectorZ() => DoubleOffsetsC[2].Value;

        /// <summary>
        /// Without an instructor station the reading is fixed at 15.0; otherwise the raw value is
        /// divided by 256, so 3840 gives 15.0.
        /// </summary>
        public double GetAmbientReading()
        {
            if (!HasInstructorStation)
                return 15.0;
            return ShortOffsetO.Value / 256.0;
        }

        /// <summary>
        /// Falls back to mode 3 when there is no instructor station.
        /// </summary>
        public int GetIndicatorMode() => HasInstructorStation ? IntOffsetN.Value : 3;

        public void SetSelectedIndex(int value)
        {
            IntOffsetM.Value = value;
        }

        /// <summary>
        /// The raw value holds hundredths, so 1000 reads as 10.0; `SetVisibility` stores the same
        /// scale.
        /// </summary>
        public double getVisibility()
        {
            return UnsignedOffsetQ.Value / 100.0;
        }

        /// <summary>
        /// With a connection present, the value goes to `connection.Plot` at the current position,
        /// scaled by 1609.34 and rounded (10 gives 16093), and the offset is not written. Without
        /// one, 10.5 is stored as 1050.
        /// </summary>
        public void SetVisibility(double value)
        {
            if (connection != null)
            {
                float CAMlatitude  = (float)PositionLatitude;
                float CAMlongitude = (float)PositionLongitude;

                connection.Plot(CAMlatitude, CAMlongitude, (int)Math.Round(value * 1609.34));
                return;
            }

            UnsignedOffsetQ.Value = (ushort)Math.Round(value * 100.0);
        }

        public byte GetStatusByte(int index)
        {
            return PrimaryByteOffsetsC[index].Value;
        }

        /// <summary>
        /// Index 0 tests bit 0x0008 and any other index tests 0x0800.
        /// </summary>
        public bool HasAnnunciatorFlag(int index)
        {
            return (ShortOffsetA.Value & (index == 0 ? 0x0008 : 0x0800)) != 0;
        }

        /// <summary>
        /// Index 0 tests bit 0x0002 and any other index tests 0x0004; `GetIdentifierText` uses this
        /// to hide identifiers.
        /// </summary>
        public bool HasSwitchFlag(int index)
        {
            return (ShortOffsetA.Value & (index == 0 ? 0x0002 : 0x0004)) != 0;
        }

        public bool IsEnabledAt(int index)
        {    
            return PrimaryByteOffsetsB[index].Value != 0;
        }

        public byte GetModeByte(int index)
        {
            return PrimaryByteOffsetsA[index].Value;
        }

        public float GetHeadingDegrees(int index)
        {
            // Maps the 16-bit range onto 0–360 degrees and turns it by 180: raw 0 gives 180, and
            // raw 32768 gives 0.
            return (UnsignedOffsetsC[index].Value * 360 / 65536f + 180) % 360;
        }

        public float GetRawAngleDegrees(int index)
        {
            // Same 16-bit-to-degrees scale with no rotation; 16384 gives 90.
            return UnsignedOffsetsA[index].Value * 360 / 65536f;
        }

        public double GetScaledRange(int index)
        {
            // Raw tenths; 125 gives 12.5.
            return UnsignedOffsetsB[index].Value / 10d;
        }

        /// <summary>
        /// Returns 0 when flag bit 0x08 is set or bit 0x80 is clear, and when both stored
        /// coordinates are zero. Otherwise it takes the distance from the current position and adds
        /// a term that depends on the tangent of that entry's angle.
        /// </summary>
        public double GetRelativeHeight(int index)
        {
            var flags = PrimaryByteOffsetsC[index].Value;
            if ((flags & 0x0008) != 0 ||
                (flags & 0x80) == 0)
            {
                return 0;
            }

            var x = IntOffsetsC[index].Value;
            var y = IntOffsetsD[index].Value;
            if (x == 0 && y == 0)
            {
                return 0;
            }

            // The long literals make the products 64-bit so large int values don't overflow;
            // x=10001750 gives 90.0, and y=2^31 gives 180.0.
            var latitude = x * 90L / 10001750d;
            var longitude = y * 360L / (65536d * 65536d);
            var lat = PositionLatitude;
            var lng = PositionLongitude;

            // Converts the raw angle to radians using the 16-bit-to-360 scale, so 16384 is a
            // quarter turn.
            var trackHeight = 0.0032915742282904224 / Math.Tan(Math.PI * ShortOffsetsA[index].Value * 360 / (65536 * 180));

            return AngleMath.GetDistance(lat, lng, latitude, longitude) + trackHeight;
        }

        public double[] GetAltitudeAndHeading(int index)
        {
            // Returns two items: the first offset times 3.28084, and the raw angle in degrees,
            // where 16384 gives 90.
            return new double[] { IntOffsetsE[index].Value * 3.28084, ShortOffsetsA[index].Value * 360 / 65536d };
        }

        public double GetLeverPosition(int index)
        {
            // Raw 127 gives 2.5.
            return FloatOffsetsA[index].Value * 2.5 / 127;
        }

        public double GetTrimPosition2(int index)
        {
            // Raw 119 gives 2.5.
            return FloatOffsetsB[index].Value * 2.5 / 119;
        }

        public string FormatFrequency(int index)
        {
            // Index 1 is moved to 2 so that each call reads a pair of entries, (0,1) or (2,3).
            if (index == 1)
                index = 2;

            var b1 = UnsignedOffsetsF[index].Value;
            var b2 = UnsignedOffsetsF[index + 1].Value;
            if (b1 == 0 && b2 == 0)
            {
                return "";
            }
            // Builds hex digits as the high byte of b2, then b1 padded to three digits, a dot, and
            // the low byte of b2; b1=0x123 and b2=0x0245 give "2123.45".
            var buf = (b2 >> 8).ToString("x") + b1.ToString("x").PadLeft(3, '0') + "." + (b2 & 0xff).ToString("x");
            return buf;
        }

        public string GetFrequencyText()
        {
            if (FrequencyOffset.Value == 0)
                return "";
            // Formats the raw value as four hex digits, so 0x0700 gives "0700"; a raw zero gives
            // an empty string.
            return FrequencyOffset.Value.ToString("x").PadLeft(4, '0');
        }

        public string GetIdentifierText(int index)
        {
            // Identifiers 0 and 1 are shown only while their switch flag is set; an empty string
            // is also turned into null, so callers get one value for both cases.
            if (index < 2 && !HasSwitchFlag(index))
                return null;
            string result = StringOffsets[index].Value;
            if (result != null && result.Length == 0)
                return null;
            return result;
        }

        public string FormatRadioFrequency(int index, bool primary)
        {
            // Non-primary frequencies are stored two entries after the primary ones.
            if (!primary)
                index += 2;

            if (UnsignedOffsetsD[index].Value == 0)
                return "";

            var b1 = UnsignedOffsetsD[index].Value.ToString("x").PadLeft(4, '0');
            // Reads the four hex digits as the tail of a frequency that starts with 1; 0x2345
            // gives "123.45".
            var result = "1" + b1.Substring(0, 2) + "." + b1.Substring(2);
            return result;
        }

        public virtual string FormatRadioFrequencyRounded(int index, bool primary)
        {
            if (!primary)
                index += 2;

            if (UnsignedOffsetsE[index].Value == 0)
                return "";
            else
            {
                var b1 = UnsignedOffsetsE[index].Value.ToString("x").PadLeft(4, '0');
                var result = "1" + b1.Substring(0, 2) + "." + b1.Substring(2);
                // Adds a third decimal digit: "122.72" becomes "122.725" and "122.70" becomes
                // "122.700".
                if (result.EndsWith("7") || result.EndsWith("2"))
                    result += "5";
                else
                    result += "0";
                return result;
            }
        }

        public int GetSelectorValue(int index)
        {
            return ShortOffsetsJ[index].Value;
        }

        public void SetSelectorValue(int index, short value)
        {
            ShortOffsetsJ[index].Value = value;
        }

        public double[] GetCoordinateBounds()
        {
            // Both corners use the same scales as `GetRelativeHeight`; the result order is lat1,
            // lng1, lat2, lng2, and a longitude raw value of 2^30 gives 90.
            var lat1 = IntOffsetsA[0].Value * 90L / 10001750d;
            var lng1 = IntOffsetsB[0].Value * 360L / (65536d * 65536d);
            var lat2 = IntOffsetsA[1].Value * 90L / 10001750d;
            var lng2 = IntOffsetsB[1].Value * 360L / (65536d * 65536d);
            return new[] {lat1, lng1, lat2, lng2 };
        }

        /// <summary>
        /// The first non-zero entry decides the level (1, 2 or 3), so lower indices take priority;
        /// all zero gives 0.
        /// </summary>
        public int GetWarningLevel()
        {
            if (ShortOffsetsI[0].Value != 0) return 1;
            if (ShortOffsetsI[1].Value != 0) return 2;
            if (ShortOffsetsI[2].Value != 0) return 3;
            return 0;
        }

        /// <summary>
        /// Returns 1013 when there is no instructor station.
        /// </summary>
        public double GetBarometricPressure() => HasInstructorStation ? DoubleOffsetA.Value : 1013;

        /// <summary>
        /// Raw sixteenths; 800 gives 50.0. The setter truncates, so 10.99 is stored as 175.
        /// </summary>
        public double GetFuelLevel() => UnsignedOffsetH.Value / 16.0;

        public void SetFuelLevel(double value)
        {
            UnsignedOffsetH.Value = (ushort)(value * 16.0);
        }

        /// <summary>
        /// Caches the state in `LastStatuses` so `GetFuelCutoff` can answer before live data
        /// arrives, then writes 1 or 0 to one offset and 1&lt;&lt;14 (16384) or 0 to the other.
        /// </summary>
        public void setFuelCutoff(int index, bool state, bool useCutOff)
        {
            LastStatuses[index] = state;
            if (useCutOff)
                isSyncing = true;
            IntOffsetsG[index].Value = state ? 1 : 0;
            UnsignedOffsetsK[index].Value = (ushort)(state ? 1 << 14 : 0);
        }

        public bool GetFuelCutoff(int index)
        {
            // Answers from the cached state until `hasLiveData` is set.
            if (!hasLiveData)
                return LastStatuses[index] == true;
            return IntOffsetsG[index].Value == 1;
        }

        /// <summary>
        /// Converts stored radians to degrees.
        /// </summary>
        public double GetLatitudeDegrees() => DoubleOffsetG.Value * 180.0 / Math.PI;

        public double GetLongitudeDegrees() => DoubleOffsetF.Value * 180.0 / Math.PI;

        public double GetTrackDegrees() => DoubleOffsetB.Value * 180.0 / Math.PI;

        /// <summary>
        /// The base version maps no extra feedback to a bit, so `IsSystemActive` reports false for
        /// those cases unless a subclass overrides it.
        /// </summary>
        protected virtual bool TryGetSystemBit(GlobalEntityEnum feedback, out int bit)
        {
            bit = 0;
            return false;
        }

        public bool IsSystemActive(GlobalEntityEnum feedback)
        {
            int b;

            switch (feedback)
            {
            case GlobalEntityEnum.S_ASP_VHF_1_SEND:
                b = 7;
                break;
            case GlobalEntityEnum.S_ASP_VHF_2_SEND:
                b = 6;
                break;
            case GlobalEntityEnum.S_ASP_MARKER_REC:
                b = 2;
                break;
            case GlobalEntityEnum.S_ASP_ADF_1_REC:
                b = 0;
                break;
            
            case GlobalEntityEnum.S_ASP_VHF_1_REC:
                // The two receive checks share bit 0x20 with a send bit each, so a byte of 0x20
                // reads both receivers as active and both senders as inactive.
                return (ByteOffsetK.Value & 0xa0) != 0;
            
            case GlobalEntityEnum.S_ASP_VHF_2_REC:
                return (ByteOffsetK.Value & 0x60) != 0;
            
            default:
                if (!TryGetSystemBit(feedback, out b))
                    return false;
                break;
            }
            return (ByteOffsetK.Value & (1 << b)) != 0;
        }

        /// <summary>
        /// Does nothing unless `InvokeBridge.IsActive`. It overwrites the whole byte, so bits set
        /// elsewhere (marker, ADF) are cleared.
        /// </summary>
        public void UpdateVhfStatus(List<GlobalEntityEnum> states)
        {
            if (!InvokeBridge.IsActive) return;
            var val = 0;
            if (states.Contains(GlobalEntityEnum.S_ASP_VHF_1_SEND))
            {
                val |= 0x80;
            }

            if (states.Contains(GlobalEntityEnum.S_ASP_VHF_2_SEND))
            {
                val |= 0x40;
            }

            // 0x20 is set only when both receivers are listed. With {VHF_1_SEND, VHF_1_REC} the
            // byte is 0x80, so `IsSystemActive` reads VHF_1_REC as true through 0xa0 and VHF_2_REC
            // as false.
            if (states.Contains(GlobalEntityEnum.S_ASP_VHF_1_REC)
                && states.Contains(GlobalEntityEnum.S_ASP_VHF_2_REC))
            {
                val |= 0x20;
            }

            ByteOffsetK.Value = (byte)val;
        }

        /// <summary>
        /// A fraction scaled to percent; 0.75 gives 75.
        /// </summary>
        public double GetThrustPercent() => ThrustOffset.Value * 100.0;

        public Quantity GetDistanceValue()
        {
            return Quantity.FromValue(DoubleOffsetP.Value);
        }

        public Quantity GetSpeedValue()
        {
            return Quantity.FromValue(DoubleOffsetQ.Value);
        }

        /// <summary>
        /// Records are 48 bytes apart, with a double at the start and a 16-byte ASCII label at byte
        /// 32. With an index, that record's double is returned whatever its label. Without one, the
        /// count must be between 1 and 50, and only records whose label contains "Baggage" are
        /// summed.
        /// </summary>
        public Quantity GetPayloadValue(int? index)
        {
            var totalBagWeight = 0.0;
            if (index.HasValue)
            {
                var offset = index.Value * 48;
                var reading = BitConverter.ToDouble(ByteArrayOffsetA.Value, offset);
                totalBagWeight += reading;
            }
            else if (IntOffsetJ.Value > 0 && IntOffsetJ.Value <= 50)
            {
                for (var i = 0; i < IntOffsetJ.Value; ++i)
                {
                    var offset = i * 48;
                    // 2400 is 50 records of 48 bytes, so the loop stops there.
                    if (offset >= 2400) break;
                    var reading = BitConverter.ToDouble(ByteArrayOffsetA.Value, offset);
                    var string_data = Encoding.ASCII.GetString(ByteArrayOffsetA.Value, offset + 32, 16);
                    if (string_data.Contains("Baggage")) totalBagWeight += reading;
                }
            }

            return Quantity.FromValue(totalBagWeight);
        }

        public void SetRecordValue(int index, Quantity data)
        {
            var off = index * 48;
            // Nothing is written while `ByteOffsetL` is non-zero or when there is no instructor
            // station.
            if (ByteOffsetL.Value != 0 || !HasInstructorStation)
                return;

            // Overwrites the 8 bytes of the double at the start of the record, then assigns the
            // array back to the offset so the change is written.
            var value = BitConverter.GetBytes(data.Value);
            var snap = ByteArrayOffsetA.Value;
            Array.Copy(value, 0, snap, off, value.Length);
            ByteArrayOffsetA.Value = snap;
        }

        /// <summary>
        /// The same walk as `GetPayloadValue`, summing records whose label does not contain
        /// "Baggage"; a count of zero or less gives 0.
        /// </summary>
        public Quantity GetNonBaggageWeight()
        {
            double totalBagWeight = 0;
            for (var i = 0; i < IntOffsetJ.Value; ++i)
            {
                var offset = i * 48;
                if (offset >= 2400) break;
                var reading = BitConverter.ToDouble(ByteArrayOffsetA.Value, offset);
                var string_data = Encoding.ASCII.GetString(ByteArrayOffsetA.Value, offset + 32, 16);
                // sum non-baggage
                if (!string_data.Contains("Baggage")) totalBagWeight += reading;
            }
            return Quantity.FromValue(totalBagWeight);
        }

        /// <summary>
        /// The connection-backed setters and commands below do nothing when `connection` is null.
        /// </summary>
        public void SetFlightData(FlightData value)
        {
            if (connection == null) return;
            connection.FlightData = value;
        }

        public void SetTitle(string value)
        {
            if (connection == null) return;
            connection.Title = value;
        }

        /// <summary>
        /// Reports false for every aircraft when there is no connection; `GetTrafficObjects`
        /// returns null in that case.
        /// </summary>
        public bool IsTrafficTracked(TCASAircraft tcasAircraft) => connection != null && connection.IsTrafficTracked(tcasAircraft);

        public AiTrafficObject[] GetTrafficObjects() => connection?.GetTrafficObjects();

        public void RepositionAircraft(RepositionData repositionData, string AiFile=null, Action<uint> aiEntryCreator=null) 
        {
            if (connection == null) return;
            connection.RepositionAircraft(repositionData, AiFile, aiEntryCreator); 
        }

        public void RemoveTraffic(uint requestId) 
        {
            if (connection == null) return;
            connection.RemoveTraffic(requestId); 
        }

        public void SetCameraPov(CameraPov value)
        {
            if (connection == null) return;
            connection.CameraPov = value;
        }

        /// <summary>
        /// Builds the report at the current position once the weather service is ready; until then
        /// the `updateTimer` supplies its unavailable report.
        /// </summary>
        public CloudReport GetCloudReport() =>
            WeatherReportService.Instance.CheckReady() ? 
                WeatherReportService.Instance.BuildReport(PositionLatitude, PositionLongitude) :
                updateTimer.GetCloudReportUnavailable();

        /// <summary>
        /// The weather lookups return null and the request methods never call their callback when
        /// there is no connection.
        /// </summary>
        public Observation GetStationObservation(string icao) => connection?.GetStationObservation(icao);
   
        public void RequestMetar(string icao, Action<string> action) => connection?.RequestMetar(icao, action);

        public Observation GetObservationNear(double lat, double lng)
        {
            return connection?.GetObservationNear(lat, lng);
        }

        public virtual void RequestWeatherNear(double lat, double lng, Action<string> action) 
        {            
            connection?.RequestWeatherNear(lat, lng, action);            
        }

        public Observation GetObservationAtAltitude(double latitude, double longitude, double altitude) 
        {
            return connection?.GetObservationAtAltitude(latitude, longitude, altitude);
        }
    
        public virtual void RequestObservationAtAltitude(double latitude, double longitude, double altitude, Action<string> action) 
        {
            connection?.RequestObservationAtAltitude(latitude, longitude, altitude, action);
        }

        /// <summary>
        /// The cache is reset even when there is no connection, so the next read does not use an
        /// old report.
        /// </summary>
        public void SetWeatherObservation(Observation observation) 
        {
            connection?.SetWeatherObservation(observation);
            updateTimer.ResetWeatherCache();
        }

        public void ReloadWeather(string icao) {
            connection?.ReloadWeather(icao);
            updateTimer.ResetWeatherCache();
        }
    }
}
