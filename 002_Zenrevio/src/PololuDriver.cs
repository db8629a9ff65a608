/*
 * Exposes the registered Pololu devices to the host as a hardware provider and panel view. The
 * constructor stores the bridge, sets IsInitialized and starts a background thread. That thread
 * calls Refresh on a snapshot of all devices every 100 ms until Refresh4 clears the flag, which it
 * does after calling OnUpdate on each device. The double-valued SetIndicator and SetChannelEnabled
 * find the device from the address's serial field. They dispatch on its concrete type and record
 * the last value per address. Most other interface members do nothing or return null.
 */
using CyvoTor;
using BeldaLor;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

public class PololuDriver : IPanelView, IHardwareProvider {
    /// <summary>
    /// Static, so it is shared by all instances: each constructor sets it and starts another loop,
    /// and Refresh4 on any instance stops every loop.
    /// </summary>
    public static bool IsInitialized;
    static IHardwareBridge hardwareBridge;

    public PololuDriver( IHardwareBridge bridge ) {
        hardwareBridge = bridge;
        IsInitialized = true;
        // As a background thread it does not keep the process alive once the foreground threads
        // end.
        new Thread( RunLoop ) {
            IsBackground = true
        }.Start();
        // One pass runs on the calling thread, so already-registered devices are refreshed before
        // the constructor returns instead of after the first 100 ms sleep.
        Start2();
    }

    void RunLoop() {
        // The flag is checked once per cycle, so after it goes false up to one sleep and one full
        // pass can still run.
        while ( IsInitialized ) {
            Thread.Sleep( 100 );
            // The snapshot is taken under the lock, but Refresh runs without holding it. A device
            // registered during a pass is picked up on the next one.
            foreach ( PololuDevice device in PololuDevice.GetAllDevices() ) {
                // A throwing device is skipped, so one failure neither ends the pass nor kills the
                // thread.
                try {
                    device.Refresh();
                } catch {
                    // ignored
                }
            }
        }
    }

    public static void Start2() {
        // Unlike RunLoop, this holds the lock for the whole pass, so other threads cannot register
        // devices until every Refresh returns.
        lock ( PololuDevice.DevicesBySerial ) {
            foreach ( PololuDevice device in PololuDevice.GetAllDevices() ) {
                try {
                    device.Refresh();
                } catch {
                    // ignored
                }
            }
        }
    }

    public void Refresh4() {
        lock ( PololuDevice.DevicesBySerial ) {
            foreach ( PololuDevice device in PololuDevice.DevicesBySerial.Values.ToList() ) {
                device.OnUpdate();
            }
        }
        // Cleared only after every device has had OnUpdate.
        IsInitialized = false;
    }

    public IEnumerable<HardwareEntry> GetHardwareEntries() {
        lock ( PololuDevice.DevicesBySerial ) {
            // ToArray inside the lock makes GetHardwareEntry run while the lock is held, not later
            // when the caller enumerates.
            return PololuDevice.GetAllDevices().Select( device => device.GetHardwareEntry() ).ToArray();
        }
    }

    public IEnumerable<string> GetNames() {
        lock ( PololuDevice.DevicesBySerial ) {
            // A device with serial "123" is listed as "Pololu 123".
            return PololuDevice.GetAllDevices().Select( device => "Pololu " + device.SerialNumber ).ToArray();
        }
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    public void SetHardwareMap( Dictionary<DeviceElement, HardwareAddress[]> map ) {
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    public bool? GetHardwareState( HardwareAddress address ) {
        return null;
    }

    public int? ReadIndex( HardwareAddress address ) {
        // The as cast yields null both for an unknown serial and for a channel device, and both
        // cases return null. The explicit cast of the double result truncates toward zero, so 2.7
        // becomes 2.
        PololuIoDevice device = PololuDevice.FindBySerialNumber( address._M8PfFqMfKRJ5uqj5F5KRm6a0x5F ) as PololuIoDevice;
        if ( device != null ) {
            return (int?)device.ReadValue();
        }
        return null;
    }

    public int? ReadValue( HardwareAddress address, int minimum, int maximum ) {
        return null;
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    public int? FindHardwareIndex( HardwareAddress address ) {
        return null;
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    public void SetIndicator( HardwareAddress address, _SG0RksDUgS0L8Tw3BjCLYsmcAnd state ) {
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    public void SetIndicator( HardwareAddress address, IndicatorState state, IndicatorColor color ) {
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    public void SetIndicator( HardwareAddress address, bool state ) {
    }

    /// <summary>
    /// Last value passed to SetIndicator(double) for each channel-device address.
    /// </summary>
    Dictionary<HardwareAddress, double> targetCache = new Dictionary<HardwareAddress, double>();

    /// <summary>
    /// Last enabled flag passed to SetChannelEnabled for each address.
    /// </summary>
    Dictionary<HardwareAddress, bool> enabledCache = new Dictionary<HardwareAddress, bool>();

    public void SetIndicator( HardwareAddress address, double value ) {
        PololuDevice device = PololuDevice.FindBySerialNumber( address._M8PfFqMfKRJ5uqj5F5KRm6a0x5F );
        // IO devices take the value directly and never touch targetCache.
        if ( device is PololuIoDevice ioDevice ) {
            ioDevice.SetValue( address, value );
            return;
        }
        if ( !(device is PololuChannelDevice channelDevice) ) {
            return;
        }
        int channel = address._zwv7Mu8QaaJZeFStdymkwYjjdQBo;
        // The device receives the value before the cache check, so a repeat still reaches it. If
        // 5.0 is sent twice, both calls reach SetTarget, and the second returns early without
        // rewriting the cache.
        channelDevice.SetTarget( channel, value );
        if ( targetCache.TryGetValue( address, out double cached ) && cached == value ) {
            return;
        }
        targetCache[address] = value;
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    public TreeNode CreateTreeNode() {
        return new TreeNode( "Pololu driver" );
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    public string DisplayName() {
        return ControllerBoardDriver.defaultDriverKey;
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    public bool IsActive() {
        return true;
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    public void SetColorMap( Dictionary<IndicatorColor, int[]> map ) {
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    public void SetPowered( bool powered ) {
    }

    public void SetChannelEnabled( HardwareAddress address, bool enabled, bool flag ) {
        PololuDevice device = PololuDevice.FindBySerialNumber( address._M8PfFqMfKRJ5uqj5F5KRm6a0x5F );
        if ( !(device is PololuChannelDevice channelDevice) ) {
            return;
        }
        int channel = address._zwv7Mu8QaaJZeFStdymkwYjjdQBo;
        // Same order as SetIndicator: the device is always called, and the cache only records the
        // latest flag.
        channelDevice.SetEnabled( channel, enabled );
        if ( enabledCache.TryGetValue( address, out bool cached ) && cached == enabled ) {
            return;
        }
        enabledCache[address] = enabled;
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    public void SetBacklight( bool on ) {
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    public void OnStop() {
        // Calls OnUpdate on every device like Refresh4 does, but leaves IsInitialized set, so the
        // polling thread keeps running.
        PololuDevice.CloseAll();
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    public void Shutdown() {
    }
}
