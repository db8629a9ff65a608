/*
 * Creates armed failure items that run a given action when their failure event fires, and keeps
 * every instance in a shared static list; the static Execute calls a handler fetched from
 * Module1.Invoke.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AircraftSystems;
using BeldaLor;

namespace AircraftSystems;

public class DeferredCallback : FailureItem
{
	public delegate bool ReadyCheck();

	private delegate void ExecuteHandler();

	private ReadyCheck _readyCheck;

	private FailureInstruments _instruments;

	/// <summary>
	/// Additions lock on the list itself; nothing shown removes entries.
	/// </summary>
	private static List<DeferredCallback> _instances = new List<DeferredCallback>();

	public DeferredCallback(string name, GlobalEntityId entityId, FaultCode faultCode, ReadyCheck readyCheck, Action onFailure)
		: base(name, entityId, faultCode)
	{
		// A null onFailure throws here, before the item is armed or listed.
		FailureTriggered += new FailureHandler(onFailure.Invoke);
		IsArmed = true;
		_readyCheck = readyCheck;
		lock (_instances)
		{
			_instances.Add(this);
		}
	}

	public static void Execute()
	{
		try
		{
			((ExecuteHandler)Module1.Invoke.Invoke(13252))();
		}
		catch
		{
			throw;
		}
	}
}
