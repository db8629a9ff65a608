/*
 * Subclasses SerialPort, passing the port name, baud rate, parity, data bits and stop bits
 * straight to the base constructor. Read, FlushPending, ResetLink and the Dispose override each
 * fetch a delegate by a fixed key, call it with this port, and rethrow any exception unchanged.
 */
using System;
using System.IO.Ports;

namespace Dispatch
{
    internal class ExtendedSerialPort : SerialPort
    {
        public ExtendedSerialPort(String portName, Int32 baudRate, Parity parity, Int32 dataBits, StopBits stopBits) : base(portName, baudRate, parity, dataBits, stopBits)
        {
        }

        /// <summary>
        /// Two-argument overload with no offset, separate from SerialPort.Read(byte[], int, int);
        /// it returns the delegate's Int32 result.
        /// </summary>
        public Int32 Read(Byte[] buffer, Int32 count)
        {
            try
            {
                return ((ReadFunc)Module1.Invoke.Invoke(3570))(this, buffer, count);
            }
            catch
            {
                throw;
            }

        }

        public void FlushPending()
        {
            try
            {
                ((FlushAction)Module1.Invoke.Invoke(3571))(this);
            }
            catch
            {
                throw;
            }

        }

        public void ResetLink()
        {
            try
            {
                ((ResetAction)Module1.Invoke.Invoke(3572))(this);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Forwards the disposing flag, with this port, to the delegate fetched under its key.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            try
            {
                ((DisposeAction)Module1.Invoke.Invoke(3573))(this, disposing);
            }
            catch
            {
                throw;
            }

        }

        private delegate Int32 ReadFunc(ExtendedSerialPort port, Byte[] buffer, Int32 count);
        private delegate void FlushAction(ExtendedSerialPort port);
        private delegate void ResetAction(ExtendedSerialPort port);
        private delegate void DisposeAction(ExtendedSerialPort port, Boolean disposing);

    }
}
