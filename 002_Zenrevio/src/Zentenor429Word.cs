/*
 * Holds one data word: a label given as a string or an enum, an integer bnr, an input flag, a
 * group of double values, a scale, a tolerance and three timestamps. The constructors, SetValue
 * and the simple properties touch fields directly. Loading from a DataStruct, a double or
 * RemoteData, interpolation, the computed value, conversion back to DataStruct and Refresh all run
 * in handlers from Module1.Invoke, and each handler receives this instance.
 */
using System;
using static BeldaLor.Zentenor429;
using AlteLin;

#region Classes
public class Zentenor429Word {
    #region "Internals"
    private string _labelName;
    private DataLabelsEnum _label;
    private int _bnr;
    private bool _isInput;
    private bool _hasLabel;
    #region "Extended properties"
    private DataFlags _flags;
    public bool IsUpdated;
    /// <summary>
    /// Reads the _computedValue field rather than the ComputedValue property, so no handler runs.
    /// No member of this class writes that field, so it reads false until something else sets the
    /// field to NaN.
    /// </summary>
    public bool HasNaNValue=>double.IsNaN(_computedValue);
    private bool _isReceived;
    private double _previousValue;
    private double _interpolatedValue;
    private double _receivedValue;
    private double _value;
    private double _computedValue;
    private double _scale;
    public double Scale { get { return _scale; } set { _scale = value; } }
    private double _tolerance;
    public double Tolerance { get { return _tolerance; } set { _tolerance = value; } }
    public DataFlags Flags => _flags;
    #endregion
    #region "Timers"
    /// <summary>
    /// _createdTime is captured at construction. The other two timestamps start at
    /// DateTime.MinValue, and this class's own members never change them.
    /// </summary>
    private DateTime _createdTime = DateTime.Now;
    private DateTime _lastUpdateTime = DateTime.MinValue;
    private DateTime _lastReceiveTime = DateTime.MinValue;
    #endregion
    #endregion
    #region "Externals"
    /// <summary>
    /// Every constructor sets Tolerance to 5 but none sets _scale, so Scale starts at 0.0.
    /// </summary>
    public Zentenor429Word(double value, bool isInput) {
        // _hasLabel stays false in this overload and in the string overload, and only the enum
        // overload sets it to true.
        _labelName = null;
        _value = value;
        _isInput = isInput;
        Tolerance = 5;
    }
    /// <summary>
    /// Here _label keeps default(DataLabelsEnum), and the name is held only as a string.
    /// </summary>
    public Zentenor429Word(string labelName, int bnr, double value, bool isInput) {
        _labelName = labelName;
        _bnr = bnr;
        _value = value;
        _isInput = isInput;
        Tolerance = 5;
    }
    public Zentenor429Word(DataLabelsEnum eLabel, int iBnr, double value, bool isInput) {
        _labelName = null;
        _label = eLabel;
        _bnr = iBnr;
        _value = value;
        _isInput = isInput;
        _hasLabel = true;
        Tolerance = 5;
    }
    /// <summary>
    /// Passes both values along with this word to the handler, which decides how they are combined.
    /// </summary>
    private double Interpolate(double value1, double value2) {
        try { return ((InterpolateHandler)Module1.Invoke.Invoke(16715)).Invoke(this, value1, value2); }
        catch { throw; }
    }
    /// <summary>
    /// Only assigns _value. SetNumeric takes the same double but goes through a handler instead.
    /// </summary>
    public void SetValue(double value) {
        _value = value;
    }
    public void SetNumeric(double value) {
        try { ((SetValueHandler)Module1.Invoke.Invoke(16716)).Invoke(this, value); return; }
        catch { throw; }
    }
    /// <summary>
    /// The compiler picks among the three Load overloads by argument type, and each one routes to
    /// its own handler.
    /// </summary>
    public void Load(DataStruct ds) {
        try { ((LoadStructHandler)Module1.Invoke.Invoke(16717)).Invoke(this, ds); return; }
        catch { throw; }
    }
    public void Load(double value) {
        try { ((LoadValueHandler)Module1.Invoke.Invoke(16718)).Invoke(this, value); return; }
        catch { throw; }
    }
    public void Load(BeldaLor.RemoteData rd) {
        try { ((LoadRemoteDataHandler)Module1.Invoke.Invoke(16719)).Invoke(this, rd); return; }
        catch { throw; }
    }
    // Read-only properties
    public bool IsReceived => _isReceived;
    /// <summary>
    /// Every read runs the handler; this property does not return _computedValue directly.
    /// </summary>
    public double ComputedValue {
        get {
            try { return ((GetComputedValueHandler)Module1.Invoke.Invoke(16720)).Invoke(this); }
            catch { throw; }
        }
    }
    public DataStruct ToStruct() {
        try { return ((ToStructHandler)Module1.Invoke.Invoke(16721)).Invoke(this); }
        catch { throw; }
    }
    public void Refresh() {
        try { ((RefreshHandler)Module1.Invoke.Invoke(16722)).Invoke(this); return; }
        catch { throw; }
    }
    #endregion

    /// <summary>
    /// Each handler type takes this word as p0, followed by the arguments of the matching public or
    /// private member.
    /// </summary>
    private delegate double InterpolateHandler(Zentenor429Word p0, double p1, double p2);
    private delegate void SetValueHandler(Zentenor429Word p0, double p1);
    private delegate void LoadStructHandler(Zentenor429Word p0, DataStruct p1);
    private delegate void LoadValueHandler(Zentenor429Word p0, double p1);
    private delegate void LoadRemoteDataHandler(Zentenor429Word p0, BeldaLor.RemoteData p1);
    private delegate double GetComputedValueHandler(Zentenor429Word p0);
    private delegate DataStruct ToStructHandler(Zentenor429Word p0);
    private delegate void RefreshHandler(Zentenor429Word p0);
}
#endregion
