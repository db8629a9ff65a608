/*
 * Abstract base whose constructor starts startup, refresh and prepare work on the thread pool,
 * then asks the subclass for its FadeTimer render state. Subclasses supply readiness, report
 * building and both layer factories through the abstract members. The frame-skip and change hooks
 * can be overridden and do nothing by default.
 */
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;

internal abstract partial class CloudRendererBase
{
    private Task initTask;
    private Task secondaryTask;
    private Task updateTask;
    private int layerCount;
    public int Density;
    private double? xMin;
    private double? yMin;
    private double? xMax;
    private double? yMax;
    protected FadeTimer renderState;
    private bool isEnabled;
    protected IDrawingContext renderContext;
    private bool isDirty;
    private bool isVisible;
    private CloudLayer primaryCloud;
    private CloudLayer secondaryCloud;

    public static int InstanceCount;
    public static int FrameCounter;

    public abstract bool IsReady { get; }
    protected abstract FadeTimer CreateRenderState();
    protected abstract CloudReport BuildReport(double first, double second, bool flag);
    protected abstract CloudLayer CreateLayer(PrerenderedCloudIntensity intensity);
    protected abstract CloudLayer CreateLayer(double value1, double value2, List<Cloud> clouds, double value3, double value4, double value5, double value6, double value7);

    public bool IsEnabled
    { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return isEnabled; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { isEnabled = value; } }

    public int LayerCount
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
            => layerCount;
    }

    readonly PairBase<Cloud> cloudPool = PairBase.Create<Cloud>();
    readonly object syncRoot = new object();
    Stopwatch frameTimer = Stopwatch.StartNew();
    /// <summary>
    /// Static and read-only, so every instance shares the same 100 ms interval.
    /// </summary>
    public static readonly TimeSpan FrameInterval = TimeSpan.FromMilliseconds(100);

    protected CloudRendererBase()
    {
        // All three tasks are started before renderState is assigned, so they can begin running
        // while the constructor is still working.
        initTask = Task.Run(StartupAsync);
        if (!RemoteObjectBase.IsStandalone)
        {
            // Started only when RemoteObjectBase.IsStandalone is false; in standalone mode
            // secondaryTask stays null.
            secondaryTask = Task.Run(RefreshAsync);
        }
        updateTask = Task.Run(PrepareAsync);
        // This virtual call runs inside the base constructor, so the subclass override executes
        // before any derived constructor body and cannot rely on fields that body sets.
        renderState = CreateRenderState();
    }

    /// <summary>
    /// By default no frame is ever skipped.
    /// </summary>
    protected virtual bool ShouldSkipFrame()
        => false;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual void OnContextChanged(IDrawingContext context)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual void OnLayerChanged(int layer)
    {
    }

    /// <summary>
    /// A snapshot counts as valid whenever it is non-null; no other property is checked.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    bool IsValidSnapshot(CloudLayer snapshot) =>
        snapshot != null;
}
