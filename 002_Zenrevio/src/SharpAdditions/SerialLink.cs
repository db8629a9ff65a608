/*
 * A SerialPort subclass whose constructor passes every port setting unchanged to the base class.
 */
using System.IO.Ports;

namespace SharpAdditions
{
    public class SerialLink : SerialPort
    {
        public SerialLink(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
            : base(portName, baudRate, parity, dataBits, stopBits)
        {
        }
    }
}
