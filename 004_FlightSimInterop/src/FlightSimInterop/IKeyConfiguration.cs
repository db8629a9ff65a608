/*
 * Key settings loaded from an XML element, then read and written as a string array.
 */
using System.Xml.Linq;
namespace FlightSimInterop
{
	internal interface IKeyConfiguration
	{
		void Load(XElement element);
		string[] GetKeys();
		void SetKeys(string[] keys);
	}
}
