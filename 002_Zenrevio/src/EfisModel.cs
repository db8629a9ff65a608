/*
 * Holds the state of an abstract EFIS display widget: validity flags, two selector positions,
 * paired input, output and internal data slots, flight values such as radio altitude, ground speed
 * and baro correction, and the label words it reads. Most properties return their backing field
 * directly on read, but hand every write to a matching setter member, passing this instance and
 * the new value, so the change logic sits outside these accessors. IsPowered, IsSelected,
 * IsDisplayed and the two selector states are plain field stores. The two positioning methods pass
 * the instance and their arguments to handler members in the same way. The owning DisplayManager
 * is fixed at construction.
 */
using System;
using System.Windows.Forms;
using Phidgets;
using Phidgets.Events;
using SharpDX.DirectInput;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using BeldaLor.Zentenor429;
using ObdeTro;

abstract partial class EfisModel : BaseWidget
{
    /// <summary>
    /// Assigned only in the constructor, so a widget stays bound to one display manager for its
    /// whole life.
    /// </summary>
    readonly DisplayManager _owner;

    /// <summary>
    /// Eight flags, all false until a write through ValidityFlags replaces or changes them; callers
    /// index 0 to 7.
    /// </summary>
    bool[] _validityFlags = new bool[8];
    /// <summary>
    /// The getter returns the live array, not a copy, so element writes made through it skip
    /// ValidityFlagsSetter.
    /// </summary>
    public bool[] ValidityFlags { [MethodImpl(MethodImplOptions.NoInlining)] get => _validityFlags; set { try { ValidityFlagsSetter(this, value); } catch { throw; } } }

