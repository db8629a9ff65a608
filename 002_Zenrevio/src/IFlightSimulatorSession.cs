/*
 * Session contract that joins IAircraftState, IQtgDataSource and IDisposable and adds a long run
 * of generically named readings, channel accessors, flags and setters. Readings return double,
 * float, int, short, ulong, uint, string or double arrays. Channel members take an int index.
 * Entity state can be written two ways: a dictionary of per-entity bools, or a list of active
 * entities. IsEntityActive queries one entity. Runway warnings are raised and cleared as a pair
 * with the same value.
 */
using AlteLin;
/// <summary>
/// An implementer must supply every member of both base contracts as well as those declared here.
/// </summary>
internal interface IFlightSimulatorSession :
    System.IDisposable,
    IQtgDataSource,
    IAircraftState
{
    double GetReadingA();

    double GetReadingB();

    double GetReadingC();

    /// <summary>
    /// Same parameter shape as IAircraftState.SetRecordValue: an int index plus a BeldaLor.Weight.
    /// </summary>
    void ApplyQuantity(
        int index,
        BeldaLor.Weight value
    );

    double GetReadingD();

    double GetReadingE();

    bool IsConditionA();

    double GetChannelReadingA(
        int index
    );

    /// <summary>
    /// Parameterless overload beside IAircraftState.IsChannelSaturated(int channel); the argument
    /// count picks which one is called.
    /// </summary>
    bool IsChannelSaturated();

    void SetValueA(
        double value
    );

    void SetValueB(
        double value
    );

    /// <summary>
    /// Series getters return whole double arrays; GetChannelSeries further down returns one array
    /// per index.
    /// </summary>
    double[] GetSeriesA();

    void SetModeByte(
        byte value
    );

    void TriggerUpdate();

    double[] GetSeriesB();

    void SetElectricalSystem(
        ElectricalSystem2 system
    );

    void SelectItemA(
        int index
    );

    void SetHeatingSystem(
        HeatingSystem system
    );

    void SetFlagA(
        bool enabled
    );

    double GetChannelReadingB(
        int index
    );

    double[] GetSeriesC();

    /// <summary>
    /// Paired with ClearRunwayWarning, which takes the same RunwayWarning value.
    /// </summary>
    void RaiseRunwayWarning(
        RunwayWarning warning
    );

    void ClearRunwayWarning(
        RunwayWarning warning
    );

    /// <summary>
    /// Sets many entities in one call, each key mapped to its own bool.
    /// </summary>
    void SetEntityStates(
        System.Collections.Generic.Dictionary<
            ObdeTro.GlobalEntityEnum,
            bool
        > states
    );

    void SetPairA(
        int first,
        int second
    );

    void SetFlagB(
        bool enabled
    );

    void SetFlagC(
        bool enabled
    );

    void SetValueC(
        double value
    );

    bool IsConditionB();

    double GetChannelReadingC(
        int index
    );

    bool IsConditionC();

    void SetLevelA(
        float level
    );

    double GetReadingF();

    double GetReadingG();

    void SetValueD(
        double value
    );

    double GetReadingH();

    double GetReadingI();

    float GetLevelA();

    double GetReadingJ();

    int GetCountA(
        int index
    );

    /// <summary>
    /// Channel setters come in short, bool and float forms (SetChannelShort, SetChannelFlag,
    /// SetChannelScale), all keyed by int index.
    /// </summary>
    void SetChannelShort(
        int index,
        short value
    );

    double GetReadingK();

    void SelectItemB(
        int index
    );

    void SetValueE(
        double value
    );

    void SetFlagPairA(
        bool first,
        bool second
    );

    void SetWordA(
        ushort value
    );

    void SetChannelFlag(
        int index,
        bool enabled
    );

    void SetShortA(
        short value
    );

    int GetCountB();

    int GetCountC();

    /// <summary>
    /// Returns a count and also a bool through the out parameter, so callers get both in one call.
    /// </summary>
    int GetCountWithFlag(
        out bool flag
    );

    /// <summary>
    /// Ticks come back as an unsigned 64-bit value.
    /// </summary>
    ulong GetTicks();

    int GetCountD();

    uint GetIdentifier();

    void SetFlagD(
        bool enabled
    );

    float GetChannelLevelA(
        int index
    );

    double GetChannelReadingD(
        int index
    );

    bool IsChannelActiveA(
        int index
    );

    void SetChannelScale(
        int index,
        float value
    );

    short GetShortA();

    void SetFlagE(
        bool enabled
    );

    void SetFlagF(
        bool enabled
    );

    int GetCountE();

    float GetChannelLevelB(
        int index
    );

    bool IsConditionD();

    /// <summary>
    /// Tests one entity; SetEntityStates and SetActiveEntities are the two ways to set them.
    /// </summary>
    bool IsEntityActive(
        ObdeTro.GlobalEntityEnum entity
    );

    /// <summary>
    /// Takes only the entities to mark, as a list, rather than a map with a bool for each.
    /// </summary>
    void SetActiveEntities(
        System.Collections.Generic.List<
            ObdeTro.GlobalEntityEnum
        > entities
    );

    int GetCountF();

    void SetText(
        string text
    );

    void SetFlagG(
        bool enabled
    );

    void SetFlagH(
        bool enabled
    );

    void SetFlagPairB(
        bool first,
        bool second
    );

    bool IsChannelActiveB(
        int index
    );

    void SetValueF(
        double value
    );

    void SetValueG(
        double value
    );

    double[] GetSeriesD();

    string GetTextA();

    string GetTextB();

    double GetReadingL();

    double GetReadingM();

    bool IsConditionE();

    bool IsConditionF();

    double GetReadingN();

    void SetFlagPairC(
        bool first,
        bool second
    );

    float GetChannelLevelC(
        int index
    );

    bool IsChannelActiveC(
        int index
    );

    double GetChannelReadingE(
        int index
    );

    double GetReadingO();

    double GetChannelReadingF(
        int index
    );

    /// <summary>
    /// Per-index counterpart of the parameterless series getters.
    /// </summary>
    double[] GetChannelSeries(
        int index
    );

    double[] GetSeriesE();
}
