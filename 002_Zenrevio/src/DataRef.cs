/*
 * Ties a named data reference to a GalbeRiaConnectClient and keeps its state, readiness flag and
 * capacity. Both constructors store the name, client and capacity, set the state to Initializing,
 * and then call Initialize unless the caller opts out. Dispose hands the object back to the client
 * so its subscription is unregistered.
 */
using System;
using System.Xml.Serialization;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Channels;
using GalveVio;

internal partial class DataRef : IDisposable
{
	private object payload;

	/// <summary>
	/// Set only from the constructor's connect argument; Dispose calls through it, so with a null
	/// client Dispose throws NullReferenceException.
	/// </summary>
	protected GalbeRiaConnectClient registry;

	/// <summary>
	/// Code outside the assembly can read the state but cannot set it, because the setter is
	/// internal.
	/// </summary>
	public DataRefState State
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { return state; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal set { state = value; }
	}

	private DataRefState state;

	public string Name
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { return name; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set { name = value; }
	}

	private string name;

	/// <summary>
	/// The setter is private, so only this class's own members can change readiness.
	/// </summary>
	public bool IsReady
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { return isReady; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private set { isReady = value; }
	}

	private bool isReady;

	public int Capacity
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { return capacity; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private set { capacity = value; }
	}

	private int capacity;

	private DataRefChangedHandler changedHandler;

	internal int index;

	/// <summary>
	/// Shorthand that uses a capacity of 1000 and runs Initialize.
	/// </summary>
	public DataRef (string name, GalbeRiaConnectClient connect) : this (name, 1000, connect, true) {
	}

	public DataRef (string name, int capacity, GalbeRiaConnectClient connect, bool initialize = true)
	{
		Name = name;
		registry = connect;
		Capacity = capacity;
		// The state is set before Initialize runs, so Initialize always starts from Initializing.
		State = DataRefState.Initializing;
		// With initialize set to false, the object stays in Initializing and Initialize is not
		// called here.
		if (initialize) {
			Initialize ();
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void Dispose ()
	{
		registry.UnregisterDataRefSubscription (this);
	}

	/// <summary>
	/// The type of the changedHandler field; the handler receives the DataRef that changed.
	/// </summary>
	public delegate void DataRefChangedHandler(DataRef dataRef);
}
