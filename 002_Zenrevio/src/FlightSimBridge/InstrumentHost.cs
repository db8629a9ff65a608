/*
 * Exposes one InstrumentHost through GetInstance; EnsureInitialized reads it so the lookup runs.
 */
namespace FlightSimBridge
{
	internal class InstrumentHost : InstrumentBase
	{

		public static InstrumentHost Instance
		{
			get { return GalbeRiaBoeingGlareShield.GetInstance<InstrumentHost>(); }
		}

		public static void EnsureInitialized()
		{
			_ = Instance;
		}
	}
}
