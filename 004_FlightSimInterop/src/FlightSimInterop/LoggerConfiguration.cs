/*
 * Holds one process-wide factory delegate for creating ILogWriter instances.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace FlightSimInterop
{
    internal static class LoggerConfiguration
    {
		/// <summary>
		/// Stays null until some caller assigns it.
		/// </summary>
		public static Func<ILogWriter> LoggerFactory;
    }
}