    /// <summary>
    /// Two slots, both starting at the enum's default value.
    /// </summary>
    EFIS.EfisSelectorEnum[] _selectorPositions = new EFIS.EfisSelectorEnum[2];
    public EFIS.EfisSelectorEnum[] SelectorPositions { [MethodImpl(MethodImplOptions.NoInlining)] get => _selectorPositions; set { try { SelectorPositionsSetter(this, value); } catch { throw; } } }
    /// <summary>
    /// Each of these two-element data arrays starts with both entries at NaN with the FW flag, so a
    /// slot that was never filled reads as NaN rather than zero.
    /// </summary>
    BeldaLor.Zentenor429.DataStruct[] _outputData = new BeldaLor.Zentenor429.DataStruct[] { new BeldaLor.Zentenor429.DataStruct(double.NaN, BeldaLor.Zentenor429.DataFlags.FW, null, null), new BeldaLor.Zentenor429.DataStruct(double.NaN, BeldaLor.Zentenor429.DataFlags.FW, null, null) };
    public BeldaLor.Zentenor429.DataStruct[] OutputData { [MethodImpl(MethodImplOptions.NoInlining)] get => _outputData; set { try { OutputDataSetter(this, value); } catch { throw; } } }
    BeldaLor.Zentenor429.DataStruct[] _inputData = new BeldaLor.Zentenor429.DataStruct[] { new BeldaLor.Zentenor429.DataStruct(double.NaN, BeldaLor.Zentenor429.DataFlags.FW, null, null), new BeldaLor.Zentenor429.DataStruct(double.NaN, BeldaLor.Zentenor429.DataFlags.FW, null, null) };
    public BeldaLor.Zentenor429.DataStruct[] InputData { [MethodImpl(MethodImplOptions.NoInlining)] get => _inputData; set { try { InputDataSetter(this, value); } catch { throw; } } }
    BeldaLor.Zentenor429.DataStruct[] _internalData = new BeldaLor.Zentenor429.DataStruct[] { new BeldaLor.Zentenor429.DataStruct(double.NaN, BeldaLor.Zentenor429.DataFlags.FW, null, null), new BeldaLor.Zentenor429.DataStruct(double.NaN, BeldaLor.Zentenor429.DataFlags.FW, null, null) };
    /// <summary>
    /// Internal, unlike the input and output arrays, so only code in the same assembly can read or
    /// replace it.
    /// </summary>
    internal BeldaLor.Zentenor429.DataStruct[] InternalData { [MethodImpl(MethodImplOptions.NoInlining)] get => _internalData; set { try { InternalDataSetter(this, value); } catch { throw; } } }
    bool _isPowered;
    /// <summary>
    /// Plain store with no setter hook, so changing power raises no further logic here.
    /// </summary>
    public bool IsPowered { [MethodImpl(MethodImplOptions.NoInlining)] get => _isPowered; [MethodImpl(MethodImplOptions.NoInlining)] set => _isPowered = value; }
    bool _isSelected;
    public bool IsSelected { [MethodImpl(MethodImplOptions.NoInlining)] get => _isSelected; [MethodImpl(MethodImplOptions.NoInlining)] set => _isSelected = value; }
    bool _isTestMode;
    /// <summary>
    /// Writes go through IsTestModeSetter, and any exception it throws reaches the caller
    /// unchanged.
    /// </summary>
    public bool IsTestMode { [MethodImpl(MethodImplOptions.NoInlining)] get => _isTestMode; set { try { IsTestModeSetter(this, value); } catch { throw; } } }
    bool _isFailed;
    public bool IsFailed { [MethodImpl(MethodImplOptions.NoInlining)] get => _isFailed; set { try { IsFailedSetter(this, value); } catch { throw; } } }
    double _radioAltitude;
    public double RadioAltitude { [MethodImpl(MethodImplOptions.NoInlining)] get => _radioAltitude; set { try { RadioAltitudeSetter(this, value); } catch { throw; } } }
    double _trackAngle;
    public double TrackAngle { [MethodImpl(MethodImplOptions.NoInlining)] get => _trackAngle; set { try { TrackAngleSetter(this, value); } catch { throw; } } }
    bool _isAutoMode;
    public bool IsAutoMode { [MethodImpl(MethodImplOptions.NoInlining)] get => _isAutoMode; set { try { IsAutoModeSetter(this, value); } catch { throw; } } }
    double _groundSpeed;
    public double GroundSpeed { [MethodImpl(MethodImplOptions.NoInlining)] get => _groundSpeed; set { try { GroundSpeedSetter(this, value); } catch { throw; } } }
    double _verticalSpeed;
    public double VerticalSpeed { [MethodImpl(MethodImplOptions.NoInlining)] get => _verticalSpeed; set { try { VerticalSpeedSetter(this, value); } catch { throw; } } }
    /// <summary>
    /// Read-only with no backing field, so every read calls AirspeedGetter afresh instead of
    /// returning a stored value.
    /// </summary>
    public double AirspeedReading { get { try { return AirspeedGetter(this); } catch { throw; } } }
    double _driftAngle;
    /// <summary>
    /// DriftAngle and WindSpeed are internal, so only code in this assembly can set them through
    /// their setters.
    /// </summary>
    internal double DriftAngle { [MethodImpl(MethodImplOptions.NoInlining)] get => _driftAngle; set { try { DriftAngleSetter(this, value); } catch { throw; } } }
    double _windSpeed;
    internal double WindSpeed { [MethodImpl(MethodImplOptions.NoInlining)] get => _windSpeed; set { try { WindSpeedSetter(this, value); } catch { throw; } } }
    bool _isCapturing;
    public bool IsCapturing { [MethodImpl(MethodImplOptions.NoInlining)] get => _isCapturing; set { try { IsCapturingSetter(this, value); } catch { throw; } } }
    bool _isArmed;
    public bool IsArmed { [MethodImpl(MethodImplOptions.NoInlining)] get => _isArmed; set { try { IsArmedSetter(this, value); } catch { throw; } } }
    /// <summary>
    /// Write-only: there is no getter, and the value is kept only by whatever IsEnabledSetter does
    /// with it.
    /// </summary>
    public bool IsEnabled { set { try { IsEnabledSetter(this, value); } catch { throw; } } }
    float _left;
    float _top;
    float _width;
    float _height;
    float _scale;

    public SampleSource Feed;

    /// <summary>
    /// Passes the drawing context and coordinates to SetPositionHandler together with this
    /// instance.
    /// </summary>
    public void SetPosition(IDrawingContext drawingContext, float x, float y)
    {
        try { SetPositionHandler(this, drawingContext, x, y); }
        catch { throw; }
    }

    /// <summary>
    /// Like SetPosition, but also passes a slot index, a selector value and a size, so one call can
    /// place and configure a single selector position.
    /// </summary>
    public void SetPositionWithSelector(IDrawingContext drawingContext, float x, float y, int index, EFIS.EfisSelectorEnum selector, float size)
    {
        try { SetPositionWithSelectorHandler(this, drawingContext, x, y, index, selector, size); }
        catch { throw; }
    }
    /// <summary>
    /// Declared before its backing field; in C# the order of members does not matter.
    /// </summary>
    public double BaroCorrection { [MethodImpl(MethodImplOptions.NoInlining)] get => _baroCorrection; set { try { BaroCorrectionSetter(this, value); } catch { throw; } } }
    double _baroCorrection;

