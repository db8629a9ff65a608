using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Xml.Linq;

/// <summary>
/// One sound cue: its file, optional fade-in and fade-out files, name, play style and fade
/// settings, bound for editing through property change events.
/// </summary>
public class AudioCue : INotifyPropertyChanged {
    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Shared list edited by the UI and written to XML; add and remove are allowed so a grid can
    /// grow or shrink it.
    /// </summary>
    public static BindingList<AudioCue> AllInstances;
    private string _file;
    private string _fadeInFile;
    private string _fadeOutFile;
    private string _name;
    private bool _defaultOn;
    private bool _autoFade;
    public bool IsContinuous;

    public bool isEmpty => string.IsNullOrEmpty(this._file);

    static AudioCue() {
        AllInstances = new BindingList<AudioCue> {
            AllowNew = true, AllowRemove = true
        };
    }

    public AudioCue() {
    }

    /// <summary>
    /// Throws if "file", "name" or "continuous" is missing, or if a boolean attribute does not
    /// parse; fadeIn and fadeOut may be absent.
    /// </summary>
    public AudioCue(XElement element) {
        XAttribute fadeIn = element.Attribute("fadeIn");
        XAttribute fadeOut = element.Attribute("fadeOut");
        XAttribute autoFade = element.Attribute("autoFade");
        this._file = element.Attribute("file").Value;
        this._fadeInFile = ((fadeIn != null) ? fadeIn.Value : null);
        this._fadeOutFile = ((fadeOut != null) ? fadeOut.Value : null);
        this._name = element.Attribute("name").Value;
        this.IsContinuous = bool.Parse(element.Attribute("continuous").Value);
        // A missing defaultOn reads as true, while a missing autoFade reads as false.
        this.DefaultOn = element.Attribute("defaultOn") == null || bool.Parse(element.Attribute("defaultOn").Value);
        this.AutoFade = autoFade != null && bool.Parse(autoFade.Value);
        var fadeRateAttribute = element.Attribute("fadeRate");
        // A missing, non-numeric or zero fadeRate keeps the default of 1, so "0" in the file loads
        // back as 1.
        if (int.TryParse(fadeRateAttribute?.Value, out int _)) {
            if (int.TryParse(fadeRateAttribute?.Value, out var _fadeRate) && _fadeRate != 0) {
                this.FadeRate = _fadeRate;
            }
        }
    }

    public static XElement CreateXml() {
        // Cues with no file are left out, so a blank row added in the editor is never saved.
        return new XElement("audio", AllInstances.Where(cue => !cue.isEmpty).Select(cue => cue.ToXml()));
    }

    public static void LoadFromXml(XElement element) {
        AllInstances.Clear();
        // Replaces the whole list, so cues edited before loading are lost; entries without a file
        // path are dropped here too.
        foreach (AudioCue cue in element.Elements("audio").Select(child => new AudioCue(child)).Where(candidate => !candidate.isEmpty)) {
            AllInstances.Add(cue);
        }
    }

    public string File {
        get => this._file;
        set {
            // Assigning null still clears the field, but only a non-null value raises the change
            // event.
            if ((this._file = value) != null) {
                OnPropertyChanged("File");
            }
        }
    }

    public string FadeInFile {
        get => this._fadeInFile;
        set {
            if ((this._fadeInFile = value) != null) {
                OnPropertyChanged("FadeInFile");
            }
        }
    }

    public string FadeOutFile {
        get => this._fadeOutFile;
        set {
            if ((this._fadeOutFile = value) != null) {
                OnPropertyChanged("FadeOutFile");
            }
        }
    }

    public string Name {
        get => this._name;
        set {
            if ((this._name = value) != null) {
                OnPropertyChanged("Name");
            }
        }
    }

    public bool DefaultOn {
        get => this._defaultOn;
        set => this._defaultOn = value;
    }

    public int FadeRate { get; set; } = 1;

    /// <summary>
    /// Derived from the same flag as Continuous and PlayOnce, which are two views of one value.
    /// </summary>
    public string AudioStyle => this.Continuous ? BeldaLor.AudioData.STYLE_CONTINUOUS : BeldaLor.AudioData.STYLE_PLAY_ONCE;

    public bool Continuous {
        get => this.IsContinuous;
        set {
            this.IsContinuous = value;
            OnPropertyChanged("Continuous");
        }
    }

    public bool PlayOnce {
        get => !this.IsContinuous;
        set {
            this.IsContinuous = !value;
            OnPropertyChanged("PlayOnce");
        }
    }

    public bool AutoFade {
        get => this._autoFade;
        set => this._autoFade = value;
    }

    private void OnPropertyChanged(string propertyName) {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private XElement ToXml() {
        // Fade file attributes are written only when set; the XElement constructor skips null
        // content.
        return new XElement("audio", new XAttribute("file", File), new XAttribute("name", Name ?? string.Empty), new XAttribute("continuous", IsContinuous), new XAttribute("defaultOn", DefaultOn), new XAttribute("fadeRate", FadeRate), new XAttribute("autoFade", AutoFade), string.IsNullOrEmpty(FadeInFile) ? null : new XAttribute("fadeIn", FadeInFile), string.IsNullOrEmpty(FadeOutFile) ? null : new XAttribute("fadeOut", FadeOutFile));
    }
}
