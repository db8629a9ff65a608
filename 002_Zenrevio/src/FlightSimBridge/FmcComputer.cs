/*
 * Models a left or right flight management computer that draws on one power source and publishes
 * its state as data points. The constructor registers a failure alert only when
 * ElectricalSystems._IANbfFvElIa00HDXxu1I8OMZMpO is true. When that alert's event fires,
 * HandleFault sets a side-specific flag in ElectricalSystems. The fuel-flow and label getters pass
 * through ElectricalSystems values while IsActive is true and return zeroed defaults otherwise.
 * UpdateState writes fixed panel values once whenever a reset is pending.
 */
namespace FlightSimBridge;

using BeldaLor.Zentenor429;

internal class FmcComputer : SimulatedSystem
{
    #region Private members

    public System.Action UpdateCallback;

    private readonly _WrIcgKwXpirsCI603c9cKJ2jnbt _panelOutput;
    private bool _resetPending;
    private bool _isLeft;

    #endregion

    #region Creators

    /// <summary>
    /// The power source is wrapped as the only entry in the base dependency array, and the base
    /// name becomes "FMC L" or "FMC R".
    /// </summary>
    internal FmcComputer(bool isLeft, _WrIcgKwXpirsCI603c9cKJ2jnbt panelOutput, BaseSystem powerSource)
        : base(new BaseSystem[] { powerSource }, "FMC " + (isLeft ? "L" : "R"), null, null, 20, null!, 2f)
    {
        _JPWkWoigfbAOgBTws5qASWO2RXH = 10;
        _panelOutput = panelOutput;

        string title = "FMC " + (isLeft ? "L" : "R");
        _isLeft = isLeft;
        // Message and detail change wording with the same flag that gates the alert. For the left
        // unit they read "FMC L internal power failure" and "FMC L has an internal power failure
        // and it is unavailable".
        string message = title + (AircraftSystems.ElectricalSystems._IANbfFvElIa00HDXxu1I8OMZMpO ? " internal power failure" : "");
        string detail = title + (AircraftSystems.ElectricalSystems._IANbfFvElIa00HDXxu1I8OMZMpO ? " has an internal power failure and it is unavailable" : " failed");


        // When the flag is false, the method returns without creating an alert, so HandleFault is
        // never subscribed for this instance.
        if (!AircraftSystems.ElectricalSystems._IANbfFvElIa00HDXxu1I8OMZMpO)
            return;

        // The alert carries AlertCode 34, the group "FMC" and the side letter, so left and right
        // units raise separate alerts.
        FailureAlert status = new(message, null, new AlertCode(34), detail, "FMC", isLeft ? "L" : "R");
        status._2fvMopCs9fuMJ6gnBS3z947JHbd += HandleFault;
        status._MJHa4MwTFe1jE3QWzP7yc33uABY += _csUGDDHBMUjRFkx65iqaHn8KWBA;
        _Ypf1PiImHNWlSliGaLSw1qyRKhd(status);
    }

    #endregion

    #region Interface

    [DataPointAttribute]
    public bool IsActive => _SUYkT0bXxYlsrAa2vUesdSisy6A;

    [DataPointAttribute]
    public bool IsSelfTestPassed => _YEAdEuFKa0HUJUc1WHlq15VdiYd;

    [DataPointAttribute]
    public bool IsMaintenanceMode => _uppU8YbFIbotblc6D2HD7W0jhJi;

    private void HandleFault()
    {
        // _isLeft picks which of two ElectricalSystems flags is set. This class only ever sets
        // them to true and never clears them.
        if (_isLeft)
            AircraftSystems.ElectricalSystems._yxmRXfqSus4n2l0qbE2zrN4mn0Q = true;
        else
            AircraftSystems.ElectricalSystems._zJIVJcGu0MZpUgR4d6Cn9pWPoGb = true;
    }

