/*
 * Defines most of DispatchProxy's public and private members, and it also implements IPacketCodec.
 * Most methods hold no logic of their own: each asks Module1.Invoke.Invoke for an object by a
 * fixed integer key, casts it to a type specific to that method, and calls that object's Invoke
 * with this instance followed by the method's own arguments, returning the result as is. Arguments
 * passed by ref, such as packet state, buffers, frames and records, reach the callee by reference,
 * so whatever it writes into them is what the caller sees afterwards. A few virtual members
 * instead return constants or call sibling methods. The file also declares two static fields
 * shared by every instance, a UDP client preset for broadcast sends, and product metadata whose
 * picture entry maps to XML.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Xml.Serialization;

internal partial class DispatchProxy : IPacketCodec
{
    /// <summary>
    /// Always returns false and never touches its five ref arguments, so callers get their own
    /// values back unchanged. Because it is virtual, a subclass can override it to fill the record
    /// and key material and report success; NoInlining keeps the JIT from inlining it at call
    /// sites.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool TryGetDeviceInfo(ref AircraftStateRecord record, ref KeyMaterial first, ref KeyMaterial second, ref KeyMaterial third, ref KeyMaterial fourth) => false;

    /// <summary>
    /// Adds nothing of its own and returns whatever IsKeyValid returns, so an override of
    /// IsKeyValid also changes this result unless IsKeyLoaded is overridden too.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool IsKeyLoaded() => IsKeyValid();

    /// <summary>
    /// Always reports true; callers that gate work on this check proceed unless a subclass
    /// overrides it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool IsSessionOpen() => true;
    /// <summary>
    /// Passes only this instance to the looked-up object, so the answer depends on the object's
    /// current state alone.
    /// </summary>
    public virtual bool IsKeyValid()
    {
        try
        {
            return ((km)Module1.Invoke.Invoke(12384)).Invoke(this);
        }
        catch
        {
            // A bare throw rethrows the caught exception with its original stack trace, so this
            // try/catch changes neither the result nor any exception the call raises; the same
            // holds for every catch block in this file.
            throw;
        }
    }

    /// <summary>
    /// The native-sized handle is passed through untouched; the callee decides whether it matches,
    /// and this method adds no null-handle check of its own.
    /// </summary>
    public virtual bool IsKeyHandle(nint handle)
    {
        try
        {
            return ((kn)Module1.Invoke.Invoke(12385)).Invoke(this, handle);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// The record is passed by ref, so the callee may update it whether or not it returns true;
    /// callers should read the record only after checking the result.
    /// </summary>
    public virtual bool TryLockSession(ref AircraftStateRecord record)
    {
        try
        {
            return ((ko)Module1.Invoke.Invoke(12386)).Invoke(this, ref record);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool TryExpireSession(ref AircraftStateRecord record)
    {
        try
        {
            return ((kp)Module1.Invoke.Invoke(12387)).Invoke(this, ref record);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool TryRefreshSession(ref AircraftStateRecord record)
    {
        try
        {
            return ((kq)Module1.Invoke.Invoke(12388)).Invoke(this, ref record);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Takes a raw handle and an Endpoint value and forwards both as given. IsPacketHandleValid
    /// depends on this method by passing a fixed Endpoint.GetStatus.
    /// </summary>
    public virtual bool TryConnectEndpoint(nint handle, Endpoint endpoint)
    {
        try
        {
            return ((kr)Module1.Invoke.Invoke(12389)).Invoke(this, handle, endpoint);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Checks a handle by calling TryConnectEndpoint with Endpoint.GetStatus, so overriding
    /// TryConnectEndpoint also changes this result.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool IsPacketHandleValid(nint handle) => TryConnectEndpoint(handle, Endpoint.GetStatus);
    /// <summary>
    /// Returns nothing, so failures surface only as exceptions. Both the state and the buffer
    /// reference are passed by ref, which lets the callee swap in a different array that the caller
    /// then holds.
    /// </summary>
    private void WriteBuffer(ref PacketState state, ref byte[] buffer)
    {
        try
        {
            ((ks)Module1.Invoke.Invoke(12390)).Invoke(this, ref state, ref buffer);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Like the other packet-state methods below, it hands over the caller's PacketState by
    /// reference and returns the callee's bool unchanged; none of them checks or resets the state
    /// first.
    /// </summary>
    public virtual bool TryReadPacket(ref PacketState state)
    {
        try
        {
            return ((kt)Module1.Invoke.Invoke(12391)).Invoke(this, ref state);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool TryDiscardPacket(ref PacketState state)
    {
        try
        {
            return ((ku)Module1.Invoke.Invoke(12392)).Invoke(this, ref state);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool TryFlushPacket(ref PacketState state)
    {
        try
        {
            return ((kv)Module1.Invoke.Invoke(12393)).Invoke(this, ref state);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool TryClosePacket(ref PacketState state)
    {
        try
        {
            return ((kw)Module1.Invoke.Invoke(12394)).Invoke(this, ref state);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool TryAckPacket(ref PacketState state)
    {
        try
        {
            return ((kx)Module1.Invoke.Invoke(12395)).Invoke(this, ref state);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool TryNackPacket(ref PacketState state)
    {
        try
        {
            return ((ky)Module1.Invoke.Invoke(12396)).Invoke(this, ref state);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool TryRetryPacket(ref PacketState state)
    {
        try
        {
            return ((kz)Module1.Invoke.Invoke(12397)).Invoke(this, ref state);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool TryResendPacket(ref PacketState state)
    {
        try
        {
            return ((k0)Module1.Invoke.Invoke(12398)).Invoke(this, ref state);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool TryDequeuePacket(ref PacketState state)
    {
        try
        {
            return ((k1)Module1.Invoke.Invoke(12399)).Invoke(this, ref state);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool ReadMouse(ref PacketState state)
    {
        try
        {
            return ((k2)Module1.Invoke.Invoke(12400)).Invoke(this, ref state);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool ReadJoystick(ref PacketState state)
    {
        try
        {
            return ((k3)Module1.Invoke.Invoke(12401)).Invoke(this, ref state);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool TryPeekPacket(ref PacketState state)
    {
        try
        {
            return ((k4)Module1.Invoke.Invoke(12402)).Invoke(this, ref state);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// The tag and value bytes are passed by value after the state, so the callee receives the
    /// caller's exact bytes with no range checking here.
    /// </summary>
    public virtual bool TryTagPacket(ref PacketState state, byte tag, byte value)
    {
        try
        {
            return ((k5)Module1.Invoke.Invoke(12403)).Invoke(this, ref state, tag, value);
        }
        catch
        {
            throw;
        }
    }
    /// <summary>
    /// Private and void like WriteBuffer: the buffer reference is replaceable by the callee, and
    /// errors reach the caller only as exceptions.
    /// </summary>
    private void WriteConfig(ref byte[] buffer)
    {
        try
        {
            ((k6)Module1.Invoke.Invoke(12404)).Invoke(this, ref buffer);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// The buffer is passed by ref, so after a true result the caller's variable may point to a
    /// different array than the one it passed in.
    /// </summary>
    public virtual bool TryReadPacketBuffer(ref byte[] buffer)
    {
        try
        {
            return ((k7)Module1.Invoke.Invoke(12405)).Invoke(this, ref buffer);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Reads into the caller's DevicePacket through the ref argument. WritePacket, SendPacket and
    /// WriteLcd below take the same ref form and forward it in the same way.
    /// </summary>
    public virtual bool ReadPacket(ref DevicePacket packet)
    {
        try
        {
            return ((k8)Module1.Invoke.Invoke(12406)).Invoke(this, ref packet);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool WritePacket(ref DevicePacket packet)
    {
        try
        {
            return ((k9)Module1.Invoke.Invoke(12407)).Invoke(this, ref packet);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// The mode byte is forwarded without validation; any rule about allowed values lies in the
    /// callee.
    /// </summary>
    public virtual bool SetMode(byte mode)
    {
        try
        {
            return ((la)Module1.Invoke.Invoke(12408)).Invoke(this, mode);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool SendPacket(ref DevicePacket packet)
    {
        try
        {
            return ((lb)Module1.Invoke.Invoke(12409)).Invoke(this, ref packet);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool WriteLcd(ref DevicePacket packet)
    {
        try
        {
            return ((lc)Module1.Invoke.Invoke(12410)).Invoke(this, ref packet);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool TryCheckPacket(ref PacketState state)
    {
        try
        {
            return ((ld)Module1.Invoke.Invoke(12411)).Invoke(this, ref state);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool TryMarkPacket(ref PacketState state)
    {
        try
        {
            return ((le)Module1.Invoke.Invoke(12412)).Invoke(this, ref state);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool TryUnmarkPacket(ref PacketState state)
    {
        try
        {
            return ((lf)Module1.Invoke.Invoke(12413)).Invoke(this, ref state);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool TrySealPacket(ref PacketState state)
    {
        try
        {
            return ((lg)Module1.Invoke.Invoke(12414)).Invoke(this, ref state);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool TryUnsealPacket(ref PacketState state)
    {
        try
        {
            return ((lh)Module1.Invoke.Invoke(12415)).Invoke(this, ref state);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool TryValidatePacket(ref PacketState state)
    {
        try
        {
            return ((li)Module1.Invoke.Invoke(12416)).Invoke(this, ref state);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool ReadServo(ref PacketState state)
    {
        try
        {
            return ((lj)Module1.Invoke.Invoke(12417)).Invoke(this, ref state);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool WriteServo(ref PacketState state)
    {
        try
        {
            return ((lk)Module1.Invoke.Invoke(12418)).Invoke(this, ref state);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// The frame-based members that follow, for reading and writing frames and blocks and for
    /// reading the header, take a DeviceFrame by ref and differ only in the key they look up.
    /// </summary>
    public virtual bool ReadFrame(ref DeviceFrame frame)
    {
        try
        {
            return ((ll)Module1.Invoke.Invoke(12419)).Invoke(this, ref frame);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool WriteFrame(ref DeviceFrame frame)
    {
        try
        {
            return ((lm)Module1.Invoke.Invoke(12420)).Invoke(this, ref frame);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool ReadBlock(ref DeviceFrame frame)
    {
        try
        {
            return ((ln)Module1.Invoke.Invoke(12421)).Invoke(this, ref frame);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool WriteBlock(ref DeviceFrame frame)
    {
        try
        {
            return ((lo)Module1.Invoke.Invoke(12422)).Invoke(this, ref frame);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool ReadHeader(ref DeviceFrame frame)
    {
        try
        {
            return ((lp)Module1.Invoke.Invoke(12423)).Invoke(this, ref frame);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// The parameterless members from here through Sync pass only this instance, so their effect
    /// rests entirely on the object's current state.
    /// </summary>
    public virtual bool Reset3()
    {
        try
        {
            return ((lq)Module1.Invoke.Invoke(12424)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool Flush2()
    {
        try
        {
            return ((lr)Module1.Invoke.Invoke(12425)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool Close2()
    {
        try
        {
            return ((ls)Module1.Invoke.Invoke(12426)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool Open()
    {
        try
        {
            return ((lt)Module1.Invoke.Invoke(12427)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool Sync()
    {
        try
        {
            return ((lu)Module1.Invoke.Invoke(12428)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Takes PacketState, unlike WriteRaw, which takes RawData; the two are not symmetric in their
    /// argument types.
    /// </summary>
    public virtual bool ReadRaw(ref PacketState state)
    {
        try
        {
            return ((lv)Module1.Invoke.Invoke(12429)).Invoke(this, ref state);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool WriteRaw(ref RawData data)
    {
        try
        {
            return ((lw)Module1.Invoke.Invoke(12430)).Invoke(this, ref data);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Returns a double rather than a bool. The index is forwarded unchecked, so how out-of-range
    /// values are handled depends on the callee.
    /// </summary>
    public virtual double GetScaleFactor(int index)
    {
        try
        {
            return ((lx)Module1.Invoke.Invoke(12431)).Invoke(this, index);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// This overload works on a caller-supplied state. The overload below takes only the command
    /// and the two ushort values and uses a different lookup key, so the two may behave
    /// differently.
    /// </summary>
    public virtual bool TryWritePacket(ref PacketState state, byte command, ushort first, ushort second)
    {
        try
        {
            return ((ly)Module1.Invoke.Invoke(12432)).Invoke(this, ref state, command, first, second);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool TryWritePacket(byte command, ushort first, ushort second)
    {
        try
        {
            return ((lz)Module1.Invoke.Invoke(12433)).Invoke(this, command, first, second);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Takes the same command and two ushort values as TryWritePacket, but looks up its own key and
    /// returns a bool.
    /// </summary>
    public virtual bool CheckPacketHeader(byte command, ushort first, ushort second)
    {
        try
        {
            return ((l0)Module1.Invoke.Invoke(12434)).Invoke(this, command, first, second);
        }
        catch
        {
            throw;
        }
    }
    /// <summary>
    /// Private and void, with no result to check. Disconnect and Shutdown use different lookup
    /// keys, so calling one does not imply the other.
    /// </summary>
    private void Disconnect()
    {
        try
        {
            ((l1)Module1.Invoke.Invoke(12435)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }
    private void Shutdown()
    {
        try
        {
            ((l2)Module1.Invoke.Invoke(12436)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Returns an int straight from the callee; this method neither caches nor computes it.
    /// </summary>
    public virtual int ReadChecksum()
    {
        try
        {
            return ((l3)Module1.Invoke.Invoke(12437)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }
    /// <summary>
    /// CheckPort, RunPortCheck and TrySeekPort share the same signature of a PortHandle plus a raw
    /// handle, yet each uses its own key, so their results are independent.
    /// </summary>
    private bool CheckPort(PortHandle port, nint handle)
    {
        try
        {
            return ((l4)Module1.Invoke.Invoke(12438)).Invoke(this, port, handle);
        }
        catch
        {
            throw;
        }
    }
    private bool RunPortCheck(PortHandle port, nint handle)
    {
        try
        {
            return ((l5)Module1.Invoke.Invoke(12439)).Invoke(this, port, handle);
        }
        catch
        {
            throw;
        }
    }
    private bool TrySeekPort(PortHandle port, nint handle)
    {
        try
        {
            return ((l6)Module1.Invoke.Invoke(12440)).Invoke(this, port, handle);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Returns an int from the callee with no caching here, so each call performs a fresh lookup
    /// and invocation.
    /// </summary>
    public virtual int EnumerateDevices()
    {
        try
        {
            return ((l7)Module1.Invoke.Invoke(12441)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }
    /// <summary>
    /// The name string is forwarded as given, with no null or empty check in this method.
    /// </summary>
    private bool FindDevice(string name)
    {
        try
        {
            return ((l8)Module1.Invoke.Invoke(12442)).Invoke(this, name);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// TrySeekOffset, TrySeekRange and TrySeekPointer forward offsets, lengths and pointers with no
    /// bounds checking, so any range rule belongs to the callee.
    /// </summary>
    public virtual bool TrySeekOffset(int offset)
    {
        try
        {
            return ((l9)Module1.Invoke.Invoke(12443)).Invoke(this, offset);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool IsEmpty()
    {
        try
        {
            return ((ma)Module1.Invoke.Invoke(12444)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool TrySeekRange(int offset, int length)
    {
        try
        {
            return ((mb)Module1.Invoke.Invoke(12445)).Invoke(this, offset, length);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool TrySeekPointer(nint pointer, int length)
    {
        try
        {
            return ((mc)Module1.Invoke.Invoke(12446)).Invoke(this, pointer, length);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Void, unlike the bool-returning Close2, and it looks up a different key; the two are
    /// separate operations.
    /// </summary>
    public virtual void Close()
    {
        try
        {
            ((md)Module1.Invoke.Invoke(12447)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    public virtual bool CanRetry()
    {
        try
        {
            return ((me)Module1.Invoke.Invoke(12448)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Forwards a ConfigSection reference as is; this method checks nothing about the section
    /// before the call.
    /// </summary>
    public virtual bool ApplyChannelMode(ConfigSection section)
    {
        try
        {
            return ((mf)Module1.Invoke.Invoke(12449)).Invoke(this, section);
        }
        catch
        {
            throw;
        }
    }
    /// <summary>
    /// Static, so it is shared by every DispatchProxy instance and starts at zero once per process.
    /// </summary>
    private static int instanceCount = 0;
    /// <summary>
    /// Static list shared across all instances and created once when the type initializes;
    /// List&lt;T&gt; has no internal locking, so concurrent writers need outside synchronization.
    /// </summary>
    private static List<PortHandle> registeredCallbacks = new List<PortHandle>();
    /// <summary>
    /// UDP client whose socket is set up for broadcast sends right after construction, so callers
    /// do not need to set those options themselves.
    /// </summary>
    private class BroadcastUdpClient : UdpClient
    {
        /// <summary>
        /// Gets the socket that UdpClient created through its Client property and sets options on
        /// it before anyone sends.
        /// </summary>
        public BroadcastUdpClient()
        {
            Socket socket = Client;
            // Enables SO_BROADCAST; without it, sending to a broadcast address makes the socket
            // raise an error.
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
            // Sets SO_DONTROUTE, so datagrams go out only through directly attached interfaces and
            // bypass the routing table.
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, 1);
        }
        /// <summary>
        /// Same option setup as the parameterless constructor, but the base constructor first binds
        /// the socket to the given local endpoint.
        /// </summary>
        public BroadcastUdpClient(IPEndPoint endPoint) : base(endPoint)
        {
            Socket socket = Client;
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, 1);
        }
    }
    public partial class ProductInfo
    {
        /// <summary>
        /// Fills the caller's ProductMetadata through the ref argument, using the same key-lookup
        /// dispatch as the outer class's methods; it runs against this ProductInfo instance.
        /// </summary>
        public bool ReadMetadata(ref ProductInfo.ProductMetadata metadata)
        {
            try
            {
                return ((ProductInfo.a)Module1.Invoke.Invoke(12450)).Invoke(this, ref metadata);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Empty constructor; NoInlining keeps the JIT from inlining the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ProductInfo() { }
        /// <summary>
        /// Field initializers supply defaults when an instance is created, so a new instance
        /// carries the branding, web, support and model-name strings without any read.
        /// </summary>
        public class ProductMetadata
        {
            /// <summary>
            /// Set explicitly to false, which matches the bool default; ShowAbout below has no
            /// initializer and is also false.
            /// </summary>
            public bool ShowSplash = false;
            public bool ShowAbout;
            /// <summary>
            /// No initializer, so it stays null until something assigns it; code that reads
            /// Picture.Image must handle null.
            /// </summary>
            public PictureEntry Picture;
            public string Vendor = "PoLabs";
            public string WebsiteUrl = "http://www.poscope.com/";
            public string SupportHost = "support.poscope.com";
            public string ProductFamily = "PoKeys";
            public string Model55 = "PoKeys55";
            public string Model56 = "PoKeys56";
            public string Model56U = "PoKeys56U";
            public string Model56E = "PoKeys56E";
            public string Model57U = "PoKeys57U";
            public string Model57UTest = "PoKeys57Utest";
            public string Model57E = "PoKeys57E";
            public string Model57Cnc = "PoKeys57CNC";
            public string Model57CncDb25 = "PoKeys57CNCdb25";
            public string PlcFamily = "PoPLC";
            public string Plc57Ng = "PoPLC57NG";
            public string TLog27 = "PoTLog27";
            public string TLog27U = "PoTLog27U";
            public string TLog27E = "PoTLog27E";
            /// <summary>
            /// Defaults to true, unlike the two splash and about flags above, which default to
            /// false.
            /// </summary>
            public bool ShowCopyright = true;
            public string CopyrightNotice = "Copyright PoLabs 2016";
        }

        [XmlRoot(ElementName = "picture")]
        public partial class PictureEntry
        {
            /// <summary>
            /// Backing field for Image; it starts as null.
            /// </summary>
            private System.Drawing.Bitmap image;
            /// <summary>
            /// XmlIgnore leaves the bitmap out when this type is serialized or deserialized as XML,
            /// so Image must be set in code.
            /// </summary>
            [XmlIgnore()]
            public System.Drawing.Bitmap Image
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get => image;
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set => image = value;
            }
        }
    }
}
