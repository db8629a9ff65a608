using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using AlteLin;

/// <summary>
/// Numeric input element whose value moves by encoder steps, shown on screen through a fixed-width
/// label.
/// </summary>
public class NumericalField : DeviceElement {
    // Metadata definitions
    public delegate double BaseFactorGetter(out int baseFactor);
    public delegate void ChangedHandler();
    private double baseFactor;
    private bool enabled = true;
    public event ChangedHandler Changed;

    // Screen elements
    private Label label;
    private BaseFactorGetter baseFactorGetter;

    // Creation methods
    public NumericalField(string name, ElementCategory parent, BaseFactorGetter getter) : this(name, null, parent, getter, 0) { }
    /// <summary>
    /// The factor defaults to 0 and is returned unchanged by GetBaseFactor.
    /// </summary>
    public NumericalField(string name, BeldaLor.GlobalEntityId entityId, ElementCategory parent, BaseFactorGetter getter, double factor = 0) : base(name, parent, entityId) {
        baseFactorGetter = getter;
        label = new Label();
        label.AutoSize = false;
        // AutoSize is off so the fixed 200-pixel width holds whatever the text length.
        label.Width = 200;
        baseFactor = factor;
        label.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
    }

    public override Control GetControl() {
        return label;
    }
    public double GetBaseFactor() {
        return baseFactor;
    }
    public override CyvoTor.IOElementType GetElementType() {
        return CyvoTor.IOElementType.NUMERICAL;
    }
    public override IEnumerable<string> GetLabels() {
        // Null entries are dropped, so callers never see null labels.
        return _z9Rf9ODaHxlgfdxQG75x7yRREzaJ(null).Where(l => l != null);
    }
    public override OutputCategory CreateSnapshot() {
        return OutputCategory.Numerical;
    }
    public override void Refresh() {
        // The handler is checked first because an event with no subscribers is null and invoking
        // it would throw.
        if (Changed != null) Changed();
    }
    public override void OnInitialize() {
        CreateSnapshot();
    }

    // The value the steps add up to.
    private double stepTotal;

    // Under the name the protection gave it; no source holds its body.
    private IEnumerable<string> _z9Rf9ODaHxlgfdxQG75x7yRREzaJ(object p0) {
        throw new System.NotSupportedException("NumericalField: hidden body");
    }

    // The step value. Its only trace is the call below, made on BeldaLor, which is a namespace,
    // so it names no member of any file and what it gives shows nowhere; the override runs only
    // from the hidden code that calls DeviceElement.AddStep.
    private static double getValue(object p0) {
        throw new System.NotSupportedException("NumericalField: hidden body");
    }

    public override void AddStep() {
        // Starts at 1, though the getter must assign it through the out parameter before
        // returning.
        int factor = 1;
        // Each step adds value × getter result × factor × 0.125. For example, value 1, getter
        // result 2 and factor 4 add 1.0.
        stepTotal += getValue(null) * baseFactorGetter(out factor) * factor * 0.125;
    }
}
