/*
 * Wraps an audio clip as a device element shown by a label whose text is the element's name. Each
 * constructed instance joins a static registry. The static methods look elements up there by name,
 * turning them into AudioData records or reading a byte range from one of three file paths.
 * Setters change the flags and paths those lookups report, so each result reflects state at call
 * time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using CyvoTor;
using BeldaLor;
using AlteLin;

public partial class AudioElement : DeviceElement
{
    private Label label;
    private string filePath;
    private string labelPath;
    private string textPath;
    private bool enabled;
    private bool looping;

    public bool Active;
    private bool loaded;
    private ActivationTest activationTest = null;
    private DateTime lastPlayTime;
    private TimeSpan playbackDelay = TimeSpan.FromSeconds(2);
    private SoundPlayer soundPlayer;

    public TimeSpan PlaybackDelay
    {
        get => playbackDelay;
        set => playbackDelay = value;
    }

    private Color defaultBackColor;
    private bool playing = false;
    private bool repeat = false;
    private int volume;
    private int playCount = 0;

    private static IAudioProvider audioProvider = null;

    public static IAudioProvider AudioProvider
    {
        get => audioProvider;
        set => audioProvider = value;
    }

    public delegate bool ActivationTest();

    /// <summary>
    /// Passes null for both the label and text paths and false for looping, so GetAudioContent
    /// returns null for any index other than 1 on elements built this way.
    /// </summary>
    public AudioElement(string name, string filePath, bool enabled, ActivationTest activationTest, bool repeat = true, int volume = 1)
    : this(name, filePath, null, null, enabled, false, activationTest, repeat, volume)
    {

    }

    public AudioElement(string name, string filePath, string labelPath, string textPath, bool enabled, bool looping, ActivationTest activationTest, bool repeat = true, int volume = 1)
        : base(name, ElementCategory.Audio)
    {
        SetFilePath(filePath);
        this.enabled = enabled;
        this.activationTest = activationTest;
        this.looping = looping;
        this.labelPath = labelPath;
        this.textPath = textPath;
        this.repeat = repeat;
        this.volume = volume;
        // The label must exist before Initialize runs, because Initialize writes the name into its
        // text. Its initial back colour is kept in defaultBackColor.
        label = new Label();
        defaultBackColor = label.BackColor;
        Initialize();

        // Registration comes last, once every field is set. The shown code never removes an
        // element, so it stays findable by name.
        elements.Add(this);

    }

    public void SetEnabled(bool value)
    {
        enabled = value;
    }

    public void SetLooping(bool value)
    {
        looping = value;
    }

    public void SetRepeat(bool value)
    {
        repeat = value;
    }
    
    public void SetVolume(int value)
    {
        volume = value;
    }

    public override Control GetControl()
    {
        return label;
    }

    public override IOElementType GetElementType()
    {
        return IOElementType.AUDIO;
    }

    public override OutputCategory CreateSnapshot() => OutputCategory.Audio;

    public void MarkLoaded()
    {
        loaded = true;
    }

    public bool CanPlay
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Shared by all instances in insertion order. When names are duplicated, lookups find the
    /// earliest registered element.
    /// </summary>
    private static List<AudioElement> elements = new List<AudioElement>();

    public void SetFilePath(string value)
    {
        filePath = value;
    }

    private void Initialize()
    {
        label.Text = Name;
    }

    /// <summary>What a client needs to know of the clip: it plays while held (repeat), fades (looping), starts enabled.</summary>
    private AudioData ToData()
    {
        return new AudioData(Name, repeat, looping, enabled);
    }

    public static AudioData[] LoadAll()
    {
        // Returns a new array in registration order, or an empty one when no element exists.
        return elements.Select(e => e.ToData()).ToArray();
    }

    /// <summary>Null for a name no element has.</summary>
    public static AudioData LoadData(string name)
    {
        return elements.FirstOrDefault(e => e.Name == name)?.ToData();
    }

    /// <summary>
    /// A byte range of one part of the clip: 0 its start, 1 the sound itself, 2 its stop. Null where
    /// the element or the part's file is missing; past the end an empty range.
    /// </summary>
    public static byte[] GetAudioContent(string name, int index, int offset, int length)
    {
        AudioElement element = elements.FirstOrDefault(e => e.Name == name);
        // Any index other than 0 or 1, such as 3 or -1, selects textPath.
        string path = element == null ? null : index == 0 ? element.labelPath : index == 1 ? element.filePath : element.textPath;
        if (path == null || !File.Exists(path))
            return null;
        byte[] content = File.ReadAllBytes(path);
        // Clamps the count to what remains after offset, and a negative length gives 0. For
        // example, a 10-byte file read with offset 6 and length 8 gives min(8, 4) = 4 bytes.
        int count = Math.Max(0, Math.Min(length, content.Length - offset));
        byte[] part = new byte[count];
        Array.Copy(content, offset, part, 0, count);
        return part;
    }

}
