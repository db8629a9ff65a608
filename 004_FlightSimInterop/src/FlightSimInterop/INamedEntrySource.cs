/*
 * Contract yielding a count, an EntryRef and a name, all without arguments.
 */
namespace FlightSimInterop;

internal interface INamedEntrySource
{
	int GetCount();

	EntryRef GetEntry();

	string GetName();
}
