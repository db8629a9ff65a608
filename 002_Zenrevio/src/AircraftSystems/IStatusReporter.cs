namespace AircraftSystems
{
	/// <summary>
	/// Receives request filters, can be cleared, and exposes its status as text.
	/// </summary>
	public interface IStatusReporter
	{
		void Notify(IRequestFilter filter);

		void Clear();

		string StatusText { get; }
	}
}
