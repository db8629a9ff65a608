partial class ForecastModel : Timeline<TransitionParameters>
{
    /// <summary>
    /// Mutable struct, not readonly, so calls such as Advance change the stored cursor in place
    /// rather than a copy.
    /// </summary>
    ProgressCursor cursor;
    readonly ForecastManager manager;
    public ForecastModel(ForecastManager owner)
    {
        manager = owner;
        DescriptionKey = "desForecast";
        // The cursor begins at index -1, with no last index and no payload.
        cursor = new ProgressCursor(-1);
        // Handlers are attached in the constructor, so Tracker events reach this model from the
        // moment it is created.
        Tracker.Started += OnStarted;
        Tracker.Updated += OnUpdated;
        Tracker.Advanced += OnAdvanced;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnUpdated()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnAdvanced() => cursor.Advance();

    partial struct ProgressCursor
    {
        int? lastIndex;
        Bearing payload;
        int index;
        public ProgressCursor(int start)
        {
            index = start;
            lastIndex = null;
            payload = null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetPayload(Bearing value)
        {
            payload = value;
        }
    }
}

class TransitionParameters : HistoryItem
{
    internal Scenario history = new Scenario();

    public TransitionParameters()
    {
        ParameterItem item = Config.GetItem("transitionLevel");
        // The start level comes from the "transitionLevel" config item, falling back to 18000 when
        // GetStart returns null, within -1000 to 40000.
        EntriesById[0] = new Setting("transitionLevel", ParameterItemExtensions.GetStart(item) ?? 18000, -1000, 40000);
        EntriesById[1] = new BandParameter("Qnh", 5, false, 800, 1200);
        // Slot 2 lines up with ParameterKind.IsaDev and spans -30 to 30.
        EntriesById[2] = new BandParameter("Qnh", 3, false, -30, 30);
        EntriesById[3] = new PairSetting { Left = new BandParameter("Left", 5, false, -1000, 40000), Right = new BandParameter("Right", 5, false, -1000, 40000) };
    }

    /// <summary>
    /// Each value matches the EntriesById slot filled in the constructor.
    /// </summary>
    internal enum ParameterKind
    {
        TransitionLevel = 0,
        Qnh = 1,
        IsaDev = 2,
        TaiOnOff = 3
    }
}

class ForecastCodeException : Element
{
    /// <summary>
    /// The label is "FMC " plus the number, so 1 gives "FMC 1".
    /// </summary>
    public ForecastCodeException(Element parent, int number) : base("FMC " + number) => AddChild(parent);
}

class ForecastManager : LabeledItem
{
    internal static ForecastManager Current;
    ForecastCodeException[] codes;
    ForecastConfig config;
    internal LabelSetter Logger;
    internal ForecastModel Model;
    internal MessageFormatter Calculator;
    public ForecastCallback Callback = new ForecastCallback(ForecastCallback.Default2);

    public ForecastManager(ForecastConfig settings) : base("FMS")
    {
        config = settings;
        codes = new ForecastCodeException[] { new ForecastCodeException(null, 0), new ForecastCodeException(null, 1) };
        // Each newly constructed manager replaces the static Current.
        Current = this;
        Model = new ForecastModel(this);
        Calculator = new MessageFormatter();
        Logger = new LabelSetter(this);
    }
}
