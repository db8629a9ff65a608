namespace ZenreVio.Core
{
using System;


internal partial class NavigationController : NavLeg
{
  /// <summary>
  /// Written as 0 != 0, which is always false; the controller starts inactive.
  /// </summary>
  internal bool IsActive = 0 != 0;
  private ObdeTro.NavModeEnum _navMode;
  internal bool IsLocked = 0 != 0;
  private float[] _targetSpeeds;
  internal bool IsDirty;
  internal UpdateCallback OnUpdate;
  private float _lastLeft = 0F;
  private float _lastRight = 0f;
  private bool _pending;
  private IQtgDataSource _currentWaypoint;
  private DateTime _lastUpdate = DateTime.MinValue;

  internal NavigationController(AutopilotPanel panel) : base(panel)
  {
    Label = "";
    // Two target speeds, one per side, matching the two entries of LimitSpeeds.
    _targetSpeeds = new float[2];
    Initialize();
  }

  internal delegate void UpdateCallback();

  /// <summary>
  /// Both limits start at 95; index 0 and 1 correspond to the two target speed slots.
  /// </summary>
  internal float[] LimitSpeeds = new float[] { 95f, 95f };

  internal override ObdeTro.NavModeEnum GetNavMode()
  {
    return NavMode;
  }
}
}
