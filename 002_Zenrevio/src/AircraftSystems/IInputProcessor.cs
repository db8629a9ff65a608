/*
 * Processes one input against an observable store with a force flag; T is contravariant.
 */
namespace AircraftSystems
{
	internal interface IInputProcessor<in T> : IErrorSink
	{
		ProcessResult Process(ProcessContext context, T input, IObservableStore<T> store, bool force);
	}
}
