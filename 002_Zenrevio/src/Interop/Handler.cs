/*
 * Transform maps one XElement to another, and GetNodes yields a sequence of elements.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Interop
{
	public interface Handler
	{
		XElement Transform(XElement element);

		IEnumerable<XElement> GetNodes();
	}
}
