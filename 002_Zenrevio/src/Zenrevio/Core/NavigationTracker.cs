namespace ZenreVio.Core
{
internal class NavigationTracker
{
  private const double DefaultRate = 1d;
  private const double DefaultScale = 1d;
  private bool _isFrozen;
  private Aircraft _aircraft;
  private string _label;
  private double _headingValue;
  private double _distanceValue;

  /// <summary>
  /// Keeps the last five heading samples for smoothing; distance uses a separate five-sample
  /// buffer.
  /// </summary>
  private RingBuffer _headingBuffer = new
    RingBuffer(5);

  private RingBuffer _distanceBuffer = new
    RingBuffer(5);

  internal NavigationTracker(AutopilotPanel panel)
  {
    // Takes the aircraft once at construction, so later changes to panel.Aircraft are not seen.
    _aircraft = panel.Aircraft;
  }

  public string Label
  {
    get
    {
      return _label;
    }
    set
    {
      _label = value;
    }
  }
}
}
