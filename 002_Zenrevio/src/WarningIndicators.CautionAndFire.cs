// The half of WarningIndicators that is in no source file: written from its callers (the master
// caution, recall and fire warning switches and lights its constructor makes, and WarningGroup).
using System.Collections.Generic;
using System.Linq;
using AlteLin;

partial class WarningIndicators
{
    /// <summary>The warning inputs that fired (WarningGroup.ConnectInput) and are not cleared yet.</summary>
    readonly List<ElementLink> _attached = new List<ElementLink>();

    /// <summary>Adds a warning input that fired: the master caution lights until it is cleared.</summary>
    public void Attach(ElementLink link)
    {
        if (!_attached.Contains(link))
            _attached.Add(link);
    }

    /// <summary>Binds link to value in link's warning group.</summary>
    public void Bind(ElementLink link, ElementLink value)
    {
        GetItem(link.Selector).Bind(link, value);
    }

    /// <summary>The warning group enum under which the given group is kept.</summary>
    internal static ZenreVio.warningGroupEnum GroupOf(ElementLinkBase group)
    {
        return Instance._groups.First(g => g.Value == group).Key;
    }

    /// <summary>Clears the master caution.</summary>
    void Clear()
    {
        _attached.Clear();
    }

    void OnMasterCautionPushed(int oldState, int newState)
    {
        if (newState == 1)
            Clear();
    }

    CyvoTor.IndicatorState GetMasterCautionState()
    {
        return _attached.Count > 0 ? CyvoTor.IndicatorState.BRIGHT : CyvoTor.IndicatorState.OFF;
    }

    /// <summary>The fire bell rings while a fire warning is on.</summary>
    bool IsFireAudioActive()
    {
        return _fireActive;
    }

    /// <summary>The bell cutout silences the fire warning.</summary>
    void OnBellCutout(int oldState, int newState)
    {
        if (newState == 1)
            _fireActive = false;
    }

    /// <summary>Pushing a fire warning light silences the fire warning.</summary>
    void OnFireWarningPushed(int oldState, int newState)
    {
        if (newState == 1)
            _fireActive = false;
    }

    CyvoTor.IndicatorState GetFireWarningState()
    {
        return _fireActive ? CyvoTor.IndicatorState.BRIGHT : CyvoTor.IndicatorState.OFF;
    }
}
