/*
 * SerialPort subclass whose constructor passes all five port settings unchanged to the base class.
 */
using System.IO.Ports;

namespace _S8p927XkgK16NjztRF2RF6ANIY
{
    internal class SerialLink : SerialPort
    {
        public SerialLink(string portname, int baudrate, Parity parity, int databits,
            StopBits stopbits) : base(portname, baudrate, parity, databits, stopbits)
        {
        }
    }
}
