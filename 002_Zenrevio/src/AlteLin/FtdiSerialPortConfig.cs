/*
 * Abstract serial port configuration that asks HardwareManager whether the FTD2XX.DLL feature is
 * enabled.
 */
namespace AlteLin
{
	public abstract class FtdiSerialPortConfig : SerialPortConfigBase
	{
        public bool LoadFtdiLibrary()
		{
			return HardwareManager.IsFeatureEnabled("FTD2XX.DLL");
		}

        protected FtdiSerialPortConfig()
        {
        }
    }
}
