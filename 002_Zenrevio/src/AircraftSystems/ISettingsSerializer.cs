/*
 * Loads settings from an XML element and gets or replaces the set of key names.
 */
using System.Xml.Linq;

namespace AircraftSystems
{
	public interface ISettingsSerializer
	{
		void
	ReadXml(
			XElement element);
		string[]
	GetKeys();
		void
	SetKeys(
			string[] keys);
	}
}
