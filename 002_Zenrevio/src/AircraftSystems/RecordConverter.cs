/*
 * Runs each public method by fetching a delegate from Module1.Invoke.Invoke for a fixed integer
 * key, casting it and calling it with this instance and any argument.
 */
using System.Collections;

namespace AircraftSystems;

internal sealed class RecordConverter : IActivatable
{
	private delegate void ProcessEventDelegate(RecordConverter p0, _Foef1cz9rigLPOh0pawAGuntFRP p1);

	private delegate _Foef1cz9rigLPOh0pawAGuntFRP ConvertRecordDelegate(RecordConverter p0, LogRecord p1);

	private delegate void ActivateOptionsDelegate(RecordConverter p0);

	private _Foef1cz9rigLPOh0pawAGuntFRP[] converters;

	private Hashtable options = new Hashtable();

	public void ProcessEvent(_Foef1cz9rigLPOh0pawAGuntFRP d)
	{
		try
		{
			((ProcessEventDelegate)Module1.Invoke.Invoke(7628))(this, d);
		}
		catch
		{
			// A bare throw passes on the delegate's exception with its original stack trace.
			throw;
		}
	}

	public _Foef1cz9rigLPOh0pawAGuntFRP ConvertRecord(LogRecord d)
	{
		try
		{
			// If the returned object is not a ConvertRecordDelegate, the cast throws
			// InvalidCastException.
			return ((ConvertRecordDelegate)Module1.Invoke.Invoke(7629))(this, d);
		}
		catch
		{
			throw;
		}
	}

	public void ActivateOptions()
	{
		try
		{
			((ActivateOptionsDelegate)Module1.Invoke.Invoke(7630))(this);
		}
		catch
		{
			throw;
		}
	}
}