    public override void UpdateState()
    {
        // Ten channels are written: 50 to 53 get 60, 70, 40 and 30, while 54 to 58 and 13 get 0.
        // Clearing _resetPending afterwards limits this to one write per pending reset.
        if (_resetPending)
        {
            _panelOutput._2kZpLtKFv16PvVVG9dDjHOhrr9f(50, 60);
            _panelOutput._2kZpLtKFv16PvVVG9dDjHOhrr9f(51, 70);
            _panelOutput._2kZpLtKFv16PvVVG9dDjHOhrr9f(52, 40);
            _panelOutput._2kZpLtKFv16PvVVG9dDjHOhrr9f(53, 30);
            _panelOutput._2kZpLtKFv16PvVVG9dDjHOhrr9f(54, 0);
            _panelOutput._2kZpLtKFv16PvVVG9dDjHOhrr9f(55, 0);
            _panelOutput._2kZpLtKFv16PvVVG9dDjHOhrr9f(56, 0);
            _panelOutput._2kZpLtKFv16PvVVG9dDjHOhrr9f(57, 0);
            _panelOutput._2kZpLtKFv16PvVVG9dDjHOhrr9f(58, 0);
            _panelOutput._2kZpLtKFv16PvVVG9dDjHOhrr9f(13, 0);
            _resetPending = false;
        }
    }

    [DataPointAttribute]
    public double FuelFlow
    {
        get
        {
            // While inactive, the getter reports 0 instead of the ElectricalSystems value, so a
            // dead unit shows no fuel flow.
            if (IsActive)
                return (double)AircraftSystems.ElectricalSystems._pF32YZRHCbnDfks8iZGmqJDfK1O;
            else
                return 0;
        }
    }

    [DataPointAttribute]
    public DataStruct PrimaryLabel
    {
        get
        {
            // This inactive default, DataStruct(0, 0, false, false), is repeated by every label
            // getter below.
            if (IsActive)
                return AircraftSystems.ElectricalSystems._KDLWpbi49qZ0fmLWSoPkL1LCvfh.OqVyHJoHQ529vvw3Rgyy0uMlOtg;
            else
                return new(0, 0, false, false);
        }
    }

    [DataPointAttribute]
    public DataStruct SecondaryLabel
    {
        get
        {
            if (IsActive)
                return AircraftSystems.ElectricalSystems._9EFLR99zFUObshw7Wm1iUiV58B6.OqVyHJoHQ529vvw3Rgyy0uMlOtg;
            else
                return new(0, 0, false, false);
        }
    }

    [DataPointAttribute]
    public DataStruct TertiaryLabel
    {
        get
        {
            if (IsActive)
                return AircraftSystems.ElectricalSystems._LwYK0T0tevQSF4P3QgTrXVg8c7m.OqVyHJoHQ529vvw3Rgyy0uMlOtg;
            else
                return new(0, 0, false, false);
        }
    }

    [DataPointAttribute]
    public DataStruct DisplayLabel
    {
        get
        {
            if (IsActive)
                return AircraftSystems.ElectricalSystems._uAVHhuEa44IHAr34pWQnHN8x7y3.OqVyHJoHQ529vvw3Rgyy0uMlOtg;
            else
                return new(0, 0, false, false);
        }
    }

    [DataPointAttribute]
    public DataStruct StatusLabel
    {
        get
        {
            if (IsActive)
                return AircraftSystems.ElectricalSystems._ZdyCnAUqQKeOMIodKGOuPouRZBi.OqVyHJoHQ529vvw3Rgyy0uMlOtg;
            else
                return new(0, 0, false, false);
        }
    }

    public DataStruct ErrorLabel
    {
        get
        {
            if (IsActive)
                return AircraftSystems.ElectricalSystems._AjLrcxkF7eprRJiMZnTj1OpryVQ.OqVyHJoHQ529vvw3Rgyy0uMlOtg;
            else
                return new(0, 0, false, false);
        }
    }

    #endregion Interface
}
