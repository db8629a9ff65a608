/*
 * Loads state from an XElement and gets or sets a string array of names.
 */
using System.Xml.Linq;

namespace Dispatch
{
	public interface IXmlStateStore
	{
		void LoadFrom(XElement element);
		string[] GetNames();
		void SetNames(string[] names);
	}
}
