using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Intercom.Core;
using BeldaLor;
using AlteLin;

/// <summary>
/// One service object serves every client, and messages are accepted whatever address they were
/// sent to.
/// </summary>
[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, AddressFilterMode = AddressFilterMode.Any)]
public class AudioService : BeldaLor.IBaseAudioProvider, BeldaLor.IAudioProvider {

    internal struct ReceiverSession {
        public int SessionId;
        public BeldaLor.IAudioReceiver Receiver;
        public string ReceiverName;
        public IClientChannel Channel;
        public int Index;

        public ReceiverSession(int sessionId, BeldaLor.IAudioReceiver receiver, string receiverName, IClientChannel channel, int index) {
            this.SessionId = sessionId;
            this.Receiver = receiver;
            this.ReceiverName = receiverName;
            this.Channel = channel;
            this.Index = index;
        }
    }

    private static AudioService _instance;
    private static int _lastSessionId;
    private ConcurrentDictionary<int, ReceiverSession> _sessions = new ConcurrentDictionary<int, ReceiverSession>();
    private Dictionary<string, bool> _receiverStates = new Dictionary<string, bool>();
    private ReaderWriterLockSlim _sessionLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
    private readonly IntercomServer _intercomServer = new IntercomServer(13131);
    private readonly Dictionary<int, IntercomStateDescriptor> _intercomStates = new Dictionary<int, IntercomStateDescriptor>();
    /// <summary>
    /// Thread-safe and shared across all instances; the first id handed out is 1.
    /// </summary>
    private static int NextSessionId => Interlocked.Increment(ref _lastSessionId);

    /// <summary>
    /// Lazy creation is not locked, so two threads arriving at the same time could each build a
    /// service.
    /// </summary>
    public static AudioService Instance => _instance ?? (_instance = new AudioService());

    private AudioService() {
        // Constructing the service registers it as the provider used by AudioElement.
        AudioElement.AudioProvider = this;
    }

    public AudioData[] getAudioDescription() {
        return AudioElement.LoadAll();
    }

    public AudioData getAudio(string name) {
        return AudioElement.LoadData(name);
    }

    public void guard() {
    }

    /// <summary>
    /// Returns one fresh session id per description, in order; an empty list gives an empty result.
    /// </summary>
    public List<int> subscribe(List<IntercomDescription> descriptions) {
        List<int> sessionIds = new List<int>();
        descriptions.ForEach(delegate (IntercomDescription description) {
            sessionIds.Add(NextSessionId);
        });
        return sessionIds;
    }

    /// <summary>
    /// The write lock waits for any broadcast that is walking the sessions.
    /// </summary>
    public void Reset() {
        _sessionLock.EnterWriteLock();
        try {
            foreach (KeyValuePair<int, ReceiverSession> keyValuePair in _sessions) {
                // Shutdown calls run on their own tasks so a slow or broken client cannot hold the
                // lock, and they may finish after the sessions are cleared.
                Task.Run(delegate () {
                    keyValuePair.Value.Receiver.shutdown();
                });
            }
            _sessions.Clear();
        } finally {
            _sessionLock.ExitWriteLock();
        }
    }

    public void SetFade(bool enabled, double value) {
        ForEachReceiver(delegate (BeldaLor.IAudioReceiver receiver) {
            receiver.setMasterVolume(enabled, value);
        });
    }

    public void SetBeacons(params BeaconDescriptor[] beacons) {
        ForEachReceiver(delegate (BeldaLor.IAudioReceiver receiver) {
            receiver.setRadio(beacons);
        });
    }

    public void SetAllMuted(bool muted) {
        ForEachReceiver(delegate (BeldaLor.IAudioReceiver receiver) {
            receiver.setMute(muted);
        });
    }

    /// <summary>An element's clip starts or stops on every client (IAudioProvider.ApplyAudioState; the
    /// other version's name SetAudioFlags, its descriptor of (key, on, kill) not in the contract).</summary>
    public void ApplyAudioState(string receiverKey, bool enabled, bool visible) {
        ForEachReceiver(delegate (BeldaLor.IAudioReceiver receiver) {
            receiver.notifyAudio(receiverKey, enabled, visible);
        });
    }

    /// <summary>
    /// Returns at once; delivery is queued to the thread pool, so calls made in sequence may reach
    /// a client out of order.
    /// </summary>
    private void ForEachReceiver(System.Action<BeldaLor.IAudioReceiver> action) {
        Task.Run(delegate () {
            _sessionLock.EnterReadLock();
            try {
                foreach (KeyValuePair<int, ReceiverSession> keyValuePair in _sessions) {
                    // Each client call runs on its own task so one blocking client does not delay
                    // the rest; errors from those tasks are not observed here.
                    Task.Run(delegate () {
                        action(keyValuePair.Value.Receiver);
                    });
                }
            } finally {
                _sessionLock.ExitReadLock();
            }
        });
    }

    public byte[] getAudioContent(string name, int index, int offset, int length) {
        return AudioElement.GetAudioContent(name, index, offset, length);
    }

    public void SetIntercomState(IntercomStateDescriptor state) {
        ForEachReceiver(delegate (BeldaLor.IAudioReceiver receiver) {
            receiver.setIntercom(state);
        });
    }
}
