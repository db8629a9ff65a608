/*
 * Contract for a display state that validates itself, refreshes, compares with another object and
 * serializes to XML.
 */
namespace FlightSimBridge
{
	public interface IDisplayState
	{
		bool IsValid();

		void Refresh();

		bool Matches(object other);

		System.Xml.Linq.XElement ToXml();
	}
}
