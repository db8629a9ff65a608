/*
 * Reports whether configuration is present, returns the settings object, and reads a named XML
 * element.
 */
using System.Xml.Linq;

namespace Dispatch
{
	public interface IXmlConfigurable
	{
		bool IsConfigured();

		object GetSettings();

		XElement ReadElement(string name, XElement element);
	}
}
