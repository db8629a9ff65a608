/*
 * Lights one flashing yellow warning lamp per group while any bound value matches the value of a
 * connected output link. Inputs are handed to the shared WarningIndicators instance. Outputs build
 * up in a list, and Bind stores link-to-value pairs that HasActiveLink compares against those
 * outputs each time the lamp polls.
 */
using System.Collections.Generic;
using System.Linq;
using ObdeTro;
using CyvoTor;
using System.Runtime.CompilerServices;
using AlteLin;

class WarningGroup : ElementLinkBase
{
    IndicatorLamp _indicator;

    bool _isActive;


    public WarningGroup(string name, GlobalEntityEnum entity)
    {
        // The lamp pulls its state through the GetIndicatorState callback, so nothing here pushes
        // updates to it.
        _indicator = new IndicatorLamp("Warn " + name, EntityResolver.ToEntityId(entity), ElementCategory.Warning, GetIndicatorState, BeldaLor.IndicatorColor.WARNING_YELLOW);
        _indicator.IsFlashing = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void ConnectInput(ElementLink link)
    {
        WarningIndicators.Instance.Attach(link);
    }

    public void Bind(ElementLink link, ElementLink value)
    {
        // Sampled before the store so a change in overall match status can be detected; rebinding
        // an existing link overwrites its old value.
        bool wasActive = HasActiveLink();
        _links[link] = value;
        if (wasActive != HasActiveLink() && !_isActive)
        {
            Reset();
        }
    }

    List<ElementLink> _outputs = new List<ElementLink>();
    Dictionary<ElementLink, ElementLink> _links = new Dictionary<ElementLink, ElementLink>();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void ConnectOutput(ElementLink link) { _outputs.Add(link); }

    bool _lastState;

    public void Reset()
    {
        // The net effect is _lastState = HasActiveLink(); the toggle runs only when the two
        // differ.
        if (HasActiveLink() != _lastState)
        {
            _lastState = !_lastState;
        }
    }

    bool HasActiveLink()
    {
        // The nested scan costs outputs times bindings; with no outputs or no bindings the result
        // is false.
        foreach (var refWarning in _outputs)
        {
            foreach (var refLinked in _links)
            {
                if (refLinked.Value == refWarning.Value)
                    return true;
            }
        }
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool GetIsActive() { return _isActive; }

    CyvoTor.IndicatorState GetIndicatorState()
    {
        return HasActiveLink() ? CyvoTor.IndicatorState.BRIGHT : CyvoTor.IndicatorState.OFF;
    }

    bool IsLinkedGroupActive(ElementLink link)
    {
        int count = _outputs.Where(output => output == link).Count();
        // GetItem uses the dictionary indexer, so a selector with no registered group throws
        // KeyNotFoundException rather than yielding null.
        WarningGroup group = count >= 1 ? WarningIndicators.GetItem(link.Selector) : null;

        return group != null ? group.GetIsActive() : false;
    }
}
