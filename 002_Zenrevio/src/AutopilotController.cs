/*
 * Runs an autopilot controller on a background worker thread whose entry point is RunLoop. The
 * constructor creates that thread and then hands the SimulatorHost to ApplyMode. Engagement state,
 * event subscription, state updates, processing, shutdown and remote commands are all carried out
 * by delegates resolved by number through Module1.Invoke.Invoke and called with this instance.
 * Only the IsEngaged getter and OnStopped have inline bodies. Clearing engagement in OnStopped
 * goes through the same resolved setter as every other write.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using ObdeTro;
using AlteLin;

internal class AutopilotController
{
	private string name;

	private IRemoteControl remoteControl;

	private bool isEngaged;

	internal AutopilotPanel State;

	private Thread workerThread;

	private DisengagedHandler disengagedHandler;

	/// <summary>
	/// Both accessors hand the handler to resolved entries 1387 and 1388 instead of combining it
	/// into disengagedHandler directly.
	/// </summary>
	public event DisengagedHandler Disengaged
	{
		add
		{
			try
			{
				((AddDisengagedCall)(object)Module1.Invoke.Invoke(1387)).Invoke(this, value);
			}
			catch
			{
				throw;
			}
		}
		remove
		{
			try
			{
				((RemoveDisengagedCall)(object)Module1.Invoke.Invoke(1388)).Invoke(this, value);
			}
			catch
			{
				throw;
			}
		}
	}

	/// <summary>
	/// Reads are a plain field read, but every write goes through resolved entry 1389, so
	/// assignments may do more than store the value.
	/// </summary>
	public bool IsEngaged
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return isEngaged;
		}
		private set
		{
			try
			{
				((SetEngagedCall)(object)Module1.Invoke.Invoke(1389)).Invoke(this, value);
			}
			catch
			{
				throw;
			}
		}
	}

	public AutopilotController(SimulatorHost host)
	{
		// The thread is created, but the constructor itself never calls Start on it.
		workerThread = new Thread(RunLoop);
		// As a background thread, it will not keep the process alive once all foreground threads
		// have ended.
		workerThread.IsBackground = true;
		// Runs last, after workerThread exists, so the resolved ApplyMode body can already see the
		// thread.
		ApplyMode(host);
	}

	public void UpdateState(AutopilotPanel panel)
	{
		try
		{
			((UpdateStateCall)(object)Module1.Invoke.Invoke(1390)).Invoke(this, panel);
		}
		catch
		{
			throw;
		}
	}

	public void ApplyMode(SimulatorHost host)
	{
		try
		{
			((ApplyModeCall)(object)Module1.Invoke.Invoke(1391)).Invoke(this, host);
		}
		catch
		{
			throw;
		}
	}

	private void RunLoop()
	{
		try
		{
			((RunLoopCall)(object)Module1.Invoke.Invoke(1392)).Invoke(this);
		}
		catch
		{
			throw;
		}
	}

	private void Process()
	{
		try
		{
			((ProcessCall)(object)Module1.Invoke.Invoke(1393)).Invoke(this);
		}
		catch
		{
			throw;
		}
	}

	private void Shutdown()
	{
		try
		{
			((ShutdownCall)(object)Module1.Invoke.Invoke(1394)).Invoke(this);
		}
		catch
		{
			throw;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnStopped(object sender, EventArgs e)
	{
		// Goes through the private setter, so this runs resolved entry 1389 rather than simply
		// clearing the field.
		IsEngaged = false;
	}

	public void SendRemoteCommand(RemoteControlEnum command, int value)
	{
		try
		{
			((SendRemoteCommandCall)(object)Module1.Invoke.Invoke(1395)).Invoke(this, command, value);
		}
		catch
		{
			throw;
		}
	}

	public delegate void DisengagedHandler();

	private delegate void AddDisengagedCall(AutopilotController target, DisengagedHandler handler);

	private delegate void RemoveDisengagedCall(AutopilotController target, DisengagedHandler handler);

	private delegate void SetEngagedCall(AutopilotController target, bool value);

	private delegate void UpdateStateCall(AutopilotController target, AutopilotPanel panel);

	private delegate void ApplyModeCall(AutopilotController target, SimulatorHost host);

	private delegate void RunLoopCall(AutopilotController target);

	private delegate void ProcessCall(AutopilotController target);

	private delegate void ShutdownCall(AutopilotController target);

	private delegate void SendRemoteCommandCall(AutopilotController target, RemoteControlEnum command, int value);
}
