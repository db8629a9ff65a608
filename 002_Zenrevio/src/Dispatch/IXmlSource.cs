/*
 * Yields a sequence of XElement nodes.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Dispatch
{
	public interface IXmlSource
	{
		IEnumerable<XElement> GetXmlElements();
	}
}
