/*
 * Links simulator entity values to hardware panels reached over TCP. A DeviceHost holds one remote
 * address, a TcpClient, a listener thread, a writer and a queue of pending strings, and keeps its
 * DeviceLink objects in one map keyed by int and another keyed by name. Each DeviceLink subclass
 * (single radio, transponder, communication panel) stands for one device on a numbered port of its
 * host, and overrides how entity values and lamps or flags are handled. Most method bodies get an
 * object from MethodProxy.Invoke.Invoke with a fixed integer key, cast it to a private delegate
 * type of matching shape, and call it with the instance as the first argument. Panel constructors
 * assign fixed channel id lists and read optional XML settings from ToXElement.
 */
namespace FlightSimInterop
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Xml.Linq;

    using ObdeTro;
    using BeldaLor;

    internal partial class EntityBridge : IPanelControl, IEntityIndicatorBus, IHardwareController, IDeviceDriver, DriverWithAddresses
    {
        private partial class DeviceLink
        {
            /// <summary>
            /// Each delegate type matches the method that uses it. The first parameter receives the
            /// object explicitly because the delegate is called with this passed in, not bound to
            /// the instance. LinkFactory takes (string, int, string, host), an order that differs
            /// from the constructor's (string, string, int, host).
            /// </summary>
            private delegate EntityBridge.DeviceLink LinkFactory(string p0, int p1, string p2, EntityBridge.DeviceHost p3);
            private delegate void TextHandler(EntityBridge.DeviceLink p0, string p1);
            private delegate void IndexedTextHandler(EntityBridge.DeviceLink p0, int p1, string p2);
            private delegate void FlagHandler(EntityBridge.DeviceLink p0, int p1, bool p2);
            private delegate void EntityValueHandler(EntityBridge.DeviceLink p0, GlobalEntityEnum p1, int p2);
            private delegate System.Nullable<int> EntityValueGetter(EntityBridge.DeviceLink p0, GlobalEntityEnum p1);
            private delegate void RefreshHandler(EntityBridge.DeviceLink p0);
            private delegate void MessageHandler(EntityBridge.DeviceLink p0, string p1);

            /// <summary>
            /// Each link gets its own entity map keyed by GlobalEntityEnum, holding one int per
            /// key. The map is created empty along with the link.
            /// </summary>
            private Dictionary<GlobalEntityEnum, int> EntityValues = new Dictionary<GlobalEntityEnum, int>();
            internal static EntityBridge.DeviceLink CreateLink(string x, int y, string z, EntityBridge.DeviceHost aa)
            {
                try
                {
                    // The key selects what gets invoked. The result is cast through object to
                    // LinkFactory, so a key that yields another delegate type throws
                    // InvalidCastException here, before any link is built.
                    return ((EntityBridge.DeviceLink.LinkFactory)(object)MethodProxy.Invoke.Invoke(5690)).Invoke(x, y, z, aa);
                }
                catch
                {
                    // A bare throw rethrows the same exception with its original stack trace, so
                    // this try/catch does not change error behaviour. The same wrapper appears in
                    // every delegated member below.
                    throw;
                }
            }
            internal virtual void SendCommand(string x)
            {
                try
                {
                    ((EntityBridge.DeviceLink.TextHandler)(object)MethodProxy.Invoke.Invoke(5691)).Invoke(this, x);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Subclasses pass a fixed label as the first argument. For example,
            /// TransponderDevice("panelA", 2, host) gives Title "XPDR on port 2 of panelA",
            /// ElementName "panelA" and ElementIndex 2, and Manager holds host.
            /// </summary>
            internal DeviceLink(string x, string y, int z, EntityBridge.DeviceHost aa)
            {
                Title = x + " on port " + z + " of " + y;
                ElementName = y;
                ElementIndex = z;
                Manager = aa;
            }

            /// <summary>
            /// Protected, so only subclasses send text to a numbered slot this way.
            /// SingleRadioDevice calls it with the fixed slots 7 and 1.
            /// </summary>
            protected void SendIndexedText(int x, string y)
            {
                try
                {
                    ((EntityBridge.DeviceLink.IndexedTextHandler)(object)MethodProxy.Invoke.Invoke(5692)).Invoke(this, x, y);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Protected setter for a boolean on a numbered slot, with arguments in (index, state)
            /// order. TransponderDevice separately overrides OnFlagChanged, which has the same
            /// shape.
            /// </summary>
            protected void SetFlag(int x, bool y)
            {
                try
                {
                    ((EntityBridge.DeviceLink.FlagHandler)(object)MethodProxy.Invoke.Invoke(5693)).Invoke(this, x, y);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Virtual, and all three subclasses here override it, each with its own key. A call
            /// through a DeviceLink reference therefore reaches the subclass version.
            /// </summary>
            internal virtual void SetEntityValue(GlobalEntityEnum x, int y)
            {
                try
                {
                    ((EntityBridge.DeviceLink.EntityValueHandler)(object)MethodProxy.Invoke.Invoke(5694)).Invoke(this, x, y);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Returns int? rather than int, so a missing value can be reported as null instead of
            /// a zero. Only TransponderDevice overrides it.
            /// </summary>
            internal virtual System.Nullable<int> GetEntityValue(GlobalEntityEnum x)
            {
                try
                {
                    return ((EntityBridge.DeviceLink.EntityValueGetter)(object)MethodProxy.Invoke.Invoke(5695)).Invoke(this, x);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Virtual and parameterless; no subclass shown here overrides it.
            /// </summary>
            internal virtual void Refresh()
            {
                try
                {
                    ((EntityBridge.DeviceLink.RefreshHandler)(object)MethodProxy.Invoke.Invoke(5696)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Non-virtual, unlike SendCommand, so subclasses cannot replace it.
            /// </summary>
            internal void SendMessage(string x)
            {
                try
                {
                    ((EntityBridge.DeviceLink.MessageHandler)(object)MethodProxy.Invoke.Invoke(5697)).Invoke(this, x);
                }
                catch
                {
                    throw;
                }
            }
        }
        private partial class SingleRadioDevice : EntityBridge.DeviceLink, EntityBridge.IDeviceIdentity
        {
            /// <summary>
            /// In this class RadioId is set through a delegate while standby state is assigned
            /// directly. CommPanelDevice does the reverse for both.
            /// </summary>
            private delegate void RadioIdSetter(EntityBridge.SingleRadioDevice p0, System.Nullable<BeldaLor.RadioIDEnum> p1);
            private delegate void RadioFlagSetter(EntityBridge.SingleRadioDevice p0, bool p1, int p2);
            private delegate void RadioEntityValueSetter(EntityBridge.SingleRadioDevice p0, GlobalEntityEnum p1, int p2);
            /// <summary>
            /// Five entity slots, one more than CommPanelDevice keeps.
            /// </summary>
            private GlobalEntityEnum FirstEntity;
            private GlobalEntityEnum SecondEntity;
            private GlobalEntityEnum ThirdEntity;
            private GlobalEntityEnum FourthEntity;
            private GlobalEntityEnum FifthEntity;
            private bool IsEnabled;
            /// <summary>
            /// Internal rather than private, unlike the matching field in CommPanelDevice. Other
            /// code inside EntityBridge can therefore read or write it without going through
            /// SetRadioId.
            /// </summary>
            internal System.Nullable<BeldaLor.RadioIDEnum> RadioId;
            private System.Nullable<bool> StandbyState;
            /// <summary>
            /// Labelled "Single radio". No fixed channels are assigned, so ChannelIds starts as an
            /// empty list whether or not settings exist.
            /// </summary>
            internal SingleRadioDevice(string x, int y, EntityBridge.DeviceHost z) : base("Single radio", x, y, z)
            {
                {
                    // If ToXElement returns null, or there is no radio element, Radio keeps its
                    // default.
                    XElement settings = ToXElement();
                    ChannelIds = new List<int>();

                    if (settings != null)
                    {
                        {
                            XElement radioElement = settings.Element("radio");

                            if (radioElement != null)
                            {
                                // Enum.Parse accepts a member name or a numeric string and throws
                                // ArgumentException otherwise, so a bad radio value aborts
                                // construction. The boxed result is turned into a RadioIDEnum?
                                // with as.
                                Radio = System.Enum.Parse(typeof(BeldaLor.RadioIDEnum), radioElement.Value) as BeldaLor.RadioIDEnum?;
                            }
                        }
                    }
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public System.Nullable<BeldaLor.RadioIDEnum> GetRadioId()
            {
                return RadioId;
            }
            public void SetRadioId(System.Nullable<BeldaLor.RadioIDEnum> x)
            {
                try
                {
                    ((EntityBridge.SingleRadioDevice.RadioIdSetter)(object)MethodProxy.Invoke.Invoke(5698)).Invoke(this, x);
                }
                catch
                {
                    throw;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public EntityBridge.PanelType GetPanelType()
            {
                // Always Generic for this class, against RMP for CommPanelDevice.
                return EntityBridge.PanelType.Generic;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public System.Nullable<bool> GetStandbyState()
            {
                return StandbyState;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetStandbyState(System.Nullable<bool> x)
            {
                StandbyState = x;
            }
            /// <summary>
            /// Explicit interface implementation, so DeviceLabel is reachable only through an
            /// IDeviceIdentity reference. It returns ElementName, the name of the host element
            /// passed to the constructor.
            /// </summary>
            string EntityBridge.IDeviceIdentity.DeviceLabel
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get
                {
                    return ElementName;
                }
            }
            /// <summary>
            /// Arguments are in (state, index) order, the reverse of DeviceLink.SetFlag's (index,
            /// state).
            /// </summary>
            public void SetLamp(bool x, int y)
            {
                try
                {
                    ((EntityBridge.SingleRadioDevice.RadioFlagSetter)(object)MethodProxy.Invoke.Invoke(5699)).Invoke(this, x, y);
                }
                catch
                {
                    throw;
                }
            }
            /// <summary>
            /// Both text helpers only forward to SendIndexedText: primary text goes to slot 7 and
            /// secondary text to slot 1.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void SendPrimaryText(string x)
            {
                SendIndexedText(7, x);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void SendSecondaryText(string x)
            {
                SendIndexedText(1, x);
            }
            internal override void SetEntityValue(GlobalEntityEnum x, int y)
            {
                try
                {
                    ((EntityBridge.SingleRadioDevice.RadioEntityValueSetter)(object)MethodProxy.Invoke.Invoke(5700)).Invoke(this, x, y);
                }
                catch
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Transponder link labelled "XPDR". It keeps the code as three separate digit fields plus
        /// mode, ident and level state, and overrides value get, value set and the flag hook.
        /// </summary>
        private class TransponderDevice : EntityBridge.DeviceLink
        {
            private delegate void ModeSetter(EntityBridge.TransponderDevice p0, int p1);
            private delegate void IdentHandler(EntityBridge.TransponderDevice p0);
            private delegate void LevelSetter(EntityBridge.TransponderDevice p0, int p1);
            private delegate void TransponderEntityValueSetter(EntityBridge.TransponderDevice p0, GlobalEntityEnum p1, int p2);
            private delegate System.Nullable<int> TransponderEntityValueGetter(EntityBridge.TransponderDevice p0, GlobalEntityEnum p1);
            private delegate void TransponderFlagSetter(EntityBridge.TransponderDevice p0, int p1, bool p2);
            private bool IsActive;
            private string Label;
            private int mode;
            private int DigitOne;
            private int DigitTwo;
            private int DigitThree;
            private bool IsIdent;
            /// <summary>
            /// Level starts at 1, while the other int fields start at 0.
            /// </summary>
            private int Level = 1;
            public TransponderDevice(string x, int y, EntityBridge.DeviceHost z) : base("XPDR", x, y, z)
            {
                // Nine channels, 9 to 17, which follow straight on from the eight (1 to 8) that
                // CommPanelDevice uses, so the two panel types do not share channel numbers.
                ChannelIds = new List<int>() {
				9,
				10,
				11,
				12,
				13,
				14,
				15,
				16,
				17
			};
                // Writes one log line under the "FDS" tag for each transponder constructed.
                Logger.Instance.Log("FDS", "Implementing ethernet XPDR...", false);
            }
            /// <summary>
            /// Reads return the backing field directly, but writes go through a delegate, so
            /// assigning Mode can do more than store the new value.
            /// </summary>
            private int Mode
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get
                {
                    return mode;
                }
                set
                {
                    try
                    {
                        ((EntityBridge.TransponderDevice.ModeSetter)(object)MethodProxy.Invoke.Invoke(5701)).Invoke(this, value);
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
            /// <summary>
            /// Private and argument-free, so ident is triggered only from inside this class.
            /// </summary>
            private void ActivateIdent()
            {
                try
                {
                    ((EntityBridge.TransponderDevice.IdentHandler)(object)MethodProxy.Invoke.Invoke(5702)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
            /// <summary>
            /// Private, so Level changes only from inside this class.
            /// </summary>
            private void SetLevel(int x)
            {
                try
                {
                    ((EntityBridge.TransponderDevice.LevelSetter)(object)MethodProxy.Invoke.Invoke(5703)).Invoke(this, x);
                }
                catch
                {
                    throw;
                }
            }
            internal override void SetEntityValue(GlobalEntityEnum x, int y)
            {
                try
                {
                    ((EntityBridge.TransponderDevice.TransponderEntityValueSetter)(object)MethodProxy.Invoke.Invoke(5704)).Invoke(this, x, y);
                }
                catch
                {
                    throw;
                }
            }
            /// <summary>
            /// The only override of GetEntityValue among these subclasses.
            /// </summary>
            internal override System.Nullable<int> GetEntityValue(GlobalEntityEnum x)
            {
                try
                {
                    return ((EntityBridge.TransponderDevice.TransponderEntityValueGetter)(object)MethodProxy.Invoke.Invoke(5705)).Invoke(this, x);
                }
                catch
                {
                    throw;
                }
            }
            /// <summary>
            /// Overrides the base flag hook with (index, state) arguments, the same order as
            /// SetFlag.
            /// </summary>
            protected override void OnFlagChanged(int x, bool y)
            {
                try
                {
                    ((EntityBridge.TransponderDevice.TransponderFlagSetter)(object)MethodProxy.Invoke.Invoke(5706)).Invoke(this, x, y);
                }
                catch
                {
                    throw;
                }
            }
        }
        private partial class CommPanelDevice : EntityBridge.DeviceLink, EntityBridge.IDeviceIdentity
        {
            /// <summary>
            /// StandbySetter exists because this class delegates standby changes, while
            /// SingleRadioDevice assigns them directly.
            /// </summary>
            private delegate void StandbySetter(EntityBridge.CommPanelDevice p0, System.Nullable<bool> p1);
            private delegate string ValueReader(EntityBridge.CommPanelDevice p0, int p1, int p2);
            private delegate void ValueWriter(EntityBridge.CommPanelDevice p0, int p1, int p2, int p3);
            private delegate void ResetHandler(EntityBridge.CommPanelDevice p0);
            private delegate void ConfirmHandler(EntityBridge.CommPanelDevice p0);
            private delegate void CommEntityValueSetter(EntityBridge.CommPanelDevice p0, GlobalEntityEnum p1, int p2);
            private delegate void CommFlagSetter(EntityBridge.CommPanelDevice p0, bool p1, int p2);
            /// <summary>
            /// Four value fields and four entity fields, one pair per slot, against five entity
            /// slots in SingleRadioDevice.
            /// </summary>
            private int FirstValue;
            private int SecondValue;
            private int ThirdValue;
            private int FourthValue;
            private GlobalEntityEnum FirstEntity;
            private GlobalEntityEnum SecondEntity;
            private GlobalEntityEnum ThirdEntity;
            private GlobalEntityEnum FourthEntity;
            private bool IsEnabled;
            private System.Nullable<BeldaLor.RadioIDEnum> RadioId;
            private System.Nullable<bool> StandbyState;
            [MethodImpl(MethodImplOptions.NoInlining)]
            public System.Nullable<BeldaLor.RadioIDEnum> GetRadioId()
            {
                return RadioId;
            }
            /// <summary>
            /// Plain assignment here, whereas SingleRadioDevice.SetRadioId goes through a delegate.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetRadioId(System.Nullable<BeldaLor.RadioIDEnum> x)
            {
                RadioId = x;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public EntityBridge.PanelType GetPanelType()
            {
                // Always RMP for this class.
                return EntityBridge.PanelType.RMP;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public System.Nullable<bool> GetStandbyState()
            {
                return StandbyState;
            }
            /// <summary>
            /// Delegated here, whereas SingleRadioDevice stores standby state directly.
            /// </summary>
            public void SetStandbyState(System.Nullable<bool> x)
            {
                try
                {
                    ((EntityBridge.CommPanelDevice.StandbySetter)(object)MethodProxy.Invoke.Invoke(5707)).Invoke(this, x);
                }
                catch
                {
                    throw;
                }
            }
            /// <summary>
            /// Same explicit interface implementation as in SingleRadioDevice, returning
            /// ElementName.
            /// </summary>
            string EntityBridge.IDeviceIdentity.DeviceLabel
            {
                [MethodImpl(MethodImplOptions.NoInlining)] get
                {
                    return ElementName;
                }
            }
            /// <summary>
            /// Labelled "MCOM". Channels 1 to 8 are assigned before settings are read, so they are
            /// set even when ToXElement returns null.
            /// </summary>
            public CommPanelDevice(string x, int y, EntityBridge.DeviceHost z) : base("MCOM", x, y, z)
            {
                {
                    XElement settings = ToXElement();
                    ChannelIds = new List<int>() {
				1,
				2,
				3,
				4,
				5,
				6,
				7,
				8
			};

                    if (settings != null)
                    {
                        {
                            XElement captainElement = settings.Element("captain");

                            if (captainElement != null)
                            {
                                // bool.Parse accepts "True" or "False" in any letter case, with
                                // surrounding whitespace, and throws FormatException for anything
                                // else. The result is stored in Captain as a bool?.
                                Captain = bool.Parse(captainElement.Value) as System.Nullable<bool>;
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Public, takes two ints and returns a string; the paired WriteValue takes three ints
            /// and is private.
            /// </summary>
            public string ReadValue(int x, int y)
            {
                try
                {
                    return ((EntityBridge.CommPanelDevice.ValueReader)(object)MethodProxy.Invoke.Invoke(5708)).Invoke(this, x, y);
                }
                catch
                {
                    throw;
                }
            }
            private void WriteValue(int x, int y, int z)
            {
                try
                {
                    ((EntityBridge.CommPanelDevice.ValueWriter)(object)MethodProxy.Invoke.Invoke(5709)).Invoke(this, x, y, z);
                }
                catch
                {
                    throw;
                }
            }
            /// <summary>
            /// ResetState and ConfirmCaptain are private and take no arguments, so they act only on
            /// this instance.
            /// </summary>
            private void ResetState()
            {
                try
                {
                    ((EntityBridge.CommPanelDevice.ResetHandler)(object)MethodProxy.Invoke.Invoke(5710)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
            private void ConfirmCaptain()
            {
                try
                {
                    ((EntityBridge.CommPanelDevice.ConfirmHandler)(object)MethodProxy.Invoke.Invoke(5711)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
            /// <summary>
            /// Override with its own key, separate from the base and the other subclasses.
            /// </summary>
            internal override void SetEntityValue(GlobalEntityEnum x, int y)
            {
                try
                {
                    ((EntityBridge.CommPanelDevice.CommEntityValueSetter)(object)MethodProxy.Invoke.Invoke(5712)).Invoke(this, x, y);
                }
                catch
                {
                    throw;
                }
            }
            /// <summary>
            /// Same (state, index) order as SingleRadioDevice.SetLamp.
            /// </summary>
            public void SetLamp(bool x, int y)
            {
                try
                {
                    ((EntityBridge.CommPanelDevice.CommFlagSetter)(object)MethodProxy.Invoke.Invoke(5713)).Invoke(this, x, y);
                }
                catch
                {
                    throw;
                }
            }
        }
        private partial class DeviceHost
        {
            /// <summary>
            /// Connection state for one remote host: a description, host name, address, TCP client,
            /// listener thread and writer.
            /// </summary>
            private string Description;
            private string HostName;
            private IPAddress IpAddress;
            private TcpClient Client;
            private Thread ListenerThread;
            private StreamWriter Writer;
            /// <summary>
            /// Links are kept in two maps, one keyed by int and one by string. The int map is
            /// internal; the string map is private and reached through LookupLink.
            /// </summary>
            internal Dictionary<int, EntityBridge.DeviceLink> LinksByIndex = new Dictionary<int, EntityBridge.DeviceLink>();
            private Dictionary<string, EntityBridge.DeviceLink> LinksByName = new Dictionary<string, EntityBridge.DeviceLink>();
            private Queue<string> PendingMessages = new Queue<string>();
            /// <summary>
            /// Set to the construction time, so a new host counts as active from the moment it is
            /// created.
            /// </summary>
            private DateTime LastActivity = DateTime.Now;
            /// <summary>
            /// Static and parameterless, so no particular host is involved in the call.
            /// </summary>
            internal static System.Collections.Generic.IEnumerable<EntityBridge.DeviceLink> GetAllLinks()
            {
                try
                {
                    return ((EntityBridge.DeviceHost.AllLinksGetter)(object)MethodProxy.Invoke.Invoke(5714)).Invoke();
                }
                catch
                {
                    throw;
                }
            }
            /// <summary>
            /// FindLink is static and LookupLink is per instance; both take a name string and
            /// return a DeviceLink.
            /// </summary>
            private static EntityBridge.DeviceLink FindLink(string x)
            {
                try
                {
                    return ((EntityBridge.DeviceHost.LinkLookup)(object)MethodProxy.Invoke.Invoke(5715)).Invoke(x);
                }
                catch
                {
                    throw;
                }
            }
            private EntityBridge.DeviceLink LookupLink(string x)
            {
                try
                {
                    return ((EntityBridge.DeviceHost.NameLookup)(object)MethodProxy.Invoke.Invoke(5716)).Invoke(this, x);
                }
                catch
                {
                    throw;
                }
            }
            /// <summary>
            /// Static, takes an address and a string, and needs no DeviceHost instance.
            /// </summary>
            internal static void SendToAddress(IPAddress x, string y)
            {
                try
                {
                    ((EntityBridge.DeviceHost.AddressConnector)(object)MethodProxy.Invoke.Invoke(5717)).Invoke(x, y);
                }
                catch
                {
                    throw;
                }
            }
            internal DeviceHost(IPAddress x, string y)
            {
                // Initialize runs with the string argument before IpAddress is assigned, so
                // IpAddress is still null during that call.
                Initialize(y);
                IpAddress = x;
                // The shared collection is locked on itself while this host is added. Hosts built
                // on different threads therefore do not add at the same moment, but only code that
                // takes the same lock is covered.
                lock (_BO07A8HIf6tKI0VF0o2SDexlemn)
                {
                    _BO07A8HIf6tKI0VF0o2SDexlemn.Add(this);
                }
                // The listener thread starts last, after the host is registered. IsBackground
                // means the thread will not keep the process alive when the foreground threads
                // end.
                ListenerThread = new Thread(ListenLoop);
                ListenerThread.IsBackground = true;
                ListenerThread.Start();
            }
            /// <summary>
            /// Delegated separately from the thread started in the constructor; StopListening is
            /// its delegated counterpart.
            /// </summary>
            internal void StartListening()
            {
                try
                {
                    ((EntityBridge.DeviceHost.ListenStarter)(object)MethodProxy.Invoke.Invoke(5718)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
            internal void StopListening()
            {
                try
                {
                    ((EntityBridge.DeviceHost.ListenStopper)(object)MethodProxy.Invoke.Invoke(5719)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }
    }
}
