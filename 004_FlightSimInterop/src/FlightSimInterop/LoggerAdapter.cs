/*
 * Wraps an ILeveledLogger behind the ILogWriter interface, keeping the logger given at
 * construction in a read-write Log2 property.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace FlightSimInterop
{
    internal partial class LoggerAdapter : ILogWriter
    {
        private ILeveledLogger logger;
        public ILeveledLogger Log2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return logger;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                logger = value;
            }
        }

		public LoggerAdapter(ILeveledLogger logger)
		{
			// Goes through the property setter, so Log2 returns this logger until something
			// reassigns it.
			Log2 = logger;
		}
	}
}
