using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace CyvoTor
{
    /// <summary>
    /// A serial port that survives the device being unplugged: the base stream is kept from being
    /// disposed twice when the port goes away under it.
    /// </summary>
    public class SafeSerialPort : SerialPort
    {
        public SafeSerialPort(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
            : base(portName, baudRate, parity, dataBits, stopBits)
        {
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                base.Dispose(disposing);
            }
            catch (ObjectDisposedException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }

    /// <summary>
    /// Base of the serial-port drivers: opens the port (enable), writes text commands, one at a
    /// time msecWriteDelay apart, raises onDataReceived when data comes in and onPoll on every
    /// round of its writer thread.
    /// </summary>
    public class RS232
    {
        public delegate void pollDelegate();

        public event pollDelegate onDataReceived;
        public event pollDelegate onPoll;

        /// <summary>Pause after each write, in milliseconds.</summary>
        public int msecWriteDelay;
        /// <summary>Wait for an answer (data received) after each write before the next one.</summary>
        public bool haltAfterWrite;
        /// <summary>Whether the device takes writes; a driver that waits for its device's answer clears it until then.</summary>
        public bool clearToWrite = true;

        /// <summary>The serial port's name (COM1...).</summary>
        public string port;
        private SafeSerialPort serialPort;
        private string name;
        private string status = "not open";
        private readonly Queue<string> pending = new Queue<string>();
        private readonly AutoResetEvent answered = new AutoResetEvent(false);
        private Thread writer;
        private volatile bool closing;

        protected RS232()
        {
        }

        protected RS232(string port, string name, int baudRate, StopBits stopBits)
        {
            enable(port, name, baudRate, 8, Parity.None, stopBits);
        }

        public bool isEnabled
        {
            get { return serialPort != null && serialPort.IsOpen; }
        }

        public void enable(string port, string name, int baudRate, int dataBits, Parity parity, StopBits stopBits)
        {
            this.name = name;
            this.port = port;
            try
            {
                serialPort = new SafeSerialPort(port, baudRate, parity, dataBits, stopBits);
                serialPort.DataReceived += (sender, e) =>
                {
                    answered.Set();
                    onDataReceived?.Invoke();
                };
                serialPort.Open();
                status = port + " open";
            }
            catch (Exception ex)
            {
                status = port + ": " + ex.Message;
                BeldaLor.Log.log(name, ex);
                return;
            }
            writer = new Thread(writeLoop) { IsBackground = true, Name = name + " writer" };
            writer.Start();
        }

        /// <summary>Queues a command for the port.</summary>
        public virtual void write(string message)
        {
            lock (pending)
                pending.Enqueue(message);
        }

        /// <summary>Writes raw bytes to the port at once.</summary>
        public void write(byte[] data)
        {
            try
            {
                if (serialPort != null && serialPort.IsOpen)
                    serialPort.Write(data, 0, data.Length);
            }
            catch (Exception ex)
            {
                BeldaLor.Log.log(name, ex);
            }
        }

        public string ReadExisting()
        {
            return serialPort != null && serialPort.IsOpen ? serialPort.ReadExisting() : "";
        }

        /// <summary>A tree node that shows the port and its state.</summary>
        public TreeNode getInfoNode()
        {
            return new TreeNode(name + " (" + status + ")");
        }

        public virtual void close()
        {
            closing = true;
            if (serialPort != null)
                serialPort.Close();
        }

        private void writeLoop()
        {
            while (!closing)
            {
                onPoll?.Invoke();
                if (!clearToWrite)
                {
                    Thread.Sleep(Math.Max(msecWriteDelay, 10));
                    continue;
                }
                string message = null;
                lock (pending)
                    if (pending.Count > 0)
                        message = pending.Dequeue();
                if (message == null)
                {
                    Thread.Sleep(Math.Max(msecWriteDelay, 10));
                    continue;
                }
                try
                {
                    serialPort.Write(message);
                }
                catch (Exception ex)
                {
                    BeldaLor.Log.log(name, ex);
                }
                if (haltAfterWrite)
                    answered.WaitOne(1000);
                if (msecWriteDelay > 0)
                    Thread.Sleep(msecWriteDelay);
            }
        }
    }
}
