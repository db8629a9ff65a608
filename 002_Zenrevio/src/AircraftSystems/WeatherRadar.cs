/*
 * Provides one shared weather radar that answers cloud queries and loads a stored radar state into
 * a set of tagged values. A cloud report comes from the prerendered intensity when
 * useCloudIntensity is set, otherwise from a ControlLoadingService call fed with the aircraft's
 * current latitude, longitude and altitude. IsWeatherActive reads the resource named by fileName
 * and copies fixed byte offsets into fourteen tagged values bound to
 * FsuipcHardwareProvider.Instance. The constructor publishes itself as the shared instance, so
 * later Instance reads return the same object.
 */
using System;
using ObdeTro;

namespace AircraftSystems
{
    partial class WeatherRadar
    {
        public static ushort SignalCode;

        private ObdeTro.PrerenderedCloudIntensity cloudIntensity;
        private bool useCloudIntensity;

        /// <summary>
        /// Returns the RADALT_SYSTEM_EXIST client variable as given.
        /// </summary>
        public static bool IsRadarAvailable
        {
            get { return Client.Variableslist["RADALT_SYSTEM_EXIST"]; }
        }
        /// <summary>
        /// Returns current, building a new WeatherRadar only when none exists yet, so callers
        /// share state through this property.
        /// </summary>
        public static WeatherRadar Instance
        {
            get { return current ?? new WeatherRadar(); }
        }

        private static WeatherRadar current;

        public ObdeTro.CloudReport GetCloudReport(double f, double g)
        {
            // The first two arguments pass through unchanged on both paths; only the second path
            // needs position data, scaling latitude and longitude by Module1.DEG2RAD and altitude
            // by Module1.FEET.
            if(useCloudIntensity)
                return new CloudReport(this.cloudIntensity, f, g);
            else
                return ControlLoadingService.Kcr260_GetCloudReport(f, g,
                    Client.Variableslist["CURRENT_LATITUDE"] / Module1.DEG2RAD,
                    Client.Variableslist["CURRENT_LONGITUDE"] / Module1.DEG2RAD,
                    Client.Variableslist["CURRENT_ALTITUDE"] * Module1.FEET, false);
        }

        /// <summary>
        /// Each field's suffix is the file offset it is filled from in IsWeatherActive, and its
        /// type sets how many bytes it takes: a byte takes 1, a ushort or Int16 takes 2, a float
        /// takes 4.
        /// </summary>
        private TaggedValue<byte> data04 = new TaggedValue<byte>(FsuipcHardwareProvider.Instance, "ASN", 34304, 0, false);
        private TaggedValue<ushort> data06 = new TaggedValue<ushort>(FsuipcHardwareProvider.Instance, "ASN", 34306, 0, false);
        private TaggedValue<Int16> data08 = new TaggedValue<Int16>(FsuipcHardwareProvider.Instance, "ASN", 34308, 0, false);
        private TaggedValue<Int16> data0A = new TaggedValue<Int16>(FsuipcHardwareProvider.Instance, "ASN", 34310, 0, false);
        /// <summary>
        /// This float covers bytes 0x2C to 0x2F, so data30 starts right after it at 0x30.
        /// </summary>
        private TaggedValue<float> data2C = new TaggedValue<float>(FsuipcHardwareProvider.Instance, "ASN", 34344, 0, false);
        private TaggedValue<float> data30 = new TaggedValue<float>(FsuipcHardwareProvider.Instance, "ASN", 34348, 0, false);
        private TaggedValue<Int16> data34 = new TaggedValue<Int16>(FsuipcHardwareProvider.Instance, "ASN", 34352, 0, false);
        private TaggedValue<ushort> data20 = new TaggedValue<ushort>(FsuipcHardwareProvider.Instance, "ASN", 34332, 0, false);
        private TaggedValue<ushort> data24 = new TaggedValue<ushort>(FsuipcHardwareProvider.Instance, "ASN", 34336, 0, false);
        private TaggedValue<Int16> data22 = new TaggedValue<Int16>(FsuipcHardwareProvider.Instance, "ASN", 34334, 0, false);
        private TaggedValue<Int16> data26 = new TaggedValue<Int16>(FsuipcHardwareProvider.Instance, "ASN", 34338, 0, false);
        private TaggedValue<byte> data28 = new TaggedValue<byte>(FsuipcHardwareProvider.Instance, "ASN", 34340, 0, false);
        private TaggedValue<float> data0C = new TaggedValue<float>(FsuipcHardwareProvider.Instance, "ASN", 34312, 0, false);
        private TaggedValue<float> data10 = new TaggedValue<float>(FsuipcHardwareProvider.Instance, "ASN", 34316, 0, false);

        /// <summary>
        /// Assigning current here is what keeps Instance from building a second radar once any
        /// instance exists.
        /// </summary>
        public WeatherRadar()
        {
            current = this;
        }

        private string fileName = "radar.bin";

        /// <summary>
        /// Reports setup as pending only while data04 has not been built.
        /// </summary>
        private bool SetupPending()
        {
            if (this.data04 != null)
                return false;

            return true;
        }

        /// <summary>
        /// Answers true without touching the resource while setup is pending, false when the
        /// resource is missing, and otherwise true only after all fourteen values have been read.
        /// </summary>
        public bool IsWeatherActive()
        {
            if (SetupPending())
                return true;

            if (null == ResourceStore.Find(fileName))
                return false;

            // Open runs before the try, so an exception from it goes to the caller instead of the
            // catch, and the finally then does not close e.
            ResourceStore.Entry e = Open(ResourceStore.Get(fileName));
            try
            {
                // The short at 0x34 needs 0x34 + 2 = 54 bytes. A shorter file throws and lands in
                // the catch. Values already assigned by then keep their new contents.
                byte[] z = e.ReadBytes(e.Length);

                // Single bytes are indexed directly; multi-byte values are decoded with
                // BitConverter at their own offsets, so the assignment order does not affect the
                // values read.
                data04.Value = z[0];
                data06.Value = BitConverter.ToUInt16(z, 0x02);
                data08.Value = BitConverter.ToInt16(z, 0x04);
                data0A.Value = BitConverter.ToInt16(z, 0x06);
                data2C.Value = BitConverter.ToSingle(z, 0x2c);
                data30.Value = BitConverter.ToSingle(z, 0x30);
                data34.Value = BitConverter.ToInt16(z, 0x34);
                data20.Value = BitConverter.ToUInt16(z, 0x20);
                data24.Value = BitConverter.ToUInt16(z, 0x24);
                data22.Value = BitConverter.ToInt16(z, 0x22);
                data26.Value = BitConverter.ToInt16(z, 0x26);
                data28.Value = z[0x28];
                data0C.Value = BitConverter.ToSingle(z, 0x0c);
                data10.Value = BitConverter.ToSingle(z, 0x10);
            }
            catch(Exception ex) { globalLogger.Error(ex); return false; }
            finally { e.Close(); }

            // Reached only when every read succeeded; a failure logs, returns false, and still
            // closes the entry in the finally.
            return true;
        }
    }
}
