using System;
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using CyvoTor;
using BeldaLor;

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
    /// <summary>
    /// Defaults to two seconds until PlaybackDelay is assigned.
    /// </summary>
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

    /// <summary>
    /// Shared by every AudioElement; stays null until AudioProvider is set.
    /// </summary>
    private static IAudioProvider audioProvider = null;

    public static IAudioProvider AudioProvider
    {
        get => audioProvider;
        set => audioProvider = value;
    }

    public delegate bool ActivationTest();

    public AudioElement(string name, string filePath, bool enabled, ActivationTest activationTest, bool repeat = true, int volume = 1)
    : this(name, filePath, null, null, enabled, false, activationTest, repeat, volume)
    {

    }

    /// <summary>
    /// Path fields and the activation test may be null; the shorter constructor passes null for
    /// both paths and turns looping off.
    /// </summary>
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
        label = new Label();
        // Captures the label's initial background color once, before Initialize runs, so later
        // code can return the label to it.
        defaultBackColor = label.BackColor;
        Initialize();

        // Registers every constructed element in the shared static list, so an instance stays
        // reachable from the list for as long as the list holds it; the list is not synchronized.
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

    public override SnapshotKind CreateSnapshot() => SnapshotKind.Audio;

    public void MarkLoaded()
    {
        loaded = true;
    }

    public bool CanPlay
    {
        get
        {
            // Always returns true, whatever the element's state.
            return true;
        }
    }

    private static List<AudioElement> elements = new List<AudioElement>();

}