    /// <summary>
    /// Virtual, so a derived class can override it; the base version returns a readonly field that
    /// can be set only during construction.
    /// </summary>
    public virtual bool IsSimulated { [MethodImpl(MethodImplOptions.NoInlining)] get => _isSimulated; }
    readonly bool _isSimulated;

    bool _isDisplayed;
    public bool IsDisplayed { [MethodImpl(MethodImplOptions.NoInlining)] get => _isDisplayed; [MethodImpl(MethodImplOptions.NoInlining)] set => _isDisplayed = value; }
    public string[] LabelNames;

    SelectorState _primarySelector;
    public SelectorState PrimarySelector { [MethodImpl(MethodImplOptions.NoInlining)] get => _primarySelector; [MethodImpl(MethodImplOptions.NoInlining)] set => _primarySelector = value; }
    SelectorState _secondarySelector;
    public SelectorState SecondarySelector { [MethodImpl(MethodImplOptions.NoInlining)] get => _secondarySelector; [MethodImpl(MethodImplOptions.NoInlining)] set => _secondarySelector = value; }
    /// <summary>
    /// Stores only the owner; every other field takes its initializer value.
    /// </summary>
    public EfisModel(DisplayManager owner)
    {
        _owner = owner;
    }

    /// <summary>
    /// Two words under the same "speed" name that differ only in their second argument, 1 and 2.
    /// </summary>
    public Zentenor429Word[] SpeedLabels = new Zentenor429Word[]
    {
        new Zentenor429Word("speed", 1, 1000, false),
        new Zentenor429Word("speed", 2, 1000, false)
    };

    /// <summary>
    /// Five GENERIC_NAVDATA1 words with second arguments 0, 1, 2, 3 and 5; the fourth argument is
    /// true for 0, 2 and 3.
    /// </summary>
    public Zentenor429Word[] NavdataLabels1 = new Zentenor429Word[]
    {
        new Zentenor429Word(BeldaLor.Zentenor429.DataLabelsEnum.GENERIC_NAVDATA1, 0, 100, true),
        new Zentenor429Word(BeldaLor.Zentenor429.DataLabelsEnum.GENERIC_NAVDATA1, 1, 100, false),
        new Zentenor429Word(BeldaLor.Zentenor429.DataLabelsEnum.GENERIC_NAVDATA1, 2, 100, true),
        new Zentenor429Word(BeldaLor.Zentenor429.DataLabelsEnum.GENERIC_NAVDATA1, 3, 100, true),
        new Zentenor429Word(BeldaLor.Zentenor429.DataLabelsEnum.GENERIC_NAVDATA1, 5, 100, false)
    };

    /// <summary>
    /// The same five-word pattern as NavdataLabels1, built on GENERIC_NAVDATA2 instead.
    /// </summary>
    public Zentenor429Word[] NavdataLabels2 = new Zentenor429Word[]
    {
        new Zentenor429Word(BeldaLor.Zentenor429.DataLabelsEnum.GENERIC_NAVDATA2, 0, 100, true),
        new Zentenor429Word(BeldaLor.Zentenor429.DataLabelsEnum.GENERIC_NAVDATA2, 1, 100, false),
        new Zentenor429Word(BeldaLor.Zentenor429.DataLabelsEnum.GENERIC_NAVDATA2, 2, 100, true),
        new Zentenor429Word(BeldaLor.Zentenor429.DataLabelsEnum.GENERIC_NAVDATA2, 3, 100, true),
        new Zentenor429Word(BeldaLor.Zentenor429.DataLabelsEnum.GENERIC_NAVDATA2, 5, 100, false)
    };

    /// <summary>
    /// Starts at DateTime.MinValue, so before the first update it compares as older than any real
    /// timestamp.
    /// </summary>
    public DateTime LastUpdate = DateTime.MinValue;
    /// <summary>
    /// Starts at 40, while ScaleFactor below starts at 0 until something assigns it.
    /// </summary>
    public float RangeSetting = 40;
    public float ScaleFactor;

    /// <summary>
    /// Each widget creates its own EFIS instance, so no EFIS object is shared between widgets.
    /// </summary>
    public EFIS Efis = new EFIS();

}
