/*
 * Abstract panel callback that loads settings in its constructor and then starts RunAsync on the
 * thread pool, keeping the returned task in connectTask. OnChannelClosed clears IsRunning when its
 * event fires.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ObdeTro;
using BeldaLor;

internal abstract partial class PanelCallbackBase : IPanelCallback
{
    private string aircraftName, remoteAddress;
    protected IAircraftDataSource AircraftSource;
    private IPanels panels;
    private bool isRunning, initialized;
    private readonly Task connectTask;
    public bool IsEnabled;
    private Action completedHandler;
    private CloudReport cloudReport;
    private DateTime lastCheck;
    /// <summary>
    /// Abstract, so every concrete subclass must provide its own initialization step.
    /// </summary>
    protected abstract void OnInitialize();
    protected _y3OGvNR1U5l7o9XiSlyutBMPq0D ItemStore = new _y3OGvNR1U5l7o9XiSlyutBMPq0D();
    private _y3OGvNR1U5l7o9XiSlyutBMPq0D pendingStore = new _y3OGvNR1U5l7o9XiSlyutBMPq0D(), updateStore = new _y3OGvNR1U5l7o9XiSlyutBMPq0D(), faultStore = new _y3OGvNR1U5l7o9XiSlyutBMPq0D();
    protected _y3OGvNR1U5l7o9XiSlyutBMPq0D SharedStore = new _y3OGvNR1U5l7o9XiSlyutBMPq0D();
    private List<GlobalEntityId> registeredIds = new List<GlobalEntityId>();
    /// <summary>
    /// Separate maps hold int and double values per entity id, so one id can have an entry in each.
    /// </summary>
    private Dictionary<GlobalEntityId, int> intValues = new Dictionary<GlobalEntityId, int>();
    private Dictionary<GlobalEntityId, double> doubleValues = new Dictionary<GlobalEntityId, double>();

    public PanelCallbackBase(AppSettings settings)
    {
        // Runs before Task.Run, so settings are applied before the background task starts.
        LoadConfig(settings);
        // The task is stored but not awaited, so the constructor returns while RunAsync may still
        // be running.
        connectTask = Task.Run(new Func<Task>(RunAsync));
    }

    /// <summary>
    /// Matches the EventHandler signature; sender and arguments are ignored.
    /// </summary>
    private void OnChannelClosed(object sender, EventArgs e)
    {
        IsRunning = false;
    }

    public void pushLCD(GlobalEntityId entityId, string[] lines)
    {
    }

    public void setPower(bool on)
    {
    }

    public void shutdown()
    {
    }

    /// <summary>
    /// Static, so one list is shared by all instances of every subclass.
    /// </summary>
    private static List<string> knownNames = new List<string>();
}
