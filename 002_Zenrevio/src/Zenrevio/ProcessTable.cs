/*
 * Drives a USB FTDI device through two background threads that share the _dev handle. The receive
 * thread starts in the constructor. While no device is open, it tries every 5 seconds to open one
 * by serial number. Once a device is open, it reads incoming bytes into a growing buffer and hands
 * that buffer to the overridable ingest. Each successful open also starts a transmit thread.
 * Connect calls queue bytes in actions and wake that thread, which writes them out and drops what
 * was sent. Connect(byte, byte) uses connExists to skip a key/value pair identical to the last one
 * sent.
 */
using FTD2XX_NET;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace ZenreVio
{
    /// <summary>
    /// Base class for FTDI devices that receive and transmit data on background threads.
    /// </summary>
    class ProcessTable
    {
        /// <summary>
        /// Init this instance.
        /// </summary>
        /// <param name="displayTarget">Device description; its second word is the FTDI serial number.</param>
        /// <param name="options">Hardware entry name.</param>
        /// <param name="generatorActive">Baud rate.</param>
        internal ProcessTable(string displayTarget, string options, int generatorActive)
        {
            filename = options;
            defBaud = generatorActive;

            // Split() with no arguments splits on whitespace, so "Name ABC123" gives firstLock
            // "ABC123". A single word leaves firstLock null.
            string[] s = displayTarget.Split();
            if (s.Length > 1)
                firstLock = s[1];

            configNode = new CyvoTor.HardwareEntry(filename, SelectionConverter.parentNames, firstLock, 0xffff, 0xffff,
                    true, false, false, 0, 0);

            // The thread starts only after the fields above are set, because addressHandle reads
            // _dev and firstLock at once.
            _thread = new Thread(addressHandle);
            _thread.IsBackground = true;
            _thread.Start();
        }
        internal string firstLock;

        #region FTDI Device Implementation

        AutoResetEvent windowEvent = new AutoResetEvent(false);
        AutoResetEvent dlgHandle = new AutoResetEvent(false);
        List<byte> actions = new List<byte>();
        /// <summary>
        /// Holds the last value sent for each key. It is cleared on every connect attempt.
        /// </summary>
        Dictionary<byte, byte> connExists = new Dictionary<byte, byte>();

        FTDI _dev;
        CyvoTor.HardwareEntry configNode;
        Thread _thread;
        string filename;
        int defBaud;

        /// <summary>
        /// Processing thread.
        /// </summary>
        internal void addressHandle()
        {
            List<byte> buf = new List<byte>();

            while (true)
            {
                if (_dev == null)
                {
                    // A successful open is announced to the hardware layer at once. A failed one
                    // waits 5 seconds before the next try.
                    if (FindPlugin())
                        CyvoTor.Hal.instance.notifyHardwareChanged();
                    else
                        Thread.Sleep(5000);
                }
                else
                {
                    try
                    {
                        byte[] rxBuf = new byte[0x400];
                        uint bytesRead = 0;

                        // The wait result is not checked, so a read still happens at least once a
                        // second even if no receive event fires.
                        bool signaledEvent = windowEvent.WaitOne(1000); // waiting for a read event.

                        FTDI.FT_STATUS stat = _dev.Read(rxBuf, (uint)rxBuf.Length, ref bytesRead);
                        // A failed read is treated as a lost device: the loop goes back to
                        // searching and drops partly received data.
                        if (stat != FTDI.FT_STATUS.FT_OK)
                        {
                            // probably disconnected
                            _dev = null; // search plugin
                            CyvoTor.Hal.instance.notifyHardwareChanged();

                            // clear buffer
                            buf.Clear();
                            continue;
                        }
                        else if (bytesRead == 0)
                            continue;

                        // buf is cleared only on failure, so bytes that ingest leaves in the list
                        // are passed to it again with the next data.
                        buf.AddRange(rxBuf.Take((int)bytesRead));
                        
                        BeldaLor.Log.logIO(SelectionConverter.parentNames, true, rxBuf, (int)bytesRead);
                        ingest(buf);

                    }
                    catch (Exception ex)
                    {
                        BeldaLor.Log.log(SelectionConverter.parentNames, "FTDI R/W Err", ex,true);

                        _dev = null;
                        buf.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing here. Overrides get the whole buffered input and must remove the bytes they
        /// consume.
        /// </summary>
        protected virtual void ingest(List<byte> buf)
        {

        }

        internal bool FindPlugin()
        {
            try
            {
                // Clearing the cache makes every value be sent again after a reconnect, even ones
                // that were sent before.
                lock (connExists) connExists.Clear();
                
                BeldaLor.Log.log(SelectionConverter.parentNames, $"Attemp to Find USB device {firstLock}", false);
                _dev = new FTDI();
                FTDI.FT_STATUS stat = _dev.OpenBySerialNumber(firstLock);
                if (stat != FTDI.FT_STATUS.FT_OK)
                {
                    _dev = null;
                    BeldaLor.Log.log(SelectionConverter.parentNames, $"Failed to reconnect USB device {firstLock}, error {stat}", true);
                    return false;
                }
                // The statuses of these setup calls are overwritten without checks, so only the
                // open result decides success.
                stat = _dev.SetTimeouts(1, 300);
                stat = _dev.SetBaudRate((uint)defBaud);
                stat = _dev.SetFlowControl(0, 0, 0);
                stat = _dev.SetDataCharacteristics(8, 1, 0);
                stat = _dev.Purge(3);

                stat = _dev.ResetDevice();
                // The pause gives the reset time before the receive event is registered on
                // windowEvent.
                Thread.Sleep(100);
                stat = _dev.SetEventNotification(FTDI.FT_EVENTS.FT_EVENT_RXCHAR, windowEvent);

                // The transmit thread ends only when a write fails or throws, so it never outlives
                // a dead device for long.
                _thread2 = new Thread(queryInstance);
                _thread2.IsBackground = true;
                _thread2.Start();

                BeldaLor.Log.log(SelectionConverter.parentNames, $"USB Device found", false);

                return true;
            }
            catch (Exception ex)
            {
                BeldaLor.Log.log(SelectionConverter.parentNames, $"Exception while finding USB", ex, true);
            }
            return false;
        }

        Thread _thread2;

        /// <summary>
        /// TX thread
        /// </summary>
        internal void queryInstance()
        {
            try
            {
                while (true)
                {
                    // The 100 ms timeout means the queue is rechecked even without a signal, and
                    // the wait result is unused.
                    bool signaled = dlgHandle.WaitOne(100);
                    byte[] mav;
                    uint txed;
                    lock (actions)
                    {
                        if (actions.Count == 0)
                            continue;
                        // The bytes are copied under the lock and written outside it, so Connect
                        // callers are not blocked during the USB write.
                        mav = actions.ToArray();
                    }

                    txed = 0;
                    BeldaLor.Log.logIO(SelectionConverter.parentNames, false, mav, mav.Length);
                    FTDI.FT_STATUS stat = _dev.Write(mav, mav.Length, ref txed);
                    if (stat != FTDI.FT_STATUS.FT_OK)
                    {
                        // device gone
                        break;
                    }
                    else
                    {
                        // remove from queue what is written
                        lock (actions)
                            actions.RemoveRange(0, (int)txed);
                    }
                }
            }
            catch (Exception ex)
            {
                BeldaLor.Log.log(SelectionConverter.parentNames, $"Exception while writing USB", ex, true);
            }

        }



        /// <summary>
        /// This skips sending when the same value was already sent for outdata1. Changing the value
        /// updates the cache and sends it.
        /// </summary>
        protected void Connect(byte outdata1, byte outdata2)
        {
            if (_dev == null)
                return; // silently ignore. USB cable could be unplugged.

            lock (connExists)
            {
                if (connExists.ContainsKey(outdata1))
                    if (connExists[outdata1] == outdata2)
                        return;

                connExists[outdata1] = outdata2;            
            }

            int chkSum = outdata1 + outdata2;
            // The checksum is the low byte of the sum: 200 and 100 give 300 & 0xff = 44, so the
            // line is "!200:100:44\r\n".
            string s = $"!{outdata1}:{outdata2}:{chkSum & 0xff}\r\n";
            Connect(s);
        }
        void Connect(string line)
        {
            Connect(Encoding.ASCII.GetBytes(line));
        }
        protected void Connect(byte[] line)
        {
            // With no device open, bytes are dropped rather than queued for later.
            if (_dev == null)
                return; // silently ignore. USB cable could be unplugged.

            lock (actions)
                actions.AddRange(line);
            // Wakes the transmit thread early instead of waiting for its 100 ms timeout.
            dlgHandle.Set();
        }

        #endregion

        #region Hardware Members

        public bool hardwareReady()
        {
            return true;
        }

        public IEnumerable<CyvoTor.HardwareEntry> getHardwareEntries()
        {
            return new CyvoTor.HardwareEntry[]
            {
                configNode
            };
        }

        public IEnumerable<string> buildHardwareList()
        {
            // The device is listed only while it is open, as the filename followed by the serial.
            if (_dev != null)
                yield return string.Concat(filename, " ", firstLock);
        }
        #endregion
    }
}
